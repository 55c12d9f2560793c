/*
 * Orders strings by a custom character ranking: a character's rank is its position in a
 * space-separated string built from the code of every element of Structer.arrVNextchar. That list
 * is loaded through VietnameseTextProcessor.ReadVNextchar when it is empty. Errors are shown in a
 * message box, and the result computed so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Windows.Forms;

namespace PhanBietChTa
{
    public class CustomeComparer : IComparer
    {
        private Comparer myComparer = new Comparer(System.Globalization.CultureInfo.CurrentCulture);

        //Implement the IComparer function
        public int Compare(object x, object y)
        {
            int result = 0;
            try
            {
                StringBuilder str = new StringBuilder();
                VietnameseTextProcessor processor = new VietnameseTextProcessor();
                if (Structer.arrVNextchar.Count <= 0)
                {
                    //Read character order    
                    processor.ReadVNextchar();
                }
                for (int i = 0; i < Structer.arrVNextchar.Count; i++)
                {
                    // Each code takes two positions, so with codes a, ă, â the string is "a ă â "
                    // and the ranks are 0, 2 and 4; a character absent from the list gets IndexOf
                    // -1 and ranks before every listed one.
                    str.Append(Structer.arrVNextchar[i].code).Append(" ");
                }

                string xx = (string)Convert.ChangeType(x, typeof(string));
                string yy = (string)Convert.ChangeType(y, typeof(string));

                // The shared prefix is compared first; where it is equal, the shorter string
                // comes first: "ab" sorts before "abc".
                int t = (xx.Length > yy.Length) ? yy.Length : xx.Length;
                result = xx.Length.CompareTo(yy.Length);

                for (int j = 0; j <= (t - 1); j++)
                {
                    if (str.ToString().IndexOf(xx[j]) > str.ToString().IndexOf(yy[j]))
                    {
                        result = 1;
                        break;
                    }
                    else if (str.ToString().IndexOf(xx[j]) < str.ToString().IndexOf(yy[j]))
                    {
                        result = -1;
                        break;
                    }
                }            
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
            return result;
        }
    }
}
