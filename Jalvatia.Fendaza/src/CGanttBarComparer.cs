/*
 * Orders Gantt bars by ascending StartTime, and CGanttBarS.Sort uses it.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
	public class CGanttBarComparer : IComparer<CGanttBar>
	{
		#region IComparer Members

		public int Compare(CGanttBar x, CGanttBar y)
		{
			return x.StartTime.CompareTo(y.StartTime);
		}

		#endregion
	}
}
