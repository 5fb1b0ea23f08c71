/*
 * Offers three radio buttons, collected log (checked at start), selected data and timing profile,
 * and maps the checked one to TIMING_CHART_LOAD_TYPE. The labels are made by GetLoadTypeText
 * during InitializeComponent, so MainForm.Instance and its culture must already exist. The helper
 * is internal, so other code can reuse the same wording.
 */
using Jalvatia.Utils;
using System;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Asks on which basis a timing chart is built: every collected log, the rows selected in the
    /// last timing chart, or a saved timing profile. LoadType is read after ShowDialog returns OK.
    /// </summary>
    public class FormSelectLogType : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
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
                // The profile button is tested first, then selected data; when neither is checked,
                // the collected-log basis is returned, which is also the starting choice.
                if (rbProfile.Checked) return TIMING_CHART_LOAD_TYPE.분석_프로파일_기준;
                return rbSelectedData.Checked ? TIMING_CHART_LOAD_TYPE.선택데이터_기준 : TIMING_CHART_LOAD_TYPE.수집로그_기준;
            }
        }

        public FormSelectLogType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The resources hold no text for the bases, so Korean shows the enum names and any other
        /// language English words.
        /// </summary>
        internal static string GetLoadTypeText(TIMING_CHART_LOAD_TYPE loadType)
        {
            // Korean shows the enum name with underscores turned into spaces, for example 수집로그_기준
            // becomes "수집로그 기준"; the English words are fixed here.
            if (MainForm.Instance.cul.TwoLetterISOLanguageName.Equals("ko"))
                return loadType.ToString().Replace('_', ' ');
            if (loadType == TIMING_CHART_LOAD_TYPE.분석_프로파일_기준) return "Timing profile";
            return loadType == TIMING_CHART_LOAD_TYPE.선택데이터_기준 ? "Selected data" : "Collected log";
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
            this.grpLoadType = new DevExpress.XtraEditors.GroupControl();
            this.rbCollectLog = new System.Windows.Forms.RadioButton();
            this.rbSelectedData = new System.Windows.Forms.RadioButton();
            this.rbProfile = new System.Windows.Forms.RadioButton();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.grpLoadType.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpLoadType
            // 
            this.grpLoadType.Controls.Add(this.rbCollectLog);
            this.grpLoadType.Controls.Add(this.rbSelectedData);
            this.grpLoadType.Controls.Add(this.rbProfile);
            this.grpLoadType.Location = new System.Drawing.Point(12, 12);
            this.grpLoadType.Name = "grpLoadType";
            this.grpLoadType.Size = new System.Drawing.Size(260, 112);
            this.grpLoadType.Text = LanguageUtil.GetStringLanguage("strDefaultSettings");
            // 
            // rbCollectLog
            // 
            this.rbCollectLog.Checked = true;
            this.rbCollectLog.Location = new System.Drawing.Point(16, 24);
            this.rbCollectLog.Name = "rbCollectLog";
            this.rbCollectLog.Size = new System.Drawing.Size(230, 24);
            this.rbCollectLog.Text = GetLoadTypeText(TIMING_CHART_LOAD_TYPE.수집로그_기준);
            // 
            // rbSelectedData
            // 
            this.rbSelectedData.Location = new System.Drawing.Point(16, 52);
            this.rbSelectedData.Name = "rbSelectedData";
            this.rbSelectedData.Size = new System.Drawing.Size(230, 24);
            this.rbSelectedData.Text = GetLoadTypeText(TIMING_CHART_LOAD_TYPE.선택데이터_기준);
            // 
            // rbProfile
            // 
            this.rbProfile.Location = new System.Drawing.Point(16, 80);
            this.rbProfile.Name = "rbProfile";
            this.rbProfile.Size = new System.Drawing.Size(230, 24);
            this.rbProfile.Text = GetLoadTypeText(TIMING_CHART_LOAD_TYPE.분석_프로파일_기준);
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
            // FormSelectLogType
            // 
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 170);
            this.Controls.Add(this.grpLoadType);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormSelectLogType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LanguageUtil.GetStringLanguage("bbiTrendChart");
            this.grpLoadType.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
