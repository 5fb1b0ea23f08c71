using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using Jalvatia.Common;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// The row tree of the gantt chart. Besides the rows it keeps the links between bars and the
    /// row height zoom: ZoomIn makes the rows lower (more rows on the page), ZoomOut higher.
    /// </summary>
    public class UCGanttTreeView : UCItemTreeView, IGanttTreeView
    {
        /// <summary>
        /// Row height at zoom ratio 1.
        /// </summary>
        private const int BaseRowHeight = 18;

        /// <summary>
        /// Pixels one ZoomIn or ZoomOut step changes the row height by.
        /// </summary>
        private const int ZoomStep = 2;

        private int m_iDefaultBarHeight = 12;

        private CGanttLinkS m_cLinkS = new CGanttLinkS();

        public event UEventHandlerGanttTreeViewZoomed UEventZoomed;

        public UCGanttTreeView()
        {
        }

        /// <summary>
        /// Height in pixels of the bars drawn in each row.
        /// </summary>
        public int DefaultBarHeight
        {
            get { return m_iDefaultBarHeight; }
            set { m_iDefaultBarHeight = value; }
        }

        public CGanttLinkS LinkS
        {
            get { return m_cLinkS; }
        }

        /// <summary>
        /// The menu belongs to the inner tree list, where the right-click lands.
        /// </summary>
        public new ContextMenuStrip ContextMenuStrip
        {
            get { return base.exTreeView.ContextMenuStrip; }
            set { base.exTreeView.ContextMenuStrip = value; }
        }

        /// <summary>
        /// The top-level rows; an empty array when there are none.
        /// </summary>
        public CGanttItem[] GetListGanttItems()
        {
            int cnt = base.RowS.Count;
            CGanttItem[] gItems = new CGanttItem[cnt];

            for (int i = 0; i < cnt; i++)
            {
                gItems[i] = (CGanttItem)base.RowS[i];
            }

            return gItems;
        }

        public List<CGanttItem> GetListGanttItemsOnlyHasBar()
        {
            return GetListGanttItems().Where(x => x.BarS != null && x.BarS.Count > 0).ToList();
        }

        /// <summary>
        /// The top-level rows, or null when there are none.
        /// </summary>
        public CGanttItem[] GetRootItems()
        {
            if (base.RowS.Count == 0)
            {
                return null;
            }
            return GetListGanttItems();
        }

        /// <summary>
        /// The selected rows, or null when none is selected.
        /// </summary>
        public CGanttItem[] GetSelectedItems()
        {
            List<IRowItem> lstRow = GetSelectedRowList();
            if (lstRow == null || lstRow.Count == 0)
            {
                return null;
            }
            return lstRow.OfType<CGanttItem>().ToArray();
        }

        /// <summary>
        /// Writes each row tag's Program into column 9, where the gantt rows keep it.
        /// </summary>
        public void RefreshProgram()
        {
            base.exTreeView.Nodes.OfType<TreeListNode>()
                .ToList()
                .ForEach(n =>
                {
                    CRowItem ganttItem = n.Tag as CRowItem;
                    CTag tag = ganttItem == null ? null : ganttItem.Data as CTag;
                    if (tag == null) return;

                    ganttItem[9] = tag.Program;
                });
        }

        /// <summary>
        /// Sets the row height; 1 pixel is the least.
        /// </summary>
        public void Zoom(int iRowHeight)
        {
            RowHeight = System.Math.Max(1, iRowHeight);
        }

        /// <summary>
        /// Sets the row height and reports the new up/down ratio with the given left/right ratio.
        /// </summary>
        public void Zoom(int iRowHeight, float nLRRatio)
        {
            Zoom(iRowHeight);
            GenerateZoomedEvent(nLRRatio);
        }

        public void ZoomIn()
        {
            Zoom(RowHeight - ZoomStep);
        }

        public void ZoomOut()
        {
            Zoom(RowHeight + ZoomStep);
        }

        public void ZoomIn(float nLRRatio)
        {
            ZoomIn();
            GenerateZoomedEvent(nLRRatio);
        }

        public void ZoomOut(float nLRRatio)
        {
            ZoomOut();
            GenerateZoomedEvent(nLRRatio);
        }

        protected void GenerateZoomedEvent(float nLRRatio)
        {
            if (UEventZoomed == null)
            {
                return;
            }
            UEventZoomed((float)RowHeight / BaseRowHeight, nLRRatio);
        }
    }
}
