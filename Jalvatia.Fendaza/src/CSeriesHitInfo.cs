/*
 * Carries a series item, one of its points and a time together. Fields that are never set stay
 * null and DateTime.MinValue.
 */
using System;


namespace Jalvatia.Fendaza
{
    public class CSeriesHitInfo
    {
        private CSeriesItem m_cItem = null;

        private CSeriesPoint m_cPoint = null;

        private DateTime m_dtTime = DateTime.MinValue;

        public CSeriesItem Item
        {
            get { return m_cItem; }
            set { m_cItem = value; }
        }
        public CSeriesPoint Point
        {
            get { return m_cPoint; }
            set { m_cPoint = value; }
        }
        public DateTime Time
        {
            get { return m_dtTime; }
            set { m_dtTime = value; }
        }
    }
}
