/*
 * Represents one span on a time chart: a Start and an End, a nullable float value where null marks
 * an invalid reading, flags telling whether each end is a real edge or cut at a range bound,
 * display text and free Data. CTimeNodeS creates and edits these nodes, sorts them by Start and
 * reads IsActive to find the first non-zero one.
 */
using System;
using Jalvatia.PLC.DataModel;

namespace Jalvatia.Common
{
	[Serializable]
	public class CTimeNode : CObject, ICloneable
	{
		protected DateTime m_dtStart = DateTime.MinValue;
		protected DateTime m_dtEnd = DateTime.MinValue;

		protected float? m_iValue = -1; // null : invalid value

		// for boolean
		protected bool m_bStart = false;
		protected bool m_bEnd = false;

		protected string m_sText = "";

		protected object m_oData = null;

		protected CTimeNode m_cIndirect = null;

		public void Dispose()
		{

		}

		//===========================================================

		public DateTime Start
		{
			get { return m_dtStart; }
			set { m_dtStart = value; }
		}

		public DateTime End
		{
			get { return m_dtEnd; }
			set { m_dtEnd = value; }
		}

		public bool IsStart
		{
			get { return m_bStart; }
			set { m_bStart = value; }
		}

		public bool IsEnd
		{
			get { return m_bEnd; }
			set { m_bEnd = value; }
		}

		public string Text
		{
			get { return m_sText; }
			set { m_sText = value; }
		}

		public float? Value
		{
			get { return m_iValue; }
			set { m_iValue = value; }
		}

		// ms
		public long Duration
		{
			get { return GetDuration(); }
		}

		public object Data
		{
			get { return m_oData; }
			set { m_oData = value; }
		}

		public CTimeNode Indirect
		{
			get { return m_cIndirect; }
			set { m_cIndirect = value; }
		}

		public bool IsActive
		{
			get { return CheckActiveNode(); }
		}

		//===========================================================

		public object Clone()
		{
			CTimeNode cClone = new CTimeNode();

			cClone.Key = m_sKey;
			cClone.Text = m_sText;

			cClone.Start = m_dtStart;
			cClone.End = m_dtEnd;

			cClone.IsStart = m_bStart;
			cClone.IsEnd = m_bEnd;

			cClone.Text = m_sText;
			cClone.Value = m_iValue;
			cClone.Data = m_oData;

			return cClone;
		}

		/// <summary>
		/// Negative spans clamp to zero. For example, Start 10:00:07 and End 10:00:05 give −2000
		/// ms, which is returned as 0.
		/// </summary>
		protected long GetDuration()
		{
			long lMiliseconds = (long)(m_dtEnd.Subtract(m_dtStart).TotalMilliseconds);
			if (lMiliseconds < 0)
			{
				lMiliseconds = 0;
			}
			return lMiliseconds;
		}

		/// <summary>
		/// Any non-zero value counts as active, including the default −1; a null value throws
		/// InvalidOperationException.
		/// </summary>
		protected bool CheckActiveNode()
		{
			return m_iValue.Value != 0.0;
		}
	}
}
