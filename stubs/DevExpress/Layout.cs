// Stand-in for the DevExpress WinForms suite (commercial, not served): the layout control
// (DevExpress.XtraLayout) and the chart element types (DevExpress.XtraCharts) that the program
// names, written from its callers. A LayoutControl is a scrolling panel: the designer places each
// control itself, and the panel draws the items' captions beside their controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, AutoSizeInLayoutControl }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string CustomizationFormText { get; set; }
        public bool TextVisible { get; set; } = true;
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public Size TextSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Utils.Padding Padding { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public ContentAlignment ControlAlignment { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 5;
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem() { TextVisible = false; }
        public bool AllowHotTrack { get; set; }
    }

    public class SimpleSeparator : BaseLayoutItem
    {
        public SimpleSeparator() { TextVisible = false; }
    }

    public class LayoutGroupItemCollection : List<BaseLayoutItem>
    {
        public new void AddRange(IEnumerable<BaseLayoutItem> items) { base.AddRange(items); }
    }

    public class LayoutControlGroup : LayoutControlItem
    {
        public LayoutControlGroup() { TextVisible = false; }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
        public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();
    }

    /// <summary>
    /// The layout items' Location, Size, MinSize, MaxSize, Padding and SizeConstraintsType are
    /// stored but never read here, so controls stay where the designer put them; DevExpress sizes
    /// and places them from the layout tree.
    /// </summary>
    public class LayoutControl : Panel, IStyleController, ISupportInitialize
    {
        public LayoutControl() { AutoScroll = true; }
        public LayoutControlGroup Root { get; set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Root != null) DrawCaptions(e.Graphics, Root);
        }

        /// <summary>Draws each visible item caption just left of its control, in the designer's text width (shrinking the font to fit).</summary>
        private void DrawCaptions(Graphics g, LayoutControlGroup group)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                LayoutControlGroup sub = item as LayoutControlGroup;
                if (sub != null) { DrawCaptions(g, sub); continue; }
                LayoutControlItem li = item as LayoutControlItem;
                if (li?.Control == null || !li.TextVisible || string.IsNullOrEmpty(li.Text) || li.Control.Parent != this || !li.Control.Visible) continue;
                Font font = li.AppearanceItemCaption.GetFont(Font);
                int measured = TextRenderer.MeasureText(li.Text, font).Width;
                int width = li.TextSize.Width > 0 ? li.TextSize.Width : measured;
                // A caption wider than TextSize gets a smaller font here, no smaller than 6
                // points; DevExpress keeps the font and clips the caption.
                Font fit = measured > width ? new Font(font.FontFamily, Math.Max(6f, font.Size * width / measured), font.Style) : font;
                Rectangle c = li.Control.Bounds;
                Rectangle r = new Rectangle(c.Left - li.TextToControlDistance - width, c.Top, width, c.Height);
                TextRenderer.DrawText(g, li.Text, fit, r, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                if (fit != font) fit.Dispose();
            }
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); Invalidate(); }
    }
}

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// These chart types have no members in this stub, unlike the DevExpress.XtraCharts classes,
    /// which carry data, views and axes.
    /// </summary>
    public class Series { }
    public class ConstantLine { }
    public class SecondaryAxisY { }
    public class XYDiagramPane { }
}
