/*
 * Runs a small recorder window: picture boxes act as Record, Pause, Stop, Save and Play buttons
 * driving a CRecording instance, and each button's Tag holds its state. A handler acts only when
 * its Tag is 1; each click then rewrites the Tags and images, so together the Tags form the state
 * machine. Stop ends a recording by writing Test.wav under the Sound\SoundRecords folder, and Save
 * moves that file to soundFileName. timer1 redraws the frequency display into picCatcher while it
 * is active, and tmrChkStatusPlay polls playback until it reports stopped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using GlobalValues;


namespace PhanBietChTa
{
    public partial class frmRecord : Form
    {
        CRecording cRC = new CRecording();
        /// <summary>
        /// Set only when Stop ends a recording; Play passes it to cRC.Play, so playback uses the
        /// path of the last recorded Test.wav.
        /// </summary>
        private string PathFile;
        //Sound file name.
        public static string soundFileName;
        /// <summary>
        /// False while recording and true while playing; Stop uses it to choose between writing the
        /// recording and ending playback.
        /// </summary>
        private bool PlaySound;

        public frmRecord()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts the display timer; its Tick renders the live frequency display until Pause, Stop,
        /// Save or the end of playback stops it.
        /// </summary>
        private void UpdateDisplay()
        {

            timer1.Enabled = true;
        }

        private void picRecord_Click(object sender, EventArgs e)
        {
            try
            {
                // Stop runs before RecordStart every time, including a restart after Pause, which
                // sets Record's Tag back to 1.
                if ((int)picRecord.Tag == 1)
                {
                    cRC.Stop();
                    PlaySound = false;
                    picRecord.Tag = 2;
                    picPause.Tag = 1;
                    picStop.Tag = 1;
                    picPlay.Tag = 0;
                    picSave.Tag = 0;

                    picRecord.Image = imageList1.Images[0];
                    picPause.Image = imageList1.Images[2];
                    picStop.Image = imageList1.Images[1];
                    picPlay.Image = null;
                    picSave.Image = null;

                    cRC.RecordStart();
                    UpdateDisplay();
                }
            }
            catch
            {
                MessageBox.Show("Failed to Record");
            }

        }

        private void picPause_Click(object sender, EventArgs e)
        {
            if ((int)picPause.Tag == 1)
            {
                picStop.Tag = 1;
                picSave.Tag = 0;
                picPause.Tag = 2;
                picPause.Image = null;
                picRecord.Image = null;
                picSave.Image = null;
                picStop.Image = imageList1.Images[1];

                // A Record Tag of 2 means a recording is running, so the recording is paused and
                // Play stays disabled; otherwise playback is paused and Play is enabled again.
                if ((int)picRecord.Tag == 2)
                {
                    picPlay.Tag = 0;
                    picPlay.Image = null;
                    cRC.RecordPause("");
                }
                else
                {
                    picPlay.Tag = 1;
                    picPlay.Image = imageList1.Images[4];
                    cRC.Pause();
                }


                // Record becomes clickable again, and the display is drawn once in its idle form.
                picRecord.Tag = 1;
                timer1.Stop();
                cRC.RenderFrequencyDomain(ref picCatcher, false);

            }
        }

        private void picPlay_Click(object sender, EventArgs e)
        {
            if ((int)picPlay.Tag == 1)
            {
                PlaySound = true;
                picStop.Tag = 1;
                picSave.Tag = 0;
                picRecord.Tag = 1;
                picPause.Tag = 1;
                picPlay.Tag = 2;
                picPlay.Image = null;
                picRecord.Image = null;
                picSave.Image = null;
                picStop.Image = imageList1.Images[1];
                picPause.Image = imageList1.Images[2];


                cRC.Play(PathFile, false);

                tmrChkStatusPlay.Start();

            }
        }

        private void picStop_Click(object sender, EventArgs e)
        {
            if ((int)picStop.Tag == 1)
            {
                // Only a recording writes Test.wav; stopping playback leaves PathFile and the file
                // unchanged.
                if (PlaySound == false)
                {
                    PathFile = gValues.mAppPath + @"\Sound\SoundRecords\Test.wav";
                    cRC.RecordStop(PathFile);
                }
                else
                {
                    cRC.Stop();
                }

                picStop.Tag = 2;
                picSave.Tag = 1;
                picRecord.Tag = 1;
                picPlay.Tag = 1;
                picPause.Tag = 0;

                picRecord.Image = null;
                picSave.Image = imageList1.Images[3];
                picStop.Image = null;
                picPlay.Image = imageList1.Images[4];
                picPause.Image = null;



                timer1.Stop();
                cRC.RenderFrequencyDomain(ref picCatcher, false);


            }
        }

        private void picSave_Click(object sender, EventArgs e)
        {
            try
            {
                if ((int)picSave.Tag == 1)
                {
                    cRC.Stop();
                    // Save needs the Test.wav left by Stop; without it the button states are kept
                    // and an error is shown.
                    if (File.Exists(gValues.mAppPath + @"\Sound\SoundRecords\Test.wav"))
                    {
                        FileInfo fi = new FileInfo(gValues.mAppPath + @"\Sound\SoundRecords\Test.wav");

                        // A zero-length file is left in place and reported as a failed save.
                        if (fi.Length > 0)
                        {
                            // Any file already at soundFileName is deleted first, because
                            // File.Move fails when the destination exists.
                            if (File.Exists(soundFileName))
                            {
                                File.Delete(soundFileName);
                            }
                            //Rename file
                            File.Move(gValues.mAppPath + @"\Sound\SoundRecords\Test.wav", soundFileName);
                        }
                        else
                        {
                            MessageBox.Show("Lỗi ghi file!");
                            return;
                        }

                        MessageBox.Show("Ghi file thành công!");
                        // After a save only Record stays clickable, since Test.wav has been moved
                        // away and nothing is left to play or save.
                        picStop.Tag = 0;
                        picSave.Tag = 2;
                        picRecord.Tag = 1;
                        picPlay.Tag = 0;
                        picPause.Tag = 0;

                        picRecord.Image = null;
                        picSave.Image = null;
                        picStop.Image = null;
                        picPlay.Image = null;
                        picPause.Image = null;
                        timer1.Stop();
                    }
                    else
                    {
                        MessageBox.Show("Lỗi ghi file!");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void frmRecord_Load(object sender, EventArgs e)
        {
            // Every Tag must be set here before any click, because the handlers unbox Tag as int
            // and a null Tag would throw.
            picRecord.Tag = 1;
            picSave.Tag = 0;
            picPlay.Tag = 0;
            picPause.Tag = 0;
            picStop.Tag = 0;

            picRecord.Image = null;
            picSave.Image = null;
            picPause.Image = null;
            picStop.Image = null;
            picPlay.Image = null;
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            // Both playback and recording are stopped before closing, whichever one was active.
            cRC.Stop();
            cRC.RecordStop("");
            this.Close();
        }
        

        private void pic_MouseMove(object sender, MouseEventArgs e)
        {
            // Maps the hovered box's Name to its tooltip text; a name outside the switch shows an
            // empty tip.
            PictureBox obj = (PictureBox)sender;
            string strTip = "";
            switch (obj.Name)
            {
                case "picRecord":
                    strTip = "Thu âm";
                    break;
                case "picPause":
                    strTip = "Tạm dừng";
                    break;
                case "picStop":
                    strTip = "Kết thúc";
                    break;
                case "picSave":
                    strTip = "Lưu tệp thu";
                    break;
                case "picPlay":
                    strTip = "Nghe lại";
                    break;
            }
            gValues.BeginToolTipText(lblToolTip, obj, strTip, 0, true);
            gValues.ShowToolTipText(lblToolTip, true);
        }

        private void pic_MouseLeave(object sender, EventArgs e)
        {
            gValues.ShowToolTipText(lblToolTip, false);
        }

        private void picClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The close box has its own handler because its tip text differs and it passes false
            // where the other buttons pass true.
            gValues.BeginToolTipText(lblToolTip, picClose, "Trở về màn hình trước", 0, false);
            gValues.ShowToolTipText(lblToolTip, true);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            cRC.RenderFrequencyDomain(ref picCatcher, true);
        }

        private void tmrChkStatusPlay_Tick(object sender, EventArgs e)
        {
            // Polls the player; on "stopped" it restores the state that Stop sets after a
            // recording, so Save and Play are clickable again, then stops both timers.
            string strStatus = cRC.Status(1);
            if (strStatus == "stopped")
            {
                picStop.Tag = 0;
                picSave.Tag = 1;
                picRecord.Tag = 1;
                picPlay.Tag = 1;
                picPause.Tag = 0;

                picRecord.Image = null;
                picSave.Image = imageList1.Images[3];
                picStop.Image = null;
                picPlay.Image = imageList1.Images[4];
                picPause.Image = null;
                timer1.Stop();
                cRC.RenderFrequencyDomain(ref picCatcher, false);
                cRC.Stop();
                tmrChkStatusPlay.Stop();
            }
        }


    }
}
