using System;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Index range, both ends inclusive, of a row's bars that lie in the visible time. -1 means
    /// no bar is visible.
    /// </summary>
    public class CGanttViewItemInfo
    {
        private int m_iBarIndexFrom = -1;

        private int m_iBarIndexTo = -1;

        public CGanttViewItemInfo(int iBarIndexFrom, int iBarIndexTo)
        {
            m_iBarIndexFrom = iBarIndexFrom;
            m_iBarIndexTo = iBarIndexTo;
        }

        public int BarIndexFrom
        {
            get { return m_iBarIndexFrom; }
            set { m_iBarIndexFrom = value; }
        }

        public int BarIndexTo
        {
            get { return m_iBarIndexTo; }
            set { m_iBarIndexTo = value; }
        }
    }
}
