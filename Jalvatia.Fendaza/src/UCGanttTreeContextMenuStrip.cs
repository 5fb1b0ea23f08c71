/*
 * Builds a fixed WinForms context menu for a Gantt signal tree and turns each item's Click into a
 * public event that the host subscribes to. Construction runs InitializeComponent first, which
 * creates the strip, its thirteen top-level items, four separators and a three-item action-table
 * submenu, and labels them through LanguageUtil keys. AssignEvent then wires the item Click events
 * to private forwarders. Each forwarder does nothing when its event has no subscriber and
 * otherwise raises it. The host reads the strip through ContextMenu and may call SetTextLanguage
 * later to relabel most items from the TimeChart resource class.
 */
using Ookii.Dialogs.WinForms;
using Jalvatia.Fendaza.TimeChart;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Wraps one ContextMenuStrip for the signal tree. Each menu item's Click is passed on to a
    /// public event, so the menu holds no tree logic and the host decides what every command does.
    /// </summary>
    public class UCGanttTreeContextMenuStrip : Component
    {
        /// <summary>
        /// The host attaches the ContextMenu property to its own control; this component does not
        /// attach itself anywhere.
        /// </summary>
        public UCGanttTreeContextMenuStrip(bool bIsMCSC)
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the menu items are only created there
            // and subscribing earlier would throw a NullReferenceException.
            AssignEvent();

            // The flag is read only in this branch and is not stored in any field, so nothing
            // after construction depends on it.
            if(bIsMCSC)
            {
                this.mnuSaveAsActionTable.Visible = true;
            }
            else
            {
                this.mnuSaveAsActionTable.Visible = true;
            }
        }

        /// <summary>
        /// Relabels the items from the TimeChart resources so the menu can follow a language switch
        /// after construction. Items not listed here, such as insert, box plot and histogram, keep
        /// the text they were given in InitializeComponent.
        /// </summary>
        public  void SetTextLanguage()
        {
            // Labels here come from properties of TimeChart.Language.ResTimeChart, not from the
            // LanguageUtil keys used in InitializeComponent. After this call an item's text can
            // differ from its first text; delete, for example, was first read under the key
            // strSelectItemDeletePlus.
            this.mnuDeleteGanttItem.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_SelectItemDelete;
            this.mnuClearGanttItems.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_AllItemDelete;
            this.mnuNodeCut.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_Cut;
            this.mnuNodeCopy.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_Copy;
            this.mnuNodePaste.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_Paste;
            // The series-chart item keeps its Ctrl+M shortcut; only the Text property is replaced
            // here, so the shortcuts and Click subscriptions made at construction are untouched.
            this.mnuShowGanttItemOnSeriesChart.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_SelectItemMDCChartView;
            this.mnuFindAddress.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_FindAddress;
            this.mnuSortGantItemBy2nd.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_SelectItemSort2st;
            this.mnuSetColors.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_SetSelecteditemColor;
            // This is the parent of the save, save-as and load submenu, and its three children are
            // relabelled in the next lines.
            this.mnuActionTable.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_MotionLinkageTable;
            this.mnuSaveActionTable.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_Save;
            this.mnuSaveAsActionTable.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_SaveAs;
            // Load reads the _Load resource here, while InitializeComponent gave it the
            // bbiLoadProject key.
            this.mnuImportActionTable.Text = TimeChart.Language.ResTimeChart.UCGanttTreeContextMenuStrip_Load;
        }
        
        /// <summary>
        /// Designer-style constructor. It shows the same items as the other constructor and takes
        /// no flag.
        /// </summary>
        public UCGanttTreeContextMenuStrip(System.ComponentModel.IContainer container)
        {
            // Registering with the container makes the container dispose this component when the
            // container itself is disposed.
            container.Add(this);
            // Same order as the other constructor: the items must exist before AssignEvent
            // subscribes to them. The container registration above does not touch the items, so
            // its position before them is free.
            InitializeComponent();
            AssignEvent();
        }
        /// <summary>
        /// Always returns the same strip instance that was built in InitializeComponent, so
        /// handlers subscribed once stay valid for every time the menu is shown.
        /// </summary>
        public ContextMenuStrip ContextMenu
        {
            // Callers get the strip, not the items, because the item fields are private. A host
            // that wants to hide or disable one entry has to find it through the strip's Items or
            // DropDownItems collections, for example by its Name.
            get { return cntxGridGanttMenu; }
        }
        /// <summary>
        /// Only these fifteen items raise events. Separators raise nothing, and the mnuActionTable
        /// parent item only opens its submenu of save, save-as and load.
        /// </summary>
        private void AssignEvent()
        {
            // Shortcut keys such as Ctrl+X, Ctrl+C, Ctrl+V, Ctrl+F and Ctrl+M go through these
            // same Click handlers.
            this.mnuDeleteGanttItem.Click += new EventHandler(mnuDeleteGanttItem_Click);
            this.mnuClearGanttItems.Click += new EventHandler(mnuClearGanttItems_Click);
            this.mnuInsertGanttItem.Click += new EventHandler(mnuInsertGanttItem_Click);
            this.mnuNodeCut.Click += new EventHandler(mnuNodeCut_Click);
            // The copy forwarder is named with a capital M, unlike its neighbours; the name must
            // match here and at its declaration.
            this.mnuNodeCopy.Click += new EventHandler(MnuNodeCopy_Click);
            this.mnuNodePaste.Click += new EventHandler(mnuNodePaste_Click);
            this.mnuShowGanttItemOnSeriesChart.Click += new EventHandler(mnuShowGanttItemOnSeriesChart_Click);
            this.mnuFindAddress.Click += new EventHandler(mnuFindAddress_Click);
            this.mnuSetColors.Click += new EventHandler(mnuSetColors_Click);
            this.mnuSortGantItemBy2nd.Click += new EventHandler(mnuSortGantItemBy2nd_Click);
            // Save, save-as and load sit in mnuActionTable's dropdown rather than the top-level
            // strip. They subscribe the same way because Click is raised on the submenu item
            // itself.
            this.mnuSaveActionTable.Click += new EventHandler(mnuSaveActionTable_Click);
            this.mnuSaveAsActionTable.Click += new EventHandler(mnuSaveAsActionTable_Click);
            this.mnuImportActionTable.Click += new EventHandler(mnuImportActionTable_Click);
            // Box plot and histogram route to parameterless events; see their forwarders below.
            this.mnuBoxPlortAnalysis.Click += new EventHandler(mnuBoxPlortAnalysis_Click);
            this.mnuHistogram.Click += new EventHandler(mnuHistogram_Click);
        }
        /// <summary>
        /// Every forwarding handler follows this pattern. With no subscriber the click is silently
        /// ignored. Otherwise sender is the clicked ToolStripMenuItem, not the tree, so subscribers
        /// must track the selected nodes themselves.
        /// </summary>
        private void mnuDeleteGanttItem_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeDeleteGanttItem == null)
            {
                return;
            }
            UEventGanttTreeDeleteGanttItem(sender, e);
        }
        private void mnuClearGanttItems_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeClearGanttItems == null)
            {
                return;
            }
            UEventGanttTreeClearGanttItems(sender, e);
        }
        private void mnuInsertGanttItem_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeInsertGanttItem == null)
            {
                return;
            }
            UEventGanttTreeInsertGanttItem(sender, e);
        }
        /// <summary>
        /// Ctrl+X is set on this item in InitializeComponent, and the shortcut leads to this
        /// forwarder as well as the mouse click does.
        /// </summary>
        private void mnuNodeCut_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeNodeCut == null)
            {
                return;
            }
            UEventGanttTreeNodeCut(sender, e);
        }
        /// <summary>
        /// Reached by the Copy item and its Ctrl+C shortcut; the subscriber receives the menu item
        /// as sender, as in every forwarder of this kind.
        /// </summary>
        private void MnuNodeCopy_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeNodeCopy == null)
            {
                return;
            }
            UEventGanttTreeNodeCopy(sender, e);
        }
        /// <summary>
        /// Reached by Paste and Ctrl+V. The menu keeps no clipboard of its own, so what is pasted
        /// is up to the subscriber.
        /// </summary>
        private void mnuNodePaste_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeNodePaste == null)
            {
                return;
            }
            UEventGanttTreeNodePaste(sender, e);
        }
        /// <summary>
        /// Reached by the series-chart item and Ctrl+M.
        /// </summary>
        private void mnuShowGanttItemOnSeriesChart_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeShowGanttItemOnSeriesChart == null)
            {
                return;
            }
            UEventGanttTreeShowGanttItemOnSeriesChart(sender, e);
        }
        /// <summary>
        /// Reached by the find item and Ctrl+F.
        /// </summary>
        private void mnuFindAddress_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeFindAddress == null)
            {
                return;
            }
            UEventGanttTreeFindAddress(sender, e);
        }
        private void mnuSetColors_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeSetColors == null)
            {
                return;
            }
            UEventGanttTreeSetColors(sender, e);
        }
        /// <summary>
        /// The sort item carries no shortcut, so only a click reaches this forwarder.
        /// </summary>
        private void mnuSortGantItemBy2nd_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeSortGantItemBy2nd == null)
            {
                return;
            }
            UEventGanttTreeSortGantItemBy2nd(sender, e);
        }
        /// <summary>
        /// Disposes only what was added to components. The strip and its items are created directly
        /// in InitializeComponent and are not placed in that container here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Fills the top-level list in display order, with separators between the groups: cut, copy
        /// and paste, then delete, clear and insert, then find, then action table, sort, colour and
        /// series chart, then box plot and histogram. Save, save-as and load are nested under
        /// mnuActionTable. SuspendLayout and the closing ResumeLayout(false) keep the strip from
        /// laying itself out once per added item.
        /// </summary>
        private void InitializeComponent()
        {
            this.cntxGridGanttMenu = new System.Windows.Forms.ContextMenuStrip();
            this.mnuNodeCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNodeCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNodePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGridGantMenuSplitter2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDeleteGanttItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearGanttItems = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertGanttItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFindAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGridGantMenuSplitter5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuActionTable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveActionTable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAsActionTable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportActionTable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSortGantItemBy2nd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetColors = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowGanttItemOnSeriesChart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGridGantMenuSplitter3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBoxPlortAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistogram = new System.Windows.Forms.ToolStripMenuItem();
            this.cntxGridGanttMenu.SuspendLayout();
            // 
            // cntxGridGanttMenu
            // 
            this.cntxGridGanttMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNodeCut,
            this.mnuNodeCopy,
            this.mnuNodePaste,
            this.mnuGridGantMenuSplitter2,
            this.mnuDeleteGanttItem,
            this.mnuClearGanttItems,
            this.mnuInsertGanttItem,
            this.toolStripSeparator3,
            this.mnuFindAddress,
            this.mnuGridGantMenuSplitter5,
            this.mnuActionTable,
            this.mnuSortGantItemBy2nd,
            this.mnuSetColors,
            this.mnuShowGanttItemOnSeriesChart,
            this.mnuGridGantMenuSplitter3,
            this.mnuBoxPlortAnalysis,
            this.mnuHistogram});
            this.cntxGridGanttMenu.Name = "cntxGridGanttMenu";
            this.cntxGridGanttMenu.Size = new System.Drawing.Size(275, 422);
            // 
            // mnuNodeCut
            // 
            this.mnuNodeCut.Name = "mnuNodeCut";
            this.mnuNodeCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.mnuNodeCut.Size = new System.Drawing.Size(274, 22);
            this.mnuNodeCut.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttTreeContextMenuStrip_Cut");
            // 
            // mnuNodeCopy
            // 
            this.mnuNodeCopy.Name = "mnuNodeCopy";
            this.mnuNodeCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuNodeCopy.Size = new System.Drawing.Size(274, 22);
            this.mnuNodeCopy.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttTreeContextMenuStrip_Copy");
            // 
            // mnuNodePaste
            // 
            this.mnuNodePaste.Name = "mnuNodePaste";
            this.mnuNodePaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuNodePaste.Size = new System.Drawing.Size(274, 22);
            this.mnuNodePaste.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttTreeContextMenuStrip_Paste");
            // 
            // mnuGridGantMenuSplitter2
            // 
            this.mnuGridGantMenuSplitter2.Name = "mnuGridGantMenuSplitter2";
            this.mnuGridGantMenuSplitter2.Size = new System.Drawing.Size(271, 6);
            // 
            // mnuDeleteGanttItem
            // 
            this.mnuDeleteGanttItem.Name = "mnuDeleteGanttItem";
            this.mnuDeleteGanttItem.Size = new System.Drawing.Size(274, 22);
            this.mnuDeleteGanttItem.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strSelectItemDeletePlus");
            // 
            // mnuClearGanttItems
            // 
            this.mnuClearGanttItems.Name = "mnuClearGanttItems";
            this.mnuClearGanttItems.Size = new System.Drawing.Size(274, 22);
            this.mnuClearGanttItems.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_AllItemDelete");
            // 
            // mnuInsertGanttItem
            // 
            this.mnuInsertGanttItem.Name = "mnuInsertGanttItem";
            this.mnuInsertGanttItem.Size = new System.Drawing.Size(274, 22);
            this.mnuInsertGanttItem.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strAddSelectItem");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(271, 6);
            // 
            // mnuFindAddress
            // 
            this.mnuFindAddress.Name = "mnuFindAddress";
            this.mnuFindAddress.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnuFindAddress.Size = new System.Drawing.Size(274, 22);
            this.mnuFindAddress.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttTreeContextMenuStrip_FindAddress");
            // 
            // mnuGridGantMenuSplitter5
            // 
            this.mnuGridGantMenuSplitter5.Name = "mnuGridGantMenuSplitter5";
            this.mnuGridGantMenuSplitter5.Size = new System.Drawing.Size(271, 6);
            // 
            // mnuActionTable
            // 
            this.mnuActionTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSaveActionTable,
            this.mnuSaveAsActionTable,
            this.mnuImportActionTable});
            this.mnuActionTable.Name = "mnuActionTable";
            this.mnuActionTable.Size = new System.Drawing.Size(274, 22);
            this.mnuActionTable.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_MotionLinkageTable");
            // 
            // mnuSaveActionTable
            // 
            this.mnuSaveActionTable.Name = "mnuSaveActionTable";
            this.mnuSaveActionTable.Size = new System.Drawing.Size(178, 22);
            this.mnuSaveActionTable.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_Save");
            // 
            // mnuSaveAsActionTable
            // 
            this.mnuSaveAsActionTable.Name = "mnuSaveAsActionTable";
            this.mnuSaveAsActionTable.Size = new System.Drawing.Size(178, 22);
            this.mnuSaveAsActionTable.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_SaveAs");
            // 
            // mnuImportActionTable
            // 
            this.mnuImportActionTable.Name = "mnuImportActionTable";
            this.mnuImportActionTable.Size = new System.Drawing.Size(178, 22);
            this.mnuImportActionTable.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("bbiLoadProject");
            // 
            // mnuSortGantItemBy2nd
            // 
            this.mnuSortGantItemBy2nd.Name = "mnuSortGantItemBy2nd";
            this.mnuSortGantItemBy2nd.Size = new System.Drawing.Size(237, 22);
            this.mnuSortGantItemBy2nd.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strSortedSelectItem");
            // 
            // mnuSetColors
            // 
            this.mnuSetColors.Name = "mnuSetColors";
            this.mnuSetColors.Size = new System.Drawing.Size(274, 22);
            this.mnuSetColors.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_SetSelecteditemColor");
            // 
            // mnuShowGanttItemOnSeriesChart
            // 
            this.mnuShowGanttItemOnSeriesChart.Name = "mnuShowGanttItemOnSeriesChart";
            this.mnuShowGanttItemOnSeriesChart.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.mnuShowGanttItemOnSeriesChart.Size = new System.Drawing.Size(274, 22);
            this.mnuShowGanttItemOnSeriesChart.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strViewTrendSelectItem");
            // 
            // mnuGridGantMenuSplitter3
            // 
            this.mnuGridGantMenuSplitter3.Name = "mnuGridGantMenuSplitter3";
            this.mnuGridGantMenuSplitter3.Size = new System.Drawing.Size(271, 6);
            // 
            // mnuBoxPlortAnalysis
            // 
            this.mnuBoxPlortAnalysis.Name = "mnuBoxPlortAnalysis";
            this.mnuBoxPlortAnalysis.Size = new System.Drawing.Size(32, 19);
            this.mnuBoxPlortAnalysis.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strBoxPlotAnalysis");
            // 
            // mnuHistogram
            // 
            this.mnuHistogram.Name = "mnuHistogram";
            this.mnuHistogram.Size = new System.Drawing.Size(32, 19);
            this.mnuHistogram.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strHistogramAnalysis");
            // 
            // UCGanttTreeContextMenuStrip
            // 
            this.cntxGridGanttMenu.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// The single strip returned by ContextMenu; every field below it is one of its items or
        /// separators and is reachable from outside only through that strip.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cntxGridGanttMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteGanttItem;
        private System.Windows.Forms.ToolStripMenuItem mnuClearGanttItems;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertGanttItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuNodeCut;
        private System.Windows.Forms.ToolStripMenuItem mnuNodePaste;
        private System.Windows.Forms.ToolStripSeparator mnuGridGantMenuSplitter2;
        private System.Windows.Forms.ToolStripMenuItem mnuShowGanttItemOnSeriesChart;
        private System.Windows.Forms.ToolStripSeparator mnuGridGantMenuSplitter3;
        private System.Windows.Forms.ToolStripMenuItem mnuFindAddress;
        private System.Windows.Forms.ToolStripSeparator mnuGridGantMenuSplitter5;
        private System.Windows.Forms.ToolStripMenuItem mnuSortGantItemBy2nd;
        private System.Windows.Forms.ToolStripMenuItem mnuSetColors;
        /// <summary>
        /// Holds no Click subscription of its own; hovering or clicking it opens the dropdown of
        /// the three fields that follow.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuActionTable;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveActionTable;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAsActionTable;
        private System.Windows.Forms.ToolStripMenuItem mnuImportActionTable;
        private System.Windows.Forms.ToolStripMenuItem mnuBoxPlortAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnuHistogram;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem mnuNodeCopy;

        /// <summary>
        /// Declared apart from the events region. Its forwarder mnuShowSubCall_Click passes sender
        /// and e unchanged.
        /// </summary>
        public event UEventHandlerGanttTreeShowSubCall UEventGanttTreeShowSubCall;
        private void mnuSortGanttItem_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeSortGanttItem == null)
            {
                return;
            }
            UEventGanttTreeSortGanttItem(sender, e);
        }
        private void mnuShowSubCall_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeShowSubCall == null)
            {
                return;
            }
            UEventGanttTreeShowSubCall(sender, e);
        }
        private void mnuShowLogicDiagram_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeShowLogicDiagram == null)
            {
                return;
            }
            UEventGanttTreeShowLogicDiagram(sender, e);
        }
        private void mnuSelNodeCount_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeSelNodeCount == null)
            {
                return;
            }
            UEventGanttTreeSelNodeCount(sender, e);
        }
        /// <summary>
        /// Save-as follows the same pattern as the save and load forwarders next to it: return on
        /// no subscriber, else raise with the submenu item as sender.
        /// </summary>
        private void mnuSaveAsActionTable_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeSaveAsActionTable == null)
            {
                return;
            }
            UEventGanttTreeSaveAsActionTable(sender, e);
        }
        private void mnuSaveActionTable_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeSaveActionTable == null)
            {
                return;
            }
            UEventGanttTreeSaveActionTable(sender, e);
        }
        /// <summary>
        /// The event raised here is named for the Gantt chart, not the tree, but it is checked and
        /// raised the same way.
        /// </summary>
        private void mnuUserInputDeviceShow_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartUserInputDeviceShow == null)
            {
                return;
            }
            UEventGanttChartUserInputDeviceShow(sender, e);
        }
        private void mnuImportActionTable_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeImportActionTable == null)
            {
                return;
            }
            UEventGanttTreeImportActionTable(sender, e);
        }
        /// <summary>
        /// Unlike the other commands, the box-plot and histogram events are raised without
        /// arguments, so subscribers receive neither sender nor EventArgs.
        /// </summary>
        private void mnuBoxPlortAnalysis_Click(object sender, EventArgs e)
        {
            if (UEventBoxPlotAnalysis == null)
            {
                return;
            }
            UEventBoxPlotAnalysis();
        }
        private void mnuHistogram_Click(object sender, EventArgs e)
        {
            if (UEventHistogram == null)
            {
                return;
            }
            UEventHistogram();
        }
        #region events

        /// <summary>
        /// Each event is null until the host subscribes to it, which is why each handler checks for
        /// null before raising it.
        /// </summary>
        public event UEventHandlerGanttTreeDeleteGanttItem UEventGanttTreeDeleteGanttItem;
        /// <summary>
        /// Clear and delete have separate delegate types, so a host method must match each
        /// signature to subscribe.
        /// </summary>
        public event UEventHandlerGanttTreeClearGanttItems UEventGanttTreeClearGanttItems;
        public event UEventHandlerGanttTreeInsertGanttItem UEventGanttTreeInsertGanttItem;
        public event UEventHandlerGanttTreeNodeCopy UEventGanttTreeNodeCopy;
        public event UEventHandlerGanttTreeNodeCut UEventGanttTreeNodeCut;
        public event UEventHandlerGanttTreeNodePaste UEventGanttTreeNodePaste;
        public event UEventHandlerGanttTreeShowGanttItemOnSeriesChart UEventGanttTreeShowGanttItemOnSeriesChart;
        public event UEventHandlerGanttTreeShowLogicDiagram UEventGanttTreeShowLogicDiagram;
        public event UEventHandlerGanttTreeFindAddress UEventGanttTreeFindAddress;

        public event UEventHandlerGanttTreeSortGanttItem UEventGanttTreeSortGanttItem;
        public event UEventHandlerGanttTreeSortGantItemBy2nd UEventGanttTreeSortGantItemBy2nd;
        public event UEventHandlerGanttTreeSetColors UEventGanttTreeSetColors;
        public event UEventHandlerGanttTreeSaveActionTable UEventGanttTreeSaveActionTable;
        public event UEventHandlerGanttTreeSaveAsActionTable UEventGanttTreeSaveAsActionTable;
        public event UEventHandlerGanttTreeImportActionTable UEventGanttTreeImportActionTable;
        public event UEventHandlerGanttTreeSelNodeCount UEventGanttTreeSelNodeCount;
        public event UEventHandlerGanttTreeExportActionTable UEventGanttTreeExportActionTable;
        /// <summary>
        /// UEventExportToExcel is raised with no arguments, as its forwarder at the end of this
        /// region shows.
        /// </summary>
        public event UEventHandlerExportToExcel UEventExportToExcel;

        public event UEventHandlerGanttChartUserInputDeviceShow UEventGanttChartUserInputDeviceShow;

        /// <summary>
        /// Declared with delegate types that the forwarders invoke with no arguments, unlike the
        /// sender-and-EventArgs events above.
        /// </summary>
        public event UEventHandlerBoxPlotAnalysis UEventBoxPlotAnalysis;
        public event UEventHandlerHistogram UEventHistogram;

        private void mnuExportActionTable_Click(object sender, EventArgs e)
        {
            if (UEventGanttTreeExportActionTable == null)
            {
                return;
            }
            UEventGanttTreeExportActionTable(sender, e);
        }
        private void mnuExportExcel_Click(object sender, EventArgs e)
        {
            if (UEventExportToExcel == null)
            {
                return;
            }
            // Like box plot and histogram, this call passes nothing, so a subscriber cannot tell
            // which item triggered it.
            UEventExportToExcel();
        }
        #endregion
    }
}
