/*
 * Orders series points by Time, earliest first, so a series can be sorted chronologically.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
    public class CSeriesPointComparer : IComparer<CSeriesPoint>
    {
        public int Compare(CSeriesPoint x, CSeriesPoint y)
        {
            return x.Time.CompareTo(y.Time);
        }
    }
}
