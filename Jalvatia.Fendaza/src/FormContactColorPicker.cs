/*
 * Builds a label and colour button row for each device letter in the saved colour dictionary, plus
 * a language row, and returns the edited result as a new dictionary. The constructor calls
 * InitColorButtons, which fills tlpColors and dicColorButtons. btnColor_Click only repaints one
 * button through a ColorDialog, and GetContactColorPickList reads the buttons back, so ViewModels
 * is never written here.
 */
using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Options: one colour per device letter (the first letter of a contact address) and the
    /// language. It starts from ViewModels.dicUserDefineColor and changes nothing itself; the
    /// caller takes GetContactColorPickList() and CulName after ShowDialog returns OK.
    /// </summary>
    public class FormContactColorPicker : DevExpress.XtraEditors.XtraForm
    {
        private const string LANGUAGE_KEY = "Language";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpColors;
        private DevExpress.XtraEditors.LabelControl lblLanguage;
        private DevExpress.XtraEditors.ComboBoxEdit cbLanguage;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        /// <summary>
        /// One colour button per device letter, in the order of the saved dictionary.
        /// </summary>
        private Dictionary<string, Button> dicColorButtons = new Dictionary<string, Button>();

        /// <summary>
        /// "ko" for the first language item, "en" for the second.
        /// </summary>
        public string CulName
        {
            get { return cbLanguage.SelectedIndex == 1 ? "en" : "ko"; }
        }

        public FormContactColorPicker()
        {
            InitializeComponent();
            InitColorButtons();
        }

        /// <summary>
        /// Device letter to ARGB text, then "Language" as the last entry: MainForm reads the
        /// language as the last value of the saved dictionary.
        /// </summary>
        public Dictionary<string, string> GetContactColorPickList()
        {
            Dictionary<string, string> dicColor = new Dictionary<string, string>();
            foreach (var item in dicColorButtons)
            {
                // Colours are stored as the signed ARGB integer in text, the same form
                // InitColorButtons parses back; for example, opaque white becomes "-1".
                dicColor.Add(item.Key, item.Value.BackColor.ToArgb().ToString());
            }
            // This is added after all letters, so it is always the last entry; it cannot be a
            // duplicate key because InitColorButtons never makes a button for "Language".
            dicColor.Add(LANGUAGE_KEY, CulName);
            return dicColor;
        }

        private void InitColorButtons()
        {
            // The language entry is left out here and given its own row below, so it gets no
            // colour button.
            foreach (var item in ViewModels.dicUserDefineColor.Where(x => !x.Key.Equals(LANGUAGE_KEY)))
            {
                int argb;
                DevExpress.XtraEditors.LabelControl lblDevice = new DevExpress.XtraEditors.LabelControl();
                lblDevice.Text = item.Key;
                lblDevice.Anchor = AnchorStyles.Left;

                Button btnColor = new Button();
                btnColor.Name = "btnColor" + item.Key;
                btnColor.FlatStyle = FlatStyle.Flat;
                btnColor.Size = new Size(120, 22);
                // A value that does not parse as an integer falls back to white, which is then
                // saved on OK as "-1".
                btnColor.BackColor = Int32.TryParse(item.Value, out argb) ? Color.FromArgb(argb) : Color.White;
                btnColor.Click += new EventHandler(btnColor_Click);

                // tlpColors has two columns, so adding the label and then the button keeps each
                // pair on one row.
                tlpColors.Controls.Add(lblDevice);
                tlpColors.Controls.Add(btnColor);
                dicColorButtons.Add(item.Key, btnColor);
            }

            // These are added after the colour rows, so the language row is always the last row.
            tlpColors.Controls.Add(lblLanguage);
            tlpColors.Controls.Add(cbLanguage);
            string culName;
            ViewModels.dicUserDefineColor.TryGetValue(LANGUAGE_KEY, out culName);
            // Only the exact value "en" selects the second item; a missing key (culName stays
            // null) or any other value selects the first.
            cbLanguage.SelectedIndex = "en".Equals(culName) ? 1 : 0;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // This handler is attached only to buttons made in InitColorButtons, so sender is
            // always a Button.
            Button btnColor = sender as Button;
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = btnColor.BackColor;
                dlg.FullOpen = true;
                // Cancelling the colour dialog keeps the old colour.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    btnColor.BackColor = dlg.Color;
                }
            }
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
            this.tlpColors = new System.Windows.Forms.TableLayoutPanel();
            this.lblLanguage = new DevExpress.XtraEditors.LabelControl();
            this.cbLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // tlpColors
            // 
            this.tlpColors.AutoSize = true;
            this.tlpColors.ColumnCount = 2;
            this.tlpColors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tlpColors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpColors.Location = new System.Drawing.Point(12, 12);
            this.tlpColors.Name = "tlpColors";
            this.tlpColors.Size = new System.Drawing.Size(240, 24);
            // 
            // lblLanguage
            // 
            this.lblLanguage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Text = LANGUAGE_KEY;
            // 
            // cbLanguage
            // 
            this.cbLanguage.Properties.Items.AddRange(new object[] { "한국어", "English" });
            this.cbLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(120, 22);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnConfirm.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConfirm.Location = new System.Drawing.Point(62, 326);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(86, 24);
            this.btnConfirm.Text = LanguageUtil.GetStringLanguage("btnConfirm");
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(156, 326);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 24);
            this.btnCancel.Text = LanguageUtil.GetStringLanguage("btnCancel");
            // 
            // FormContactColorPicker
            // 
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(254, 362);
            this.Controls.Add(this.tlpColors);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormContactColorPicker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LanguageUtil.GetStringLanguage("bbiOption");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
