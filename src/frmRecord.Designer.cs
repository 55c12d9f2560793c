namespace PhanBietChTa
{
    partial class frmRecord
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecord));
            this.picPlay = new System.Windows.Forms.PictureBox();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.picRecord = new System.Windows.Forms.PictureBox();
            this.picPause = new System.Windows.Forms.PictureBox();
            this.picStop = new System.Windows.Forms.PictureBox();
            this.picSave = new System.Windows.Forms.PictureBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.lblToolTip = new System.Windows.Forms.Label();
            this.picCatcher = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tmrChkStatusPlay = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // picPlay
            // 
            this.picPlay.BackColor = System.Drawing.Color.Transparent;
            this.picPlay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPlay.Image = ((System.Drawing.Image)(resources.GetObject("picPlay.Image")));
            this.picPlay.Location = new System.Drawing.Point(388, 50);
            this.picPlay.Name = "picPlay";
            this.picPlay.Size = new System.Drawing.Size(71, 72);
            this.picPlay.TabIndex = 0;
            this.picPlay.TabStop = false;
            this.picPlay.MouseLeave += new System.EventHandler(this.pic_MouseLeave);
            this.picPlay.Click += new System.EventHandler(this.picPlay_Click);
            this.picPlay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_MouseMove);
            // 
            // picClose
            // 
            this.picClose.BackColor = System.Drawing.Color.Transparent;
            this.picClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picClose.Location = new System.Drawing.Point(475, 12);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(55, 52);
            this.picClose.TabIndex = 1;
            this.picClose.TabStop = false;
            this.picClose.MouseLeave += new System.EventHandler(this.pic_MouseLeave);
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            this.picClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picClose_MouseMove);
            // 
            // picRecord
            // 
            this.picRecord.BackColor = System.Drawing.Color.Transparent;
            this.picRecord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picRecord.Location = new System.Drawing.Point(93, 47);
            this.picRecord.Name = "picRecord";
            this.picRecord.Size = new System.Drawing.Size(71, 72);
            this.picRecord.TabIndex = 2;
            this.picRecord.TabStop = false;
            this.picRecord.MouseLeave += new System.EventHandler(this.pic_MouseLeave);
            this.picRecord.Click += new System.EventHandler(this.picRecord_Click);
            this.picRecord.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_MouseMove);
            // 
            // picPause
            // 
            this.picPause.BackColor = System.Drawing.Color.Transparent;
            this.picPause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPause.Image = ((System.Drawing.Image)(resources.GetObject("picPause.Image")));
            this.picPause.Location = new System.Drawing.Point(166, 49);
            this.picPause.Name = "picPause";
            this.picPause.Size = new System.Drawing.Size(71, 72);
            this.picPause.TabIndex = 3;
            this.picPause.TabStop = false;
            this.picPause.MouseLeave += new System.EventHandler(this.pic_MouseLeave);
            this.picPause.Click += new System.EventHandler(this.picPause_Click);
            this.picPause.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_MouseMove);
            // 
            // picStop
            // 
            this.picStop.BackColor = System.Drawing.Color.Transparent;
            this.picStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picStop.Location = new System.Drawing.Point(240, 49);
            this.picStop.Name = "picStop";
            this.picStop.Size = new System.Drawing.Size(71, 72);
            this.picStop.TabIndex = 4;
            this.picStop.TabStop = false;
            this.picStop.MouseLeave += new System.EventHandler(this.pic_MouseLeave);
            this.picStop.Click += new System.EventHandler(this.picStop_Click);
            this.picStop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_MouseMove);
            // 
            // picSave
            // 
            this.picSave.BackColor = System.Drawing.Color.Transparent;
            this.picSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSave.Location = new System.Drawing.Point(315, 49);
            this.picSave.Name = "picSave";
            this.picSave.Size = new System.Drawing.Size(71, 72);
            this.picSave.TabIndex = 5;
            this.picSave.TabStop = false;
            this.picSave.MouseLeave += new System.EventHandler(this.pic_MouseLeave);
            this.picSave.Click += new System.EventHandler(this.picSave_Click);
            this.picSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_MouseMove);
            // 
            // lblToolTip
            // 
            this.lblToolTip.AutoSize = true;
            this.lblToolTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblToolTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblToolTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblToolTip.ForeColor = System.Drawing.Color.Red;
            this.lblToolTip.ImeMode = System.Windows.Forms.ImeMode.On;
            this.lblToolTip.Location = new System.Drawing.Point(103, 18);
            this.lblToolTip.Name = "lblToolTip";
            this.lblToolTip.Size = new System.Drawing.Size(112, 22);
            this.lblToolTip.TabIndex = 271;
            this.lblToolTip.Text = "Đóng cửa sổ";
            this.lblToolTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblToolTip.Visible = false;
            // 
            // picCatcher
            // 
            this.picCatcher.BackColor = System.Drawing.Color.Transparent;
            this.picCatcher.Location = new System.Drawing.Point(103, 142);
            this.picCatcher.Name = "picCatcher";
            this.picCatcher.Size = new System.Drawing.Size(354, 76);
            this.picCatcher.TabIndex = 272;
            this.picCatcher.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "recor.gif");
            this.imageList1.Images.SetKeyName(1, "pauseAc.gif");
            this.imageList1.Images.SetKeyName(2, "stopAc.gif");
            this.imageList1.Images.SetKeyName(3, "saveAc.gif");
            this.imageList1.Images.SetKeyName(4, "playAc.gif");
            this.imageList1.Images.SetKeyName(5, "Pause.gif");
            this.imageList1.Images.SetKeyName(6, "stop.gif");
            this.imageList1.Images.SetKeyName(7, "play.gif");
            // 
            // tmrChkStatusPlay
            // 
            this.tmrChkStatusPlay.Tick += new System.EventHandler(this.tmrChkStatusPlay_Tick);
            // 
            // frmRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(542, 251);
            this.Controls.Add(this.picCatcher);
            this.Controls.Add(this.lblToolTip);
            this.Controls.Add(this.picSave);
            this.Controls.Add(this.picStop);
            this.Controls.Add(this.picPause);
            this.Controls.Add(this.picRecord);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.picPlay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecord";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmRecord";
            this.Load += new System.EventHandler(this.frmRecord_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRecord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCatcher)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picPlay;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.PictureBox picRecord;
        private System.Windows.Forms.PictureBox picPause;
        private System.Windows.Forms.PictureBox picStop;
        private System.Windows.Forms.PictureBox picSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label lblToolTip;
        private System.Windows.Forms.PictureBox picCatcher;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Timer tmrChkStatusPlay;
    }
}
