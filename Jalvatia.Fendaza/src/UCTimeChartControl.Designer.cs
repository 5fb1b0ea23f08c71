using System;
using System.Windows.Forms;

using DevExpress.Utils;

namespace Jalvatia.Fendaza
{
    partial class UCTimeChartControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlGanttArea;
        private System.Windows.Forms.Panel pnlSeriesArea;
        private System.Windows.Forms.Panel pnlGanttTree;
        private System.Windows.Forms.Panel pnlGanttTreeHeader;
        private UCGanttTreeView ucGanttTree;
        private DevExpress.XtraEditors.SplitterControl spltGantt;
        private System.Windows.Forms.Panel pnlTimeLine;
        private UCTimeLineView ucTimeView;
        private System.Windows.Forms.Panel pnlSerisTree;
        private UCSeriesTreeView ucSeriesTree;
        private DevExpress.XtraEditors.SplitterControl spltSeries;
        private System.Windows.Forms.Panel pnlTimeScrollbar;
        private UCTimeLineScrollBar ucTimeScrollBar;
        private System.Windows.Forms.Panel pnlGanttChart;
        private System.Windows.Forms.Panel pnlGanttItemScrollbar;
        private UCItemTreeScrollBar ucGanttItemScrollBar;
        private UCGanttChartView ucGanttChart;
        private System.Windows.Forms.Panel pnlSeriesChart;
        private UCSeriesAxisView ucSeriesAxisL;
        private System.Windows.Forms.Panel pnlSeriesAxisScrollbar;
        private UCSeriesAxisScrollBar ucSeriesAxisScrollBar;
        private UCSeriesChartView ucSeriesChart;
        private UCSeriesAxisView ucSeriesAxisR;
        private DevExpress.XtraEditors.SplitContainerControl spltLayout;
        private System.Windows.Forms.Panel pnlSeriesChartArea;
        private System.Windows.Forms.Panel pnlGanttChartArea;
        private System.Windows.Forms.Label chkShowFilterPanel;
        private ImageCollection exSmallImages;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTimeChartControl));
            this.pnlGanttArea = new System.Windows.Forms.Panel();
            this.pnlGanttChartArea = new System.Windows.Forms.Panel();
            this.pnlGanttChart = new System.Windows.Forms.Panel();
            this.ucGanttChart = new UCGanttChartView();
            this.ucTimeView = new UCTimeLineView();
            this.ucGanttTree = new UCGanttTreeView();
            this.pnlGanttItemScrollbar = new System.Windows.Forms.Panel();
            this.ucGanttItemScrollBar = new UCItemTreeScrollBar();
            this.pnlTimeLine = new System.Windows.Forms.Panel();
            this.spltGantt = new DevExpress.XtraEditors.SplitterControl();
            this.pnlGanttTree = new System.Windows.Forms.Panel();
            this.pnlGanttTreeHeader = new System.Windows.Forms.Panel();
            this.chkShowFilterPanel = new System.Windows.Forms.Label();
            this.pnlSeriesArea = new System.Windows.Forms.Panel();
            this.pnlSeriesChartArea = new System.Windows.Forms.Panel();
            this.pnlSeriesChart = new System.Windows.Forms.Panel();
            this.pnlSeriesAxisScrollbar = new System.Windows.Forms.Panel();
            this.ucSeriesAxisScrollBar = new UCSeriesAxisScrollBar();
            this.ucSeriesAxisL = new UCSeriesAxisView();
            this.ucSeriesAxisR = new UCSeriesAxisView();
            this.ucSeriesChart = new UCSeriesChartView();
            this.ucSeriesTree = new UCSeriesTreeView();
            this.pnlTimeScrollbar = new System.Windows.Forms.Panel();
            this.ucTimeScrollBar = new UCTimeLineScrollBar();
            this.spltSeries = new DevExpress.XtraEditors.SplitterControl();
            this.pnlSerisTree = new System.Windows.Forms.Panel();
            this.spltLayout = new DevExpress.XtraEditors.SplitContainerControl();
            this.exSmallImages = new DevExpress.Utils.ImageCollection();
            this.pnlGanttArea.SuspendLayout();
            this.pnlGanttChartArea.SuspendLayout();
            this.pnlGanttChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucGanttChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucTimeView)).BeginInit();
            this.pnlGanttItemScrollbar.SuspendLayout();
            this.pnlTimeLine.SuspendLayout();
            this.pnlGanttTree.SuspendLayout();
            this.pnlGanttTreeHeader.SuspendLayout();
            this.pnlSeriesArea.SuspendLayout();
            this.pnlSeriesChartArea.SuspendLayout();
            this.pnlSeriesChart.SuspendLayout();
            this.pnlSeriesAxisScrollbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucSeriesAxisL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSeriesAxisR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSeriesChart)).BeginInit();
            this.pnlTimeScrollbar.SuspendLayout();
            this.pnlSerisTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spltLayout)).BeginInit();
            this.spltLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exSmallImages)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGanttArea
            // 
            this.pnlGanttArea.Controls.Add(this.pnlGanttChartArea);
            this.pnlGanttArea.Controls.Add(this.pnlTimeLine);
            this.pnlGanttArea.Controls.Add(this.spltGantt);
            this.pnlGanttArea.Controls.Add(this.pnlGanttTree);
            this.pnlGanttArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGanttArea.Location = new System.Drawing.Point(0, 0);
            this.pnlGanttArea.Name = "pnlGanttArea";
            this.pnlGanttArea.Size = new System.Drawing.Size(800, 391);
            this.pnlGanttArea.TabIndex = 0;
            // 
            // pnlGanttChartArea
            // 
            this.pnlGanttChartArea.Controls.Add(this.pnlGanttChart);
            this.pnlGanttChartArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGanttChartArea.Location = new System.Drawing.Point(255, 38);
            this.pnlGanttChartArea.Name = "pnlGanttChartArea";
            this.pnlGanttChartArea.Size = new System.Drawing.Size(545, 353);
            this.pnlGanttChartArea.TabIndex = 5;
            // 
            // pnlGanttChart
            // 
            this.pnlGanttChart.Controls.Add(this.ucGanttChart);
            this.pnlGanttChart.Controls.Add(this.pnlGanttItemScrollbar);
            this.pnlGanttChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGanttChart.Location = new System.Drawing.Point(0, 0);
            this.pnlGanttChart.Name = "pnlGanttChart";
            this.pnlGanttChart.Size = new System.Drawing.Size(545, 353);
            this.pnlGanttChart.TabIndex = 4;
            // 
            // ucGanttChart
            // 
            this.ucGanttChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(243)))));
            this.ucGanttChart.BackgroundImage = null;
            this.ucGanttChart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucGanttChart.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucGanttChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGanttChart.ErrorImage = null;
            this.ucGanttChart.Image = null;
            this.ucGanttChart.InitialImage = null;
            this.ucGanttChart.IsBalseLinePartition = false;
            this.ucGanttChart.IsBarViewTime = false;
            this.ucGanttChart.IsEditable = false;
            this.ucGanttChart.Location = new System.Drawing.Point(0, 0);
            this.ucGanttChart.MultiChartMode = "N";
            this.ucGanttChart.Name = "ucGanttChart";
            this.ucGanttChart.Size = new System.Drawing.Size(545, 353);
            this.ucGanttChart.TabIndex = 1;
            this.ucGanttChart.TabStop = false;
            this.ucGanttChart.TimeView = this.ucTimeView;
            this.ucGanttChart.TreeView = this.ucGanttTree;
            this.ucGanttChart.MouseLeave += new System.EventHandler(this.ucGanttChart_MouseLeave);
            this.ucGanttChart.MouseHover += new System.EventHandler(this.ucGanttChart_MouseHover);
            // 
            // ucTimeView
            // 
            this.ucTimeView.BackgroundImage = null;
            this.ucTimeView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucTimeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTimeView.ErrorImage = null;
            this.ucTimeView.FirstVisibleTime = new System.DateTime(((long)(0)));
            this.ucTimeView.Image = null;
            this.ucTimeView.IndicatorPatitionMode = false;
            this.ucTimeView.InitialImage = null;
            this.ucTimeView.IsEditable = true;
            this.ucTimeView.IsMovedLock = false;
            this.ucTimeView.Location = new System.Drawing.Point(0, 0);
            this.ucTimeView.Name = "ucTimeView";
            this.ucTimeView.RangeFrom = new System.DateTime(((long)(0)));
            this.ucTimeView.RangeTo = new System.DateTime(((long)(0)));
            this.ucTimeView.Size = new System.Drawing.Size(545, 38);
            this.ucTimeView.TabIndex = 0;
            this.ucTimeView.TabStop = false;
            this.ucTimeView.TimeIndicatorSetIndex = 0;
            this.ucTimeView.UnitWidth = 20F;
            // 
            // ucGanttTree
            // 
            this.ucGanttTree.AllowDragMoveItem = true;
            this.ucGanttTree.ColumnHeight = 20;
            this.ucGanttTree.DefaultBarHeight = 12;
            this.ucGanttTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGanttTree.FirstVisibleRow = null;
            this.ucGanttTree.FirstVisibleRowIndex = 0;
            this.ucGanttTree.FocusedRow = null;
            this.ucGanttTree.IsEditable = true;
            this.ucGanttTree.IsRowMovable = true;
            this.ucGanttTree.Location = new System.Drawing.Point(0, 20);
            this.ucGanttTree.Name = "ucGanttTree";
            this.ucGanttTree.RowHeight = 18;
            this.ucGanttTree.ShowAutoFilter = false;
            this.ucGanttTree.ShowCheckBox = false;
            this.ucGanttTree.ShowFilterEditorPanel = true;
            this.ucGanttTree.ShowHScrollbar = true;
            this.ucGanttTree.Size = new System.Drawing.Size(250, 371);
            this.ucGanttTree.TabIndex = 0;
            this.ucGanttTree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(243)))));
            this.ucGanttTree.Loaded = false;
            // 
            // pnlGanttItemScrollbar
            // 
            this.pnlGanttItemScrollbar.Controls.Add(this.ucGanttItemScrollBar);
            this.pnlGanttItemScrollbar.Location = new System.Drawing.Point(494, 45);
            this.pnlGanttItemScrollbar.Name = "pnlGanttItemScrollbar";
            this.pnlGanttItemScrollbar.Size = new System.Drawing.Size(16, 286);
            this.pnlGanttItemScrollbar.TabIndex = 0;
            // 
            // ucGanttItemScrollBar
            // 
            this.ucGanttItemScrollBar.BackgroundImage = null;
            this.ucGanttItemScrollBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucGanttItemScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGanttItemScrollBar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ucGanttItemScrollBar.ItemTree = this.ucGanttTree;
            this.ucGanttItemScrollBar.Location = new System.Drawing.Point(0, 0);
            this.ucGanttItemScrollBar.Name = "ucGanttItemScrollBar";
            this.ucGanttItemScrollBar.Size = new System.Drawing.Size(16, 286);
            this.ucGanttItemScrollBar.TabIndex = 0;
            // 
            // pnlTimeLine
            // 
            this.pnlTimeLine.Controls.Add(this.ucTimeView);
            this.pnlTimeLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTimeLine.Location = new System.Drawing.Point(255, 0);
            this.pnlTimeLine.Name = "pnlTimeLine";
            this.pnlTimeLine.Size = new System.Drawing.Size(545, 38);
            this.pnlTimeLine.TabIndex = 3;
            // 
            // spltGantt
            // 
            this.spltGantt.Location = new System.Drawing.Point(250, 0);
            this.spltGantt.Name = "spltGantt";
            this.spltGantt.Size = new System.Drawing.Size(5, 391);
            this.spltGantt.TabIndex = 2;
            this.spltGantt.TabStop = false;
            this.spltGantt.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spltGantt_SplitterMoved);
            // 
            // pnlGanttTree
            // 
            this.pnlGanttTree.Controls.Add(this.ucGanttTree);
            this.pnlGanttTree.Controls.Add(this.pnlGanttTreeHeader);
            this.pnlGanttTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlGanttTree.Location = new System.Drawing.Point(0, 0);
            this.pnlGanttTree.Name = "pnlGanttTree";
            this.pnlGanttTree.Size = new System.Drawing.Size(250, 391);
            this.pnlGanttTree.TabIndex = 0;
            // 
            // pnlGanttTreeHeader
            // 
            this.pnlGanttTreeHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGanttTreeHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlGanttTreeHeader.Name = "pnlGanttTreeHeader";
            this.pnlGanttTreeHeader.Size = new System.Drawing.Size(200, 15);
            this.pnlGanttTreeHeader.TabIndex = 1;
            // 
            // chkShowFilterPanel
            // 
            this.chkShowFilterPanel.AutoSize = false;
            this.chkShowFilterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkShowFilterPanel.Location = new System.Drawing.Point(0, 0);
            this.chkShowFilterPanel.Name = "chkShowFilterPanel";
            this.chkShowFilterPanel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.chkShowFilterPanel.Size = new System.Drawing.Size(250, 0);
            this.chkShowFilterPanel.TabIndex = 0;
            // 
            // pnlSeriesArea
            // 
            this.pnlSeriesArea.Controls.Add(this.pnlSeriesChartArea);
            this.pnlSeriesArea.Controls.Add(this.spltSeries);
            this.pnlSeriesArea.Controls.Add(this.pnlSerisTree);
            this.pnlSeriesArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSeriesArea.Location = new System.Drawing.Point(0, 0);
            this.pnlSeriesArea.Name = "pnlSeriesArea";
            this.pnlSeriesArea.Size = new System.Drawing.Size(800, 204);
            this.pnlSeriesArea.TabIndex = 6;
            // 
            // pnlSeriesChartArea
            // 
            this.pnlSeriesChartArea.Controls.Add(this.pnlSeriesChart);
            this.pnlSeriesChartArea.Controls.Add(this.pnlTimeScrollbar);
            this.pnlSeriesChartArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSeriesChartArea.Location = new System.Drawing.Point(255, 0);
            this.pnlSeriesChartArea.Name = "pnlSeriesChartArea";
            this.pnlSeriesChartArea.Size = new System.Drawing.Size(545, 204);
            this.pnlSeriesChartArea.TabIndex = 8;
            // 
            // pnlSeriesChart
            // 
            this.pnlSeriesChart.Controls.Add(this.pnlSeriesAxisScrollbar);
            this.pnlSeriesChart.Controls.Add(this.ucSeriesAxisR);
            this.pnlSeriesChart.Controls.Add(this.ucSeriesAxisL);
            this.pnlSeriesChart.Controls.Add(this.ucSeriesChart);
            this.pnlSeriesChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSeriesChart.Location = new System.Drawing.Point(0, 0);
            this.pnlSeriesChart.Name = "pnlSeriesChart";
            this.pnlSeriesChart.Size = new System.Drawing.Size(545, 189);
            this.pnlSeriesChart.TabIndex = 7;
            // 
            // pnlSeriesAxisScrollbar
            // 
            this.pnlSeriesAxisScrollbar.Controls.Add(this.ucSeriesAxisScrollBar);
            this.pnlSeriesAxisScrollbar.Location = new System.Drawing.Point(503, 19);
            this.pnlSeriesAxisScrollbar.Name = "pnlSeriesAxisScrollbar";
            this.pnlSeriesAxisScrollbar.Size = new System.Drawing.Size(16, 159);
            this.pnlSeriesAxisScrollbar.TabIndex = 0;
            // 
            // ucSeriesAxisScrollBar
            // 
            this.ucSeriesAxisScrollBar.BackgroundImage = null;
            this.ucSeriesAxisScrollBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucSeriesAxisScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSeriesAxisScrollBar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ucSeriesAxisScrollBar.Location = new System.Drawing.Point(0, 0);
            this.ucSeriesAxisScrollBar.Name = "ucSeriesAxisScrollBar";
            this.ucSeriesAxisScrollBar.SeriesAxis = this.ucSeriesAxisL;
            this.ucSeriesAxisScrollBar.Size = new System.Drawing.Size(16, 159);
            this.ucSeriesAxisScrollBar.TabIndex = 0;
            // 
            // ucSeriesAxisL
            // 
            this.ucSeriesAxisL.AutoRangeMode = true;
            this.ucSeriesAxisL.AxisViewType = EMAxisViewType.Left;
            this.ucSeriesAxisL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(243)))));
            this.ucSeriesAxisL.BackgroundImage = null;
            this.ucSeriesAxisL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucSeriesAxisL.ErrorImage = null;
            this.ucSeriesAxisL.Image = null;
            this.ucSeriesAxisL.InitialImage = null;
            this.ucSeriesAxisL.IsEditable = true;
            this.ucSeriesAxisL.Location = new System.Drawing.Point(20, 19);
            this.ucSeriesAxisL.MinorTickCount = 5;
            this.ucSeriesAxisL.Name = "ucSeriesAxisL";
            this.ucSeriesAxisL.ShowMinorGridLine = true;
            this.ucSeriesAxisL.Size = new System.Drawing.Size(50, 160);
            this.ucSeriesAxisL.TabIndex = 2;
            this.ucSeriesAxisL.TabStop = false;
            // 
            // ucSeriesAxisR
            // 
            this.ucSeriesAxisR.AutoRangeMode = true;
            this.ucSeriesAxisR.AxisViewType = EMAxisViewType.Right;
            this.ucSeriesAxisR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(243)))));
            this.ucSeriesAxisR.BackgroundImage = null;
            this.ucSeriesAxisR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucSeriesAxisR.ErrorImage = null;
            this.ucSeriesAxisR.Image = null;
            this.ucSeriesAxisR.InitialImage = null;
            this.ucSeriesAxisR.IsEditable = true;
            this.ucSeriesAxisR.Location = new System.Drawing.Point(100, 19);
            this.ucSeriesAxisR.MinorTickCount = 5;
            this.ucSeriesAxisR.Name = "ucSeriesAxisR";
            this.ucSeriesAxisR.ShowMinorGridLine = true;
            this.ucSeriesAxisR.Size = new System.Drawing.Size(50, 160);
            this.ucSeriesAxisR.TabIndex = 2;
            this.ucSeriesAxisR.TabStop = false;
            // 
            // ucSeriesChart
            // 
            this.ucSeriesChart.AxisLView = this.ucSeriesAxisL;
            this.ucSeriesChart.AxisRView = this.ucSeriesAxisR;
            this.ucSeriesChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(243)))));
            this.ucSeriesChart.BackgroundImage = null;
            this.ucSeriesChart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucSeriesChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSeriesChart.ErrorImage = null;
            this.ucSeriesChart.Image = null;
            this.ucSeriesChart.InitialImage = null;
            this.ucSeriesChart.IsEditable = true;
            this.ucSeriesChart.isVisibleGrid = true;
            this.ucSeriesChart.Location = new System.Drawing.Point(0, 0);
            this.ucSeriesChart.Name = "ucSeriesChart";
            this.ucSeriesChart.Size = new System.Drawing.Size(545, 189);
            this.ucSeriesChart.TabIndex = 3;
            this.ucSeriesChart.TabStop = false;
            this.ucSeriesChart.TimeView = this.ucTimeView;
            this.ucSeriesChart.TreeView = this.ucSeriesTree;
            // 
            // ucSeriesTree
            // 
            this.ucSeriesTree.AllowDragMoveItem = true;
            this.ucSeriesTree.ColumnHeight = 20;
            this.ucSeriesTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSeriesTree.FirstVisibleRow = null;
            this.ucSeriesTree.FirstVisibleRowIndex = 0;
            this.ucSeriesTree.FocusedRow = null;
            this.ucSeriesTree.IsEditable = true;
            this.ucSeriesTree.IsRowMovable = true;
            this.ucSeriesTree.Location = new System.Drawing.Point(0, 0);
            this.ucSeriesTree.Name = "ucSeriesTree";
            this.ucSeriesTree.RowHeight = 18;
            this.ucSeriesTree.ShowAutoFilter = false;
            this.ucSeriesTree.ShowCheckBox = false;
            this.ucSeriesTree.ShowFilterEditorPanel = true;
            this.ucSeriesTree.ShowHScrollbar = true;
            this.ucSeriesTree.Size = new System.Drawing.Size(250, 204);
            this.ucSeriesTree.TabIndex = 2;
            this.ucSeriesTree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(243)))));
            this.ucSeriesTree.Loaded = false;
            // 
            // pnlTimeScrollbar
            // 
            this.pnlTimeScrollbar.Controls.Add(this.ucTimeScrollBar);
            this.pnlTimeScrollbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTimeScrollbar.Location = new System.Drawing.Point(0, 189);
            this.pnlTimeScrollbar.Name = "pnlTimeScrollbar";
            this.pnlTimeScrollbar.Size = new System.Drawing.Size(545, 15);
            this.pnlTimeScrollbar.TabIndex = 6;
            // 
            // ucTimeScrollBar
            // 
            this.ucTimeScrollBar.BackgroundImage = null;
            this.ucTimeScrollBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucTimeScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTimeScrollBar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ucTimeScrollBar.IsScrollLock = false;
            this.ucTimeScrollBar.Location = new System.Drawing.Point(0, 0);
            this.ucTimeScrollBar.Name = "ucTimeScrollBar";
            this.ucTimeScrollBar.ScrollValue = 0;
            this.ucTimeScrollBar.Size = new System.Drawing.Size(545, 15);
            this.ucTimeScrollBar.TabIndex = 0;
            this.ucTimeScrollBar.TimeLine = this.ucTimeView;
            // 
            // spltSeries
            // 
            this.spltSeries.Location = new System.Drawing.Point(250, 0);
            this.spltSeries.Name = "spltSeries";
            this.spltSeries.Size = new System.Drawing.Size(5, 204);
            this.spltSeries.TabIndex = 3;
            this.spltSeries.TabStop = false;
            this.spltSeries.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spltSeries_SplitterMoved);
            // 
            // pnlSerisTree
            // 
            this.pnlSerisTree.Controls.Add(this.ucSeriesTree);
            this.pnlSerisTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSerisTree.Location = new System.Drawing.Point(0, 0);
            this.pnlSerisTree.Name = "pnlSerisTree";
            this.pnlSerisTree.Size = new System.Drawing.Size(250, 204);
            this.pnlSerisTree.TabIndex = 1;
            // 
            // spltLayout
            // 
            this.spltLayout.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spltLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltLayout.Horizontal = false;
            this.spltLayout.Location = new System.Drawing.Point(0, 0);
            this.spltLayout.Name = "spltLayout";
            this.spltLayout.Panel1.Controls.Add(this.pnlGanttArea);
            this.spltLayout.Panel1.MinSize = 2;
            this.spltLayout.Panel1.Text = "Panel1";
            this.spltLayout.Panel2.Controls.Add(this.pnlSeriesArea);
            this.spltLayout.Panel2.MinSize = 15;
            this.spltLayout.Panel2.Text = "Panel2";
            this.spltLayout.Size = new System.Drawing.Size(800, 600);
            this.spltLayout.SplitterPosition = 391;
            this.spltLayout.TabIndex = 7;
            this.spltLayout.SplitterMoved += new System.EventHandler(this.spltLayout_SplitterMoved);
            this.spltLayout.SplitGroupPanelCollapsing += new DevExpress.XtraEditors.SplitGroupPanelCollapsingEventHandler(this.spltLayout_SplitGroupPanelCollapsing);
            this.spltLayout.SplitGroupPanelCollapsed += new DevExpress.XtraEditors.SplitGroupPanelCollapsedEventHandler(this.spltLayout_SplitGroupPanelCollapsed);
            // 
            // UCTimeChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spltLayout);
            this.Name = "UCTimeChartControl";
            this.Size = new System.Drawing.Size(800, 600);
            this.Load += new System.EventHandler(this.UCTimeChartControl_Load);
            this.pnlGanttArea.ResumeLayout(false);
            this.pnlGanttChartArea.ResumeLayout(false);
            this.pnlGanttChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ucGanttChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucTimeView)).EndInit();
            this.pnlGanttItemScrollbar.ResumeLayout(false);
            this.pnlTimeLine.ResumeLayout(false);
            this.pnlGanttTree.ResumeLayout(false);
            this.pnlGanttTreeHeader.ResumeLayout(false);
            this.pnlGanttTreeHeader.PerformLayout();
            this.pnlSeriesArea.ResumeLayout(false);
            this.pnlSeriesChartArea.ResumeLayout(false);
            this.pnlSeriesChart.ResumeLayout(false);
            this.pnlSeriesAxisScrollbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ucSeriesAxisL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSeriesAxisR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSeriesChart)).EndInit();
            this.pnlTimeScrollbar.ResumeLayout(false);
            this.pnlSerisTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spltLayout)).EndInit();
            this.spltLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exSmallImages)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
