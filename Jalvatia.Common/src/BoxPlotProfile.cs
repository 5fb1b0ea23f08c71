/*
 * Holds box-plot chart settings as plain data. Each BoxPlotProfile pairs an address with two
 * series colours and an order index. BoxPlotProfileS groups a list of them with the min, quartile,
 * max and Y-range bounds, all kept as strings. Both of its constructors start with an empty
 * Profiles list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Jalvatia.Common
{
	public class BoxPlotProfile
	{
		public string Address { get; set; }
		public Color Srs1Color { get; set; }

		public Color Srs2Color { get; set; }
		public int Index { get; set; }

		public BoxPlotProfile()
		{}
		public BoxPlotProfile(string strAddress, Color color1 ,Color color2, int iOrder)
		{
			Address = strAddress;
			Srs1Color = color1;
			Srs2Color = color2;
			Index = iOrder;
		}
	}


	/// <summary>
	/// Parameter
	/// </summary>
	public class BoxPlotProfileS
	{
		public List<BoxPlotProfile> Profiles { get; set; }
		// Min value
		public string MinValue { get; set; }
		// Q1 value
		public string Q1Value { get; set; }
		// Q2 value
		public string Q2Value { get; set; }
		// Q3 value
		public string Q3Value { get; set; }
		// Max value
		public string MaxValue { get; set; }

		public string MaxYRange { get; set; }
		public string MinYRange { get; set; }

		public bool IsCustum { get; set; }	// custom boxplot box width 

		public BoxPlotProfileS()
		{
			Profiles = new List<BoxPlotProfile>();
		}
		/// <summary>
		/// Only minValue and maxValue are assigned here; the quartiles and Y-range values stay null
		/// until they are set.
		/// </summary>
		public BoxPlotProfileS(string tagName, string minValue, string maxValue, string interval)
		{
			Profiles = new List<BoxPlotProfile>();
			MinValue = minValue;
			MaxValue = maxValue;
		}
	}
}
