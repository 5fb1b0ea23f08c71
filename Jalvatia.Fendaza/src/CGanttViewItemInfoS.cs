/*
 * Maps each Gantt item to its view info. An item's bar at a given time is searched only within the
 * bar index range that this info records.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
    public class CGanttViewItemInfoS : Dictionary<CGanttItem, CGanttViewItemInfo>, IDisposable
    {
        public void Dispose()
        {
            Clear();
        }
        public CGanttBar FindBar(CGanttItem cItem, DateTime dtTime)
        {
            // Items without view info return null instead of raising KeyNotFoundException.
            if (!ContainsKey(cItem)) return null;

            CGanttViewItemInfo cInfo = this[cItem];

            return cItem.BarS.Find(cInfo.BarIndexFrom, cInfo.BarIndexTo, dtTime);
        }
    }
}
