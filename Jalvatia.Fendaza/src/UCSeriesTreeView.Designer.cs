namespace Jalvatia.Fendaza
{
    partial class UCSeriesTreeView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cntxGridSeriesMenu = new System.Windows.Forms.ContextMenuStrip();
            this.mnuDeleteSeriesItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearSeriesItems = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeriesMenuSplitter1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuShowAxisEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoUpdateSeriesAxis = new System.Windows.Forms.ToolStripMenuItem();
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(247, 245, 243);
            this.cntxGridSeriesMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cntxGridSeriesMenu
            // 
            this.cntxGridSeriesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDeleteSeriesItem,
            this.mnuClearSeriesItems,
            this.mnuSeriesMenuSplitter1,
            this.mnuShowAxisEditor,
            this.mnuAutoUpdateSeriesAxis});
            this.cntxGridSeriesMenu.Name = "cntxGridSeriesMenu";
            this.cntxGridSeriesMenu.Size = new System.Drawing.Size(203, 98);
            // 
            // mnuDeleteSeriesItem
            // 
            this.mnuDeleteSeriesItem.Name = "mnuDeleteSeriesItem";
            this.mnuDeleteSeriesItem.Size = new System.Drawing.Size(202, 22);
            this.mnuDeleteSeriesItem.Text = "선택 항목 삭제 ...";
            // 
            // mnuClearSeriesItems
            // 
            this.mnuClearSeriesItems.Name = "mnuClearSeriesItems";
            this.mnuClearSeriesItems.Size = new System.Drawing.Size(202, 22);
            this.mnuClearSeriesItems.Text = "전체 항목 삭제 ...";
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
            this.mnuShowAxisEditor.Text = "Y축 범위 사용자 지정 ...";
            // 
            // mnuAutoUpdateSeriesAxis
            // 
            this.mnuAutoUpdateSeriesAxis.Name = "mnuAutoUpdateSeriesAxis";
            this.mnuAutoUpdateSeriesAxis.Size = new System.Drawing.Size(202, 22);
            this.mnuAutoUpdateSeriesAxis.Text = "Y축 범위 자동 지정 ...";
            // 
            // UCSeriesTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Name = "UCSeriesTreeView";
            this.cntxGridSeriesMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ContextMenuStrip cntxGridSeriesMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteSeriesItem;
        private System.Windows.Forms.ToolStripMenuItem mnuClearSeriesItems;
        private System.Windows.Forms.ToolStripSeparator mnuSeriesMenuSplitter1;
        private System.Windows.Forms.ToolStripMenuItem mnuShowAxisEditor;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoUpdateSeriesAxis;
    }
}
