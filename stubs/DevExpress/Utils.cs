// Stand-in for the DevExpress WinForms suite (commercial, not served): the shared utility types
// (DevExpress.Data, .LookAndFeel, .Utils.*) that the program calls, written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() { }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public Color SkinMaskColor { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum ToolTipAnchor { Default, Object, Cursor }

    public class AppearanceOptions
    {
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public Trimming Trimming { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Font and text layout of one visual element; a null Font means "inherit".</summary>
    public class AppearanceObject
    {
        public Font Font { get; set; }
        public Color BorderColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        internal Font GetFont(Font fallback) { return Font ?? fallback; }
        /// <summary>
        /// Builds TextRenderer flags from HAlignment alone, so text is always drawn on one line and
        /// cut with an end ellipsis. Trimming and WordWrap are never read here, whereas DevExpress
        /// applies those text options when it draws.
        /// </summary>
        internal TextFormatFlags GetFlags(TextFormatFlags vertical)
        {
            TextFormatFlags f = vertical | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            if (TextOptions.HAlignment == HorzAlignment.Center) f |= TextFormatFlags.HorizontalCenter;
            else if (TextOptions.HAlignment == HorzAlignment.Far) f |= TextFormatFlags.Right;
            return f;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    /// <summary>Mouse arguments that a handler can mark as handled to stop the control's default action.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Named image references; the images themselves are not loaded.</summary>
    public class SvgImageCollection : Component, ISupportInitialize
    {
        private readonly Dictionary<string, string> items = new Dictionary<string, string>();
        public SvgImageCollection() { }
        public SvgImageCollection(IContainer container) { container?.Add(this); }
        public void Add(string name, string uri) { items[name] = uri; }
        public int Count { get { return items.Count; } }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Utils.Svg
{
    public class SvgImage { }
}

namespace DevExpress.Utils.Base
{
    /// <summary>Attaches per-control settings (document captions) that the document views read back.</summary>
    public static class BasePropertiesProvider
    {
        private static readonly ConditionalWeakTable<Control, object> table = new ConditionalWeakTable<Control, object>();

        public static void Attach(Control control, object settings)
        {
            table.Remove(control);
            table.Add(control, settings);
        }

        internal static T Get<T>(Control control) where T : class
        {
            object o;
            return control != null && table.TryGetValue(control, out o) ? o as T : null;
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class IndicatorObjectInfoArgs
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string DisplayText { get; set; }
        public bool IsRowIndicator { get; set; }
    }
}

namespace DevExpress.Utils.Layout
{
    public enum TablePanelEntityStyle { Absolute, Relative, AutoSize }

    public class TablePanelColumn
    {
        public TablePanelColumn(TablePanelEntityStyle style, float width) { Style = style; Width = width; }
        public TablePanelEntityStyle Style { get; }
        public float Width { get; }
    }

    public class TablePanelRow
    {
        public TablePanelRow(TablePanelEntityStyle style, float height) { Style = style; Height = height; }
        public TablePanelEntityStyle Style { get; }
        public float Height { get; }
    }

    /// <summary>A TableLayoutPanel configured with the column/row lists the designer writes.</summary>
    public class TablePanel : TableLayoutPanel, ISupportInitialize
    {
        public TablePanel()
        {
            Columns = new EntityList<TablePanelColumn>(c => { ColumnStyles.Add(new ColumnStyle(Map(c.Style), c.Width)); ColumnCount = ColumnStyles.Count; });
            Rows = new EntityList<TablePanelRow>(r => { RowStyles.Add(new RowStyle(Map(r.Style), r.Height)); RowCount = RowStyles.Count; });
        }

        public EntityList<TablePanelColumn> Columns { get; }
        public EntityList<TablePanelRow> Rows { get; }

        private static SizeType Map(TablePanelEntityStyle s)
        {
            return s == TablePanelEntityStyle.Absolute ? SizeType.Absolute : s == TablePanelEntityStyle.Relative ? SizeType.Percent : SizeType.AutoSize;
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }

        public class EntityList<T> : List<T>
        {
            private readonly Action<T> added;
            internal EntityList(Action<T> added) { this.added = added; }
            public new void Add(T item) { base.Add(item); added(item); }
            public new void AddRange(IEnumerable<T> items) { foreach (T i in items) Add(i); }
        }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) { Caption = caption; Click += click; }
        public string Caption { get; set; }
        public event EventHandler Click;
        internal void OnClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class DXMenuItemCollection : List<DXMenuItem> { }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
    }

    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>Shows the items as a WinForms context menu at a point of the control.</summary>
        internal void ShowAt(Control control, Point pt)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                DXMenuItem it = item;
                ToolStripItem ti = strip.Items.Add(it.Caption);
                ti.Click += (s, e) => it.OnClick();
            }
            strip.Closed += (s, e) => control.BeginInvoke(new Action(strip.Dispose));
            strip.Show(control, pt);
        }
    }
}
