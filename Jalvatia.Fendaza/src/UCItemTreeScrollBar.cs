/*
 * Keeps a docked vertical scrollbar in step with an attached UCItemTreeView and scrolls that tree
 * when the user moves the bar. Setting ItemTree subscribes to the tree's refresh event. Each
 * refresh, and each RefreshView or EndUpdate call, recomputes the bar's range, page size, position
 * and enabled state from the tree's row counts. User scrolling writes the bar's value back as the
 * tree's first visible row. Until a tree is attached, both directions do nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Panel wrapping a DevExpress vertical scrollbar that mirrors the visible rows of an item
    /// tree and scrolls it. The tree updates the bar through its refresh event; moving the bar
    /// sets the tree's first visible row.
    /// </summary>
    public class UCItemTreeScrollBar : System.Windows.Forms.Panel
    {
        protected UCItemTreeView m_ucItemTree;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.VScrollBar scbItem;
        #region Constructor
        public UCItemTreeScrollBar()
        {
            InitializeComponent();
        }

        public UCItemTreeScrollBar(System.ComponentModel.IContainer container)
        {
            // Registering with the container ties this panel's disposal to the container's.
            container.Add(this);

            InitializeComponent();
        }
        #endregion Constructor

        #region Public Method
        public UCItemTreeView ItemTree
        {
            set { SetItemTree(value); }
            get { return m_ucItemTree; }
        }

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
        /// <summary>
        /// Detaches from the previous tree before attaching. Passing null just detaches.
        /// </summary>
        protected void SetItemTree(UCItemTreeView ucItemTree)
        {
            if (m_ucItemTree != null)
            {
                // Removing a freshly built delegate still unsubscribes, because delegates compare
                // equal when their target and method match.
                m_ucItemTree.UEventViewRefreshed -= new UEventHandlerViewRefreshed(m_ucItemTree_UEventViewRefreshed);
                m_ucItemTree = null;
            }

            m_ucItemTree = ucItemTree;
            if (m_ucItemTree == null) return;

            m_ucItemTree.UEventViewRefreshed += new UEventHandlerViewRefreshed(m_ucItemTree_UEventViewRefreshed);
        }

        /// <summary>
        /// One step per row: the bar runs over all visible rows, a page is the rows shown at once
        /// and the thumb sits at the first visible row.
        /// </summary>
        protected void UpdateScrollbar()
        {
            if (m_ucItemTree == null) return;

            // Clamped to at least 1 so LargeChange stays valid even when the tree reports no rows
            // fit on a page.
            int iPage = System.Math.Max(1, m_ucItemTree.VisibleRowCountOnPage);
            int iTotal = m_ucItemTree.TotalVisibleRowCount;

            scbItem.BeginUpdate();

            scbItem.Minimum = 0;
            // For an empty tree this keeps Maximum at 0 rather than -1; with 50 rows it is 49.
            scbItem.Maximum = System.Math.Max(0, iTotal - 1);
            scbItem.LargeChange = iPage;
            scbItem.SmallChange = 1;
            // Clamps the tree's first row into 0..Maximum before assigning it, e.g. index 60 with
            // 50 rows gives 49.
            scbItem.Value = System.Math.Max(0, System.Math.Min(m_ucItemTree.FirstVisibleRowIndex, scbItem.Maximum));
            // With 8 rows and a 10-row page, or exactly 10 rows, everything fits and the bar is
            // disabled.
            scbItem.Enabled = iTotal > iPage;

            scbItem.EndUpdate();
        }
        #endregion Protected Method

        #region Event Handling Method
        protected void m_ucItemTree_UEventViewRefreshed(object sender)
        {
            UpdateScrollbar();
        }

        protected void scbItem_Scroll(object sender, ScrollEventArgs e)
        {
            if (m_ucItemTree == null)
                return;

            // The new value is used directly as a row index, which holds because UpdateScrollbar
            // maps one step to one row.
            m_ucItemTree.FirstVisibleRowIndex = e.NewValue;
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
            // UCItemTreeScrollBar
            // 
            this.Controls.Add(this.scbItem);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
