/*
 * Sorts Gantt rows by the start of their first active bar. A bar is active when its Value parses
 * as a nonzero integer. Rows with no bars, or with no active bar, sort after rows that have one,
 * and boolean-type rows go before other rows. Setting CriteriaTime makes only bars starting at or
 * after it count.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
	public class CGanttItemByTimeComparer : IComparer<CGanttItem>
	{
		DateTime m_dtCriteria = DateTime.MinValue;
		#region IComparer Members

		public DateTime CriteriaTime
		{
			get { return m_dtCriteria; }
			set { m_dtCriteria = value; }
		}

		public int Compare(CGanttItem x, CGanttItem y)
		{			
			// Both rows empty gives 0, only y empty gives -1, and only x empty gives 1.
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
            // MinValue means no cutoff has been set.
            if (m_dtCriteria == DateTime.MinValue)
			{
				firstActiveTimeX = GetFirstActiveTime(x);
				firstActiveTimeY = GetFirstActiveTime(y);
			}
			else
			{
				firstActiveTimeX = GetFirstActiveTime(x, m_dtCriteria);
				firstActiveTimeY = GetFirstActiveTime(y, m_dtCriteria);
			}

			if (firstActiveTimeX == DateTime.MinValue && firstActiveTimeY == DateTime.MinValue)
			{
				return 0;
			}

			if (firstActiveTimeX == DateTime.MinValue)
			{
				return 1;
			}

			// The bool rule applies only once both rows have an active time. Example: x is bool
			// and active at 10:00, y is not and active at 08:00, so the result is -1 and x still
			// goes first.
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
				// Takes the first active bar in list order, which is the earliest only if the bars
				// were sorted. Int32.Parse throws on a null or non-numeric Value.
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
