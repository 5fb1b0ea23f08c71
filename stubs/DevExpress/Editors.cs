// Stand-in for the DevExpress WinForms suite (commercial, not served): the editors
// (DevExpress.XtraEditors and its Controls, Mask and Repository namespaces) that the program calls,
// each on its natural System.Windows.Forms base, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// Imitates the DevExpress editors the program calls, each as a thin subclass of a Windows
    /// Forms control. A repository item holds an editor's settings and raises an internal Changed
    /// event. Some editors apply that event to their base control: TextEdit copies the read-only
    /// flag, and SpinEdit copies its limits and decimal places. An appearance's font is copied onto
    /// a control when the control is created.
    /// </summary>
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public bool BeepOnError { get; set; }
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Close, Combo, Glyph, Plus, Minus, Search, Clear, OK, Delete }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum PaintStyles { Default, Light }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButtonImageOptions
    {
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; ImageOptions = imageOptions ?? new EditorButtonImageOptions();
        }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions,
            KeyShortcut shortcut, SerializableAppearanceObject appearance, SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed,
            SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, object superTip, ToolTipAnchor toolTipAnchor)
            : this(kind, caption, width, enabled, visible, isLeft, imageOptions)
        {
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public EditorButtonImageOptions ImageOptions { get; set; } = new EditorButtonImageOptions();

        /// <summary>Text drawn on the button: the caption, or a sign for the predefined kinds.</summary>
        internal string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Close: case ButtonPredefines.Clear: case ButtonPredefines.Delete: return "×";
                    case ButtonPredefines.Combo: return "▾";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Search: return "🔍";
                    default: return "…";
                }
            }
        }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        public new int Add(EditorButton button) { base.Add(button); return Count - 1; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    /// <summary>Items of a combo box: the list of a live ComboBox or a free-standing list.</summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly IList target;
        internal ComboBoxItemCollection(IList target) { this.target = target; }
        public int Add(object item) { return target.Add(item); }
        public void AddRange(object[] items) { foreach (object o in items) target.Add(o); }
        public void RemoveAt(int index) { target.RemoveAt(index); }
        public void Clear() { target.Clear(); }
        public int Count { get { return target.Count; } }
        public object this[int index] { get { return target[index]; } set { target[index] = value; } }
        public IEnumerator GetEnumerator() { return target.GetEnumerator(); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings; a grid or tree column uses one to build its in-place editor.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        internal event Action Changed;
        internal void OnChanged() { Changed?.Invoke(); }
        public string Name { get; set; } = "";
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnChanged(); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        /// <summary>
        /// The mask is only stored: nothing in this stub reads it while text is typed, unlike
        /// DevExpress, where the mask limits and formats what the editor accepts.
        /// </summary>
        public MaskProperties Mask { get; } = new MaskProperties();
        public char PasswordChar { get; set; }
        public bool ValidateOnEnterKey { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object editor, EditorButton button) { ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(button)); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem { }

    public class RepositoryItemColorEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() : this(new ArrayList()) { }
        internal RepositoryItemComboBox(IList items) { Items = new ComboBoxItemCollection(items); }
        public ComboBoxItemCollection Items { get; }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal max, min;
        private bool isFloat = true;
        public bool IsFloatValue { get { return isFloat; } set { isFloat = value; OnChanged(); } }
        public decimal MaxValue { get { return max; } set { max = value; OnChanged(); } }
        public decimal MinValue { get { return min; } set { min = value; OnChanged(); } }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
    }

    public class RepositoryItemMemoExEdit : RepositoryItemButtonEdit
    {
        public ScrollBars ScrollBars { get; set; }
    }

    public class RepositoryItemSearchControl : RepositoryItemButtonEdit
    {
        public int FindDelay { get; set; }
    }

    public class RepositoryItemToggleSwitch : RepositoryItem
    {
        public string OnText { get; set; } = "On";
        public string OffText { get; set; } = "Off";
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public new int Add(RepositoryItem item) { base.Add(item); return Count - 1; }
    }

    public class ClearButton : EditorButton { public ClearButton() : base(ButtonPredefines.Clear) { } }
    public class SearchButton : EditorButton { public SearchButton() : base(ButtonPredefines.Search) { } }
}

namespace DevExpress.XtraEditors
{
    public interface IStyleController { }

    public enum FindMode { Default, Always, FindClick }
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum SplitCollapsePanel { None, Panel1, Panel2 }

    internal static class AppearanceHelper
    {
        /// <summary>Applies the font a designer put in an appearance to the control.</summary>
        public static void Apply(Control c, AppearanceObject a)
        {
            // Only the font is copied, and colours set in the appearance never reach the control,
            // unlike DevExpress, where an appearance's back and fore colours are also painted.
            if (a.Font != null) c.Font = a.Font;
        }
    }

    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class XtraUserControl : UserControl
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class TextEdit : TextBox
    {
        private object oldEditValue;
        private RepositoryItemTextEdit properties;

        public TextEdit()
        {
            properties = CreateProperties();
            properties.Changed += () => ReadOnly = properties.ReadOnly;
        }
        internal virtual RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTextEdit(); }

        public RepositoryItemTextEdit Properties { get { return properties; } }
        public IStyleController StyleController { get; set; }

        /// <summary>The text; assigning any value shows its string form.</summary>
        public virtual object EditValue
        {
            // The getter hands back the text, so an assigned number or date comes back as its
            // string, unlike DevExpress TextEdit, which returns the object that was assigned.
            get { return Text; }
            set { Text = value == null ? "" : value.ToString(); if (!Focused) oldEditValue = Text; }
        }

        /// <summary>The value the editor held before the current edit began.</summary>
        public object OldEditValue { get { return oldEditValue ?? Text; } }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnEnter(EventArgs e)
        {
            oldEditValue = Text;
            base.OnEnter(e);
        }

        protected override void OnCreateControl()
        {
            if (properties.PasswordChar != '\0') PasswordChar = properties.PasswordChar;
            AppearanceHelper.Apply(this, properties.Appearance);
            base.OnCreateControl();
        }
    }

    /// <summary>
    /// Here the editor is a plain text box that draws none of Properties.Buttons, unlike
    /// DevExpress, which shows each visible button beside the text and raises ButtonClick when one
    /// is clicked.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        private object editValue;
        internal override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        /// <summary>Keeps the assigned object (a grid cell's value) and shows its text.</summary>
        public override object EditValue
        {
            get { return editValue ?? Text; }
            set { editValue = value; base.EditValue = value; }
        }
    }

    public class MemoExEdit : TextEdit
    {
        public MemoExEdit() { Multiline = true; AcceptsReturn = true; ScrollBars = ScrollBars.Vertical; }
        internal override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemMemoExEdit(); }
        public new RepositoryItemMemoExEdit Properties { get { return (RepositoryItemMemoExEdit)base.Properties; } }
    }

    public class SearchControl : TextEdit
    {
        internal override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemSearchControl(); }
        public new RepositoryItemSearchControl Properties { get { return (RepositoryItemSearchControl)base.Properties; } }
    }

    public class CheckEdit : CheckBox
    {
        public void Toggle() { Checked = !Checked; }
    }

    public class ToggleSwitch : CheckBox, ISupportInitialize
    {
        public ToggleSwitch() { Appearance = System.Windows.Forms.Appearance.Button; TextAlign = ContentAlignment.MiddleCenter; UpdateText(); }
        public RepositoryItemToggleSwitch Properties { get; } = new RepositoryItemToggleSwitch();

        /// <summary>Always a bool, so callers may unbox it.</summary>
        public object EditValue { get { return Checked; } set { Checked = value is bool ? (bool)value : Convert.ToBoolean(value ?? false); } }
        public event EventHandler EditValueChanged;

        private void UpdateText() { Text = Checked ? Properties.OnText : Properties.OffText; }
        protected override void OnCheckedChanged(EventArgs e)
        {
            UpdateText();
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
        public void BeginInit() { }
        public void EndInit() { UpdateText(); }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(Items); }
        public RepositoryItemComboBox Properties { get; }

        /// <summary>A value that is not in the list leaves the selection as it is; null clears it.</summary>
        public new object SelectedItem
        {
            get { return base.SelectedItem; }
            set { if (value == null || Items.IndexOf(value) >= 0) base.SelectedItem = value; }
        }
        public IStyleController StyleController { get; set; }
        protected override void OnCreateControl()
        {
            if (Properties.TextEditStyle != TextEditStyles.Standard) DropDownStyle = ComboBoxStyle.DropDownList;
            AppearanceHelper.Apply(this, Properties.Appearance);
            base.OnCreateControl();
        }
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Properties = new RepositoryItemSpinEdit();
            Properties.Changed += ApplyProperties;
            ApplyProperties();
        }
        public RepositoryItemSpinEdit Properties { get; }
        public IStyleController StyleController { get; set; }

        /// <summary>The value as a decimal without trailing zeros; any assigned number is accepted.</summary>
        public object EditValue { get { return Value / 1.0000000000000000000000000000m; } set { decimal d; if (value != null && decimal.TryParse(value.ToString(), out d)) Value = Math.Max(Minimum, Math.Min(Maximum, d)); } }

        /// <summary>Shows the value's own digits ("2004", "12.5"), as the editor's text does.</summary>
        protected override void UpdateEditText()
        {
            if (Properties == null || !Properties.IsFloatValue) { base.UpdateEditText(); return; }
            ChangingText = true;
            Text = EditValue.ToString();
        }

        private void ApplyProperties()
        {
            // Equal limits mean "no limit".
            bool limited = Properties.MaxValue != Properties.MinValue;
            // DevExpress leaves the value unbounded when MinValue equals MaxValue. This stub
            // bounds it to -1,000,000,000 through 1,000,000,000 instead, so EditValue clamps a
            // larger assigned number to that range.
            Minimum = limited ? Properties.MinValue : -1000000000m;
            Maximum = limited ? Properties.MaxValue : 1000000000m;
            DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        protected override void OnCreateControl()
        {
            AppearanceHelper.Apply(this, Appearance);
            base.OnCreateControl();
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public IStyleController StyleController { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButtonImageOptions
    {
        public ImageLocation Location { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public class SimpleButton : Button
    {
        private PaintStyles paintStyle;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        /// <summary>
        /// The image settings are only stored: OnPaint draws no image, unlike DevExpress, which
        /// shows the SvgImage beside the caption at the chosen Location.
        /// </summary>
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public IStyleController StyleController { get; set; }

        /// <summary>Light draws the button flat (as if pressed in); Default draws it raised.</summary>
        public PaintStyles PaintStyle
        {
            get { return paintStyle; }
            set { paintStyle = value; FlatStyle = value == PaintStyles.Light ? FlatStyle.Flat : FlatStyle.Standard; }
        }

        protected override void OnCreateControl()
        {
            AppearanceHelper.Apply(this, Appearance);
            base.OnCreateControl();
        }

        /// <summary>Mono's button leaves out a caption as tall as its inner area (a 9 pt caption on a
        /// 22 px button); the caption is drawn here then.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Text.Length > 0 && Font.Height >= ClientSize.Height - 8 && Type.GetType("Mono.Runtime") != null)
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class HScrollBar : System.Windows.Forms.HScrollBar
    {
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); }
        /// <summary>A value outside Minimum..Maximum is clamped into it.</summary>
        public new int Value { get { return base.Value; } set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }
    }

    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); }
        /// <summary>A value outside Minimum..Maximum is clamped into it.</summary>
        public new int Value { get { return base.Value; } set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }
    }

    public class SplitterControl : Splitter { }

    public class SplitGroupPanel : Panel
    {
        public int MinSize { get; set; }
    }

    public class SplitGroupPanelCollapsedEventArgs : EventArgs
    {
        public SplitGroupPanelCollapsedEventArgs(bool collapsed) { Collapsed = collapsed; }
        public bool Collapsed { get; }
    }
    public delegate void SplitGroupPanelCollapsedEventHandler(object sender, SplitGroupPanelCollapsedEventArgs e);

    public class SplitGroupPanelCollapsingEventArgs : CancelEventArgs { }
    public delegate void SplitGroupPanelCollapsingEventHandler(object sender, SplitGroupPanelCollapsingEventArgs e);

    /// <summary>Two panels split by a draggable bar; a double click on the bar collapses CollapsePanel.</summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private const int Bar = 6;
        private bool horizontal = true, collapsed, dragging;
        private int position = 100;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel();
            Controls.Add(Panel1);
            Controls.Add(Panel2);
            Size = new Size(400, 300);
        }

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public SplitCollapsePanel CollapsePanel { get; set; }
        public bool Horizontal { get { return horizontal; } set { horizontal = value; PerformLayout(); } }
        public int SplitterPosition { get { return position; } set { position = Math.Max(0, value); PerformLayout(); } }
        public bool Collapsed { get { return collapsed; } set { SetCollapsed(value); } }

        public event EventHandler SplitterMoved;
        public event SplitGroupPanelCollapsedEventHandler SplitGroupPanelCollapsed;
        public event SplitGroupPanelCollapsingEventHandler SplitGroupPanelCollapsing;

        private void SetCollapsed(bool value)
        {
            if (value == collapsed || (value && CollapsePanel == SplitCollapsePanel.None)) return;
            SplitGroupPanelCollapsingEventArgs e = new SplitGroupPanelCollapsingEventArgs();
            SplitGroupPanelCollapsing?.Invoke(this, e);
            if (e.Cancel) return;
            collapsed = value;
            PerformLayout();
            SplitGroupPanelCollapsed?.Invoke(this, new SplitGroupPanelCollapsedEventArgs(collapsed));
        }

        private int Extent { get { return horizontal ? ClientSize.Width : ClientSize.Height; } }

        private Rectangle BarRect
        {
            get
            {
                if (collapsed)
                {
                    int at = CollapsePanel == SplitCollapsePanel.Panel1 ? 0 : Extent - Bar;
                    return horizontal ? new Rectangle(at, 0, Bar, ClientSize.Height) : new Rectangle(0, at, ClientSize.Width, Bar);
                }
                return horizontal ? new Rectangle(position, 0, Bar, ClientSize.Height) : new Rectangle(0, position, ClientSize.Width, Bar);
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            Rectangle bar = BarRect;
            Size cs = ClientSize;
            Rectangle r1 = horizontal ? new Rectangle(0, 0, bar.Left, cs.Height) : new Rectangle(0, 0, cs.Width, bar.Top);
            Rectangle r2 = horizontal ? new Rectangle(bar.Right, 0, Math.Max(0, cs.Width - bar.Right), cs.Height)
                                      : new Rectangle(0, bar.Bottom, cs.Width, Math.Max(0, cs.Height - bar.Bottom));
            Panel1.Visible = !(collapsed && CollapsePanel == SplitCollapsePanel.Panel1);
            Panel2.Visible = !(collapsed && CollapsePanel == SplitCollapsePanel.Panel2);
            if (collapsed && CollapsePanel == SplitCollapsePanel.Panel2) r1 = horizontal ? new Rectangle(0, 0, bar.Left, cs.Height) : new Rectangle(0, 0, cs.Width, bar.Top);
            if (collapsed && CollapsePanel == SplitCollapsePanel.Panel1) r2 = horizontal ? new Rectangle(bar.Right, 0, cs.Width - bar.Right, cs.Height) : new Rectangle(0, bar.Bottom, cs.Width, cs.Height - bar.Bottom);
            Panel1.Bounds = r1;
            Panel2.Bounds = r2;
            base.OnLayout(levent);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder3D(e.Graphics, BarRect, Border3DStyle.Etched);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!collapsed && BarRect.Contains(e.Location)) Cursor = horizontal ? Cursors.VSplit : Cursors.HSplit;
            else if (!dragging) Cursor = Cursors.Default;
            if (dragging)
            {
                position = Math.Max(0, Math.Min(Extent - Bar, horizontal ? e.X : e.Y));
                PerformLayout();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragging = !collapsed && e.Button == MouseButtons.Left && BarRect.Contains(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragging) { dragging = false; SplitterMoved?.Invoke(this, EventArgs.Empty); }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (BarRect.Contains(e.Location)) SetCollapsed(!collapsed);
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}
