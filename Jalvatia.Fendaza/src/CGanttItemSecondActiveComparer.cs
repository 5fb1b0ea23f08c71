/*
 * Orders Gantt items by the start time of their first bar whose Value is nonzero. If a criteria
 * item is set, only bars that start at or after that item's second nonzero bar count. Setting
 * CriteriaItem computes that cutoff once, and Compare uses it to choose between the filtered and
 * the plain first-active lookup. Items with no bars, or with no qualifying bar, sort after the
 * rest. Among items that have a qualifying bar, IsBoolType items come first, then earlier start
 * times.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Jalvatia.Fendaza
{
    public class CGanttItemSecondActiveComparer : IComparer<CGanttItem>
    {
        #region IComparer Members
        /// <summary>
        /// Cutoff taken from the criteria item. DateTime.MinValue means that item had fewer than
        /// two nonzero bars, and Compare then falls back to the unfiltered lookup.
        /// </summary>
        DateTime dtCriteria = DateTime.MinValue;
        private CGanttItem m_cCriteriaItem;
        public CGanttItem CriteriaItem
        {
            set
            {
                m_cCriteriaItem = value;
                // Assigning null keeps the previous cutoff in dtCriteria. Compare does not read it
                // while the criteria item is null.
                if (value == null) return;
                dtCriteria = GetSecondActiveTime(m_cCriteriaItem);
            }
            get { return m_cCriteriaItem; }
        }
        public int Compare(CGanttItem x, CGanttItem y)
        {

            // Items without bars: both empty gives 0, only y empty gives -1 (x first), only x
            // empty gives 1.
            if (x.BarS == null || x.BarS.Count == 0)
            {
                if (y.BarS == null || y.BarS.Count == 0)
                {
                    return 0;
                }
            }
            if (y.BarS == null || y.BarS.Count == 0)
            {
                return -1;
            }
            if (x.BarS == null || x.BarS.Count == 0)
            {
                return 1;
            }

            DateTime firstActiveTimeX, firstActiveTimeY;

            if (m_cCriteriaItem != null)
            {
                // A criteria item set but with no second nonzero bar behaves as if none were set.
                if (dtCriteria == DateTime.MinValue)
                {
                    firstActiveTimeX = GetFirstActiveTime(x);
                    firstActiveTimeY = GetFirstActiveTime(y);
                }
                else
                {
                    firstActiveTimeX = GetFirstActiveTime(x, dtCriteria);
                    firstActiveTimeY = GetFirstActiveTime(y, dtCriteria);
                }
            }
            else
            {
                firstActiveTimeX = GetFirstActiveTime(x);
                firstActiveTimeY = GetFirstActiveTime(y);
            }
            // Bar가 dtCriteria 이후에 시작하지 않은 바 이다.
            if (firstActiveTimeX == DateTime.MinValue && firstActiveTimeY == DateTime.MinValue) return 0;
            // MinValue means no nonzero bar was found (at or after the cutoff), so such items go
            // last.
            if (firstActiveTimeX == DateTime.MinValue) return 1;
            // Example: x has a qualifying bar at 10:00 and IsBoolType true, y has one at 08:00 and
            // IsBoolType false. This returns -1, so x sorts first despite starting later.
            if (firstActiveTimeY == DateTime.MinValue || x.IsBoolType && !y.IsBoolType) return -1;
            if (!x.IsBoolType && y.IsBoolType) return 1;

            if (firstActiveTimeX == firstActiveTimeY) return 0;
            if (firstActiveTimeX > firstActiveTimeY) return 1;
            else return -1;
        }

        #endregion
        /// <summary>
        /// Counts bars whose Value parses to a nonzero float and returns the StartTime of the
        /// second one. For Values "0","3","0","5" it returns the start of index 3. Null BarS or
        /// fewer than two nonzero bars gives MinValue, and a non-numeric Value makes float.Parse
        /// throw.
        /// </summary>
        private DateTime GetSecondActiveTime(CGanttItem cItem)
        {
            DateTime dtTime = DateTime.MinValue;
            int nStartCount = 0;
            if (cItem.BarS == null) return dtTime;
            for (int i = 0; i < cItem.BarS.Count; i++)
            {
                if (float.Parse(cItem.BarS[i].Value) != 0)
                {
                    nStartCount++;
                    if (nStartCount > 1)
                    {
                        dtTime = cItem.BarS[i].StartTime;
                        break;
                    }
                }
            }
            return dtTime;
        }
        /// <summary>
        /// Takes the first nonzero bar in list order, which is the earliest time only if BarS is
        /// kept in time order.
        /// </summary>
        private DateTime GetFirstActiveTime(CGanttItem cItem)
        {
            DateTime dtTime = DateTime.MinValue;
            if (cItem.BarS == null) return dtTime;
            for (int i = 0; i < cItem.BarS.Count; i++)
            {
                if(float.Parse(cItem.BarS[i].Value) != 0)
                {
                    dtTime = cItem.BarS[i].StartTime;
                    break;
                }
            }
            return dtTime;
        }
        /// <summary>
        /// Same scan, but it skips bars that start before the cutoff. The parameter hides the field
        /// of the same name.
        /// </summary>
        private DateTime GetFirstActiveTime(CGanttItem cItem, DateTime dtCriteria)
        {
            DateTime dtTime = DateTime.MinValue;
            if (cItem.BarS == null) return dtTime;
            for (int i = 0; i < cItem.BarS.Count; i++)
            {
                if (float.Parse(cItem.BarS[i].Value) != 0 && cItem.BarS[i].StartTime >= dtCriteria)
                {
                    dtTime = cItem.BarS[i].StartTime;
                    break;
                }
            }
            return dtTime;
        }

    }
}
