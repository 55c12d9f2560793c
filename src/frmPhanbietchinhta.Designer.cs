namespace PhanBietChTa
{
    partial class frmPhanbietchinhta
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblNhom = new System.Windows.Forms.Label();
            this.cboNhom = new System.Windows.Forms.ComboBox();
            this.lblVanBan = new System.Windows.Forms.Label();
            this.txtVanBan = new System.Windows.Forms.TextBox();
            this.btnPhanBiet = new System.Windows.Forms.Button();
            this.btnKiemTra = new System.Windows.Forms.Button();
            this.btnThuAm = new System.Windows.Forms.Button();
            this.lblKetQua = new System.Windows.Forms.Label();
            this.lstKetQua = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lblNhom
            // 
            this.lblNhom.AutoSize = true;
            this.lblNhom.Location = new System.Drawing.Point(12, 15);
            this.lblNhom.Name = "lblNhom";
            this.lblNhom.Size = new System.Drawing.Size(100, 13);
            this.lblNhom.TabIndex = 0;
            this.lblNhom.Text = "Nhóm chính tả:";
            // 
            // cboNhom
            // 
            this.cboNhom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNhom.Location = new System.Drawing.Point(120, 12);
            this.cboNhom.Name = "cboNhom";
            this.cboNhom.Size = new System.Drawing.Size(200, 21);
            this.cboNhom.TabIndex = 1;
            this.cboNhom.SelectedIndexChanged += new System.EventHandler(this.cboNhom_SelectedIndexChanged);
            // 
            // lblVanBan
            // 
            this.lblVanBan.AutoSize = true;
            this.lblVanBan.Location = new System.Drawing.Point(12, 45);
            this.lblVanBan.Name = "lblVanBan";
            this.lblVanBan.Size = new System.Drawing.Size(60, 13);
            this.lblVanBan.TabIndex = 2;
            this.lblVanBan.Text = "Văn bản:";
            // 
            // txtVanBan
            // 
            this.txtVanBan.Location = new System.Drawing.Point(12, 65);
            this.txtVanBan.Multiline = true;
            this.txtVanBan.Name = "txtVanBan";
            this.txtVanBan.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtVanBan.Size = new System.Drawing.Size(520, 120);
            this.txtVanBan.TabIndex = 3;
            // 
            // btnPhanBiet
            // 
            this.btnPhanBiet.Location = new System.Drawing.Point(12, 195);
            this.btnPhanBiet.Name = "btnPhanBiet";
            this.btnPhanBiet.Size = new System.Drawing.Size(100, 28);
            this.btnPhanBiet.TabIndex = 4;
            this.btnPhanBiet.Text = "Phân biệt";
            this.btnPhanBiet.Click += new System.EventHandler(this.btnPhanBiet_Click);
            // 
            // btnKiemTra
            // 
            this.btnKiemTra.Location = new System.Drawing.Point(122, 195);
            this.btnKiemTra.Name = "btnKiemTra";
            this.btnKiemTra.Size = new System.Drawing.Size(100, 28);
            this.btnKiemTra.TabIndex = 5;
            this.btnKiemTra.Text = "Kiểm tra";
            this.btnKiemTra.Click += new System.EventHandler(this.btnKiemTra_Click);
            // 
            // btnThuAm
            // 
            this.btnThuAm.Location = new System.Drawing.Point(232, 195);
            this.btnThuAm.Name = "btnThuAm";
            this.btnThuAm.Size = new System.Drawing.Size(100, 28);
            this.btnThuAm.TabIndex = 6;
            this.btnThuAm.Text = "Thu âm";
            this.btnThuAm.Click += new System.EventHandler(this.btnThuAm_Click);
            // 
            // lblKetQua
            // 
            this.lblKetQua.AutoSize = true;
            this.lblKetQua.Location = new System.Drawing.Point(12, 233);
            this.lblKetQua.Name = "lblKetQua";
            this.lblKetQua.Size = new System.Drawing.Size(50, 13);
            this.lblKetQua.TabIndex = 7;
            this.lblKetQua.Text = "Kết quả:";
            // 
            // lstKetQua
            // 
            this.lstKetQua.Location = new System.Drawing.Point(12, 253);
            this.lstKetQua.Name = "lstKetQua";
            this.lstKetQua.Size = new System.Drawing.Size(520, 160);
            this.lstKetQua.TabIndex = 8;
            // 
            // frmPhanbietchinhta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 425);
            this.Controls.Add(this.lstKetQua);
            this.Controls.Add(this.lblKetQua);
            this.Controls.Add(this.btnThuAm);
            this.Controls.Add(this.btnKiemTra);
            this.Controls.Add(this.btnPhanBiet);
            this.Controls.Add(this.txtVanBan);
            this.Controls.Add(this.lblVanBan);
            this.Controls.Add(this.cboNhom);
            this.Controls.Add(this.lblNhom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmPhanbietchinhta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Phân biệt chính tả";
            this.Load += new System.EventHandler(this.frmPhanbietchinhta_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPhanbietchinhta_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblNhom;
        private System.Windows.Forms.ComboBox cboNhom;
        private System.Windows.Forms.Label lblVanBan;
        private System.Windows.Forms.TextBox txtVanBan;
        private System.Windows.Forms.Button btnPhanBiet;
        private System.Windows.Forms.Button btnKiemTra;
        private System.Windows.Forms.Button btnThuAm;
        private System.Windows.Forms.Label lblKetQua;
        private System.Windows.Forms.ListBox lstKetQua;
    }
}
