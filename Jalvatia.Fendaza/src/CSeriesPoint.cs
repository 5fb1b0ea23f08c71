/*
 * A single time-stamped value in a series, with a reference to its series item that both
 * constructors leave null. The value is stored as a double.
 */
using System;

namespace Jalvatia.Fendaza
{
    public class CSeriesPoint : IDisposable
    {
        #region Fields

        protected ISeriesItem m_cItem = null;

        protected double m_nValue = 0;
       
        protected DateTime m_dtTime = DateTime.MinValue;

        #endregion
        #region Constructors

        public CSeriesPoint()
        {
        }
        public CSeriesPoint(DateTime time, Single? value)
        {
            m_dtTime = time;
            // Casting the nullable Single raises InvalidOperationException when value is null.
            // Otherwise it widens to double, so 1.5f becomes 1.5.
            m_nValue = (double)value;
        }

        #endregion

        #region Variables

        public void Dispose()
        {
        }
        public ISeriesItem Item
        {
            get { return m_cItem; }
            set { m_cItem = value; }
        }
        public DateTime Time
        {
            get { return m_dtTime; }
            set { m_dtTime = value; }
        }
        public double Value
        {
            get { return m_nValue; }
            set { m_nValue = value; }
        }

        #endregion
    }
}
