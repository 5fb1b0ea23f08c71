using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// The points of a series in time order. A set made for a series sets each added point's
    /// Item to that series.
    /// </summary>
    public class CSeriesPointS : List<CSeriesPoint>, IDisposable
    {
        private ISeriesItem m_cItem = null;

        public CSeriesPointS()
        {
        }

        public CSeriesPointS(ISeriesItem cItem)
        {
            m_cItem = cItem;
        }

        public void Dispose()
        {
            Clear();
        }

        /// <summary>
        /// Hides List.Add so the point is given its series; null is ignored.
        /// </summary>
        public void Add(CSeriesPoint cPoint)
        {
            if (cPoint == null)
            {
                return;
            }
            if (m_cItem != null)
            {
                cPoint.Item = m_cItem;
            }
            base.Add(cPoint);
        }

        public void AddRange(CSeriesPointS cPointS)
        {
            if (cPointS == null)
            {
                return;
            }
            foreach (CSeriesPoint cPoint in cPointS)
            {
                Add(cPoint);
            }
        }

        /// <summary>
        /// Largest point value, 0 when there are no points.
        /// </summary>
        public double MaxValue
        {
            get
            {
                if (Count == 0)
                {
                    return 0;
                }
                double dblMax = this[0].Value;
                for (int i = 1; i < Count; i++)
                {
                    dblMax = Math.Max(dblMax, this[i].Value);
                }
                return dblMax;
            }
        }

        /// <summary>
        /// Smallest point value, 0 when there are no points.
        /// </summary>
        public double MinValue
        {
            get
            {
                if (Count == 0)
                {
                    return 0;
                }
                double dblMin = this[0].Value;
                for (int i = 1; i < Count; i++)
                {
                    dblMin = Math.Min(dblMin, this[i].Value);
                }
                return dblMin;
            }
        }
    }
}
