/*
 * Lets the user choose one of sixteen fixed colours in a modal dialog. Each palette entry becomes
 * a flat button whose click copies its back colour into the preview panel, and the Color property
 * reads and writes that panel directly. Setting Color before showing preselects it. OK and Cancel
 * close the dialog without checks, so Color after OK is whatever the preview holds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jalvatia.Utils;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Picks a colour for the selected chart rows: a click on a swatch chooses it, the preview
    /// shows the current choice.
    /// </summary>
    public class FormColorPicker : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Sixteen entries fill a 4x4 grid: each 28-pixel button plus its default 3-pixel margin on
        /// each side takes 34 pixels, and 4 x 34 = 136, the panel's width and height.
        /// </summary>
        private static readonly Color[] m_aryPalette = new Color[]
        {
            Color.DodgerBlue, Color.FromArgb(78, 151, 252), Color.Navy, Color.Teal,
            Color.Green, Color.GreenYellow, Color.Olive, Color.Gold,
            Color.Orange, Color.OrangeRed, Color.Red, Color.Maroon,
            Color.HotPink, Color.Purple, Color.Gray, Color.Black,
        };

        public FormColorPicker()
        {
            InitializeComponent();

            // Buttons are added in palette order, so the flow panel lays them out left to right,
            // four per row.
            foreach (Color color in m_aryPalette)
            {
                Button btnSwatch = new Button();
                btnSwatch.BackColor = color;
                btnSwatch.FlatStyle = FlatStyle.Flat;
                btnSwatch.Size = new Size(28, 28);
                btnSwatch.Click += new EventHandler(btnSwatch_Click);
                pnlPalette.Controls.Add(btnSwatch);
            }
        }

        public Color Color
        {
            // The preview panel's back colour is the only storage for the choice; there is no
            // separate field.
            get { return pnlPreview.BackColor; }
            set { pnlPreview.BackColor = value; }
        }

        private void btnSwatch_Click(object sender, EventArgs e)
        {
            // The cast holds because this handler is attached only to the swatch buttons.
            Color = ((Button)sender).BackColor;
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
            this.pnlPalette = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // pnlPalette
            // 
            this.pnlPalette.Location = new System.Drawing.Point(12, 12);
            this.pnlPalette.Name = "pnlPalette";
            this.pnlPalette.Size = new System.Drawing.Size(136, 136);
            this.pnlPalette.TabIndex = 0;
            // 
            // pnlPreview
            // 
            this.pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPreview.Location = new System.Drawing.Point(156, 12);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(75, 75);
            this.pnlPreview.TabIndex = 1;
            // 
            // btnConfirm
            // 
            this.btnConfirm.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConfirm.Location = new System.Drawing.Point(156, 96);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 2;
            this.btnConfirm.Text = LanguageUtil.GetStringLanguage("btnConfirm");
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(156, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = LanguageUtil.GetStringLanguage("btnCancel");
            // 
            // FormColorPicker
            // 
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(243, 160);
            this.Controls.Add(this.pnlPalette);
            this.Controls.Add(this.pnlPreview);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormColorPicker";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_SetSelecteditemColor");
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel pnlPalette;
        private System.Windows.Forms.Panel pnlPreview;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
