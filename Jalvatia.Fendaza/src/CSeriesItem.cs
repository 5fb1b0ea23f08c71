using System;
using System.Drawing;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// A row of the series tree: one line of the trend pane, drawn from its points against the
    /// left or right value axis.
    /// </summary>
    public class CSeriesItem : CRowItem, ISeriesItem
    {
        protected EMReferenceAxis m_emReferenceAxis = EMReferenceAxis.Left;

        /// <summary>
        /// Factor applied to every point value before it is drawn.
        /// </summary>
        protected float m_nScale = 1f;

        /// <summary>
        /// Pen width of the line.
        /// </summary>
        protected float m_nPointSize = 1f;

        protected Color m_color = Color.Green;

        protected bool m_bShowPoint = true;

        protected CSeriesPointS m_cPointS;

        public CSeriesItem()
        {
            m_cPointS = new CSeriesPointS(this);
        }

        public EMReferenceAxis ReferenceAxis
        {
            get { return m_emReferenceAxis; }
            set { m_emReferenceAxis = value; }
        }

        public float Scale
        {
            get { return m_nScale; }
            set { m_nScale = value; }
        }

        public float PointSize
        {
            get { return m_nPointSize; }
            set { m_nPointSize = value; }
        }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        /// <summary>
        /// False hides the line and leaves it out of the axis range.
        /// </summary>
        public bool ShowPoint
        {
            get { return m_bShowPoint; }
            set { m_bShowPoint = value; }
        }

        public CSeriesPointS PointS
        {
            get { return m_cPointS; }
        }

        public double MaxValue
        {
            get { return m_cPointS.MaxValue; }
        }

        public double MinValue
        {
            get { return m_cPointS.MinValue; }
        }
    }
}
