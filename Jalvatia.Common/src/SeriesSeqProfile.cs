/*
 * Plain data record for one chart series: address, colour, order index, axis type, scale, line
 * thickness and a remark. The seven-argument constructor sets all of them at once and takes iOrder
 * before color.
 */
using System;
using System.Drawing;

namespace Jalvatia.Common
{
	/// <summary>
	/// Parameter table, Checkbox ,dropdown combo box selection
	/// </summary>
	public class SeriesSeqProfile
	{
		public string Address { get; set; }
		public Color ItemColor { get; set; }
		public int Index { get; set; }

		public string AxisType { get; set; }

		public float Scale { get; set; }
		public float Thickness { get; set; }
		public string Remark { get; set; }


		public SeriesSeqProfile()
		{}
		public SeriesSeqProfile(string strAddress, int iOrder, Color color, string strAxis, float scale, float thick, string remark)
		{
			Address = strAddress;
			ItemColor = color;
			Index = iOrder;
			AxisType = strAxis;
			Scale = scale;
			Thickness = thick;
			Remark = remark;
		}
	}
}
