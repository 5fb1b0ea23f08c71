/*
 * A tree list row that carries Gantt bars, time logs and a bar color, built on CRowItem. Each
 * constructor gives the new item its own bar list. The node-collection constructor also adds the
 * item to that collection as ExNode. Clone copies references, so the clone shares BarS, TimeLogs,
 * Values and the node with the source.
 */
using System;
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;
using Jalvatia.Common;

namespace Jalvatia.Fendaza
{
	public class CGanttItem : CRowItem, IGanttItem, ICloneable
	{
		protected CGanttBarS			m_cBarS;
		protected CTimeLogS				m_TimeLogs;
		
		protected Color m_color = Color.FromArgb(78, 151, 252);

		/// <summary>
		/// Unlike the other constructors, this one leaves TimeLogs null.
		/// </summary>
		public CGanttItem()
		{
			m_cBarS = new CGanttBarS(this);
		}
		public CGanttItem(object[] oaValue):base(oaValue)
		{
			m_cBarS = new CGanttBarS(this);
			m_TimeLogs = new CTimeLogS();

		}
		public CGanttItem(int	id, TreeListNodes owner)
		{
			ExNode = owner.Add(this);
			m_cBarS = new CGanttBarS(this);
			m_TimeLogs = new CTimeLogS();
		}

		public void Dispose()
		{
			m_cBarS.Clear();
			base.Dispose();
		}

		public CGanttBarS BarS
		{
			get { return m_cBarS; }
			set { m_cBarS = value; }
		}

		public CTimeLogS TimeLogs
		{
			get { return m_TimeLogs; }
			set { m_TimeLogs = value; }
		}

		public int Id
		{
			// Id and Tag read through the tree node, so a node must be attached first.
			get { return m_exNode.Id; }
		}

		public object Tag
		{
			get { return  m_exNode.Tag; }
			set { m_exNode.Tag = value; }
		}

		public Color Color
		{
			get { return m_color; }
			set { m_color = value; }
		}
		
		#region ICloneable Members
		public object Clone()
		{
			CGanttItem result = new CGanttItem();
			result.AbsoluteRowOrder = AbsoluteRowOrder;
			result.BackColor = BackColor;
			// The shared bar list still stamps new bars with the source item, not the clone.
			result.BarS = BarS;
			result.CheckedState = CheckedState;
			result.Color = Color;
			result.Data = Data;
			result.ExNode = ExNode;
			result.Facility = Facility;
			result.IsBoolType = IsBoolType;
			result.IsVisible = IsVisible;
			// Must follow the ExNode assignment, because Tag writes through the node.
			result.Tag = Tag;
			result.Values = Values;
			result.TimeLogs = TimeLogs;
			return result;
		}
		#endregion
	}
}
