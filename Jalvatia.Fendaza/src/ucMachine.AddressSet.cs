/*
 * Lays out the PLC connection fields, with their bold captions and fixed positions, and the
 * data-setting page with its contact grid, counters, selection buttons and clipboard controls.
 */
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Ookii.Dialogs;
using Jalvatia.PLC;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using static DevExpress.XtraGrid.Views.Grid.GridView;
using Jalvatia.PLC.Collector;
using DevExpress.XtraGrid.Views.Base;

namespace Jalvatia.Fendaza
{
    public partial class ucMachine
    {
        /// <summary>
        /// Wires the combo, button and grid event handlers; the CPU type, station type, timer read
        /// and both timeout editors start disabled.
        /// </summary>
        private void InitializeComponentPart3()
        {
            layoutControlItem1.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem1.Control = this.teIPAddress;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(353, 30);
            this.layoutControlItem1.Text = "Host(IP Address)";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(138, 20);

            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 90);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(353, 340);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);

            layoutControlItem6.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem6.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem6.Control = this.spinPortNo;
            layoutControlItem6.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem6.CustomizationFormText = "PLC Port No.";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(353, 30);
            this.layoutControlItem6.Text = "PLC Port No.";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(138, 20);

            layoutControlItem7.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem7.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem7.Control = this.spinStationNo;
            layoutControlItem7.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem7.CustomizationFormText = "PLC Station No.";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(353, 30);
            this.layoutControlItem7.Text = "PLC Station No.";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(138, 20);

            // cbMaker
            // 
            this.cbMaker.Location = new System.Drawing.Point(182, 3);
            this.cbMaker.Name = "cbMaker";
            this.cbMaker.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cbMaker.Properties.Appearance.Options.UseFont = true;
            this.cbMaker.Properties.AppearanceDropDown.Font =
                new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cbMaker.Properties.AppearanceDropDown.Options.UseFont = true;

            this.cbMaker.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbMaker.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbMaker.Size = new System.Drawing.Size(180, 26);
            this.cbMaker.StyleController = this.layoutControl5;
            this.cbMaker.TabIndex = 4;
            this.cbMaker.SelectedIndexChanged += new System.EventHandler(this.cbMaker_SelectedIndexChanged);

            // 
            // cbConnectType
            // 
            this.cbConnectType.Location = new System.Drawing.Point(182, 33);
            this.cbConnectType.Name = "cbConnectType";
            this.cbConnectType.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cbConnectType.Properties.Appearance.Options.UseFont = true;
            this.cbConnectType.Properties.AppearanceDropDown.Font = new
                System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cbConnectType.Properties.AppearanceDropDown.Options.UseFont = true;

            this.cbConnectType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbConnectType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbConnectType.Size = new System.Drawing.Size(180, 26);
            this.cbConnectType.StyleController = this.layoutControl5;
            this.cbConnectType.TabIndex = 5;
            this.cbConnectType.SelectedIndexChanged += new System.EventHandler(this.cbConnectType_SelectedIndexChanged);

            // 
            // cbCPUType
            // 
            this.cbCPUType.Enabled = false;
            this.cbCPUType.Location = new System.Drawing.Point(182, 63);
            this.cbCPUType.Name = "cbCPUType";
            this.cbCPUType.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cbCPUType.Properties.Appearance.Options.UseFont = true;
            this.cbCPUType.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cbCPUType.Properties.AppearanceDropDown.Options.UseFont = true;

            this.cbCPUType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbCPUType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCPUType.Size = new System.Drawing.Size(180, 26);
            this.cbCPUType.StyleController = this.layoutControl5;
            this.cbCPUType.TabIndex = 5;
            this.cbCPUType.SelectedIndexChanged += new System.EventHandler(this.cbCPUType_SelectedIndexChanged);
            // 
            // cbStationType
            // 
            this.cbStationType.Enabled = false;
            this.cbStationType.Location = new System.Drawing.Point(182, 93);
            this.cbStationType.Name = "cbStationType";
            this.cbStationType.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cbStationType.Properties.Appearance.Options.UseFont = true;
            this.cbStationType.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cbStationType.Properties.AppearanceDropDown.Options.UseFont = true;

            this.cbStationType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbStationType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbStationType.Size = new System.Drawing.Size(180, 26);
            this.cbStationType.StyleController = this.layoutControl5;
            this.cbStationType.TabIndex = 5;

            // 
            // cbTimerRead
            // 
            this.cbTimerRead.Enabled = false;
            this.cbTimerRead.Location = new System.Drawing.Point(182, 123);
            this.cbTimerRead.Name = "cbTimerRead";
            this.cbTimerRead.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cbTimerRead.Properties.Appearance.Options.UseFont = true;
            this.cbTimerRead.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cbTimerRead.Properties.AppearanceDropDown.Options.UseFont = true;

            this.cbTimerRead.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbTimerRead.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbTimerRead.Size = new System.Drawing.Size(180, 26);
            this.cbTimerRead.StyleController = this.layoutControl5;
            this.cbTimerRead.TabIndex = 5;
            // 
            // spinTimeout
            // 
            this.spinTimeout.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spinTimeout.Enabled = false;
            this.spinTimeout.Location = new System.Drawing.Point(182, 153);
            this.spinTimeout.Name = "spinTimeout";
            this.spinTimeout.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif",12F, System.Drawing.FontStyle.Bold);
            this.spinTimeout.Properties.Appearance.Options.UseFont = true;
            this.spinTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinTimeout.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinTimeout.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.spinTimeout.Size = new System.Drawing.Size(180, 26);
            this.spinTimeout.StyleController = this.layoutControl5;
            this.spinTimeout.TabIndex = 5;

            // 
            // spinCPUTimeout
            // 
            this.spinCPUTimeout.EditValue = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.spinCPUTimeout.Enabled = false;
            this.spinCPUTimeout.Location = new System.Drawing.Point(182, 183);
            this.spinCPUTimeout.Name = "spinCPUTimeout";
            this.spinCPUTimeout.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif",12F, System.Drawing.FontStyle.Bold);
            this.spinCPUTimeout.Properties.Appearance.Options.UseFont = true;
            this.spinCPUTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinCPUTimeout.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinCPUTimeout.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.spinCPUTimeout.Size = new System.Drawing.Size(180, 26);
            this.spinCPUTimeout.StyleController = this.layoutControl5;
            this.spinCPUTimeout.TabIndex = 5;

            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup4.GroupBordersVisible = false;

            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { 
                this.layoutControlItem15,
                this.layoutControlItem16, 
                this.layoutControlItem17,
                this.layoutControlItem18, 
                this.layoutControlItem19, 
                this.layoutControlItem20,
                this.layoutControlItem36, 
                this.layoutControlItem5
            });
            this.layoutControlGroup4.Name = "Root";
            this.layoutControlGroup4.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlGroup4.Size = new System.Drawing.Size(365, 677);
            this.layoutControlGroup4.TextVisible = false;

            // 
            // layoutControlItem15
            // 
            layoutControlItem15.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem15.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem15.Control = this.cbMaker;
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem15.Name = "layoutControlItem1";
            this.layoutControlItem15.Size = new System.Drawing.Size(363, 30);
            this.layoutControlItem15.Text = "PLC Maker";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(176, 20);
            // 
            // layoutControlItem16
            // 
            layoutControlItem16.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem16.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem16.Control = this.cbConnectType;
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem16.Name = "layoutControlItem2";
            this.layoutControlItem16.Size = new System.Drawing.Size(363, 30);
            this.layoutControlItem16.Text = "Connect Type";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(176, 20);
            // 
            // layoutControlItem17
            // 
            layoutControlItem17.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem17.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem17.Control = this.cbCPUType;
            layoutControlItem17.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem17.CustomizationFormText = "CPU Type";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem17.Name = "layoutControlItem3";
            this.layoutControlItem17.Size = new System.Drawing.Size(363, 30);
            this.layoutControlItem17.Text = "CPU Type";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(176, 20);
            // 
            // layoutControlItem18
            // 
            layoutControlItem18.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem18.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem18.Control = this.cbStationType;
            layoutControlItem18.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem18.CustomizationFormText = "Station Type";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItem18.Name = "layoutControlItem4";
            this.layoutControlItem18.Size = new System.Drawing.Size(363, 30);
            this.layoutControlItem18.Text = "Station Type";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(176, 20);
            // 
            // layoutControlItem19
            // 
            layoutControlItem19.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem19.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem19.Control = this.cbTimerRead;
            layoutControlItem19.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem19.CustomizationFormText = "Timer Read";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem19.Name = "layoutControlItem5";
            this.layoutControlItem19.Size = new System.Drawing.Size(363, 30);
            this.layoutControlItem19.Text = "Timer Read";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(176, 20);
            // 
            // layoutControlItem20
            // 
            layoutControlItem20.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem20.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem20.Control = this.spinTimeout;
            layoutControlItem20.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem20.CustomizationFormText = "Timeout(ms)";
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 150);
            this.layoutControlItem20.Name = "layoutControlItem6";
            this.layoutControlItem20.Size = new System.Drawing.Size(363, 30);
            this.layoutControlItem20.Text = "Timeout(ms)";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(176, 20);
            // 
            // layoutControlItem36
            // 
            layoutControlItem36.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem36.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem36.Control = this.spinCPUTimeout;
            layoutControlItem36.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem36.CustomizationFormText = "CPU Timeout x250 ms";
            this.layoutControlItem36.Location = new System.Drawing.Point(0, 180);
            this.layoutControlItem36.Name = "layoutControlItem7";
            this.layoutControlItem36.Size = new System.Drawing.Size(363, 30);
            this.layoutControlItem36.Text = "CPU Timeout x250 ms";
            this.layoutControlItem36.TextSize = new System.Drawing.Size(176, 20);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.groupControl1;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 210);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(363, 465);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;

            // 
            // navigationPage3
            // 
            this.navigationPage3.BackgroundPadding = new System.Windows.Forms.Padding(6);
            this.navigationPage3.Caption = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strDataSetting");
            this.navigationPage3.Controls.Add(this.layoutControl6);
            this.navigationPage3.Name = "navigationPage3";
            this.navigationPage3.Size = new System.Drawing.Size(1726, 706);
            // 
            // layoutControl6
            // 
            this.layoutControl6.Controls.Add(this.labelControl3);
            this.layoutControl6.Controls.Add(this.btnPacketCheck);
            this.layoutControl6.Controls.Add(this.layoutControl13);
            this.layoutControl6.Controls.Add(this.layoutControl12);
            this.layoutControl6.Controls.Add(this.layoutControl11);
            this.layoutControl6.Controls.Add(this.layoutControl10);
            this.layoutControl6.Controls.Add(this.radioButton1);
            this.layoutControl6.Controls.Add(this.radioButton2);
            this.layoutControl6.Controls.Add(this.btnClipboardApply);
            this.layoutControl6.Controls.Add(this.memoExEdit);
            this.layoutControl6.Controls.Add(this.btnUnselectPart);
            this.layoutControl6.Controls.Add(this.btnSelectPart);
            this.layoutControl6.Controls.Add(this.btnUnselectAll);
            this.layoutControl6.Controls.Add(this.btnSelectAll);
            this.layoutControl6.Controls.Add(this.gridContact);
            this.layoutControl6.Controls.Add(this.teRelationLevel);
            this.layoutControl6.Controls.Add(this.memoFilterEdit);
            this.layoutControl6.Controls.Add(this.btnFilteringApply);
            this.layoutControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl6.Location = new System.Drawing.Point(0, 0);
            this.layoutControl6.Name = "layoutControl6";
            this.layoutControl6.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1140, 329, 650, 400);
            this.layoutControl6.Root = this.layoutControlGroup5;
            this.layoutControl6.Size = new System.Drawing.Size(1726, 706);
            this.layoutControl6.TabIndex = 3;
            this.layoutControl6.Text = "layoutControl6";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(3, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(381, 20);
            this.labelControl3.StyleController = this.layoutControl6;
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strWarningReduceScanPerformance");

            // 
            // btnPacketCheck
            // 
            this.btnPacketCheck.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnPacketCheck.Appearance.Options.UseFont = true;
            this.btnPacketCheck.Location = new System.Drawing.Point(629, 27);
            this.btnPacketCheck.Name = "btnPacketCheck";
            this.btnPacketCheck.Size = new System.Drawing.Size(102, 22);
            this.btnPacketCheck.StyleController = this.layoutControl6;
            this.btnPacketCheck.TabIndex = 5;
            this.btnPacketCheck.Text = "Check";
            this.btnPacketCheck.Click += new System.EventHandler(this.btnPacketCheck_Click);

            // 
            // layoutControl13
            // 
            this.layoutControl13.Controls.Add(this.labelMaxDataSize);
            this.layoutControl13.Controls.Add(this.teDataSize);
            this.layoutControl13.Location = new System.Drawing.Point(457, 27);
            this.layoutControl13.Name = "layoutControl13";
            this.layoutControl13.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(793, 0, 650, 400);
            this.layoutControl13.Root = this.layoutControlGroup12;
            this.layoutControl13.Size = new System.Drawing.Size(168, 25);
            this.layoutControl13.TabIndex = 4;
            this.layoutControl13.Text = "layoutControl13";

            // 
            // labelMaxDataSize
            // 
            this.labelMaxDataSize.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.labelMaxDataSize.Appearance.Options.UseFont = true;
            this.labelMaxDataSize.Location = new System.Drawing.Point(101, 4);
            this.labelMaxDataSize.Name = "labelMaxDataSize";
            this.labelMaxDataSize.Size = new System.Drawing.Size(65, 15);
            this.labelMaxDataSize.StyleController = this.layoutControl13;
            this.labelMaxDataSize.TabIndex = 5;
            this.labelMaxDataSize.Text = "/512(words)";
            // 
            // teDataSize
            // 
            this.teDataSize.Location = new System.Drawing.Point(37, 2);
            this.teDataSize.Name = "teDataSize";
            this.teDataSize.Properties.ReadOnly = true;
            this.teDataSize.Size = new System.Drawing.Size(60, 20);
            this.teDataSize.StyleController = this.layoutControl13;
            this.teDataSize.TabIndex = 4;
            // 
            // layoutControlGroup12
            // 
            this.layoutControlGroup12.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup12.GroupBordersVisible = false;
            this.layoutControlGroup12.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem61,
            this.layoutControlItem62});
            this.layoutControlGroup12.Name = "Root";
            this.layoutControlGroup12.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup12.Size = new System.Drawing.Size(168, 25);
            this.layoutControlGroup12.TextVisible = false;
            // 
            // layoutControlItem61
            // 
            this.layoutControlItem61.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.layoutControlItem61.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem61.Control = this.teDataSize;
            this.layoutControlItem61.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem61.Name = "layoutControlItem61";
            this.layoutControlItem61.Size = new System.Drawing.Size(99, 25);
            this.layoutControlItem61.Text = "Data :";
            this.layoutControlItem61.TextSize = new System.Drawing.Size(32, 15);
            // 
            // layoutControlItem62
            // 
            this.layoutControlItem62.Control = this.labelMaxDataSize;
            this.layoutControlItem62.Location = new System.Drawing.Point(99, 2);
            this.layoutControlItem62.Name = "layoutControlItem62";
            this.layoutControlItem62.Size = new System.Drawing.Size(69, 25);
            this.layoutControlItem62.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem62.TextVisible = false;
            // 
            // layoutControl12
            // 
            this.layoutControl12.Controls.Add(this.labelMaxBlockCount);
            this.layoutControl12.Controls.Add(this.teBlockCount);
            this.layoutControl12.Location = new System.Drawing.Point(310, 27);
            this.layoutControl12.Name = "layoutControl12";
            this.layoutControl12.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(621, 0, 650, 400);
            this.layoutControl12.Root = this.layoutControlGroup11;
            this.layoutControl12.Size = new System.Drawing.Size(143, 25);
            this.layoutControl12.TabIndex = 3;
            this.layoutControl12.Text = "layoutControl12";
            // 
            // labelMaxBlockCount
            // 
            this.labelMaxBlockCount.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.labelMaxBlockCount.Appearance.Options.UseFont = true;
            this.labelMaxBlockCount.Location = new System.Drawing.Point(104, 4);
            this.labelMaxBlockCount.Name = "labelMaxBlockCount";
            this.labelMaxBlockCount.Size = new System.Drawing.Size(37, 15);
            this.labelMaxBlockCount.StyleController = this.layoutControl12;
            this.labelMaxBlockCount.TabIndex = 5;
            this.labelMaxBlockCount.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("str64Point");
            // 
            // teBlockCount
            // 
            this.teBlockCount.Location = new System.Drawing.Point(41, 2);
            this.teBlockCount.Name = "teBlockCount";
            this.teBlockCount.Properties.ReadOnly = true;
            this.teBlockCount.Size = new System.Drawing.Size(59, 20);
            this.teBlockCount.StyleController = this.layoutControl12;
            this.teBlockCount.TabIndex = 4;
            // 
            // layoutControlGroup11
            // 
            this.layoutControlGroup11.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup11.GroupBordersVisible = false;
            this.layoutControlGroup11.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem58,
            this.layoutControlItem59});
            this.layoutControlGroup11.Name = "Root";
            this.layoutControlGroup11.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup11.Size = new System.Drawing.Size(143, 25);
            this.layoutControlGroup11.TextVisible = false;
            // 
            // layoutControlItem58
            // 
            this.layoutControlItem58.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.layoutControlItem58.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem58.Control = this.teBlockCount;
            this.layoutControlItem58.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem58.Name = "layoutControlItem58";
            this.layoutControlItem58.Size = new System.Drawing.Size(102, 25);
            this.layoutControlItem58.Text = "Block :";
            this.layoutControlItem58.TextSize = new System.Drawing.Size(36, 15);
            // 
            // layoutControlItem59
            // 
            this.layoutControlItem59.Control = this.labelMaxBlockCount;
            this.layoutControlItem59.Location = new System.Drawing.Point(102, 2);
            this.layoutControlItem59.Name = "layoutControlItem59";
            this.layoutControlItem59.Size = new System.Drawing.Size(41, 25);
            this.layoutControlItem59.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem59.TextVisible = false;
            // 
            // layoutControl11
            // 
            this.layoutControl11.Controls.Add(this.labelControl2);
            this.layoutControl11.Controls.Add(this.tePacketCount);
            this.layoutControl11.Location = new System.Drawing.Point(168, 27);
            this.layoutControl11.Name = "layoutControl11";
            this.layoutControl11.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(474, 0, 650, 400);
            this.layoutControl11.Root = this.layoutControlGroup10;
            this.layoutControl11.Size = new System.Drawing.Size(138, 25);
            this.layoutControl11.TabIndex = 2;
            this.layoutControl11.Text = "layoutControl11";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(106, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(30, 15);
            this.labelControl2.StyleController = this.layoutControl11;
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("str1Point");
            // 
            // tePacketCount
            // 
            this.tePacketCount.Location = new System.Drawing.Point(48, 2);
            this.tePacketCount.Name = "tePacketCount";
            this.tePacketCount.Properties.ReadOnly = true;
            this.tePacketCount.Size = new System.Drawing.Size(54, 20);
            this.tePacketCount.StyleController = this.layoutControl11;
            this.tePacketCount.TabIndex = 4;
            // 
            // layoutControlGroup10
            // 
            this.layoutControlGroup10.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup10.GroupBordersVisible = false;
            this.layoutControlGroup10.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem55,
            this.layoutControlItem56});
            this.layoutControlGroup10.Name = "Root";
            this.layoutControlGroup10.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup10.Size = new System.Drawing.Size(138, 25);
            this.layoutControlGroup10.TextVisible = false;
            // 
            // layoutControlItem55
            // 
            this.layoutControlItem55.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.layoutControlItem55.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem55.Control = this.tePacketCount;
            this.layoutControlItem55.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem55.Name = "layoutControlItem55";
            this.layoutControlItem55.Size = new System.Drawing.Size(104, 25);
            this.layoutControlItem55.Text = "Packet :";
            this.layoutControlItem55.TextSize = new System.Drawing.Size(43, 15);
            // 
            // layoutControlItem56
            // 
            this.layoutControlItem56.Control = this.labelControl2;
            this.layoutControlItem56.Location = new System.Drawing.Point(104, 2);
            this.layoutControlItem56.Name = "layoutControlItem56";
            this.layoutControlItem56.Size = new System.Drawing.Size(34, 25);
            this.layoutControlItem56.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem56.TextVisible = false;
            // 
            // layoutControl10
            // 
            this.layoutControl10.Controls.Add(this.labelControl1);
            this.layoutControl10.Controls.Add(this.teCountSelContact);
            this.layoutControl10.Location = new System.Drawing.Point(3, 27);
            this.layoutControl10.Name = "layoutControl10";
            this.layoutControl10.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(332, 0, 650, 400);
            this.layoutControl10.Root = this.layoutControlGroup9;
            this.layoutControl10.Size = new System.Drawing.Size(161, 25);
            this.layoutControl10.TabIndex = 0;
            this.layoutControl10.Text = "layoutControl10";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(139, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(20, 15);
            this.labelControl1.StyleController = this.layoutControl10;
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strNumberof");
            // 
            // teCountSelContact
            // 
            this.teCountSelContact.Location = new System.Drawing.Point(80, 2);
            this.teCountSelContact.Name = "teCountSelContact";
            this.teCountSelContact.Properties.ReadOnly = true;
            this.teCountSelContact.Size = new System.Drawing.Size(55, 20);
            this.teCountSelContact.StyleController = this.layoutControl10;
            this.teCountSelContact.TabIndex = 4;
            // 
            // layoutControlGroup9
            // 
            this.layoutControlGroup9.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup9.GroupBordersVisible = false;
            this.layoutControlGroup9.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10,
            this.layoutControlItem53});
            this.layoutControlGroup9.Name = "Root";
            this.layoutControlGroup9.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup9.Size = new System.Drawing.Size(161, 25);
            this.layoutControlGroup9.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.layoutControlItem10.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem10.Control = this.teCountSelContact;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(137, 25);
            this.layoutControlItem10.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strSelectContacts");
            this.layoutControlItem10.TextSize = new System.Drawing.Size(75, 15);
            // 
            // layoutControlItem53
            // 
            this.layoutControlItem53.Control = this.labelControl1;
            this.layoutControlItem53.Location = new System.Drawing.Point(137, 2);
            this.layoutControlItem53.Name = "layoutControlItem53";
            this.layoutControlItem53.Size = new System.Drawing.Size(24, 25);
            this.layoutControlItem53.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem53.TextVisible = false;
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new System.Drawing.Point(1545, 27);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(67, 25);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.Text = "Replace";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(1471, 27);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(70, 25);
            this.radioButton2.TabIndex = 6;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Append";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // btnClipboardApply
            // 
            this.btnClipboardApply.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnClipboardApply.Appearance.Options.UseFont = true;
            this.btnClipboardApply.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClipboardApply.AppearanceDisabled.Options.UseFont = true;
            this.btnClipboardApply.Location = new System.Drawing.Point(1471, 56);
            this.btnClipboardApply.Name = "btnClipboardApply";
            this.btnClipboardApply.Size = new System.Drawing.Size(252, 22);
            this.btnClipboardApply.StyleController = this.layoutControl6;
            this.btnClipboardApply.TabIndex = 15;
            this.btnClipboardApply.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strApplyClipboard");
            this.btnClipboardApply.Click += new System.EventHandler(this.btnClipboardApply_Click);
            // 
            // memoExEdit
            // 
            this.memoExEdit.EditValue = "";
            this.memoExEdit.Location = new System.Drawing.Point(1297, 56);
            this.memoExEdit.Name = "memoExEdit";
            this.memoExEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.memoExEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memoExEdit.Size = new System.Drawing.Size(170, 20);
            this.memoExEdit.StyleController = this.layoutControl6;
            this.memoExEdit.TabIndex = 14;
            // 
            // btnUnselectPart
            // 
            this.btnUnselectPart.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnUnselectPart.Appearance.Options.UseFont = true;
            this.btnUnselectPart.Location = new System.Drawing.Point(328, 56);
            this.btnUnselectPart.Name = "btnUnselectPart";
            this.btnUnselectPart.Size = new System.Drawing.Size(100, 22);
            this.btnUnselectPart.StyleController = this.layoutControl6;
            this.btnUnselectPart.TabIndex = 11;
            this.btnUnselectPart.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strUnSelect");
            this.btnUnselectPart.Click += new System.EventHandler(this.btnUnselectPart_Click);
            // 
            // btnSelectPart
            // 
            this.btnSelectPart.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnSelectPart.Appearance.Options.UseFont = true;
            this.btnSelectPart.Location = new System.Drawing.Point(225, 56);
            this.btnSelectPart.Name = "btnSelectPart";
            this.btnSelectPart.Size = new System.Drawing.Size(89, 22);
            this.btnSelectPart.StyleController = this.layoutControl6;
            this.btnSelectPart.TabIndex = 10;
            this.btnSelectPart.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strAddSelect");
            this.btnSelectPart.Click += new System.EventHandler(this.btnSelectPart_Click);
            // 
            // btnUnselectAll
            // 
            this.btnUnselectAll.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnUnselectAll.Appearance.Options.UseFont = true;
            this.btnUnselectAll.Location = new System.Drawing.Point(120, 56);
            this.btnUnselectAll.Name = "btnUnselectAll";
            this.btnUnselectAll.Size = new System.Drawing.Size(91, 22);
            this.btnUnselectAll.StyleController = this.layoutControl6;
            this.btnUnselectAll.TabIndex = 9;
            this.btnUnselectAll.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strUnSelectAll");
            this.btnUnselectAll.Click += new System.EventHandler(this.btnUnselectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnSelectAll.Appearance.Options.UseFont = true;
            this.btnSelectAll.Location = new System.Drawing.Point(3, 56);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(103, 22);
            this.btnSelectAll.StyleController = this.layoutControl6;
            this.btnSelectAll.TabIndex = 8;
            this.btnSelectAll.Text = Jalvatia.Utils.LanguageUtil.GetStringLanguage("strSelectAll");
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);

            this.gridContact.Location = new System.Drawing.Point(3, 82);
            this.gridContact.MainView = this.gridViewContact;
            this.gridContact.Name = "gridContact";
            this.gridContact.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridContact.Size = new System.Drawing.Size(1720, 621);
            this.gridContact.TabIndex = 16;
            this.gridContact.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContact});
            this.gridContact.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridContact_MouseDoubleClick);
            this.gridContact.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridContact_MouseDown);
            // 
            // gridViewContact
            // 
            this.gridViewContact.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.gridViewContact.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewContact.GridControl = this.gridContact;
            this.gridViewContact.IndicatorWidth = 70;
            this.gridViewContact.Name = "gridViewContact";
            this.gridViewContact.OptionsDetail.AllowZoomDetail = false;
            this.gridViewContact.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewContact.OptionsDetail.ShowDetailTabs = false;
            this.gridViewContact.OptionsDetail.SmartDetailExpand = false;
            this.gridViewContact.OptionsSelection.MultiSelect = true;
            this.gridViewContact.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewContact.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridViewContact.OptionsView.ShowAutoFilterRow = true;
            this.gridViewContact.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewContact.OptionsView.ShowGroupPanel = false;
            this.gridViewContact.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(this.gridViewContact_CustomDrawRowIndicator);
            this.gridViewContact.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewContact_SelectionChanged);
            this.gridViewContact.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewContact_ShowingEditor);
            this.gridViewContact.HiddenEditor += new System.EventHandler(this.gridViewContact_HiddenEditor);
            this.gridViewContact.ShownEditor += new System.EventHandler(this.gridViewContact_ShownEditor);
            this.gridViewContact.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewContact_KeyDown);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "gridColumn1";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // teRelationLevel
            // 
            this.teRelationLevel.EditValue = "0";
            this.teRelationLevel.Location = new System.Drawing.Point(1673, 27);
        }
    }
}
