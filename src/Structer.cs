/*
 * Holds in-memory tables of Vietnamese text data as static lists, one per record struct, so every
 * caller in the process shares the same contents. All lists start empty, and nothing here loads or
 * checks them, so readers must not assume that entries are present or that IDs are unique or
 * ordered. The structs are plain mutable fields, and their array and string members stay null
 * until assigned.
 */
using System.Collections.Generic;

namespace PhanBietChTa
{
    class Structer
    {
        /// <summary>
        /// Elements are value copies: changing a field of an item read from any of these lists does
        /// not change the stored entry unless the item is written back by index.
        /// </summary>
        public static List<VNalphabet> arrVNalphabet = new List<VNalphabet>();

        public struct VNalphabet
        {
            public int ID;
            public char code;
            public int type;
            public char upper_code;
            public char encode;
            public string sound;
        }

        /// <summary>
        /// Shares the VNcharOrExtchar record type with arrVNextchar, so one set of field names
        /// serves both tables.
        /// </summary>
        public static List<VNcharOrExtchar> arrVNchar = new List<VNcharOrExtchar>();
        /// <summary>
        /// Empty until CustomeComparer first reads VNextchar. Its element order is the sort order
        /// CustomeComparer uses.
        /// </summary>
        public static List<VNcharOrExtchar> arrVNextchar = new List<VNcharOrExtchar>();

        /// <summary>
        /// CustomeComparer reads only code from these records; the rank comes from list position,
        /// not from ID or UID.
        /// </summary>
        public struct VNcharOrExtchar
        {
            public int ID;
            public int UID;
            public char code;
            public int type;
            public int ctype;
            public char upper_code;
            public char lower_code;
            public char vncode;
            public char encode;
            public int mark;
        }

        public static List<VNconsonant> arrVNconsonant = new List<VNconsonant>();

        public struct VNconsonant
        {
            public int ID;
            public char code;
            public char upper_code;
            public char encode;
            public string sound;
        }

        public static List<VNFullSyllable> arrVNFullSyllable = new List<VNFullSyllable>();

        /// <summary>
        /// mark, markcode and marksound are separate arrays with no enforced length match, so code
        /// that indexes them together must check each length.
        /// </summary>
        public struct VNFullSyllable
        {
            public int ID;
            public string code;
            public int[] mark;
            public string[] markcode;
            public string[] marksound;
        }

        public static List<VNFullSyllableMark> arrVNFullSyllableMark = new List<VNFullSyllableMark>();

        public struct VNFullSyllableMark
        {
            public int ID;
            public string code;
            public string[] markcode;
        }


        public static List<VNmainsyllable> arrVNmainsyllable = new List<VNmainsyllable>();

        public struct VNmainsyllable
        {
            public int ID;
            public string code;
            public int length;
            public int gi_v;
            public int qu_v;
            public int marktype;
            public int pmark1;
            public int pmark2;
            public int[] mark;
            public string sound;
            public string sound_dv;
        }

        public static List<VNmark> arrVNmark = new List<VNmark>();

        public struct VNmark
        {
            public int ID;
            public char code;
            public string name;
            public string ename;
            public string sound;
        }

        public static List<VNprefix> arrVNprefix = new List<VNprefix>();

        public struct VNprefix
        {
            public int ID;
            public string code;
            public int length;
            public string sound;
        }

        public static List<VNsepchar> arrVNsepchar = new List<VNsepchar>();

        public struct VNsepchar
        {
            public int ID;
            public char code;
            public int type;
        }

        public static List<VNsyllable> arrVNsyllable = new List<VNsyllable>();

        public struct VNsyllable
        {
            public int ID;
            public string code;
            public int length;
            public int type;
            public string sound;
            public string sound_dv;
        }

		public static List<VNvowel> arrVNvowel = new List<VNvowel>();

        public struct VNvowel
        {
            public int ID;
            public char code;
            public int type;
            public char upper_code;
            public char encode;
            public string sound;
        }

        public static List<VNPhoneticRules> arrVNPhoneticRules = new List<VNPhoneticRules>();

        /// <summary>
        /// Rules is null by default, so a default VNPhoneticRules has no rule array to iterate.
        /// </summary>
        public struct VNPhoneticRules
        {
            public int ID;
            public string Syllable;
            public int[] Rules;
        }

    }

}
