/*
 * Tests the main form against the real Media data, which has six groups with "ch/tr" first. Each
 * test shows a fresh form, so Load binds the groups and selects the first one. Handlers are called
 * by name through TestSupport after text is placed in txtVanBan, and the result lines are read
 * back from lstKetQua joined by " | ".
 */
using System.IO;
using System.Windows.Forms;
using GlobalValues;
using NUnit.Framework;

namespace PhanBietChTa.Tests
{
    [TestFixture]
    public class frmPhanbietchinhtaTests
    {
        private frmPhanbietchinhta form;

        [SetUp]
        public void ShowForm()
        {
            form = new frmPhanbietchinhta();
            // Showing the form raises Load, which is what fills the combo box and media.
            form.Show();
        }

        [TearDown]
        public void CloseForm()
        {
            form.Dispose();
        }

        private string Run(string handler, string text)
        {
            // The text is set after any group change, because selecting a group rewrites
            // txtVanBan.
            TestSupport.Get<TextBox>(form, "txtVanBan").Text = text;
            TestSupport.Call(form, handler);
            ListBox list = TestSupport.Get<ListBox>(form, "lstKetQua");
            string[] items = new string[list.Items.Count];
            list.Items.CopyTo(items, 0);
            return string.Join(" | ", items);
        }

        [Test]
        public void ListsTheGroupsAndLoadsTheFirstGroupsWordsInOrder()
        {
            ComboBox groups = TestSupport.Get<ComboBox>(form, "cboNhom");
            Assert.AreEqual(6, groups.Items.Count);
            Assert.AreEqual("ch/tr", groups.Text);
            Assert.AreEqual("chân, chè, chim, trâu, tre, trường", TestSupport.Get<TextBox>(form, "txtVanBan").Text);
        }

        [Test]
        public void PhanBietFindsTheWordsOfEachCodeByTheGroupsType()
        {
            ComboBox groups = TestSupport.Get<ComboBox>(form, "cboNhom");
            Assert.AreEqual("Chú  →  ch | chim  →  ch | trên  →  tr | tre  →  tr", Run("btnPhanBiet_Click", "Chú chim trên cành tre"));
            Assert.AreEqual("Không tìm thấy từ nào.", Run("btnPhanBiet_Click", "an ủi"));
            // Setting Text on the combo box selects the matching group, which raises
            // SelectedIndexChanged and replaces media before the next Run.
            groups.Text = "an/ang";
            Assert.AreEqual("bàn  →  an | bảng  →  ang | làng  →  ang", Run("btnPhanBiet_Click", "bàn tay, cái bảng, làng quê"));
            groups.Text = "hỏi/ngã";
            Assert.AreEqual("nghỉ  →  hỏi | nghĩ  →  ngã | mở  →  hỏi | cửa  →  hỏi", Run("btnPhanBiet_Click", "nghỉ ngơi, suy nghĩ, mở cửa"));
        }

        [Test]
        public void KiemTraGivesTheReasonOfEachMisspeltWord()
        {
            Assert.AreEqual("cế  →  sai quy tắc c/k | ghà  →  sai quy tắc g/gh | giy  →  sai quy tắc gi | tóan  →  sai dấu thanh | boan  →  phụ âm đầu không ghép được với vần | fan  →  sai phụ âm đầu hoặc vần",
                Run("btnKiemTra_Click", "Con cế, ghà đi học.\r\ngiy tóan boan fan"));
            Assert.AreEqual("Không có lỗi chính tả.", Run("btnKiemTra_Click", "Quê hương (Việt Nam) đẹp!"));
        }

        [Test]
        public void ThuAmOpensTheRecorderAndClosingDeletesTheRecording()
        {
            // CloseForm closes the modal recorder that the handler opens, so that ShowDialog
            // returns.
            TestSupport.CloseForm("frmRecord", delegate { TestSupport.Call(form, "btnThuAm_Click"); });
            string file = gValues.mAppPath + @"\Sound\SoundRecords\1.wav";
            Assert.AreEqual(file, frmRecord.soundFileName);
            // Creates the file so that its deletion on close can be observed.
            File.WriteAllText(file, "");
            form.Close();
            Assert.IsFalse(File.Exists(file));
        }
    }
}
