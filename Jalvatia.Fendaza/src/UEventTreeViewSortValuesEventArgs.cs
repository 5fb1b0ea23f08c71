using System;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Two cell values of Column to compare while sorting. A handler that compares them sets
    /// SortResult (negative, zero or positive) and Handled; otherwise the tree's own order stays.
    /// </summary>
    public class UEventTreeViewSortValuesEventArgs : EventArgs
    {
        private CColumnItem m_cColumn;

        private object m_oValue1;

        private object m_oValue2;

        public UEventTreeViewSortValuesEventArgs(CColumnItem cColumn, object oValue1, object oValue2)
        {
            m_cColumn = cColumn;
            m_oValue1 = oValue1;
            m_oValue2 = oValue2;
        }

        public CColumnItem Column
        {
            get { return m_cColumn; }
        }

        public object Value1
        {
            get { return m_oValue1; }
        }

        public object Value2
        {
            get { return m_oValue2; }
        }

        public int SortResult { get; set; }

        public bool Handled { get; set; }
    }
}
