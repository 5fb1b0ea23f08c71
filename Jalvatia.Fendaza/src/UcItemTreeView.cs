/*
 * Wraps a DevExpress TreeList in a user control that serves the IItemTreeView interface, with each
 * node carrying its row item in Tag and each column carrying its column item in Tag. Public
 * methods turn row-item calls into node operations such as focus, selection, reordering and
 * cut-and-paste among siblings. Handlers attached in OnLoad turn TreeList events into the
 * control's own UEvent events. Cut, paste, move and drag operations share m_dictSelectedNodes:
 * CutSelectedNodes or DragDrop fill it, and RestoreCuttingState or the move methods empty it.
 * Header clicks pass through MouseDown, MouseClick, the sorting events and MouseUp, which share
 * several flags to cycle sort direction and to put back a saved row order.
 */
using System;
using System.Collections.Generic;
using Jalvatia.Common;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraTreeList;
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Drawing;
using DevExpress.Utils;
using DevExpress.XtraTreeList.ViewInfo;

namespace Jalvatia.Fendaza
{
    public class UCItemTreeView : DevExpress.XtraEditors.XtraUserControl, IItemTreeView
    {
        #region 멤버변수
        /// <summary>
        /// Wrappers around exTreeView's Columns and Nodes collections, exposed as ColumnS and RowS;
        /// they are created in the constructor once InitializeComponent has built the tree.
        /// </summary>
        protected CColumnItemS m_cColumnS;
        protected CRowItemS m_cRowS;
        /// <summary>
        /// Backing value for IsEditable; SetEditable copies it into the tree's
        /// OptionsBehavior.Editable.
        /// </summary>
        protected bool m_bEditable = true;
        /// <summary>
        /// When false, MouseMove never starts a row drag and DragOver and DragDrop ignore node
        /// payloads.
        /// </summary>
        protected bool m_bDragMoveItem = true;
        /// <summary>
        /// KeyDown sets this when Shift or Control goes down and KeyUp clears it when that key is
        /// released; outside code reads it through BPressedModifier.
        /// </summary>
        private bool m_bPressedModifier;
        public List<TreeListNode> lstTreeNodes = new List<TreeListNode>();
        /// <summary>
        /// Header column recorded by the last qualifying MouseClick; StartSorting compares its
        /// SortOrder with m_emPreSortMode, and the two are always set together.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_treeClickColumn;
        /// <summary>
        /// Becomes true once EndSorting has taken a snapshot of the row order outside a header
        /// press, so later sorts reuse that snapshot; header MouseUp clears it, and so does a
        /// completed restore.
        /// </summary>
        private bool m_bPerformClearSort = false;
        /// <summary>
        /// Direction the last header click applied. MouseClick moves it from None or Descending to
        /// Ascending and from Ascending to Descending, and sets it back to None when a different
        /// caption is clicked.
        /// </summary>
        private EMPreviousSortMode m_emPreSortMode = EMPreviousSortMode.None;
        /// <summary>
        /// Raised by StartSorting when the clicked column's actual SortOrder no longer matches
        /// m_emPreSortMode; EndSorting then clears sorting and puts the nodes back in the order
        /// held in m_arrNodes.
        /// </summary>
        private bool m_bRecallStartSorting = false;
        /// <summary>
        /// Nodes gathered for a cut, a move or a drag, keyed by each node's index among its
        /// siblings, so only the first node met for a given index is kept. The dictionary is
        /// rebuilt in key order after filling, so later loops visit the nodes top to bottom.
        /// </summary>
        Dictionary<int, TreeListNode> m_dictSelectedNodes = new Dictionary<int, TreeListNode>();
        /// <summary>
        /// Snapshot from SaveVisibleNodeIndex in which array position equals visible index;
        /// EndSorting sets it back to null after it restores the order.
        /// </summary>
        private TreeListNode[] m_arrNodes;
        /// <summary>
        /// Captions of the two most recent header clicks; slot 0 holds the older one and slot 1 the
        /// newer.
        /// </summary>
        private string[] m_arrTmpHeader = new string[2] { "", "" };
        /// <summary>
        /// True from a MouseDown on a header or header edge until the next MouseUp. While it is
        /// set, StartSorting takes a snapshot and CompareNodeValues skips the custom comparison
        /// event.
        /// </summary>
        private bool m_bClickColumn = false;
        /// <summary>
        /// Top visible index recorded on a header MouseDown; EndSorting writes it back so a sort
        /// leaves the scroll position where it was.
        /// </summary>
        int m_iTopvisibleIndex;
        /// <summary>
        /// Point of the last header MouseDown, (-1,-1) before any. MouseClick acts only when the
        /// release lands on exactly this point, so a press that moves along the header does not
        /// change sort mode.
        /// </summary>
        private Point m_ptMouseDown = new Point(-1, -1);
        private System.ComponentModel.IContainer components = null;
        protected DevExpress.XtraTreeList.TreeList exTreeView;
        #endregion
        #region properties
        private bool m_bInit;
        /// <summary>
        /// While false, CellValueChanged raises no UEventCellValueChagned, so the owner can fill
        /// cells without triggering change notifications and then set this to true.
        /// </summary>
        public bool Loaded
        {
            get { return m_bInit; }
            set { m_bInit = value; }
        }
        #endregion
        #region TreeView
        /// <summary>
        /// InitializeComponent must run first, because both wrappers take collections from the tree
        /// it creates; the event handlers are attached later, in OnLoad.
        /// </summary>
        public UCItemTreeView()
        {
            InitializeComponent();
            m_cColumnS = new CColumnItemS(exTreeView.Columns);
            m_cRowS = new CRowItemS(exTreeView.Nodes);
            // Multi선택 가능되도록 강제설정.
            exTreeView.OptionsSelection.MultiSelect = true;
        }
        /// <summary>
        /// The setter goes through SetEditable, so the field and the tree option change together.
        /// </summary>
        public bool IsEditable { get { return m_bEditable; } set { SetEditable(value); } }
        public bool AllowDragMoveItem { get { return m_bDragMoveItem; } set { m_bDragMoveItem = value; } }
        public System.Drawing.Font Font { get { return exTreeView.Font; } set { exTreeView.Font = value; } }
        public IColumnItemS ColumnS { get { return m_cColumnS; } }
        public IRowItemS RowS { get { return m_cRowS; } }
        public IColumnItem FocusedColumn { get { return this.GetFocusedColumn(); } }
        /// <summary>
        /// The setter replaces the whole selection with the row's node before focusing it; see
        /// SetFocusedRow.
        /// </summary>
        public IRowItem FocusedRow { get { return this.GetFocusedRow(); } set { this.SetFocusedRow(value); } }
        /// <summary>
        /// The getter reads by visible index, but the setter positions by the node's index among
        /// its siblings; see SetFirstVsibleRow.
        /// </summary>
        public IRowItem FirstVisibleRow { get { return this.GetFirstVisibleRow(); } set { this.SetFirstVsibleRow(value); } }
        public int ColumnHeight { get { return exTreeView.ColumnPanelRowHeight; } set { exTreeView.ColumnPanelRowHeight = value; } }
        public int RowHeight { get { return exTreeView.RowHeight; } set { exTreeView.RowHeight = value; } }
        public bool ShowCheckBox { get { return exTreeView.OptionsView.ShowCheckBoxes; } set { exTreeView.OptionsView.ShowCheckBoxes = value; } }
        public bool ShowAutoFilter { get { return exTreeView.OptionsView.ShowAutoFilterRow; } set { exTreeView.OptionsView.ShowAutoFilterRow = value; } }
        public bool IsRowMovable { get { return exTreeView.AllowDrop; } set { exTreeView.AllowDrop = value; } }
        /// <summary>
        /// The getter is true only for Always, so any other visibility mode reads as false; the
        /// setter picks only between Always and Never.
        /// </summary>
        public bool ShowHScrollbar
        {
            get { return (exTreeView.HorzScrollVisibility == DevExpress.XtraTreeList.ScrollVisibility.Always); }
            set { if (value) exTreeView.HorzScrollVisibility = DevExpress.XtraTreeList.ScrollVisibility.Always; else exTreeView.HorzScrollVisibility = DevExpress.XtraTreeList.ScrollVisibility.Never; }
        }
        public int FirstVisibleRowIndex { get { return exTreeView.TopVisibleNodeIndex; } set { exTreeView.TopVisibleNodeIndex = value; } }
        public int TotalVisibleRowCount { get { return exTreeView.VisibleNodesCount; } }
        /// <summary>
        /// Counts only the rows currently laid out on screen, not all visible nodes; gives 0 before
        /// the view info exists.
        /// </summary>
        public int VisibleRowCountOnPage { get { return this.GetVisibleRowCountOnPage(); } }
        public RepositoryItemCollection RepositoryItems { get { return this.exTreeView.RepositoryItems; } }
        public DevExpress.XtraTreeList.TreeList Tree { get { return exTreeView; } }
        public bool ShowFilterEditorPanel { get { return GetFilterEditorPanelVisible(); } set { SetFilterEditorPanelVisible(value); } }
        public bool BPressedModifier { get { return m_bPressedModifier; } set { m_bPressedModifier = value; } }
        #endregion
        #region methods
        /// <summary>
        /// Empty body; calling it changes nothing.
        /// </summary>
        public void SetTextLanguage()
        {

        }
        /// <summary>
        /// Copies each top-level node's CTag.Comment into the cell at column index 2. Nodes is the
        /// first level only, so child nodes are not refreshed, and returning from the lambda skips
        /// nodes whose data is not a CTag, much like continue.
        /// </summary>
        public void RefreshDesc()
        {
            this.exTreeView.Nodes.OfType<TreeListNode>().ToList().ForEach(n => {
                CTag t_tag = (n.Tag as CRowItem).Data as CTag;
                if(t_tag == null)
                    return;
                n.SetValue(2, t_tag.Comment);
            });
        }

        /// <summary>
        /// Same pattern as RefreshDesc, but copies CTag.Remark into column index 5 for top-level
        /// nodes only.
        /// </summary>
        public void RefreshRemark()
        {
            this.exTreeView.Nodes.OfType<TreeListNode>().ToList().ForEach(n => {
                CTag t_tag = (n.Tag as CRowItem).Data as CTag;
                if (t_tag == null)
                    return;
                n.SetValue(5, t_tag.Remark);
            });
        }

        /// <summary>
        /// Same pattern as RefreshDesc, but the comment goes to column index 3.
        /// </summary>
        public void RefreshDescMultiLogicChart()
        {
            this.exTreeView.Nodes.OfType<TreeListNode>().ToList().ForEach(n => {
                CTag t_tag = (n.Tag as CRowItem).Data as CTag;
                if (t_tag == null)
                    return;
                n.SetValue(3, t_tag.Comment);
            });
        }
        public void RefreshView()
        {
            exTreeView.Refresh();
        }
        /// <summary>
        /// Calls must pair with EndUpdate; the tree does not redraw until the matching EndUpdate
        /// runs.
        /// </summary>
        public void BeginUpdate()
        {
            exTreeView.BeginUpdate();
        }
        public void EndUpdate()
        {
            exTreeView.EndUpdate();

        }
        /// <summary>
        /// Reports failure as false instead of throwing: the exception's Data is cleared and
        /// nothing else about the error is kept.
        /// </summary>
        public bool ExportToExcel(string sFilePath)
        {
            bool bRslt = false;
            try
            {
                this.exTreeView.ExportToXls(sFilePath);
                bRslt = true;
            }
            catch (Exception e)
            {
                e.Data.Clear();
            }
            return bRslt;
        }
        /// <summary>
        /// Gives the row item stored in the node's Tag, or null when the tree has no node at that
        /// visible index.
        /// </summary>
        public IRowItem GetRowByVisibleIndex(int iIndex)
        {
            TreeListNode node = exTreeView.GetNodeByVisibleIndex(iIndex);
            if (node != null)
                return (IRowItem)node.Tag;
            return null;
        }
        /// <summary>
        /// Gives -1 for a null row; otherwise gives the tree's visible index for the row's node,
        /// which other code here treats as negative for nodes that are not shown.
        /// </summary>
        public int GetVisibleRowIndex(IRowItem cRow)
        {
            if (cRow != null)
                return exTreeView.GetVisibleIndexByNode((cRow as CRowItem).ExNode);
            return -1;
        }
        /// <summary>
        /// Gathers the Tag row items of the selected nodes in selection order and skips nodes with
        /// no Tag; returns null only when the tree has no Selection object.
        /// </summary>
        public List<IRowItem> GetSelectedRowList()
        {
            TreeListMultiSelection selections = this.exTreeView.Selection;
            if (selections == null)
                return null;

            List<IRowItem> rows = new List<IRowItem>();
            for (int i = 0; i < selections.Count; i++)
            {
                TreeListNode tlNode = selections[i];
                if(tlNode.Tag != null)
                    rows.Add((IRowItem)tlNode.Tag);
            }

            return rows;
        }
        /// <summary>
        /// Includes only rows that have layout info, meaning rows drawn in the current viewport, in
        /// display order.
        /// </summary>
        public List<IRowItem> GetVisibleRowList()
        {
            List<IRowItem> rows = new List<IRowItem>();
            foreach (RowInfo rowinfo in exTreeView.ViewInfo.RowsInfo.Rows)
            {
                if (rowinfo.Node.Tag != null)
                    rows.Add((IRowItem)rowinfo.Node.Tag);
            }
            return rows;
        }
        /// <summary>
        /// Moves each row up one place among its siblings. nOffset counts rows already packed at
        /// the top so they do not swap with each other. Example with list indexes 0, 1, 3: 0 equals
        /// offset 0, so offset becomes 1; 1 equals 1, so offset becomes 2; 3 differs from 2, so
        /// that row moves to 2. The packing check works only when lstRow is in top-to-bottom order.
        /// </summary>
        public void MoveRowsUp(List<IRowItem> lstRow)
        {
            this.exTreeView.BeginUpdate();
            int nOffset = 0;
            for (int i = 0; i < lstRow.Count; i++)
            {
                TreeListNode node = (lstRow[i] as CRowItem).ExNode;
                int iIndex = exTreeView.GetNodeIndex(node);
                if (iIndex != nOffset)
                    exTreeView.SetNodeIndex(node, iIndex - 1);
                else
                    nOffset++;
            }
            this.exTreeView.EndUpdate();
        }
        /// <summary>
        /// Moves each row down one place unless it is already last among its siblings. Rows are
        /// handled one at a time in list order, with no block tracking as in MoveRowsUp.
        /// </summary>
        public void MoveRowsDown(List<IRowItem> lstRow)
        {
            this.exTreeView.BeginUpdate();
            for (int i = 0; i < lstRow.Count; i++)
            {
                TreeListNode node = (lstRow[i] as CRowItem).ExNode;
                int iIndex = exTreeView.GetNodeIndex(node);
                // The last index is taken from the parent's children, or from the root collection
                // for a top-level node.
                int lastIndex = node.ParentNode != null ? node.ParentNode.Nodes.Count - 1 : exTreeView.Nodes.Count - 1;
                if (iIndex != lastIndex)
                    exTreeView.SetNodeIndex(node, iIndex + 1);
            }
            this.exTreeView.EndUpdate();
        }
        /// <summary>
        /// Returns the concrete CRowItem from the focused node's Tag; the FocusedRow property
        /// returns this as IRowItem.
        /// </summary>
        public CRowItem GetFocusedRow()
        {
            TreeListNode node = exTreeView.FocusedNode;
            if (node != null)
                return (CRowItem)node.Tag;
            return null;
        }
        /// <summary>
        /// The selection is always reduced to this row's node, but the focus call is skipped when
        /// the node is already focused, so FocusedNodeChanged is not raised again.
        /// </summary>
        public void SetFocusedRow(IRowItem cRow)
        {
            if (cRow == null)
                return;
            this.exTreeView.Selection.Clear();
            this.exTreeView.Selection.Add((cRow as CRowItem).ExNode);

            if (exTreeView.FocusedNode == (cRow as CRowItem).ExNode)
                return;

            exTreeView.SetFocusedNode((cRow as CRowItem).ExNode);
        }
        public void ExpandAll()
        {
            exTreeView.ExpandAll();
        }
        public void CollapseAll()
        {
            exTreeView.CollapseAll();
        }
        /// <summary>
        /// Hit-tests at a fixed x of 10 so only the vertical position matters. Gives null when no
        /// node is at that height, for example on the header or on empty space below the last row.
        /// </summary>
        public IRowItem CalcRow(int nPosY)
        {
            CRowItem cRow = null;
            TreeListNode node = exTreeView.CalcHitInfo(new Point(10, nPosY)).Node;
            if (node != null)
                cRow = (CRowItem)node.Tag;
            return cRow;
        }
        /// <summary>
        /// Assumes each row takes RowHeight plus one pixel of grid line. Example: RowHeight 18,
        /// first visible index 5, row at visible index 8 gives (8-5)*19 = 57. Rows above the top
        /// give negative multiples of 19; a null or hidden row gives -1.
        /// </summary>
        public float CalcPosY(IRowItem cRow)
        {
            if (cRow == null)
                return -1;

            int nFirstRowIndex = this.FirstVisibleRowIndex;
            int nIndex = this.GetVisibleRowIndex(cRow);
            if (nIndex != -1)
                return (nIndex - nFirstRowIndex) * (this.RowHeight + 1);

            return -1;
        }
        /// <summary>
        /// Steps grid-line positions one call at a time: index 0 gives 0, and each later index adds
        /// RowHeight+1 to the previous result (0, 19, 38 for RowHeight 18). Returns -1 once the
        /// index passes the view's visible row count.
        /// </summary>
        public float GetNextGridLinePosY(int iGridIndex, float nPrevPosY)
        {
            if (iGridIndex > exTreeView.ViewInfo.VisibleRowCount)
                return -1;
            if (iGridIndex == 0)
                return 0;
            return nPrevPosY + (this.RowHeight + 1);
        }
        /// <summary>
        /// Same stepping as GetNextGridLinePosY, but the cut-off is
        /// CCaptureDrawPropertyHelper.CurrentNodeCount, so the number of lines follows that
        /// helper's count rather than the rows on screen.
        /// </summary>
        public float GetNextGridLinePosYForCapture(int iGridIndex, float nPrevPosY)
        {
            if (iGridIndex > CCaptureDrawPropertyHelper.CurrentNodeCount)
                return -1;
            if (iGridIndex == 0)
                return 0;
            return nPrevPosY + (this.RowHeight + 1);
        }
        /// <summary>
        /// Searches only the top-level nodes and removes the first whose Tag is the same instance
        /// as cItem, by reference comparison; a null cItem does nothing.
        /// </summary>
        public void RemoveNode(CSeriesItem cItem)
        {
            if (cItem == null)
                return;

            for (int i = 0; i < exTreeView.Nodes.Count; i++)
            {
                if ((CSeriesItem)exTreeView.Nodes[i].Tag == cItem)
                {
                    exTreeView.Nodes.Remove(exTreeView.Nodes[i]);
                    break;
                }
            }
        }
        public void ClearNodes()
        {
            exTreeView.ClearNodes();
        }
        public void DeleteSelectedNodes()
        {
            exTreeView.DeleteSelectedNodes();
        }
        
        /// <summary>
        /// Undoes any earlier cut first, which also empties the dictionary, then gathers the
        /// selection. A node is skipped when its sibling index, or its parent's sibling index, is
        /// already a key, so a child is not gathered separately from a parent collected before it.
        /// Because the check sees only keys already added, the result depends on selection order.
        /// </summary>
        public void CutSelectedNodes()
        {
            RestoreCuttingState();
            for (int i = 0; i < exTreeView.Selection.Count; i++)
            {
                int iNodeIndex = exTreeView.GetNodeIndex(exTreeView.Selection[i]);
                if (!m_dictSelectedNodes.Keys.Contains(iNodeIndex)
                    && !m_dictSelectedNodes.Keys.Contains(exTreeView.GetNodeIndex(exTreeView.Selection[i].ParentNode)))
                    m_dictSelectedNodes.Add(iNodeIndex, exTreeView.Selection[i]);
            }
            // Rebuilds the dictionary in ascending key order; the loop below and the move methods
            // then enumerate Values top to bottom.
            m_dictSelectedNodes = m_dictSelectedNodes.OrderBy(k => k.Key).ToDictionary(keyItem => keyItem.Key, valueItem => valueItem.Value);
            foreach (TreeListNode node in m_dictSelectedNodes.Values)
            {
                CGanttItem item = node.Tag as CGanttItem;
                // Only CGanttItem rows whose data is exactly of type CTag are marked; the mark
                // also goes down through their descendants.
                if (item != null && item.Data != null && item.Data.GetType() == typeof(CTag))
                {
                    ((CTag)item.Data).IsCutting = true;
                    SetChildCuttingProperty(node, true);
                }
                
            }
        }
        /// <summary>
        /// Sets IsCutting recursively on every descendant whose data is exactly CTag; descent stops
        /// on a branch at the first child with other data. Each child's Tag is expected to be a
        /// CGanttItem with non-null Data.
        /// </summary>
        private void SetChildCuttingProperty(TreeListNode tlParentNode, bool bIsCutting)
        {
            if (!tlParentNode.HasChildren)
                return;
            foreach (TreeListNode tlChildeNode in tlParentNode.Nodes)
            {
                CGanttItem item = tlChildeNode.Tag as CGanttItem;
                if (item.Data.GetType() == typeof(CTag))
                {
                    ((CTag)item.Data).IsCutting = bIsCutting;
                    SetChildCuttingProperty(tlChildeNode, bIsCutting);
                }
            }
        }
        public void DeleteNode(TreeListNode trNode)
        {
            exTreeView.DeleteNode(trNode);
        }

        /// <summary>
        /// Moves each gathered node under the focused node's parent and places it by the focused
        /// node's sibling index, which is read once before any move. Nodes found at or after that
        /// index go to consecutive slots; a node found before it goes to that index. Example: with
        /// focused index 2 and both gathered nodes ending at or after 2, they are set to 2 and 3 in
        /// dictionary order. FocusedNode must not be null.
        /// </summary>
        public void PasteSelectedNodes()
        {
            int iFocusedNode = exTreeView.GetNodeIndex(exTreeView.FocusedNode);
            int iCount = 0;
            foreach (TreeListNode node in m_dictSelectedNodes.Values)
            {
                exTreeView.MoveNode(node, exTreeView.FocusedNode.ParentNode);
                if (iFocusedNode <= exTreeView.GetNodeIndex(node))
                {
                    exTreeView.SetNodeIndex(node, iFocusedNode + iCount);
                    ++iCount;
                }
                else if (iFocusedNode > exTreeView.GetNodeIndex(node))
                    exTreeView.SetNodeIndex(node, iFocusedNode);
            }
            // Clears the cut marks and empties the dictionary, so a second paste moves nothing.
            RestoreCuttingState();
        }

        /// <summary>
        /// Clears IsCutting on every gathered node and its descendants, matching tags by exact type
        /// CGanttItem or CSeriesItem, then empties the dictionary. Does nothing when no nodes are
        /// gathered.
        /// </summary>
        public void RestoreCuttingState()
        {
            if (m_dictSelectedNodes == null || m_dictSelectedNodes.Count <= 0)
                return;

            foreach (TreeListNode node in m_dictSelectedNodes.Values)
            {
                if (node.Tag.GetType() == typeof(CGanttItem))
                {
                    CGanttItem item = node.Tag as CGanttItem;
                    if (item.Data != null && item.Data.GetType() == typeof(CTag))
                    {
                        /// 이 시점에 프로퍼티링 Cutting은 이미 Reset된 상태이므로 따로 체크해주지 않음.
                        ((CTag)item.Data).IsCutting = false;
                        SetChildCuttingProperty(node, false);
                    }
                }
                else if (node.Tag.GetType() == typeof(CSeriesItem))
                {
                    CSeriesItem item = node.Tag as CSeriesItem;
                    if (item.Data.GetType() == typeof(CTag))
                    {
                        ((CTag)item.Data).IsCutting = false;
                        SetChildCuttingProperty(node, false);
                    }
                }
                
            }
            m_dictSelectedNodes.Clear();
        }

        /// <summary>
        /// Gathers the selection through CutSelectedNodes, then sets the nodes to sibling indexes
        /// 0, 1, 2 and so on in their original top-to-bottom order, so the block keeps its relative
        /// order at the top of each node's own parent. Each moved node is made visible and its own
        /// IsCutting is cleared; the dictionary and the tree selection are then emptied directly,
        /// without calling RestoreCuttingState.
        /// </summary>
        public void MoveMostUpper()
        {
            this.CutSelectedNodes();
            int iCount = 0;
            foreach (TreeListNode node in m_dictSelectedNodes.Values)
            {
                this.exTreeView.SetNodeIndex(node, iCount);
                node.Visible = true; 
                ++iCount;
                if (node.Tag != null)
                {
                    CTag t_tag = (node.Tag as CRowItem).Data as CTag;
                    if (t_tag != null)
                    {
                        if (t_tag.IsCutting)
                            t_tag.IsCutting = false;
                    }
                }
            }
            m_dictSelectedNodes.Clear();
            exTreeView.Selection.Clear();
        }
        /// <summary>
        /// The target index is VisibleNodesCount, read before the cut, and every node is sent to
        /// that same index in ascending original order, so each later node lands after the earlier
        /// ones. As in MoveMostUpper, only each moved node's own IsCutting is cleared before the
        /// dictionary and selection are emptied.
        /// </summary>
        public void MoveMostLower()
        {
            
            int iMoveIdx = this.exTreeView.VisibleNodesCount;
            this.CutSelectedNodes();
            foreach (TreeListNode node in m_dictSelectedNodes.Values)
            {
                this.exTreeView.SetNodeIndex(node, iMoveIdx);
                node.Visible = true;
                if (node.Tag != null)
                {
                    CTag t_tag = (node.Tag as CRowItem).Data as CTag;
                    if (t_tag != null)
                    {
                        if (t_tag.IsCutting)
                            t_tag.IsCutting = false;
                    }
                }
            }
            this.m_dictSelectedNodes.Clear();
            this.exTreeView.Selection.Clear();
        }
        /// <summary>
        /// Same placement rule as PasteSelectedNodes, but within each node's current parent (no
        /// MoveNode) and with iMoveIdx - 1 as the slot. Example: iMoveIdx 5 with gathered nodes at
        /// 7 and 8 sends the first to 4 and the second to 5. Every gathered node must carry CTag
        /// data, because the cut mark is cleared through a direct cast.
        /// </summary>
        public void MoveDefineNode(int iMoveIdx)
        {
            this.CutSelectedNodes();
            int iCount = 0;
            foreach (TreeListNode node in m_dictSelectedNodes.Values)
            {
                if (iMoveIdx <= this.exTreeView.GetNodeIndex(node))
                {
                    this.exTreeView.SetNodeIndex(node, iMoveIdx + iCount - 1);
                    ++iCount;
                }
                else if (iMoveIdx > this.exTreeView.GetNodeIndex(node))
                    this.exTreeView.SetNodeIndex(node, iMoveIdx - 1);
                ((CTag)((CRowItem)(node.Tag)).Data).IsCutting = false;
            }

            m_dictSelectedNodes.Clear();
            this.exTreeView.Selection.Clear();
        }
        /// <summary>
        /// Takes nodes by visible index from iStartNodeIdx through iEndNodeIdx inclusive, skipping
        /// indexes with no node, and places them among their siblings by iTaggetIdx with no -1
        /// offset. Example: target 1 with nodes at sibling indexes 4 and 5 puts them at 1 and 2.
        /// This overload neither uses m_dictSelectedNodes nor touches IsCutting.
        /// </summary>
        public void MoveDefineNode(int iStartNodeIdx, int iEndNodeIdx, int iTaggetIdx)
        {
            var t_lstTreeListNode = new List<TreeListNode>();
            for (int i = iStartNodeIdx; i < iEndNodeIdx + 1; i++)
            {
                TreeListNode node = this.exTreeView.GetNodeByVisibleIndex(i);
                if (node != null)
                    t_lstTreeListNode.Add(node);
            }
            if (t_lstTreeListNode.Count <= 0)
                return;
            int iCount = 0;
            foreach (TreeListNode node in t_lstTreeListNode)
            {
                if (iTaggetIdx <= this.exTreeView.GetNodeIndex(node))
                {
                    this.exTreeView.SetNodeIndex(node, iTaggetIdx + iCount);
                    ++iCount;
                }
                else if (iTaggetIdx > this.exTreeView.GetNodeIndex(node))
                    this.exTreeView.SetNodeIndex(node, iTaggetIdx);
                node.Visible = true;
            }
            this.exTreeView.Selection.Clear();
        }
        
        /// <summary>
        /// Fills m_arrNodes so that position i holds the node shown at visible index i, skipping
        /// nodes that are not shown, and writes that index into each node's "Hidden" field. The
        /// array is sized to VisibleNodesCount, so every non-negative visible index has a slot.
        /// </summary>
        private void SaveVisibleNodeIndex()
        {
            List<TreeListNode> lstVisualNodes = exTreeView.GetNodeList();
            m_arrNodes = new TreeListNode[exTreeView.VisibleNodesCount];
            for (int i = 0; i < lstVisualNodes.Count; i++)
            {
                TreeListNode node = lstVisualNodes[i];
                int visualOrder = exTreeView.GetVisibleIndexByNode(node);
                if (visualOrder < 0)
                    continue;
                m_arrNodes[visualOrder] = node;
                node.SetValue("Hidden", visualOrder);
            }
        }
        /// <summary>
        /// The option change is wrapped in BeginInit and EndInit.
        /// </summary>
        protected void SetEditable(bool bValue)
        {
            m_bEditable = bValue;
            this.exTreeView.BeginInit();
            exTreeView.OptionsBehavior.Editable = m_bEditable;
            this.exTreeView.EndInit();
        }
        /// <summary>
        /// Gives null when the tree reports a negative top index.
        /// </summary>
        protected CRowItem GetFirstVisibleRow()
        {
            int iIndex = exTreeView.TopVisibleNodeIndex;
            if (iIndex >= 0)
                return (CRowItem)GetRowByVisibleIndex(iIndex);
            return null;
        }
        /// <summary>
        /// Assigns the node's index among its siblings, as GetNodeIndex returns it, to
        /// TopVisibleNodeIndex; a null row or a negative index leaves the view unchanged.
        /// </summary>
        protected void SetFirstVsibleRow(IRowItem cRow)
        {
            if (cRow == null)
                return;
            int iIndex = exTreeView.GetNodeIndex((cRow as CRowItem).ExNode);
            if (iIndex < 0)
                return;
            exTreeView.TopVisibleNodeIndex = iIndex;
        }
        /// <summary>
        /// Gives the column item from the focused column's Tag, or null when no column has focus.
        /// </summary>
        protected CColumnItem GetFocusedColumn()
        {
            TreeListColumn column = exTreeView.FocusedColumn;
            if (column != null)
                return (CColumnItem)column.Tag;
            return null;
        }
        /// <summary>
        /// Gives 0 until the tree has built its view info and row layout.
        /// </summary>
        protected int GetVisibleRowCountOnPage()
        {
            if (this.exTreeView.ViewInfo == null) return 0;
            RowsInfo info = this.exTreeView.ViewInfo.RowsInfo;
            if (info != null && info.Rows != null) return info.Rows.Count;
            return 0;
        }
        /// <summary>
        /// The panel counts as visible in any mode other than Never; the setter uses only Default
        /// and Never.
        /// </summary>
        protected bool GetFilterEditorPanelVisible()
        {
            return this.exTreeView.OptionsView.ShowFilterPanelMode != ShowFilterPanelMode.Never;
        }
        protected void SetFilterEditorPanelVisible(bool bValue)
        {
            if (bValue)
                exTreeView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Default;
            else
                exTreeView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
        }
        /// <summary>
        /// Hit-tests the current mouse position. Within 2 pixels of the hit row's top or bottom
        /// edge the result is Link. Elsewhere it is Move only for a different node with the same
        /// parent, and None otherwise. Example: a row spanning y 38 to 57 gives Link at y 39 and
        /// Move or None at y 48.
        /// </summary>
        private DragDropEffects GetDragDropEffect(TreeList tl, TreeListNode dragNode)
        {
            Point pt = tl.PointToClient(System.Windows.Forms.Control.MousePosition);
            TreeListHitInfo hitInfo = tl.CalcHitInfo(pt);
            TreeListNode dropNode = hitInfo.Node;
            if (Math.Abs(hitInfo.Bounds.Top - pt.Y) > 2 &&
                Math.Abs(hitInfo.Bounds.Bottom - pt.Y) > 2)
            {
                if (dragNode != null && dropNode != null && dragNode != dropNode && dragNode.ParentNode == dropNode.ParentNode)
                    return DragDropEffects.Move;
                else
                    return DragDropEffects.None;
            }
            else
                return DragDropEffects.Link;

        }
        /// <summary>
        /// Puts each level back in CRowItemComparer order by writing sibling indexes 0, 1, 2 and so
        /// on, then recurses into every node's children; a null or empty level ends that branch.
        /// Every node's Tag must be a CRowItem.
        /// </summary>
        private void ClearSorting(TreeListNodes cNodeS)
        {
            if (cNodeS == null || cNodeS.Count == 0)
                return;

            List<CRowItem> lstData = new List<CRowItem>();
            for (int i = 0; i < cNodeS.Count; i++)
                lstData.Add((CRowItem)cNodeS[i].Tag);
            lstData.Sort(new CRowItemComparer());
            for (int i = 0; i < lstData.Count; i++)
                this.exTreeView.SetNodeIndex(lstData[i].ExNode, i);
            lstData.Clear();

            for (int i = 0; i < cNodeS.Count; i++)
                ClearSorting(cNodeS[i].Nodes);
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Runs on each OnLoad and attaches handlers with +=, so every call adds another
        /// subscription to each event.
        /// </summary>
        protected void AddManualTreeEvent()
        {
            exTreeView.LayoutUpdated += new EventHandler(exTreeView_LayoutUpdated);
            exTreeView.TopVisibleNodeIndexChanged += new EventHandler(exTreeView_TopVisibleNodeIndexChanged);
            exTreeView.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(exTreeView_FocusedNodeChanged);
            exTreeView.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(exTreeView_CellValueChanged);
            exTreeView.CellValueChanging += new CellValueChangedEventHandler(exTreeView_CellValueChanging);
            exTreeView.Paint += new PaintEventHandler(exTreeView_Paint);
            exTreeView.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(exTreeView_AfterCheckNode);
            exTreeView.AfterExpand += new NodeEventHandler(exTreeView_AfterExpand);
            exTreeView.AfterCollapse += new NodeEventHandler(exTreeView_AfterCollapse);
            exTreeView.StartSorting += new System.EventHandler(exTreeView_StartSorting);
            exTreeView.EndSorting += new EventHandler(exTreeView_EndSorting);
            exTreeView.CompareNodeValues += new CompareNodeValuesEventHandler(exTreeView_CompareNodeValues);
            exTreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(exTreeView_MouseMove);
            exTreeView.DragOver += new DragEventHandler(exTreeView_DragOver);
            exTreeView.DragDrop += new DragEventHandler(exTreeView_DragDrop);
            exTreeView.PopupMenuShowing += new PopupMenuShowingEventHandler(exTreeView_PopupMenuShowing);
            exTreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(exTreeView_MouseDoubleClick);
            exTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(exTreeView_KeyDown);
            exTreeView.KeyUp += new System.Windows.Forms.KeyEventHandler(exTreeView_KeyUp);
            exTreeView.ShownEditor += new EventHandler(exTreeView_ShownEditor);
            exTreeView.HiddenEditor += new EventHandler(exTreeView_HiddenEditor);
            exTreeView.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(exTreeView_CustomDrawNodeCell);
            exTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(exTreeView_MouseDown);
            exTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(exTreeView_MouseUp);
            exTreeView.DragEnter += new DragEventHandler(exTreeView_DragEnter);
            exTreeView.MouseClick += new System.Windows.Forms.MouseEventHandler(exTreeView_MouseClick);
            // A second PopupMenuShowing handler ends any header-press state begun by MouseDown, as
            // MouseUp would, whenever a menu opens.
            exTreeView.PopupMenuShowing += new PopupMenuShowingEventHandler(exTreeView_ResetHeaderClickOnMenu);
            exTreeView.DragObjectStart += new DragObjectStartEventHandler(ExTreeView_DragObjectStart);
            exTreeView.OptionsBehavior.Editable = true;
        }

        /// <summary>
        /// Detaches the handlers that AddManualTreeEvent attached. A newly built delegate removes
        /// the earlier one because delegates compare equal by target and method. A garbage
        /// collection is then forced before the base call.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            this.exTreeView.LayoutUpdated -= new EventHandler(exTreeView_LayoutUpdated);
            this.exTreeView.TopVisibleNodeIndexChanged -= new EventHandler(exTreeView_TopVisibleNodeIndexChanged);
            this.exTreeView.FocusedNodeChanged -= new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(exTreeView_FocusedNodeChanged);
            this.exTreeView.CellValueChanged -= new CellValueChangedEventHandler(this.exTreeView_CellValueChanged);
            exTreeView.CellValueChanging -= new CellValueChangedEventHandler(exTreeView_CellValueChanging);
            this.exTreeView.Paint -= new System.Windows.Forms.PaintEventHandler(exTreeView_Paint);
            this.exTreeView.AfterCheckNode -= new DevExpress.XtraTreeList.NodeEventHandler(exTreeView_AfterCheckNode);
            this.exTreeView.AfterExpand -= new DevExpress.XtraTreeList.NodeEventHandler(exTreeView_AfterExpand);
            this.exTreeView.AfterCollapse -= new DevExpress.XtraTreeList.NodeEventHandler(exTreeView_AfterCollapse);
            this.exTreeView.StartSorting -= new System.EventHandler(exTreeView_StartSorting);
            this.exTreeView.EndSorting -= new EventHandler(exTreeView_EndSorting);
            this.exTreeView.CompareNodeValues -= new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(exTreeView_CompareNodeValues);
            this.exTreeView.MouseMove -= new System.Windows.Forms.MouseEventHandler(exTreeView_MouseMove);
            this.exTreeView.DragOver -= new System.Windows.Forms.DragEventHandler(exTreeView_DragOver);
            this.exTreeView.DragDrop -= new System.Windows.Forms.DragEventHandler(exTreeView_DragDrop);
            this.exTreeView.PopupMenuShowing -= new PopupMenuShowingEventHandler(exTreeView_PopupMenuShowing);
            this.exTreeView.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(exTreeView_MouseDoubleClick);
            this.exTreeView.KeyDown -= new System.Windows.Forms.KeyEventHandler(exTreeView_KeyDown);
            this.exTreeView.KeyUp -= new System.Windows.Forms.KeyEventHandler(exTreeView_KeyUp);
            this.exTreeView.ShownEditor -= new EventHandler(exTreeView_ShownEditor);
            this.exTreeView.HiddenEditor -= new EventHandler(exTreeView_HiddenEditor);
            this.exTreeView.CustomDrawNodeCell -= new CustomDrawNodeCellEventHandler(exTreeView_CustomDrawNodeCell);
            exTreeView.MouseDown -= new System.Windows.Forms.MouseEventHandler(exTreeView_MouseDown);
            exTreeView.MouseUp -= new System.Windows.Forms.MouseEventHandler(exTreeView_MouseUp);
            exTreeView.DragEnter -= new DragEventHandler(exTreeView_DragEnter);
            exTreeView.MouseClick -= new System.Windows.Forms.MouseEventHandler(exTreeView_MouseClick);
            this.exTreeView.PopupMenuShowing -= new PopupMenuShowingEventHandler(exTreeView_ResetHeaderClickOnMenu);
            this.exTreeView.DragObjectStart -= new DragObjectStartEventHandler(ExTreeView_DragObjectStart);
            GC.Collect();
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// Detaches only a subset: the layout, top-row, focus, cell, paint, check, expand,
        /// collapse, sorting and DragEnter handlers. Mouse, drag, key, editor, custom-draw and menu
        /// handlers stay attached.
        /// </summary>
        protected void RemoveManualTreeEvent()
        {
            exTreeView.LayoutUpdated -= new EventHandler(exTreeView_LayoutUpdated);
            exTreeView.TopVisibleNodeIndexChanged -= new EventHandler(exTreeView_TopVisibleNodeIndexChanged);
            exTreeView.FocusedNodeChanged -= new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(exTreeView_FocusedNodeChanged);
            exTreeView.CellValueChanged -= new CellValueChangedEventHandler(this.exTreeView_CellValueChanged);
            exTreeView.CellValueChanging -= new CellValueChangedEventHandler(exTreeView_CellValueChanging);
            exTreeView.Paint -= new System.Windows.Forms.PaintEventHandler(exTreeView_Paint);
            exTreeView.AfterCheckNode -= new DevExpress.XtraTreeList.NodeEventHandler(exTreeView_AfterCheckNode);
            exTreeView.AfterExpand -= new DevExpress.XtraTreeList.NodeEventHandler(exTreeView_AfterExpand);
            exTreeView.AfterCollapse -= new DevExpress.XtraTreeList.NodeEventHandler(exTreeView_AfterCollapse);
            exTreeView.StartSorting -= new System.EventHandler(exTreeView_StartSorting);
            exTreeView.EndSorting -= new EventHandler(exTreeView_EndSorting);
            exTreeView.DragEnter -= new DragEventHandler(exTreeView_DragEnter);
        }
        /// <summary>
        /// Handlers are attached before base.OnLoad raises the Load event.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            AddManualTreeEvent();
            base.OnLoad(e);
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        /// <summary>
        /// Base layout runs first, then subscribers are told the view changed.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            GenerateViewRefreshEvent();
        }
        /// <summary>
        /// Clears the tree's sort and then reorders every level by CRowItemComparer, all inside one
        /// update, so the tree redraws once.
        /// </summary>
        private void mnuGanttColumnClearSorting_Click(object sender, EventArgs e)
        {
            this.exTreeView.BeginUpdate();
            this.exTreeView.ClearSorting();
            ClearSorting(exTreeView.Nodes);
            this.exTreeView.EndUpdate();
        }
        protected void exTreeView_LayoutUpdated(object sender, EventArgs e)
        {
            GenerateViewRefreshEvent();
        }
        /// <summary>
        /// Focus moving to nothing or to an untagged node is ignored; otherwise the focused-row
        /// event is raised, then the view-refresh event.
        /// </summary>
        protected void exTreeView_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node == null || e.Node.Tag == null) return;
            GenerateFocusedRowChangeEvent((CRowItem)e.Node.Tag);
            GenerateViewRefreshEvent();
        }
        /// <summary>
        /// Needs both a tagged column and a tagged node, and raises the change event only once
        /// Loaded is true.
        /// </summary>
        void exTreeView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == null || e.Column.Tag == null || e.Node == null || e.Node.Tag == null) return;
            CRowItem cRow = (CRowItem)e.Node.Tag;
            if(m_bInit)
            {
                GenerateCellValueChangeEvent((CColumnItem)e.Column.Tag, cRow, e.Value);
            }
        }
        /// <summary>
        /// Edits in progress are forwarded to the same handler, so subscribers hear about each
        /// change while typing as well as on commit, and may see the same value more than once.
        /// </summary>
        private void exTreeView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            exTreeView_CellValueChanged(sender, e);
        }
        /// <summary>
        /// Passes every change of the top visible row on through UEventTopVisibleRowChanged.
        /// </summary>
        protected void exTreeView_TopVisibleNodeIndexChanged(object sender, EventArgs e)
        {
            GenerateTopVisibleRowChangeEvent();
            return;
        }
        protected void exTreeView_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Check, expand and collapse changes on untagged nodes are ignored; otherwise the matching
        /// UEvent is raised with the node's row item.
        /// </summary>
        protected void exTreeView_AfterCheckNode(object sender, NodeEventArgs e)
        {
            if (e.Node == null || e.Node.Tag == null) return;
            GenerateRowCheckStateChangeEvent((CRowItem)e.Node.Tag);
        }
        private void exTreeView_AfterExpand(object sender, NodeEventArgs e)
        {
            if (e.Node == null || e.Node.Tag == null) return;
            GenerateRowExpandEvent((CRowItem)e.Node.Tag);
        }
        private void exTreeView_AfterCollapse(object sender, NodeEventArgs e)
        {
            if (e.Node == null || e.Node.Tag == null) return;
            GenerateRowCollapseEvent((CRowItem)e.Node.Tag);
        }
        /// <summary>
        /// Acts only when a column item has focus. During a header press, and when no earlier
        /// snapshot is pending, it snapshots the current order. It then flags a restore when the
        /// clicked column's SortOrder differs from the direction MouseClick set, for example mode
        /// Ascending while SortOrder is now Descending or None. A non-None mode means MouseClick
        /// has already set m_treeClickColumn.
        /// </summary>
        private void exTreeView_StartSorting(System.Object sender, System.EventArgs e)
        {
            CColumnItem cColumn = FocusedColumn as CColumnItem;
            if (cColumn == null)
                return;
            if (m_bClickColumn == true)
            {
                if (m_bPerformClearSort == false)
                {
                    SaveVisibleNodeIndex();
                }
            }
            if (m_bRecallStartSorting == false)
            {
                if ((m_emPreSortMode == UCItemTreeView.EMPreviousSortMode.Ascending) 
                    && (m_treeClickColumn.SortOrder != System.Windows.Forms.SortOrder.Ascending))
                    m_bRecallStartSorting = true;
                if (m_emPreSortMode == UCItemTreeView.EMPreviousSortMode.Descending && m_treeClickColumn.SortOrder != System.Windows.Forms.SortOrder.Descending)
                    m_bRecallStartSorting = true;
            }
        }
        /// <summary>
        /// Raises UEventColumnSorted for the focused column and restores the top row recorded on
        /// MouseDown. Outside a header press it takes the snapshot once. If a restore was flagged,
        /// it clears sorting, writes each snapshot node back to its array position as a sibling
        /// index, then drops the snapshot and resets both flags.
        /// </summary>
        private void exTreeView_EndSorting(object sender, System.EventArgs e)
        {
            CColumnItem cColumn = FocusedColumn as CColumnItem;
            if (cColumn == null)
                return;
            GenerateColumnSortEvent(cColumn);
            exTreeView.TopVisibleNodeIndex = m_iTopvisibleIndex;
            if (m_bClickColumn == false)
            {
                if (m_bPerformClearSort == false)
                {
                    SaveVisibleNodeIndex();
                    m_bPerformClearSort = true;
                }
                if (m_bRecallStartSorting == true)
                {
                    exTreeView.ClearSorting();
                    if (m_arrNodes != null)
                    {
                        for (int i = 0; i < m_arrNodes.Length; i++)
                        {
                            exTreeView.SetNodeIndex(m_arrNodes[i], i);
                        }
                        m_arrNodes = null;
                        m_bRecallStartSorting = false;
                        m_bPerformClearSort = false;
                    }
                }
            }
        }
        /// <summary>
        /// Skipped during a header press. Otherwise UEventColumnSortValues subscribers may decide
        /// the order: their SortResult is used only when they set Handled, and the tree's own
        /// comparison stands otherwise.
        /// </summary>
        private void exTreeView_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            TreeListColumn cColumn = e.Column;
            if (cColumn == null)
                return;
            if (m_bClickColumn == true)
                return;
            UEventTreeViewSortValuesEventArgs sortArgs = new UEventTreeViewSortValuesEventArgs((CColumnItem)cColumn.Tag, e.NodeValue1, e.NodeValue2);
            GenerateColumnSortValuesEvent(sortArgs);
            if (sortArgs.Handled == false)
                return;
            e.Result = sortArgs.SortResult;
        }
        /// <summary>
        /// Draws a 1-based, right-aligned row number in the indicator, so the first visible node
        /// shows "1". A node that is not shown gets index 0 from the +1 and keeps its default text.
        /// </summary>
        private void exTreeView_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            if (!e.IsNodeIndicator) return;
            TreeList tl = sender as TreeList;
            IndicatorObjectInfoArgs args = e.ObjectArgs as IndicatorObjectInfoArgs;
            int index = tl.GetVisibleIndexByNode(e.Node) + 1;
            if (index > 0 && index <= tl.VisibleNodesCount)
            {
                args.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                args.DisplayText = index.ToString();
            }
        }
        /// <summary>
        /// With the left button held over a node and dragging allowed, starts a drag that carries
        /// the tree's whole Selection object and marks the DevExpress mouse args handled. A header
        /// MouseDown detaches this handler until MouseUp, so pressing a header never starts a row
        /// drag.
        /// </summary>
        private void exTreeView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && m_bDragMoveItem == true)
            {
                if (exTreeView.CalcHitInfo(new Point(e.X, e.Y)).Node != null)
                {
                    exTreeView.DoDragDrop(exTreeView.Selection, DragDropEffects.Move);
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
                
            }
        }
        /// <summary>
        /// Shows a Move cursor only for payloads that contain a TreeListMultiSelection.
        /// </summary>
        private void exTreeView_DragOver(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (m_bDragMoveItem == true)
            {
                if (e.Data != null && e.Data.GetDataPresent(typeof(TreeListMultiSelection)))
                    e.Effect = DragDropEffects.Move;
            }
        }
        /// <summary>
        /// Nothing happens while dragging is off, when Shift or Control alone is held, or when
        /// there is no data. A node payload reorders rows under the drop node's parent; any other
        /// payload is handled in the else branch.
        /// </summary>
        private void exTreeView_DragDrop(object sender, DragEventArgs e)
        {
            if (m_bDragMoveItem == false || System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Shift 
                || System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control || e.Data == null)
                return;
            if (e.Data.GetDataPresent(typeof(TreeListMultiSelection)))
            {
                e.Effect = DragDropEffects.None;
                TreeListHitInfo hitInfo = exTreeView.CalcHitInfo(exTreeView.PointToClient(new Point(e.X, e.Y)));
                if (hitInfo.Node == null) return;
                TreeListNode ParentNode = hitInfo.Node.ParentNode;
                TreeListMultiSelection selections = (TreeListMultiSelection)e.Data.GetData(typeof(TreeListMultiSelection));
                if (selections == null || selections.Count == 0) return;

                // Sorting is cleared so the new positions stick, and RestoreCuttingState also
                // empties m_dictSelectedNodes, which is then reused to collect the dragged nodes.
                exTreeView.ClearSorting();
                RestoreCuttingState();                    
                bool bDropIntoGroup = false;

                // A drop is into a group when the target's parent row has a first value that reads
                // "grp" in lower case. Dragging a row whose own first value is "grp" there shows a
                // warning and stops.
                if (ParentNode != null)
                {
                    if (((CRowItem)ParentNode.Tag).Values[0].ToString().ToLower().Equals("grp"))
                        bDropIntoGroup = true;
                }
                for (int i = 0; i < selections.Count; i++)
                {
                    if (bDropIntoGroup == true)
                    {
                        if (((CRowItem)selections[i].Tag).Values[0].ToString().ToLower().Equals("grp"))
                        {
                            MessageBox.Show(this, "Group 안에는 Group을 넣을 수 없습니다.", "경고", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    // Keys are the dragged nodes' sibling indexes; values are taken from
                    // exTreeView.Selection at the same position, which are the same nodes when the
                    // payload is the tree's own Selection.
                    int iNodeIndex = exTreeView.GetNodeIndex(selections[i]);
                    if (!m_dictSelectedNodes.Keys.Contains(iNodeIndex))
                        m_dictSelectedNodes.Add(iNodeIndex, exTreeView.Selection[i]);
                }
                m_dictSelectedNodes = m_dictSelectedNodes.OrderBy(k => k.Key).ToDictionary(keyItem => keyItem.Key, valueItem => valueItem.Value);
                // Uses the same placement rule as PasteSelectedNodes, with the drop node's sibling
                // index read before any move: nodes at or after it fill consecutive slots, and
                // nodes before it are set to it.
                int iTargetIndex = exTreeView.GetNodeIndex(hitInfo.Node);
                int iCount = 0;
                List<TreeListNode> t_lstDragDropNodes = m_dictSelectedNodes.Values.ToList();
                for (int i = 0; i < t_lstDragDropNodes.Count; i++)
                {
                    TreeListNode node = t_lstDragDropNodes[i];
                    exTreeView.MoveNode(node, hitInfo.Node.ParentNode);
                    if (iTargetIndex <= exTreeView.GetNodeIndex(node))
                    {
                        exTreeView.SetNodeIndex(node, iTargetIndex + iCount);
                        iCount++;
                    }
                    else if (iTargetIndex > exTreeView.GetNodeIndex(node))
                        exTreeView.SetNodeIndex(node, iTargetIndex);
                }
                // Scrolls so the focused node stays in view after the reorder.
                exTreeView.MakeNodeVisible(exTreeView.FocusedNode);
            }
            else
            {
                // External drops need a UEventCopyDragDrop subscriber and must land on empty
                // space, not on a node. A List<CTag> payload is then passed on with
                // VisibleNodesCount as the index argument.
                if (this.UEventCopyDragDrop == null) return;

                TreeListHitInfo hitInfo = exTreeView.CalcHitInfo(exTreeView.PointToClient(new Point(e.X, e.Y)));
                int index = exTreeView.VisibleNodesCount;

                if (hitInfo.Node != null)
                    return;
                
                if (e.Data.GetDataPresent(typeof(List<Jalvatia.Common.CTag>)))
                    this.UEventCopyDragDrop(e.Data.GetData(typeof(List<Jalvatia.Common.CTag>)) as List<Jalvatia.Common.CTag>, index);
            }
        }
        private void exTreeView_AfterDragNode(System.Object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            GenerateRowMoveEvent(new List<CRowItem>());
        }
        /// <summary>
        /// Uses the focused node as the dragged node; None gives no image (-1), and Link and Move
        /// both give image 0.
        /// </summary>
        private void exTreeView_CalcNodeDragImageIndex(System.Object sender, CalcNodeDragImageIndexEventArgs e)
        {
            TreeList tl = sender as TreeList;
            switch (GetDragDropEffect(tl, tl.FocusedNode))
            {
                case DragDropEffects.None:
                    e.ImageIndex = -1;
                    break;
                case DragDropEffects.Link:
                    e.ImageIndex = 0;
                    break;
                case DragDropEffects.Move:
                    e.ImageIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Adds a "Clear Sorting" item only to the column header menu; a new item and click handler
        /// are added each time that menu opens.
        /// </summary>
        private void exTreeView_PopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            if (e.Menu == null || e.Menu.GetType() != typeof(DevExpress.XtraTreeList.Menu.TreeListColumnMenu))
                return;
            DevExpress.Utils.Menu.DXMenuItem item = new DevExpress.Utils.Menu.DXMenuItem();
            item.Caption = "Clear Sorting";
            ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Add(item);
            item.Click += new EventHandler(mnuGanttColumnClearSorting_Click);
        }
        /// <summary>
        /// Refuses every drag object the tree starts by itself; row drags go through DoDragDrop in
        /// MouseMove instead.
        /// </summary>
        private void ExTreeView_DragObjectStart(object sender, DragObjectStartEventArgs e)
        {
            e.Allow = false;
            return;
        }
        /// <summary>
        /// Opens an editor only when the hit column's item is editable and the focused column has
        /// no ColumnEdit. AllowEdit is switched on just for this edit, and HiddenEditor switches it
        /// off again.
        /// </summary>
        private void exTreeView_MouseDoubleClick(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var hitInfo = exTreeView.CalcHitInfo(e.Location);

            if (hitInfo == null || hitInfo.Column == null || hitInfo.Column.Tag == null || (hitInfo.Column.Tag as CColumnItem).IsEditable == false 
                || exTreeView.FocusedColumn.ColumnEdit != null)
                return;
            hitInfo.Column.OptionsColumn.AllowEdit = true;
            exTreeView.ShowEditor();
        }
        /// <summary>
        /// Enter opens the editor under the same column rules as a double click, and only when no
        /// editor is already active; marking the key handled keeps the tree from acting on it too.
        /// </summary>
        private void exTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
                m_bPressedModifier = true;

            if (exTreeView.FocusedColumn == null || exTreeView.FocusedColumn.Tag == null || (exTreeView.FocusedColumn.Tag as CColumnItem).IsEditable == false 
                || exTreeView.FocusedColumn.ColumnEdit != null)
                return;

            if (e.KeyCode == Keys.Return && exTreeView.ActiveEditor == null)
            {
                exTreeView.FocusedColumn.OptionsColumn.AllowEdit = true;
                exTreeView.ShowEditor();
                e.Handled = true;
            }
        }
        private void exTreeView_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the selection with column headers, turning on clipboard copying and
            // multi-select just before the copy.
            if (e.KeyData == (Keys.Control | Keys.C))
            {
                exTreeView.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.True;
                exTreeView.OptionsSelection.MultiSelect = true;
                exTreeView.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.True;
                exTreeView.CopyToClipboard();
            }

            if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
                m_bPressedModifier = false;
            // Delete is passed on through the delete event; Escape clears the selection and every
            // cut mark.
            if (e.KeyCode == Keys.Delete)
            {
                if(this.UEventGanttChartDeleteGanttItem != null) this.UEventGanttChartDeleteGanttItem();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.BeginUpdate();
                exTreeView.ClearSelection();
                // Clears IsCutting on all CGanttItem nodes with CTag data, but leaves
                // m_dictSelectedNodes filled, so a later paste still moves the gathered nodes.
                List<TreeListNode> lstNode = exTreeView.GetNodeList();
                if (lstNode != null)
                {
                    foreach (TreeListNode node in lstNode)
                    {
                        CGanttItem item = node.Tag as CGanttItem;
                        if (item != null && item.Data != null && item.Data.GetType() == typeof(CTag))
                        {
                            ((CTag)item.Data).IsCutting = false;
                        }
                    }
                }
                
                this.EndUpdate();
            }
        }
        /// <summary>
        /// Proceeds only for an editable, tagged column without ColumnEdit whose active editor type
        /// is TextEdit itself or one of TextEdit's base types; derived editor types return early.
        /// </summary>
        private void exTreeView_ShownEditor(object sender, EventArgs e)
        {
            if(exTreeView.FocusedColumn == null || exTreeView.FocusedColumn.Tag == null || (exTreeView.FocusedColumn.Tag as CColumnItem).IsEditable == false
                 || exTreeView.FocusedColumn.ColumnEdit != null || !exTreeView.ActiveEditor.GetType().IsAssignableFrom(typeof(DevExpress.XtraEditors.TextEdit))) 
                return;

            var t_txtEdit = exTreeView.ActiveEditor as DevExpress.XtraEditors.TextEdit;
            // Places the caret after the last character with nothing selected.
            t_txtEdit.SelectionLength = 0;
            int t_iEditValueLen = t_txtEdit.Text.Length;
            t_txtEdit.SelectionStart = t_iEditValueLen > 0 ? t_iEditValueLen : 0;

            // The editing-start event is keyed to the column Caption "Remark", while HiddenEditor
            // keys the completion event to FieldName "Remark"; both must match for start and end
            // to pair up.
            if ( this.FocusedColumn.Caption.Equals("Remark"))
            {
                if (this.UEventTextEditing != null)
                {
                    this.UEventTextEditing();
                }
            }

        }
        /// <summary>
        /// Switches AllowEdit back off after each edit, undoing what a double click or Enter
        /// switched on, so cells are not editable by default clicks.
        /// </summary>
        private void exTreeView_HiddenEditor(object sender, EventArgs e)
        {
            if (exTreeView.FocusedColumn == null || exTreeView.FocusedColumn.Tag == null || exTreeView.FocusedColumn.ColumnEdit != null)
                return;
            exTreeView.FocusedColumn.OptionsColumn.AllowEdit = false;

            if (exTreeView.FocusedColumn.FieldName.Equals("Remark"))
            {
                if (this.UEventTextEditComplete != null)
                {
                    this.UEventTextEditComplete();
                }
            }

        }

        /// <summary>
        /// Fills the cell with the row's BackColor unless the color is Transparent or the node is
        /// selected, so selection highlighting shows through. Any exception while painting is
        /// swallowed.
        /// </summary>
        private void exTreeView_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            try
            {
                CRowItem cRow = (CRowItem)(e.Node).Tag;

                if (cRow == null || cRow.BackColor == System.Drawing.Color.Transparent)
                    return;
                if (e.Node.Selected)
                    return;


                // Perform custom painting.
                Brush brush = new System.Drawing.SolidBrush(cRow.BackColor);
                e.Graphics.FillRectangle(brush, e.Bounds);
                brush.Dispose();
            }
            catch (Exception ex)
            {
                ex.Data.Clear();
            }
        }

        /// <summary>
        /// Every press first clears the header flag. A press on a node raises UEventTreeNodeClick
        /// with the Tag cast to CGanttItem, and nothing else happens. A press on a header or header
        /// edge records the top row and the press point and detaches the drag handlers until
        /// MouseUp.
        /// </summary>
        private void exTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            m_bClickColumn = false;
            TreeListHitInfo hitInfo = this.exTreeView.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.Node != null)
            {
                if (this.UEventTreeNodeClick != null) this.UEventTreeNodeClick((CGanttItem)hitInfo.Node.Tag);
                return;
            }
            if (hitInfo.HitInfoType != HitInfoType.Column && hitInfo.HitInfoType != HitInfoType.ColumnEdge)
                return;
            m_iTopvisibleIndex = exTreeView.TopVisibleNodeIndex;
            exTreeView.MouseMove -= new System.Windows.Forms.MouseEventHandler(exTreeView_MouseMove);
            exTreeView.DragOver -= new System.Windows.Forms.DragEventHandler(exTreeView_DragOver);
            exTreeView.DragDrop -= new System.Windows.Forms.DragEventHandler(exTreeView_DragDrop);
            m_bClickColumn = true;
            m_ptMouseDown.X = e.X;
            m_ptMouseDown.Y = e.Y;
        }

        /// <summary>
        /// UEventTreeSelected is raised on every release. After a header press, the sort flags are
        /// reset and the drag handlers removed in MouseDown are attached again.
        /// </summary>
        private void exTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            if(this.UEventTreeSelected != null) this.UEventTreeSelected();
            if (m_bClickColumn == false)
                return;
            m_bClickColumn = false;
            m_bPerformClearSort = false;
            m_bRecallStartSorting = false;
            exTreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(exTreeView_MouseMove);
            exTreeView.DragOver += new System.Windows.Forms.DragEventHandler(exTreeView_DragOver);
            exTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(exTreeView_DragDrop);

        }
        
        private void exTreeView_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }
        /// <summary>
        /// Acts only when the release point equals the recorded header press and lands on a column
        /// header. Example on one header: first click Ascending, second Descending, third Ascending
        /// again. Clicking a different header resets the mode to None, so that header starts at
        /// Ascending.
        /// </summary>
        private void exTreeView_MouseClick(object sender, MouseEventArgs e)
        {
            this.exTreeView.OptionsDragAndDrop.AcceptOuterNodes = true;

            if (m_ptMouseDown != new Point(e.X, e.Y))
                return;
            
            TreeListHitInfo hitInfo = exTreeView.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.HitInfoType != HitInfoType.Column)
                return;
            m_treeClickColumn = hitInfo.Column;
            if (!m_arrTmpHeader[1].Equals(m_treeClickColumn.Caption))
                m_emPreSortMode = EMPreviousSortMode.None;
            if (m_emPreSortMode == UCItemTreeView.EMPreviousSortMode.None || m_emPreSortMode == UCItemTreeView.EMPreviousSortMode.Descending)
            {
                m_emPreSortMode = UCItemTreeView.EMPreviousSortMode.Ascending;
                m_treeClickColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            }
            else if (m_emPreSortMode == UCItemTreeView.EMPreviousSortMode.Ascending)
            {
                m_emPreSortMode = UCItemTreeView.EMPreviousSortMode.Descending;
                m_treeClickColumn.SortOrder = System.Windows.Forms.SortOrder.Descending;
            }
            
            // Shifts the caption history so the next click compares against this header.
            m_arrTmpHeader[0] = m_arrTmpHeader[1];
            m_arrTmpHeader[1] = m_treeClickColumn.Caption;
        }
        private void exTreeView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
        }
        private void exTreeView_FocusedColumnChanged(System.Object sender, FocusedColumnChangedEventArgs e)
        {
        }

        /// <summary>
        /// Ends header-press tracking when a menu opens; MouseUp does not use its arguments, so
        /// null is passed.
        /// </summary>
        private void exTreeView_ResetHeaderClickOnMenu(object sender, PopupMenuShowingEventArgs e)
        {
            this.exTreeView_MouseUp(null, null);
        }
        #endregion

        #region  Methods - generate events
        /// <summary>
        /// Each Generate method raises its event only when it has subscribers and passes this
        /// control as the sender.
        /// </summary>
        public void GenerateCellValueChangeEvent(CColumnItem cColumn, CRowItem cRow, object oValue)
        {
            if (UEventCellValueChagned == null)
                return;
            UEventCellValueChagned(this, cColumn, cRow, oValue);
        }
        public void GenerateRowCheckStateChangeEvent(CRowItem cItem)
        {
            if (UEventRowCheckStateChanged == null)
                return;
            UEventRowCheckStateChanged(this, cItem);
        }
        public void GenerateFocusedRowChangeEvent(CRowItem cItem)
        {
            if (UEventFocusedRowChanged == null)
                return;
            UEventFocusedRowChanged(this, cItem);
        }
        public void GenerateRowExpandEvent(CRowItem cItem)
        {
            if (UEventRowExpaned == null)
                return;
            UEventRowExpaned(this, cItem);
        }
        public void GenerateRowCollapseEvent(CRowItem cItem)
        {
            if (UEventRowCollapsed == null)
                return;
            UEventRowCollapsed(this, cItem);
        }
        public void GenerateTopVisibleRowChangeEvent()
        {
            if (UEventTopVisibleRowChanged == null)
                return;
            UEventTopVisibleRowChanged(this);
        }
        public void GenerateColumnSortingEvent(CColumnItem cColumn)
        {
            if (UEventColumnSorting == null)
                return;
            UEventColumnSorting(this, cColumn);
        }
        public void GenerateColumnSortEvent(CColumnItem cColumn)
        {
            if (UEventColumnSorted == null)
                return;
            UEventColumnSorted(this, cColumn);
        }
        public void GenerateColumnSortValuesEvent(UEventTreeViewSortValuesEventArgs e)
        {
            if (UEventColumnSortValues == null)
                return;
            UEventColumnSortValues(this, e);
        }
        /// <summary>
        /// The list is cleared before the event is raised, so subscribers always receive an empty
        /// array.
        /// </summary>
        public void GenerateRowMoveEvent(List<CRowItem> cRowList)
        {
            if (UEventRowMoved == null)
                return;
            cRowList.Clear();
            UEventRowMoved(this, cRowList.ToArray());
        }
        public void GenerateViewRefreshEvent()
        {
            if (UEventViewRefreshed == null)
                return;
            UEventViewRefreshed(this);
        }
        #endregion

        #region - Events
        /// <summary>
        /// 셀 변경사항 발생 이벤트
        /// </summary>
        public event UEventHandlerItemTreeViewCellValueChanged UEventCellValueChagned;
        /// <summary>
        /// 로우 체크 상태 변경 이벤트
        /// </summary>
        public event UEventHandlerItemTreeViewRowCheckStateChanged UEventRowCheckStateChanged;
        /// <summary>
        /// 포커스된 로우 변경 이벤트
        /// </summary>
        public event UEventHandlerItemTreeViewFocusedRowChanged UEventFocusedRowChanged;
        /// <summary>
        /// Top Visible 로우 변경 이벤트
        /// </summary>
        public event UEventHandlerItemTreeViewTopVisibleRowChanged UEventTopVisibleRowChanged;
        /// <summary>
        /// 로우 확장 이벤트
        /// </summary>
        public event UEventHandlerItemTreeViewRowExpanded UEventRowExpaned;
        /// <summary>
        /// 로우 수축 이벤트
        /// </summary>
        public event UEventHandlerItemTreeViewRowCollapsed UEventRowCollapsed;
        /// <summary>
        /// 로우 이동 이벤트
        /// </summary>
        public event UEventHandlerItemTreeViewRowMoved UEventRowMoved;
        /// <summary>
        /// 컬럼 정렬 이벤트(정렬 순서가 바뀔 때)
        /// </summary>
        public event UEventHandlerItemTreeViewColumnSorting UEventColumnSorting;
        /// <summary>
        /// 컬럼 정렬 이벤트(정렬 순서가 바뀐 후)
        /// </summary>
        public event UEventHandlerItemTreeViewColumnSorted UEventColumnSorted;
        /// <summary>
        /// 컬럼 정렬시 값 비교 이벤트
        /// </summary>
        public event UEventHandlerItemTreeViewColumnSortValues UEventColumnSortValues;
        /// <summary>
        /// 화면 갱신 발생시 이벤트
        /// </summary>
        public event UEventHandlerViewRefreshed UEventViewRefreshed;
        /// <summary>
        /// Raised from MouseDown with the pressed node's Tag as a CGanttItem.
        /// </summary>
        public event UEventHandlerItemTreeViewNodeClick UEventTreeNodeClick;
        /// <summary>
        /// Raised by DragDrop for a List&lt;CTag&gt; dropped on empty space, together with the
        /// current visible node count.
        /// </summary>
        public event UEventHandlerItemTreeViewCopybyDragDrop UEventCopyDragDrop;

        public event UEventHandlerItemTreeViewTextEditing UEventTextEditing;
        public event UEventHandlerItemTreeViewTextEditComplete UEventTextEditComplete;
        public event UEventHandlerGanttChartSelectGanttItem UEventTreeSelected;

        public event UEventHandlerGanttChartDeleteGanttItem UEventGanttChartDeleteGanttItem;
        #endregion - Events

        #region Component Designer generated code
        /// <summary>
        /// Disposes designer components only when called from Dispose rather than from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree with a 50-pixel indicator that holds the row numbers from
        /// CustomDrawNodeIndicator, multi-select, fixed column widths and 18-pixel rows. The four
        /// handlers attached here stay for the control's lifetime, unlike those attached in
        /// AddManualTreeEvent.
        /// </summary>
        private void InitializeComponent()
        {
            this.exTreeView = new DevExpress.XtraTreeList.TreeList();
            ((System.ComponentModel.ISupportInitialize)(this.exTreeView)).BeginInit();
            this.SuspendLayout();
            // 
            // exTreeView
            // 
            this.exTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exTreeView.IndicatorWidth = 50;
            this.exTreeView.Location = new System.Drawing.Point(0, 0);
            this.exTreeView.Name = "exTreeView";
            this.exTreeView.OptionsBehavior.SmartMouseHover = false;
            this.exTreeView.OptionsSelection.MultiSelect = true;
            this.exTreeView.OptionsView.AutoWidth = false;
            this.exTreeView.RowHeight = 18;
            this.exTreeView.Size = new System.Drawing.Size(418, 564);
            this.exTreeView.TabIndex = 0;
            this.exTreeView.FocusedColumnChanged += new DevExpress.XtraTreeList.FocusedColumnChangedEventHandler(this.exTreeView_FocusedColumnChanged);
            this.exTreeView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.exTreeView_ValidatingEditor);
            this.exTreeView.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.exTreeView_CalcNodeDragImageIndex);
            this.exTreeView.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.exTreeView_CustomDrawNodeIndicator);
            // 
            // UCItemTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.exTreeView);
            this.Name = "UCItemTreeView";
            this.Size = new System.Drawing.Size(418, 564);
            ((System.ComponentModel.ISupportInitialize)(this.exTreeView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// None means no header click yet, or the last click was on a different caption.
        /// </summary>
        private enum EMPreviousSortMode
        {
            None = 0,
            Ascending = 1,
            Descending = 2,
        }
    }
}
