/*
 * Holds a time span and the colour used to shade it, as three unchecked properties.
 */
using System;
using System.Drawing;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// A span of time shaded with Color behind the charts.
    /// </summary>
    public class CTimeZone
    {
        /// <summary>
        /// Both bounds start at DateTime.MinValue, so a new zone covers no time until they are set.
        /// Nothing enforces From &lt;= To.
        /// </summary>
        private DateTime m_dtFrom = DateTime.MinValue;

        private DateTime m_dtTo = DateTime.MinValue;

        /// <summary>
        /// Default shade is light grey, RGB 240,240,240.
        /// </summary>
        private Color m_color = Color.FromArgb(240, 240, 240);

        public DateTime From
        {
            get { return m_dtFrom; }
            set { m_dtFrom = value; }
        }

        public DateTime To
        {
            get { return m_dtTo; }
            set { m_dtTo = value; }
        }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }
    }
}
