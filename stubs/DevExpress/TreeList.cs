// Stand-in for the DevExpress WinForms suite (commercial, not served): the tree list
// (DevExpress.XtraTreeList.*) that the program calls, an owner-drawn Control written from its callers.
// Geometry the chart canvases rely on: a header of ColumnPanelRowHeight pixels, then visible row i
// (counted from TopVisibleNodeIndex) at y = header + i * (RowHeight + 1), RowHeight pixels high with
// a one-pixel grid line under it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Menu
{
    /// <summary>The menu of a column header.</summary>
    public class TreeListColumnMenu : DXPopupMenu
    {
        public TreeListColumnMenu(TreeListColumn column) { Column = column; }
        public TreeListColumn Column { get; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith, Greater, GreaterOrEqual, Less, LessOrEqual }

    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class TreeListOptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    public class TreeListColumn : Component
    {
        private bool visible;
        private int visibleIndex = -1, width = 75;
        private SortOrder sortOrder;
        internal TreeList Tree;

        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public object Tag { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public int MinWidth { get; set; } = 20;
        public ColumnSortMode SortMode { get; set; }
        public Data.UnboundColumnType UnboundType { get; set; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
        public TreeList TreeList { get { return Tree; } }
        internal int AbsoluteIndex { get { return Tree == null ? -1 : Tree.Columns.IndexOf(this); } }

        public int Width { get { return width; } set { width = Math.Max(MinWidth, value); Tree?.LayoutChanged(); } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value && visibleIndex < 0) visibleIndex = Tree == null ? 0 : Tree.Columns.Count(c => c.visible && c != this);
                if (!value) visibleIndex = -1;
                Tree?.LayoutChanged();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; visible = value >= 0; Tree?.LayoutChanged(); }
        }

        /// <summary>Setting an order sorts the tree by this column (and clears the others' order).</summary>
        public SortOrder SortOrder
        {
            get { return sortOrder; }
            set { if (sortOrder == value) return; sortOrder = value; Tree?.SortBy(this); }
        }

        internal void ResetSort() { sortOrder = SortOrder.None; }
        internal string DisplayCaption { get { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; } }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> list = new List<TreeListColumn>();
        private readonly TreeList tree;
        internal TreeListColumnCollection(TreeList tree) { this.tree = tree; }

        public int Count { get { return list.Count; } }
        public TreeListColumn this[int index] { get { return index >= 0 && index < list.Count ? list[index] : null; } }
        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public TreeListColumn Add() { TreeListColumn c = new TreeListColumn(); Add(c); return c; }
        public void Add(TreeListColumn column) { column.Tree = tree; list.Add(column); tree.LayoutChanged(); }
        public void AddRange(TreeListColumn[] columns) { foreach (TreeListColumn c in columns) Add(c); }
        public void Remove(TreeListColumn column) { list.Remove(column); tree.LayoutChanged(); }
        public void RemoveAt(int index) { list.RemoveAt(index); tree.LayoutChanged(); }
        public void Clear() { list.Clear(); tree.LayoutChanged(); }
        public int IndexOf(TreeListColumn column) { return list.IndexOf(column); }
        public TreeListColumn ColumnByFieldName(string fieldName) { return list.FirstOrDefault(c => c.FieldName == fieldName); }
        public IEnumerator<TreeListColumn> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// A row. An unbound node keeps its cell values by column index (an object array given to Add
    /// becomes them; any other object is kept as the node's data); a node built from the tree's
    /// DataSource reads its cells from its item through the columns' field names.
    /// </summary>
    public class TreeListNode
    {
        internal object[] values;
        internal object data;
        internal bool bound, expanded, isChecked, visible = true;
        internal TreeListNodes Owner;

        internal TreeListNode(TreeList tree, int id, object nodeData)
        {
            TreeList = tree;
            Id = id;
            values = nodeData as object[] ?? new object[0];
            if (!(nodeData is object[])) data = nodeData;
            Nodes = new TreeListNodes(tree, this);
        }

        public int Id { get; }
        public TreeList TreeList { get; }
        public TreeListNodes Nodes { get; }
        public TreeListNode ParentNode { get; internal set; }
        public object Tag { get; set; }
        public TreeListNode FirstNode { get { return Nodes.FirstNode; } }
        public bool HasChildren { get { return Nodes.Count > 0; } }
        internal int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
        public bool Expanded { get { return expanded; } set { TreeList.SetExpanded(this, value, true); } }
        public bool Checked { get { return isChecked; } set { isChecked = value; TreeList.Invalidate(); } }
        public bool Visible { get { return visible; } set { visible = value; TreeList.LayoutChanged(); } }

        public bool Selected
        {
            get { return TreeList.Selection.Contains(this); }
            set { if (value) TreeList.Selection.Add(this); else TreeList.Selection.Remove(this); }
        }

        /// <summary>The value of a column given by index, field name, column object or enum (its number).</summary>
        public object GetValue(object columnID)
        {
            int index = TreeList.ResolveColumn(columnID);
            TreeListColumn column = TreeList.Columns[index];
            if (bound)
            {
                string field = column != null ? column.FieldName : columnID as string;
                return TreeList.ReadField(data, field);
            }
            return index >= 0 && index < values.Length ? values[index] : null;
        }

        public void SetValue(object columnID, object value)
        {
            int index = TreeList.ResolveColumn(columnID);
            if (index < 0) return;
            if (bound)
            {
                TreeList.WriteField(data, TreeList.Columns[index].FieldName, value);
            }
            else
            {
                if (index >= values.Length) Array.Resize(ref values, Math.Max(index + 1, TreeList.Columns.Count));
                values[index] = value;
            }
            TreeList.Invalidate();
        }

        public void Remove() { Owner?.Remove(this); }

        internal IEnumerable<TreeListNode> SelfAndDescendants()
        {
            yield return this;
            foreach (TreeListNode c in Nodes) foreach (TreeListNode d in c.SelfAndDescendants()) yield return d;
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        internal readonly List<TreeListNode> List = new List<TreeListNode>();

        public TreeListNodes(TreeList treeList) : this(treeList, null) { }
        internal TreeListNodes(TreeList treeList, TreeListNode parent) { TreeList = treeList; ParentNode = parent; }

        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public int Count { get { return List.Count; } }
        public TreeListNode this[int index] { get { return index >= 0 && index < List.Count ? List[index] : null; } }
        public TreeListNode FirstNode { get { return List.Count > 0 ? List[0] : null; } }

        /// <summary>Adds a node; an object array gives its cell values, any other object is its data.</summary>
        public TreeListNode Add(object nodeData)
        {
            TreeListNode node = new TreeListNode(TreeList, TreeList.NextId(), nodeData);
            Attach(node, List.Count);
            return node;
        }

        internal void Attach(TreeListNode node, int index)
        {
            node.Owner = this;
            node.ParentNode = ParentNode;
            List.Insert(Math.Max(0, Math.Min(index, List.Count)), node);
            TreeList.StructureChanged();
        }

        internal void Detach(TreeListNode node)
        {
            List.Remove(node);
            node.Owner = null;
        }

        public void Remove(TreeListNode node)
        {
            if (node == null || !List.Contains(node)) return;
            Detach(node);
            TreeList.NodeRemoved(node);
        }

        public void RemoveAt(int index) { Remove(this[index]); }

        public void Clear()
        {
            foreach (TreeListNode n in List.ToList()) { Detach(n); TreeList.NodeRemoved(n); }
        }

        public int IndexOf(TreeListNode node) { return List.IndexOf(node); }
        public IEnumerator<TreeListNode> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfo
    {
        internal RowInfo(TreeListNode node, Rectangle bounds) { Node = node; Bounds = bounds; }
        public TreeListNode Node { get; }
        public Rectangle Bounds { get; }
    }

    public class RowsInfo
    {
        public List<RowInfo> Rows { get; } = new List<RowInfo>();
    }

    /// <summary>The rows shown on screen at the moment it is read.</summary>
    public class TreeListViewInfo
    {
        internal TreeListViewInfo(RowsInfo rows) { RowsInfo = rows; }
        public RowsInfo RowsInfo { get; }
        public int VisibleRowCount { get { return RowsInfo.Rows.Count; } }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum ScrollVisibility { Auto, Always, Never }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum HitInfoType { None, Column, ColumnEdge, Cell, RowIndicator, Button, NodeCheckBox }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool SmartMouseHover { get; set; }
    }

    public class TreeListOptionsClipboard
    {
        /// <summary>
        /// AllowCopy is never read, and OnKeyDown handles no Ctrl+C, so text reaches the clipboard
        /// only through CopyToClipboard; DevExpress copies the selection on Ctrl+C by default.
        /// </summary>
        public DefaultBoolean AllowCopy { get; set; }
        public DefaultBoolean CopyColumnHeaders { get; set; }
    }

    public class TreeListOptionsDragAndDrop
    {
        /// <summary>
        /// AcceptOuterNodes is only stored, because this stub handles no drops; in DevExpress it
        /// lets the tree accept nodes dragged from another tree.
        /// </summary>
        public bool AcceptOuterNodes { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
    }

    public class TreeListOptionsView
    {
        internal Action Changed;
        private bool autoWidth = true, checkBoxes, indicator = true;
        public bool AutoWidth { get { return autoWidth; } set { autoWidth = value; Changed?.Invoke(); } }
        public bool ShowCheckBoxes { get { return checkBoxes; } set { checkBoxes = value; Changed?.Invoke(); } }
        public bool ShowIndicator { get { return indicator; } set { indicator = value; Changed?.Invoke(); } }
        /// <summary>
        /// ShowAutoFilterRow and ShowFilterPanelMode are only stored: this stub never draws an
        /// auto-filter row or a filter panel, while DevExpress shows them when they are set.
        /// </summary>
        public bool ShowAutoFilterRow { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    /// <summary>The filter expression applied to the nodes; "[Field] op value" expressions are evaluated.</summary>
    public class TreeListFilter
    {
        private readonly TreeList tree;
        internal TreeListFilter(TreeList tree) { this.tree = tree; }
        public string NonColumnFilter { get; internal set; } = "";
        public void Clear() { tree.ActiveFilterString = ""; }
    }

    /// <summary>
    /// Add, Remove and Clear only repaint here, and no SelectionChanged event exists; the
    /// DevExpress TreeList raises SelectionChanged when the selection changes.
    /// </summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> list = new List<TreeListNode>();
        private readonly TreeList tree;
        internal TreeListMultiSelection(TreeList tree) { this.tree = tree; }
        public int Count { get { return list.Count; } }
        public TreeListNode this[int index] { get { return list[index]; } }
        public void Add(TreeListNode node) { if (node != null && !list.Contains(node)) { list.Add(node); tree.Invalidate(); } }
        public void Remove(TreeListNode node) { if (list.Remove(node)) tree.Invalidate(); }
        public void Clear() { if (list.Count == 0) return; list.Clear(); tree.Invalidate(); }
        public bool Contains(TreeListNode node) { return list.Contains(node); }
        public IEnumerator<TreeListNode> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public HitInfoType HitInfoType { get; internal set; }
        public Rectangle Bounds { get; internal set; }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode node) : base(node) { }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(TreeListColumn column) { Column = column; }
        public TreeListColumn Column { get; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node) { Column = column; Value = value; }
        public TreeListColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CompareNodeValuesEventArgs : EventArgs
    {
        public CompareNodeValuesEventArgs(object value1, object value2, TreeListColumn column, int result)
        { NodeValue1 = value1; NodeValue2 = value2; Column = column; Result = result; }
        public object NodeValue1 { get; }
        public object NodeValue2 { get; }
        public TreeListColumn Column { get; }
        public int Result { get; set; }
    }
    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        internal CustomDrawNodeCellEventArgs(Graphics g, Rectangle bounds, TreeListNode node, TreeListColumn column)
        { Graphics = g; Bounds = bounds; Node = node; Column = column; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class CustomDrawNodeIndicatorEventArgs : EventArgs
    {
        internal CustomDrawNodeIndicatorEventArgs(Graphics g, Rectangle bounds, TreeListNode node, IndicatorObjectInfoArgs args)
        { Graphics = g; Bounds = bounds; Node = node; ObjectArgs = args; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public TreeListNode Node { get; }
        public bool IsNodeIndicator { get { return Node != null; } }
        public IndicatorObjectInfoArgs ObjectArgs { get; }
    }
    public delegate void CustomDrawNodeIndicatorEventHandler(object sender, CustomDrawNodeIndicatorEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(DXPopupMenu menu) { Menu = menu; }
        public DXPopupMenu Menu { get; set; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class DragObjectStartEventArgs : EventArgs
    {
        public bool Allow { get; set; } = true;
    }
    public delegate void DragObjectStartEventHandler(object sender, DragObjectStartEventArgs e);

    public class CalcNodeDragImageIndexEventArgs : NodeEventArgs
    {
        public CalcNodeDragImageIndexEventArgs(TreeListNode node) : base(node) { }
        public int ImageIndex { get; set; }
    }
    public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, TreeListNode node) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { Node = node; }
        public TreeListNode Node { get; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    /// <summary>
    /// An owner-drawn tree of rows and columns. Unbound: nodes are added with Nodes.Add/AppendNode.
    /// Bound: DataSource (a list) with KeyFieldName/ParentFieldName; an item whose parent value equals
    /// RootValue or is no item's key is a root.
    /// </summary>
    public class TreeList : Control, ISupportInitialize
    {
        private const int Indent = 16;
        private readonly System.Windows.Forms.VScrollBar vScroll = new System.Windows.Forms.VScrollBar { Visible = false };
        private readonly System.Windows.Forms.HScrollBar hScroll = new System.Windows.Forms.HScrollBar { Visible = false };
        private readonly TreeListFilter filter;
        private List<TreeListNode> visibleNodes;
        private Dictionary<TreeListNode, int> visibleIndex;
        private TreeListNode focusedNode, anchorNode, pendingSingleSelect;
        private TreeListColumn focusedColumn, resizeColumn;
        private Control activeEditor;
        private TreeListNode editNode;
        private TreeListColumn editColumn;
        private object dataSource;
        private int topIndex, rowHeight = -1, headerHeight = -1, indicatorWidth = -1, updateCount, lastId = -1, resizeStartX, resizeStartWidth;
        private bool layoutPending, layoutPosted, headerMenuShown;
        private ScrollVisibility horzScroll;
        private Predicate<TreeListNode> filterMatch;

        public TreeList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this);
            Selection = new TreeListMultiSelection(this);
            filter = new TreeListFilter(this);
            OptionsView.Changed = LayoutChanged;
            vScroll.Scroll += (s, e) => TopVisibleNodeIndex = e.NewValue;
            hScroll.Scroll += (s, e) => { CloseEditor(true); Invalidate(); };
            Controls.Add(vScroll);
            Controls.Add(hScroll);
            Size = new Size(200, 200);
        }

        #region properties
        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public TreeListMultiSelection Selection { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsClipboard OptionsClipboard { get; } = new TreeListOptionsClipboard();
        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListFilter ActiveFilter { get { return filter; } }
        public Control ActiveEditor { get { return activeEditor; } }
        public TreeListColumn FocusedColumn { get { return focusedColumn; } set { SetFocusedColumn(value); } }
        public TreeListNode FocusedNode { get { return focusedNode; } set { SetFocusedNode(value); } }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public object RootValue { get; set; } = 0;

        public int RowHeight { get { return rowHeight > 0 ? rowHeight : Font.Height + 4; } set { rowHeight = value; LayoutChanged(); } }
        public int ColumnPanelRowHeight { get { return headerHeight > 0 ? headerHeight : Font.Height + 7; } set { headerHeight = value; LayoutChanged(); } }
        public int IndicatorWidth { get { return !OptionsView.ShowIndicator ? 0 : indicatorWidth > 0 ? indicatorWidth : 14; } set { indicatorWidth = value; LayoutChanged(); } }
        public ScrollVisibility HorzScrollVisibility { get { return horzScroll; } set { horzScroll = value; LayoutChanged(); } }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; BuildFromDataSource(); }
        }

        public string ActiveFilterString
        {
            get { return filter.NonColumnFilter; }
            set { filter.NonColumnFilter = value ?? ""; filterMatch = ParseFilter(filter.NonColumnFilter); StructureChanged(); }
        }

        /// <summary>Index, among the visible nodes, of the node in the top row.</summary>
        public int TopVisibleNodeIndex
        {
            get { return topIndex; }
            set
            {
                int v = Math.Max(0, Math.Min(value, MaxTopIndex));
                if (v == topIndex) return;
                CloseEditor(true);
                topIndex = v;
                UpdateScrollBars();
                Invalidate();
                TopVisibleNodeIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int VisibleNodesCount { get { return VisibleNodes.Count; } }

        /// <summary>
        /// The view info is built again on every read and holds only the displayed rows with their
        /// nodes and bounds; the DevExpress view info also describes cells, columns, headers and
        /// indicators.
        /// </summary>
        public TreeListViewInfo ViewInfo
        {
            get
            {
                RowsInfo info = new RowsInfo();
                int shown = Math.Min(DisplayedRowCount, VisibleNodes.Count - topIndex);
                for (int i = 0; i < shown; i++) info.Rows.Add(new RowInfo(VisibleNodes[topIndex + i], RowBounds(topIndex + i)));
                return new TreeListViewInfo(info);
            }
        }
        #endregion

        #region events
        public event EventHandler LayoutUpdated;
        public event EventHandler TopVisibleNodeIndexChanged;
        public event EventHandler StartSorting;
        public event EventHandler EndSorting;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event NodeEventHandler AfterCheckNode;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeIndicatorEventHandler CustomDrawNodeIndicator;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowClickEventHandler RowClick;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        /// <summary>Declared for wiring only: nodes are dragged by the owner's DoDragDrop, not by the tree itself.</summary>
        public event DragObjectStartEventHandler DragObjectStart;
        /// <summary>Declared for wiring only (see DragObjectStart).</summary>
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        #endregion

        #region data and structure
        internal int NextId() { return ++lastId; }

        internal int ResolveColumn(object columnID)
        {
            TreeListColumn c = columnID as TreeListColumn;
            if (c != null) return Columns.IndexOf(c);
            string s = columnID as string;
            if (s != null) return Columns.IndexOf(Columns.ColumnByFieldName(s));
            if (columnID is Enum || columnID is IConvertible) return Convert.ToInt32(columnID, CultureInfo.InvariantCulture);
            return -1;
        }

        internal object ReadField(object item, string field)
        {
            if (item == null || string.IsNullOrEmpty(field)) return null;
            PropertyDescriptor p = TypeDescriptor.GetProperties(item)[field];
            return p?.GetValue(item);
        }

        internal void WriteField(object item, string field, object value)
        {
            PropertyDescriptor p = string.IsNullOrEmpty(field) ? null : TypeDescriptor.GetProperties(item)[field];
            if (p != null && !p.IsReadOnly) p.SetValue(item, value);
        }

        /// <summary>
        /// The list is read only once, since this stub subscribes to no IBindingList.ListChanged;
        /// items that are later added, removed or edited in the source appear only after DataSource
        /// is set again, whereas DevExpress follows such changes in a binding list.
        /// </summary>
        private void BuildFromDataSource()
        {
            CloseEditor(false);
            BeginUpdate();
            Nodes.Clear();
            IList list = dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList;
            if (list != null)
            {
                if (Columns.Count == 0)
                {
                    foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(dataSource))
                        if (p.Name != KeyFieldName && p.Name != ParentFieldName) Columns.Add(new TreeListColumn { FieldName = p.Name, Caption = p.DisplayName, Visible = true });
                }
                Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
                List<TreeListNode> created = new List<TreeListNode>();
                foreach (object item in list)
                {
                    TreeListNode n = new TreeListNode(this, NextId(), item) { bound = true };
                    created.Add(n);
                    object key = ReadField(item, KeyFieldName);
                    if (key != null && !byKey.ContainsKey(key)) byKey.Add(key, n);
                }
                foreach (TreeListNode n in created)
                {
                    object parent = ReadField(n.data, ParentFieldName);
                    TreeListNode p;
                    if (parent != null && !Equals(parent, RootValue) && byKey.TryGetValue(parent, out p) && p != n && !n.SelfAndDescendants().Contains(p))
                        p.Nodes.Attach(n, p.Nodes.Count);
                    else
                        Nodes.Attach(n, Nodes.Count);
                }
            }
            EndUpdate();
            if (focusedNode == null && Nodes.Count > 0) SetFocusedNode(Nodes[0]);
        }

        /// <summary>The object of a bound node (or the data given to an unbound one).</summary>
        public object GetFocusedRow() { return focusedNode?.data; }

        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            TreeListNode parent = parentNodeId < 0 ? null : GetNodeList().FirstOrDefault(n => n.Id == parentNodeId);
            return (parent != null ? parent.Nodes : Nodes).Add(nodeData);
        }

        public List<TreeListNode> GetNodeList() { return Nodes.SelectMany(n => n.SelfAndDescendants()).ToList(); }
        public void ClearNodes() { Nodes.Clear(); }
        public void DeleteNode(TreeListNode node) { node?.Remove(); }
        public void DeleteSelectedNodes() { foreach (TreeListNode n in Selection.ToList()) n.Remove(); }
        public int GetNodeIndex(TreeListNode node) { return node?.Owner == null ? -1 : node.Owner.IndexOf(node); }

        public void SetNodeIndex(TreeListNode node, int index)
        {
            TreeListNodes owner = node?.Owner;
            if (owner == null) return;
            owner.Detach(node);
            owner.Attach(node, index);
        }

        /// <summary>Makes the node the last child of the destination (null: a root node).</summary>
        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
        {
            if (sourceNode == null || sourceNode.Owner == null || (destinationNode != null && sourceNode.SelfAndDescendants().Contains(destinationNode))) return false;
            sourceNode.Owner.Detach(sourceNode);
            TreeListNodes target = destinationNode != null ? destinationNode.Nodes : Nodes;
            target.Attach(sourceNode, target.Count);
            return true;
        }

        internal void NodeRemoved(TreeListNode node)
        {
            foreach (TreeListNode n in node.SelfAndDescendants())
            {
                Selection.Remove(n);
                if (n == editNode) CloseEditor(false);
                if (n == focusedNode) focusedNode = null;
            }
            StructureChanged();
        }

        internal void StructureChanged()
        {
            visibleNodes = null;
            LayoutChanged();
        }

        internal void SetExpanded(TreeListNode node, bool value, bool raise)
        {
            if (node.expanded == value) return;
            node.expanded = value;
            StructureChanged();
            if (raise) (value ? AfterExpand : AfterCollapse)?.Invoke(this, new NodeEventArgs(node));
        }

        public void ExpandAll() { foreach (TreeListNode n in GetNodeList()) if (n.HasChildren) n.expanded = true; StructureChanged(); }
        public void CollapseAll() { foreach (TreeListNode n in GetNodeList()) n.expanded = false; StructureChanged(); }

        private List<TreeListNode> VisibleNodes
        {
            get
            {
                if (visibleNodes != null) return visibleNodes;
                visibleNodes = new List<TreeListNode>();
                AddVisible(Nodes);
                visibleIndex = new Dictionary<TreeListNode, int>();
                for (int i = 0; i < visibleNodes.Count; i++) visibleIndex[visibleNodes[i]] = i;
                return visibleNodes;
            }
        }

        private void AddVisible(TreeListNodes nodes)
        {
            foreach (TreeListNode n in nodes)
            {
                if (!n.visible || (filterMatch != null && !n.SelfAndDescendants().Any(d => filterMatch(d)))) continue;
                visibleNodes.Add(n);
                if (n.expanded) AddVisible(n.Nodes);
            }
        }

        public TreeListNode GetNodeByVisibleIndex(int index) { return index >= 0 && index < VisibleNodes.Count ? VisibleNodes[index] : null; }

        public int GetVisibleIndexByNode(TreeListNode node)
        {
            List<TreeListNode> v = VisibleNodes;
            int i;
            return node != null && visibleIndex.TryGetValue(node, out i) ? i : -1;
        }

        /// <summary>Parses "[Field] op value" (op one of = &lt;&gt; != &gt; &gt;= &lt; &lt;=); anything else filters nothing.</summary>
        private Predicate<TreeListNode> ParseFilter(string text)
        {
            // Nothing else in the criteria language (And, Or, Not, functions, In lists) is
            // understood here, so such text turns filtering off; DevExpress evaluates the whole
            // criteria language.
            Match m = Regex.Match(text ?? "", @"^\s*\[([^\]]+)\]\s*(>=|<=|<>|!=|=|>|<)\s*'?(.*?)'?\s*$");
            if (!m.Success) return null;
            string field = m.Groups[1].Value, op = m.Groups[2].Value, operand = m.Groups[3].Value;
            return node =>
            {
                TreeListColumn col = Columns.ColumnByFieldName(field) ?? Columns.FirstOrDefault(c => c.Caption == field);
                if (col == null) return true;
                int c2 = CompareDefault(node.GetValue(col), operand);
                switch (op)
                {
                    case ">=": return c2 >= 0;
                    case "<=": return c2 <= 0;
                    case ">": return c2 > 0;
                    case "<": return c2 < 0;
                    case "=": return c2 == 0;
                    default: return c2 != 0;
                }
            };
        }
        #endregion

        #region focus, selection, sorting
        public void SetFocusedNode(TreeListNode node)
        {
            if (node == focusedNode) return;
            CloseEditor(true);
            focusedNode = node;
            if (node != null) MakeNodeVisible(node);
            Invalidate();
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(node));
        }

        private void SetFocusedColumn(TreeListColumn column)
        {
            if (column == focusedColumn) return;
            CloseEditor(true);
            focusedColumn = column;
            Invalidate();
            FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(column));
        }

        /// <summary>Selects the node: added to the selection with MultiSelect, otherwise the only one.</summary>
        public void SelectNode(TreeListNode node)
        {
            if (node == null) return;
            if (!OptionsSelection.MultiSelect) Selection.Clear();
            Selection.Add(node);
        }

        public void SelectAll() { foreach (TreeListNode n in VisibleNodes) Selection.Add(n); }
        public void ClearSelection() { Selection.Clear(); }

        public void MakeNodeVisible(TreeListNode node)
        {
            if (node == null) return;
            for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode) if (!p.expanded) SetExpanded(p, true, false);
            int i = GetVisibleIndexByNode(node);
            if (i < 0) return;
            if (i < topIndex) TopVisibleNodeIndex = i;
            else if (i >= topIndex + Math.Max(1, PageRowCount)) TopVisibleNodeIndex = i - Math.Max(1, PageRowCount) + 1;
        }

        public void MoveLastVisible()
        {
            if (VisibleNodes.Count > 0) SetFocusedNode(VisibleNodes[VisibleNodes.Count - 1]);
        }

        public void ClearSorting() { foreach (TreeListColumn c in Columns) c.ResetSort(); Invalidate(); }

        /// <summary>Orders every level by the column (stable); SortMode Custom columns ask CompareNodeValues.</summary>
        internal void SortBy(TreeListColumn column)
        {
            foreach (TreeListColumn c in Columns) if (c != column) c.ResetSort();
            if (column.SortOrder == SortOrder.None) { Invalidate(); return; }
            StartSorting?.Invoke(this, EventArgs.Empty);
            int sign = column.SortOrder == SortOrder.Descending ? -1 : 1;
            Comparer<TreeListNode> cmp = Comparer<TreeListNode>.Create((a, b) => sign * CompareNodes(column, a, b));
            SortLevel(Nodes, cmp);
            StructureChanged();
            EndSorting?.Invoke(this, EventArgs.Empty);
        }

        private void SortLevel(TreeListNodes nodes, IComparer<TreeListNode> cmp)
        {
            List<TreeListNode> sorted = nodes.List.OrderBy(n => n, cmp).ToList();
            nodes.List.Clear();
            nodes.List.AddRange(sorted);
            foreach (TreeListNode n in sorted) SortLevel(n.Nodes, cmp);
        }

        private int CompareNodes(TreeListColumn column, TreeListNode a, TreeListNode b)
        {
            object v1 = a.GetValue(column), v2 = b.GetValue(column);
            int result = CompareDefault(v1, v2);
            if (column.SortMode == ColumnSortMode.Custom && CompareNodeValues != null)
            {
                CompareNodeValuesEventArgs e = new CompareNodeValuesEventArgs(v1, v2, column, result);
                CompareNodeValues(this, e);
                result = e.Result;
            }
            return result;
        }

        private static int CompareDefault(object v1, object v2)
        {
            if (v1 == null || v1 is DBNull) return v2 == null || v2 is DBNull ? 0 : -1;
            if (v2 == null || v2 is DBNull) return 1;
            double d1, d2;
            if (double.TryParse(Convert.ToString(v1, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out d1)
                && double.TryParse(Convert.ToString(v2, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out d2))
                return d1.CompareTo(d2);
            if (v1.GetType() == v2.GetType() && v1 is IComparable) return ((IComparable)v1).CompareTo(v2);
            return string.Compare(v1.ToString(), v2.ToString(), StringComparison.CurrentCulture);
        }
        #endregion

        #region clipboard and export
        private IEnumerable<TreeListNode> RowsToCopy()
        {
            return Selection.Count > 0 ? VisibleNodes.Where(Selection.Contains) : focusedNode != null ? new[] { focusedNode } : Enumerable.Empty<TreeListNode>();
        }

        /// <summary>Copies the selected rows' visible cells as tab-separated text, with the captions if asked.</summary>
        public void CopyToClipboard()
        {
            List<TreeListColumn> cols = VisibleColumns;
            StringBuilder sb = new StringBuilder();
            if (OptionsClipboard.CopyColumnHeaders != DefaultBoolean.False) sb.AppendLine(string.Join("\t", cols.Select(c => c.DisplayCaption)));
            foreach (TreeListNode n in RowsToCopy()) sb.AppendLine(string.Join("\t", cols.Select(c => CellText(n, c))));
            if (sb.Length > 0) Clipboard.SetText(sb.ToString());
        }

        /// <summary>Writes the visible rows and columns as an Excel XML (SpreadsheetML) workbook.</summary>
        public void ExportToXls(string filePath)
        {
            const string ns = "urn:schemas-microsoft-com:office:spreadsheet";
            List<TreeListColumn> cols = VisibleColumns;
            using (XmlWriter w = XmlWriter.Create(filePath, new XmlWriterSettings { Indent = true }))
            {
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ns);
                w.WriteAttributeString("xmlns", "ss", null, ns);
                w.WriteStartElement("Worksheet", ns);
                w.WriteAttributeString("Name", ns, "Sheet1");
                w.WriteStartElement("Table", ns);
                IEnumerable<string[]> rows = new[] { cols.Select(c => c.DisplayCaption).ToArray() }
                    .Concat(VisibleNodes.Select(n => cols.Select(c => CellText(n, c)).ToArray()));
                foreach (string[] row in rows)
                {
                    w.WriteStartElement("Row", ns);
                    foreach (string cell in row)
                    {
                        w.WriteStartElement("Cell", ns);
                        w.WriteStartElement("Data", ns);
                        w.WriteAttributeString("Type", ns, "String");
                        w.WriteString(cell);
                        w.WriteEndElement();
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }
        #endregion

        #region update and layout
        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0 && layoutPending) LayoutChanged();
        }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        /// <summary>Recomputes scrolling and raises LayoutUpdated (once per burst of changes while the control is shown).</summary>
        internal void LayoutChanged()
        {
            if (updateCount > 0) { layoutPending = true; return; }
            layoutPending = false;
            UpdateScrollBars();
            int clamped = Math.Max(0, Math.Min(topIndex, MaxTopIndex));
            if (clamped != topIndex) { topIndex = clamped; TopVisibleNodeIndexChanged?.Invoke(this, EventArgs.Empty); }
            Invalidate();
            if (!IsHandleCreated) { LayoutUpdated?.Invoke(this, EventArgs.Empty); return; }
            if (layoutPosted) return;
            layoutPosted = true;
            BeginInvoke(new Action(() => { layoutPosted = false; if (!IsDisposed) LayoutUpdated?.Invoke(this, EventArgs.Empty); }));
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); if (Columns != null) LayoutChanged(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); LayoutChanged(); }

        private int RowPitch { get { return RowHeight + 1; } }
        private int RowsTop { get { return ColumnPanelRowHeight; } }
        private int RowsBottom { get { return ClientSize.Height - (hScroll.Visible ? hScroll.Height : 0); } }
        private int ContentRight { get { return ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0); } }
        private int PageRowCount { get { return Math.Max(0, (RowsBottom - RowsTop) / RowPitch); } }
        private int DisplayedRowCount { get { return Math.Max(0, (RowsBottom - RowsTop + RowPitch - 1) / RowPitch); } }
        private int MaxTopIndex { get { return Math.Max(0, VisibleNodes.Count - Math.Max(1, PageRowCount)); } }

        private List<TreeListColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => c.AbsoluteIndex).ToList(); }
        }

        /// <summary>Column x positions (before horizontal scrolling); AutoWidth stretches them to the width.</summary>
        private List<KeyValuePair<TreeListColumn, int>> ColumnWidths()
        {
            List<TreeListColumn> cols = VisibleColumns;
            int total = cols.Sum(c => c.Width);
            int avail = ContentRight - IndicatorWidth;
            List<KeyValuePair<TreeListColumn, int>> result = new List<KeyValuePair<TreeListColumn, int>>();
            foreach (TreeListColumn c in cols)
            {
                int w = OptionsView.AutoWidth && total > 0 && avail > 0 ? Math.Max(c.MinWidth, c.Width * avail / total) : c.Width;
                result.Add(new KeyValuePair<TreeListColumn, int>(c, w));
            }
            return result;
        }

        private void UpdateScrollBars()
        {
            if (vScroll == null) return;
            int count = VisibleNodes.Count, page = Math.Max(1, (ClientSize.Height - RowsTop) / RowPitch);
            vScroll.Visible = count > page;
            int colsWidth = ColumnWidths().Sum(p => p.Value) + IndicatorWidth;
            hScroll.Visible = horzScroll == ScrollVisibility.Always || (horzScroll == ScrollVisibility.Auto && !OptionsView.AutoWidth && colsWidth > ClientSize.Width);
            vScroll.Bounds = new Rectangle(ClientSize.Width - vScroll.Width, RowsTop, vScroll.Width, Math.Max(0, RowsBottom - RowsTop));
            hScroll.Bounds = new Rectangle(0, ClientSize.Height - hScroll.Height, ContentRight, hScroll.Height);
            vScroll.Maximum = Math.Max(0, count - 1);
            vScroll.LargeChange = Math.Max(1, PageRowCount);
            vScroll.Value = Math.Max(0, Math.Min(topIndex, vScroll.Maximum));
            hScroll.Maximum = Math.Max(0, colsWidth);
            hScroll.LargeChange = Math.Max(1, ContentRight);
            if (hScroll.Value > Math.Max(0, colsWidth - ContentRight)) hScroll.Value = Math.Max(0, colsWidth - ContentRight);
        }

        private int HOffset { get { return hScroll.Visible ? hScroll.Value : 0; } }

        private Rectangle RowBounds(int visibleIndex)
        {
            return new Rectangle(0, RowsTop + (visibleIndex - topIndex) * RowPitch, ContentRight, RowHeight);
        }

        private Rectangle CellBounds(TreeListNode node, TreeListColumn column)
        {
            Rectangle row = RowBounds(GetVisibleIndexByNode(node));
            int x = IndicatorWidth - HOffset;
            foreach (KeyValuePair<TreeListColumn, int> p in ColumnWidths())
            {
                if (p.Key == column) return new Rectangle(x, row.Y, p.Value, row.Height);
                x += p.Value;
            }
            return Rectangle.Empty;
        }

        private bool HasHierarchy { get { return Nodes.Any(n => n.HasChildren); } }
        private int NodeIndent(TreeListNode node) { return node.Level * Indent + (HasHierarchy ? Indent : 0); }

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            TreeListHitInfo hit = new TreeListHitInfo();
            int x = IndicatorWidth - HOffset;
            TreeListColumn column = null;
            Rectangle colRect = Rectangle.Empty;
            bool first = true, firstColumn = false;
            if (pt.X >= IndicatorWidth && pt.X < ContentRight)
                foreach (KeyValuePair<TreeListColumn, int> p in ColumnWidths())
                {
                    if (pt.X >= x && pt.X < x + p.Value) { column = p.Key; colRect = new Rectangle(x, 0, p.Value, 0); firstColumn = first; break; }
                    x += p.Value;
                    first = false;
                }
            hit.Column = column;
            if (pt.Y >= 0 && pt.Y < RowsTop)
            {
                hit.HitInfoType = column == null ? HitInfoType.None : pt.X >= colRect.Right - 4 ? HitInfoType.ColumnEdge : HitInfoType.Column;
                hit.Bounds = new Rectangle(colRect.X, 0, colRect.Width, RowsTop);
                return hit;
            }
            if (pt.Y < RowsTop || pt.Y >= RowsBottom || pt.X >= ContentRight) return hit;
            int v = topIndex + (pt.Y - RowsTop) / RowPitch;
            if (v >= VisibleNodes.Count) return hit;
            hit.Node = VisibleNodes[v];
            hit.Bounds = RowBounds(v);
            if (column == null) { hit.HitInfoType = pt.X < IndicatorWidth ? HitInfoType.RowIndicator : HitInfoType.None; return hit; }
            hit.HitInfoType = HitInfoType.Cell;
            if (firstColumn)
            {
                int indentEnd = colRect.X + NodeIndent(hit.Node);
                if (hit.Node.HasChildren && pt.X >= indentEnd - Indent && pt.X < indentEnd) hit.HitInfoType = HitInfoType.Button;
                else if (OptionsView.ShowCheckBoxes && pt.X >= indentEnd && pt.X < indentEnd + Indent) hit.HitInfoType = HitInfoType.NodeCheckBox;
            }
            return hit;
        }
        #endregion

        #region painting
        private string CellText(TreeListNode node, TreeListColumn column)
        {
            object v = node.GetValue(column);
            if (v == null || v is DBNull) return "";
            if (v is Color) return ((Color)v).IsNamedColor ? ((Color)v).Name : ColorTranslator.ToHtml((Color)v);
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Only the header and indicator AppearanceObject fonts and alignment take effect; the stub
        /// paints with system colors, plain 3D borders and text glyphs for the expand buttons,
        /// while DevExpress paints through its skins and appearance settings.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            List<KeyValuePair<TreeListColumn, int>> cols = ColumnWidths();
            int right = ContentRight;
            using (Pen grid = new Pen(SystemColors.ControlLight))
            {
                // Header.
                Rectangle hdr = new Rectangle(0, 0, right, RowsTop);
                g.FillRectangle(SystemBrushes.Control, hdr);
                int x = IndicatorWidth - HOffset;
                foreach (KeyValuePair<TreeListColumn, int> p in cols)
                {
                    Rectangle r = new Rectangle(x, 0, p.Value, RowsTop);
                    if (r.Right > IndicatorWidth && r.Left < right)
                    {
                        ControlPaint.DrawBorder3D(g, r, Border3DStyle.RaisedInner);
                        string text = p.Key.DisplayCaption + (p.Key.SortOrder == SortOrder.Ascending ? " ▲" : p.Key.SortOrder == SortOrder.Descending ? " ▼" : "");
                        TextRenderer.DrawText(g, text, p.Key.AppearanceHeader.GetFont(Font), Rectangle.Inflate(r, -3, 0), SystemColors.ControlText, p.Key.AppearanceHeader.GetFlags(TextFormatFlags.VerticalCenter));
                    }
                    x += p.Value;
                }
                if (IndicatorWidth > 0) { g.FillRectangle(SystemBrushes.Control, 0, 0, IndicatorWidth, RowsTop); ControlPaint.DrawBorder3D(g, new Rectangle(0, 0, IndicatorWidth, RowsTop), Border3DStyle.RaisedInner); }

                // Rows.
                List<TreeListNode> visible = VisibleNodes;
                int shown = Math.Min(DisplayedRowCount, visible.Count - topIndex);
                g.SetClip(new Rectangle(0, RowsTop, right, Math.Max(0, RowsBottom - RowsTop)));
                for (int i = 0; i < shown; i++)
                {
                    TreeListNode node = visible[topIndex + i];
                    Rectangle row = RowBounds(topIndex + i);
                    bool selected = Selection.Contains(node);
                    Color fore = selected ? SystemColors.HighlightText : ForeColor;
                    if (selected) g.FillRectangle(SystemBrushes.Highlight, row);
                    x = IndicatorWidth - HOffset;
                    bool first = true;
                    foreach (KeyValuePair<TreeListColumn, int> p in cols)
                    {
                        Rectangle cell = new Rectangle(x, row.Y, p.Value, row.Height);
                        x += p.Value;
                        if (cell.Right <= IndicatorWidth || cell.Left >= right) { first = false; continue; }
                        Rectangle textRect = cell;
                        if (first)
                        {
                            int indent = NodeIndent(node);
                            if (node.HasChildren) TextRenderer.DrawText(g, node.expanded ? "−" : "+", Font, new Rectangle(cell.X + indent - Indent, cell.Y, Indent, cell.Height), fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                            if (OptionsView.ShowCheckBoxes)
                            {
                                ControlPaint.DrawCheckBox(g, new Rectangle(cell.X + indent + 2, cell.Y + (cell.Height - 12) / 2, 12, 12), node.isChecked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                                indent += Indent;
                            }
                            textRect = new Rectangle(cell.X + indent, cell.Y, Math.Max(0, cell.Width - indent), cell.Height);
                        }
                        first = false;
                        CustomDrawNodeCell?.Invoke(this, new CustomDrawNodeCellEventArgs(g, textRect, node, p.Key));
                        DrawCellValue(g, textRect, node, p.Key, CellText(node, p.Key), fore);
                        if (node == focusedNode && p.Key == focusedColumn && Focused) ControlPaint.DrawFocusRectangle(g, cell);
                        g.DrawLine(grid, cell.Right - 1, cell.Y, cell.Right - 1, cell.Bottom);
                    }
                    g.DrawLine(grid, 0, row.Bottom, right, row.Bottom);
                    if (IndicatorWidth > 0) DrawIndicator(g, new Rectangle(0, row.Y, IndicatorWidth, row.Height), node);
                }
                g.ResetClip();
            }
            base.OnPaint(e);
        }

        private void DrawCellValue(Graphics g, Rectangle r, TreeListNode node, TreeListColumn column, string text, Color fore)
        {
            object v = node.GetValue(column);
            if (column.ColumnEdit is RepositoryItemCheckEdit || v is bool)
            {
                bool on = v is bool ? (bool)v : string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
                ControlPaint.DrawCheckBox(g, new Rectangle(r.X + (r.Width - 12) / 2, r.Y + (r.Height - 12) / 2, 12, 12), on ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                return;
            }
            if (v is Color)
            {
                using (SolidBrush b = new SolidBrush((Color)v)) g.FillRectangle(b, r.X + 2, r.Y + 2, 14, r.Height - 4);
                r = new Rectangle(r.X + 18, r.Y, Math.Max(0, r.Width - 18), r.Height);
            }
            TextRenderer.DrawText(g, text, Font, Rectangle.Inflate(r, -2, 0), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }

        private void DrawIndicator(Graphics g, Rectangle r, TreeListNode node)
        {
            g.FillRectangle(SystemBrushes.Control, r);
            ControlPaint.DrawBorder3D(g, r, Border3DStyle.RaisedInner);
            IndicatorObjectInfoArgs args = new IndicatorObjectInfoArgs { IsRowIndicator = true };
            CustomDrawNodeIndicator?.Invoke(this, new CustomDrawNodeIndicatorEventArgs(g, r, node, args));
            string text = !string.IsNullOrEmpty(args.DisplayText) ? args.DisplayText : node == focusedNode ? "▶" : "";
            TextRenderer.DrawText(g, text, args.Appearance.GetFont(Font), Rectangle.Inflate(r, -2, 0), SystemColors.ControlText, args.Appearance.GetFlags(TextFormatFlags.VerticalCenter | (string.IsNullOrEmpty(args.DisplayText) ? TextFormatFlags.HorizontalCenter : 0)));
        }
        #endregion

        #region mouse and keyboard
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused) Focus();
            DXMouseEventArgs dx = DXMouseEventArgs.GetMouseArgs(e);
            base.OnMouseDown(dx);
            if (dx.Handled) return;
            CloseEditor(true);
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            pendingSingleSelect = null;
            if (hit.HitInfoType == HitInfoType.ColumnEdge && e.Button == MouseButtons.Left && hit.Column.OptionsColumn.AllowSize)
            {
                resizeColumn = hit.Column; resizeStartX = e.X; resizeStartWidth = hit.Column.Width;
                return;
            }
            // A left click on a header only starts a resize at the column's edge, because no node
            // is hit there; it neither sorts nor drags the column, although DevExpress does both
            // by default. In this stub, sorting comes only from the header menu or from SortOrder.
            if (hit.Node == null) return;
            if (hit.HitInfoType == HitInfoType.Button) { SetExpanded(hit.Node, !hit.Node.expanded, true); return; }
            if (hit.HitInfoType == HitInfoType.NodeCheckBox)
            {
                hit.Node.isChecked = !hit.Node.isChecked;
                Invalidate();
                AfterCheckNode?.Invoke(this, new NodeEventArgs(hit.Node));
                return;
            }
            bool wasFocusedCell = hit.Node == focusedNode && hit.Column != null && hit.Column == focusedColumn;
            if (e.Button == MouseButtons.Left || !Selection.Contains(hit.Node))
            {
                if (OptionsSelection.MultiSelect && (ModifierKeys & Keys.Control) != 0) { if (Selection.Contains(hit.Node)) Selection.Remove(hit.Node); else Selection.Add(hit.Node); anchorNode = hit.Node; }
                else if (OptionsSelection.MultiSelect && (ModifierKeys & Keys.Shift) != 0 && anchorNode != null) SelectRange(anchorNode, hit.Node);
                else if (OptionsSelection.MultiSelect && Selection.Contains(hit.Node) && Selection.Count > 1) pendingSingleSelect = hit.Node;
                else { Selection.Clear(); Selection.Add(hit.Node); anchorNode = hit.Node; }
            }
            SetFocusedNode(hit.Node);
            if (hit.Column != null) SetFocusedColumn(hit.Column);
            // A column with no ColumnEdit gets an editor here only from a double-click or F2;
            // DevExpress also opens the editor on a click in the cell that already has focus.
            if (e.Button == MouseButtons.Left && hit.Column != null && CanEdit(hit.Column) && hit.Column.ColumnEdit != null)
            {
                if (hit.Column.ColumnEdit is RepositoryItemCheckEdit)
                {
                    object v = hit.Node.GetValue(hit.Column);
                    CommitValue(hit.Node, hit.Column, !(v is bool && (bool)v));
                }
                else if (wasFocusedCell) ShowEditor();
            }
        }

        private void SelectRange(TreeListNode from, TreeListNode to)
        {
            int a = GetVisibleIndexByNode(from), b = GetVisibleIndexByNode(to);
            if (a < 0 || b < 0) return;
            Selection.Clear();
            for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++) Selection.Add(VisibleNodes[i]);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (resizeColumn != null) { resizeColumn.Width = resizeStartWidth + e.X - resizeStartX; return; }
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            Cursor = hit.HitInfoType == HitInfoType.ColumnEdge ? Cursors.VSplit : Cursors.Default;
            base.OnMouseMove(DXMouseEventArgs.GetMouseArgs(e));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            resizeColumn = null;
            if (pendingSingleSelect != null) { Selection.Clear(); Selection.Add(pendingSingleSelect); anchorNode = pendingSingleSelect; pendingSingleSelect = null; }
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            base.OnMouseUp(DXMouseEventArgs.GetMouseArgs(e));
            if (e.Button != MouseButtons.Right) return;
            if (hit.HitInfoType == HitInfoType.Column || hit.HitInfoType == HitInfoType.ColumnEdge)
            {
                TreeListColumnMenu menu = new TreeListColumnMenu(hit.Column);
                TreeListColumn col = hit.Column;
                // The menu holds just the two sort items; the DevExpress column header menu also
                // has entries such as Clear Sorting, Column Chooser and Best Fit.
                menu.Items.Add(new DXMenuItem("Sort Ascending", (s, a) => col.SortOrder = SortOrder.Ascending));
                menu.Items.Add(new DXMenuItem("Sort Descending", (s, a) => col.SortOrder = SortOrder.Descending));
                PopupMenuShowingEventArgs pe = new PopupMenuShowingEventArgs(menu);
                PopupMenuShowing?.Invoke(this, pe);
                headerMenuShown = true;
                if (pe.Allow && pe.Menu != null && pe.Menu.Items.Count > 0) pe.Menu.ShowAt(this, e.Location);
            }
            else
            {
                PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(null));
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(DXMouseEventArgs.GetMouseArgs(e));
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.Node != null && (hit.HitInfoType == HitInfoType.Cell || hit.HitInfoType == HitInfoType.RowIndicator)) RowClick?.Invoke(this, new RowClickEventArgs(e, hit.Node));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            DXMouseEventArgs dx = DXMouseEventArgs.GetMouseArgs(e);
            base.OnMouseDoubleClick(dx);
            if (dx.Handled || activeEditor != null) return;
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.Node == null || hit.HitInfoType != HitInfoType.Cell) return;
            if (hit.Column != null && CanEdit(hit.Column)) ShowEditor();
            else if (hit.Node.HasChildren) SetExpanded(hit.Node, !hit.Node.expanded, true);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            TopVisibleNodeIndex = topIndex - Math.Sign(e.Delta) * 3;
        }

        protected override void WndProc(ref Message m)
        {
            // A header right-click shows the column menu, not the control's context menu.
            if (m.Msg == 0x7B && headerMenuShown) { headerMenuShown = false; return; }
            if (m.Msg == 0x7B) headerMenuShown = false;
            base.WndProc(ref m);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            int i = GetVisibleIndexByNode(focusedNode), target = i;
            switch (e.KeyCode)
            {
                case Keys.Up: target = i - 1; break;
                case Keys.Down: target = i + 1; break;
                case Keys.PageUp: target = i - Math.Max(1, PageRowCount); break;
                case Keys.PageDown: target = i + Math.Max(1, PageRowCount); break;
                case Keys.Home: target = 0; break;
                case Keys.End: target = VisibleNodes.Count - 1; break;
                case Keys.Left: if (focusedNode != null) SetExpanded(focusedNode, false, true); return;
                case Keys.Right: if (focusedNode != null) SetExpanded(focusedNode, true, true); return;
                case Keys.F2: ShowEditor(); return;
                case Keys.Space:
                    if (OptionsView.ShowCheckBoxes && focusedNode != null) { focusedNode.isChecked = !focusedNode.isChecked; Invalidate(); AfterCheckNode?.Invoke(this, new NodeEventArgs(focusedNode)); }
                    return;
                default: return;
            }
            if (VisibleNodes.Count == 0) return;
            TreeListNode node = VisibleNodes[Math.Max(0, Math.Min(VisibleNodes.Count - 1, target))];
            if (e.Shift && OptionsSelection.MultiSelect && anchorNode != null) SelectRange(anchorNode, node);
            else { Selection.Clear(); Selection.Add(node); anchorNode = node; }
            SetFocusedNode(node);
            e.Handled = true;
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
        #endregion

        #region editing
        private bool CanEdit(TreeListColumn column)
        {
            return OptionsBehavior.Editable && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly;
        }

        /// <summary>Opens the focused cell's editor: a TextEdit for plain cells, else one matching the column's editor.</summary>
        public void ShowEditor()
        {
            TreeListNode node = focusedNode;
            TreeListColumn column = focusedColumn;
            if (activeEditor != null || node == null || column == null || !CanEdit(column)) return;
            MakeNodeVisible(node);
            object value = node.GetValue(column);
            RepositoryItem item = column.ColumnEdit;
            Control editor;
            if (item is RepositoryItemCheckEdit)
            {
                CheckEdit chk = new CheckEdit { Checked = value is bool && (bool)value, BackColor = BackColor };
                chk.CheckedChanged += (s, e) => CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(node, column, chk.Checked));
                editor = chk;
            }
            else if (item is RepositoryItemComboBox || item is RepositoryItemColorEdit)
            {
                // A RepositoryItemColorEdit is shown here as a combo of fixed color names, while
                // the DevExpress ColorEdit opens a color palette; any other editor type, such as a
                // date or lookup editor, gets a plain TextEdit.
                ComboBoxEdit combo = new ComboBoxEdit();
                RepositoryItemComboBox rc = item as RepositoryItemComboBox;
                if (rc != null) { foreach (object o in rc.Items) combo.Items.Add(o); if (rc.TextEditStyle != TextEditStyles.Standard) combo.DropDownStyle = ComboBoxStyle.DropDownList; }
                else foreach (string n in new[] { "Black", "White", "Red", "Green", "Blue", "Yellow", "Orange", "Purple", "Magenta", "Cyan", "Gray", "Brown", "DodgerBlue", "Lime", "Navy", "Pink" }) combo.Items.Add(n);
                string text = value is Color ? CellText(node, column) : value?.ToString();
                combo.SelectedItem = text;
                if (combo.SelectedIndex < 0 && combo.DropDownStyle != ComboBoxStyle.DropDownList) combo.Text = text ?? "";
                combo.SelectedIndexChanged += (s, e) => CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(node, column, combo.SelectedItem));
                editor = combo;
            }
            else if (item is RepositoryItemSpinEdit)
            {
                RepositoryItemSpinEdit rs = (RepositoryItemSpinEdit)item;
                SpinEdit spin = new SpinEdit();
                spin.Properties.IsFloatValue = rs.IsFloatValue;
                spin.Properties.MinValue = rs.MinValue;
                spin.Properties.MaxValue = rs.MaxValue;
                spin.EditValue = value;
                spin.ValueChanged += (s, e) => CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(node, column, spin.Value));
                editor = spin;
            }
            else
            {
                TextEdit text = new TextEdit { BorderStyle = BorderStyle.FixedSingle, Text = value?.ToString() ?? "" };
                text.TextChanged += (s, e) => CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(node, column, text.Text));
                editor = text;
            }
            editor.Bounds = CellBounds(node, column);
            editor.Font = Font;
            editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { CloseEditor(true); e.Handled = e.SuppressKeyPress = true; }
                else if (e.KeyCode == Keys.Escape) { CloseEditor(false); e.Handled = e.SuppressKeyPress = true; }
            };
            editor.Leave += (s, e) => CloseEditor(true);
            activeEditor = editor;
            editNode = node;
            editColumn = column;
            Controls.Add(editor);
            editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        private object EditorValue(Control editor, object old)
        {
            if (editor is CheckEdit) return ((CheckEdit)editor).Checked;
            if (editor is SpinEdit) { decimal d = ((SpinEdit)editor).Value; return old is int ? (object)(int)d : old is float ? (object)(float)d : old is double ? (object)(double)d : d; }
            if (editor is ComboBoxEdit)
            {
                string s = ((ComboBoxEdit)editor).SelectedItem?.ToString() ?? editor.Text;
                if (old is Color) { Color c = Color.FromName(s); if (!c.IsKnownColor) { try { c = ColorTranslator.FromHtml(s); } catch (Exception) { c = (Color)old; } } return c; }
                return s;
            }
            return editor.Text;
        }

        internal void CloseEditor(bool commit)
        {
            Control editor = activeEditor;
            if (editor == null) return;
            activeEditor = null;
            TreeListNode node = editNode;
            TreeListColumn column = editColumn;
            if (commit && node != null && node.TreeList == this)
            {
                object old = node.GetValue(column);
                BaseContainerValidateEditorEventArgs ve = new BaseContainerValidateEditorEventArgs(EditorValue(editor, old));
                ValidatingEditor?.Invoke(this, ve);
                if (!Equals(old, ve.Value)) CommitValue(node, column, ve.Value);
            }
            Controls.Remove(editor);
            editor.Dispose();
            if (!IsDisposed && CanFocus) Focus();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        private void CommitValue(TreeListNode node, TreeListColumn column, object value)
        {
            node.SetValue(column, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
        }
        #endregion
    }
}
