/*
 * Keeps a vertical scroll bar in step with a UCSeriesAxisView's visible window, and turns scroll
 * moves into moves of that window. Assigning SeriesAxis subscribes to the view's
 * UEventViewRefreshed, and each refresh recomputes the bar's range and position from the view's
 * bounds. A scroll then hands the change in position to the view's MoveViewPosition. The bar shows
 * nothing new after assignment until the view refreshes or RefreshView is called here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    public class UCSeriesAxisScrollBar : System.Windows.Forms.Panel
    {
        /// <summary>
        /// The bound view; while it is null, UpdateScrollbar and scbItem_Scroll both return at
        /// once, so the bar does nothing.
        /// </summary>
        protected UCSeriesAxisView m_ucSeriesAxis;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.VScrollBar scbItem;
        #region Constructor
        public UCSeriesAxisScrollBar()
        {
            InitializeComponent();
        }

        public UCSeriesAxisScrollBar(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
        #endregion Constructor

        #region Public Method
        public UCSeriesAxisView SeriesAxis
        {
            set { SetSeriesAxis(value); }
            get { return m_ucSeriesAxis; }
        }

        /// <summary>
        /// These auto-properties shadow the panel's background members and are hidden from the
        /// designer and code completion; values stored in them do not reach the base Panel.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Bitmap BackgroundImage { get; set; }


        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ImageLayout BackgroundImageLayout { get; set; }

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
            RefreshView();
        }

        public void RefreshView()
        {
            UpdateScrollbar();
        }
        #endregion Public Method

        #region Protected Method
        protected void SetSeriesAxis(UCSeriesAxisView ucSeriesAxis)
        {
            // Detach from the previous view first, so that it stops updating this bar after
            // reassignment.
            if (m_ucSeriesAxis != null)
            {
                m_ucSeriesAxis.UEventViewRefreshed -= new UEventHandlerViewRefreshed(m_ucSeriesAxis_UEventViewRefreshed);
                m_ucSeriesAxis = null;
            }

            m_ucSeriesAxis = ucSeriesAxis;
            if (m_ucSeriesAxis == null) return;

            m_ucSeriesAxis.UEventViewRefreshed += new UEventHandlerViewRefreshed(m_ucSeriesAxis_UEventViewRefreshed);
        }

        protected void UpdateScrollbar()
        {
            if (m_ucSeriesAxis == null) return;

            scbItem.BeginUpdate();

            scbItem.Minimum = 0;
            // The scroll range is the part of the whole bound that lies outside the visible
            // window, so Value 0 means the window's top is at whole point 0. For example, top 50,
            // whole height 400 and bottom 230 give Maximum 220 and Value 50; the casts drop
            // fractions.
            scbItem.Maximum = (int)(m_ucSeriesAxis.ViewBoundTopPoint + m_ucSeriesAxis.WholeBoundHeight - m_ucSeriesAxis.ViewBoundBottomPoint);
            scbItem.Value = (int)(m_ucSeriesAxis.ViewBoundTopPoint);
            scbItem.SmallChange = 1;
            scbItem.LargeChange = 1;

            scbItem.EndUpdate();
        }
        #endregion Protected Method

        #region Event Handling Method
        protected void m_ucSeriesAxis_UEventViewRefreshed(object sender)
        {
            UpdateScrollbar();
        }

        protected void scbItem_Scroll(object sender, ScrollEventArgs e)
        {
            if(m_ucSeriesAxis==null)
                return;

            // Only the difference is passed, in whole-bound pixels, because the view keeps its own
            // position and clamps the move at either end.
            m_ucSeriesAxis.MoveViewPosition(e.NewValue - e.OldValue);
        }
        #endregion Event Handling Method
        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.scbItem = new DevExpress.XtraEditors.VScrollBar();
            this.SuspendLayout();
            // 
            // scbItem
            // 
            this.scbItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scbItem.Location = new System.Drawing.Point(0, 0);
            this.scbItem.Name = "scbItem";
            this.scbItem.Size = new System.Drawing.Size(200, 100);
            this.scbItem.TabIndex = 0;
            this.scbItem.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scbItem_Scroll);
            // 
            // UCSeriesAxisScrollBar
            // 
            this.Controls.Add(this.scbItem);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
