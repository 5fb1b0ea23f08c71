/*
 * Collects one block contact for a machine in a modal dialog. The machine passed in is used only
 * for the duplicate-address check. Confirm runs three checks in order and shows one warning for
 * the first that fails, keeping the dialog open; only when all pass is DialogResult set to OK,
 * which closes it. The caller then reads GetBlockContactList, which rebuilds the model from the
 * current field texts.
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
    /// Asks for one block: start address, data type, comment and size (the count of addresses).
    /// Every field is required, the size takes digits only, and an address the machine already
    /// holds as a block is refused.
    /// </summary>
    public class FormAddBlockContact : DevExpress.XtraEditors.XtraForm
    {
        private readonly MachineModel machine;

        public FormAddBlockContact(MachineModel machine)
        {
            this.machine = machine;
            InitializeComponent();
            // The combo's text editor is disabled, so the data type can only be one of these two
            // items.
            cbDataType.Properties.Items.AddRange(new object[] { "BIT", "WORD" });
        }

        public IEnumerable<BlockContactModel> GetBlockContactList()
        {
            // Builds a new one-item list on every call straight from the controls, with the size
            // passed as text. It does no checks itself, so it should be read after the dialog
            // returned OK.
            return new List<BlockContactModel> { new BlockContactModel(teAddress.Text, cbDataType.Text, teComment.Text, teSize.Text) };
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // IsNullOrEmpty lets whitespace-only text through, e.g. a comment of " ".
            if (string.IsNullOrEmpty(teAddress.Text) || string.IsNullOrEmpty(cbDataType.Text)
                || string.IsNullOrEmpty(teComment.Text) || string.IsNullOrEmpty(teSize.Text))
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strErrorAllInformation")));
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(teSize.Text, @"^[0-9]+$"))
            {
                // Shown when the size is anything but ASCII digits, e.g. "12a", "-3", "1.5" or "
                // 5". The values "0" and "007" pass.
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strOnlyNumber")));
            }
            else if (machine.GetBlockContactModelByName(teAddress.Text) != null)
            {
                // The lookup uses the address text exactly as typed, with no trimming.
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), teAddress.Text + LanguageUtil.GetStringLanguage("strAlreadyData")));
            }
            else
            {
                // Setting DialogResult on a modal form closes it. This is the only path that
                // returns OK.
                DialogResult = DialogResult.OK;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Confirm has no DialogResult of its own, so both a click and Enter (AcceptButton) run the
        /// checks. Cancel and Esc close with Cancel directly.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbAddress = new DevExpress.XtraEditors.LabelControl();
            this.lbDataType = new DevExpress.XtraEditors.LabelControl();
            this.lbComment = new DevExpress.XtraEditors.LabelControl();
            this.lbSize = new DevExpress.XtraEditors.LabelControl();
            this.teAddress = new DevExpress.XtraEditors.TextEdit();
            this.cbDataType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teComment = new DevExpress.XtraEditors.TextEdit();
            this.teSize = new DevExpress.XtraEditors.TextEdit();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lbAddress.Location = new System.Drawing.Point(12, 15);
            this.lbAddress.Text = "Address";
            this.lbDataType.Location = new System.Drawing.Point(12, 45);
            this.lbDataType.Text = "DataType";
            this.lbComment.Location = new System.Drawing.Point(12, 75);
            this.lbComment.Text = "Comment";
            this.lbSize.Location = new System.Drawing.Point(12, 105);
            this.lbSize.Text = "Size";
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
            this.teSize.Location = new System.Drawing.Point(100, 102);
            this.teSize.Name = "teSize";
            this.teSize.Size = new System.Drawing.Size(220, 22);
            this.btnConfirm.Location = new System.Drawing.Point(100, 138);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(105, 26);
            this.btnConfirm.Text = LanguageUtil.GetStringLanguage("btnConfirm");
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 138);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 26);
            this.btnCancel.Text = LanguageUtil.GetStringLanguage("btnCancel");
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 178);
            this.Controls.Add(this.lbAddress);
            this.Controls.Add(this.lbDataType);
            this.Controls.Add(this.lbComment);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.teAddress);
            this.Controls.Add(this.cbDataType);
            this.Controls.Add(this.teComment);
            this.Controls.Add(this.teSize);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormAddBlockContact";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageUtil.GetStringLanguage("FormAddBlockContactText");
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lbAddress;
        private DevExpress.XtraEditors.LabelControl lbDataType;
        private DevExpress.XtraEditors.LabelControl lbComment;
        private DevExpress.XtraEditors.LabelControl lbSize;
        private DevExpress.XtraEditors.TextEdit teAddress;
        private DevExpress.XtraEditors.ComboBoxEdit cbDataType;
        private DevExpress.XtraEditors.TextEdit teComment;
        private DevExpress.XtraEditors.TextEdit teSize;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
