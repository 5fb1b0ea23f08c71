/*
 * Lets the user pick a PLC maker from the names of CB_MAKER_TYPE and hands the choice back as a
 * Common.PLC_TYPE. The constructor fills the list. btnConfirm_Click closes with OK only once an
 * item is chosen, and the caller reads PlcType after that.
 */
using DevExpress.XtraBars.Docking2010.Customization;
using Jalvatia.Utils;
using System;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Asks which maker's logic is to be registered; the list holds the makers the machine tab
    /// offers, and OK without a choice is refused.
    /// </summary>
    public class FormConfigPlcMaker : DevExpress.XtraEditors.XtraForm
    {
        public Common.PLC_TYPE PlcType
        {
            // Parses the chosen CB_MAKER_TYPE name as a PLC_TYPE, so every name in that list must
            // also be a PLC_TYPE name or Enum.Parse throws; with nothing selected the ToString
            // call fails, so read this only after OK.
            get { return (Common.PLC_TYPE)Enum.Parse(typeof(Common.PLC_TYPE), cbMaker.SelectedItem.ToString()); }
        }

        public FormConfigPlcMaker()
        {
            InitializeComponent();
            cbMaker.Properties.Items.AddRange(Enum.GetNames(typeof(CB_MAKER_TYPE)));
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (cbMaker.SelectedItem == null)
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strErrorAllInformation")));
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbMaker = new DevExpress.XtraEditors.LabelControl();
            this.cbMaker = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lbMaker.Location = new System.Drawing.Point(12, 15);
            this.lbMaker.Text = "PLC Maker";
            this.cbMaker.Location = new System.Drawing.Point(100, 12);
            this.cbMaker.Name = "cbMaker";
            this.cbMaker.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbMaker.Size = new System.Drawing.Size(220, 22);
            this.btnConfirm.Location = new System.Drawing.Point(100, 48);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(105, 26);
            this.btnConfirm.Text = LanguageUtil.GetStringLanguage("btnConfirm");
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 26);
            this.btnCancel.Text = LanguageUtil.GetStringLanguage("btnCancel");
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 88);
            this.Controls.Add(this.lbMaker);
            this.Controls.Add(this.cbMaker);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormConfigPlcMaker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PLC Maker";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lbMaker;
        private DevExpress.XtraEditors.ComboBoxEdit cbMaker;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
