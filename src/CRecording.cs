/*
 * Records sound into memory through Windows MCI waveaudio commands and saves it as a WAV file,
 * plays a WAV file, sets volume, reads device mode and length, and draws a column-style level
 * picture. State lives in two alias fields, m_sRecordDev and m_sPlayDev. Each is empty while
 * nothing is open and holds a fixed alias while a device is open, and the recording and playback
 * methods check them to choose between opening, resuming, rewinding or doing nothing. Recording
 * runs RecordStart, optionally RecordPause and RecordStart again, then RecordStop; playback runs
 * Play, then Pause or Stop. Failures are mostly shown in message boxes or swallowed rather than
 * thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace PhanBietChTa
{
	/// <summary>
	/// Summary description for RECORD.
	/// </summary>
	internal class CRecording
	{
		/// <summary>
		/// Shared by every MCI call as both reply buffer and error-text buffer, so after a call it
		/// holds the latest reply or the text mciGetErrorString wrote.
		/// </summary>
		public StringBuilder errorBuffer = new StringBuilder(1024);
		/// <summary>
		/// Window message MCI posts to the callback window when a command sent with the notify
		/// keyword completes; its wParam carries one of the four MCI_NOTIFY_* codes below, each a
		/// separate bit.
		/// </summary>
		public const int MM_MCINOTIFY = 0x03B9; 
        public const int MCI_NOTIFY_SUCCESSFUL = 1;
        public const int MCI_NOTIFY_SUPERSEDED = 2;
        public const int MCI_NOTIFY_ABORTED = 4;
        public const int MCI_NOTIFY_FAILURE = 8;

        /// <summary>
        /// Flag bits for the dwParam1 of mciSendCommand, combinable by OR; for example MCI_NOTIFY |
        /// MCI_WAIT is 3.
        /// </summary>
        public const int MCI_NOTIFY = 0x00000001;
        public const int MCI_WAIT = 0x00000002;
        public const int MCI_FROM = 0x00000004;
        public const int MCI_TO = 0x00000008;
        public const int MCI_TRACK = 0x00000010;

		/// <summary>
		/// Wave format that RecordStart sends when it opens a new recording; the constructors
		/// default it to 8 bits, 1 channel and 11025 samples per second.
		/// </summary>
		private int m_iBitsPerSample;
		private int m_iChannels;
		private int m_iSamplePerSec;
		/// <summary>
		/// Alias of the open recording device: "RecordSound" while open, empty otherwise.
		/// </summary>
		private string m_sRecordDev;
		/// <summary>
		/// Alias of the open playback device: "PlaySound" while a file is open, empty otherwise.
		/// </summary>
		private string m_sPlayDev;
        private string m_sVolDev;
		/// <summary>
		/// Passed as the callback window of the play commands, so it is the window that receives
		/// MM_MCINOTIFY.
		/// </summary>
		private IntPtr m_hWnd;
        private string m_sPlayingFile;
        //----------------- Khai báo lớp đăng ký sử dụng DLL ---------------------			
        [DllImport("winmm.dll",CharSet=CharSet.Ansi)]
        public static extern int PlaySound(string lpszName, int hModule, int dwFlags);

        /// <summary>
        /// Runs a textual MCI command and returns 0 on success or an MCI error code, copying any
        /// reply text into lpszReturnString up to cchReturn characters.
        /// </summary>
        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
		public static extern int mciSendString(String lpszCommand, StringBuilder lpszReturnString, int cchReturn, IntPtr  hwndCallback);

        /// <summary>
        /// Turns an MCI error code into readable text in the given buffer.
        /// </summary>
        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
		public static extern int mciGetErrorString(int fdwError, StringBuilder lpszErrorText, int cchErrorText);

        /// <summary>
        /// Returns the numeric device ID of an alias opened through mciSendString, or 0 when no
        /// device is open under that name.
        /// </summary>
        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
		public static extern uint mciGetDeviceID(string lpstrName);

        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
		public static extern int mciSendCommand(uint wDeviceID, uint uMessage, uint dwParam1, ref object dwParam2);

        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
		public static extern int waveOutGetVolume(uint uDeviceID, int lpdwVolume);

        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
		public static extern int waveOutSetVolume(uint uDeviceID, uint dwVolume);

        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
		public static extern int sndPlaySound(StringBuilder lpszSoundName, uint uFlags);

		public CRecording()
		{
			m_sRecordDev = "";
			m_sPlayDev = "";
			m_sVolDev = "";
			m_iBitsPerSample = 8;
			m_iChannels = 1;
			m_iSamplePerSec = 11025;
			m_hWnd = System.IntPtr.Zero;
		}

		/// <summary>
		/// Same defaults as the parameterless constructor, but hWnd becomes the callback window for
		/// the notify keyword in Play.
		/// </summary>
		public CRecording(IntPtr hWnd)
		{
			m_sRecordDev = "";
			m_sPlayDev = "";
			m_sVolDev = "";
			m_iBitsPerSample = 8;
			m_iChannels = 1;
			m_iSamplePerSec = 11025;
			m_hWnd = hWnd;
		}

		/// <summary>
		/// The new format is read only when RecordStart opens a fresh recording; while one is open
		/// or paused, a change waits until RecordStop has closed it.
		/// </summary>
		public void SetFormat(int bitspersample, int channels, int samplespersec)
		{
			try
			{
				this.m_iBitsPerSample = bitspersample;
				this.m_iChannels = channels;
				this.m_iSamplePerSec = samplespersec;
			}
			catch(Exception error)
			{
				MessageBox.Show(error.Message);
			}
		}

        //----------------------- Bắt đầu ghi âm WAVE -------------------------------
		public void RecordStart()
		{
			try
			{
                // test.wav beside the executable is removed on every call, resume included;
                // File.Delete does not throw when the file is absent.
                File.Delete(Application.StartupPath + @"\test.wav");

				//--MCI command string--------------------------------------------------------------------
				string sCmd;
				//----------------------------------------------------------------------------------------------
				int iRetRes;

				// An empty alias means nothing is being recorded, so a new in-memory recording is
				// opened, given the format and started. A set alias means a recording is already
				// open, normally paused by RecordPause, and resume continues it into the same
				// buffer.
				if(this.m_sRecordDev == "")
				{
					this.m_sRecordDev = "RecordSound";
					sCmd = "open new type waveaudio alias " + m_sRecordDev;
                  
                    iRetRes = mciSendString(sCmd, errorBuffer, 1024, IntPtr.Zero);
					if(iRetRes != 0)
					{
						// The open failed, so there is nothing to close; clearing the alias keeps
						// the next call on the open path.
						m_sRecordDev = "";
						mciGetErrorString(iRetRes, errorBuffer, 128);
						MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					// With the defaults this sends "set RecordSound bitspersample 8 channels 1
					// samplespersec 11025".
					sCmd = "set " + m_sRecordDev + " bitspersample " + m_iBitsPerSample.ToString() + " channels " + m_iChannels.ToString() + " samplespersec " + m_iSamplePerSec.ToString();
                  
                    iRetRes = mciSendString(sCmd, errorBuffer, 128, IntPtr.Zero);
					if(iRetRes != 0)
					{
						mciGetErrorString(iRetRes, errorBuffer, 128);
						// The device did open, so it is closed before the alias is cleared, and
						// the next open under the same alias does not meet it still open.
						mciSendString("close " + m_sRecordDev, null, 0, IntPtr.Zero);
						m_sRecordDev = "";
						MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					sCmd = "record " + this.m_sRecordDev ;
                    iRetRes = mciSendString(sCmd, errorBuffer, 1024, IntPtr.Zero);
					// On this path the alias stays set and open, so the next RecordStart takes the
					// resume branch.
					if(iRetRes != 0)
					{
						mciGetErrorString(iRetRes, errorBuffer, 128);
						MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
				else
				{
					sCmd = "resume " + m_sRecordDev ;
                  
                    iRetRes = mciSendString(sCmd, errorBuffer, 1024, IntPtr.Zero);
					if(iRetRes != 0)
					{
						mciGetErrorString(iRetRes, errorBuffer, 128);
						MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
			}
			catch(Exception error)
			{
				 MessageBox.Show(error.Message);
			}
		}
        //-----------------------------GHi thông số định dạng WAVE---------------------------
		public void RecordStop(string sFilename)
		{
			// Stops the device, saves when a non-blank name is given, closes it and clears the
			// alias, in that order. A failing step returns at once and leaves the alias set, so a
			// later RecordStart resumes instead of opening. A null name throws at Trim and lands
			// in the catch, whose message adds a note about full memory.
			try
			{
				//--MCI command string-------------------------------------------
				string sCmd;
				int iRetRes;
				//---------------------------------------------------------------
				if(this.m_sRecordDev != "")
				{
					sCmd = "stop " + this.m_sRecordDev;
					iRetRes = mciSendString(sCmd, errorBuffer, 128, IntPtr.Zero);
					if(iRetRes != 0)
					{
						mciGetErrorString(iRetRes, errorBuffer, 128);
						MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					if(sFilename.Trim() != "")
					{
						// The saved file holds everything recorded since the open, across pauses,
						// and the quotes keep a path with spaces as one argument.
						sCmd = "save " + m_sRecordDev + " \"" + sFilename + "\"";
						iRetRes = mciSendString(sCmd, errorBuffer, 128, IntPtr.Zero);
						if(iRetRes != 0)
						{
							mciGetErrorString(iRetRes, errorBuffer, 128);
							MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
					}
					sCmd = "close " + m_sRecordDev;
					iRetRes = mciSendString(sCmd, errorBuffer, 128, IntPtr.Zero);
					if(iRetRes != 0)
					{
						mciGetErrorString(iRetRes, errorBuffer, 128);
						MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					m_sRecordDev = "";
				}
			}
			catch(Exception error)
			{
				MessageBox.Show(error.Message + "\n Bộ nhớ đầy!" ,"Thông báo",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}
        //---------------------- ngưng ghi thông sồ định dạng WAVE ----------------------------
		public void RecordPause(string sFilename)
		{
			// Pauses and may save a snapshot of what has been recorded so far, but keeps the
			// device open, so RecordStart resumes it and RecordStop still saves the whole take.
			try
			{
				//--MCI command string-------------------------------------------
				string sCmd=null;
				int iRetRes;
				//---------------------------------------------------------------
				if(this.m_sRecordDev != "")
				{
					// The save below runs only when a name is given and no file of that name
					// exists yet, so an existing file is never overwritten while paused.
					sCmd = "pause " + this.m_sRecordDev;
					iRetRes = mciSendString(sCmd, errorBuffer, 128, IntPtr.Zero);
					if(iRetRes != 0)
					{
						mciGetErrorString(iRetRes, errorBuffer, 128);
						MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					if(sFilename.Trim() != "" && !File.Exists(sFilename))
					{
						sCmd = "save " + m_sRecordDev + " \"" + sFilename + "\"";
						iRetRes = mciSendString(sCmd, errorBuffer, 128, IntPtr.Zero);
						if(iRetRes != 0)
						{
							mciGetErrorString(iRetRes, errorBuffer, 128);
							MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
					}
				}
			}
			catch(Exception error)
			{
				MessageBox.Show(error.Message);
			}
		}
        //------------------- Thiết lập Volume -------------------
		public void SetVolume(int vol)
		{
			// Sets the volume of the playback alias.
			string sCmd = "setaudio " + m_sPlayDev + " volume to " + vol.ToString();
			try
			{
				// Before Load has opened a file, m_sPlayDev is empty and the command names no
				// device, so MCI returns an error that is shown below.
				int iReturn = mciSendString(sCmd, this.errorBuffer, 1024, IntPtr.Zero);
				if(iReturn != 0)
				{
					mciGetErrorString(iReturn, errorBuffer, 128);
					MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			}
			catch(Exception error)
			{
				MessageBox.Show(error.Message);
			}
		}
        //---------- Thiết lập Volume của hai Kênh Left and Right --------------
		public void SetVolume(int VolumeL, int VolumeR)
		{
			// Packs left into the low word and right into the high word, each 0 to 0xFFFF, as
			// waveOutSetVolume expects: L=0x1234, R=0x5678 gives 0x56781234.
			uint iVol = ((uint)VolumeR << 16) + (uint)VolumeL;
			string sCmd = "open type waveaudio alias changevol";
			try
			{
				int iReturn = mciSendString(sCmd, errorBuffer, 1024, IntPtr.Zero);
				if(iReturn != 0)
				{
					mciGetErrorString(iReturn, errorBuffer, 128);
					MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// The temporary "changevol" alias is opened only to obtain a device ID for
				// waveOutSetVolume and is closed right after, also when that fails.
				uint deviceID = mciGetDeviceID("changevol");
				// The packed iVol sets both channels in one call. A VolumeL above 0xFFFF carries
				// into the right-channel word, and a negative value wraps when cast to uint.
				iReturn = waveOutSetVolume(deviceID, iVol);
				if(iReturn != 0)
				{
					mciGetErrorString(iReturn, errorBuffer, 128);
					mciSendString("close changevol", null, 0, IntPtr.Zero);
					MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				sCmd = "close changevol";
				mciSendString(sCmd, errorBuffer, 128, IntPtr.Zero);
			}
			catch(Exception error)
			{
				MessageBox.Show(error.Message);
			}
		}
        //-------------------Load dữ liệu file vào bộ nhớ -------------------------------------
		public int Load(string sFilename)
		{
			// Returns 0 or the MCI error code and leaves the error text in errorBuffer for the
			// caller. Exceptions are swallowed and leave iRetRes at 0.
			int iRetRes=0;
			string sCmd = "";
			try
			{
				// While an alias is open, sFilename is not looked at: the open file is rewound and
				// reused until Stop closes it, so a different path takes effect only after Stop.
				if(m_sPlayDev != "" )
				{
					sCmd = "seek " + m_sPlayDev + " to start";
					mciSendString(sCmd, errorBuffer, 128, IntPtr.Zero);
					return 0;
				}
				this.m_sPlayDev = "PlaySound";
				// The quotes keep a path with spaces as one argument to open.
				sCmd = "open \"" + sFilename + "\" type waveaudio alias " + m_sPlayDev;
				iRetRes = mciSendString(sCmd, errorBuffer, 128, IntPtr.Zero);
			}
			catch(Exception error)
			{
				error.ToString();
			}
			if(iRetRes != 0)
			{
				// Nothing is open under the alias, so the next Load opens its file again.
				m_sPlayDev = "";
				mciGetErrorString(iRetRes, errorBuffer, 128);
			}
			return iRetRes;
		}
        //------------------- Phát âm thanh file WAVE -----------------------
		public void Play(string pathFile, Boolean waitFlag)
		{
			int iRetRes = 0;
            try
            {

                // A Load failure returns without a message, with its text left in errorBuffer.
                // Because Load rewinds an already open alias, Play after Pause starts again from
                // the beginning.
                if (Load(pathFile) != 0) return;
                // With wait, mciSendString blocks until playback ends; in both cases notify asks
                // MCI to post MM_MCINOTIFY to m_hWnd when the command finishes.
                if (waitFlag)
                    iRetRes = mciSendString("play " + m_sPlayDev + " wait notify", errorBuffer, 128, m_hWnd);
                else
                    iRetRes = mciSendString("play " + m_sPlayDev + " notify", errorBuffer, 128, m_hWnd);    
            }
            catch (Exception exp)
            {
                exp.ToString();
            }
			if(iRetRes != 0)
			{
				mciGetErrorString(iRetRes, errorBuffer, 128);
				MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
    
		}
        //----------------------- Tạm Ngưng phát ------------------
		public void Pause()
		{
			int iRetRes = 0;
			try
			{
                // Only a device whose mode reads "playing" is paused, so a call while stopped,
                // paused or unloaded does nothing. A failed status query shows its own message and
                // returns an empty string.
                if (m_sPlayDev != "" && this.Status(1) == "playing")
				{
					iRetRes = mciSendString("pause " + m_sPlayDev, errorBuffer, 128, IntPtr.Zero);
				}
			}
			catch(Exception error)
			{
				error.ToString();
			}
			if(iRetRes != 0)
			{
				mciGetErrorString(iRetRes, errorBuffer, 128);
				MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
        //----------------------- Dừng phát -----------------------
		public void Stop()
		{
			int iRetRes = 0;
			try
			{
				// Stop and close must both succeed before the alias is cleared; a failure leaves
				// it set, so the next Load only rewinds the still-open device.
				if(m_sPlayDev != "")
				{
					iRetRes = mciSendString("stop " + m_sPlayDev, errorBuffer, 128, IntPtr.Zero);
					if(iRetRes != 0)
					{
						mciGetErrorString(iRetRes, errorBuffer, 128);
						MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					iRetRes = mciSendString("close " + m_sPlayDev, errorBuffer, 128, IntPtr.Zero);
					if(iRetRes != 0)
					{
						mciGetErrorString(iRetRes, errorBuffer, 128);
						MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					m_sPlayDev = "";
				}
			}
			catch(Exception error)
			{
				error.ToString();
			}
		}
        //----------------------- Vẽ màn hình âm thanh ----------------------
		public void RenderFrequencyDomain(ref PictureBox pictureBox,bool bDraw)
		{
            try
            {
                Image oldImage = pictureBox.Image;
                Brush backgroundBrush = new SolidBrush(pictureBox.BackColor);
                Bitmap pic = new Bitmap(pictureBox.Width, pictureBox.Height);
                Graphics g = Graphics.FromImage(pic);
                SolidBrush levelBrush = new SolidBrush(Color.FromArgb(168, 255, 81));
                Pen gridPen = new Pen(Color.Red);
                int width = pic.Width;
                int height;
                int columns = 5, columnWidth;

                height = pic.Height;
                // The width is split into five equal columns; e.g. width 200 gives columnWidth 40,
                // and the diagonal gives the column heights.
                columnWidth = width / columns;

                //Vẽ khung
                g.DrawLine(gridPen, 0, height, width, 0);
                // Together with the diagonal drawn just above, the bottom row and right column
                // close the triangle that the columns are cut from.
                g.DrawLine(gridPen, 0, height - 1, width, height - 1);
                g.DrawLine(gridPen, width - 1, height - 1, width - 1, 1);

                Point[] data;
                int x, y;
                // lastX and lastY start at the bottom-right corner, so the first background fill
                // reaches the right edge.
                int lastX = width, lastY = height;

                // Walks the dividers from right to left, i = 4 down to 1. Each pass draws a
                // divider from the diagonal down to the bottom and fills the area up to the
                // previous divider with the background. With width 200 and height 100, i = 4 gives
                // x = 160 and y = 100 - 160*100/200 = 20; x*height is multiplied before the
                // division, so integer rounding happens once.
                for (int i = columns - 1; i > 0; i--)
                {
                    x = i * columnWidth;
                    y = height - x * height / width;
                    g.DrawLine(gridPen, x, y, x, height);
                    if (i > 1)
                    {
                        data = new Point[4];
                        data[0] = new Point(x + 1, height - 1);
                        data[1] = new Point(x + 1, y - 1);
                        data[2] = new Point(lastX - 1, height - 1);
                        data[3] = new Point(lastX - 1, lastY - 1);
                    }
                    else
                    {
                        // The leftmost column is the triangle from the bottom-left corner up to
                        // the diagonal at x.
                        data = new Point[3];
                        data[0] = new Point(1, height - 1);
                        data[1] = new Point(x - 1, y - 1);
                        data[2] = new Point(x - 1, height - 1);
                    }
                    g.FillPolygon(backgroundBrush, data);
                    lastX = x;
                    lastY = y;
                }
                //Hiển thị định dạng
                if (!bDraw)
                {
                    // The bitmap is given to the PictureBox in place of its previous image, which
                    // is disposed with the Graphics, brushes and pen.
                    pictureBox.Image = pic;
                    if (oldImage != null) oldImage.Dispose();
                    g.Dispose();
                    backgroundBrush.Dispose();
                    levelBrush.Dispose();
                    gridPen.Dispose();
                    return;
                }
                // Random.Next(1, columns) yields 1 to 4, so between one and four columns are lit
                // from the left, and the fifth column never is.
                Random rand = new Random();
                int times = rand.Next(1, columns);
                lastX = 0;
                // Starting at the bottom-left corner, each lit column spans from the previous
                // divider to the diagonal at its own x; with columnWidth 40 and times 2, the lit
                // area ends at x = 80.
                lastY = height;
                // Vẽ theo giá trị Random trên
                for (int i = 1; i <= times; i++)
                {
                    x = i * columnWidth;
                    y = height - x * height / width;

                    if (i > 1)
                    {
                        data = new Point[4];
                        data[0] = new Point(lastX + 1, height - 1);
                        data[1] = new Point(lastX + 1, lastY - 1);
                        data[2] = new Point(x - 1, y - 1);
                        data[3] = new Point(x - 1, height - 1);
                    }
                    else
                    {
                        data = new Point[3];
                        data[0] = new Point(1, height - 1);
                        data[1] = new Point(x - 1, y - 1);
                        data[2] = new Point(x - 1, height - 1);
                    }
                    g.FillPolygon(levelBrush, data);
                    lastX = x;
                    lastY = y;
                }
                pictureBox.Image = pic;
                if (oldImage != null) oldImage.Dispose();
                g.Dispose();
                backgroundBrush.Dispose();
                levelBrush.Dispose();
                gridPen.Dispose();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
			return;
		}
        //------------------------- t/đ trạng thái ---------------------------
		public string Status(int iDevice)
		{
			string sDeviceID = "";
			// 0 selects the recording alias and 1 the playback alias. Any other value, like a
			// closed device, returns an empty string without asking MCI.
			switch(iDevice)
			{
				case 0:
					sDeviceID = this.m_sRecordDev;
					break;
				case 1:
					sDeviceID = this.m_sPlayDev;
					break;
			}
			if(sDeviceID == "")
			{
				return "";
			}
            //--command string-------------
			int iRetValue;
            StringBuilder status = new StringBuilder(128);
            //-----------------------------
			try
			{
				// The reply is a mode word such as "playing", "paused", "stopped" or "recording",
				// and Pause compares against it.
				iRetValue = mciSendString("status " + sDeviceID + " mode", status, 128, IntPtr.Zero);
				if(iRetValue != 0)
				{
					mciGetErrorString(iRetValue, errorBuffer, 128);
					MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return "";
				}
			}
			catch(Exception error)
			{
				error.ToString();
			}
			return status.ToString();
		}
        //----------------------- Lấy thời gian khởi tạo filename tình bằng mille giây----------
		public double GetLength(string sFilename)
		{
			//-----------MCI ------------
			int iRetRes;
			// sFilename goes where MCI expects a device name, such as the alias Load opened. On an
			// MCI error the message is shown and the error code itself comes back as the length.
			StringBuilder sbLength = new StringBuilder(256);
			//----------------------------
			try
			{
				iRetRes = mciSendString("set " + sFilename + " time format milliseconds", null, 0, IntPtr.Zero);
				if(iRetRes != 0)
				{
					mciGetErrorString(iRetRes, errorBuffer, 128);
					MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return iRetRes;
				}
				iRetRes = mciSendString("status " + sFilename + " length", sbLength, 256, IntPtr.Zero);
				if(iRetRes != 0)
				{
					mciGetErrorString(iRetRes, errorBuffer, 128);
					MessageBox.Show(errorBuffer.ToString(), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return iRetRes;
				}
			}
			catch(Exception error)
			{
				error.ToString();
			}
			// The length arrives in milliseconds and is returned in seconds: a reply of 2500 gives
			// 2.5.
			return (Convert.ToDouble(sbLength.ToString().Trim())/1000.00);
		}
        //------------------------ sử dụng chuẩn stop vị trí hiện tại ------------------------
		public double GetCurrent()
		{
		   	return 0;
		}
		
	}
}
