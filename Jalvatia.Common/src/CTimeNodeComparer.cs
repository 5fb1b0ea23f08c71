/*
 * Orders CTimeNode items by ascending Start time; CTimeNodeS.Sort uses it.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Common
{
	public class CTimeNodeComparer : IComparer<CTimeNode>
	{
		public int Compare(CTimeNode x, CTimeNode y)
		{
			return x.Start.CompareTo(y.Start);
		}
	}
}
