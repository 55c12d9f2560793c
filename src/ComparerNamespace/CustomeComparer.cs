/*
 * Orders strings by culture-sensitive CompareTo, breaking a reported tie by length; a non-string
 * argument makes the cast throw.
 */
using System.Collections;

namespace ComparerNamespace
{
    public class CustomeComparer : IComparer
    {
        int IComparer.Compare(object x, object y)
        {
            if (((string)x).CompareTo((string)y) == 0)
            {
                return Comparer.Default.Compare(((string)x).Length, ((string)y).Length);
            }
            return ((string)x).CompareTo((string)y);
        }
    }

}
