/*
 * Orders ArrayList rows ascending by the double stored in their first element.
 */
using System;
using System.Collections;

namespace UI.UserControls
{
    public class SortScore : IComparer
    {
        int IComparer.Compare(Object x, Object y)
        {
            ArrayList new1 = (ArrayList)x;
            ArrayList new2 = (ArrayList)y;
            // Each element 0 must be a boxed double; a boxed int throws InvalidCastException.
            double d1 = (double)new1[0];
            double d2 = (double)new2[0];
            return (new CaseInsensitiveComparer().Compare(d1, d2));
        }
    }
}
