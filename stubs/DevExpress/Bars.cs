// Stand-in for the DevExpress WinForms suite (commercial, not served): ribbon and bar items,
// dock panels, the tabbed document view, flyout dialogs, navigation pane, toasts, tab control and
// splash/wait forms (DevExpress.XtraBars.*, XtraTab, XtraSplashScreen, XtraWaitForm), each on its
// natural System.Windows.Forms base and written from the program's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Imitates the DevExpress bar, docking, document, flyout, navigation, toast, tab and wait-form
    /// types with plain WinForms controls. Ribbon pages, groups and status bars rebuild their shown
    /// controls when a link or page is added through Add or AddRange, or when EndInit closes the
    /// outermost BeginInit. Each BarItem keeps the controls made for it, so Caption and Enabled
    /// changes reach every copy. TabbedView puts its tab control on the form given to
    /// DocumentManager and raises activation and closing events as tabs change. SplashScreenManager
    /// keeps at most one wait form, held by its static Default.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command shown by a ribbon group or status bar; every shown copy follows Caption and Enabled.</summary>
    public class BarItem : Component
    {
        private string caption = "";
        private bool enabled = true;
        internal readonly List<Control> LinkControls = new List<Control>();
        internal readonly List<ToolStripItem> StripItems = new List<ToolStripItem>();

        public string Name { get; set; } = "";
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Caption { get { return caption; } set { caption = value ?? ""; Update(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Update(); } }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Raises ItemClick as a click on a shown link does.</summary>
        public void PerformClick()
        {
            if (enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        internal virtual Control CreateLinkControl()
        {
            Button b = new Button { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, MinimumSize = new Size(60, 40) };
            b.Click += (s, e) => PerformClick();
            return b;
        }

        internal virtual ToolStripItem CreateStripItem()
        {
            ToolStripStatusLabel l = new ToolStripStatusLabel();
            l.Click += (s, e) => PerformClick();
            return l;
        }

        internal Control AddLinkControl()
        {
            Control c = CreateLinkControl();
            LinkControls.Add(c);
            Update();
            return c;
        }

        internal ToolStripItem AddStripItem()
        {
            ToolStripItem i = CreateStripItem();
            StripItems.Add(i);
            Update();
            return i;
        }

        protected virtual void Update()
        {
            foreach (Control c in LinkControls) { if (!(c is Panel)) c.Text = caption; c.Enabled = enabled; }
            foreach (ToolStripItem i in StripItems) { i.Text = caption; i.Enabled = enabled; }
        }
    }

    public class BarButtonItem : BarItem
    {
        internal override ToolStripItem CreateStripItem()
        {
            ToolStripButton b = new ToolStripButton();
            b.Click += (s, e) => PerformClick();
            return b;
        }
    }

    public class BarStaticItem : BarItem
    {
        internal override Control CreateLinkControl() { return new Label { AutoSize = true, Padding = new Padding(3, 12, 3, 3) }; }
    }

    /// <summary>An editor in a bar: a combo box for a RepositoryItemComboBox, a check box for toggles, else a text box.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private bool syncing;
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set { editValue = value; Update(); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        internal override Control CreateLinkControl()
        {
            Panel p = new Panel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            Label l = new Label { AutoSize = true, Location = new Point(0, 14) };
            Control editor;
            RepositoryItemComboBox combo = Edit as RepositoryItemComboBox;
            if (combo != null)
            {
                ComboBox cb = new ComboBox { Width = EditWidth, DropDownStyle = combo.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
                foreach (object o in combo.Items) cb.Items.Add(o);
                cb.SelectedIndexChanged += (s, e) => { if (!syncing) EditValue = cb.SelectedItem; };
                editor = cb;
            }
            else if (Edit is RepositoryItemCheckEdit || Edit is RepositoryItemToggleSwitch)
            {
                CheckBox chk = new CheckBox { AutoSize = true };
                chk.CheckedChanged += (s, e) => { if (!syncing) EditValue = chk.Checked; };
                editor = chk;
            }
            else
            {
                TextBox tb = new TextBox { Width = EditWidth };
                tb.TextChanged += (s, e) => { if (!syncing) EditValue = tb.Text; };
                editor = tb;
            }
            editor.Location = new Point(0, 30);
            p.Controls.Add(l);
            p.Controls.Add(editor);
            return p;
        }

        protected override void Update()
        {
            base.Update();
            syncing = true;
            foreach (Control p in LinkControls)
            {
                if (p.Controls.Count < 2) continue;
                p.Controls[0].Text = Caption;
                Control ed = p.Controls[1];
                if (ed is ComboBox) ((ComboBox)ed).SelectedItem = editValue;
                else if (ed is CheckBox) ((CheckBox)ed).Checked = editValue is bool && (bool)editValue;
                else ed.Text = editValue?.ToString() ?? "";
            }
            syncing = false;
        }
    }

    /// <summary>
    /// Only Add and AddRange raise Changed. Removing, inserting or clearing links leaves the ribbon
    /// group or status bar showing the old links until something else rebuilds it, whereas the real
    /// ribbon follows every change to its links.
    /// </summary>
    public class BarItemLinkCollection : List<BarItem>
    {
        internal Action Changed;
        public new void Add(BarItem item) { base.Add(item); Changed?.Invoke(); }
        public new void AddRange(IEnumerable<BarItem> items) { base.AddRange(items); Changed?.Invoke(); }
    }

    public class BarItemCollection : List<BarItem> { }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public class RibbonPage : Component
    {
        private string text = "";
        internal TabPage Tab;
        public RibbonPage() { Groups.Changed = () => Ribbon?.Rebuild(); }
        public RibbonPage(string text) : this() { this.text = text; }
        internal RibbonControl Ribbon;
        public string Name { get; set; } = "";
        public string Text { get { return text; } set { text = value ?? ""; if (Tab != null) Tab.Text = text; } }
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
    }

    public class RibbonPageGroup : Component
    {
        private string text = "";
        private bool enabled = true;
        internal GroupBox Box;
        internal RibbonControl Ribbon;
        public RibbonPageGroup() { ItemLinks.Changed = () => Ribbon?.Rebuild(); }
        public RibbonPageGroup(string text) : this() { this.text = text; }
        public string Name { get; set; } = "";
        public string Text { get { return text; } set { text = value ?? ""; if (Box != null) Box.Text = text; } }
        public bool Enabled { get { return enabled; } set { enabled = value; if (Box != null) Box.Enabled = value; } }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    /// <summary>
    /// As with the link collection, only Add and AddRange rebuild the ribbon here, so a removed
    /// page stays shown until the next rebuild.
    /// </summary>
    public class RibbonPageCollection : List<RibbonPage>
    {
        internal Action Changed;
        public new void Add(RibbonPage page) { base.Add(page); Changed?.Invoke(); }
        public new void AddRange(IEnumerable<RibbonPage> pages) { base.AddRange(pages); Changed?.Invoke(); }
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
        internal Action Changed;
        public new void Add(RibbonPageGroup group) { base.Add(group); Changed?.Invoke(); }
        public new void AddRange(IEnumerable<RibbonPageGroup> groups) { base.AddRange(groups); Changed?.Invoke(); }
    }

    /// <summary>The pages as tabs; each tab shows its groups as boxes of buttons, one per item link.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private int initCount;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 130;
            Controls.Add(tabs);
            Pages.Changed = Rebuild;
        }

        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public BarItemCollection Items { get; } = new BarItemCollection();
        public RibbonStatusBar StatusBar { get; set; }

        internal void Rebuild()
        {
            if (initCount > 0) return;
            foreach (BarItem item in Items.Concat(Pages.SelectMany(p => p.Groups).SelectMany(g => g.ItemLinks)).Distinct())
            {
                foreach (Control c in item.LinkControls) c.Dispose();
                item.LinkControls.Clear();
            }
            tabs.TabPages.Clear();
            foreach (RibbonPage page in Pages)
            {
                page.Ribbon = this;
                page.Tab = new TabPage(page.Text);
                FlowLayoutPanel groupsPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                foreach (RibbonPageGroup group in page.Groups)
                {
                    group.Ribbon = this;
                    group.Box = new GroupBox { Text = group.Text, Enabled = group.Enabled, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, MinimumSize = new Size(60, 80) };
                    FlowLayoutPanel itemsPanel = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Location = new Point(3, 16) };
                    foreach (BarItem item in group.ItemLinks) itemsPanel.Controls.Add(item.AddLinkControl());
                    group.Box.Controls.Add(itemsPanel);
                    groupsPanel.Controls.Add(group.Box);
                }
                page.Tab.Controls.Add(groupsPanel);
                tabs.TabPages.Add(page.Tab);
            }
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (--initCount <= 0) { initCount = 0; Rebuild(); } }
    }

    /// <summary>A status strip showing its item links as labels and buttons.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar() { ItemLinks.Changed = Rebuild; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        private void Rebuild()
        {
            Items.Clear();
            foreach (BarItem item in ItemLinks) Items.Add(item.AddStripItem());
        }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class VisibilityChangedEventArgs : EventArgs
    {
        public VisibilityChangedEventArgs(DockPanel panel, DockVisibility visibility) { Panel = panel; Visibility = visibility; }
        public DockPanel Panel { get; }
        public DockVisibility Visibility { get; }
    }
    public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);

    public class DockPanelCancelEventArgs : CancelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }
    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    public class SizingEventArgs : EventArgs
    {
        public SizingEventArgs(DockPanel panel, Size newSize) { Panel = panel; NewSize = newSize; }
        public DockPanel Panel { get; }
        public Size NewSize { get; }
        public bool Cancel { get; set; }
    }
    public delegate void SizingEventHandler(object sender, SizingEventArgs e);

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { RootPanels = new DockPanelCollection(this); }
        public DockManager(IContainer container) : this() { container?.Add(this); }
        public ContainerControl Form { get; set; }
        public BarAndDockingController Controller { get; set; }
        public DockPanelCollection RootPanels { get; }

        public event SizingEventHandler Sizing;
        /// <summary>Declared for designer wiring; panels here cannot be dragged to another dock side.</summary>
        public event DockPanelCancelEventHandler StartDocking;

        internal bool RaiseSizing(DockPanel panel, Size size)
        {
            SizingEventArgs e = new SizingEventArgs(panel, size);
            Sizing?.Invoke(this, e);
            return !e.Cancel;
        }

        public void BeginInit() { }
        public void EndInit() { }

        public class DockPanelCollection : List<DockPanel>
        {
            private readonly DockManager owner;
            internal DockPanelCollection(DockManager owner) { this.owner = owner; }
            public new void Add(DockPanel panel) { base.Add(panel); panel.Manager = owner; }
            public new void AddRange(IEnumerable<DockPanel> panels) { foreach (DockPanel p in panels) Add(p); }
        }
    }

    /// <summary>The content area of a dock panel.</summary>
    public class ControlContainer : Panel { }

    /// <summary>
    /// A docked panel with a caption bar: its close button hides it, its pin button switches between
    /// Visible and AutoHide (a thin strip that opens on click). Its inner edge can be dragged to resize.
    /// </summary>
    public class DockPanel : Panel
    {
        private const int Grip = 5, Strip = 24;
        private readonly Panel captionBar = new Panel { Dock = DockStyle.Top, Height = 22, BackColor = SystemColors.ActiveCaption };
        private readonly Label captionLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.ActiveCaptionText };
        private DockVisibility visibility = DockVisibility.Visible;
        private Size fullSize;
        private bool autoHideOpen, resizing;

        public DockPanel()
        {
            Button close = new Button { Text = "×", Dock = DockStyle.Right, Width = 22, FlatStyle = FlatStyle.Flat };
            Button pin = new Button { Text = "⊓", Dock = DockStyle.Right, Width = 22, FlatStyle = FlatStyle.Flat };
            close.Click += (s, e) => Visibility = DockVisibility.Hidden;
            pin.Click += (s, e) => Visibility = visibility == DockVisibility.AutoHide ? DockVisibility.Visible : DockVisibility.AutoHide;
            captionLabel.Click += (s, e) => { if (visibility == DockVisibility.AutoHide) { autoHideOpen = !autoHideOpen; ApplyVisibility(); } };
            captionBar.Controls.Add(captionLabel);
            captionBar.Controls.Add(pin);
            captionBar.Controls.Add(close);
            Controls.Add(captionBar);
            Dock = DockStyle.Left;
            Size = new Size(200, 200);
        }

        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public DockManager Manager { get; set; }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                if (value == visibility) return;
                if (visibility != DockVisibility.AutoHide || autoHideOpen) fullSize = Size;
                visibility = value;
                autoHideOpen = false;
                ApplyVisibility();
                VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(this, value));
            }
        }

        public event VisibilityChangedEventHandler VisibilityChanged;

        private bool Vertical { get { return Dock == DockStyle.Left || Dock == DockStyle.Right; } }

        private void ApplyVisibility()
        {
            Visible = visibility != DockVisibility.Hidden;
            bool collapsed = visibility == DockVisibility.AutoHide && !autoHideOpen;
            foreach (Control c in Controls) if (c != captionBar) c.Visible = !collapsed;
            if (fullSize.IsEmpty) fullSize = Size;
            if (collapsed) { if (Vertical) Width = Strip; else Height = Strip; }
            else Size = fullSize;
        }

        protected override void OnTextChanged(EventArgs e) { captionLabel.Text = Text; base.OnTextChanged(e); }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer) e.Control.Dock = DockStyle.Fill;
            captionBar.SendToBack();
        }

        protected override void OnDockChanged(EventArgs e)
        {
            Padding = new Padding(Dock == DockStyle.Right ? Grip : 0, Dock == DockStyle.Bottom ? Grip : 0, Dock == DockStyle.Left ? Grip : 0, Dock == DockStyle.Top ? Grip : 0);
            base.OnDockChanged(e);
        }

        private bool OnGrip(Point p)
        {
            switch (Dock)
            {
                case DockStyle.Left: return p.X >= Width - Grip;
                case DockStyle.Right: return p.X < Grip;
                case DockStyle.Top: return p.Y >= Height - Grip;
                case DockStyle.Bottom: return p.Y < Grip;
                default: return false;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            resizing = e.Button == MouseButtons.Left && OnGrip(e.Location) && visibility == DockVisibility.Visible;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = OnGrip(e.Location) ? (Vertical ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
            if (!resizing) return;
            Size size = Size;
            switch (Dock)
            {
                case DockStyle.Left: size.Width = Math.Max(Strip, e.X); break;
                case DockStyle.Right: size.Width = Math.Max(Strip, Width - e.X); break;
                case DockStyle.Top: size.Height = Math.Max(Strip, e.Y); break;
                case DockStyle.Bottom: size.Height = Math.Max(Strip, Height - e.Y); break;
            }
            if (Manager == null || Manager.RaiseSizing(this, size)) Size = fullSize = size;
        }

        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); resizing = false; }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseDocumentProperties
    {
        public DefaultBoolean AllowClose { get; set; } = DefaultBoolean.Default;
    }

    /// <summary>A control shown as a document. Its caption is the attached settings' caption until the control gets a Text.</summary>
    public class BaseDocument
    {
        internal TabPage Page;
        internal BaseDocument(Control control) { Control = control; }
        public Control Control { get; }
        public BaseDocumentProperties Properties { get; } = new BaseDocumentProperties();

        public string Caption
        {
            get
            {
                if (!string.IsNullOrEmpty(Control.Text)) return Control.Text;
                Tabbed.DocumentSettings s = DevExpress.Utils.Base.BasePropertiesProvider.Get<Tabbed.DocumentSettings>(Control);
                return s?.Caption ?? Control.Name ?? "";
            }
        }
    }

    public class BaseDocumentCollection : List<BaseDocument>
    {
        public BaseDocument FindFirst(Predicate<BaseDocument> match) { return Find(match); }
    }

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
    }
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public class DocumentCancelEventArgs : CancelEventArgs
    {
        public DocumentCancelEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
    }
    public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);

    public class BaseViewController
    {
        private readonly BaseView view;
        internal BaseViewController(BaseView view) { this.view = view; }
        /// <summary>Raises DocumentClosing; unless cancelled, removes the document and disposes its control.</summary>
        public bool Close(BaseDocument document) { return view.CloseDocument(document); }
        public void CloseAll() { foreach (BaseDocument d in view.Documents.ToList()) view.CloseDocument(d); }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        protected BaseView() { Controller = new BaseViewController(this); }
        public BaseDocumentCollection Documents { get; } = new BaseDocumentCollection();
        public BaseViewController Controller { get; }
        internal DocumentManager Manager { get; set; }
        internal abstract bool CloseDocument(BaseDocument document);
        internal abstract void AttachTo(Control container);
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class DocumentSettings
    {
        public string Caption { get; set; }
    }

    /// <summary>Documents as the tabs of a tab control filling the form's client area; a button closes the active one.</summary>
    public class TabbedView : BaseView
    {
        private readonly Panel host = new Panel { Dock = DockStyle.Fill };
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly Button closeButton = new Button { Text = "×", Width = 22, Height = 22, FlatStyle = FlatStyle.Flat, Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private BaseDocument active;
        private bool syncing;

        public TabbedView() { Init(); }
        public TabbedView(IContainer container) { container?.Add(this); Init(); }

        private void Init()
        {
            host.Controls.Add(closeButton);
            host.Controls.Add(tabs);
            closeButton.Location = new Point(host.Width - closeButton.Width - 2, 0);
            closeButton.Click += (s, e) => { if (active != null && active.Properties.AllowClose != DefaultBoolean.False) Controller.Close(active); };
            tabs.SelectedIndexChanged += (s, e) => { if (!syncing) Activate(Documents.FirstOrDefault(d => d.Page == tabs.SelectedTab)); };
        }

        public BaseDocument ActiveDocument { get { return active; } }

        public event DocumentEventHandler DocumentActivated;
        public event DocumentEventHandler DocumentDeactivated;
        public event DocumentCancelEventHandler DocumentClosing;

        internal override void AttachTo(Control container)
        {
            if (container == null || host.Parent == container) return;
            container.Controls.Add(host);
            host.BringToFront();
        }

        public BaseDocument AddDocument(Control control)
        {
            if (control == null) return null;
            BaseDocument existing = Documents.Find(d => d.Control == control);
            if (existing != null) return existing;
            BaseDocument doc = new BaseDocument(control);
            doc.Page = new TabPage(doc.Caption);
            control.Dock = DockStyle.Fill;
            doc.Page.Controls.Add(control);
            control.TextChanged += (s, e) => doc.Page.Text = doc.Caption;
            Documents.Add(doc);
            syncing = true;
            tabs.TabPages.Add(doc.Page);
            syncing = false;
            if (active == null) Activate(doc);
            return doc;
        }

        /// <summary>Shows the control's document; a null control or one that is not a document is ignored.</summary>
        public void ActivateDocument(Control control)
        {
            if (control == null) return;
            BaseDocument doc = Documents.Find(d => d.Control == control);
            if (doc != null) Activate(doc);
        }

        public void RemoveDocument(Control control)
        {
            BaseDocument doc = Documents.Find(d => d.Control == control);
            if (doc != null) Remove(doc);
        }

        private void Activate(BaseDocument doc)
        {
            if (doc == active) return;
            BaseDocument old = active;
            active = doc;
            if (doc != null && tabs.SelectedTab != doc.Page) { syncing = true; tabs.SelectedTab = doc.Page; syncing = false; }
            if (old != null) DocumentDeactivated?.Invoke(this, new DocumentEventArgs(old));
            if (doc != null) DocumentActivated?.Invoke(this, new DocumentEventArgs(doc));
        }

        private void Remove(BaseDocument doc)
        {
            Documents.Remove(doc);
            doc.Page.Controls.Remove(doc.Control);
            syncing = true;
            tabs.TabPages.Remove(doc.Page);
            syncing = false;
            doc.Page.Dispose();
            if (active == doc)
            {
                active = null;
                DocumentDeactivated?.Invoke(this, new DocumentEventArgs(doc));
                Activate(Documents.FirstOrDefault(d => d.Page == tabs.SelectedTab) ?? Documents.LastOrDefault());
            }
        }

        internal override bool CloseDocument(BaseDocument doc)
        {
            if (doc == null || !Documents.Contains(doc)) return false;
            DocumentCancelEventArgs e = new DocumentCancelEventArgs(doc);
            DocumentClosing?.Invoke(this, e);
            if (e.Cancel) return false;
            Remove(doc);
            doc.Control.Dispose();
            return true;
        }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>Shows its view in the client area of its MDI parent form.</summary>
    public class DocumentManager : Component, ISupportInitialize
    {
        private Views.BaseView view;
        private Control container;
        public DocumentManager() { }
        public DocumentManager(IContainer container) { container?.Add(this); }
        /// <summary>
        /// Setting MdiParent only places the view's host panel on the form. Forms shown as MDI
        /// children do not become documents here, as they do with the real manager, so documents
        /// come only from AddDocument.
        /// </summary>
        public Form MdiParent { get { return container as Form; } set { container = value; view?.AttachTo(value); } }
        public Views.BaseView View
        {
            get { return view; }
            set { view = value; if (view != null) { view.Manager = this; view.AttachTo(container); } }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI
{
    public class FlyoutCommand
    {
        public string Text { get; set; }
        public DialogResult Result { get; set; }
    }

    public class FlyoutAction
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public List<FlyoutCommand> Commands { get; } = new List<FlyoutCommand>();
    }
}

namespace DevExpress.XtraBars.Docking2010.Customization
{
    using DevExpress.XtraBars.Docking2010.Views.WindowsUI;

    /// <summary>A modal box with the action's caption, description and one button per command.</summary>
    public class FlyoutDialog : Form
    {
        /// <summary>
        /// When set, Show returns this function's answer instead of showing the box, so callers can
        /// run without a user (tests). Null by default.
        /// </summary>
        public static Func<FlyoutAction, DialogResult> AutoAnswer;

        private FlyoutDialog(FlyoutAction action)
        {
            Text = action.Caption ?? "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TableLayoutPanel layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Dock = DockStyle.Fill, Padding = new Padding(16) };
            layout.Controls.Add(new Label { Text = action.Caption ?? "", AutoSize = true, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) });
            layout.Controls.Add(new Label { Text = action.Description ?? "", AutoSize = true, MaximumSize = new Size(600, 0), Margin = new Padding(3, 10, 3, 16) });
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Anchor = AnchorStyles.Right };
            foreach (FlyoutCommand cmd in action.Commands)
            {
                FlyoutCommand c = cmd;
                Button b = new Button { Text = c.Text, AutoSize = true };
                b.Click += (s, e) => { DialogResult = c.Result; Close(); };
                buttons.Controls.Add(b);
                if (AcceptButton == null) AcceptButton = b;
            }
            layout.Controls.Add(buttons);
            Controls.Add(layout);
        }

        public static DialogResult Show(Control owner, FlyoutAction action)
        {
            if (AutoAnswer != null) return AutoAnswer(action);
            using (FlyoutDialog dlg = new FlyoutDialog(action))
            {
                Form parent = owner == null ? null : owner as Form ?? owner.FindForm();
                return parent != null && parent.Visible ? dlg.ShowDialog(parent) : dlg.ShowDialog();
            }
        }
    }
}

namespace DevExpress.XtraBars.Navigation
{
    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    public class NavigationPageProperties
    {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
    }

    public class NavigationPageBase : Panel
    {
        private string caption = "";
        private bool pageVisible = true;
        internal Action Changed;
        public string Caption { get { return caption; } set { caption = value ?? ""; Changed?.Invoke(); } }
        public bool PageVisible { get { return pageVisible; } set { pageVisible = value; Changed?.Invoke(); } }
    }

    public class NavigationPage : NavigationPageBase
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public NavigationPageProperties Properties { get; } = new NavigationPageProperties();
        public Padding BackgroundPadding { get { return Padding; } set { Padding = value; } }
    }

    public class NavigationPageCollection : List<NavigationPageBase>
    {
        internal Action Changed;
        public new void Add(NavigationPageBase page) { base.Add(page); Changed?.Invoke(); }
        public new void AddRange(IEnumerable<NavigationPageBase> pages) { base.AddRange(pages); Changed?.Invoke(); }
    }

    /// <summary>A column of page buttons on the left; the selected page fills the rest.</summary>
    public class NavigationPane : Control, ISupportInitialize
    {
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Width = 170, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        private NavigationPageBase selected;

        public NavigationPane()
        {
            Controls.Add(buttons);
            Pages.Changed = RebuildButtons;
        }

        public NavigationPageCollection Pages { get; } = new NavigationPageCollection();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Only the Normal font of AppearanceButton is used, and only for buttons built after it is
        /// set. Hovered, Pressed, Appearance, PageProperties and RegularSize change nothing in this
        /// stub, while the real pane draws with them.
        /// </summary>
        public StateAppearances AppearanceButton { get; } = new StateAppearances();
        public NavigationPageProperties PageProperties { get; } = new NavigationPageProperties();
        public Size RegularSize { get; set; }

        public NavigationPageBase SelectedPage
        {
            get { return selected; }
            set
            {
                if (value == selected) return;
                selected = value;
                foreach (Control c in Controls) if (c is NavigationPageBase) c.Visible = c == selected;
                foreach (Button b in buttons.Controls) b.Font = new Font(b.Font, b.Tag == selected ? FontStyle.Bold : FontStyle.Regular);
                Arrange();
            }
        }

        private void RebuildButtons()
        {
            buttons.Controls.Clear();
            foreach (NavigationPageBase page in Pages)
            {
                NavigationPageBase p = page;
                p.Changed = RebuildButtons;
                if (!p.PageVisible) continue;
                Button b = new Button { Text = p.Caption, Tag = p, Width = buttons.Width - 8, Height = 36, TextAlign = ContentAlignment.MiddleLeft };
                if (AppearanceButton.Normal.Font != null) b.Font = AppearanceButton.Normal.Font;
                if (p == selected) b.Font = new Font(b.Font, FontStyle.Bold);
                b.Click += (s, e) => SelectedPage = p;
                buttons.Controls.Add(b);
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is NavigationPageBase) e.Control.Visible = e.Control == selected;
            Arrange();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Arrange(); }

        /// <summary>Places the button column and the pages directly, so it holds even while layout is suspended.</summary>
        private void Arrange()
        {
            buttons.Bounds = new Rectangle(0, 0, buttons.Width, ClientSize.Height);
            Rectangle content = new Rectangle(buttons.Width, 0, Math.Max(0, ClientSize.Width - buttons.Width), ClientSize.Height);
            foreach (Control c in Controls) if (c is NavigationPageBase) c.Bounds = content;
        }

        public void BeginInit() { }
        public void EndInit() { RebuildButtons(); }
    }
}

namespace DevExpress.XtraBars.ToastNotifications
{
    public class ToastNotification
    {
        public string Body { get; set; }
    }

    public class ToastNotificationCollection : List<ToastNotification> { }

    /// <summary>Holds one notification from the start; ShowNotification shows it for a few seconds without blocking.</summary>
    public class ToastNotificationsManager : Component, ISupportInitialize
    {
        public ToastNotificationsManager() { Notifications.Add(new ToastNotification()); }
        public ToastNotificationsManager(IContainer container) : this() { container?.Add(this); }
        public string ApplicationId { get; set; }
        public DefaultBoolean CreateApplicationShortcut { get; set; }
        public ToastNotificationCollection Notifications { get; } = new ToastNotificationCollection();

        /// <summary>
        /// The real manager raises a Windows toast through the system; this stub opens its own
        /// top-most form at the bottom right of the primary screen. The form closes after six
        /// seconds or on a click on its body, and CreateApplicationShortcut is ignored.
        /// </summary>
        public void ShowNotification(ToastNotification notification)
        {
            Form toast = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, TopMost = true,
                StartPosition = FormStartPosition.Manual, Size = new Size(320, 110), Text = ApplicationId ?? ""
            };
            Label body = new Label { Dock = DockStyle.Fill, Text = notification.Body ?? "", TextAlign = ContentAlignment.MiddleCenter };
            body.Click += (s, e) => toast.Close();
            toast.Controls.Add(body);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            toast.Location = new Point(area.Right - toast.Width - 8, area.Bottom - toast.Height - 8);
            Timer timer = new Timer { Interval = 6000 };
            timer.Tick += (s, e) => { timer.Dispose(); toast.Close(); };
            toast.FormClosed += (s, e) => { timer.Dispose(); toast.Dispose(); };
            toast.Show();
            timer.Start();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage { }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A small form with a caption and a description that the splash manager updates.</summary>
    public class WaitForm : XtraForm
    {
        private readonly Label caption = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(SystemFonts.DefaultFont.FontFamily, 11f, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft, Text = "Please Wait" };
        private readonly Label description = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.TopLeft, Text = "Loading ..." };

        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 70);
            Padding = new Padding(12, 8, 12, 8);
            Controls.Add(description);
            Controls.Add(caption);
        }

        public virtual void SetCaption(string caption) { this.caption.Text = caption; }
        public virtual void SetDescription(string description) { this.description.Text = description; }
    }
}

namespace DevExpress.XtraSplashScreen
{
    using DevExpress.XtraWaitForm;

    /// <summary>
    /// Shows a wait form (non-modal, repainted on each update since the caller's thread keeps working)
    /// between ShowForm and CloseForm.
    /// </summary>
    public class SplashScreenManager : Component
    {
        private Form form;

        /// <summary>The manager of the last shown form; null before any was shown.</summary>
        public static SplashScreenManager Default { get; private set; }
        public bool IsSplashFormVisible { get { return form != null; } }

        /// <summary>
        /// The form is shown and refreshed on the caller's thread, whereas the real manager runs
        /// splash forms on a separate thread; useFadeIn and useFadeOut are ignored. A call while a
        /// form is still shown returns without effect.
        /// </summary>
        public static void ShowForm(Control parent, Type formType, bool useFadeIn, bool useFadeOut)
        {
            if (Default == null) Default = new SplashScreenManager();
            if (Default.form != null) return;
            Form f = typeof(Form).IsAssignableFrom(formType) ? (Form)Activator.CreateInstance(formType) : new WaitForm();
            f.TopMost = true;
            f.ShowInTaskbar = false;
            Default.form = f;
            f.Show();
            f.Refresh();
        }

        /// <summary>
        /// fadeOut and throwIfNotShown are ignored, so calling this when no form is shown never
        /// throws.
        /// </summary>
        public static void CloseForm(bool fadeOut, bool throwIfNotShown)
        {
            if (Default?.form == null) return;
            Default.form.Close();
            Default.form.Dispose();
            Default.form = null;
        }

        public static void CloseForm() { CloseForm(false, false); }

        public void SetWaitFormCaption(string caption) { Update(w => w.SetCaption(caption)); }
        public void SetWaitFormDescription(string description) { Update(w => w.SetDescription(description)); }

        private void Update(Action<WaitForm> change)
        {
            WaitForm w = form as WaitForm;
            if (w == null) return;
            change(w);
            w.Refresh();
        }
    }
}
