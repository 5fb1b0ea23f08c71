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
        private TextEdit textEdit1;
        private TextEdit textEdit2;
        private LayoutControlItem tbox_MinValue;
        private LayoutControlItem tbox_MaxValue;
        /// <summary>
        /// The defaults are double.MaxValue and double.MinValue. A box left empty keeps the field's
        /// previous value.
        /// </summary>
        public double max = 1.7976931348623157E+308;
        public double min = -1.7976931348623157E+308;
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
            string str = LanguageUtil.GetStringLanguage("strErrorAxisYRange");
            bool flag = true;
            bool flag2 = true;
            bool flag3 = true;
            // Reset so that a corrected retry can close the form.
            this.isValueOK = true;
            if (string.IsNullOrEmpty(this.textEdit1.Text))
            {
                flag = false;
            }
            else
            {
                // textEdit1 supplies the upper limit and textEdit2 the lower.
                this.max = double.Parse(this.textEdit1.Text);
            }
            if (string.IsNullOrEmpty(this.textEdit2.Text))
            {
                flag2 = false;
            }
            else
            {
                this.min = double.Parse(this.textEdit2.Text);
            }
            // Equal limits also fail, e.g. 5 and 5.
            if (this.min >= this.max)
            {
                flag3 = false;
            }
            if (!flag)
            {
                str = str + LanguageUtil.GetStringLanguage("strErrorMaxValueNotEnter");
            }
            if (!flag2)
            {
                str = str + LanguageUtil.GetStringLanguage("strErrorMinValueNotEnter");
            }
            if (!flag3)
            {
                str = str + "\nMaxValue <= MinValue";
            }
            // Any appended message makes the text differ from the bare header, which marks a
            // failure.
            if (!str.Equals(LanguageUtil.GetStringLanguage("strErrorAxisYRange")))
            {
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

        private void FormCustumAxisY_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.isValueOK)
            {
                e.Cancel = true;
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.layoutControl1 = new LayoutControl();
            this.btnCancel = new SimpleButton();
            this.btnSelect = new SimpleButton();
            this.textEdit1 = new TextEdit();
            this.textEdit2 = new TextEdit();
            this.Root = new LayoutControlGroup();
            this.layoutControlItem2 = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.layoutControlItem3 = new LayoutControlItem();
            this.tbox_MinValue = new LayoutControlItem();
            this.tbox_MaxValue = new LayoutControlItem();
            ((ISupportInitialize)this.layoutControl1).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)this.textEdit1.Properties).BeginInit();
            ((ISupportInitialize)this.textEdit2.Properties).BeginInit();
            ((ISupportInitialize)this.Root).BeginInit();
            ((ISupportInitialize)this.layoutControlItem2).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem1).BeginInit();
            ((ISupportInitialize)this.layoutControlItem3).BeginInit();
            ((ISupportInitialize)this.tbox_MinValue).BeginInit();
            ((ISupportInitialize)this.tbox_MaxValue).BeginInit();
            base.SuspendLayout();
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Controls.Add(this.btnSelect);
            this.layoutControl1.Controls.Add(this.textEdit1);
            this.layoutControl1.Controls.Add(this.textEdit2);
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
            this.textEdit1.Location = new Point(66, 12);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.Mask.MaskType = MaskType.Numeric;
            this.textEdit1.Size = new Size(92, 20);
            this.textEdit1.StyleController = this.layoutControl1;
            this.textEdit1.TabIndex = 12;
            this.textEdit2.Location = new Point(216, 12);
            this.textEdit2.Name = "textEdit2";
            this.textEdit2.Properties.Mask.MaskType = MaskType.Numeric;
            this.textEdit2.Size = new Size(92, 20);
            this.textEdit2.StyleController = this.layoutControl1;
            this.textEdit2.TabIndex = 13;
            this.Root.EnableIndentsWithoutBorders = DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[] { this.layoutControlItem2, this.emptySpaceItem1, this.layoutControlItem3, this.tbox_MinValue, this.tbox_MaxValue });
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
            this.tbox_MinValue.Control = this.textEdit1;
            this.tbox_MinValue.Location = new Point(0, 0);
            this.tbox_MinValue.Name = "tbox_MinValue";
            this.tbox_MinValue.Size = new Size(150, 0x18);
            this.tbox_MinValue.Text = "MaxValue";
            this.tbox_MinValue.TextSize = new Size(0x33, 14);
            this.tbox_MaxValue.Control = this.textEdit2;
            this.tbox_MaxValue.Location = new Point(150, 0);
            this.tbox_MaxValue.Name = "tbox_MaxValue";
            this.tbox_MaxValue.Size = new Size(150, 0x18);
            this.tbox_MaxValue.Text = "MinValue";
            this.tbox_MaxValue.TextSize = new Size(0x33, 14);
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
            ((ISupportInitialize)this.textEdit1.Properties).EndInit();
            ((ISupportInitialize)this.textEdit2.Properties).EndInit();
            ((ISupportInitialize)this.Root).EndInit();
            ((ISupportInitialize)this.layoutControlItem2).EndInit();
            ((ISupportInitialize)this.emptySpaceItem1).EndInit();
            ((ISupportInitialize)this.layoutControlItem3).EndInit();
            ((ISupportInitialize)this.tbox_MinValue).EndInit();
            ((ISupportInitialize)this.tbox_MaxValue).EndInit();
            base.ResumeLayout(false);
        }
    }
}
