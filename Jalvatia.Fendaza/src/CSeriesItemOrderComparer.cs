/*
 * Sorts series items ascending by AbsoluteRowOrder, the same key CRowItemComparer uses for rows.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
    public class CSeriesItemOrderComparer : IComparer<CSeriesItem>
    {
        public int Compare(CSeriesItem x, CSeriesItem y)
        {
            return x.AbsoluteRowOrder.CompareTo(y.AbsoluteRowOrder);
        }
    }
}
