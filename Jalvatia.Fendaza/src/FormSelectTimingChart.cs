using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Picks which charts of a multi chart an action applies to. The charts are listed by number,
    /// in the order of the multi chart's dictionary; all start checked.
    /// </summary>
    public class FormSelectTimingChart : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox lstTimingChart;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FormSelectTimingChart(int count)
        {
            InitializeComponent();

            for (int i = 0; i < count; i++)
            {
                lstTimingChart.Items.Add(LanguageUtil.GetStringLanguage("bbiTrendChart") + " " + (i + 1), true);
            }
        }

        /// <summary>
        /// The 0-based positions of the checked charts.
        /// </summary>
        public List<int> GetLogFileIndex()
        {
            return lstTimingChart.CheckedIndices.Cast<int>().ToList();
        }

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
            this.lstTimingChart = new System.Windows.Forms.CheckedListBox();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lstTimingChart
            // 
            this.lstTimingChart.CheckOnClick = true;
            this.lstTimingChart.Location = new System.Drawing.Point(12, 12);
            this.lstTimingChart.Name = "lstTimingChart";
            this.lstTimingChart.Size = new System.Drawing.Size(260, 112);
            // 
            // btnConfirm
            // 
            this.btnConfirm.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConfirm.Location = new System.Drawing.Point(92, 134);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(86, 24);
            this.btnConfirm.Text = LanguageUtil.GetStringLanguage("btnConfirm");
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(186, 134);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 24);
            this.btnCancel.Text = LanguageUtil.GetStringLanguage("btnCancel");
            // 
            // FormSelectTimingChart
            // 
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 170);
            this.Controls.Add(this.lstTimingChart);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormSelectTimingChart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LanguageUtil.GetStringLanguage("bbiTrendMultiChart");
            this.ResumeLayout(false);
        }
    }
}
