/*
 * Reads records from XML data files: getDataAndID turns matching nodes into text-and-ID pairs, and
 * getRecordMedia fills one MediaPhoneticDict from a MediaPhonetic node chosen by its ID attribute.
 * Both set XmlResolver to null before loading, so external resources the document refers to are
 * not fetched. Neither method throws; an exception is shown in a message box and whatever was
 * built so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace PhanBietChTa
{
    public class ClsGetData
    {

        public struct ItemOfCombo
        {
            string Word;
            int iID;

            public ItemOfCombo(string word, int iID)
            {
                this.Word = word;
                this.iID = iID;
            }

            public string sWord
            {
                get { return Word; }
                set { Word = value; }
            }

            public int ID
            {
                get { return iID; }
                set { iID = value; }
            }
        }

        public static List<ItemOfCombo> getDataAndID(string FileName, string TableName, string strFillter, string ColumnName)
        {
            List<ItemOfCombo> li = new List<ItemOfCombo>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(FileName);

                // strFillter is appended straight after TableName, so it must be either empty or a
                // continuation of the XPath path.
                XmlNodeList nodeList = doc.SelectNodes("/" + TableName + strFillter);

                // An empty filter selects only the root element, so its children are walked
                // instead; if the root name does not match, Item(0) is null and the catch returns
                // an empty list.
                if (strFillter == "")
                {
                    nodeList = nodeList.Item(0).ChildNodes;
                }

                foreach (XmlNode node in nodeList)
                {
                    // Blank texts are skipped; a node lacking that child, or whose first attribute
                    // is not an integer, throws and ends the loop, keeping the items added before
                    // it.
                    if (node[ColumnName].InnerText.Trim() != "")
                    {
                        ItemOfCombo itemCBO = new ItemOfCombo(node[ColumnName].InnerText.Trim(), int.Parse(node.Attributes[0].Value));
                        li.Add(itemCBO);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return li;
        }

        public static StructsDict.MediaPhoneticDict getRecordMedia(string FileName, string TableName, int SelectID)
        {
            // Every field gets a default first because a local struct must be fully assigned
            // before it is returned; a missing file or node makes the lookup return null, the
            // first member access throws, and these defaults come back.
            StructsDict.MediaPhoneticDict Media;
            Media.ID = SelectID;
            Media.NC = 1;
            Media.type = -1;

            Media.code = null;
            Media.WList = null;
            Media.WPicList = null;
            Media.WSoundList = null;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                if (File.Exists(FileName))
                {
                    doc.Load(FileName);
                }

                XmlNode node = doc.SelectSingleNode("/" + TableName + "/MediaPhonetic [@ID=" + SelectID + "]");

                char[] sep = { ';' };

                Media.code = node["Code"].InnerText.Trim().Split('/');
                // Convert.ToInt16 throws on non-numeric text, which leaves all three lists null in
                // the returned record.
                Media.type = Convert.ToInt16(node["Type"].InnerText);
                Media.NC = Convert.ToInt16(node["NC"].InnerText);

                // Empty parts are dropped, so "a;;b;" gives the two entries a and b.
                string[] words = node["WList"].InnerText.Trim().Split(sep, StringSplitOptions.RemoveEmptyEntries);

                Media.WList = new List<string>(words);

                words = node["WPicList"].InnerText.Trim().Split(sep, StringSplitOptions.RemoveEmptyEntries);

                Media.WPicList = new List<string>(words);

                words = node["WSoundList"].InnerText.Trim().Split(sep, StringSplitOptions.RemoveEmptyEntries);

                Media.WSoundList = new List<string>(words);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return Media;

        }
    }
}
