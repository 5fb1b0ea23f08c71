/*
 * Orders Gantt rows by ascending AbsoluteRowOrder, with no further tie-breaking between equal
 * values.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
	public class CGanttItemOrderComparer : IComparer<CGanttItem>
	{
		#region IComparer Members

		public int Compare(CGanttItem x, CGanttItem y)
		{
			return x.AbsoluteRowOrder.CompareTo(y.AbsoluteRowOrder);
		}

		#endregion
	}
}
