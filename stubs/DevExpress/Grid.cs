// Stand-in for the DevExpress WinForms suite (commercial, not served): the data grid
// (DevExpress.XtraGrid.*) that the program calls, written from its callers. GridControl hosts a
// System.Windows.Forms.DataGridView in virtual mode that its GridView drives; row handles are the
// indexes of the rows that pass the filter, in data source order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Grid types that the program calls, backed by a virtual-mode DataGridView. GridView copies
    /// the data source's rows into a list and filters them into a handle list. It answers the
    /// DataGridView's value requests through ReadCell, which asks CustomUnboundColumnData for
    /// unbound columns. Changes to columns, options and filters call back into the view, which
    /// rebuilds the DataGridView columns and the find and auto-filter strip, and waits to do so
    /// while BeginUpdate calls are open. Editing lays a CheckEdit or TextEdit control over the cell
    /// and writes its value back through PostEditor.
    /// </summary>
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class ViewRepositoryCollection : List<BaseView>
    {
        public new void AddRange(IEnumerable<BaseView> views) { base.AddRange(views); }
    }

    /// <summary>Hosts a DataGridView (and a find/auto-filter strip above it) that the main view drives.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        internal readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, BackgroundColor = SystemColors.Window };
        internal readonly Panel FilterStrip = new Panel { Dock = DockStyle.Top, Height = 0, Visible = false };
        private object dataSource;
        private BaseView mainView;

        public GridControl()
        {
            Controls.Add(Grid);
            Controls.Add(FilterStrip);
            Size = new Size(300, 200);
            Grid.MouseDown += (s, e) => Forward(e, OnMouseDown, v => v.DefaultMouseDown);
            Grid.MouseUp += (s, e) => Forward(e, OnMouseUp, null);
            Grid.MouseDoubleClick += (s, e) => Forward(e, OnMouseDoubleClick, v => v.DefaultMouseDoubleClick);
        }

        private void Forward(MouseEventArgs e, Action<MouseEventArgs> raise, Func<GridView, Action<Point>> fallback)
        {
            DXMouseEventArgs dx = new DXMouseEventArgs(e.Button, e.Clicks, e.X + Grid.Left, e.Y + Grid.Top, e.Delta);
            raise(dx);
            GridView view = mainView as GridView;
            if (!dx.Handled && view != null && fallback != null && e.Button == MouseButtons.Left) fallback(view)(dx.Location);
        }

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null && value.GridControl != this) value.GridControl = this; }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; (mainView as GridView)?.DataSourceChanged(); }
        }

        public void BeginUpdate() { (mainView as GridView)?.BeginUpdate(); }
        public void EndUpdate() { (mainView as GridView)?.EndUpdate(); }
        public void RefreshDataSource() { (mainView as GridView)?.RefreshData(); }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class GridColumn : Component
    {
        private string caption = "", fieldName = "";
        private bool visible;
        private int visibleIndex = -1, width = 75;
        internal GridView View;

        public string Name { get; set; } = "";
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        public RepositoryItem ColumnEdit { get; set; }
        public int MinWidth { get; set; } = 20;
        public UnboundColumnType UnboundType { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        internal int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public int Width { get { return width; } set { width = Math.Max(MinWidth, value); Changed(); } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value && visibleIndex < 0) visibleIndex = View == null ? 0 : View.Columns.Count(c => c.visible && c != this);
                if (!value) visibleIndex = -1;
                Changed();
            }
        }

        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; visible = value >= 0; Changed(); } }

        /// <summary>The editor used for the cells: ColumnEdit, else a check editor for Boolean data, else a text editor.</summary>
        public RepositoryItem RealColumnEdit
        {
            // Every non-Boolean field gets a text editor here, and each call makes a new instance.
            // DevExpress picks a default editor by data type, for example a date editor for
            // DateTime fields.
            get
            {
                if (ColumnEdit != null) return ColumnEdit;
                if (UnboundType == UnboundColumnType.Boolean || View?.FieldType(this) == typeof(bool)) return new RepositoryItemCheckEdit();
                return new RepositoryItemTextEdit();
            }
        }

        internal string DisplayCaption { get { return string.IsNullOrEmpty(caption) ? fieldName : caption; } }
        private void Changed() { View?.ColumnsChanged(); }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> list = new List<GridColumn>();
        private readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }

        public int Count { get { return list.Count; } }
        public GridColumn this[int index] { get { return index >= 0 && index < list.Count ? list[index] : null; } }
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }
        public GridColumn ColumnByFieldName(string fieldName) { return list.FirstOrDefault(c => c.FieldName == fieldName); }
        public int IndexOf(GridColumn column) { return list.IndexOf(column); }
        public void Add(GridColumn column) { Insert(list.Count, column); }
        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) { c.View = view; list.Add(c); } view.ColumnsChanged(); }
        public void Insert(int index, GridColumn column) { column.View = view; list.Insert(Math.Max(0, Math.Min(index, list.Count)), column); view.ColumnsChanged(); }
        public void Remove(GridColumn column) { list.Remove(column); view.ColumnsChanged(); }
        public void RemoveAt(int index) { if (index >= 0 && index < list.Count) { list.RemoveAt(index); view.ColumnsChanged(); } }
        public void Clear() { list.Clear(); view.ColumnsChanged(); }
        public IEnumerator<GridColumn> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum GridAnimationType { Default, AnimateAllContent, AnimateFocusedItem, NeverAnimate }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl grid;
        public string Name { get; set; } = "";
        public GridControl GridControl
        {
            get { return grid; }
            set { grid = value; if (value != null && value.MainView == null) value.MainView = this; OnGridControlChanged(); }
        }
        internal virtual void OnGridControlChanged() { }
        public abstract void BeginInit();
        public abstract void EndInit();
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetData)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; IsGetData = isGetData; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public bool IsGetData { get; }
        public object Value { get; set; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    /// <summary>A column's filter text; a row passes when the cell's text contains it (case ignored).</summary>
    public class ViewColumnFilterInfo
    {
        public ViewColumnFilterInfo(GridColumn column, string filterText) { Column = column; FilterText = filterText ?? ""; }
        public GridColumn Column { get; }
        public string FilterText { get; }
    }

    public class ViewFilter : IEnumerable<ViewColumnFilterInfo>
    {
        private readonly List<ViewColumnFilterInfo> list = new List<ViewColumnFilterInfo>();
        private readonly GridView view;
        internal ViewFilter(GridView view) { this.view = view; }
        public int Count { get { return list.Count; } }
        public ViewColumnFilterInfo this[int index] { get { return list[index]; } }
        public void Clear() { list.Clear(); view.FilterChanged(); }
        public void AddRange(ViewColumnFilterInfo[] filters)
        {
            foreach (ViewColumnFilterInfo f in filters) if (f != null) { list.RemoveAll(x => x.Column == f.Column); list.Add(f); }
            view.FilterChanged();
        }
        internal void Set(GridColumn column, string text)
        {
            list.RemoveAll(x => x.Column == column);
            if (!string.IsNullOrEmpty(text)) list.Add(new ViewColumnFilterInfo(column, text));
            view.FilterChanged();
        }
        public IEnumerator<ViewColumnFilterInfo> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public bool InRowCell { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { Default, None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        internal CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        internal RowIndicatorCustomDrawEventArgs(int rowHandle, IndicatorObjectInfoArgs info) { RowHandle = rowHandle; Info = info; }
        public int RowHandle { get; }
        public IndicatorObjectInfoArgs Info { get; }
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class ColumnViewOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public bool ClearFindOnClose { get; set; } = true;
        public int FindDelay { get; set; } = 1000;
        public FindMode FindMode { get; set; }
        public bool ShowFindButton { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    /// <summary>
    /// This stub stores these options and never reads them, so it shows no detail views, unlike
    /// DevExpress, which supports master-detail rows.
    /// </summary>
    public class GridOptionsDetail
    {
        public bool AllowZoomDetail { get; set; } = true;
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool SmartDetailExpand { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public string CheckBoxSelectorField { get; set; } = "";
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    /// <summary>
    /// Apart from ShowAutoFilterRow, this stub stores these options and never reads them. So it
    /// shows no group panel, although ShowGroupPanel starts true and DevExpress shows the group
    /// panel by default.
    /// </summary>
    public class GridOptionsView
    {
        public GridAnimationType AnimationType { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    /// <summary>The rows and columns of the grid control's data source, shown through its DataGridView.</summary>
    public class GridView : BaseView
    {
        private readonly List<object> records = new List<object>();
        private readonly List<int> handles = new List<int>();
        private readonly Dictionary<int, int> handleOf = new Dictionary<int, int>();
        private readonly List<TextBox> filterBoxes = new List<TextBox>();
        private PropertyDescriptorCollection props;
        private TextBox findBox;
        private int updateCount, focusedRow = GridControl.InvalidRowHandle, editRow;
        private bool dataPending, columnsPending, syncingFilter;
        private GridColumn focusedColumn, editColumn;
        private Control activeEditor;
        private DataGridView wired;

        public GridView() { Columns = new GridColumnCollection(this); ActiveFilter = new ViewFilter(this); }
        public GridView(GridControl grid) : this() { GridControl = grid; }

        #region properties and events
        public GridColumnCollection Columns { get; }
        public ViewFilter ActiveFilter { get; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int IndicatorWidth { get; set; } = -1;
        public int RowHeight { get; set; } = -1;
        public Control ActiveEditor { get { return activeEditor; } }
        public int DataRowCount { get { return handles.Count; } }
        /// <summary>
        /// Setting this only stores the handle. The DataGridView's current cell does not move,
        /// nothing scrolls and no event is raised, whereas DevExpress focuses the row, makes it
        /// visible and raises FocusedRowChanged.
        /// </summary>
        public int FocusedRowHandle { get { return focusedRow; } set { focusedRow = value; } }
        public GridColumn FocusedColumn { get { return focusedColumn; } set { focusedColumn = value; } }

        public event CellValueChangedEventHandler CellValueChanged;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event EventHandler HiddenEditor;
        public event EventHandler ShownEditor;
        public event CancelEventHandler ShowingEditor;
        public event KeyEventHandler KeyDown;
        public event SelectionChangedEventHandler SelectionChanged;
        #endregion

        private DataGridView Dgv { get { return GridControl?.Grid; } }

        internal override void OnGridControlChanged()
        {
            DataGridView g = Dgv;
            if (g == null || g == wired) return;
            wired = g;
            g.VirtualMode = true;
            g.ReadOnly = true;
            g.AllowUserToAddRows = g.AllowUserToDeleteRows = g.AllowUserToResizeRows = false;
            g.AutoGenerateColumns = false;
            g.CellValueNeeded += (s, e) => e.Value = DisplayValue(e.RowIndex, (GridColumn)g.Columns[e.ColumnIndex].Tag);
            g.CellPainting += Grid_CellPainting;
            g.CellMouseClick += Grid_CellMouseClick;
            g.RowPostPaint += Grid_RowPostPaint;
            g.CurrentCellChanged += (s, e) =>
            {
                if (g.CurrentCell == null) return;
                focusedRow = g.CurrentCell.RowIndex;
                focusedColumn = (GridColumn)g.Columns[g.CurrentCell.ColumnIndex].Tag;
            };
            g.SelectionChanged += (s, e) => { if (!HasSelector) SelectionChanged?.Invoke(this, new SelectionChangedEventArgs()); };
            g.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            g.Scroll += (s, e) => { CloseEditor(); PositionFilterBoxes(); };
            g.ColumnWidthChanged += (s, e) => { GridColumn c = (GridColumn)e.Column.Tag; if (c != null) c.Width = e.Column.Width; PositionFilterBoxes(); };
            g.SizeChanged += (s, e) => PositionFilterBoxes();
            if (GridControl.DataSource != null) DataSourceChanged();
            else ColumnsChanged();
        }

        #region update, data and columns
        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount > 0) return;
            if (columnsPending) ColumnsChanged();
            if (dataPending) RefreshData();
            Dgv?.Invalidate();
        }

        public override void BeginInit() { BeginUpdate(); }
        public override void EndInit() { EndUpdate(); }

        internal void DataSourceChanged()
        {
            if (Columns.Count == 0 && GridControl?.DataSource != null) PopulateColumns(GridControl.DataSource);
            RefreshData();
        }

        /// <summary>Replaces the columns with one per field of the data source's rows.</summary>
        public void PopulateColumns(object dataSource)
        {
            BeginUpdate();
            Columns.Clear();
            if (dataSource != null)
                foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(dataSource))
                    Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, Name = "col" + p.Name, Visible = true });
            EndUpdate();
        }

        internal Type FieldType(GridColumn column)
        {
            PropertyDescriptor p = props?[column.FieldName];
            return p == null ? null : Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
        }

        /// <summary>Re-reads the rows from the data source and applies the filter; inside BeginUpdate the rows
        /// (DataRowCount, GetRow) change at once and only the display waits for EndUpdate.</summary>
        public void RefreshData()
        {
            dataPending = false;
            object ds = GridControl?.DataSource;
            records.Clear();
            IList list = ds == null ? null : ListBindingHelper.GetList(ds) as IList;
            if (list != null) foreach (object o in list) records.Add(o);
            props = ds == null ? null : ListBindingHelper.GetListItemProperties(ds);
            ApplyFilter();
        }

        internal void FilterChanged()
        {
            SyncFilterBoxes();
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            handles.Clear();
            handleOf.Clear();
            List<GridColumn> visible = VisibleColumns;
            string find = findBox?.Text ?? "";
            for (int i = 0; i < records.Count; i++)
            {
                int ds = i;
                bool pass = ActiveFilter.All(f => f.Column == null || Contains(Text(ReadCell(ds, f.Column)), f.FilterText))
                    && (find.Length == 0 || visible.Any(c => Contains(Text(ReadCell(ds, c)), find)));
                if (!pass) continue;
                handleOf[i] = handles.Count;
                handles.Add(i);
            }
            DataGridView g = Dgv;
            if (g == null) return;
            if (updateCount > 0) { dataPending = true; return; }
            CloseEditor();
            int rows = g.Columns.Count == 0 ? 0 : handles.Count;
            if (g.RowCount != rows) g.RowCount = rows;
            g.Invalidate();
        }

        private static bool Contains(string text, string part) { return text.IndexOf(part, StringComparison.CurrentCultureIgnoreCase) >= 0; }
        private static string Text(object v) { return v == null || v is DBNull ? "" : Convert.ToString(v, CultureInfo.CurrentCulture); }

        private List<GridColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => c.AbsoluteIndex).ToList(); }
        }

        private bool IsCheck(GridColumn c) { return c.RealColumnEdit is RepositoryItemCheckEdit; }

        /// <summary>Rebuilds the DataGridView columns (and the filter strip) from the visible columns.</summary>
        internal void ColumnsChanged()
        {
            DataGridView g = Dgv;
            if (g == null) return;
            if (updateCount > 0) { columnsPending = true; return; }
            columnsPending = false;
            CloseEditor();
            g.Columns.Clear();
            g.MultiSelect = OptionsSelection.MultiSelect;
            g.SelectionMode = OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            if (IndicatorWidth > 4) g.RowHeadersWidth = IndicatorWidth;
            if (RowHeight > 0) g.RowTemplate.Height = RowHeight;
            if (Appearance.Row.Font != null) g.DefaultCellStyle.Font = Appearance.Row.Font;
            foreach (GridColumn c in VisibleColumns)
            {
                DataGridViewColumn dc = IsCheck(c) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                dc.HeaderText = c.DisplayCaption;
                dc.Name = c.FieldName;
                dc.Tag = c;
                dc.MinimumWidth = Math.Max(2, c.MinWidth);
                dc.Width = Math.Max(c.Width, dc.MinimumWidth);
                // In this stub no column can be sorted and rows always keep data source order,
                // unlike DevExpress, where a click on a column header sorts by that column by
                // default.
                dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                dc.Resizable = c.OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.True;
                HorzAlignment a = c.AppearanceCell.TextOptions.HAlignment;
                if (a == HorzAlignment.Center) dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                else if (a == HorzAlignment.Far) dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                g.Columns.Add(dc);
            }
            g.RowCount = g.Columns.Count == 0 ? 0 : handles.Count;
            BuildFilterStrip();
        }
        #endregion

        #region rows and cells
        public int GetDataSourceRowIndex(int rowHandle) { return rowHandle >= 0 && rowHandle < handles.Count ? handles[rowHandle] : -1; }

        public int GetRowHandle(int dataSourceIndex)
        {
            int h;
            return handleOf.TryGetValue(dataSourceIndex, out h) ? h : GridControl.InvalidRowHandle;
        }

        public object GetRow(int rowHandle)
        {
            int ds = GetDataSourceRowIndex(rowHandle);
            return ds >= 0 ? records[ds] : null;
        }

        public DataRow GetDataRow(int rowHandle) { return (GetRow(rowHandle) as DataRowView)?.Row; }

        private object ReadCell(int ds, GridColumn column)
        {
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, ds, null, true);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            PropertyDescriptor p = props?[column.FieldName];
            return p?.GetValue(records[ds]);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            int ds = GetDataSourceRowIndex(rowHandle);
            return ds < 0 || column == null ? null : ReadCell(ds, column);
        }

        /// <summary>
        /// A field with no column gives null here, because the value is read only through a
        /// GridColumn. DevExpress can read any field of the data source by name, even one that has
        /// no column.
        /// </summary>
        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName)); }

        /// <summary>Writes a cell (through CustomUnboundColumnData for unbound columns) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!WriteCell(rowHandle, column, value)) return;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            RefreshRow(rowHandle);
        }

        private bool WriteCell(int rowHandle, GridColumn column, object value)
        {
            int ds = GetDataSourceRowIndex(rowHandle);
            if (ds < 0 || column == null) return false;
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, ds, value, false));
                return true;
            }
            PropertyDescriptor p = props?[column.FieldName];
            if (p == null || p.IsReadOnly) return false;
            Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            object v = value;
            if (v != null && !t.IsInstanceOfType(v))
            {
                try { v = t.IsEnum ? Enum.Parse(t, v.ToString()) : Convert.ChangeType(v, t, CultureInfo.CurrentCulture); }
                catch (Exception) { if (t != typeof(object) && p.PropertyType != typeof(object)) return false; }
            }
            p.SetValue(records[ds], v ?? (records[ds] is DataRowView ? (object)DBNull.Value : null));
            return true;
        }

        public int LocateByValue(string fieldName, object value)
        {
            GridColumn c = Columns.ColumnByFieldName(fieldName);
            if (c == null) return GridControl.InvalidRowHandle;
            for (int h = 0; h < handles.Count; h++)
            {
                object v = GetRowCellValue(h, c);
                if (Equals(v, value) || (v != null && value != null && v.ToString() == value.ToString())) return h;
            }
            return GridControl.InvalidRowHandle;
        }

        public void RefreshRow(int rowHandle) { if (Dgv != null && rowHandle >= 0 && rowHandle < Dgv.RowCount) Dgv.InvalidateRow(rowHandle); }

        public void RefreshRowCell(int rowHandle, GridColumn column)
        {
            DataGridView g = Dgv;
            int ci = column == null || g == null ? -1 : IndexOfColumn(column);
            if (ci >= 0 && rowHandle >= 0 && rowHandle < g.RowCount) g.InvalidateCell(ci, rowHandle);
        }

        private int IndexOfColumn(GridColumn column)
        {
            foreach (DataGridViewColumn dc in Dgv.Columns) if (dc.Tag == column) return dc.Index;
            return -1;
        }

        private object DisplayValue(int rowHandle, GridColumn column)
        {
            object v = GetRowCellValue(rowHandle, column);
            if (IsCheck(column)) return v is bool ? v : (object)false;
            return v is DBNull ? null : v;
        }

        private RepositoryItem CellEdit(int rowHandle, GridColumn column)
        {
            RepositoryItem item = column.RealColumnEdit;
            if (CustomRowCellEdit == null) return item;
            CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(rowHandle, column, item);
            CustomRowCellEdit(this, e);
            return e.RepositoryItem ?? item;
        }
        #endregion

        #region selection
        private GridColumn SelectorColumn { get { return string.IsNullOrEmpty(OptionsSelection.CheckBoxSelectorField) ? null : Columns.ColumnByFieldName(OptionsSelection.CheckBoxSelectorField); } }
        private bool HasSelector { get { return SelectorColumn != null; } }
        private bool IsSelected(int h) { object v = GetRowCellValue(h, SelectorColumn); return v is bool && (bool)v; }

        /// <summary>The selected rows: those whose CheckBoxSelectorField is true, else the grid's selected rows/cells.</summary>
        public int[] GetSelectedRows()
        {
            if (HasSelector) return Enumerable.Range(0, handles.Count).Where(IsSelected).ToArray();
            DataGridView g = Dgv;
            if (g == null) return new int[0];
            return g.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Concat(g.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)).Distinct().OrderBy(i => i).ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= handles.Count) return;
            if (HasSelector) { if (!IsSelected(rowHandle)) WriteCell(rowHandle, SelectorColumn, true); }
            else if (Dgv != null) foreach (DataGridViewCell c in Dgv.Rows[rowHandle].Cells) c.Selected = true;
            RaiseSelectionChanged();
        }

        public void SelectAll()
        {
            if (HasSelector) { for (int h = 0; h < handles.Count; h++) if (!IsSelected(h)) WriteCell(h, SelectorColumn, true); }
            else Dgv?.SelectAll();
            RaiseSelectionChanged();
        }

        public void ClearSelection()
        {
            if (HasSelector) { foreach (int h in GetSelectedRows()) WriteCell(h, SelectorColumn, false); }
            else Dgv?.ClearSelection();
            RaiseSelectionChanged();
        }

        private void RaiseSelectionChanged()
        {
            Dgv?.Invalidate();
            if (HasSelector) SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }
        #endregion

        #region hit test, mouse and painting
        /// <summary>Hit test at a point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            GridHitInfo hit = new GridHitInfo();
            DataGridView g = Dgv;
            if (g == null) return hit;
            DataGridView.HitTestInfo t = g.HitTest(pt.X - g.Left, pt.Y - g.Top);
            if (t.ColumnIndex >= 0) hit.Column = (GridColumn)g.Columns[t.ColumnIndex].Tag;
            if (t.Type == DataGridViewHitTestType.Cell) { hit.RowHandle = t.RowIndex; hit.InRowCell = true; }
            else if (t.Type == DataGridViewHitTestType.RowHeader) hit.RowHandle = t.RowIndex;
            return hit;
        }

        /// <summary>A left press on a check cell toggles it through its editor, unless a MouseDown handler took the press.</summary>
        internal void DefaultMouseDown(Point pt)
        {
            GridHitInfo hit = CalcHitInfo(pt);
            if (!hit.InRowCell) return;
            focusedRow = hit.RowHandle;
            focusedColumn = hit.Column;
            if (!(CellEdit(hit.RowHandle, hit.Column) is RepositoryItemCheckEdit)) return;
            ShowEditor();
            CheckEdit chk = activeEditor as CheckEdit;
            if (chk != null) { chk.Toggle(); CloseEditor(); }
        }

        internal void DefaultMouseDoubleClick(Point pt)
        {
            GridHitInfo hit = CalcHitInfo(pt);
            // Text cells get an editor only from a double click or a ShowEditor call. DevExpress
            // also opens the editor when the user starts typing in the focused cell.
            if (!hit.InRowCell || activeEditor != null) return;
            focusedRow = hit.RowHandle;
            focusedColumn = hit.Column;
            ShowEditor();
        }

        private static List<KeyValuePair<EditorButton, Rectangle>> ButtonRects(RepositoryItemButtonEdit item, Rectangle cell, Graphics g, Font font)
        {
            List<KeyValuePair<EditorButton, Rectangle>> result = new List<KeyValuePair<EditorButton, Rectangle>>();
            int right = cell.Right - 1, left = cell.Left + 1;
            foreach (EditorButton b in item.Buttons.Where(x => x.Visible))
            {
                int w = b.Width > 0 ? b.Width : TextRenderer.MeasureText(g, b.DisplayText, font).Width + 12;
                if (item.TextEditStyle != TextEditStyles.Standard && item.Buttons.Count(x => x.Visible) == 1) w = cell.Width - 2;
                Rectangle r = b.IsLeft ? new Rectangle(left, cell.Top + 1, w, cell.Height - 3) : new Rectangle(right - w, cell.Top + 1, w, cell.Height - 3);
                if (b.IsLeft) left += w; else right -= w;
                result.Add(new KeyValuePair<EditorButton, Rectangle>(b, r));
            }
            return result;
        }

        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            RepositoryItemButtonEdit item = CellEdit(e.RowIndex, (GridColumn)Dgv.Columns[e.ColumnIndex].Tag) as RepositoryItemButtonEdit;
            if (item == null || item is RepositoryItemComboBox || item.Buttons.Count == 0) return;
            e.PaintBackground(e.ClipBounds, true);
            List<KeyValuePair<EditorButton, Rectangle>> rects = ButtonRects(item, e.CellBounds, e.Graphics, Dgv.Font);
            if (item.TextEditStyle == TextEditStyles.Standard) e.PaintContent(e.ClipBounds);
            foreach (KeyValuePair<EditorButton, Rectangle> p in rects)
            {
                ControlPaint.DrawButton(e.Graphics, p.Value, p.Key.Enabled ? ButtonState.Normal : ButtonState.Inactive);
                TextRenderer.DrawText(e.Graphics, p.Key.DisplayText, Dgv.Font, p.Value, p.Key.Enabled ? SystemColors.ControlText : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            e.Handled = true;
        }

        /// <summary>A click on an enabled in-cell button raises the editor's ButtonClick with a ButtonEdit holding the cell value.</summary>
        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left) return;
            GridColumn column = (GridColumn)Dgv.Columns[e.ColumnIndex].Tag;
            RepositoryItemButtonEdit item = CellEdit(e.RowIndex, column) as RepositoryItemButtonEdit;
            if (item == null || item is RepositoryItemComboBox) return;
            Rectangle cell = Dgv.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            Point pt = new Point(cell.X + e.X, cell.Y + e.Y);
            foreach (KeyValuePair<EditorButton, Rectangle> p in ButtonRects(item, cell, Dgv.CreateGraphics(), Dgv.Font))
            {
                if (!p.Value.Contains(pt)) continue;
                if (p.Key.Enabled) PressButton(e.RowIndex, column, item, p.Key);
                return;
            }
        }

        private void PressButton(int rowHandle, GridColumn column, RepositoryItemButtonEdit item, EditorButton button)
        {
            focusedRow = rowHandle;
            focusedColumn = column;
            using (ButtonEdit editor = new ButtonEdit())
            {
                editor.EditValue = GetRowCellValue(rowHandle, column);
                item.RaiseButtonClick(editor, button);
            }
            Dgv?.InvalidateRow(rowHandle);
        }

        private void Grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (CustomDrawRowIndicator == null || !Dgv.RowHeadersVisible) return;
            IndicatorObjectInfoArgs info = new IndicatorObjectInfoArgs { IsRowIndicator = true };
            Rectangle r = new Rectangle(e.RowBounds.X, e.RowBounds.Y, Dgv.RowHeadersWidth, e.RowBounds.Height);
            CustomDrawRowIndicator(this, new RowIndicatorCustomDrawEventArgs(e.RowIndex, info));
            if (!string.IsNullOrEmpty(info.DisplayText))
                TextRenderer.DrawText(e.Graphics, info.DisplayText, Dgv.Font, Rectangle.Inflate(r, -2, 0), SystemColors.ControlText, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }
        #endregion

        #region filter strip
        private void BuildFilterStrip()
        {
            Panel strip = GridControl.FilterStrip;
            strip.Controls.Clear();
            filterBoxes.Clear();
            int h = 0;
            // The find box exists only when AlwaysVisible is set. DevExpress can also open its
            // find panel with Ctrl+F.
            if (OptionsFind.AlwaysVisible)
            {
                string old = findBox?.Text ?? "";
                findBox = new TextBox { Location = new Point(4, 3), Width = 260, Text = old };
                // Each change of the find text filters the rows at once. FindDelay and FindMode
                // are ignored, whereas DevExpress waits FindDelay milliseconds before it searches.
                findBox.TextChanged += (s, e) => FilterChanged();
                strip.Controls.Add(findBox);
                h = findBox.Height + 6;
            }
            if (OptionsView.ShowAutoFilterRow)
            {
                foreach (DataGridViewColumn dc in Dgv.Columns)
                {
                    GridColumn c = (GridColumn)dc.Tag;
                    TextBox tb = new TextBox { Tag = c, Top = h };
                    tb.Text = ActiveFilter.FirstOrDefault(f => f.Column == c)?.FilterText ?? "";
                    tb.TextChanged += (s, e) => { if (!syncingFilter) ActiveFilter.Set(c, tb.Text); };
                    filterBoxes.Add(tb);
                    strip.Controls.Add(tb);
                }
                h += 24;
            }
            strip.Height = h;
            strip.Visible = h > 0;
            PositionFilterBoxes();
        }

        private void PositionFilterBoxes()
        {
            DataGridView g = Dgv;
            if (g == null) return;
            foreach (TextBox tb in filterBoxes)
            {
                int ci = IndexOfColumn((GridColumn)tb.Tag);
                Rectangle r = ci < 0 ? Rectangle.Empty : g.GetColumnDisplayRectangle(ci, false);
                tb.Visible = r.Width > 0;
                if (r.Width > 0) tb.Bounds = new Rectangle(r.X, tb.Top, r.Width, tb.Height);
            }
        }

        private void SyncFilterBoxes()
        {
            syncingFilter = true;
            foreach (TextBox tb in filterBoxes) tb.Text = ActiveFilter.FirstOrDefault(f => f.Column == tb.Tag)?.FilterText ?? "";
            syncingFilter = false;
        }
        #endregion

        #region editing
        private bool CanEdit(GridColumn c)
        {
            return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly;
        }

        /// <summary>Opens the focused cell's editor (a CheckEdit for check cells, else a TextEdit) unless ShowingEditor cancels.</summary>
        public void ShowEditor()
        {
            DataGridView g = Dgv;
            GridColumn column = focusedColumn;
            int row = focusedRow;
            if (g == null || activeEditor != null || column == null || row < 0 || row >= handles.Count || !CanEdit(column)) return;
            CancelEventArgs ce = new CancelEventArgs();
            ShowingEditor?.Invoke(this, ce);
            if (ce.Cancel) return;
            int ci = IndexOfColumn(column);
            if (ci < 0) return;
            object value = GetRowCellValue(row, column);
            Control editor;
            // Only two editor kinds exist here: button edits, combo boxes and every other
            // repository item get a plain TextEdit. DevExpress builds the in-place editor from the
            // cell's repository item.
            if (CellEdit(row, column) is RepositoryItemCheckEdit)
                editor = new CheckEdit { Checked = value is bool && (bool)value, BackColor = g.DefaultCellStyle.BackColor };
            else
            {
                TextEdit text = new TextEdit { BorderStyle = BorderStyle.FixedSingle, Text = value == null || value is DBNull ? "" : value.ToString() };
                text.KeyDown += (s, e) =>
                {
                    KeyDown?.Invoke(this, e);
                    if (e.Handled) { e.SuppressKeyPress = true; return; }
                    if (e.KeyCode == Keys.Enter) { CloseEditor(); e.SuppressKeyPress = true; }
                    else if (e.KeyCode == Keys.Escape) { HideEditor(false); e.SuppressKeyPress = true; }
                };
                editor = text;
            }
            editor.Bounds = g.GetCellDisplayRectangle(ci, row, false);
            editor.Leave += (s, e) => CloseEditor();
            activeEditor = editor;
            editRow = row;
            editColumn = column;
            g.Controls.Add(editor);
            editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the editor's value to its cell when it changed.</summary>
        public bool PostEditor()
        {
            // This returns true in every case, even when WriteCell rejects the value and drops it
            // (a failed conversion or a read-only property). DevExpress returns false when the
            // editor's value fails validation.
            if (activeEditor == null) return true;
            object old = GetRowCellValue(editRow, editColumn);
            object value = activeEditor is CheckEdit ? ((CheckEdit)activeEditor).Checked : (object)activeEditor.Text;
            if (!Equals(old, value) && !(old == null && "".Equals(value)) && (old == null || old.ToString() != value.ToString()))
                SetRowCellValue(editRow, editColumn, value);
            return true;
        }

        public void CloseEditor() { HideEditor(true); }

        private void HideEditor(bool post)
        {
            Control editor = activeEditor;
            if (editor == null) return;
            if (post) PostEditor();
            activeEditor = null;
            editor.Parent?.Controls.Remove(editor);
            editor.Dispose();
            Dgv?.Focus();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
