/*
 * Sorts row items ascending by AbsoluteRowOrder, so orders 5, 2, 9 become 2, 5, 9.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
    public class CRowItemComparer : IComparer<CRowItem>
    {
        #region IComparer<CRowItem> 멤버

        public int Compare(CRowItem x, CRowItem y)
        {
            return x.AbsoluteRowOrder.CompareTo(y.AbsoluteRowOrder);
        }

        #endregion
    }
}
