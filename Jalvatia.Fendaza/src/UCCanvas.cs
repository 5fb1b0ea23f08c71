using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Base of the drawn chart views (timeline, gantt chart, series chart, value axis): a
    /// PictureBox that paints itself, holds its repaint between BeginUpdate and EndUpdate and
    /// tells listeners when it has refreshed. It takes the focus when clicked, so the views get
    /// their keys and wheel. The canvas is dark unless a view sets its own BackColor; the
    /// timeline draws its labels light on it.
    /// </summary>
    public class UCCanvas : PictureBox, ICanvas
    {
        /// <summary>
        /// False between BeginUpdate and EndUpdate; the views skip drawing and refreshing then.
        /// </summary>
        protected bool m_bUpdateView = true;

        protected Font m_fntFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));

        protected bool m_bCanvasEditable = false;

        public event UEventHandlerViewRefreshed UEventViewRefreshed;

        public UCCanvas()
        {
            SetStyle(ControlStyles.Selectable, true);
            BackColor = Color.FromArgb(69, 69, 69);
        }

        public bool IsEditable
        {
            get { return m_bCanvasEditable; }
            set { m_bCanvasEditable = value; }
        }

        public void RefreshView()
        {
            if (!m_bUpdateView)
            {
                return;
            }
            Invalidate();
            GenerateViewRefreshEvent();
        }

        public void BeginUpdate()
        {
            m_bUpdateView = false;
        }

        public void EndUpdate()
        {
            m_bUpdateView = true;
        }

        public void SetTextLanguage()
        {
        }

        protected void GenerateViewRefreshEvent()
        {
            if (UEventViewRefreshed == null)
            {
                return;
            }
            UEventViewRefreshed(this);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused)
            {
                Focus();
            }
            base.OnMouseDown(e);
        }
    }
}
