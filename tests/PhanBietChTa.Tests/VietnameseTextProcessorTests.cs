/*
 * Tests VietnameseTextProcessor through a fresh instance per test. They cover the spelling check's
 * codes, the three find methods and their parallel outputs, finding the vowel to mark, applying
 * and reading tone marks, stripping marks, dictionary sorting and tidying text.
 */
using System.Collections;
using NUnit.Framework;

namespace PhanBietChTa.Tests
{
    [TestFixture]
    public class VietnameseTextProcessorTests
    {
        private VietnameseTextProcessor xl;

        [SetUp]
        public void SetUp()
        {
            xl = new VietnameseTextProcessor();
        }

        /// <summary>
        /// Calls the check with the same second argument the form uses, and discards the detail
        /// struct.
        /// </summary>
        private int Check(string word)
        {
            VietnameseTextProcessor.check_struct check;
            return xl.wVNPhoneticCheck(word, 2, out check);
        }

        [Test]
        public void PhoneticCheckAcceptsCorrectWords()
        {
            foreach (string word in "ba cá kẻ ghế gà nghĩ ngã nhà quả quý quyển gì gìn gia giữa giếng hoà hòa thuỷ thủy người khuya trường đẹp học chính tả khoẻ khỏe xuân oán ước yêu uống ạ".Split(' '))
            {
                Assert.AreEqual(0, Check(word), word);
            }
        }

        [Test]
        public void PhoneticCheckGivesTheReasonOfEachError()
        {
            // words and codes are parallel: each word is expected to give the code at the same
            // position, so "giy" gives 5 and "fan" gives 1.
            string[] words = { "cế", "kà", "gế", "ghà", "ngĩ", "nghà", "giy", "quo", "càt", "tóan", "boan", "fan", "qan" };
            int[] codes = { 2, 2, 3, 3, 4, 4, 5, 6, 7, 7, 8, 1, 1 };
            for (int i = 0; i < words.Length; i++)
            {
                Assert.AreEqual(codes[i], Check(words[i]), words[i]);
            }
        }

        /// <summary>
        /// Joins the pairs as "word:number". The second list holds code numbers for the find
        /// methods and character positions for arrChuChuaDau.
        /// </summary>
        private static string Found(ArrayList words, ArrayList iNUM)
        {
            string result = "";
            for (int i = 0; i < words.Count; i++)
            {
                result += words[i] + ":" + iNUM[i] + " ";
            }
            return result.Trim();
        }

        [Test]
        public void FindsWordsByInitialRhymeAndToneMark()
        {
            // The lists start as null, so the find methods must create them. The later calls show
            // no entries left over from earlier calls.
            ArrayList words = null, index = null, iNUM = null;
            // The method returns 1 when something is found and 0 when nothing is (last assert).
            // Matching ignores case, since "Chú" is found by "ch".
            Assert.AreEqual(1, xl.xFindMultiPrefix("Chú chim trên cành tre", "ch", "tr", ref words, ref index, ref iNUM));
            Assert.AreEqual("Chú:1 chim:1 trên:2 tre:2", Found(words, iNUM));
            // The rhyme is matched whole: "bảng" goes to "ang" (2), not to "an".
            xl.xFindMutiSyllable("bàn tay, cái bảng, làng quê", "an", "ang", ref words, ref index, ref iNUM);
            Assert.AreEqual("bàn:1 bảng:2 làng:2", Found(words, iNUM));
            // Words with neither mark 3 nor mark 4, such as "ngơi" and "suy", are skipped. Results
            // stay in text order.
            xl.xFindMultiVNMark("nghỉ ngơi, suy nghĩ, mở cửa", 3, 4, ref words, ref index, ref iNUM);
            Assert.AreEqual("nghỉ:1 nghĩ:2 mở:1 cửa:1", Found(words, iNUM));
            Assert.AreEqual(0, xl.xFindMultiPrefix("an ủi", "ch", "tr", ref words, ref index, ref iNUM));
        }

        [Test]
        public void FindsTheVowelToMarkInUnmarkedWords()
        {
            ArrayList positions = new ArrayList();
            // Positions are 0-based indexes into the text: in "Đan Ân", 'a' is at 1 and 'Â' is at
            // 4.
            Assert.AreEqual("a:1 Â:4", Found(xl.arrChuChuaDau("", "Đan Ân", ref positions), positions));
        }

        [Test]
        public void MarksAWord()
        {
            // After "qu" the mark goes on the next vowel. With "hoa" either placement is accepted.
            Assert.AreEqual("quá", xl.ApplyMarkToWord("qua", 1));
            Assert.AreEqual("quý", xl.ApplyMarkToWord("quy", 1));
            Assert.Contains(xl.ApplyMarkToWord("hoa", 2), new[] { "hòa", "hoà" });
            Assert.AreEqual(4, xl.IndMark("ngã"));
        }

        [Test]
        public void StripsMarks()
        {
            // wMarkCut drops only tone marks and keeps letters such as ê, while wToEnglish drops
            // every diacritic.
            Assert.AreEqual("Tiêng Viêt", xl.wMarkCut("Tiếng Việt"));
            Assert.AreEqual("Tieng Viet", xl.wToEnglish("Tiếng Việt"));
        }

        [Test]
        public void SortsInDictionaryOrder()
        {
            ArrayList words = new ArrayList("trà anh tra đi an dê ăn ba".Split(' '));
            // "ă" sorts after every "a" word and "đ" after "d". An unmarked word ("tra") comes
            // before its marked form ("trà").
            Assert.AreEqual("an anh ăn ba dê đi tra trà", string.Join(" ", (string[])xl.VNSorting(words).ToArray(typeof(string))));
        }

        [Test]
        public void TidiesAText()
        {
            // Runs of spaces collapse to one, and spaces before punctuation and just inside
            // parentheses are removed.
            Assert.AreEqual("Chào bạn, tôi (An) đây.", xl.sFormatVNString("Chào   bạn , tôi ( An )  đây ."));
        }
    }
}
