/*
 * Collects one user contact: an address, a data type chosen from BIT or WORD, and a comment.
 * Confirm only checks that all three are filled. No machine or project lookup is made, so
 * duplicates are not refused here. After OK, GetUserContactList wraps the input in a ContactModel.
 */
using DevExpress.XtraBars.Docking2010.Customization;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Asks for one user contact: an address, its data type and a comment, all required. The
    /// contact is made as the project file loads user contacts back (kind DEVICE, state ADD).
    /// </summary>
    public class FormAddUserContact : DevExpress.XtraEditors.XtraForm
    {
        public FormAddUserContact()
        {
            InitializeComponent();
            cbDataType.Properties.Items.AddRange(new object[] { "BIT", "WORD" });
        }

        /// <summary>
        /// Builds a new one-item list each call. Kind, state, the "User" and "VariableComment"
        /// texts and the empty argument are fixed; only address, data type and comment come from
        /// the form.
        /// </summary>
        public IEnumerable<ContactModel> GetUserContactList()
        {
            return new List<ContactModel>
            {
                new ContactModel(CONTACT_KIND.DEVICE, CONTACT_STATE.ADD, "User", "VariableComment", teAddress.Text, cbDataType.Text, "", teComment.Text)
            };
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Whitespace-only text counts as filled.
            if (string.IsNullOrEmpty(teAddress.Text) || string.IsNullOrEmpty(cbDataType.Text) || string.IsNullOrEmpty(teComment.Text))
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strErrorAllInformation")));
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Confirm has no DialogResult of its own, so Enter (AcceptButton) also goes through the
        /// check.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbAddress = new DevExpress.XtraEditors.LabelControl();
            this.lbDataType = new DevExpress.XtraEditors.LabelControl();
            this.lbComment = new DevExpress.XtraEditors.LabelControl();
            this.teAddress = new DevExpress.XtraEditors.TextEdit();
            this.cbDataType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teComment = new DevExpress.XtraEditors.TextEdit();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lbAddress.Location = new System.Drawing.Point(12, 15);
            this.lbAddress.Text = "Address";
            this.lbDataType.Location = new System.Drawing.Point(12, 45);
            this.lbDataType.Text = "DataType";
            this.lbComment.Location = new System.Drawing.Point(12, 75);
            this.lbComment.Text = "Comment";
            this.teAddress.Location = new System.Drawing.Point(100, 12);
            this.teAddress.Name = "teAddress";
            this.teAddress.Size = new System.Drawing.Size(220, 22);
            this.cbDataType.Location = new System.Drawing.Point(100, 42);
            this.cbDataType.Name = "cbDataType";
            this.cbDataType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDataType.Size = new System.Drawing.Size(220, 22);
            this.teComment.Location = new System.Drawing.Point(100, 72);
            this.teComment.Name = "teComment";
            this.teComment.Size = new System.Drawing.Size(220, 22);
            this.btnConfirm.Location = new System.Drawing.Point(100, 108);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(105, 26);
            this.btnConfirm.Text = LanguageUtil.GetStringLanguage("btnConfirm");
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 108);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 26);
            this.btnCancel.Text = LanguageUtil.GetStringLanguage("btnCancel");
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 148);
            this.Controls.Add(this.lbAddress);
            this.Controls.Add(this.lbDataType);
            this.Controls.Add(this.lbComment);
            this.Controls.Add(this.teAddress);
            this.Controls.Add(this.cbDataType);
            this.Controls.Add(this.teComment);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormAddUserContact";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageUtil.GetStringLanguage("strAddUserData");
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lbAddress;
        private DevExpress.XtraEditors.LabelControl lbDataType;
        private DevExpress.XtraEditors.LabelControl lbComment;
        private DevExpress.XtraEditors.TextEdit teAddress;
        private DevExpress.XtraEditors.ComboBoxEdit cbDataType;
        private DevExpress.XtraEditors.TextEdit teComment;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
