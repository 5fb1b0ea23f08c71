/*
 * Collects one tag contact: a name, a start address with its value, an end address with its value,
 * and a remark. The machine given to the constructor is used only to reject a name it already
 * holds. Confirm sets OK only after the checks pass; GetTagContactList then builds the model from
 * the controls.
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
    /// Asks for one tag: its name, the start address and value, the end address and value, and a
    /// remark. Every field is required, and a name the machine already holds as a tag is refused.
    /// </summary>
    public class FormAddTagContact : DevExpress.XtraEditors.XtraForm
    {
        private readonly MachineModel machine;

        public FormAddTagContact(MachineModel machine)
        {
            this.machine = machine;
            InitializeComponent();
        }

        public IEnumerable<TagContactModel> GetTagContactList()
        {
            // Convert.ToInt32 turns a null EditValue into 0 and rounds a fractional one. The two
            // spin values are never validated in Confirm.
            return new List<TagContactModel>
            {
                new TagContactModel(teName.Text, teStartAddress.Text, Convert.ToInt32(spinStartCondition.EditValue),
                    teEndAddress.Text, Convert.ToInt32(spinEndCondition.EditValue), teRemark.Text)
            };
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Only the four text fields are checked, and whitespace-only text passes. The spin
            // editors always carry a value.
            if (string.IsNullOrEmpty(teName.Text) || string.IsNullOrEmpty(teStartAddress.Text)
                || string.IsNullOrEmpty(teEndAddress.Text) || string.IsNullOrEmpty(teRemark.Text))
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strErrorAllInformation")));
            }
            else if (machine.ExistTagContactModelByName(teName.Text))
            {
                // Duplicates are judged by name only; addresses that repeat an existing tag are
                // accepted.
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), teName.Text + LanguageUtil.GetStringLanguage("strAlreadyData")));
            }
            else
            {
                // The only path that returns OK.
                DialogResult = DialogResult.OK;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The start value defaults to 1 and the end value to 0. Cancel and Esc close with Cancel
        /// without running the checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbName = new DevExpress.XtraEditors.LabelControl();
            this.lbStartAddress = new DevExpress.XtraEditors.LabelControl();
            this.lbStartCondition = new DevExpress.XtraEditors.LabelControl();
            this.lbEndAddress = new DevExpress.XtraEditors.LabelControl();
            this.lbEndCondition = new DevExpress.XtraEditors.LabelControl();
            this.lbRemark = new DevExpress.XtraEditors.LabelControl();
            this.teName = new DevExpress.XtraEditors.TextEdit();
            this.teStartAddress = new DevExpress.XtraEditors.TextEdit();
            this.spinStartCondition = new DevExpress.XtraEditors.SpinEdit();
            this.teEndAddress = new DevExpress.XtraEditors.TextEdit();
            this.spinEndCondition = new DevExpress.XtraEditors.SpinEdit();
            this.teRemark = new DevExpress.XtraEditors.TextEdit();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lbName.Location = new System.Drawing.Point(12, 15);
            this.lbName.Text = LanguageUtil.GetStringLanguage("strName");
            this.lbStartAddress.Location = new System.Drawing.Point(12, 45);
            this.lbStartAddress.Text = LanguageUtil.GetStringLanguage("colStartAddress");
            this.lbStartCondition.Location = new System.Drawing.Point(12, 75);
            this.lbStartCondition.Text = LanguageUtil.GetStringLanguage("colStartCondition");
            this.lbEndAddress.Location = new System.Drawing.Point(12, 105);
            this.lbEndAddress.Text = LanguageUtil.GetStringLanguage("colEndAddress");
            this.lbEndCondition.Location = new System.Drawing.Point(12, 135);
            this.lbEndCondition.Text = LanguageUtil.GetStringLanguage("colEndCondition");
            this.lbRemark.Location = new System.Drawing.Point(12, 165);
            this.lbRemark.Text = "Remark";
            this.teName.Location = new System.Drawing.Point(120, 12);
            this.teName.Name = "teName";
            this.teName.Size = new System.Drawing.Size(220, 22);
            this.teStartAddress.Location = new System.Drawing.Point(120, 42);
            this.teStartAddress.Name = "teStartAddress";
            this.teStartAddress.Size = new System.Drawing.Size(220, 22);
            this.spinStartCondition.EditValue = 1;
            this.spinStartCondition.Location = new System.Drawing.Point(120, 72);
            this.spinStartCondition.Name = "spinStartCondition";
            this.spinStartCondition.Size = new System.Drawing.Size(220, 22);
            this.teEndAddress.Location = new System.Drawing.Point(120, 102);
            this.teEndAddress.Name = "teEndAddress";
            this.teEndAddress.Size = new System.Drawing.Size(220, 22);
            this.spinEndCondition.EditValue = 0;
            this.spinEndCondition.Location = new System.Drawing.Point(120, 132);
            this.spinEndCondition.Name = "spinEndCondition";
            this.spinEndCondition.Size = new System.Drawing.Size(220, 22);
            this.teRemark.Location = new System.Drawing.Point(120, 162);
            this.teRemark.Name = "teRemark";
            this.teRemark.Size = new System.Drawing.Size(220, 22);
            this.btnConfirm.Location = new System.Drawing.Point(120, 198);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(105, 26);
            this.btnConfirm.Text = LanguageUtil.GetStringLanguage("btnConfirm");
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 198);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 26);
            this.btnCancel.Text = LanguageUtil.GetStringLanguage("btnCancel");
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 238);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbStartAddress);
            this.Controls.Add(this.lbStartCondition);
            this.Controls.Add(this.lbEndAddress);
            this.Controls.Add(this.lbEndCondition);
            this.Controls.Add(this.lbRemark);
            this.Controls.Add(this.teName);
            this.Controls.Add(this.teStartAddress);
            this.Controls.Add(this.spinStartCondition);
            this.Controls.Add(this.teEndAddress);
            this.Controls.Add(this.spinEndCondition);
            this.Controls.Add(this.teRemark);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormAddTagContact";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Tag";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lbName;
        private DevExpress.XtraEditors.LabelControl lbStartAddress;
        private DevExpress.XtraEditors.LabelControl lbStartCondition;
        private DevExpress.XtraEditors.LabelControl lbEndAddress;
        private DevExpress.XtraEditors.LabelControl lbEndCondition;
        private DevExpress.XtraEditors.LabelControl lbRemark;
        private DevExpress.XtraEditors.TextEdit teName;
        private DevExpress.XtraEditors.TextEdit teStartAddress;
        private DevExpress.XtraEditors.SpinEdit spinStartCondition;
        private DevExpress.XtraEditors.TextEdit teEndAddress;
        private DevExpress.XtraEditors.SpinEdit spinEndCondition;
        private DevExpress.XtraEditors.TextEdit teRemark;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
