/*
 * Plain data record for one Gantt chart series: an address, its colour and an order index, set
 * together by the three-argument constructor.
 */
using System;
using System.Drawing;

namespace Jalvatia.Common
{
	public class GanttSeqProfile
	{
		public string Address { get; set; }
		public Color ItemColor { get; set; }

		public int Index { get; set; }
		public GanttSeqProfile()
		{}
		public GanttSeqProfile(string strAddress, Color color, int iOrder)
		{
			Address = strAddress;
			ItemColor = color;
			Index = iOrder;
		}
	}
}
