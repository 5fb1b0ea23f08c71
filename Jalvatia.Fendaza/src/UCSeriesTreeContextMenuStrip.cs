/*
 * Builds a small WinForms context menu for a series tree and forwards each item's Click to a
 * public event. It offers delete, clear, Y-axis user range, Y-axis auto range and a grid toggle.
 * The constructor creates the items in InitializeComponent and then subscribes their Click events
 * in AssignEvent, and ContextMenu hands the strip to the host to attach. Each forwarder returns
 * when its event has no subscriber and otherwise raises it with the clicked item as sender. The
 * menu holds no state of its own beyond the strip and its items.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvatia.Fendaza {
    /// <summary>
    /// Summary description for UCSeriesTreeContextMenuStrip.
    /// </summary>
    public class UCSeriesTreeContextMenuStrip : System.ComponentModel.Component {
        /// <summary>
        /// Runs InitializeComponent before AssignEvent for the same reason as the Gantt menu: the
        /// items must exist before their Click events can be subscribed.
        /// </summary>
        public UCSeriesTreeContextMenuStrip() {
            InitializeComponent();
            AssignEvent();
        }

        /// <summary>
        /// Get Context Menu
        /// </summary>
        public ContextMenuStrip ContextMenu {
            // The same strip instance on every read, built once in the constructor.
            get { return cntxGridSeriesMenu; }
        }
        /// <summary> 
        /// Associa gli eventi
        /// </summary>
        private void AssignEvent() {
            // Delete and clear reuse the Gantt tree delegate types, so one host method can serve
            // both menus.
            this.mnuDeleteSeriesItem.Click += new EventHandler(mnuDeleteSeriesItem_Click);
            this.mnuClearSeriesItems.Click += new EventHandler(mnuClearSeriesItems_Click);

            // Opens no editor itself; the subscriber to UEventSeriesTreeViewYAxisUserRange decides
            // what the user-range command does.
            this.mnuShowAxisEditor.Click += new EventHandler(mnuShowAxisEditor_Click);
            // The auto-range item sets no range itself; the subscriber to the auto-range event
            // does the work.
            this.mnuAutoUpdateSeriesAxis.Click += new EventHandler(mnuAutoUpdateSeriesAxis_Click);
            this.mnuShowGrid.Click += new EventHandler(this.MnuShowGrid_Click);
        }
        /// <summary>
        /// Does nothing when no subscriber is attached. Otherwise sender is the clicked menu item,
        /// not the series tree.
        /// </summary>
        private void mnuDeleteSeriesItem_Click(object sender, EventArgs e) {
            if(this.UEventGanttTreeDeleteGanttItem == null) {
                return;
            }

            this.UEventGanttTreeDeleteGanttItem(sender, e);
        }
        private void mnuClearSeriesItems_Click(object sender, EventArgs e) {
            if(this.UEventGanttTreeClearGanttItems == null) {
                return;
            }

            this.UEventGanttTreeClearGanttItems(sender, e);
        }
        private void mnuShowAxisEditor_Click(object sender, EventArgs e) {
            // Returns quietly with no subscriber, so an unattached menu shows an item that does
            // nothing when clicked.
            if(this.UEventSeriesTreeViewYAxisUserRange == null) {
                return;
            }

            this.UEventSeriesTreeViewYAxisUserRange(sender, e);
        }
        private void mnuAutoUpdateSeriesAxis_Click(object sender, EventArgs e) {
            if(this.UEventSeriesTreeViewYAxisAutoRange == null) {
                return;
            }

            this.UEventSeriesTreeViewYAxisAutoRange(sender, e);
        }
        /// <summary>
        /// The item only raises the event. Whether the grid is being shown or hidden is decided and
        /// tracked by the subscriber, not by this menu.
        /// </summary>
        private void MnuShowGrid_Click(object sender, EventArgs e) {
            if(this.UEventSeriesTreeViewGridVisible == null) {
                return;
            }

            this.UEventSeriesTreeViewGridVisible(sender, e);
        }
		#region Eventi
		/// <summary>
		/// Shares its delegate type with the Gantt menu event of the same name, so one handler
		/// method fits both.
		/// </summary>
		public event UEventHandlerGanttTreeDeleteGanttItem UEventGanttTreeDeleteGanttItem;
		public event UEventHandlerGanttTreeClearGanttItems UEventGanttTreeClearGanttItems;

        /// <summary>
        /// Each of these three stays null until the host adds a handler, which is what the
        /// forwarders test before raising.
        /// </summary>
        public event UEventHandlerSeriesTreeViewYAxisUserRange UEventSeriesTreeViewYAxisUserRange;
        public event UEventHandlerSeriesTreeViewYAxisAutoRange UEventSeriesTreeViewYAxisAutoRange;
        public event UEventHandlerSeriesTreeViewGridVisible UEventSeriesTreeViewGridVisible;
		#endregion

		/// <summary>
		/// Disposes components only when called from Dispose(), never from a finalizer, and
		/// tolerates a null container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if(components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
        }

		#region Codice generato da Progettazione Componenti
		/// <summary> 
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
            this.cntxGridSeriesMenu = new System.Windows.Forms.ContextMenuStrip();
            this.mnuDeleteSeriesItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearSeriesItems = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeriesMenuSplitter1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuShowAxisEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoUpdateSeriesAxis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeriesMenuSplitter2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuShowGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.cntxGridSeriesMenu.SuspendLayout();
            // 
            // cntxGridSeriesMenu
            // 
            this.cntxGridSeriesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDeleteSeriesItem,
            this.mnuClearSeriesItems,
            this.mnuSeriesMenuSplitter1,
            this.mnuShowAxisEditor,
            this.mnuAutoUpdateSeriesAxis,
            this.mnuSeriesMenuSplitter2,
            this.mnuShowGrid});
            this.cntxGridSeriesMenu.Name = "cntxGridSeriesMenu";
            this.cntxGridSeriesMenu.Size = new System.Drawing.Size(203, 98);
            // 
            // mnuDeleteSeriesItem
            // 
            this.mnuDeleteSeriesItem.Name = "mnuDeleteSeriesItem";
            this.mnuDeleteSeriesItem.Size = new System.Drawing.Size(202, 22);
            this.mnuDeleteSeriesItem.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCSeriesTreeView_SelectItemDelete");
            // 
            // mnuClearSeriesItems
            // 
            this.mnuClearSeriesItems.Name = "mnuClearSeriesItems";
            this.mnuClearSeriesItems.Size = new System.Drawing.Size(202, 22);
            this.mnuClearSeriesItems.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCSeriesTreeView_AllItemDelete");
            // 
            // mnuSeriesMenuSplitter1
            // 
            this.mnuSeriesMenuSplitter1.Name = "mnuSeriesMenuSplitter1";
            this.mnuSeriesMenuSplitter1.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuShowAxisEditor
            // 
            this.mnuShowAxisEditor.Name = "mnuShowAxisEditor";
            this.mnuShowAxisEditor.Size = new System.Drawing.Size(202, 22);
            this.mnuShowAxisEditor.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCSeriesTreeView_YAxisUserRange");
            // 
            // mnuAutoUpdateSeriesAxis
            // 
            this.mnuAutoUpdateSeriesAxis.Name = "mnuAutoUpdateSeriesAxis";
            this.mnuAutoUpdateSeriesAxis.Size = new System.Drawing.Size(202, 22);
            this.mnuAutoUpdateSeriesAxis.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCSeriesTreeView_YAxisAutoRange");
            // 
            // mnuSeriesMenuSplitter2
            // 
            this.mnuSeriesMenuSplitter2.Name = "mnuSeriesMenuSplitter2";
            this.mnuSeriesMenuSplitter2.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuShowGrid
            // 
            this.mnuShowGrid.Name = "mnuShowGrid";
            this.mnuShowGrid.Size = new System.Drawing.Size(202, 22);
            this.mnuShowGrid.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strTrendVisible_Unvisible");
            // 
            // UCSeriesTreeContextMenuStrip
            // 
            this.cntxGridSeriesMenu.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// The strip exposed by ContextMenu. Its seven entries, two of them separators, are added
        /// in InitializeComponent in the order shown there.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cntxGridSeriesMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteSeriesItem;
        private System.Windows.Forms.ToolStripMenuItem mnuClearSeriesItems;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripSeparator mnuSeriesMenuSplitter1;
        private System.Windows.Forms.ToolStripMenuItem mnuShowAxisEditor;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoUpdateSeriesAxis;
        private System.Windows.Forms.ToolStripSeparator mnuSeriesMenuSplitter2;
        private System.Windows.Forms.ToolStripMenuItem mnuShowGrid;
    }
}
