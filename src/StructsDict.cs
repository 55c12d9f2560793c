/*
 * Holds one media record as getRecordMedia fills it: Code split on '/' into code, and WList,
 * WPicList and WSoundList split on ';'.
 */
using System.Collections.Generic;

namespace PhanBietChTa
{
    public class StructsDict
    {
        public struct MediaPhoneticDict
        {
            public int ID;
            public int type;
            public int NC;
            public string[] code;
            public List<string> WList;
            public List<string> WSoundList;
            public List<string> WPicList;
        }
    }
}
