/*
 * A panel holding one horizontal scroll bar that tracks a timeline view's visible window in whole
 * seconds counted from RangeFrom. Assigning TimeLine subscribes to the view's range and
 * first-visible-time events, and each event rebuilds the bar with its own handlers detached, so
 * the update is not sent back to the view. User input goes the other way: a value change sets the
 * view's FirstVisibleTime, mouse down and up bracket StartMoveTime and EndMoveTime, and Scroll
 * events are passed on through UEventScrollMoveControl. The bar's handlers are attached in
 * OnCreateControl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    public class UCTimeLineScrollBar : Panel
    {
        protected UCTimeLineView m_ucTimeLine;
        protected int m_iScrollValue;
        /// <summary>
        /// Set and cleared together with the scroll-bar handlers; scbRange_ValueChanged reads both
        /// flags before it moves the view.
        /// </summary>
        protected bool m_isMouseMoveEvent;
        protected bool m_isScbValueChangedEvent;
        private bool m_bScrollLock;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.HScrollBar scbRange;

        public event UEventHandlerScrollMoveControl UEventScrollMoveControl;

        public UCTimeLineScrollBar()
        {
            InitializeComponent();
        }

        public UCTimeLineScrollBar(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public bool IsScrollLock
        {
            get { return m_bScrollLock; }
            set { m_bScrollLock = value; }
        }

        public UCTimeLineView TimeLine
        {
            get { return m_ucTimeLine; }
            set { this.SetTimeLine(value); }
        }

        /// <summary>
        /// Shadowed as plain auto-properties hidden from the designer, so values stored here never
        /// reach the base Panel's background.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new Bitmap BackgroundImage { get; set; }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new ImageLayout BackgroundImageLayout { get; set; }

        public int ScrollValue
        {
            get { return this.scbRange.Value; }
            // While the handlers are attached, a change of value raises ValueChanged and moves the
            // view's FirstVisibleTime.
            set { this.scbRange.Value = value; }
        }

        public void BeginUpdate()
        {
            this.scbRange.BeginUpdate();
        }

        /// <summary>
        /// Recomputes range and value from the view before releasing the update lock, so changes
        /// made between BeginUpdate and EndUpdate are applied in one step.
        /// </summary>
        public void EndUpdate()
        {
            this.UpdateScrollbarRange();
            this.scbRange.EndUpdate();
        }

        public void RefreshView()
        {
            this.scbRange.BeginUpdate();
            this.UpdateScrollbarRange();
            this.scbRange.EndUpdate();
        }

        /// <summary>
        /// Unsubscribes from the previous view first, so it stops driving this bar; passing null
        /// leaves the bar unbound, and later range updates then do nothing.
        /// </summary>
        protected void SetTimeLine(UCTimeLineView ucTimeLine)
        {
            if (m_ucTimeLine != null)
            {
                m_ucTimeLine.UEventTimeRangeChanged -= m_ucTimeLine_UEventTimeRangeChanged;
                m_ucTimeLine.UEventFirstVisibleTimeChanged -= m_ucTimeLine_UEventFirstVisibleTimeChanged;
            }

            m_ucTimeLine = ucTimeLine;

            if (m_ucTimeLine != null)
            {
                m_ucTimeLine.UEventTimeRangeChanged += m_ucTimeLine_UEventTimeRangeChanged;
                m_ucTimeLine.UEventFirstVisibleTimeChanged += m_ucTimeLine_UEventFirstVisibleTimeChanged;
            }

            this.RefreshView();
        }

        /// <summary>
        /// Maps the view onto integer seconds. Example: RangeFrom 10:00:00, RangeTo 11:00:00 gives
        /// Maximum 3610; FirstVisibleTime 10:05:00.7 gives Value 300, because the cast drops
        /// fractional seconds.
        /// </summary>
        protected void UpdateScrollbarRange()
        {
            if (m_ucTimeLine == null)
                return;

            var trange = m_ucTimeLine.RangeTo.Subtract(m_ucTimeLine.RangeFrom);
            this.scbRange.Maximum = (int)trange.TotalSeconds + 10;
            this.scbRange.Minimum = 0;
            this.scbRange.LargeChange = 10;

            var tfirst = m_ucTimeLine.FirstVisibleTime.Subtract(m_ucTimeLine.RangeFrom);
            this.scbRange.Value = (int)tfirst.TotalSeconds;
        }

        /// <summary>
        /// Changes only the position and keeps the current Maximum.
        /// </summary>
        protected void UpdateScrollbarValue()
        {
            if (m_ucTimeLine == null)
                return;

            var tfirst = m_ucTimeLine.FirstVisibleTime.Subtract(m_ucTimeLine.RangeFrom);
            this.scbRange.Value = (int)tfirst.TotalSeconds;
        }

        protected void AddManualEvent()
        {
            this.scbRange.ValueChanged += new System.EventHandler(this.scbRange_ValueChanged);
            this.scbRange.Scroll += new ScrollEventHandler(scbRange_Scroll);
            this.scbRange.MouseDown += new MouseEventHandler(this.scbRange_MouseDown);
            this.scbRange.MouseUp += new MouseEventHandler(this.scbRange_MouseUp);
            m_isMouseMoveEvent = true;
            m_isScbValueChangedEvent = true;
        }

        /// <summary>
        /// The removal matches by target and method, so a new delegate instance removes the handler
        /// added earlier.
        /// </summary>
        protected void RemoveManualEvent()
        {
            this.scbRange.ValueChanged -= new System.EventHandler(this.scbRange_ValueChanged);
            this.scbRange.Scroll -= new ScrollEventHandler(scbRange_Scroll);
            this.scbRange.MouseDown -= new MouseEventHandler(this.scbRange_MouseDown);
            this.scbRange.MouseUp -= new MouseEventHandler(this.scbRange_MouseUp);
            m_isMouseMoveEvent = false;
            m_isScbValueChangedEvent = false;
        }

        protected override void OnCreateControl()
        {
            // Removing before adding keeps each handler attached only once if the control is
            // created more than once.
            this.RemoveManualEvent();
            this.AddManualEvent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// Handlers are detached while the range is rebuilt so that setting Value does not run
        /// scbRange_ValueChanged and write FirstVisibleTime back into the view that raised this
        /// event.
        /// </summary>
        protected void m_ucTimeLine_UEventTimeRangeChanged(object sender)
        {
            this.RemoveManualEvent();
            this.scbRange.BeginUpdate();
            this.UpdateScrollbarRange();
            this.scbRange.EndUpdate();
            this.AddManualEvent();
        }

        /// <summary>
        /// Rebuilds the whole range, not just the value, so a range change that arrives together
        /// with this event is also picked up.
        /// </summary>
        protected void m_ucTimeLine_UEventFirstVisibleTimeChanged(object sender)
        {
            this.RemoveManualEvent();
            this.scbRange.BeginUpdate();
            this.UpdateScrollbarRange();
            this.scbRange.EndUpdate();
            this.AddManualEvent();
        }

        protected void scbRange_Scroll(object sender, ScrollEventArgs e)
        {
            if(UEventScrollMoveControl == null)
            {
                return;
            }

            // Passes on the original ScrollEventArgs unchanged; with no subscribers nothing
            // happens.
            UEventScrollMoveControl(this, e);
        }

        private void scbRange_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_ucTimeLine == null)
                return;
            m_ucTimeLine.StartMoveTime();
        }

        private void scbRange_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ucTimeLine == null)
                return;
            m_ucTimeLine.EndMoveTime();
        }

        /// <summary>
        /// Turns the bar position back into a time, e.g. Value 300 gives RangeFrom plus 300
        /// seconds. Both branches assign the same time; in the MoveTime action with a multi-mode
        /// other than "N", the assignment also needs m_isMouseMoveEvent, which AddManualEvent sets
        /// together with m_isScbValueChangedEvent.
        /// </summary>
        private void scbRange_ValueChanged(object sender, EventArgs e)
        {
            if (m_isScbValueChangedEvent == false || m_ucTimeLine == null)
                return;

            if (m_ucTimeLine.EMGanttChartActionType.Equals(EMGanttChartViewActionType.MoveTime) && m_ucTimeLine.CurrentMulitMode != "N")
            {
                if (!m_isMouseMoveEvent)
                    return;

                if (m_isScbValueChangedEvent == false)
                    return;

                m_ucTimeLine.FirstVisibleTime = m_ucTimeLine.RangeFrom.AddSeconds(this.scbRange.Value);
            }
            else
            {
                m_ucTimeLine.FirstVisibleTime = m_ucTimeLine.RangeFrom.AddSeconds(this.scbRange.Value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bar fills the panel; its event handlers are attached in OnCreateControl, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.scbRange = new DevExpress.XtraEditors.HScrollBar();
            this.SuspendLayout();
            // 
            // scbRange
            // 
            this.scbRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scbRange.Location = new System.Drawing.Point(0, 0);
            this.scbRange.Name = "scbRange";
            this.scbRange.Size = new System.Drawing.Size(200, 100);
            this.scbRange.TabIndex = 0;
            // 
            // UCTimeLineScrollBar
            // 
            this.Controls.Add(this.scbRange);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ResumeLayout(false);
        }
    }
}
