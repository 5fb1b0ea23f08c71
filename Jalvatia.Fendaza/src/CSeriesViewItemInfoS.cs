/*
 * Maps each series item to its view info. Dispose only clears the entries.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
    public class CSeriesViewItemInfoS : Dictionary<CSeriesItem, CSeriesViewItemInfo>, IDisposable
    {
        public void Dispose()
        {
            Clear();
        }
    }
}
