using System;
using System.Drawing;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// One bar of a gantt row: the span from StartTime to EndTime during which the signal held
    /// Value. Item is the row that owns the bar; CGanttBarS sets it when the bar is added.
    /// </summary>
    public class CGanttBar
    {
        #region Fields

        protected CGanttItem m_cItem = null;

        protected DateTime m_dtStartTime = DateTime.MinValue;

        protected DateTime m_dtEndTime = DateTime.MinValue;

        /// <summary>
        /// The value as numeric text; "0" means the signal was off.
        /// </summary>
        protected string m_sValue = "0";

        protected string m_sText = string.Empty;

        protected object m_oData = null;

        /// <summary>
        /// Vertical shift in pixels from the centre of the row.
        /// </summary>
        protected float m_nOffSet = 0;

        protected int m_iHeight = 12;

        protected Color m_color = Color.FromArgb(78, 151, 252);

        #endregion

        #region Constructors

        public CGanttBar()
        {
        }

        #endregion

        #region Variables

        public CGanttItem Item
        {
            get { return m_cItem; }
            set { m_cItem = value; }
        }

        public DateTime StartTime
        {
            get { return m_dtStartTime; }
            set { m_dtStartTime = value; }
        }

        public DateTime EndTime
        {
            get { return m_dtEndTime; }
            set { m_dtEndTime = value; }
        }

        public string Value
        {
            get { return m_sValue; }
            set { m_sValue = value; }
        }

        public string Text
        {
            get { return m_sText; }
            set { m_sText = value; }
        }

        /// <summary>
        /// What the bar belongs to, usually the row's CTag.
        /// </summary>
        public object Data
        {
            get { return m_oData; }
            set { m_oData = value; }
        }

        public float OffSet
        {
            get { return m_nOffSet; }
            set { m_nOffSet = value; }
        }

        public int Height
        {
            get { return m_iHeight; }
            set { m_iHeight = value; }
        }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        #endregion
    }
}
