/*
 * Loads Vietnamese character, prefix, syllable, mark and rule tables from pipe-delimited .scn
 * files under gValues.mAppPath\Presents into static Structer lists, then answers character, word
 * and string questions against them. The constructor loads each table only while its list is
 * empty, so every instance shares what the first one read, and CVowelType loads the alphabet table
 * on first use. Word analysis centres on wVNWordCheck, which splits a word into a leading
 * non-vowel cluster (prefix) and the last vowel group with its finals (syllable), checks marks and
 * spelling pairs, and fills a check_struct; the wget* methods, wVNPhoneticCheck and the
 * syllable-based searches read that struct. String helpers pad separators with spaces to tokenise
 * (InsertSpace, sVNwordSplit) and take the padding away again (RemoveSpace, sVNwordJoin). Many
 * methods catch exceptions, show the message in a MessageBox and return whatever result they had
 * built so far.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ComparerNamespace;
using GlobalValues;

namespace PhanBietChTa
{
    /// <summary>
    /// Instances keep little state of their own (sepChars, MangDau, and the reader and path used
    /// while loading); the tables sit in static Structer lists that every instance shares and that
    /// the constructor fills at most once.
    /// </summary>
    public class VietnameseTextProcessor
    {
        /// <summary>
        /// Shared by every Read* method and reassigned on each call. Each Read* method closes it
        /// when it is done, whether the file was read or not.
        /// </summary>
        private StreamReader sr;
        /// <summary>
        /// Path of the table file the current or last Read* call opened; each Read* sets it first
        /// and puts it into its missing-file, empty-file and read-error messages.
        /// </summary>
        private string FilePath;
        /// <summary>
        /// Filled by the constructor with every separator code from arrVNsepchar, followed by
        /// space, tab and newline.
        /// </summary>
        public char[] sepChars;
        public check_struct mCheck_Struct;
        /// <summary>
        /// Tone-mark lookup: 5 rows, one per mark. Column 0 holds the mark's key symbol; columns
        /// 1..24 hold the marked vowels. It is filled lazily by InitMangDau.
        /// </summary>
        private string[,] MangDau = new string[5, 25];

        /// <summary>
        /// Each table is read only while its Structer list has no rows, so later instances reuse
        /// what the first one loaded, and each list must already exist for Count to be read. Read*
        /// results are ignored: a failed load shows a message and construction continues. Because
        /// each Read* replaces its list before parsing, a bad line part-way through leaves the rows
        /// read before it, and since Count is then above zero no later instance retries. VNalphabet
        /// is loaded lazily by CVowelType; ReadVNextchar is public for callers to run.
        /// </summary>
        public VietnameseTextProcessor()
        {
            // None of the Read* methods called here uses another table, so these loads can run in
            // any order; only the sepChars block at the end needs arrVNsepchar to be loaded first.
            if (Structer.arrVNprefix.Count <= 0)
            {
                ReadVNprefix();
            }
            if (Structer.arrVNsyllable.Count <= 0)
            {
                ReadVNsyllable();
            }
            if (Structer.arrVNmainsyllable.Count <= 0)
            {
                ReadVNmainsyllable();
            }
            if (Structer.arrVNFullSyllableMark.Count <= 0)
            {
                ReadVNFullSyllableMark();
            }
            if (Structer.arrVNFullSyllable.Count <= 0)
            {
                ReadVNFullSyllable();
            }
            if (Structer.arrVNPhoneticRules.Count <= 0)
            {
                ReadVNPhoneticRules();
            }
            if (Structer.arrVNsepchar.Count <= 0)
            {
                ReadVNsepchar();
            }
            if (Structer.arrVNchar.Count <= 0)
            {
                ReadVNchar();
            }
            if (Structer.arrVNmark.Count <= 0)
            {
                ReadVNmark();
            }
            if (Structer.arrVNconsonant.Count <= 0)
            {
                ReadVNconsonant();
            }
            // The field has no initializer, so on every new instance it is null here and the array
            // is always built: separator codes first, in file order, then the three whitespace
            // characters.
            if (sepChars == null)
            {
                // The three slots beyond the separators hold space, tab and newline.
                sepChars = new char[Structer.arrVNsepchar.Count + 3];
                int index = 0;
                for (; index < Structer.arrVNsepchar.Count; index++)
                {
                    sepChars[index] = Structer.arrVNsepchar[index].code;
                }
                sepChars[index] = ' ';
                sepChars[index + 1] = '\t';
                sepChars[index + 2] = '\n';
            }
        }

        /// <summary>
        /// Normalises raw text: strips every carriage return, collapses runs of spaces to one, then
        /// drops the space that follows a newline. Example: "a   b\r\n  c" becomes "a b\n c" after
        /// the first two steps and "a b\nc" at the end. An empty string comes back as "" without
        /// any work.
        /// </summary>
        public string remove_r(string sentences)
        {
            string result = "";
            try
            {
                // Null passes this test; its Replace throws, the catch shows the message and "" is
                // returned.
                if (sentences != "")
                {
                    result = sentences.Replace("\r", "");
                    // Replace works on non-overlapping pairs, so three spaces become two rather
                    // than one; the loop repeats until no pair is left.
                    while (result.IndexOf("  ") >= 0)
                    {
                        result = result.Replace("  ", " ");
                    }
                    // After the collapse at most one space follows a newline, and this loop
                    // removes it so the newline joins the next text directly.
                    while (result.IndexOf("\n ") >= 0)
                    {
                        result = result.Replace("\n ", "\n");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Surrounds every separator character with one space on each side, so a later split on
        /// spaces yields separators as tokens of their own. Separators are processed one at a time,
        /// each pass rebuilding the string from the previous pass's result, so padding already
        /// added stays in place. Example: with ',' listed, "chào,bạn" becomes "chào , bạn". Runs of
        /// several spaces can appear; sVNwordSplit discards the empty pieces they produce.
        /// </summary>
        public string InsertSpace(string sentences)
        {
            try
            {
                // The set is every arrVNsepchar code plus newline, tab, '|' and the three
                // characters of "...".
                StringBuilder separators = new StringBuilder();
                for (int i = 0; i < Structer.arrVNsepchar.Count; i++)
                {
                    separators.Append(Structer.arrVNsepchar[i].code);
                }
                separators.Append("\n");
                separators.Append("\t");
                separators.Append("|");
                // Appended as a string, "..." gives three separate '.' entries in the char array
                // below, so each dot is wrapped once per entry, on top of any '.' from
                // arrVNsepchar. Example: "a.b" becomes "a . b" after the first '.' pass and "a  .
                // b" after the second.
                separators.Append("...");
                char[] separatorChars = separators.ToString().ToCharArray();
                for (int j = 0; j < separatorChars.Length; j++)
                {
                    // rest holds the text still to scan and sentences the text already padded;
                    // every pass starts sentences over from "".
                    string rest = sentences;
                    sentences = "";
                    string separator = separatorChars[j].ToString();
                    while (rest.IndexOf(separator) >= 0)
                    {
                        // Everything before the separator is copied, then " x " for separator x,
                        // and rest moves one character past it because every entry here is a
                        // single char.
                        int position = rest.IndexOf(separator);
                        sentences = sentences + rest.Substring(0, position) + " " + separator + " ";
                        rest = rest.Substring(position + 1, rest.Length - position - 1);
                    }
                    // Text after the last occurrence, or the whole string when the separator never
                    // occurs, is appended unchanged.
                    if (rest.Length > 0)
                    {
                        sentences += rest;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return sentences;
        }

        /// <summary>
        /// Removes the padding InsertSpace adds, treating each arrVNsepchar entry by its type: type
        /// 1 loses the space after it, types 0 and 2 lose the space before it, and every other
        /// type, plus newline, tab, '|' and '.', loses both. The passes run in that order over the
        /// whole string, each rebuilding it as InsertSpace does. Example: if ',' has type 2, "chào
        /// , bạn" becomes "chào, bạn"; if '(' has type 1, "a ( b" becomes "a (b". Exceptions are
        /// shown and the text built so far is returned.
        /// </summary>
        public string RemoveSpace(string sentences)
        {
            try
            {
                StringBuilder closingChars = new StringBuilder();
                StringBuilder openingChars = new StringBuilder();
                StringBuilder joiningChars = new StringBuilder();
                // The three groups are built once from the table; type alone decides which side's
                // space each separator loses.
                for (int i = 0; i < Structer.arrVNsepchar.Count; i++)
                {
                    if (Structer.arrVNsepchar[i].type == 1)
                    {
                        closingChars.Append(Structer.arrVNsepchar[i].code);
                    }
                    else if (Structer.arrVNsepchar[i].type == 2 || Structer.arrVNsepchar[i].type == 0)
                    {
                        openingChars.Append(Structer.arrVNsepchar[i].code);
                    }
                    else
                    {
                        joiningChars.Append(Structer.arrVNsepchar[i].code);
                    }
                }
                // These extras are not table entries, so they are always treated as joining
                // characters; "..." again adds '.' three times.
                joiningChars.Append("\n");
                joiningChars.Append("\t");
                joiningChars.Append("|");
                joiningChars.Append("...");

                int position;
                string rest = "";
                string pattern;

                char[] chars = closingChars.ToString().ToCharArray();
                // Pattern is the character followed by one space; each hit keeps the character and
                // drops the space, so "( b" becomes "(b".
                for (int a = 0; a < chars.Length; a++)
                {
                    rest = sentences;
                    sentences = "";
                    pattern = chars[a].ToString() + " ";
                    while (rest.IndexOf(pattern) >= 0)
                    {
                        position = rest.IndexOf(pattern);
                        sentences = sentences + rest.Substring(0, position) + chars[a].ToString();
                        // Advances two characters: the separator and the space after it.
                        rest = rest.Substring(position + 2, rest.Length - position - 2);
                    }
                    if (rest.Length > 0)
                    {
                        sentences += rest;
                    }
                }

                chars = openingChars.ToString().ToCharArray();
                // Pattern is one space followed by the character; the space is dropped and the
                // character kept, so "a ," becomes "a,".
                for (int b = 0; b < chars.Length; b++)
                {
                    rest = sentences;
                    sentences = "";
                    pattern = " " + chars[b].ToString();
                    while (rest.IndexOf(pattern) >= 0)
                    {
                        position = rest.IndexOf(pattern);
                        sentences = sentences + rest.Substring(0, position) + chars[b].ToString();
                        rest = rest.Substring(position + 2, rest.Length - position - 2);
                    }
                    if (rest.Length > 0)
                    {
                        sentences += rest;
                    }
                }

                // Pattern has a space on both sides; all three characters are replaced by the bare
                // character, so "a . b" becomes "a.b". Each '.' entry removes one layer, so "a   .
                // b" takes the three '.' passes to reach "a.b".
                chars = joiningChars.ToString().ToCharArray();
                for (int c = 0; c < chars.Length; c++)
                {
                    rest = sentences;
                    sentences = "";
                    pattern = " " + chars[c].ToString() + " ";
                    while (rest.IndexOf(pattern) >= 0)
                    {
                        position = rest.IndexOf(pattern);
                        sentences = sentences + rest.Substring(0, position) + chars[c].ToString();
                        // Skips three characters: space, separator, space.
                        rest = rest.Substring(position + 3, rest.Length - position - 3);
                    }
                    if (rest.Length > 0)
                    {
                        sentences += rest;
                    }
                }

                // A last pass keeps each "\n\t" pair and drops the single space that can remain
                // after it once the joining passes have run.
                rest = sentences;
                sentences = "";
                while (rest.IndexOf("\n\t ") >= 0)
                {
                    position = rest.IndexOf("\n\t ");
                    sentences = sentences + rest.Substring(0, position) + "\n\t";
                    rest = rest.Substring(position + 3, rest.Length - position - 3);
                }
                if (rest.Length > 0)
                {
                    sentences += rest;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return sentences;
        }

        /// <summary>
        /// Builds the 5x25 tone table. Each of the five strings must hold exactly 24 characters in
        /// the same vowel order, because column n of every row is the same base vowel with a
        /// different mark.
        /// </summary>
        private void InitMangDau()
        {
            try
            {
                // '/' heads row 0 (acute), '\' row 1 (grave), '?' row 2 (hook), '~' row 3 (tilde)
                // and '.' row 4 (dot); arrChuChuaDau matches its dau argument against these.
                string markSymbols = "/\\?~.";
                string acute = "áÁắẮấẤéÉếẾóÓốỐớỚúÚứỨíÍýÝ";
                string grave = "àÀằẰầẦèÈềỀòÒồỒờỜùÙừỪìÌỳỲ";
                string hook = "ảẢẳẲẩẨẻẺểỂỏỎổỔởỞủỦửỬỉỈỷỶ";
                string tilde = "ãÃẵẴẫẪẽẼễỄõÕỗỖỡỠũŨữỮĩĨỹỸ";
                string dot = "ạẠặẶậẬẹẸệỆọỌộỘợỢụỤựỰịỊỵỴ";
                // The table is rebuilt with the same content on every call; each row string needs
                // at least 24 characters, or Substring throws and the catch reports it.
                for (int row = 0; row < 5; row++)
                {
                    MangDau[row, 0] = markSymbols.Substring(row, 1);
                }
                // Column c takes character c-1 of each row string, so column 1 is the first vowel
                // in every row and column 24 the last.
                for (int column = 1; column < 25; column++)
                {
                    MangDau[0, column] = acute.Substring(column - 1, 1);
                    MangDau[1, column] = grave.Substring(column - 1, 1);
                    MangDau[2, column] = hook.Substring(column - 1, 1);
                    MangDau[3, column] = tilde.Substring(column - 1, 1);
                    MangDau[4, column] = dot.Substring(column - 1, 1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns true when the string holds no char above 128 except the listed codes. The
        /// exceptions are the hatted and horned vowels and đ/Đ, in both cases, so a word counts as
        /// unmarked even when it uses them.
        /// </summary>
        private bool strNosign(string str)
        {
            char[] chars = str.ToCharArray();
            bool hasMark = false;
            for (int i = 0; i < chars.Length; i++)
            {
                // Every ASCII character, digits and punctuation included, counts as unmarked, and
                // an empty string returns true; the first character that fails ends the scan.
                int code = chars[i];
                if (code > 128 && code != 259 && code != 226 && code != 432 && code != 234 && code != 417 && code != 244 && code != 273 && code != 258 && code != 194 && code != 431 && code != 202 && code != 416 && code != 212 && code != 272)
                {
                    hasMark = true;
                    break;
                }
            }
            return !hasMark;
        }

        /// <summary>
        /// Works in two modes. With a mark symbol in dau, it returns every character of StrSource
        /// that carries that mark. With an empty dau, it takes each space-separated word that has
        /// no tone mark (per strNosign) and picks one vowel by the placement rules below. Either
        /// way arrVtInStrSource receives, in the same order, each returned character's index in
        /// StrSource. An unknown symbol returns null and leaves arrVtInStrSource untouched.
        /// </summary>
        public ArrayList arrChuChuaDau(string dau, string StrSource, ref ArrayList arrVtInStrSource)
        {
            ArrayList result = new ArrayList();
            try
            {
                // After the search markRow is the matching row; reaching 5 means no row's column-0
                // symbol equals dau.
                int markRow = 0;
                if (dau != "")
                {
                    InitMangDau();
                    for (markRow = 0; markRow < 5; markRow++)
                    {
                        if (MangDau[markRow, 0] == dau)
                        {
                            break;
                        }
                    }
                    if (markRow >= 5)
                    {
                        return null;
                    }
                }
                // arrVtInStrSource is the caller's own list, passed by reference, so clearing it
                // here discards anything the caller put in it.
                result.Clear();
                arrVtInStrSource.Clear();
                if (dau != "")
                {
                    // Mark mode compares every character with the 24 entries of the chosen row, so
                    // upper- and lowercase forms are both found. Example: with dau "/", "Tôi đã
                    // ấn" yields "ấ" at index 7; "ã" belongs to the tilde row and is skipped.
                    for (int position = 0; position < StrSource.Length; position++)
                    {
                        string ch = StrSource.Substring(position, 1);
                        for (int column = 1; column < 25; column++)
                        {
                            if (ch == MangDau[markRow, column])
                            {
                                result.Add(ch);
                                arrVtInStrSource.Add(position);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // The vowels list is unmarked only, so a character counts as a vowel here only
                    // in its plain, hatted or horned form; the first of hatVowels present in a
                    // word is picked ahead of every other rule.
                    string vowels = "aAăĂâÂeEêÊoOôÔơƠuUưƯiIyY";
                    string hatVowels = "ăĂâÂêÊôÔ";
                    // offset is the index in StrSource where the current word starts: one is added
                    // for the single space before every word after the first, and the word's
                    // length once it is handled. Each branch that records a vowel also advances
                    // offset, which keeps later positions aligned.
                    int offset = 0;
                    // Splitting on single spaces keeps empty words for runs of spaces; an empty
                    // word passes strNosign, finds no vowel and adds 0 to offset, so positions
                    // still line up.
                    string[] words = StrSource.Split(new char[] { ' ' });
                    for (int w = 0; w < words.Length; w++)
                    {
                        string word = words[w];
                        if (w > 0)
                        {
                            offset++;
                        }
                        // Words that already carry a tone mark are skipped; strNosign lets hatted,
                        // horned and đ forms through, so a word such as "ân" is still processed.
                        if (!strNosign(word))
                        {
                            offset += word.Length;
                        }
                        else
                        {
                            ArrayList foundVowels = new ArrayList();
                            ArrayList vowelPositions = new ArrayList();
                            string vowelText = "";
                            for (int c = 0; c < word.Length; c++)
                            {
                                // Letter pairs exist only from the second character on, so the
                                // first letter is never skipped.
                                if (c > 0)
                                {
                                    string pair = word.Substring(c - 1, 2);
                                    // The u of "qu" is never treated as a vowel: in "qua" only the
                                    // a is collected.
                                    if (pair.ToUpper() == "QU")
                                    {
                                        continue;
                                    }
                                    // The i of "gi" is skipped only when another vowel follows
                                    // later in the word: "gia" yields only a, while in "gin" the i
                                    // is kept because nothing after it is a vowel.
                                    if (pair.ToUpper() == "GI")
                                    {
                                        int next = c + 1;
                                        for (; next < word.Length; next++)
                                        {
                                            if (vowels.Contains(word.Substring(next, 1)))
                                            {
                                                break;
                                            }
                                        }
                                        if (next < word.Length)
                                        {
                                            continue;
                                        }
                                    }
                                }
                                string ch = word.Substring(c, 1);
                                // vowelText, vowelPositions and foundVowels grow together, so
                                // index v means the same vowel in all three; positions are indexes
                                // within the word.
                                if (vowels.Contains(ch))
                                {
                                    vowelText += ch;
                                    vowelPositions.Add(c);
                                    foundVowels.Add(ch);
                                }
                            }
                            // A word with no vowel records nothing.
                            if (foundVowels.Count == 0)
                            {
                                offset += word.Length;
                            }
                            else if (foundVowels.Count == 1)
                            {
                                result.Add(foundVowels[0]);
                                arrVtInStrSource.Add(Convert.ToInt32(vowelPositions[0]) + offset);
                                offset += word.Length;
                            }
                            else
                            {
                                // With several vowels, the rules are tried in this order and the
                                // first that applies wins. A hatted vowel comes first: "tuân"
                                // picks â.
                                int v = 0;
                                for (; v < vowelText.Length; v++)
                                {
                                    if (hatVowels.Contains(vowelText.Substring(v, 1)))
                                    {
                                        result.Add(foundVowels[v]);
                                        arrVtInStrSource.Add(Convert.ToInt32(vowelPositions[v]) + offset);
                                        break;
                                    }
                                }
                                // v below the length means a hatted vowel was recorded in the
                                // loop; reaching the end means none was present.
                                if (v < vowelText.Length)
                                {
                                    offset += word.Length;
                                }
                                else if (vowelText.ToUpper() == "ƯƠ" || vowelText.ToUpper() == "ƯƠU")
                                {
                                    result.Add(foundVowels[1]);
                                    arrVtInStrSource.Add(Convert.ToInt32(vowelPositions[1]) + offset);
                                    offset += word.Length;
                                }
                                else if (foundVowels.Count == 2 & !vowels.Contains(word.Substring(word.Length - 1, 1)))
                                {
                                    result.Add(foundVowels[1]);
                                    arrVtInStrSource.Add(Convert.ToInt32(vowelPositions[1]) + offset);
                                    offset += word.Length;
                                }
                                else if (word.Substring(word.Length - 2, 2).ToUpper() == "OA" || word.Substring(word.Length - 2, 2).ToUpper() == "OE" || word.Substring(word.Length - 2, 2).ToUpper() == "UY")
                                {
                                    result.Add(foundVowels[0]);
                                    arrVtInStrSource.Add(Convert.ToInt32(vowelPositions[0]) + offset);
                                    offset += word.Length;
                                }
                                else if (foundVowels.Count >= 2 & vowels.Contains(word.Substring(word.Length - 1, 1)) & !vowels.Contains(word.Substring(word.Length - 2, 1)))
                                {
                                    result.Add(foundVowels[1]);
                                    arrVtInStrSource.Add(Convert.ToInt32(vowelPositions[1]) + offset);
                                    offset += word.Length;
                                }
                                else if ((foundVowels.Count == 3 || foundVowels.Count == 2) & (word.Substring(word.Length - 2, 2).ToUpper() != "OA" || word.Substring(word.Length - 2, 2).ToUpper() != "OE" || word.Substring(word.Length - 2, 2).ToUpper() != "UY"))
                                {
                                    result.Add(foundVowels[foundVowels.Count - 2]);
                                    arrVtInStrSource.Add(Convert.ToInt32(vowelPositions[vowelPositions.Count - 2]) + offset);
                                    offset += word.Length;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Reads VNmark.scn, one mark per line as "ID|code|name|ename|sound", with a one-character
        /// code. Returns true when at least one row was read. The readers below share this shape:
        /// check the file, open it into sr, replace the list, parse every line, close sr in
        /// finally.
        /// </summary>
        private bool ReadVNmark()
        {
            // Built with a backslash under gValues.mAppPath, so the file must sit in a Presents
            // folder there.
            FilePath = gValues.mAppPath + "\\Presents\\VNmark.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                // A fresh list replaces the old one before any line is parsed; after an exception
                // it keeps the rows added before the bad line.
                Structer.arrVNmark = new List<Structer.VNmark>();
                Structer.VNmark mark = new Structer.VNmark();
                string line;
                // Every line must parse: a blank line, a missing field or a code longer than one
                // character throws, and the catch turns that into a read-error message and false.
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    // IndMark later matches the name field, ignoring case, and returns this ID.
                    mark.ID = Convert.ToInt16(fields[0].Trim());
                    mark.code = Convert.ToChar(fields[1].Trim());
                    mark.name = fields[2].Trim();
                    mark.ename = fields[3].Trim();
                    mark.sound = fields[4].Trim();
                    Structer.arrVNmark.Add(mark);
                }
                // An empty file leaves the list empty and returns false after its own message.
                if (Structer.arrVNmark.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath);
                return false;
            }
            finally
            {
                // sr is the shared field; closing it here ends this reader whether parsing
                // succeeded or not. The missing-file return happens before try, so that path never
                // reaches this finally.
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Reads VNalphabet.scn as "ID|code|type|upper_code|encode|sound". CVowelType calls it on
        /// first use and matches a character against code or upper_code to return type.
        /// </summary>
        private bool ReadVNalphabet()
        {
            FilePath = gValues.mAppPath + "\\Presents\\VNalphabet.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                Structer.arrVNalphabet = new List<Structer.VNalphabet>();
                Structer.VNalphabet letter = new Structer.VNalphabet();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    letter.ID = Convert.ToInt16(fields[0].Trim());
                    letter.code = Convert.ToChar(fields[1].Trim());
                    letter.type = Convert.ToInt16(fields[2].Trim());
                    letter.upper_code = Convert.ToChar(fields[3].Trim());
                    letter.encode = Convert.ToChar(fields[4].Trim());
                    letter.sound = fields[5].Trim();
                    Structer.arrVNalphabet.Add(letter);
                }
                if (Structer.arrVNalphabet.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Reads VNchar.scn, the per-character table behind cVNCode, cEnCode and cVNMark. Field 0
        /// is the ID, field 1 is not read, field 2 is the character, and fields 3 to 9 hold type,
        /// ctype, upper, lower, vncode, encode and mark, so each line needs at least ten fields.
        /// Its error message includes the exception text.
        /// </summary>
        private bool ReadVNchar()
        {
            Structer.VNcharOrExtchar character = new Structer.VNcharOrExtchar();
            FilePath = gValues.mAppPath + "\\Presents\\VNchar.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                Structer.arrVNchar = new List<Structer.VNcharOrExtchar>();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    character.ID = Convert.ToInt16(fields[0].Trim());
                    character.code = Convert.ToChar(fields[2].Trim());
                    // UID is the character's UTF-16 code value.
                    character.UID = Convert.ToInt32(character.code);
                    character.type = Convert.ToInt16(fields[3].Trim());
                    character.ctype = Convert.ToInt16(fields[4].Trim());
                    character.upper_code = Convert.ToChar(fields[5].Trim());
                    character.lower_code = Convert.ToChar(fields[6].Trim());
                    character.vncode = Convert.ToChar(fields[7].Trim());
                    character.encode = Convert.ToChar(fields[8].Trim());
                    // mark is what cVNMark returns; wVNWordCheck uses it as an index into a
                    // six-entry array, so toned characters need values 0 to 5.
                    character.mark = Convert.ToInt16(fields[9].Trim());
                    Structer.arrVNchar.Add(character);
                }
                if (Structer.arrVNchar.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath + ex.Message);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Same ten-field layout as ReadVNchar, read from VNextchar.scn into arrVNextchar; it is
        /// public and the constructor does not call it.
        /// </summary>
        public bool ReadVNextchar()
        {
            Structer.VNcharOrExtchar character = new Structer.VNcharOrExtchar();
            FilePath = gValues.mAppPath + "\\Presents\\VNextchar.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                Structer.arrVNextchar = new List<Structer.VNcharOrExtchar>();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    character.ID = Convert.ToInt16(fields[0].Trim());
                    character.code = Convert.ToChar(fields[2].Trim());
                    character.UID = Convert.ToInt32(character.code);
                    character.type = Convert.ToInt16(fields[3].Trim());
                    character.ctype = Convert.ToInt16(fields[4].Trim());
                    character.upper_code = Convert.ToChar(fields[5].Trim());
                    character.lower_code = Convert.ToChar(fields[6].Trim());
                    character.vncode = Convert.ToChar(fields[7].Trim());
                    character.encode = Convert.ToChar(fields[8].Trim());
                    character.mark = Convert.ToInt16(fields[9].Trim());
                    Structer.arrVNextchar.Add(character);
                }
                if (Structer.arrVNextchar.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath + ex.Message);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Reads VNsepchar.scn as "ID|code|type" with a one-character code. The codes drive
        /// InsertSpace, sCorrectVNString, xFindSentence and sepChars; type drives RemoveSpace's
        /// three groups (1, 0 or 2, anything else).
        /// </summary>
        private bool ReadVNsepchar()
        {
            FilePath = gValues.mAppPath + "\\Presents\\VNsepchar.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                Structer.arrVNsepchar = new List<Structer.VNsepchar>();
                Structer.VNsepchar separator = new Structer.VNsepchar();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    separator.ID = Convert.ToInt16(fields[0].Trim());
                    separator.code = Convert.ToChar(fields[1].Trim());
                    separator.type = Convert.ToInt16(fields[2].Trim());
                    Structer.arrVNsepchar.Add(separator);
                }
                if (Structer.arrVNsepchar.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Reads VNprefix.scn as "ID|code|length|sound"; code is a string, so multi-letter entries
        /// are possible. Row order matters: GetRule uses a prefix's index in this list as the
        /// column into every phonetic rule.
        /// </summary>
        private bool ReadVNprefix()
        {
            FilePath = gValues.mAppPath + "\\Presents\\VNprefix.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                Structer.arrVNprefix = new List<Structer.VNprefix>();
                Structer.VNprefix prefix = new Structer.VNprefix();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    prefix.ID = Convert.ToInt16(fields[0].Trim());
                    prefix.code = fields[1].Trim();
                    prefix.length = Convert.ToInt16(fields[2].Trim());
                    prefix.sound = fields[3].Trim();
                    Structer.arrVNprefix.Add(prefix);
                }
                if (Structer.arrVNprefix.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Reads VNvowel.scn as "ID|code|upper_code|encode|sound|type" into arrVNvowel; the
        /// constructor does not call it.
        /// </summary>
        private bool ReadVNvowel()
        {
            FilePath = gValues.mAppPath + "\\Presents\\VNvowel.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                Structer.arrVNvowel = new List<Structer.VNvowel>();
                Structer.VNvowel vowel = new Structer.VNvowel();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    vowel.ID = Convert.ToInt16(fields[0].Trim());
                    vowel.code = Convert.ToChar(fields[1].Trim());
                    vowel.upper_code = Convert.ToChar(fields[2].Trim());
                    vowel.encode = Convert.ToChar(fields[3].Trim());
                    vowel.sound = fields[4].Trim();
                    vowel.type = Convert.ToInt16(fields[5].Trim());
                    Structer.arrVNvowel.Add(vowel);
                }
                if (Structer.arrVNvowel.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Reads VNconsonant.scn as "ID|code|upper_code|encode|sound". wVNWordCheck and the
        /// wgetVNSyllable fallback join the codes into one string and test lowercased characters
        /// against it, so only lowercase codes are ever matched there.
        /// </summary>
        private bool ReadVNconsonant()
        {
            FilePath = gValues.mAppPath + "\\Presents\\VNconsonant.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                Structer.arrVNconsonant = new List<Structer.VNconsonant>();
                Structer.VNconsonant consonant = new Structer.VNconsonant();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    consonant.ID = Convert.ToInt16(fields[0].Trim());
                    consonant.code = Convert.ToChar(fields[1].Trim());
                    consonant.upper_code = Convert.ToChar(fields[2].Trim());
                    consonant.encode = Convert.ToChar(fields[3].Trim());
                    consonant.sound = fields[4].Trim();
                    Structer.arrVNconsonant.Add(consonant);
                }
                if (Structer.arrVNconsonant.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Reads VNmainsyllabe.scn, one syllable row per line with 15 fields: ID, code, gi_v, qu_v,
        /// marktype, mark position(s), six allowed-mark flags, sound, sound_dv and length.
        /// wVNWordCheck, wSyllable and wgetDrawMark look rows up by code to get gi_v, qu_v, the
        /// mark positions and the flags.
        /// </summary>
        private bool ReadVNmainsyllable()
        {
            Structer.VNmainsyllable syllable = new Structer.VNmainsyllable();
            FilePath = gValues.mAppPath + "\\Presents\\VNmainsyllabe.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                Structer.arrVNmainsyllable = new List<Structer.VNmainsyllable>();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    syllable.ID = Convert.ToInt16(fields[0].Trim());
                    syllable.code = fields[1].Trim();
                    syllable.gi_v = Convert.ToInt16(fields[2].Trim());
                    syllable.qu_v = Convert.ToInt16(fields[3].Trim());
                    syllable.marktype = Convert.ToInt16(fields[4].Trim());
                    // marktype 1 means one 1-based mark position in field 5 and pmark2 0; any
                    // other value expects two positions written "p1,p2", and a field without a
                    // comma throws.
                    if (syllable.marktype == 1)
                    {
                        syllable.pmark1 = Convert.ToInt16(fields[5].Trim());
                        syllable.pmark2 = 0;
                    }
                    else
                    {
                        string[] positions = fields[5].Trim().Split(new char[] { ',' });
                        syllable.pmark1 = Convert.ToInt16(positions[0]);
                        syllable.pmark2 = Convert.ToInt16(positions[1]);
                    }
                    // The six flags in fields 6 to 11 are indexed by mark value 0 to 5;
                    // wVNWordCheck and wgetDrawMark treat a flag of 1 as that mark being allowed
                    // on the syllable.
                    syllable.mark = new int[6];
                    for (int i = 0; i < 6; i++)
                    {
                        syllable.mark[i] = Convert.ToInt32(fields[6 + i].Trim());
                    }
                    syllable.sound = fields[12].Trim();
                    syllable.sound_dv = fields[13].Trim();
                    // Not trimmed, but Int16 parsing accepts surrounding white space.
                    syllable.length = Convert.ToInt16(fields[14]);
                    Structer.arrVNmainsyllable.Add(syllable);
                }
                if (Structer.arrVNmainsyllable.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Reads VNsyllable.scn as "ID|code|length|type|sound|sound_dv"; wgetDrawSyllable compares
        /// a word's remainder with the trimmed codes.
        /// </summary>
        private bool ReadVNsyllable()
        {
            FilePath = gValues.mAppPath + "\\Presents\\VNsyllable.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                Structer.arrVNsyllable = new List<Structer.VNsyllable>();
                Structer.VNsyllable syllable = new Structer.VNsyllable();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    syllable.ID = Convert.ToInt16(fields[0].Trim());
                    syllable.code = fields[1].Trim();
                    syllable.length = Convert.ToInt16(fields[2].Trim());
                    syllable.type = Convert.ToInt16(fields[3].Trim());
                    syllable.sound = fields[4].Trim();
                    syllable.sound_dv = fields[5].Trim();
                    Structer.arrVNsyllable.Add(syllable);
                }
                if (Structer.arrVNsyllable.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Reads VNfullsyllable.scn: ID, code, a semicolon-separated markcode list,
        /// semicolon-separated mark numbers and a semicolon-separated marksound list. List items
        /// are not trimmed; only the whole marksound field is trimmed before splitting.
        /// </summary>
        private bool ReadVNFullSyllable()
        {
            Structer.VNFullSyllable syllable = new Structer.VNFullSyllable();
            FilePath = gValues.mAppPath + "\\Presents\\VNfullsyllable.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                Structer.arrVNFullSyllable = new List<Structer.VNFullSyllable>();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    syllable.ID = Convert.ToInt16(fields[0].Trim());
                    syllable.code = fields[1].Trim();
                    syllable.markcode = fields[2].Split(new char[] { ';' });
                    string[] marks = fields[3].Split(new char[] { ';' });
                    // Always six slots: fewer numbers leave the rest 0, and more than six throw
                    // and fail the read.
                    syllable.mark = new int[6];
                    for (int i = 0; i < marks.Length; i++)
                    {
                        syllable.mark[i] = Convert.ToInt16(marks[i]);
                    }
                    syllable.marksound = fields[4].Trim().Split(new char[] { ';' });
                    Structer.arrVNFullSyllable.Add(syllable);
                }
                if (Structer.arrVNFullSyllable.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Reads VNfullsyllableMark.scn as "ID|code|markcode list". AmvanKemDau takes item MaDau-1
        /// of markcode, so a row needs five items for marks 1 to 5; items are trimmed there, not
        /// here.
        /// </summary>
        private bool ReadVNFullSyllableMark()
        {
            FilePath = gValues.mAppPath + "\\Presents\\VNfullsyllableMark.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                Structer.arrVNFullSyllableMark = new List<Structer.VNFullSyllableMark>();
                Structer.VNFullSyllableMark syllable = new Structer.VNFullSyllableMark();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    syllable.ID = Convert.ToInt16(fields[0].Trim());
                    syllable.code = fields[1].Trim();
                    syllable.markcode = fields[2].Split(new char[] { ';' });
                    Structer.arrVNFullSyllableMark.Add(syllable);
                }
                if (Structer.arrVNFullSyllableMark.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Reads VNPhoneticRules.scn: ID, a syllable, then exactly 28 integers in fields 2 to 29,
        /// so every line needs 30 fields. GetRule reads column k of a row for the prefix at index k
        /// of arrVNprefix.
        /// </summary>
        private bool ReadVNPhoneticRules()
        {
            FilePath = gValues.mAppPath + "\\Presents\\VNPhoneticRules.scn";
            if (!File.Exists(FilePath))
            {
                MessageBox.Show("Lỗi không tìm thấy tệp! " + FilePath);
                return false;
            }
            try
            {
                sr = new StreamReader(FilePath);
                Structer.arrVNPhoneticRules = new List<Structer.VNPhoneticRules>();
                Structer.VNPhoneticRules rule = new Structer.VNPhoneticRules();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { '|' });
                    rule.ID = Convert.ToInt16(fields[0].Trim());
                    rule.Syllable = fields[1].Trim();
                    rule.Rules = new int[28];
                    for (int i = 0; i < 28; i++)
                    {
                        // Not trimmed, but the parse tolerates surrounding white space.
                        rule.Rules[i] = Convert.ToInt16(fields[i + 2]);
                    }
                    Structer.arrVNPhoneticRules.Add(rule);
                }
                if (Structer.arrVNPhoneticRules.Count > 0)
                {
                    return true;
                }
                MessageBox.Show("Tệp " + FilePath + " không có dữ liệu");
                return false;
            }
            catch
            {
                MessageBox.Show("Lỗi đọc tệp " + FilePath);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Looks a mark up by name, ignoring case, and returns its ID from arrVNmark; -1 when no
        /// name matches, and also when strMark is null, since that exception is shown and -1 kept.
        /// </summary>
        public int IndMark(string strMark)
        {
            int result = -1;
            try
            {
                for (int i = 0; i < Structer.arrVNmark.Count; i++)
                {
                    if (Structer.arrVNmark[i].name.ToLower() == strMark.ToLower())
                    {
                        result = Structer.arrVNmark[i].ID;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        public char cToUpper(char ch_i)
        {
            return char.ToUpper(ch_i);
        }

        public char cToLower(char ch_i)
        {
            return char.ToLower(ch_i);
        }

        /// <summary>
        /// Returns the vncode column of the first arrVNchar row whose character equals ch_i, or
        /// '\0' when none does; wMarkCut uses it to replace toned characters and wVNWordCheck's gi
        /// test uses it on the letter after g.
        /// </summary>
        public char cVNCode(char ch_i)
        {
            char result = '\0';
            try
            {
                for (int i = 0; i < Structer.arrVNchar.Count; i++)
                {
                    if (ch_i == Structer.arrVNchar[i].code)
                    {
                        result = Structer.arrVNchar[i].vncode;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Same lookup, returning the encode column, or '\0' when the character has no row;
        /// wToEnglish relies on it.
        /// </summary>
        public char cEnCode(char ch_i)
        {
            char result = '\0';
            try
            {
                for (int i = 0; i < Structer.arrVNchar.Count; i++)
                {
                    if (ch_i == Structer.arrVNchar[i].code)
                    {
                        result = Structer.arrVNchar[i].encode;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Same lookup, returning the mark column; -1 means the character has no row.
        /// </summary>
        public int cVNMark(char ch_i)
        {
            int result = -1;
            try
            {
                for (int i = 0; i < Structer.arrVNchar.Count; i++)
                {
                    if (ch_i == Structer.arrVNchar[i].code)
                    {
                        result = Structer.arrVNchar[i].mark;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Classifies one character: 2 for a digit, 0 for a letter in the unmarked list (plain,
        /// hatted and horned vowels, consonants and đ), 1 for a vowel carrying one of the five tone
        /// marks, and 10 for everything else, including w, z, j, f, spaces and punctuation. The
        /// four lists do not overlap, so the order of the tests does not change the result.
        /// wMarkCut, wToEnglish, wMarkVN and the mark checks depend on these codes.
        /// </summary>
        public int CharType(char ch_i)
        {
            int result = 10;
            try
            {
                string digits = "0123456789";
                string foreignLetters = "WZJFwzjf";
                string plainLetters = "aăâeêioôơuưyAĂÂEÊIOÔƠUƯYbBcCdDđĐgGhHkKlLmMnNpPqQrRsStTvVxXyY";
                string markedLetters = "àÀằẰầẦèÈềỀìÌòÒồỒờỜùÙừỪỳỲáÁắẮấẤéÉếẾíÍóÓốỐớỚúÚứỨýÝảẢẳẲẩẨẻẺểỂỉỈỏỎổỔởỞủỦửỬỷỶãẵẫẽễõĩỗỡũữỹÃẴẪẼỄĨÕỖỠŨỮỸạặậẹệịọộợụựỵẠẶẬẸỆỊỌỘỢỤỰỴ";
                if (digits.Contains(ch_i.ToString()))
                {
                    result = 2;
                }
                if (foreignLetters.Contains(ch_i.ToString()))
                {
                    result = 10;
                }
                if (plainLetters.Contains(ch_i.ToString()))
                {
                    result = 0;
                }
                if (markedLetters.Contains(ch_i.ToString()))
                {
                    result = 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns the type of the arrVNalphabet row whose code or upper_code equals ch_i; 0 when
        /// the load fails or no row matches, which callers cannot tell from a real type 0.
        /// </summary>
        public int CVowelType(char ch_i)
        {
            int result = 0;
            try
            {
                bool loaded = true;
                // Loaded on the first call only; a failed load skips the scan and returns 0.
                if (Structer.arrVNalphabet.Count <= 0)
                {
                    loaded = ReadVNalphabet();
                }
                if (loaded)
                {
                    for (int i = 0; i < Structer.arrVNalphabet.Count; i++)
                    {
                        if (Structer.arrVNalphabet[i].code == ch_i || Structer.arrVNalphabet[i].upper_code == ch_i)
                        {
                            result = Structer.arrVNalphabet[i].type;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        public string wToLower(string word_in)
        {
            return word_in.ToLower();
        }

        public string wToUpper(string word_in)
        {
            return word_in.ToUpper();
        }

        /// <summary>
        /// Replaces every tone-marked character (CharType 1) with its vncode from arrVNchar and
        /// copies all others, so the output has the same length as the input; a toned character
        /// missing from the table becomes '\0'. wSyllable and wgetDrawSyllable rely on the equal
        /// length when they index the stripped and original strings with the same positions.
        /// </summary>
        public string wMarkCut(string word_in)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i <= word_in.Length - 1; i++)
            {
                int type = CharType(word_in[i]);
                if (type != 1)
                {
                    result.Append(word_in[i]);
                }
                else
                {
                    result.Append(cVNCode(word_in[i]));
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Removes at most one trailing character, and only when it equals some arrVNsepchar code;
        /// every comparison uses the original word, so with '?' and '!' listed "ok?!" becomes
        /// "ok?". An empty word makes Substring throw; the message is shown and the word is
        /// returned unchanged.
        /// </summary>
        public string wSepcharCut(string word_in)
        {
            string result = word_in;
            try
            {
                for (int i = 0; i < Structer.arrVNsepchar.Count; i++)
                {
                    string separator = Structer.arrVNsepchar[i].code.ToString();
                    string lastChar = word_in.Substring(word_in.Length - 1);
                    if (lastChar == separator)
                    {
                        result = word_in.Substring(0, word_in.Length - 1);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Maps letters of CharType 0 or 1 through cEnCode and keeps digits, foreign letters and
        /// punctuation; a letter with no arrVNchar row turns into '\0'.
        /// </summary>
        public string wToEnglish(string word_in)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i <= word_in.Length - 1; i++)
            {
                int type = CharType(word_in[i]);
                if (type == 1 || type == 0)
                {
                    result.Append(cEnCode(word_in[i]));
                }
                else
                {
                    result.Append(word_in[i]);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Returns the mark value of the word's one toned character, 0 when none is toned, and -1
        /// when two or more are toned or any character is not a Vietnamese letter (CharType other
        /// than 0 or 1). sVNwordSplit gives punctuation tokens of their own, and those tokens
        /// return -1, as do digits and words with w, z, j or f.
        /// </summary>
        public int wMarkVN(string word_in)
        {
            int mark = 0;
            int markCount = 0;
            for (int i = 0; i <= word_in.Length - 1; i++)
            {
                int type = CharType(word_in[i]);
                if (type == 1)
                {
                    mark = cVNMark(word_in[i]);
                    markCount++;
                }
                else if (type != 0)
                {
                    // One character of another type ends the scan at once.
                    return -1;
                }
            }
            // With several toned characters the last one's value is discarded.
            if (markCount > 1)
            {
                mark = -1;
            }
            return mark;
        }

        /// <summary>
        /// Same result as the one-argument overload; _VTriMark receives the 0-based index of the
        /// last toned character, or -1 when there is none. When a non-letter ends the scan early,
        /// it keeps whatever index was set before that character.
        /// </summary>
        public int wMarkVN(string word_in, ref int _VTriMark)
        {
            int mark = 0;
            _VTriMark = -1;
            int markCount = 0;
            for (int i = 0; i <= word_in.Length - 1; i++)
            {
                int type = CharType(word_in[i]);
                if (type == 1)
                {
                    mark = cVNMark(word_in[i]);
                    _VTriMark = i;
                    markCount++;
                }
                else if (type != 0)
                {
                    return -1;
                }
            }
            if (markCount > 1)
            {
                mark = -1;
            }
            return mark;
        }

        /// <summary>
        /// Finds the leading non-vowel cluster of a word and accepts it when it occurs in the
        /// prefix table. The word is lowercased first, so word_out is always lowercase. Returns 0
        /// with an empty word_out when the word starts with a vowel, 1 when a cluster is accepted
        /// and -1 otherwise; an empty word throws on word_in[0], which is shown, and 0 is returned.
        /// Examples: "Nghiêng" gives "ngh" if that cluster is listed, "quốc" gives "qu", and "gì"
        /// gives "g" because only a plain i joins g.
        /// </summary>
        public int wPrefix(string word_in, ref string word_out)
        {
            int result = 0;
            try
            {
                word_in = wToLower(word_in);
                word_out = "";
                StringBuilder prefixList = new StringBuilder();
                for (int i = 0; i < Structer.arrVNprefix.Count; i++)
                {
                    // Codes are joined with spaces and tested with Contains, so a cluster matches
                    // when it equals a code or appears inside one; a cluster has no spaces, so a
                    // match never spans two codes.
                    prefixList.Append(Structer.arrVNprefix[i].code).Append(" ");
                }
                string vowels = "aăâeêioôơuưyáắấéếíóốớúứýàằầèềìòồờùừỳảẳẩẻểỉỏổởủửỷãẵẫẽễĩõỗỡũữỹạặậẹệịọộợụựỵ";
                // Toned vowels are in the list too, so "ăn" and "ấy" return 0 here.
                if (vowels.Contains(word_in[0].ToString()))
                {
                    return 0;
                }
                StringBuilder prefix = new StringBuilder();
                int index = 0;
                for (; index <= word_in.Length - 1; index++)
                {
                    if (vowels.Contains(word_in[index].ToString().ToLower()))
                    {
                        break;
                    }
                    prefix.Append(word_in[index]);
                }
                // q takes a following u and g a following i, only in their unmarked form.
                if (prefix.ToString().ToLower() == "q" && index < word_in.Length)
                {
                    if (word_in[index] == 'u' || word_in[index] == 'U')
                    {
                        prefix.Append(word_in[index]);
                    }
                }
                if (prefix.ToString().ToLower() == "g" && index < word_in.Length)
                {
                    if (word_in[index] == 'i' || word_in[index] == 'I')
                    {
                        prefix.Append(word_in[index]);
                    }
                }
                if (prefix.ToString().ToLower() != "i" && prefix.ToString().ToLower() != "u" && prefixList.ToString().Contains(prefix.ToString()))
                {
                    word_out = prefix.ToString();
                }
                // An unlisted cluster leaves word_out empty and the method returns -1.
                if (word_out != "")
                {
                    result = 1;
                }
                else
                {
                    result = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns in word_out the part of the word after its leading non-vowel cluster, marks
        /// kept, when a main-syllable row confirms it. The cluster is found on the mark-stripped
        /// copy and extended to qu or gi as in wPrefix. A qu or gi word is first tried with its u
        /// or i kept, where only rows whose qu_v or gi_v is 2 qualify, then without it. Returns 0
        /// when the word has no vowel, 1 when a syllable is found and -1 otherwise. Example: for
        /// "quân" a row "uân" with qu_v 2 gives "uân"; failing that, a row "ân" gives "ân".
        /// </summary>
        public int wSyllable(string word_in, ref string word_out)
        {
            int result = 0;
            try
            {
                word_out = "";
                word_in = word_in.Trim();
                string noMark = wMarkCut(word_in);
                string vowels = "aăâeêioôơuưy";
                StringBuilder prefixBuilder = new StringBuilder();
                int index = 0;
                for (; index <= word_in.Length - 1; index++)
                {
                    // Indexing noMark by word_in positions works because wMarkCut keeps the
                    // length.
                    if (vowels.Contains(noMark[index].ToString().ToLower()))
                    {
                        break;
                    }
                    prefixBuilder.Append(noMark[index]);
                }
                // A word made only of non-vowels, or an empty one, has no syllable and returns 0.
                if (prefixBuilder.ToString() == noMark)
                {
                    return 0;
                }
                if (prefixBuilder.ToString().ToLower() == "q" && index < noMark.Length)
                {
                    if (noMark[index] == 'u' || noMark[index] == 'U')
                    {
                        prefixBuilder.Append(noMark[index]);
                    }
                }
                if (prefixBuilder.ToString().ToLower() == "g" && index < noMark.Length)
                {
                    if (noMark[index] == 'i' || noMark[index] == 'I')
                    {
                        prefixBuilder.Append(noMark[index]);
                    }
                }
                string prefix = prefixBuilder.ToString();
                string withGlide = "";
                string rest = noMark.Substring(prefix.Length, noMark.Length - prefix.Length).ToLower();
                if (prefix.ToLower() == "gi" || prefix.ToLower() == "qu")
                {
                    if (rest != "")
                    {
                        // withGlide starts one character earlier, at the u or i that ended the
                        // cluster, and is set only when letters follow it.
                        withGlide = noMark.Substring(prefix.Length - 1, noMark.Length - prefix.Length + 1).ToLower();
                    }
                }
                bool glideFound = false;
                bool restFound = false;
                // A match with the u or i kept ends the scan; a plain match only sets a flag, so a
                // later qualifying row still wins. Comparison is on lowercase, mark-stripped text.
                for (int i = 0; i < Structer.arrVNmainsyllable.Count; i++)
                {
                    string code = Structer.arrVNmainsyllable[i].code.Trim().ToLower();
                    if (withGlide != "" && code == withGlide)
                    {
                        if (prefix.ToLower() == "gi" && Structer.arrVNmainsyllable[i].gi_v == 2)
                        {
                            glideFound = true;
                            break;
                        }
                        if (prefix.ToLower() == "qu" && Structer.arrVNmainsyllable[i].qu_v == 2)
                        {
                            glideFound = true;
                            break;
                        }
                    }
                    if (code == rest)
                    {
                        restFound = true;
                    }
                }
                // Results are cut from word_in, so the word's own marks and case survive.
                if (glideFound)
                {
                    word_out = word_in.Substring(prefix.Length - 1, word_in.Length - prefix.Length + 1);
                }
                else if (restFound)
                {
                    word_out = word_in.Substring(prefix.Length, word_in.Length - prefix.Length);
                }
                if (word_out != "")
                {
                    result = 1;
                }
                else
                {
                    result = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns 1 when wPrefix accepts a cluster and it equals vnPrefix ignoring case, otherwise
        /// 0; a word starting with a vowel never matches.
        /// </summary>
        public int wVNPrefixFound(string vnword, string vnPrefix)
        {
            string prefix = "";
            if (wPrefix(vnword, ref prefix) != 1)
            {
                return 0;
            }
            if (!prefix.ToLower().Equals(vnPrefix.ToLower()))
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Returns 1 when wgetVNSyllable at level 2 returns 1 and its syllable equals vnSyllable
        /// after both lose their tone marks, ignoring case; any other return code from
        /// wgetVNSyllable gives 0.
        /// </summary>
        public int wVNSyllableFound(string vnword, string vnSyllable)
        {
            string syllable;
            string markedSyllable;
            int giQuValue;
            vnSyllable = wMarkCut(vnSyllable);
            if (wgetVNSyllable(vnword, 2, out syllable, out markedSyllable, out giQuValue) != 1)
            {
                return 0;
            }
            syllable = wMarkCut(syllable);
            if (!syllable.ToLower().Equals(vnSyllable.ToLower()))
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Takes the last suffix.Length characters of vnword, strips marks from both sides and
        /// compares them ignoring case. The suffix must not be longer than the word: the
        /// StringBuilder constructor throws otherwise, and nothing here catches it.
        /// </summary>
        public int wVNSuffixFound(string vnword, string suffix)
        {
            StringBuilder ending = new StringBuilder(vnword, vnword.Length - suffix.Length, suffix.Length, suffix.Length);
            ending = new StringBuilder(wMarkCut(ending.ToString()));
            suffix = wMarkCut(suffix);
            if (string.Compare(ending.ToString(), suffix, true) != 0)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Like wVNSyllableFound, but vnsyllable is not passed through wMarkCut; the syllable from
        /// wgetVNSyllable is mark-free, so a vnsyllable carrying a tone mark never matches.
        /// </summary>
        public int wVNStrictSyllableFound(string vnword, string vnsyllable)
        {
            string syllable;
            string markedSyllable;
            int giQuValue;
            if (wgetVNSyllable(vnword, 2, out syllable, out markedSyllable, out giQuValue) == 1)
            {
                if (!syllable.ToLower().Equals(vnsyllable.ToLower()))
                {
                    return 0;
                }
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Sorts the list in place with CustomeComparer and returns the same instance; every
        /// element must be a string for the comparer's casts.
        /// </summary>
        public ArrayList VNSorting(ArrayList mang)
        {
            mang.Sort(new CustomeComparer());
            return mang;
        }

        /// <summary>
        /// Upper-cases the first character and lower-cases and trims the rest, so "hÀ nỘi " becomes
        /// "Hà nội"; an empty word throws on word_in[0], uncaught.
        /// </summary>
        public string wCorrectVNFWord(string word_in)
        {
            string first = word_in[0].ToString().ToUpper();
            string rest = word_in.Substring(1).ToLower().Trim();
            return first + rest;
        }

        /// <summary>
        /// Same capitalisation as wCorrectVNFWord, without trimming the rest.
        /// </summary>
        public string wCorrectVNNWord(string word_in)
        {
            StringBuilder result = new StringBuilder();
            result.Append(word_in[0].ToString().ToUpper());
            result.Append(word_in.Remove(0, 1).ToLower());
            return result.ToString();
        }

        /// <summary>
        /// Tokenises a string: InsertSpace pads every separator, then splitting on spaces with
        /// empty entries removed yields words and separators as separate tokens. Example: with ','
        /// listed, "Chào, bạn." gives "Chào", ",", "bạn", ".". Newlines and tabs become tokens of
        /// their own too. The xFind methods that report positions number these tokens from 1, so
        /// separators count as positions.
        /// </summary>
        public string[] sVNwordSplit(string vnString)
        {
            vnString = InsertSpace(vnString);
            return vnString.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Tokenises like sVNwordSplit, then glues each separator token onto the word before it, so
        /// "chào , bạn" gives "chào," and "bạn". A leading separator is glued onto the following
        /// token instead. If anything throws, as with a string that is a single separator, the
        /// message is shown and the plain token array is returned.
        /// </summary>
        public string[] sVNwordSplitSlim(string vnString)
        {
            vnString = InsertSpace(vnString);
            string[] words = vnString.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                StringBuilder separators = new StringBuilder();
                for (int i = 0; i < Structer.arrVNsepchar.Count; i++)
                {
                    separators.Append(Structer.arrVNsepchar[i].code);
                }
                // A token counts as a separator when it occurs inside this concatenated string, so
                // single separator characters and the "." from the appended "..." qualify.
                separators.Append("...");
                ArrayList pieces = new ArrayList();
                string joined = "";
                // joinedCount is how many tokens were glued so far, so pieces[index - 1 -
                // joinedCount] is always the last piece added. Example: tokens "a", ",", ",", "b"
                // give pieces "a,," and "b".
                int joinedCount = 0;
                pieces.Clear();
                for (int index = 0; index < words.Length; index++)
                {
                    if (!separators.ToString().Contains(words[index]))
                    {
                        pieces.Add(words[index]);
                    }
                    else
                    {
                        if (index > 0)
                        {
                            joined = pieces[index - 1 - joinedCount].ToString() + words[index];
                            pieces[index - 1 - joinedCount] = joined;
                        }
                        else
                        {
                            // At index 0 there is no previous piece, so the separator is prefixed
                            // to the next token and counted; that token is added as a normal piece
                            // on the next step. Tokens ",", "a", "," thus give the single piece
                            // ",a,".
                            joined = words[index] + words[index + 1];
                            words[index + 1] = joined;
                        }
                        joinedCount++;
                    }
                }
                words = new string[pieces.Count];
                for (int i = 0; i < pieces.Count; i++)
                {
                    words[i] = pieces[i].ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return words;
        }

        /// <summary>
        /// Rebuilds text from tokens: vnString must hold one replacement per token that
        /// sVNwordSplit would produce for strGoc, in the same order. Tokens from one space-free
        /// chunk of strGoc are concatenated and a space is emitted wherever strGoc had one, so the
        /// original attachment of punctuation comes back; RemoveSpace then takes away remaining
        /// padding. Example: "chào, bạn" splits into "chào", ",", "bạn"; the space at index 5 is
        /// reached after "chào" and "," (length 5), giving "chào, " and then "bạn".
        /// </summary>
        public string sVNwordJoin(string strGoc, string[] vnString)
        {
            string result = "";
            try
            {
                // Collapsing double spaces first keeps strGoc's space positions in step with the
                // token lengths counted in rebuilt.
                while (strGoc.IndexOf("  ") >= 0)
                {
                    strGoc = strGoc.Replace("  ", " ");
                }
                string[] words = InsertSpace(strGoc).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string rebuilt = "";
                int position = 0;
                int wordIndex = 0;
                // For each space in strGoc, tokens are consumed until rebuilt reaches that space's
                // index; position++ then moves the search past it.
                for (; strGoc.IndexOf(" ", position) >= 0; position++)
                {
                    position = strGoc.IndexOf(" ", position);
                    while (rebuilt.Length < position)
                    {
                        rebuilt += words[wordIndex];
                        result += vnString[wordIndex];
                        wordIndex++;
                    }
                    rebuilt += " ";
                    result += " ";
                }
                // Tokens after the last space are appended with nothing between them.
                for (; wordIndex < vnString.Length; wordIndex++)
                {
                    result += vnString[wordIndex];
                }
                // A token count that does not match strGoc throws inside the loop; the catch shows
                // it and returns the text built so far, without this RemoveSpace pass.
                result = RemoveSpace(result);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Applies replacement pairs until none of the wrong forms remains: each separator doubled
        /// becomes single, two spaces become one, " ." becomes "." and "v.v." becomes "v.v". A
        /// standalone "..." is swapped to "v.v" first and restored at the end, so the doubled-'.'
        /// rule, when '.' is a separator, cannot shrink it.
        /// </summary>
        public string sCorrectVNString(string vnstring_in)
        {
            string result = vnstring_in;
            try
            {
                string ellipsis = "...";
                StringBuilder wrongForms = new StringBuilder();
                StringBuilder rightForms = new StringBuilder();
                for (int i = 0; i < Structer.arrVNsepchar.Count; i++)
                {
                    // Pairs go into two parallel strings delimited by '-', so wrongList[i] and
                    // rightList[i] stay matched after the split below.
                    wrongForms.Append(Structer.arrVNsepchar[i].code).Append(Structer.arrVNsepchar[i].code).Append("-");
                    rightForms.Append(Structer.arrVNsepchar[i].code).Append("-");
                }
                wrongForms.Append(" ").Append(" ").Append("-");
                rightForms.Append(" ").Append("-");
                wrongForms.Append(" .").Append("-");
                rightForms.Append(".").Append("-");
                wrongForms.Append("v.v.");
                rightForms.Append("v.v");
                bool hasEllipsis = false;
                // Replace changes every "..." at once, judged by the first one: it is swapped when
                // it ends the text or is followed by a character other than '.', and the loop
                // stops when the first is followed by another '.', as in "....".
                while (result.Contains(ellipsis))
                {
                    int position = result.IndexOf(ellipsis);
                    if (position + 3 == result.Length)
                    {
                        result = result.Replace(ellipsis, "v.v");
                        hasEllipsis = true;
                    }
                    else if (position + 3 < result.Length && result[position + 3] != '.')
                    {
                        result = result.Replace(ellipsis, "v.v");
                        hasEllipsis = true;
                    }
                    else
                    {
                        break;
                    }
                }
                char[] dash = new char[] { '-' };
                string[] wrongList = wrongForms.ToString().Split(dash, StringSplitOptions.RemoveEmptyEntries);
                string[] rightList = rightForms.ToString().Split(dash, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < wrongList.Length; i++)
                {
                    // Each pair repeats until its wrong form is gone, so three spaces end as one.
                    while (result.Contains(wrongList[i]))
                    {
                        result = result.Replace(wrongList[i], rightList[i]);
                    }
                }
                // hasEllipsis is set only when some "..." was swapped; then every "v.v" becomes
                // "...", including any that were in the input, while input without an ellipsis
                // keeps its "v.v".
                if (hasEllipsis)
                {
                    result = result.Replace("v.v", ellipsis);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// remove_r normalises line breaks and spaces, sVNwordSplit tokenises, and sVNwordJoin puts
        /// the same tokens back around the original spaces and runs RemoveSpace, which sets the
        /// final spacing around separators.
        /// </summary>
        public string sFormatVNString(string vnstring_in)
        {
            vnstring_in = remove_r(vnstring_in);
            string[] words = sVNwordSplit(vnstring_in);
            vnstring_in = sVNwordJoin(vnstring_in, words);
            return vnstring_in;
        }

        /// <summary>
        /// Fills word_out with the tokens whose syllable from wgetVNSyllable at level 2 equals
        /// syllable ignoring case, and index with their 1-based token positions; returns 1 on any
        /// match, else 0. The return code of wgetVNSyllable is not consulted, so a fallback
        /// syllable counts too. That syllable is mark-free, so a marked argument never matches.
        /// </summary>
        public int xFindSyllable(string vnstring, string syllable, ref ArrayList word_out, ref ArrayList index)
        {
            int count = 0;
            try
            {
                word_out.Clear();
                index.Clear();
                string[] words = sVNwordSplit(vnstring);
                string found = "";
                syllable = syllable.ToLower();
                for (int i = 0; i <= words.Length - 1; i++)
                {
                    string markedSyllable;
                    int giQuValue;
                    wgetVNSyllable(words[i], 2, out found, out markedSyllable, out giQuValue);
                    if (found != "" && found.ToLower() == syllable)
                    {
                        word_out.Add(words[i]);
                        index.Add(i + 1);
                    }
                }
                count = word_out.Count;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            if (count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Same pattern with wPrefix's lowercase cluster; tokens that start with a vowel or have an
        /// unlisted cluster leave found empty and never match.
        /// </summary>
        public int xFindPrefix(string vnstring, string prefix, ref ArrayList word_out, ref ArrayList index)
        {
            int count = 0;
            try
            {
                word_out.Clear();
                index.Clear();
                string[] words = sVNwordSplit(vnstring);
                string found = "";
                prefix = prefix.ToLower();
                for (int i = 0; i <= words.Length - 1; i++)
                {
                    wPrefix(words[i], ref found);
                    if (found != "" && found.ToLower() == prefix)
                    {
                        word_out.Add(words[i]);
                        index.Add(i + 1);
                    }
                }
                count = word_out.Count;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            if (count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Collects tokens whose wMarkVN value equals vnmark, with 1-based positions. vnmark 0
        /// finds words with no toned letter; -1 finds punctuation, digits, foreign-letter words and
        /// words with several toned letters.
        /// </summary>
        public int xFindVNMark(string vnstring, int vnmark, ref ArrayList word_out, ref ArrayList index)
        {
            word_out.Clear();
            index.Clear();
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (wMarkVN(words[i]) == vnmark)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                }
            }
            if (word_out.Count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Compares the last suffix.Length characters of each token with suffix ignoring case,
        /// marks included; shorter tokens are skipped. It does not clear word_out or index first,
        /// so matches are appended to whatever the caller's lists already hold.
        /// </summary>
        public int xFindSufix(string vnstring, string suffix, ref ArrayList word_out, ref ArrayList index)
        {
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (words[i].Length >= suffix.Length)
                {
                    StringBuilder ending = new StringBuilder(words[i], words[i].Length - suffix.Length, suffix.Length, suffix.Length);
                    if (ending.ToString().ToLower() == suffix.ToLower())
                    {
                        word_out.Add(words[i]);
                        index.Add(i + 1);
                    }
                }
            }
            if (word_out.Count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Replaces the caller's three lists with new ones and records each token matching
        /// syllable1 through wVNSyllableFound; iNUM holds 1 for every match, the same shape the
        /// two- and three-syllable overloads produce.
        /// </summary>
        public int xFindMutiSyllable(string vnstring, string syllable1, ref ArrayList word_out, ref ArrayList index, ref ArrayList iNUM)
        {
            word_out = new ArrayList();
            index = new ArrayList();
            iNUM = new ArrayList();
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (wVNSyllableFound(words[i], syllable1) == 1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(1);
                }
            }
            if (word_out.Count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// syllable2 is tried only when syllable1 fails, so a token matching both is recorded once,
        /// with iNUM 1.
        /// </summary>
        public int xFindMutiSyllable(string vnstring, string syllable1, string syllable2, ref ArrayList word_out, ref ArrayList index, ref ArrayList iNUM)
        {
            word_out = new ArrayList();
            index = new ArrayList();
            iNUM = new ArrayList();
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (wVNSyllableFound(words[i], syllable1) == 1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(1);
                }
                else if (wVNSyllableFound(words[i], syllable2) == 1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(2);
                }
            }
            if (word_out.Count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// The first matching syllable decides iNUM (1, 2 or 3), and each token appears at most
        /// once.
        /// </summary>
        public int xFindMutiSyllable(string vnstring, string syllable1, string syllable2, string syllable3, ref ArrayList word_out, ref ArrayList index, ref ArrayList iNUM)
        {
            word_out = new ArrayList();
            index = new ArrayList();
            iNUM = new ArrayList();
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (wVNSyllableFound(words[i], syllable1) == 1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(1);
                }
                else if (wVNSyllableFound(words[i], syllable2) == 1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(2);
                }
                else if (wVNSyllableFound(words[i], syllable3) == 1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(3);
                }
            }
            if (word_out.Count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Prefix counterpart of xFindMutiSyllable using wVNPrefixFound; new lists replace the
        /// caller's and iNUM is 1 for every match.
        /// </summary>
        public int xFindMultiPrefix(string vnstring, string prefix1, ref ArrayList word_out, ref ArrayList index, ref ArrayList iNUM)
        {
            word_out = new ArrayList();
            index = new ArrayList();
            iNUM = new ArrayList();
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (wVNPrefixFound(words[i], prefix1) == 1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(1);
                }
            }
            if (word_out.Count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// The first matching prefix among prefix1 and prefix2 decides iNUM.
        /// </summary>
        public int xFindMultiPrefix(string vnstring, string prefix1, string prefix2, ref ArrayList word_out, ref ArrayList index, ref ArrayList iNUM)
        {
            word_out = new ArrayList();
            index = new ArrayList();
            iNUM = new ArrayList();
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (wVNPrefixFound(words[i], prefix1) == 1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(1);
                }
                else if (wVNPrefixFound(words[i], prefix2) == 1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(2);
                }
            }
            if (word_out.Count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Up to three prefixes are tried in order; iNUM is the number of the first that matches.
        /// </summary>
        public int xFindMultiPrefix(string vnstring, string prefix1, string prefix2, string prefix3, ref ArrayList word_out, ref ArrayList index, ref ArrayList iNUM)
        {
            word_out = new ArrayList();
            index = new ArrayList();
            iNUM = new ArrayList();
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (wVNPrefixFound(words[i], prefix1) == 1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(1);
                }
                else if (wVNPrefixFound(words[i], prefix2) == 1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(2);
                }
                else if (wVNPrefixFound(words[i], prefix3) == 1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(3);
                }
            }
            if (word_out.Count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Mark counterpart comparing wMarkVN with mark1; iNUM is always 1.
        /// </summary>
        public int xFindMultiVNMark(string vnstring, int mark1, ref ArrayList word_out, ref ArrayList index, ref ArrayList iNUM)
        {
            word_out = new ArrayList();
            index = new ArrayList();
            iNUM = new ArrayList();
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (wMarkVN(words[i]) == mark1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(1);
                }
            }
            if (word_out.Count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// wMarkVN runs again for each comparison, so a token is scanned up to twice; the first
        /// equal mark sets iNUM.
        /// </summary>
        public int xFindMultiVNMark(string vnstring, int mark1, int mark2, ref ArrayList word_out, ref ArrayList index, ref ArrayList iNUM)
        {
            word_out = new ArrayList();
            index = new ArrayList();
            iNUM = new ArrayList();
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (wMarkVN(words[i]) == mark1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(1);
                }
                else if (wMarkVN(words[i]) == mark2)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(2);
                }
            }
            if (word_out.Count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Up to three scans per token; iNUM records which of mark1, mark2 or mark3 matched first.
        /// </summary>
        public int xFindMultiVNMark(string vnstring, int mark1, int mark2, int mark3, ref ArrayList word_out, ref ArrayList index, ref ArrayList iNUM)
        {
            word_out = new ArrayList();
            index = new ArrayList();
            iNUM = new ArrayList();
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (wMarkVN(words[i]) == mark1)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(1);
                }
                else if (wMarkVN(words[i]) == mark2)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(2);
                }
                else if (wMarkVN(words[i]) == mark3)
                {
                    word_out.Add(words[i]);
                    index.Add(i + 1);
                    iNUM.Add(3);
                }
            }
            if (word_out.Count != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns the 1-based position of the first token equal to vnword ignoring case, marks
        /// kept, or 0 when none matches; separator tokens count toward positions.
        /// </summary>
        public int xFindWord(string vnstring, string vnword)
        {
            int position = 0;
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (words[i].ToLower() == vnword.ToLower())
                {
                    position = i + 1;
                    break;
                }
            }
            if (position != 0)
            {
                return position;
            }
            return 0;
        }

        /// <summary>
        /// For each token, records the first non-null entry of vnword equal to it after trimming
        /// and lowercasing, with the token's 1-based position and the entry's 1-based number in
        /// iNum. Returns 1 when nothing matched and 0 when at least one token did.
        /// </summary>
        public int xFindMultiWord(string vnstring, string[] vnword, ref ArrayList word_out, ref ArrayList index, ref ArrayList iNum)
        {
            string[] words = sVNwordSplit(vnstring);
            word_out = new ArrayList();
            index = new ArrayList();
            iNum = new ArrayList();
            for (int i = 0; i < words.Length; i++)
            {
                for (int j = 0; j < vnword.Length; j++)
                {
                    if (vnword[j] != null && words[i].Trim().ToLower() == vnword[j].Trim().ToLower())
                    {
                        word_out.Add(words[i]);
                        index.Add(i + 1);
                        iNum.Add(j + 1);
                        break;
                    }
                }
            }
            if (index.Count <= 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Like xFindWord, but both sides are lowercased and passed through wMarkCut before
        /// comparison, so "ma" finds "má" when the table maps á to a.
        /// </summary>
        public int xFindNoMarkWord(string vnstring, string vnword)
        {
            int position = 0;
            string[] words = sVNwordSplit(vnstring);
            for (int i = 0; i < words.Length; i++)
            {
                if (wMarkCut(words[i].ToLower()) == wMarkCut(vnword.ToLower()))
                {
                    position = i + 1;
                    break;
                }
            }
            if (position != 0)
            {
                return position;
            }
            return 0;
        }

        /// <summary>
        /// Returns syllable AmVan carrying mark MaDau, read from arrVNFullSyllableMark: MaDau 0
        /// returns AmVan unchanged, 1 to 5 select an item of the matching row's markcode list,
        /// lowercased, and other values show a message and return "". A syllable with no row also
        /// gives "". After q, a "uy" whose mark sits on u is rewritten with the mark on y, so "ủy"
        /// becomes "uỷ".
        /// </summary>
        public string AmvanKemDau(string AmVan, int MaDau, char chBefore)
        {
            string result = "";
            try
            {
                if (MaDau == 0)
                {
                    result = AmVan;
                }
                else if (MaDau < 0 || MaDau > 5)
                {
                    MessageBox.Show("Mã dấu không tồn tại!");
                }
                else
                {
                    for (int i = 0; i < Structer.arrVNFullSyllableMark.Count; i++)
                    {
                        // Matches on trimmed, lowercased AmVan; the q and uy test below lowercases
                        // AmVan but does not trim it.
                        if (Structer.arrVNFullSyllableMark[i].code.ToLower() == AmVan.Trim().ToLower())
                        {
                            // markcode is indexed from 0 while marks are numbered 1 to 5, so mark
                            // 1 is item 0; a row with too few items throws and is shown.
                            result = Structer.arrVNFullSyllableMark[i].markcode[MaDau - 1].Trim();
                            break;
                        }
                    }
                    result = result.ToLower();
                    if (chBefore.ToString().ToLower() == "q" && AmVan.ToLower() == "uy")
                    {
                        string[] markOnU = new string[] { "ùy", "úy", "ủy", "ũy", "ụy" };
                        string[] markOnY = new string[] { "uỳ", "uý", "uỷ", "uỹ", "uỵ" };
                        // The arrays are parallel by mark: entry i of markOnU and of markOnY carry
                        // the same mark.
                        for (int i = 0; i < markOnU.Length; i++)
                        {
                            if (result == markOnU[i])
                            {
                                result = markOnY[i];
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Puts mark maDau on word tu: wgetVNSyllable at level 2 gives the mark-free syllable,
        /// everything before it is kept, and AmvanKemDau supplies the marked syllable, told which
        /// character precedes it (a space when none does) for its q and uy rule. Any mark already
        /// on the syllable is lost because the mark-free form is used.
        /// </summary>
        public string ApplyMarkToWord(string tu, int maDau)
        {
            string syllable;
            string markedSyllable;
            int giQuValue;
            wgetVNSyllable(tu, 2, out syllable, out markedSyllable, out giQuValue);
            // head is everything but the last syllable.Length characters; when a u of qu or i of
            // gi was dropped from the syllable, that letter stays in head. With no syllable found,
            // head is the whole word and AmvanKemDau's result for "" is appended, which is "" for
            // mark 0 or when no row has an empty code.
            string head = tu.Substring(0, tu.Length - syllable.Length);
            char before = ' ';
            if (head.Length > 0)
            {
                before = head[head.Length - 1];
            }
            markedSyllable = AmvanKemDau(syllable, maDau, before);
            return head + markedSyllable;
        }

        /// <summary>
        /// Splits on '.', ':', ';', '!' and '?' and returns the piece count; empty pieces are kept,
        /// so "A. B." gives "A", " B" and "" and returns 3.
        /// </summary>
        public int xFindStrictSentence(string vnstring, out string[] vnstring_out)
        {
            char[] enders = new char[] { '.', ':', ';', '!', '?' };
            vnstring_out = vnstring.Split(enders);
            return vnstring_out.Length;
        }

        /// <summary>
        /// Splits on every arrVNsepchar code; on an exception it shows it, sets the output to null
        /// and returns 0. With an empty separator table the char array is empty, and Split then
        /// divides on white space.
        /// </summary>
        public int xFindSentence(string vnstring, out string[] vnstring_out)
        {
            try
            {
                StringBuilder separators = new StringBuilder();
                for (int i = 0; i < Structer.arrVNsepchar.Count; i++)
                {
                    separators.Append(Structer.arrVNsepchar[i].code);
                }
                vnstring_out = vnstring.Split(separators.ToString().ToCharArray());
                return vnstring_out.Length;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                vnstring_out = null;
                return 0;
            }
        }

        /// <summary>
        /// Splits one word into prefix (leading non-vowels, with qu and gi treated as units) and
        /// syllable (the last vowel group plus finals) and grades each part in check.
        /// prefix_checked and syllable_checked are 1 when found in the tables, 0 when the part is
        /// absent and -1 when it fails; mark_checked encodes mark errors, the spelling flags test
        /// c/k, g/gh, ng/ngh, gi and qu, and connect_checked comes from GetRule. Returns 1 only
        /// when every flag is 0 or more, otherwise 0, including for input that contains a space.
        /// </summary>
        public int wVNWordCheck(string vnword, out check_struct check)
        {
            int result = 0;
            int[] allowedMarks = new int[6];
            int markPos1 = 0;
            int markPos2 = 0;
            int markType = 0;
            int giValue = -1;
            int quValue = -1;
            // Defaults are -1 for prefix, syllable and connection and 0 for the rest, so an early
            // return leaves the prefix and syllable failed.
            check.prefix_checked = -1;
            check.syllable_checked = -1;
            check.mark_checked = 0;
            check.ck_checked = 0;
            check.gh_checked = 0;
            check.gi_checked = 0;
            check.ngh_checked = 0;
            check.qu_checked = 0;
            check.connect_checked = -1;
            check.prefix = "";
            check.syllable = "";
            check.msyllable = "";
            check.mark = 0;
            check.pmark = 0;
            vnword = vnword.Trim();
            // After trimming, any remaining space sits above index zero, so multi-word input
            // returns 0 with the defaults.
            if (vnword.IndexOf(" ") > 0)
            {
                return result;
            }
            try
            {
                string vowels = "aăâeêioôơuưyáắấéếíóốớúứýàằầèềìòồờùừỳảẳẩẻểỉỏổởủửỷãẵẫẽễĩõỗỡũữỹạặậẹệịọộợụựỵ";
                StringBuilder builder = new StringBuilder(string.Empty);
                int index = 0;
                // index ends at the first vowel, toned or not, or at the word's length;
                // lastPrefixIndex is the cluster's last letter, -1 when the word starts with a
                // vowel.
                for (; index <= vnword.Length - 1; index++)
                {
                    if (vowels.Contains(vnword[index].ToString().ToLower()))
                    {
                        break;
                    }
                    builder.Append(vnword[index]);
                }
                string prefix = builder.ToString();
                int lastPrefixIndex = index - 1;
                bool prefixOnly = false;
                bool found;

                // q plus a plain u is accepted as "qu" without a table lookup, and index is not
                // moved, so the u also starts the syllable scanned below. A q followed by another
                // vowel fails the prefix. A word that is only "q" skips this branch and is looked
                // up like any other cluster.
                if (prefix.ToLower() == "q" && prefix.Length < vnword.Length)
                {
                    if (index < vnword.Length && (vnword[index] == 'u' || vnword[index] == 'U'))
                    {
                        prefix += vnword[index].ToString();
                        check.prefix_checked = 1;
                        check.prefix = prefix;
                    }
                    else
                    {
                        check.prefix_checked = -1;
                    }
                }
                else
                {
                    bool giPrefix = false;
                    // For g, the next character passes through cVNCode, so a toned i such as "ì"
                    // still forms "gi" when its vncode is i, and check.prefix then holds the plain
                    // "gi"; cVNCode gives '\0' for characters without an arrVNchar row, so plain i
                    // needs a row too. As with qu, the i also stays in the syllable.
                    if (prefix.ToLower() == "g" && prefix.Length < vnword.Length)
                    {
                        char plainChar = cVNCode(vnword[index]);
                        if (index < vnword.Length && plainChar.ToString().ToLower() == "i")
                        {
                            prefix += plainChar.ToString();
                            check.prefix_checked = 1;
                            check.prefix = prefix;
                            giPrefix = true;
                        }
                    }
                    if (!giPrefix)
                    {
                        // A word starting with a vowel has an empty prefix, graded 0 rather than
                        // 1.
                        if (prefix == "")
                        {
                            check.prefix_checked = 0;
                        }
                        else
                        {
                            found = false;
                            for (int p = 0; p < Structer.arrVNprefix.Count; p++)
                            {
                                if (prefix.ToLower() == Structer.arrVNprefix[p].code.ToLower())
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                check.prefix_checked = -1;
                            }
                            else
                            {
                                check.prefix = prefix;
                                check.prefix_checked = 1;
                                // A word that is exactly a listed cluster ends here: syllable and
                                // connection are graded 0, and the syllable, mark and spelling
                                // checks below are skipped.
                                if (prefix.Length == vnword.Length)
                                {
                                    check.syllable_checked = 0;
                                    check.connect_checked = 0;
                                    prefixOnly = true;
                                }
                            }
                        }
                    }
                }

                if (!prefixOnly)
                {
                    // The consonant codes form one search string; the backward scan needs it to
                    // find where the syllable begins.
                    StringBuilder consonantBuilder = new StringBuilder(string.Empty);
                    for (int c = 0; c < Structer.arrVNconsonant.Count; c++)
                    {
                        consonantBuilder.Append(Structer.arrVNconsonant[c].code);
                    }
                    string consonants = consonantBuilder.ToString();
                    builder = new StringBuilder(string.Empty);
                    // Walking back from the end collects the final non-vowels and stops at the
                    // last vowel; the next loop continues left through vowels and any character
                    // not in the consonant table until it meets a consonant. Example: "nghiêng"
                    // collects "ng", then "iê", and stops at h, index 2, the last letter of the
                    // prefix.
                    index = vnword.Length - 1;
                    for (; index >= 0; index--)
                    {
                        if (vowels.Contains(vnword[index].ToString().ToLower()))
                        {
                            break;
                        }
                        builder.Insert(0, vnword[index]);
                    }
                    int position = index;
                    for (; position >= 0; position--)
                    {
                        if (consonants.Contains(vnword[position].ToString().ToLower()))
                        {
                            break;
                        }
                        builder.Insert(0, vnword[position]);
                    }

                    // The syllable must start right after the prefix: in "bana" the scan stops at
                    // n (index 2) while the prefix ends at 0, so the syllable fails. An empty word
                    // reaches here with both indexes at -1 and is graded as an empty syllable.
                    if (position != lastPrefixIndex)
                    {
                        check.syllable_checked = -1;
                    }
                    else
                    {
                        string markedSyllable = builder.ToString();
                        // syllable is the mark-free copy used for table lookups; markedSyllable
                        // keeps the marks for the mark checks.
                        string syllable = wMarkCut(markedSyllable);
                        if (syllable == "")
                        {
                            check.syllable_checked = 0;
                        }
                        else
                        {
                            found = false;
                            for (int s = 0; s < Structer.arrVNmainsyllable.Count; s++)
                            {
                                if (Structer.arrVNmainsyllable[s].code.ToLower() == syllable.ToLower())
                                {
                                    quValue = Structer.arrVNmainsyllable[s].qu_v;
                                    giValue = Structer.arrVNmainsyllable[s].gi_v;
                                    found = true;
                                    break;
                                }
                            }
                            string firstChar = syllable[0].ToString().ToLower();
                            // With qu or gi the syllable starts with that u or i; a row's qu_v or
                            // gi_v of -1 drops the letter from both copies, and any other value
                            // keeps it.
                            if (found)
                            {
                                if (firstChar != "u" && firstChar != "i")
                                {
                                    check.syllable = syllable;
                                    check.msyllable = markedSyllable;
                                    check.syllable_checked = 1;
                                }
                                else if (firstChar == "u" && check.prefix.ToLower() == "qu")
                                {
                                    if (quValue == -1)
                                    {
                                        check.syllable = syllable.Substring(1);
                                        check.msyllable = markedSyllable.Substring(1);
                                        check.syllable_checked = 1;
                                    }
                                    else
                                    {
                                        check.syllable = syllable;
                                        check.msyllable = markedSyllable;
                                        check.syllable_checked = 1;
                                    }
                                }
                                else if (firstChar == "i" && check.prefix.ToLower() == "gi")
                                {
                                    if (giValue == -1)
                                    {
                                        check.syllable = syllable.Substring(1);
                                        check.msyllable = markedSyllable.Substring(1);
                                        check.syllable_checked = 1;
                                    }
                                    else
                                    {
                                        check.syllable = syllable;
                                        check.msyllable = markedSyllable;
                                        check.syllable_checked = 1;
                                    }
                                }
                                else
                                {
                                    check.syllable = syllable;
                                    check.msyllable = markedSyllable;
                                    check.syllable_checked = 1;
                                }
                            }
                            else
                            {
                                // When no row matches, only a qu or gi word gets a second lookup
                                // with its first letter dropped; every other case fails the
                                // syllable. check.syllable stays empty on failure, so the
                                // connection step below replaces the connect_checked set here.
                                if (firstChar != "u" && firstChar != "i")
                                {
                                    check.syllable_checked = -1;
                                    check.connect_checked = -1;
                                }
                                else if ((firstChar == "u" && check.prefix.ToLower() == "qu") || (firstChar == "i" && check.prefix.ToLower() == "gi"))
                                {
                                    syllable = syllable.Substring(1);
                                    markedSyllable = markedSyllable.Substring(1);
                                    for (int s = 0; s < Structer.arrVNmainsyllable.Count; s++)
                                    {
                                        if (Structer.arrVNmainsyllable[s].code.ToLower() == syllable.ToLower())
                                        {
                                            quValue = Structer.arrVNmainsyllable[s].qu_v;
                                            giValue = Structer.arrVNmainsyllable[s].gi_v;
                                            found = true;
                                            break;
                                        }
                                    }
                                    if (found)
                                    {
                                        check.syllable = syllable;
                                        check.msyllable = markedSyllable;
                                        check.syllable_checked = 1;
                                    }
                                    else
                                    {
                                        check.syllable_checked = -1;
                                        check.connect_checked = -1;
                                    }
                                }
                                else
                                {
                                    check.syllable_checked = -1;
                                    check.connect_checked = -1;
                                }
                            }
                        }
                    }

                    // Both strings are set only on success, so an unknown prefix, a failed
                    // syllable or a vowel-initial word leaves one empty and connect_checked
                    // becomes 1; the failures stay visible in prefix_checked and syllable_checked.
                    // Only words with both parts found reach GetRule.
                    if (check.syllable == "" || check.prefix == "")
                    {
                        check.connect_checked = 1;
                    }
                    else if (check.prefix_checked == -1 || check.syllable_checked == -1)
                    {
                        check.connect_checked = -1;
                    }
                    else
                    {
                        if (check.prefix_checked == 1 && check.syllable_checked == 1)
                        {
                            check.connect_checked = GetRule(check.syllable, check.prefix);
                        }
                        string frontVowels = "e ê i y";
                        string firstLetter = check.syllable[0].ToString();
                        if (check.prefix.ToLower() == "c")
                        {
                            check.ck_checked = frontVowels.Contains(firstLetter) ? -1 : 1;
                        }
                        if (check.prefix.ToLower() == "k")
                        {
                            check.ck_checked = frontVowels.Contains(firstLetter) ? 1 : -1;
                        }
                        if (check.prefix.ToLower() == "g")
                        {
                            check.gh_checked = frontVowels.Contains(firstLetter) ? -1 : 1;
                        }
                        if (check.prefix.ToLower() == "gh")
                        {
                            check.gh_checked = frontVowels.Contains(firstLetter) ? 1 : -1;
                        }
                        if (check.prefix.ToLower() == "ng")
                        {
                            check.ngh_checked = frontVowels.Contains(firstLetter) ? -1 : 1;
                        }
                        if (check.prefix.ToLower() == "ngh")
                        {
                            check.ngh_checked = frontVowels.Contains(firstLetter) ? 1 : -1;
                        }
                    }

                    // gi_checked and qu_checked stay 0 unless the prefix is gi or qu. With such a
                    // prefix, a failed or empty syllable or a table value of 0 gives -1, a
                    // positive table value is copied, and -1, which is also the default when no
                    // row was found, leaves 0.
                    if (check.prefix_checked == -1)
                    {
                        check.gi_checked = 0;
                        check.qu_checked = 0;
                    }
                    if (check.prefix == "")
                    {
                        check.gi_checked = 0;
                        check.qu_checked = 0;
                    }
                    if (check.prefix.ToLower() != "gi")
                    {
                        check.gi_checked = 0;
                    }
                    else if (check.syllable_checked == -1)
                    {
                        check.gi_checked = -1;
                    }
                    else if (check.syllable == "")
                    {
                        check.gi_checked = -1;
                    }
                    else if (giValue == 0)
                    {
                        check.gi_checked = -1;
                    }
                    else if (giValue > 0)
                    {
                        check.gi_checked = giValue;
                    }
                    if (check.prefix.ToLower() != "qu")
                    {
                        check.qu_checked = 0;
                    }
                    else if (check.syllable_checked == -1)
                    {
                        check.qu_checked = -1;
                    }
                    else if (check.syllable == "")
                    {
                        check.qu_checked = -1;
                    }
                    else if (quValue == 0)
                    {
                        check.qu_checked = -1;
                    }
                    else if (quValue > 0)
                    {
                        check.qu_checked = quValue;
                    }

                    if (check.syllable_checked != -1 && check.syllable_checked != 0)
                    {
                        // The row is looked up again by check.syllable, which after a dropped
                        // first letter may differ from the first lookup. If no row matches,
                        // marktype stays 0, which skips the position test, and the all-zero flag
                        // array rejects any mark.
                        for (int s = 0; s < Structer.arrVNmainsyllable.Count; s++)
                        {
                            if (Structer.arrVNmainsyllable[s].code.ToLower() == check.syllable.ToLower())
                            {
                                markPos1 = Structer.arrVNmainsyllable[s].pmark1;
                                markPos2 = Structer.arrVNmainsyllable[s].pmark2;
                                markType = Structer.arrVNmainsyllable[s].marktype;
                                allowedMarks = Structer.arrVNmainsyllable[s].mark;
                                break;
                            }
                        }
                        string markNotAllowed = "0";
                        string wrongPosition = "0";
                        string tooManyMarks = "0";
                        int markCount = 0;
                        int markPosition = 0;
                        int markValue = 0;
                        // Counts toned characters; markValue and markPosition (1-based within
                        // msyllable) end up describing the last one.
                        for (index = 0; index < check.msyllable.Length; index++)
                        {
                            if (CharType(check.msyllable[index]) == 1)
                            {
                                markValue = cVNMark(check.msyllable[index]);
                                markPosition = index + 1;
                                markCount++;
                            }
                        }
                        if (markCount == 0)
                        {
                            check.mark_checked = 0;
                        }
                        else
                        {
                            if (markCount > 1)
                            {
                                tooManyMarks = "1";
                            }
                            // marktype 1 allows only pmark1 and marktype 2 allows pmark1 or
                            // pmark2; other marktype values pass any position.
                            if ((markType == 1 && markPosition != markPos1) || (markType == 2 && markPosition != markPos1 && markPosition != markPos2))
                            {
                                wrongPosition = "1";
                            }
                            // markValue indexes the six flags, so cVNMark must give 0 to 5 here;
                            // -1 for a character without an arrVNchar row throws, the catch shows
                            // it and the method returns 0.
                            if (allowedMarks[markValue] != 1)
                            {
                                markNotAllowed = "1";
                            }
                            // The three flags form a 3-bit number: 4 for several marks, 2 for a
                            // wrong position, 1 for a disallowed mark. Example: two marks, the
                            // last at a wrong position but allowed, give "110", which is 6, so
                            // mark_checked is -6.
                            int errorCode = ConvertBinaryTodecimalsys(tooManyMarks + wrongPosition + markNotAllowed);
                            if (errorCode > 0)
                            {
                                check.mark_checked = -errorCode;
                            }
                            else if (errorCode == 0)
                            {
                                check.mark_checked = 1;
                                check.mark = markValue;
                                // pmark records which allowed position was used: always 1 for
                                // marktype 1, and 1 or 2 for marktype 2.
                                if (markType == 1)
                                {
                                    check.pmark = 1;
                                }
                                if (markType == 2)
                                {
                                    check.pmark = markPosition == markPos1 ? 1 : 2;
                                }
                            }
                        }
                    }
                }

                // Positive table values in gi_checked and qu_checked still pass; only a negative
                // flag fails the word.
                if (check.ck_checked >= 0 && check.gh_checked >= 0 && check.gi_checked >= 0 && check.mark_checked >= 0 && check.ngh_checked >= 0 && check.prefix_checked >= 0 && check.qu_checked >= 0 && check.syllable_checked >= 0 && check.connect_checked >= 0)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
            }
            catch (Exception ex)
            {
                // An exception leaves result 0 and check holding whatever was filled in before it.
                MessageBox.Show(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Reads the string as base-2 digits from the most significant end: "110" gives 1×4 + 1×2 +
        /// 0×1 = 6. Each character must parse as an integer, so a non-digit throws.
        /// </summary>
        private int ConvertBinaryTodecimalsys(string sDataSoure)
        {
            double value = 0d;
            char[] digits = sDataSoure.ToCharArray();
            double power = digits.Length;
            for (int i = 0; i < digits.Length; i++)
            {
                power--;
                value += int.Parse(digits[i].ToString()) * Math.Pow(2d, power);
            }
            return (int)value;
        }

        /// <summary>
        /// Runs wVNWordCheck and reports the prefix at one of three strictness levels. Level 0
        /// looks only at prefix_checked; level 1 also needs the syllable found or absent before
        /// returning 1; level 2 also needs connect_checked to be 1 and sets gi_qu_value to 1 when
        /// gi_checked or qu_checked is 2 or 4. When the prefix failed, every level returns 0 with
        /// the raw leading non-vowels as vnprefix. Any other level value returns 0 with empty
        /// outputs.
        /// </summary>
        public int wgetVNprefix(string vnword, int check_level, out string vnprefix, out int gi_qu_value)
        {
            vnprefix = "";
            gi_qu_value = 0;
            int result = 0;
            check_struct check;
            wVNWordCheck(vnword, out check);
            string vowels = "aăâeêioôơuưyáắấéếíóốớúứýàằầèềìòồờùừỳảẳẩẻểỉỏổởủửỷãẵẫẽễĩõỗỡũữỹạặậẹệịọộợụựỵ";
            StringBuilder leading = new StringBuilder(string.Empty);
            switch (check_level)
            {
                case 0:
                    // An empty prefix returns 0 with an empty string; a listed one returns 1.
                    if (check.prefix_checked == 0)
                    {
                        vnprefix = check.prefix;
                        gi_qu_value = 0;
                        return 0;
                    }
                    if (check.prefix_checked == 1)
                    {
                        vnprefix = check.prefix;
                        gi_qu_value = 0;
                        return 1;
                    }
                    if (check.prefix_checked == -1)
                    {
                        for (int i = 0; i <= vnword.Length - 1; i++)
                        {
                            if (vowels.Contains(vnword[i].ToString().ToLower()))
                            {
                                break;
                            }
                            leading.Append(vnword[i]);
                        }
                        vnprefix = leading.ToString();
                        return 0;
                    }
                    break;
                case 1:
                    if (check.prefix_checked == 0)
                    {
                        if (check.syllable_checked == 0 || check.syllable_checked == 1)
                        {
                            vnprefix = check.prefix;
                            gi_qu_value = 0;
                            return 0;
                        }
                    }
                    if (check.prefix_checked == 1)
                    {
                        if (check.syllable_checked == 0 || check.syllable_checked == 1)
                        {
                            vnprefix = check.prefix;
                            gi_qu_value = 0;
                            return 1;
                        }
                    }
                    // A found or empty prefix with a failed syllable still reports the prefix but
                    // returns 0.
                    if (check.prefix_checked == 0 || check.prefix_checked == 1)
                    {
                        if (check.syllable_checked == -1)
                        {
                            vnprefix = check.prefix;
                            gi_qu_value = 0;
                            return 0;
                        }
                    }
                    if (check.prefix_checked == -1)
                    {
                        for (int i = 0; i <= vnword.Length - 1; i++)
                        {
                            if (vowels.Contains(vnword[i].ToString().ToLower()))
                            {
                                break;
                            }
                            leading.Append(vnword[i]);
                        }
                        vnprefix = leading.ToString();
                        return 0;
                    }
                    break;
                case 2:
                    if (check.prefix_checked == 0 || check.prefix_checked == 1)
                    {
                        if (check.syllable_checked == 0 || check.syllable_checked == 1)
                        {
                            if (check.prefix_checked == 0)
                            {
                                vnprefix = check.prefix;
                                gi_qu_value = 0;
                                return 0;
                            }
                            // connect_checked 0 comes from a word that is only a prefix, or from a
                            // rule value of 0; both return 0. Any value other than 0 or 1, such as
                            // -1 from GetRule, leaves the switch with an empty vnprefix and 0.
                            if (check.connect_checked == 0)
                            {
                                vnprefix = check.prefix;
                                gi_qu_value = 0;
                                return 0;
                            }
                            if (check.connect_checked != 1)
                            {
                                break;
                            }
                            vnprefix = check.prefix;
                            // gi_qu_value stays 0 unless the table value copied into gi_checked or
                            // qu_checked is 2 or 4.
                            if (check.gi_checked == 2 || check.gi_checked == 4)
                            {
                                gi_qu_value = 1;
                            }
                            if (check.qu_checked == 2 || check.qu_checked == 4)
                            {
                                gi_qu_value = 1;
                            }
                            return 1;
                        }
                    }
                    if (check.prefix_checked == 0 || check.prefix_checked == 1)
                    {
                        if (check.syllable_checked == -1)
                        {
                            vnprefix = check.prefix;
                            gi_qu_value = 0;
                            return 0;
                        }
                    }
                    if (check.prefix_checked == -1)
                    {
                        for (int i = 0; i <= vnword.Length - 1; i++)
                        {
                            if (vowels.Contains(vnword[i].ToString().ToLower()))
                            {
                                break;
                            }
                            leading.Append(vnword[i]);
                        }
                        vnprefix = leading.ToString();
                        return 0;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same three levels for the syllable: level 0 returns 1 when syllable_checked is 1, level
        /// 1 also needs a found or empty prefix, and level 2 also needs connect_checked 1 and sets
        /// gi_qu_value as wgetVNprefix does. vnsyllable is mark-free and vnmsyllable keeps the
        /// marks. When the syllable failed, every level rebuilds a fallback from the word's end and
        /// returns 0 with it. Any other level value returns 0 with empty outputs.
        /// </summary>
        public int wgetVNSyllable(string vnword, int check_level, out string vnsyllable, out string vnmsyllable, out int gi_qu_value)
        {
            vnsyllable = "";
            vnmsyllable = "";
            gi_qu_value = 0;
            int result = 0;
            check_struct check;
            wVNWordCheck(vnword, out check);
            string vowels = "aăâeêioôơuưyáắấéếíóốớúứýàằầèềìòồờùừỳảẳẩẻểỉỏổởủửỷãẵẫẽễĩõỗỡũữỹạặậẹệịọộợụựỵ";
            StringBuilder consonantBuilder = new StringBuilder(string.Empty);
            StringBuilder tail = new StringBuilder(string.Empty);
            int index;
            int position;
            string consonants;
            switch (check_level)
            {
                case 0:
                    // Covers words that are only a prefix, for which both strings are empty.
                    if (check.syllable_checked == 0)
                    {
                        vnsyllable = check.syllable;
                        vnmsyllable = check.msyllable;
                        gi_qu_value = 0;
                        return 0;
                    }
                    if (check.syllable_checked == 1)
                    {
                        vnsyllable = check.syllable;
                        vnmsyllable = check.msyllable;
                        gi_qu_value = 0;
                        return 1;
                    }
                    // Fallback: the same backward scan wVNWordCheck uses, without requiring the
                    // syllable to meet the prefix, so "bana" gives "a" and a word with no vowel
                    // gives the whole word.
                    if (check.syllable_checked == -1)
                    {
                        for (position = 0; position < Structer.arrVNconsonant.Count; position++)
                        {
                            consonantBuilder.Append(Structer.arrVNconsonant[position].code);
                        }
                        consonants = consonantBuilder.ToString();
                        index = vnword.Length - 1;
                        for (; index >= 0; index--)
                        {
                            if (vowels.Contains(vnword[index].ToString().ToLower()))
                            {
                                break;
                            }
                            tail.Insert(0, vnword[index]);
                        }
                        position = index;
                        for (; position >= 0; position--)
                        {
                            if (consonants.Contains(vnword[position].ToString().ToLower()))
                            {
                                break;
                            }
                            tail.Insert(0, vnword[position]);
                        }
                        vnmsyllable = tail.ToString();
                        vnsyllable = wMarkCut(vnmsyllable);
                        return 0;
                    }
                    break;
                case 1:
                    if (check.prefix_checked == 0 || check.prefix_checked == 1)
                    {
                        if (check.syllable_checked == 0 || check.syllable_checked == 1)
                        {
                            vnsyllable = check.syllable;
                            vnmsyllable = check.msyllable;
                            gi_qu_value = 0;
                            if (check.syllable_checked == 0)
                            {
                                return 0;
                            }
                            return 1;
                        }
                    }
                    // A syllable found after a failed prefix is still returned, with 0.
                    if (check.syllable_checked == 0 || check.syllable_checked == 1)
                    {
                        if (check.prefix_checked == -1)
                        {
                            vnsyllable = check.syllable;
                            vnmsyllable = check.msyllable;
                            gi_qu_value = 0;
                            return 0;
                        }
                    }
                    if (check.syllable_checked == -1)
                    {
                        for (position = 0; position < Structer.arrVNconsonant.Count; position++)
                        {
                            consonantBuilder.Append(Structer.arrVNconsonant[position].code);
                        }
                        consonants = consonantBuilder.ToString();
                        index = vnword.Length - 1;
                        for (; index >= 0; index--)
                        {
                            if (vowels.Contains(vnword[index].ToString().ToLower()))
                            {
                                break;
                            }
                            tail.Insert(0, vnword[index]);
                        }
                        position = index;
                        for (; position >= 0; position--)
                        {
                            if (consonants.Contains(vnword[position].ToString().ToLower()))
                            {
                                break;
                            }
                            tail.Insert(0, vnword[position]);
                        }
                        vnmsyllable = tail.ToString();
                        vnsyllable = wMarkCut(vnmsyllable);
                        return 0;
                    }
                    break;
                case 2:
                    if (check.prefix_checked == 0 || check.prefix_checked == 1)
                    {
                        if (check.syllable_checked == 0 || check.syllable_checked == 1)
                        {
                            if (check.syllable_checked == 0)
                            {
                                vnsyllable = check.syllable;
                                vnmsyllable = check.msyllable;
                                gi_qu_value = 0;
                                return 0;
                            }
                            // As in wgetVNprefix, connect_checked 0 returns 0 with the syllable,
                            // and any value other than 1 leaves both outputs empty.
                            if (check.connect_checked == 0)
                            {
                                vnsyllable = check.syllable;
                                vnmsyllable = check.msyllable;
                                gi_qu_value = 0;
                                return 0;
                            }
                            if (check.connect_checked != 1)
                            {
                                break;
                            }
                            vnsyllable = check.syllable;
                            vnmsyllable = check.msyllable;
                            if (check.gi_checked == 2 || check.gi_checked == 4)
                            {
                                gi_qu_value = 1;
                            }
                            if (check.qu_checked == 2 || check.qu_checked == 4)
                            {
                                gi_qu_value = 1;
                            }
                            return 1;
                        }
                    }
                    if (check.syllable_checked == 0 || check.syllable_checked == 1)
                    {
                        if (check.prefix_checked == -1)
                        {
                            vnsyllable = check.syllable;
                            vnmsyllable = check.msyllable;
                            gi_qu_value = 0;
                            return 0;
                        }
                    }
                    if (check.syllable_checked == -1)
                    {
                        for (position = 0; position < Structer.arrVNconsonant.Count; position++)
                        {
                            consonantBuilder.Append(Structer.arrVNconsonant[position].code);
                        }
                        consonants = consonantBuilder.ToString();
                        index = vnword.Length - 1;
                        for (; index >= 0; index--)
                        {
                            if (vowels.Contains(vnword[index].ToString().ToLower()))
                            {
                                break;
                            }
                            tail.Insert(0, vnword[index]);
                        }
                        position = index;
                        for (; position >= 0; position--)
                        {
                            if (consonants.Contains(vnword[position].ToString().ToLower()))
                            {
                                break;
                            }
                            tail.Insert(0, vnword[position]);
                        }
                        vnmsyllable = tail.ToString();
                        vnsyllable = wMarkCut(vnmsyllable);
                        return 0;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reports the validated mark of a word. mark_value is check.mark and mark_index the
        /// 1-based position of the first toned character in the whole word, counted as prefix
        /// length plus its index in msyllable plus one: for "bán", prefix "b" and "á" at index 0 of
        /// "án" give 2. Returns 1 when the word has no syllable, no mark or a valid mark, and 0
        /// when the checks for the level fail: level 0 needs the syllable and mark, level 1 also
        /// the prefix, level 2 also a connection above 0.
        /// </summary>
        public int wgetVNMark(string vnword, int check_level, out int mark_value, out int mark_index)
        {
            mark_value = 0;
            mark_index = 0;
            int result = 0;
            check_struct check;
            wVNWordCheck(vnword, out check);
            switch (check_level)
            {
                case 0:
                    if (check.syllable_checked == -1)
                    {
                        return 0;
                    }
                    // A word that is only a prefix, or empty, has no syllable to mark and succeeds
                    // with 0 and 0.
                    if (check.syllable_checked == 0)
                    {
                        mark_value = 0;
                        mark_index = 0;
                        return 1;
                    }
                    if (check.syllable_checked == 1)
                    {
                        if (check.mark_checked < 0)
                        {
                            return 0;
                        }
                        if (check.mark_checked == 0)
                        {
                            mark_value = 0;
                            mark_index = 0;
                            return 1;
                        }
                        if (check.mark_checked == 1)
                        {
                            mark_value = check.mark;
                            for (int i = 0; i < check.msyllable.Length; i++)
                            {
                                if (CharType(check.msyllable[i]) == 1)
                                {
                                    mark_index = check.prefix.Length + i + 1;
                                    break;
                                }
                            }
                            return 1;
                        }
                    }
                    break;
                case 1:
                    if (check.syllable_checked == -1)
                    {
                        return 0;
                    }
                    if (check.syllable_checked == 0)
                    {
                        mark_value = 0;
                        mark_index = 0;
                        return 1;
                    }
                    if (check.syllable_checked == 1)
                    {
                        if (check.prefix_checked == -1)
                        {
                            return 0;
                        }
                        if (check.prefix_checked == 0 || check.prefix_checked == 1)
                        {
                            if (check.mark_checked < 0)
                            {
                                return 0;
                            }
                            if (check.mark_checked == 0)
                            {
                                mark_value = 0;
                                mark_index = 0;
                                return 1;
                            }
                            if (check.mark_checked == 1)
                            {
                                mark_value = check.mark;
                                for (int i = 0; i < check.msyllable.Length; i++)
                                {
                                    if (CharType(check.msyllable[i]) == 1)
                                    {
                                        mark_index = check.prefix.Length + i + 1;
                                        break;
                                    }
                                }
                                return 1;
                            }
                        }
                    }
                    break;
                case 2:
                    // Level 2 fails a failed prefix or connection before looking at the syllable;
                    // connect_checked 0 fails only once a syllable was found.
                    if (check.prefix_checked == -1 || check.connect_checked == -1)
                    {
                        return 0;
                    }
                    if (check.syllable_checked == -1)
                    {
                        return 0;
                    }
                    if (check.syllable_checked == 0)
                    {
                        mark_value = 0;
                        mark_index = 0;
                        return 1;
                    }
                    if (check.syllable_checked == 1)
                    {
                        if (check.prefix_checked == -1)
                        {
                            return 0;
                        }
                        if (check.connect_checked <= 0)
                        {
                            return 0;
                        }
                        if (check.mark_checked < 0)
                        {
                            return 0;
                        }
                        if (check.mark_checked == 0)
                        {
                            mark_value = 0;
                            mark_index = 0;
                            return 1;
                        }
                        if (check.mark_checked == 1)
                        {
                            mark_value = check.mark;
                            for (int i = 0; i < check.msyllable.Length; i++)
                            {
                                if (CharType(check.msyllable[i]) == 1)
                                {
                                    mark_index = check.prefix.Length + i + 1;
                                    break;
                                }
                            }
                            return 1;
                        }
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Runs wVNWordCheck and returns the first error code for the level, or 0 when none
        /// applies: level 0 and up check prefix or syllable failure (1) and mark errors (7); level
        /// 1 and up add c/k (2), g/gh (3), ng/ngh (4), gi (5) and qu (6); level 2 and up add the
        /// connection (8). A negative level always returns 0, and checkOutput carries the full
        /// grading either way.
        /// </summary>
        public int wVNPhoneticCheck(string vnword, int check_level, out check_struct checkOutput)
        {
            wVNWordCheck(vnword, out checkOutput);
            if (check_level >= 0)
            {
                if (checkOutput.prefix_checked == -1 || checkOutput.syllable_checked == -1)
                {
                    return 1;
                }
                // Mark errors are tested before the spelling pairs, so a word failing both reports
                // 7.
                if (checkOutput.mark_checked < 0)
                {
                    return 7;
                }
            }
            if (check_level >= 1)
            {
                if (checkOutput.ck_checked == -1)
                {
                    return 2;
                }
                if (checkOutput.gh_checked == -1)
                {
                    return 3;
                }
                if (checkOutput.ngh_checked == -1)
                {
                    return 4;
                }
                if (checkOutput.gi_checked == -1 && checkOutput.prefix.ToLower() == "gi")
                {
                    return 5;
                }
                if (checkOutput.qu_checked == -1 && checkOutput.prefix.ToLower() == "qu")
                {
                    return 6;
                }
            }
            // For a word with both parts found, connect_checked is GetRule's value, so 8 there
            // means the rule table gives -1 or has no row for the pair.
            if (check_level >= 2 && checkOutput.connect_checked == -1)
            {
                return 8;
            }
            return 0;
        }

        /// <summary>
        /// Returns the leading non-vowel run when it appears in the space-joined prefix list, else
        /// ""; unlike wPrefix there is no lowercasing and no joining of qu or gi. check_value is
        /// always 0, and a word starting with a vowel gives "".
        /// </summary>
        public void wgetDrawPrefix(string word_in, out string prefix, out int check_value)
        {
            check_value = 0;
            prefix = "";
            string found = "";
            StringBuilder prefixList = new StringBuilder();
            for (int i = 0; i < Structer.arrVNprefix.Count; i++)
            {
                prefixList.Append(Structer.arrVNprefix[i].code).Append(" ");
            }
            string vowels = "aăâeêioôơuưyáắấéếíóốớúứýàằầèềìòồờùừỳảẳẩẻểỉỏổởủửỷãẵẫẽễĩõỗỡũữỹạặậẹệịọộợụựỵ";
            StringBuilder leading = new StringBuilder();
            for (int i = 0; i <= word_in.Length - 1; i++)
            {
                if (vowels.Contains(word_in[i].ToString().ToLower()))
                {
                    break;
                }
                leading.Append(word_in[i]);
            }
            try
            {
                if (prefixList.ToString().Contains(leading.ToString()))
                {
                    found = leading.ToString();
                }
                prefix = found;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the part of the word after its leading non-vowels, marks kept, when its
        /// mark-free form equals a trimmed arrVNsyllable code exactly, case included; otherwise "".
        /// There is no qu or gi handling, so "quân" is looked up as "uân". check_value is always 0.
        /// </summary>
        public void wgetDrawSyllable(string word_in, out string syllable, out int check_value)
        {
            check_value = 0;
            syllable = "";
            try
            {
                string noMark = wMarkCut(word_in);
                string result = "";
                string vowels = "aăâeêioôơuưy";
                StringBuilder leading = new StringBuilder();
                // noMark is indexed with word_in's length as the bound, which works because
                // wMarkCut keeps the length.
                for (int i = 0; i <= word_in.Length - 1; i++)
                {
                    if (vowels.Contains(noMark[i].ToString().ToLower()))
                    {
                        break;
                    }
                    leading.Append(noMark[i]);
                }
                string prefix = leading.ToString();
                string rest = noMark.Substring(prefix.Length, noMark.Length - prefix.Length);
                bool found = false;
                for (int i = 0; i < Structer.arrVNsyllable.Count; i++)
                {
                    if (Structer.arrVNsyllable[i].code.Trim() == rest)
                    {
                        found = true;
                    }
                }
                if (found)
                {
                    result = word_in.Substring(prefix.Length, word_in.Length - prefix.Length);
                }
                syllable = result;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Checks the mark on the syllable that wgetVNSyllable at level 2 finds. mark_value is the
        /// mark of the last toned character in that syllable, mark_index its 1-based position
        /// within the syllable, and check_value 1 only for a single allowed mark at pmark1 or
        /// pmark2. No valid syllable gives mark_value 0, mark_index -1 and check_value 0, and so
        /// does an unmarked syllable.
        /// </summary>
        public void wgetDrawMark(string vnword, out int check_value, out int mark_value, out int mark_index)
        {
            mark_value = -1;
            check_value = 0;
            mark_index = -1;
            int[] allowedMarks = new int[6];
            int markPos1 = 0;
            int markPos2 = 0;
            string syllable = "";
            try
            {
                string markedSyllable;
                int giQuValue;
                int found = wgetVNSyllable(vnword, 2, out syllable, out markedSyllable, out giQuValue);
                if (found != 1)
                {
                    mark_value = 0;
                }
                else
                {
                    for (int i = 0; i < Structer.arrVNmainsyllable.Count; i++)
                    {
                        if (Structer.arrVNmainsyllable[i].code.Trim().ToLower() == syllable.Trim().ToLower())
                        {
                            allowedMarks = Structer.arrVNmainsyllable[i].mark;
                            markPos1 = Structer.arrVNmainsyllable[i].pmark1;
                            markPos2 = Structer.arrVNmainsyllable[i].pmark2;
                            break;
                        }
                    }
                    int markCount = 0;
                    mark_value = 0;
                    // Only the last syllable.Length characters are kept, so toned characters in
                    // the prefix are not counted.
                    vnword = vnword.Substring(vnword.Length - syllable.Length, syllable.Length);
                    for (int i = 0; i <= vnword.Length - 1; i++)
                    {
                        if (CharType(vnword[i]) == 1)
                        {
                            mark_value = cVNMark(vnword[i]);
                            mark_index = i + 1;
                            markCount++;
                        }
                    }
                    if (markCount > 1)
                    {
                        check_value = 0;
                    }
                    else if (mark_value != 0)
                    {
                        // A syllable without a main-syllable row keeps the all-zero flags, so any
                        // mark fails here; a mark_value outside 0 to 5 throws and is shown.
                        if (allowedMarks[mark_value] != 1)
                        {
                            check_value = 0;
                        }
                        else if (markPos1 != mark_index && markPos2 != mark_index)
                        {
                            check_value = 0;
                        }
                        else
                        {
                            check_value = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Counts space-separated words equal to strFind after trimming and lowercasing; there is
        /// no tokenising, so "nhà," does not count as "nhà".
        /// </summary>
        public int WordCount(string strFind, string Sentences)
        {
            int count = 0;
            foreach (string word in Sentences.Split(new char[] { ' ' }))
            {
                if (word.Trim().ToLower() == strFind.Trim().ToLower())
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns the rule value for a syllable after a prefix: the prefix's index in arrVNprefix
        /// selects the column of the first arrVNPhoneticRules row whose Syllable matches, both
        /// compared ignoring case. An unlisted prefix shows an error box and returns -1; an
        /// unlisted syllable returns -1 with no message. Example: a prefix at index 3 and a
        /// matching row give that row's Rules[3], read from field 5 of its line. The index must
        /// stay below 28 or the lookup throws.
        /// </summary>
        public int GetRule(string vsyllable, string vprefix)
        {
            int prefixIndex = -1;
            int rule = -1;
            int i = 0;
            for (; i < Structer.arrVNprefix.Count; i++)
            {
                if (vprefix.ToLower() == Structer.arrVNprefix[i].code.ToLower())
                {
                    prefixIndex = i;
                    break;
                }
            }
            // i reaches Count only when the loop found no match.
            if (i >= Structer.arrVNprefix.Count)
            {
                MessageBox.Show("Lỗi: Phụ âm đầu không tồn tại trong bảng mã VNprefix.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return rule;
            }
            for (i = 0; i < Structer.arrVNPhoneticRules.Count; i++)
            {
                if (vsyllable.ToLower() == Structer.arrVNPhoneticRules[i].Syllable.ToLower())
                {
                    rule = Structer.arrVNPhoneticRules[i].Rules[prefixIndex];
                    break;
                }
            }
            return rule;
        }

        /// <summary>
        /// Result of wVNWordCheck. The *_checked fields use 1 for passed, 0 for absent or not
        /// applicable and -1 for failed; gi_checked and qu_checked can also hold a positive table
        /// value, and mark_checked a negative error code from -1 to -7.
        /// </summary>
        public struct check_struct
        {
            public int prefix_checked;
            public int syllable_checked;
            public int mark_checked;
            public int ck_checked;
            public int gh_checked;
            public int ngh_checked;
            public int gi_checked;
            public int qu_checked;
            public int connect_checked;
            /// <summary>
            /// prefix keeps the letters as typed, except that the i of gi comes from cVNCode;
            /// syllable is mark-free and msyllable keeps the marks, both without the u or i that
            /// was dropped after qu or gi.
            /// </summary>
            public string prefix;
            public string syllable;
            public string msyllable;
            /// <summary>
            /// mark is the cVNMark value of the single valid mark and pmark which allowed position
            /// it occupies (1 or 2); both stay 0 when there is no valid mark.
            /// </summary>
            public int mark;
            public int pmark;
        }
    }
}
