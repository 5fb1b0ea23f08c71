/*
 * Holds histogram chart settings. HistogramProfile pairs an address with a colour, and
 * HistogramProfileS groups those with a tag name and min, max and interval strings.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Jalvatia.Common
{
	/// <summary>
	/// Parameter table, Checkbox and dropdown combo box selection
	/// </summary>
	public class HistogramProfile
	{
		public string Address { get; set; }
		public Color ItemColor { get; set; }

		public HistogramProfile()
		{}
		public HistogramProfile(string strAddress, Color color)
		{
			Address = strAddress;
			ItemColor = color;
		}
	}

	/// <summary>
	/// Parameter
	/// </summary>
	public class HistogramProfileS
	{
		public List<HistogramProfile> Profiles { get; set; }
		public string TagName { get; set; }
		public string MinValue { get; set; }
		public string MaxValue { get; set; }
		public string Interval { get; set; }

		/// <summary>
		/// Profiles starts empty; the other properties stay null until set.
		/// </summary>
		public HistogramProfileS()
		{
			Profiles = new List<HistogramProfile>() ;
		}
	}
}
