using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// A vertical marker line at Time: a baseline of one of the three sets (its Color tells the
    /// set) or the measurement line.
    /// </summary>
    public class CTimeIndicator : IDisposable
    {
        private DateTime m_dtTime = DateTime.MinValue;

        private Color m_color = Color.Red;

        private bool m_bEnableDash = false;

        public DateTime Time
        {
            get { return m_dtTime; }
            set { m_dtTime = value; }
        }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        /// <summary>
        /// Baselines are drawn dashed, the measurement line solid.
        /// </summary>
        public bool EnableDash
        {
            get { return m_bEnableDash; }
            set { m_bEnableDash = value; }
        }

        /// <summary>
        /// A new pen on every read; the caller disposes it.
        /// </summary>
        public Pen Pen
        {
            get
            {
                Pen pen = new Pen(m_color, 2);
                if (m_bEnableDash)
                {
                    pen.DashStyle = DashStyle.Dash;
                }
                return pen;
            }
        }

        public void Dispose()
        {
        }
    }
}
