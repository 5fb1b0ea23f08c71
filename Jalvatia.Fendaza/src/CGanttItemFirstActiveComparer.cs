/*
 * Sorts Gantt rows with the same rules as CGanttItemByTimeComparer, but the cutoff comes from a
 * criteria row: the start of that row's first active bar. Without a criteria row, or when it has
 * no active bar, every active bar counts. Bars count as active when their Value parses as a
 * nonzero integer.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
	public class CGanttItemFirstActiveComparer : IComparer<CGanttItem>
	{
		/// <summary>
		/// The row whose first active start becomes the cutoff for all comparisons.
		/// </summary>
		private CGanttItem m_cCriteriaItem = null;

		public CGanttItem CriteriaItem
		{
			get { return m_cCriteriaItem; }
			set { m_cCriteriaItem = value; }
		}

		#region IComparer Members

		public int Compare(CGanttItem x, CGanttItem y)
		{			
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

			DateTime firstActiveTimeX = DateTime.MinValue;
			DateTime firstActiveTimeY = DateTime.MinValue;

            if (m_cCriteriaItem != null)
			{
				// Recomputed on every Compare call. Example: the criteria row's first active bar
				// starts at 09:00 and x has active bars at 08:00 and 10:00, so x's time becomes
				// 10:00.
				DateTime firstActiveTimeCriteria = GetFirstActiveTime(m_cCriteriaItem);
				if (firstActiveTimeCriteria == DateTime.MinValue)
				{
					firstActiveTimeX = GetFirstActiveTime(x);
					firstActiveTimeY = GetFirstActiveTime(y);
				}
				else
				{
					firstActiveTimeX = GetFirstActiveTime(x, firstActiveTimeCriteria);
					firstActiveTimeY = GetFirstActiveTime(y, firstActiveTimeCriteria);
				}
			}
			else
			{
				firstActiveTimeX = GetFirstActiveTime(x);
				firstActiveTimeY = GetFirstActiveTime(y);
			}

			if (firstActiveTimeX == DateTime.MinValue && firstActiveTimeY == DateTime.MinValue)
			{
				return 0;
			}

			if (firstActiveTimeX == DateTime.MinValue)
			{
				return 1;
			}

			// Rows with no qualifying bar sort last, and a bool row beats a non-bool row before
			// their times are compared.
			if (firstActiveTimeY == DateTime.MinValue || (x.IsBoolType && !y.IsBoolType))
			{
				return -1;
			}

			if (!x.IsBoolType && y.IsBoolType)
			{
				return 1;
			}

			if (firstActiveTimeX == firstActiveTimeY)
			{
				return 0;
			}

			if (firstActiveTimeX > firstActiveTimeY)
			{
				return 1;
			}
			else
			{
				return -1;
			}
		}

		private DateTime GetFirstActiveTime(CGanttItem cItem)
		{
			DateTime dtResult = DateTime.MinValue;
			if (cItem.BarS == null)
			{
				return dtResult;
			}
			for (int i = 0; i < cItem.BarS.Count; i++)
			{
				// Int32.Parse throws on a null or non-numeric Value, which aborts the sort.
				if (Int32.Parse(cItem.BarS[i].Value) != 0)
				{
					dtResult = cItem.BarS[i].StartTime;
					break;
				}
			}
			return dtResult;
		}
		private DateTime GetFirstActiveTime(CGanttItem cItem, DateTime dtCriteria)
		{
			DateTime dtResult = DateTime.MinValue;
			if (cItem.BarS == null)
			{
				return dtResult;
			}
			for (int i = 0; i < cItem.BarS.Count; i++)
			{
				// The cutoff is inclusive, so the criteria row itself keeps its own first active
				// time.
				if (Int32.Parse(cItem.BarS[i].Value) != 0 && cItem.BarS[i].StartTime >= dtCriteria)
				{
					dtResult = cItem.BarS[i].StartTime;
					break;
				}
			}
			return dtResult;
		}
		#endregion
	}
}
