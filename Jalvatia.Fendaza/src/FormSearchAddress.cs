/*
 * Asks for one line of text and gives it back only when the dialog ends with OK; the confirm and
 * cancel buttons set the result themselves, so there is no click handler.
 */
using System;
using System.Windows.Forms;
using Jalvatia.Utils;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Asks for the address to find in the timing chart.
    /// </summary>
    public class FormSearchAddress : DevExpress.XtraEditors.XtraForm
    {
        public FormSearchAddress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The typed address once the dialog is confirmed; empty when it was cancelled.
        /// </summary>
        public string InputText
        {
            // Returns the untrimmed text, so a confirmed blank field also gives an empty string;
            // read it after ShowDialog, since before closing DialogResult is still None.
            get { return DialogResult == DialogResult.OK ? teAddress.Text : string.Empty; }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.teAddress = new DevExpress.XtraEditors.TextEdit();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // teAddress
            // 
            this.teAddress.Location = new System.Drawing.Point(12, 12);
            this.teAddress.Name = "teAddress";
            this.teAddress.Size = new System.Drawing.Size(256, 20);
            this.teAddress.TabIndex = 0;
            // 
            // btnConfirm
            // 
            this.btnConfirm.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConfirm.Location = new System.Drawing.Point(112, 44);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = LanguageUtil.GetStringLanguage("btnConfirm");
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(193, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = LanguageUtil.GetStringLanguage("btnCancel");
            // 
            // FormSearchAddress
            // 
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 79);
            this.Controls.Add(this.teAddress);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSearchAddress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LanguageUtil.GetStringLanguage("UCGanttTreeContextMenuStrip_FindAddress");
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.TextEdit teAddress;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
