/*
 * Collects a machine name and level in a modal dialog. The level combo is filled from the
 * MACHINE_LEVEL names with MACHINE preselected and cannot be typed in. Confirm checks for empty
 * fields, then asks DataMart whether the name is already used, and closes with OK only if both
 * pass.
 */
using DevExpress.XtraBars.Docking2010.Customization;
using Jalvatia.Utils;
using System;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Asks for the name and level of a new machine. OK closes the dialog only for a name that is
    /// not empty and not yet used in the project.
    /// </summary>
    public class FormAddMachine : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Trimmed, so "  " counts as empty, and " M1 " is checked and returned as "M1".
        /// </summary>
        public string MachineName { get { return teMachineName.Text.Trim(); } }
        /// <summary>A MACHINE_LEVEL name.</summary>
        public string Level { get { return cbMachineLevel.Text; } }

        public FormAddMachine()
        {
            InitializeComponent();
            cbMachineLevel.Properties.Items.AddRange(Enum.GetNames(typeof(MACHINE_LEVEL)));
            // With this default and free typing disabled, Level is never empty unless the
            // selection is cleared.
            cbMachineLevel.SelectedItem = MACHINE_LEVEL.MACHINE.ToString();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(MachineName) || string.IsNullOrEmpty(Level))
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strErrorAllInformation")));
            }
            else if (DataMart.ExistMachineName(MachineName))
            {
                // The duplicate test is project-wide through DataMart, not per machine, and uses
                // the trimmed name.
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), MachineName + LanguageUtil.GetStringLanguage("strAlreadyData")));
            }
            else
            {
                // Closes the modal dialog. Callers read MachineName and Level only after this.
                DialogResult = DialogResult.OK;
            }
        }

        private void InitializeComponent()
        {
            this.lbMachineName = new DevExpress.XtraEditors.LabelControl();
            this.lbMachineLevel = new DevExpress.XtraEditors.LabelControl();
            this.teMachineName = new DevExpress.XtraEditors.TextEdit();
            this.cbMachineLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lbMachineName
            // 
            this.lbMachineName.Location = new System.Drawing.Point(12, 15);
            this.lbMachineName.Text = LanguageUtil.GetStringLanguage("strMachineName");
            // 
            // teMachineName
            // 
            this.teMachineName.Location = new System.Drawing.Point(130, 12);
            this.teMachineName.Name = "teMachineName";
            this.teMachineName.Size = new System.Drawing.Size(220, 22);
            // 
            // lbMachineLevel
            // 
            this.lbMachineLevel.Location = new System.Drawing.Point(12, 45);
            this.lbMachineLevel.Text = LanguageUtil.GetStringLanguage("strMachineLevel");
            // 
            // cbMachineLevel
            // 
            this.cbMachineLevel.Location = new System.Drawing.Point(130, 42);
            this.cbMachineLevel.Name = "cbMachineLevel";
            this.cbMachineLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbMachineLevel.Size = new System.Drawing.Size(220, 22);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(170, 78);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(85, 26);
            this.btnConfirm.Text = LanguageUtil.GetStringLanguage("btnConfirm");
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(265, 78);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 26);
            this.btnCancel.Text = LanguageUtil.GetStringLanguage("btnCancel");
            // 
            // FormAddMachine
            // 
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(364, 116);
            this.Controls.Add(this.lbMachineName);
            this.Controls.Add(this.teMachineName);
            this.Controls.Add(this.lbMachineLevel);
            this.Controls.Add(this.cbMachineLevel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormAddMachine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageUtil.GetStringLanguage("bbiAddMachine");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lbMachineName;
        private DevExpress.XtraEditors.LabelControl lbMachineLevel;
        private DevExpress.XtraEditors.TextEdit teMachineName;
        private DevExpress.XtraEditors.ComboBoxEdit cbMachineLevel;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
