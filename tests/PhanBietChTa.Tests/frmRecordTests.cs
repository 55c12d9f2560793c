/*
 * Tests the recorder form and its CRecording helper. Each test starts from a fresh form and a
 * deleted Test.wav under the app's Common folder, where recordings are first written. The tests
 * check the WAV header and length, that playback ends by itself, that saving moves the file to
 * soundFileName, recovery after a failed load, and the message shown on a device error.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GlobalValues;
using NUnit.Framework;

namespace PhanBietChTa.Tests
{
    [TestFixture]
    public class frmRecordTests
    {
        private frmRecord form;
        private string testWav;

        [SetUp]
        public void ShowForm()
        {
            testWav = TestSupport.AppDir + "/Common/Sound/SoundRecords/Test.wav";
            // A Test.wav left by an earlier test could otherwise satisfy this test's file checks.
            File.Delete(testWav);
            form = new frmRecord();
            form.Show();
        }

        [TearDown]
        public void CloseForm()
        {
            TestSupport.Call(form, "picClose_Click");
            form.Dispose();
        }

        private void Record(int milliseconds)
        {
            TestSupport.Call(form, "picRecord_Click");
            Thread.Sleep(milliseconds);
            TestSupport.Call(form, "picStop_Click");
        }

        private int Tag(string button)
        {
            // The buttons keep their state as an int in Tag; the playback test expects specific
            // values.
            return (int)TestSupport.Get<PictureBox>(form, button).Tag;
        }

        [Test]
        public void RecordPauseRecordStopWritesAWaveOfTheRecordedTime()
        {
            TestSupport.Call(form, "picRecord_Click");
            Thread.Sleep(400);
            TestSupport.Call(form, "picPause_Click");
            Thread.Sleep(500);
            TestSupport.Call(form, "picRecord_Click");
            Thread.Sleep(400);
            TestSupport.Call(form, "picStop_Click");
            byte[] wav = File.ReadAllBytes(testWav);
            Assert.AreEqual("RIFF", System.Text.Encoding.ASCII.GetString(wav, 0, 4));
            // These are standard RIFF header offsets: the sample rate at 24, bits per sample at 34
            // and the data size at 40.
            Assert.AreEqual(11025, BitConverter.ToInt32(wav, 24));
            Assert.AreEqual(8, BitConverter.ToInt16(wav, 34));
            // With 8-bit samples, dividing the data size by 11025 gives seconds when each frame is
            // one byte. The test records 400 + 400 ms around a 500 ms pause, so about 0.8 s is
            // expected and the paused time is excluded.
            double seconds = BitConverter.ToInt32(wav, 40) / 11025.0;
            Assert.That(seconds, Is.InRange(0.75, 1.2));
        }

        [Test]
        public void PlaybackEndsByItselfAndResetsTheButtons()
        {
            Record(300);
            TestSupport.Call(form, "picPlay_Click");
            Assert.AreEqual(2, Tag("picPlay"));
            DateTime end = DateTime.Now.AddSeconds(5);
            // Pumps window messages so the form can react to the end of playback, and gives up
            // after five seconds.
            while (Tag("picPlay") != 1 && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.AreEqual(1, Tag("picPlay"));
            Assert.AreEqual(1, Tag("picSave"));
            Assert.AreEqual(0, Tag("picPause"));
        }

        [Test]
        public void SaveMovesTheRecordingToSoundFileName()
        {
            frmRecord.soundFileName = gValues.mAppPath + @"\Sound\SoundRecords\9.wav";
            Record(200);
            // CloseForm returns the text of the message box it closes.
            string message = TestSupport.CloseForm("MessageBoxForm", delegate { TestSupport.Call(form, "picSave_Click"); });
            Assert.AreEqual("Ghi file thành công!", message);
            // The recording is moved, not copied: Test.wav is gone and 9.wav exists. mAppPath maps
            // to the Common folder.
            Assert.IsFalse(File.Exists(testWav));
            Assert.IsTrue(File.Exists(TestSupport.AppDir + "/Common/Sound/SoundRecords/9.wav"));
            File.Delete(TestSupport.AppDir + "/Common/Sound/SoundRecords/9.wav");
        }

        [Test]
        public void AFailedLoadLeavesTheNextLoadOpeningItsFile()
        {
            Record(200);
            // Passing true lets CreateInstance use a non-public constructor.
            object rc = Activator.CreateInstance(typeof(frmRecord).Assembly.GetType("PhanBietChTa.CRecording"), true);
            MethodInfo load = rc.GetType().GetMethod("Load");
            // A load that fails must not leave the PlaySound device open. The next load succeeds,
            // and MCI then reports its mode as "stopped".
            Assert.AreNotEqual(0, load.Invoke(rc, new object[] { testWav + ".missing" }));
            Assert.AreEqual(0, load.Invoke(rc, new object[] { testWav }));
            StringBuilder mode = new StringBuilder(128);
            Assert.AreEqual(0, rc.GetType().GetMethod("mciSendString").Invoke(null, new object[] { "status PlaySound mode", mode, 128, IntPtr.Zero }));
            Assert.AreEqual("stopped", mode.ToString());
            // Stops the device opened by the successful load.
            rc.GetType().GetMethod("Stop").Invoke(rc, null);
        }

        [Test]
        public void AnMciErrorShowsTheDevicesText()
        {
            TestSupport.Call(form, "picRecord_Click");
            // Points mAppPath at a missing folder so that the save done on stop fails. The path is
            // restored before the assert so other tests see the normal folder.
            gValues.mAppPath = TestSupport.AppDir + @"\NoSuchFolder";
            string message = TestSupport.CloseForm("MessageBoxForm", delegate { TestSupport.Call(form, "picStop_Click"); });
            gValues.mAppPath = TestSupport.AppDir + @"\Common";
            StringAssert.Contains("not saved", message);
        }
    }
}
