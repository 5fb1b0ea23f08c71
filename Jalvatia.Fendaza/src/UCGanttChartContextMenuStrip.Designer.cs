namespace Jalvatia.Fendaza
{
    partial class UCGanttChartContextMenuStrip
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip cntxChartMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawTimeIndicator;
        private System.Windows.Forms.ToolStripMenuItem mnuShowTimeCriteria;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnuChartAreaSelectedItemRemove;
        private System.Windows.Forms.ToolStripMenuItem mnuChartAreaClearItem;
        private System.Windows.Forms.ToolStripMenuItem mnuChartAreaInsertItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuChartAreaSelectItemShowMDC;
        private System.Windows.Forms.ToolStripMenuItem mnuChartAreaSelectItemLogicDiagram;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem mnuChartAreaFindAddress;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mnuChartAreaSortBySecond;
        private System.Windows.Forms.ToolStripMenuItem mnuSetColorsInChart;
        private System.Windows.Forms.ToolStripMenuItem mnuActionTableInChart;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveActionTableInChart;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAsActionTableInChart;
        private System.Windows.Forms.ToolStripMenuItem mnuImportActionTableInChart;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawTimeIndicatorSet1;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawTimeIndicatorSet2;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawTimeIndicatorSet3;
        private System.Windows.Forms.ToolStripMenuItem mnuBoxPlortAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnuHistogram;

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.cntxChartMenu = new System.Windows.Forms.ContextMenuStrip();
            this.mnuDrawTimeIndicator = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawTimeIndicatorSet1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawTimeIndicatorSet2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawTimeIndicatorSet3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowTimeCriteria = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuChartAreaSelectedItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChartAreaClearItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChartAreaInsertItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuChartAreaSelectItemShowMDC = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChartAreaSelectItemLogicDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuChartAreaFindAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuChartAreaSortBySecond = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetColorsInChart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuActionTableInChart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveActionTableInChart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAsActionTableInChart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportActionTableInChart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBoxPlortAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistogram = new System.Windows.Forms.ToolStripMenuItem();
            this.cntxChartMenu.SuspendLayout();
            // 
            // cntxChartMenu
            // 
            this.cntxChartMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDrawTimeIndicator,
            this.mnuShowTimeCriteria,
            this.toolStripSeparator5,
            this.mnuChartAreaSelectedItemRemove,
            this.mnuChartAreaClearItem,
            this.mnuChartAreaInsertItem,
            this.toolStripSeparator6,
            this.mnuChartAreaFindAddress,
            this.toolStripSeparator8,
            this.mnuActionTableInChart,
            this.mnuChartAreaSortBySecond,
            this.mnuSetColorsInChart,
            this.mnuChartAreaSelectItemShowMDC, 
            this.toolStripSeparator7,
            this.mnuBoxPlortAnalysis,
            this.mnuHistogram});
            this.cntxChartMenu.Name = "cntxChartGridMenu";
            this.cntxChartMenu.Size = new System.Drawing.Size(308, 416);
            this.cntxChartMenu.Opened += new System.EventHandler(this.cntxChartMenu_Opened);
            // 
            // mnuDrawTimeIndicator
            // 
            this.mnuDrawTimeIndicator.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDrawTimeIndicatorSet1,
            this.mnuDrawTimeIndicatorSet2,
            this.mnuDrawTimeIndicatorSet3});
            this.mnuDrawTimeIndicator.Name = "mnuDrawTimeIndicator";
            this.mnuDrawTimeIndicator.Size = new System.Drawing.Size(307, 22);
            this.mnuDrawTimeIndicator.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_AddBaseline");
            // 
            // mnuDrawTimeIndicatorSet1
            // 
            this.mnuDrawTimeIndicatorSet1.ForeColor = System.Drawing.Color.DodgerBlue;
            this.mnuDrawTimeIndicatorSet1.Name = "mnuDrawTimeIndicatorSet1";
            this.mnuDrawTimeIndicatorSet1.Size = new System.Drawing.Size(138, 22);
            this.mnuDrawTimeIndicatorSet1.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_BaselineSet1");
            // 
            // mnuDrawTimeIndicatorSet2
            // 
            this.mnuDrawTimeIndicatorSet2.ForeColor = System.Drawing.Color.Green;
            this.mnuDrawTimeIndicatorSet2.Name = "mnuDrawTimeIndicatorSet2";
            this.mnuDrawTimeIndicatorSet2.Size = new System.Drawing.Size(138, 22);
            this.mnuDrawTimeIndicatorSet2.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_BaselineSet2");
            // 
            // mnuDrawTimeIndicatorSet3
            // 
            this.mnuDrawTimeIndicatorSet3.ForeColor = System.Drawing.Color.Orange;
            this.mnuDrawTimeIndicatorSet3.Name = "mnuDrawTimeIndicatorSet3";
            this.mnuDrawTimeIndicatorSet3.Size = new System.Drawing.Size(138, 22);
            this.mnuDrawTimeIndicatorSet3.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_BaselineSet3");
            // 
            // mnuShowTimeCriteria
            // 
            this.mnuShowTimeCriteria.Name = "mnuShowTimeCriteria";
            this.mnuShowTimeCriteria.Size = new System.Drawing.Size(307, 22);
            this.mnuShowTimeCriteria.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_AddMeasurementLine");

            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(304, 6);
            // 
            // mnuChartAreaSelectedItemRemove
            // 
            this.mnuChartAreaSelectedItemRemove.Name = "mnuChartAreaSelectedItemRemove";
            this.mnuChartAreaSelectedItemRemove.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.mnuChartAreaSelectedItemRemove.Size = new System.Drawing.Size(307, 22);
            this.mnuChartAreaSelectedItemRemove.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_SelectItemDelete");
            // 
            // mnuChartAreaClearItem
            // 
            this.mnuChartAreaClearItem.Name = "mnuChartAreaClearItem";
            this.mnuChartAreaClearItem.Size = new System.Drawing.Size(307, 22);
            this.mnuChartAreaClearItem.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_AllItemDelete");
            
            // 
            // mnuChartAreaInsertItem
            // 
            this.mnuChartAreaInsertItem.Name = "mnuChartAreaInsertItem";
            this.mnuChartAreaInsertItem.Size = new System.Drawing.Size(307, 22);
            this.mnuChartAreaInsertItem.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strAddSelectItem");
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(304, 6);
            // 
            // mnuChartAreaSelectItemShowMDC
            // 
            this.mnuChartAreaSelectItemShowMDC.Name = "mnuChartAreaSelectItemShowMDC";
            this.mnuChartAreaSelectItemShowMDC.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control)));
            this.mnuChartAreaSelectItemShowMDC.Size = new System.Drawing.Size(307, 22);
            this.mnuChartAreaSelectItemShowMDC.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strViewTrendSelectItem");
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(304, 6);
            // 
            // mnuChartAreaFindAddress
            // 
            this.mnuChartAreaFindAddress.Name = "mnuChartAreaFindAddress";
            this.mnuChartAreaFindAddress.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control)));
            this.mnuChartAreaFindAddress.Size = new System.Drawing.Size(307, 22);
            this.mnuChartAreaFindAddress.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttTreeContextMenuStrip_FindAddress");
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(304, 6);
            // 
            // mnuChartAreaSortBySecond
            // 
            this.mnuChartAreaSortBySecond.Name = "mnuChartAreaSortBySecond";
            this.mnuChartAreaSortBySecond.Size = new System.Drawing.Size(237, 22);
            this.mnuChartAreaSortBySecond.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strSortedSelectItem");
            // 
            // mnuSetColorsInChart
            // 
            this.mnuSetColorsInChart.Name = "mnuSetColorsInChart";
            this.mnuSetColorsInChart.Size = new System.Drawing.Size(307, 22);
            this.mnuSetColorsInChart.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_SetSelecteditemColor");
            // 
            // mnuActionTableInChart
            // 
            this.mnuActionTableInChart.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSaveActionTableInChart,
            this.mnuSaveAsActionTableInChart,
            this.mnuImportActionTableInChart});
            this.mnuActionTableInChart.Name = "mnuActionTableInChart";
            this.mnuActionTableInChart.Size = new System.Drawing.Size(307, 22);
            this.mnuActionTableInChart.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_MotionLinkageTable");
            // 
            // mnuSaveActionTableInChart
            // 
            this.mnuSaveActionTableInChart.Name = "mnuSaveActionTableInChart";
            this.mnuSaveActionTableInChart.Size = new System.Drawing.Size(178, 22);
            this.mnuSaveActionTableInChart.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_Save");
            // 
            // mnuSaveAsActionTableInChart
            // 
            this.mnuSaveAsActionTableInChart.Name = "mnuSaveAsActionTableInChart";
            this.mnuSaveAsActionTableInChart.Size = new System.Drawing.Size(178, 22);
            this.mnuSaveAsActionTableInChart.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_SaveAs");
            // 
            // mnuImportActionTableInChart
            // 
            this.mnuImportActionTableInChart.Name = "mnuImportActionTableInChart";
            this.mnuImportActionTableInChart.Size = new System.Drawing.Size(178, 22);
            this.mnuImportActionTableInChart.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("bbiLoadProject");
            // 
            // UCGanttChartContextMenuStrip
            // 
            this.cntxChartMenu.ResumeLayout(false);

            this.mnuHistogram.Name = "mnuBoxPlortAnalysis";
            this.mnuHistogram.Size = new System.Drawing.Size(32, 19);
            this.mnuHistogram.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strHistogramAnalysis");
            
            this.mnuBoxPlortAnalysis.Name = "mnuBoxPlortAnalysis";
            this.mnuBoxPlortAnalysis.Size = new System.Drawing.Size(32, 19);
            this.mnuBoxPlortAnalysis.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strBoxPlotAnalysis");
        }
        #endregion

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
    }
}
