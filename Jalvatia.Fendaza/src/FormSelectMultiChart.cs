/*
 * Lists the CSV logs under a folder as a two-level tree, with folders holding their files, and
 * reports which logs are checked and which load type is chosen. The constructor fills the tree
 * once. Checking a node passes its state to the node's children, and the confirm button stays
 * enabled only while some log is checked.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Picks the CSV logs of a multi timing chart from the folders under the given folder (a
    /// machine's log folder, or the project folder), and the basis the charts are built on.
    /// Each folder is a node whose children are its logs; checking a folder checks its logs.
    /// </summary>
    public class FormSelectMultiChart : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTreeList.TreeList tlLogFiles;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraEditors.GroupControl grpLoadType;
        private System.Windows.Forms.RadioButton rbCollectLog;
        private System.Windows.Forms.RadioButton rbSelectedData;
        private System.Windows.Forms.RadioButton rbProfile;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public TIMING_CHART_LOAD_TYPE LoadType
        {
            get
            {
                // Profile wins over selected data. If neither is checked, the collected-log choice
                // applies, which the designer checks by default.
                if (rbProfile.Checked) return TIMING_CHART_LOAD_TYPE.분석_프로파일_기준;
                return rbSelectedData.Checked ? TIMING_CHART_LOAD_TYPE.선택데이터_기준 : TIMING_CHART_LOAD_TYPE.수집로그_기준;
            }
        }

        public FormSelectMultiChart(string folder)
        {
            InitializeComponent();

            // A missing or empty folder leaves the tree empty, so confirm stays disabled.
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return;

            // The search is recursive. Sorting full paths before grouping gives folders in path
            // order and each folder's files in name order.
            foreach (var group in Directory.GetFiles(folder, "*.csv", SearchOption.AllDirectories).OrderBy(x => x).GroupBy(x => Path.GetDirectoryName(x)))
            {
                TreeListNode folderNode = tlLogFiles.Nodes.Add(new object[] { group.Key });
                foreach (string fileName in group)
                {
                    // Only file nodes get a Tag, set to the full path. Folder nodes have none, so
                    // GetLogFileNames skips them.
                    folderNode.Nodes.Add(new object[] { Path.GetFileName(fileName) }).Tag = fileName;
                }
            }
        }

        /// <summary>
        /// Opens (true) or closes (false) every folder of the log tree.
        /// </summary>
        public void OnOffTreeList(bool bOn)
        {
            if (bOn)
                tlLogFiles.ExpandAll();
            else
                tlLogFiles.CollapseAll();
        }

        /// <summary>
        /// Full paths of the checked logs, in tree order.
        /// </summary>
        public List<string> GetLogFileNames()
        {
            return tlLogFiles.GetNodeList().Where(x => x.Checked && x.Tag is string).Select(x => (string)x.Tag).ToList();
        }

        private void tlLogFiles_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Only direct children are set, which covers the tree's two levels. Checking a single
            // file leaves its folder's check box unchanged.
            foreach (TreeListNode node in e.Node.Nodes)
            {
                node.Checked = e.Node.Checked;
            }
            // The check count is rebuilt after every change.
            btnConfirm.Enabled = GetLogFileNames().Count > 0;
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
            this.tlLogFiles = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.grpLoadType = new DevExpress.XtraEditors.GroupControl();
            this.rbCollectLog = new System.Windows.Forms.RadioButton();
            this.rbSelectedData = new System.Windows.Forms.RadioButton();
            this.rbProfile = new System.Windows.Forms.RadioButton();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tlLogFiles)).BeginInit();
            this.grpLoadType.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlLogFiles
            // 
            this.tlLogFiles.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.colName });
            this.tlLogFiles.Location = new System.Drawing.Point(12, 12);
            this.tlLogFiles.Name = "tlLogFiles";
            this.tlLogFiles.OptionsBehavior.Editable = false;
            this.tlLogFiles.OptionsView.ShowCheckBoxes = true;
            this.tlLogFiles.Size = new System.Drawing.Size(400, 260);
            this.tlLogFiles.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tlLogFiles_AfterCheckNode);
            // 
            // colName
            // 
            this.colName.Caption = LanguageUtil.GetStringLanguage("strLogPath");
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // grpLoadType
            // 
            this.grpLoadType.Controls.Add(this.rbCollectLog);
            this.grpLoadType.Controls.Add(this.rbSelectedData);
            this.grpLoadType.Controls.Add(this.rbProfile);
            this.grpLoadType.Location = new System.Drawing.Point(12, 282);
            this.grpLoadType.Name = "grpLoadType";
            this.grpLoadType.Size = new System.Drawing.Size(400, 112);
            this.grpLoadType.Text = LanguageUtil.GetStringLanguage("strDefaultSettings");
            // 
            // rbCollectLog
            // 
            this.rbCollectLog.Checked = true;
            this.rbCollectLog.Location = new System.Drawing.Point(16, 24);
            this.rbCollectLog.Name = "rbCollectLog";
            this.rbCollectLog.Size = new System.Drawing.Size(370, 24);
            this.rbCollectLog.Text = FormSelectLogType.GetLoadTypeText(TIMING_CHART_LOAD_TYPE.수집로그_기준);
            // 
            // rbSelectedData
            // 
            this.rbSelectedData.Location = new System.Drawing.Point(16, 52);
            this.rbSelectedData.Name = "rbSelectedData";
            this.rbSelectedData.Size = new System.Drawing.Size(370, 24);
            this.rbSelectedData.Text = FormSelectLogType.GetLoadTypeText(TIMING_CHART_LOAD_TYPE.선택데이터_기준);
            // 
            // rbProfile
            // 
            this.rbProfile.Location = new System.Drawing.Point(16, 80);
            this.rbProfile.Name = "rbProfile";
            this.rbProfile.Size = new System.Drawing.Size(370, 24);
            this.rbProfile.Text = FormSelectLogType.GetLoadTypeText(TIMING_CHART_LOAD_TYPE.분석_프로파일_기준);
            // 
            // btnConfirm
            // 
            this.btnConfirm.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConfirm.Enabled = false;
            this.btnConfirm.Location = new System.Drawing.Point(232, 404);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(86, 24);
            this.btnConfirm.Text = LanguageUtil.GetStringLanguage("btnConfirm");
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(326, 404);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 24);
            this.btnCancel.Text = LanguageUtil.GetStringLanguage("btnCancel");
            // 
            // FormSelectMultiChart
            // 
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 440);
            this.Controls.Add(this.tlLogFiles);
            this.Controls.Add(this.grpLoadType);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormSelectMultiChart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LanguageUtil.GetStringLanguage("bbiTrendMultiChart");
            ((System.ComponentModel.ISupportInitialize)(this.tlLogFiles)).EndInit();
            this.grpLoadType.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
