/*
 * Lets the learner work with one group of easily confused spellings at a time. On load the groups
 * are read from the Media XML and bound to the combo box, and choosing a group loads its record
 * into media and fills the text box with its words in Vietnamese dictionary order. Phân biệt picks
 * a find method of the shared processor by the group's type and NC. That method fills parallel
 * lists of words, positions and 1-based code numbers. Kiểm tra lists every misspelt word with its
 * reason, and Thu âm opens the recorder on a file named after the group, which the form deletes
 * when it closes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using GlobalValues;

namespace PhanBietChTa
{
    /// <summary>
    /// Main screen: the learner picks a group of easily confused spellings, edits or replaces
    /// its sample words, then finds the words of each spelling, checks the spelling or records
    /// a voice.
    /// </summary>
    public partial class frmPhanbietchinhta : Form
    {
        /// <summary>
        /// The spelling groups and the sample words of each.
        /// </summary>
        private string mediaFile = gValues.mAppPath + @"\Presents\Media.xml";
        /// <summary>
        /// The chosen group.
        /// </summary>
        private StructsDict.MediaPhoneticDict media;
        /// <summary>
        /// Reasons for wVNPhoneticCheck's codes 1..8.
        /// </summary>
        private static readonly string[] errorReasons = { "", "sai phụ âm đầu hoặc vần", "sai quy tắc c/k", "sai quy tắc g/gh", "sai quy tắc ng/ngh", "sai quy tắc gi", "sai quy tắc qu", "sai dấu thanh", "phụ âm đầu không ghép được với vần" };

        public frmPhanbietchinhta()
        {
            InitializeComponent();
        }

        private void frmPhanbietchinhta_Load(object sender, EventArgs e)
        {
            // DisplayMember and ValueMember are set before DataSource so that binding uses them
            // from the start. Setting DataSource selects the first group, which fires
            // SelectedIndexChanged and loads that group's words.
            cboNhom.DisplayMember = "sWord";
            cboNhom.ValueMember = "ID";
            cboNhom.DataSource = ClsGetData.getDataAndID(mediaFile, "Media", "", "Code");
        }

        private void cboNhom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips every SelectedValue that is not an int, such as null while nothing is
            // selected. The other handlers read media and rely on this branch having run at least
            // once.
            if (cboNhom.SelectedValue is int)
            {
                media = ClsGetData.getRecordMedia(mediaFile, "Media", (int)cboNhom.SelectedValue);
                // The sort works on a new ArrayList built from WList, so media.WList itself is not
                // passed to VNSorting. For the first group the box shows "chân, chè, chim, trâu,
                // tre, trường".
                ArrayList words = Program.XulyKT.VNSorting(new ArrayList(media.WList));
                txtVanBan.Text = string.Join(", ", (string[])words.ToArray(typeof(string)));
                // Results from the previous group no longer apply.
                lstKetQua.Items.Clear();
            }
        }

        private void btnPhanBiet_Click(object sender, EventArgs e)
        {
            VietnameseTextProcessor xl = Program.XulyKT;
            string text = xl.remove_r(txtVanBan.Text);
            // words, index and iNUM are filled in parallel by the find method. iNUM[i] is the
            // 1-based number of the code that matched words[i]. A type or NC outside 1..3 runs no
            // method, so the lists stay empty and the "not found" line is shown.
            string[] code = media.code;
            ArrayList words = new ArrayList();
            ArrayList index = new ArrayList();
            ArrayList iNUM = new ArrayList();
            // Type 1 groups differ by initial, 2 by rhyme, 3 by tone mark; NC codes each.
            if (media.type == 1 && media.NC == 1) xl.xFindMultiPrefix(text, code[0], ref words, ref index, ref iNUM);
            if (media.type == 1 && media.NC == 2) xl.xFindMultiPrefix(text, code[0], code[1], ref words, ref index, ref iNUM);
            if (media.type == 1 && media.NC == 3) xl.xFindMultiPrefix(text, code[0], code[1], code[2], ref words, ref index, ref iNUM);
            if (media.type == 2 && media.NC == 1) xl.xFindMutiSyllable(text, code[0], ref words, ref index, ref iNUM);
            if (media.type == 2 && media.NC == 2) xl.xFindMutiSyllable(text, code[0], code[1], ref words, ref index, ref iNUM);
            if (media.type == 2 && media.NC == 3) xl.xFindMutiSyllable(text, code[0], code[1], code[2], ref words, ref index, ref iNUM);
            if (media.type == 3)
            {
                // Type 3 codes are tone-mark names, while xFindMultiVNMark takes mark numbers.
                // IndMark converts them; for example, IndMark("ngã") is 4.
                int[] mark = Array.ConvertAll<string, int>(code, xl.IndMark);
                if (media.NC == 1) xl.xFindMultiVNMark(text, mark[0], ref words, ref index, ref iNUM);
                if (media.NC == 2) xl.xFindMultiVNMark(text, mark[0], mark[1], ref words, ref index, ref iNUM);
                if (media.NC == 3) xl.xFindMultiVNMark(text, mark[0], mark[1], mark[2], ref words, ref index, ref iNUM);
            }
            lstKetQua.Items.Clear();
            for (int i = 0; i < words.Count; i++)
            {
                // iNUM is 1-based, so 1 is subtracted. For "trên" in the ch/tr group iNUM is 2,
                // which picks code[1] and shows "trên  →  tr".
                lstKetQua.Items.Add(words[i] + "  →  " + code[(int)iNUM[i] - 1]);
            }
            if (words.Count == 0)
            {
                lstKetQua.Items.Add("Không tìm thấy từ nào.");
            }
        }

        private void btnKiemTra_Click(object sender, EventArgs e)
        {
            VietnameseTextProcessor xl = Program.XulyKT;
            lstKetQua.Items.Clear();
            foreach (string word in xl.sVNwordSplit(xl.remove_r(txtVanBan.Text)))
            {
                // Separator tokens (punctuation, line breaks) are not words.
                if (word.Trim(xl.sepChars) == "")
                {
                    continue;
                }
                VietnameseTextProcessor.check_struct check;
                // A result of 0 means the word is correct; 1..8 index errorReasons, whose slot 0
                // is never shown. For example, "cế" returns 2, and "ghà" returns 3.
                int error = xl.wVNPhoneticCheck(word, 2, out check);
                if (error != 0)
                {
                    lstKetQua.Items.Add(word + "  →  " + errorReasons[error]);
                }
            }
            // The list was cleared before the loop, so it is empty only when no word had an error.
            if (lstKetQua.Items.Count == 0)
            {
                lstKetQua.Items.Add("Không có lỗi chính tả.");
            }
        }

        private void btnThuAm_Click(object sender, EventArgs e)
        {
            // soundFileName is static and is set before the dialog is created, so the recorder
            // saves there. The group with ID 1 gives ...\Sound\SoundRecords\1.wav.
            frmRecord.soundFileName = gValues.mAppPath + @"\Sound\SoundRecords\" + media.ID + ".wav";
            // The path is queued as soon as the recorder opens, whether or not anything is saved.
            // Each click adds it again.
            gValues.soundForDelete.Add(frmRecord.soundFileName);
            using (frmRecord frm = new frmRecord())
            {
                frm.ShowDialog(this);
            }
        }

        private void frmPhanbietchinhta_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Walks the whole shared list, so every path queued by Thu âm, repeats included, is
            // passed to DeleteSound.
            foreach (string path in gValues.soundForDelete)
            {
                gValues.DeleteSound(path);
            }
        }
    }
}
