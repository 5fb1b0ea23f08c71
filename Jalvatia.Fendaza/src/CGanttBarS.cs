/*
 * Keeps a row's Gantt bars in a list and stamps each added bar with the owning CGanttItem. Lookups
 * scan in list order and return the first bar whose inclusive time span holds a given time, or
 * whose Data is the same reference. Sort orders the bars by start time.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
	public class CGanttBarS : List<CGanttBar>, IDisposable
	{
		/// <summary>
		/// The row that owns these bars; every added bar gets it as its Item.
		/// </summary>
		private CGanttItem m_cItem;

		public CGanttBarS(IGanttItem cItem)
		{
			// If cItem is not a CGanttItem, the owner is null and added bars get a null Item.
			m_cItem = cItem as CGanttItem;
		}
		public void Dispose()
		{
			
		}
		/// <summary>
		/// Hides List.Add rather than overriding it, so a call made through a List&lt;CGanttBar&gt;
		/// reference skips the null check and the Item stamping.
		/// </summary>
		public void Add(CGanttBar cBar)
		{
			if (cBar == null)
			{
				return;
			}
			cBar.Item = m_cItem;
			base.Add(cBar);
		}
		public void AddRange(List<CGanttBar> lstBar)
		{
			foreach (CGanttBar cBar in lstBar)
			{
				Add(cBar);
			}
		}
		public CGanttBar Find(DateTime dtTime)
		{
			CGanttBar cBar = null;
			for (int i = 0; i < this.Count; i++)
			{
				CGanttBar cGanttBar = this[i];
				if (dtTime >= cGanttBar.StartTime && dtTime <= cGanttBar.EndTime)
				{
					cBar = cGanttBar;
					break;
				}
			} 
			return cBar;
		}
		public CGanttBar Find(int iIndexFrom, int iIndexTo, DateTime dtTime)
		{
			// The range includes iIndexTo, so (2, 4, t) checks indices 2, 3 and 4. A start of -1
			// or a reversed range returns null. An iIndexTo at or past Count throws.
			if (iIndexFrom == -1 || iIndexFrom > iIndexTo)
			{
				return null;
			}
			CGanttBar cBar = null;
			for (int i = iIndexFrom; i < iIndexTo + 1; i++)
			{
				CGanttBar cGanttBar = this[i];
				if (dtTime >= cGanttBar.StartTime && dtTime <= cGanttBar.EndTime)
				{
					cBar = cGanttBar;
					break;
				}
			} 
			return cBar;
		}
		public CGanttBar FindHasData(object oData)
		{
			CGanttBar cBar = null;
			for (int i = 0; i < this.Count; i++)
			{
				CGanttBar cGanttBar = this[i];
				if (cGanttBar.Data == oData)
				{
					cBar = cGanttBar;
					break;
				}
			} 
			return cBar;
		}
		public void Sort()
		{
			base.Sort(new CGanttBarComparer());
		}
	} 
}
