using System;
using System.Drawing.Drawing2D;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// The drawn line of one series: the visible point index range and the path through those
    /// points.
    /// </summary>
    public class CSeriesViewItemInfo
    {
        private int m_iPointIndexFrom = -1;

        private int m_iPointIndexTo = -1;

        private GraphicsPath m_gPath = new GraphicsPath();

        public CSeriesViewItemInfo(int iPointIndexFrom, int iPointIndexTo)
        {
            m_iPointIndexFrom = iPointIndexFrom;
            m_iPointIndexTo = iPointIndexTo;
        }

        public int PointIndexFrom
        {
            get { return m_iPointIndexFrom; }
            set { m_iPointIndexFrom = value; }
        }

        public int PointIndexTo
        {
            get { return m_iPointIndexTo; }
            set { m_iPointIndexTo = value; }
        }

        public GraphicsPath PathInfo
        {
            get { return m_gPath; }
        }
    }
}
