/*
 * Dialog that asks for an upper and lower Y-axis limit in two numeric text boxes. Confirm parses
 * the boxes into the public max and min fields and validates them. On failure it shows a localized
 * message in a flyout over the main form and clears isValueOK. The FormClosing handler reads that
 * flag to keep the dialog open. Cancel sets the flag back to true so the dialog can close.
 */
namespace Jalvatia.Fendaza
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars.Docking2010.Customization;
    using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraLayout;
    using Jalvatia.Utils;

    public class FormCustumAxisY : XtraForm
    {
        private IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        private SimpleButton btnSelect;
        private LayoutControlItem layoutControlItem2;
        private SimpleButton btnCancel;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem layoutControlItem3;
        private TextEdit teMaxValue;
        private TextEdit teMinValue;
        private LayoutControlItem lciMaxValue;
        private LayoutControlItem lciMinValue;
        /// <summary>
        /// The defaults are double.MaxValue and double.MinValue. A box left empty keeps the field's
        /// previous value.
        /// </summary>
        public double max = 1.7976931348623157E+308;
        public double min = -1.7976931348623157E+308;
        /// <summary>
        /// Gate read by FormCustumAxisY_FormClosing: while false, every attempt to close the form
        /// is cancelled.
        /// </summary>
        private bool isValueOK = true;


        public FormCustumAxisY()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// btnSelect carries DialogResult.OK, so the form tries to close after this handler.
        /// Setting isValueOK to false here makes FormClosing cancel that close when any check
        /// fails.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Starts as the bare localized header. Each failed check appends to it, and the final
            // comparison tells success from failure.
            string str = LanguageUtil.GetStringLanguage("strErrorAxisYRange");
            bool hasMax = true;
            bool hasMin = true;
            bool isRangeValid = true;
            // Reset so that a corrected retry can close the form.
            this.isValueOK = true;
            if (string.IsNullOrEmpty(this.teMaxValue.Text))
            {
                hasMax = false;
            }
            else
            {
                // Assigned before the range check, so after a failed confirm max and min still
                // hold the values just typed.
                this.max = double.Parse(this.teMaxValue.Text);
            }
            if (string.IsNullOrEmpty(this.teMinValue.Text))
            {
                hasMin = false;
            }
            else
            {
                this.min = double.Parse(this.teMinValue.Text);
            }
            // Equal limits also fail, e.g. 5 and 5.
            if (this.min >= this.max)
            {
                isRangeValid = false;
            }
            if (!hasMax)
            {
                str = str + LanguageUtil.GetStringLanguage("strErrorMaxValueNotEnter");
            }
            if (!hasMin)
            {
                str = str + LanguageUtil.GetStringLanguage("strErrorMinValueNotEnter");
            }
            if (!isRangeValid)
            {
                str = str + "\nMaxValue <= MinValue";
            }
            // Any appended message makes the text differ from the bare header, which marks a
            // failure.
            if (!str.Equals(LanguageUtil.GetStringLanguage("strErrorAxisYRange")))
            {
                // The flyout is parented to MainForm.Instance rather than to this dialog.
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(str));
                this.isValueOK = false;
            }
        }

        /// <summary>
        /// Cancel must still close the dialog after a failed confirm has left isValueOK false.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.isValueOK = true;
        }

        /// <summary>
        /// This also blocks closing from the title bar while a confirm has failed. Only Cancel or a
        /// corrected confirm sets the flag back to true.
        /// </summary>
        private void FormCustumAxisY_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.isValueOK)
            {
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Disposes the designer container, if it was created, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the two limit boxes in the top row and the confirm and cancel buttons below them.
        /// The captions come from LanguageUtil, and both boxes use a numeric mask.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new LayoutControl();
            this.btnCancel = new SimpleButton();
            this.btnSelect = new SimpleButton();
            this.teMaxValue = new TextEdit();
            this.teMinValue = new TextEdit();
            this.Root = new LayoutControlGroup();
            this.layoutControlItem2 = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.layoutControlItem3 = new LayoutControlItem();
            this.lciMaxValue = new LayoutControlItem();
            this.lciMinValue = new LayoutControlItem();
            ((ISupportInitialize)this.layoutControl1).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)this.teMaxValue.Properties).BeginInit();
            ((ISupportInitialize)this.teMinValue.Properties).BeginInit();
            ((ISupportInitialize)this.Root).BeginInit();
            ((ISupportInitialize)this.layoutControlItem2).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem1).BeginInit();
            ((ISupportInitialize)this.layoutControlItem3).BeginInit();
            ((ISupportInitialize)this.lciMaxValue).BeginInit();
            ((ISupportInitialize)this.lciMinValue).BeginInit();
            base.SuspendLayout();
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Controls.Add(this.btnSelect);
            this.layoutControl1.Controls.Add(this.teMaxValue);
            this.layoutControl1.Controls.Add(this.teMinValue);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new Size(320, 70);
            this.layoutControl1.TabIndex = 8;
            this.layoutControl1.Text = "layoutControl1";
            this.btnCancel.Appearance.Font = new Font("Microsoft Sans Serif", 8.999999f);
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(227, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(81, 22);
            this.btnCancel.StyleController = this.layoutControl1;
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = LanguageUtil.GetStringLanguage("btnCancel");
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnSelect.Appearance.Font = new Font("Microsoft Sans Serif", 8.999999f);
            this.btnSelect.Appearance.Options.UseFont = true;
            this.btnSelect.DialogResult = DialogResult.OK;
            this.btnSelect.Location = new Point(12, 36);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(98, 22);
            this.btnSelect.StyleController = this.layoutControl1;
            this.btnSelect.TabIndex = 7;
            this.btnSelect.Text = LanguageUtil.GetStringLanguage("btnConfirm");
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            this.teMaxValue.Location = new Point(66, 12);
            this.teMaxValue.Name = "teMaxValue";
            this.teMaxValue.Properties.Mask.MaskType = MaskType.Numeric;
            this.teMaxValue.Size = new Size(92, 20);
            this.teMaxValue.StyleController = this.layoutControl1;
            this.teMaxValue.TabIndex = 12;
            this.teMinValue.Location = new Point(216, 12);
            this.teMinValue.Name = "teMinValue";
            this.teMinValue.Properties.Mask.MaskType = MaskType.Numeric;
            this.teMinValue.Size = new Size(92, 20);
            this.teMinValue.StyleController = this.layoutControl1;
            this.teMinValue.TabIndex = 13;
            this.Root.EnableIndentsWithoutBorders = DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[] { this.layoutControlItem2, this.emptySpaceItem1, this.layoutControlItem3, this.lciMaxValue, this.lciMinValue });
            this.Root.Name = "Root";
            this.Root.Size = new Size(320, 70);
            this.Root.TextVisible = false;
            this.layoutControlItem2.Control = this.btnSelect;
            this.layoutControlItem2.Location = new Point(0, 0x18);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new Size(0x66, 0x1a);
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(0x66, 0x18);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(0x71, 0x1a);
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            this.layoutControlItem3.Control = this.btnCancel;
            this.layoutControlItem3.Location = new Point(0xd7, 0x18);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new Size(0x55, 0x1a);
            this.layoutControlItem3.TextSize = new Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            this.lciMaxValue.Control = this.teMaxValue;
            this.lciMaxValue.Location = new Point(0, 0);
            this.lciMaxValue.Name = "lciMaxValue";
            this.lciMaxValue.Size = new Size(150, 0x18);
            this.lciMaxValue.Text = "MaxValue";
            this.lciMaxValue.TextSize = new Size(0x33, 14);
            this.lciMinValue.Control = this.teMinValue;
            this.lciMinValue.Location = new Point(150, 0);
            this.lciMinValue.Name = "lciMinValue";
            this.lciMinValue.Size = new Size(150, 0x18);
            this.lciMinValue.Text = "MinValue";
            this.lciMinValue.TextSize = new Size(0x33, 14);
            base.Appearance.Options.UseFont = true;
            base.AutoScaleDimensions = new SizeF(7f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(320, 70);
            base.Controls.Add(this.layoutControl1);
            this.Font = new Font("Microsoft Sans Serif", 8.999999f);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "FormCustumAxisY";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanguageUtil.GetStringLanguage("FormCustumAxisYText");
            this.FormClosing += new FormClosingEventHandler(this.FormCustumAxisY_FormClosing);
            ((ISupportInitialize)this.layoutControl1).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)this.teMaxValue.Properties).EndInit();
            ((ISupportInitialize)this.teMinValue.Properties).EndInit();
            ((ISupportInitialize)this.Root).EndInit();
            ((ISupportInitialize)this.layoutControlItem2).EndInit();
            ((ISupportInitialize)this.emptySpaceItem1).EndInit();
            ((ISupportInitialize)this.layoutControlItem3).EndInit();
            ((ISupportInitialize)this.lciMaxValue).EndInit();
            ((ISupportInitialize)this.lciMinValue).EndInit();
            base.ResumeLayout(false);
        }
    }
}
