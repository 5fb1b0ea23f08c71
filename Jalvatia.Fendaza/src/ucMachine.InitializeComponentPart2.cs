/*
 * Styles, places and captions the machine and project fields, builds their layout groups,
 * assembles the navigation pages and connection panel, and wires the button click handlers.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using Ookii.Dialogs.WinForms;
using Jalvatia.Common;
using Jalvatia.PLC.Collector;
using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    public partial class ucMachine : ucBase, Jalvatia.Common.IResponseCommTest
    {
        /// <summary>
        /// Captions come from LanguageUtil at run time, and the IP address mask only accepts four
        /// dotted octets with a first octet of 1–255.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucMachine));

            #region Setting Components

            navigationPane1.AppearanceButton.Normal.Options.UseFont = true;
            navigationPane1.AppearanceButton.Normal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            navigationPane1.AppearanceButton.Hovered.Options.UseFont = true;
            navigationPane1.AppearanceButton.Hovered.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            navigationPane1.AppearanceButton.Pressed.Options.UseFont = true;
            navigationPane1.AppearanceButton.Pressed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));

            layoutControlItem74.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem74.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem74.Control = teDBPW;
            layoutControlItem74.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem74.CustomizationFormText = "프로젝트 이름 :";
            layoutControlItem74.Location = new System.Drawing.Point(246, 90);
            layoutControlItem74.Name = "layoutControlItem15";
            layoutControlItem74.Size = new System.Drawing.Size(498, 30);
            layoutControlItem74.Text = "Password :";
            layoutControlItem74.TextSize = new System.Drawing.Size(87, 20);

            teMachineFactory.Location = new System.Drawing.Point(121, 63);
            teMachineFactory.Name = "teMachineFactory";
            teMachineFactory.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            teMachineFactory.Properties.Appearance.Options.UseFont = true;
            teMachineFactory.Size = new System.Drawing.Size(632, 26);
            teMachineFactory.StyleController = this.layoutControl3;
            teMachineFactory.TabIndex = 4;

            teMachineName.Location = new System.Drawing.Point(121, 3);
            teMachineName.Name = "teMachineName";
            teMachineName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            teMachineName.Properties.Appearance.Options.UseFont = true;
            teMachineName.Properties.ValidateOnEnterKey = true;
            teMachineName.Size = new System.Drawing.Size(632, 26);
            teMachineName.StyleController = this.layoutControl3;
            teMachineName.TabIndex = 5;

            teMachineGroup.Location = new System.Drawing.Point(121, 93);
            teMachineGroup.Name = "teMachineGroup";
            teMachineGroup.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            teMachineGroup.Properties.Appearance.Options.UseFont = true;
            teMachineGroup.Size = new System.Drawing.Size(632, 26);
            teMachineGroup.StyleController = this.layoutControl3;
            teMachineGroup.TabIndex = 4;

            teMachineLine.Location = new System.Drawing.Point(121, 123);
            teMachineLine.Name = "teMachineLine";
            teMachineLine.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            teMachineLine.Properties.Appearance.Options.UseFont = true;
            teMachineLine.Size = new System.Drawing.Size(632, 26);
            teMachineLine.StyleController = this.layoutControl3;
            teMachineLine.TabIndex = 4;

            teMachinePathComment.Location = new System.Drawing.Point(121, 183);
            teMachinePathComment.Name = "teMachinePathComment";
            teMachinePathComment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            teMachinePathComment.Properties.Appearance.Options.UseFont = true;
            teMachinePathComment.Properties.ReadOnly = true;
            teMachinePathComment.Size = new System.Drawing.Size(632, 26);
            teMachinePathComment.StyleController = this.layoutControl3;
            teMachinePathComment.TabIndex = 4;

            teMachinePathIL.Location = new System.Drawing.Point(121, 213);
            teMachinePathIL.Name = "teMachinePathIL";
            teMachinePathIL.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            teMachinePathIL.Properties.Appearance.Options.UseFont = true;
            teMachinePathIL.Properties.ReadOnly = true;
            teMachinePathIL.Size = new System.Drawing.Size(632, 26);
            teMachinePathIL.StyleController = this.layoutControl3;
            teMachinePathIL.TabIndex = 4;

            teMachinePathLog.Location = new System.Drawing.Point(121, 243);
            teMachinePathLog.Name = "teMachinePathLog";
            teMachinePathLog.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            teMachinePathLog.Properties.Appearance.Options.UseFont = true;
            teMachinePathLog.Properties.ReadOnly = true;
            teMachinePathLog.Size = new System.Drawing.Size(632, 26);
            teMachinePathLog.StyleController = this.layoutControl3;
            teMachinePathLog.TabIndex = 4;

            teMachineLogSaveCycle.EditValue = "60";
            teMachineLogSaveCycle.Location = new System.Drawing.Point(121, 273);
            teMachineLogSaveCycle.Name = "teMachineLogSaveCycle";
            teMachineLogSaveCycle.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            teMachineLogSaveCycle.Properties.Appearance.Options.UseFont = true;
            teMachineLogSaveCycle.Size = new System.Drawing.Size(632, 26);
            teMachineLogSaveCycle.StyleController = this.layoutControl3;
            teMachineLogSaveCycle.TabIndex = 4;

            cbMachineLevel.Location = new System.Drawing.Point(121, 33);
            cbMachineLevel.Name = "cbMachineLevel";
            cbMachineLevel.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            cbMachineLevel.Properties.Appearance.Options.UseFont = true;
            cbMachineLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbMachineLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbMachineLevel.Size = new System.Drawing.Size(632, 26);
            cbMachineLevel.StyleController = this.layoutControl3;
            cbMachineLevel.TabIndex = 4;

            searchLogicPath.Location = new System.Drawing.Point(121, 153);
            searchLogicPath.Name = "searchLogicPath";
            searchLogicPath.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            searchLogicPath.Properties.Appearance.Options.UseFont = true;
            searchLogicPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
            searchLogicPath.Properties.ReadOnly = true;
            searchLogicPath.Size = new System.Drawing.Size(632, 26);
            searchLogicPath.StyleController = this.layoutControl3;
            searchLogicPath.TabIndex = 5;
            searchLogicPath.Click += new System.EventHandler(this.searchLogicPath_Click);

            layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup2.GroupBordersVisible = false;
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.layoutControlItem24,
            this.layoutControlItem25,
            this.layoutControlItem26,
            this.layoutControlItem35,
            this.layoutControlItem28,
            this.layoutControlItem29,
            this.layoutControlItem30,
            this.layoutControlItem32,
            this.emptySpaceItem8,
            this.layoutControlItem75});
            layoutControlGroup2.Name = "Root";
            layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            layoutControlGroup2.Size = new System.Drawing.Size(756, 518);
            layoutControlGroup2.TextVisible = false;

            layoutControlItem22.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            layoutControlItem22.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem22.Control = this.teMachineName;
            layoutControlItem22.Location = new System.Drawing.Point(0, 0);
            layoutControlItem22.Name = "layoutControlItem3";
            layoutControlItem22.Size = new System.Drawing.Size(754, 30);
            layoutControlItem22.Text = LanguageUtil.GetStringLanguage("strMachineName");
            layoutControlItem22.TextSize = new System.Drawing.Size(115, 20);

            layoutControlItem23.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem23.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem23.Control = this.teMachineFactory;
            layoutControlItem23.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem23.CustomizationFormText = "프로젝트 이름 :";
            layoutControlItem23.Location = new System.Drawing.Point(0, 60);
            layoutControlItem23.Name = "layoutControlItem5";
            layoutControlItem23.Size = new System.Drawing.Size(754, 30);
            layoutControlItem23.Text = LanguageUtil.GetStringLanguage("strFactoryName");
            layoutControlItem23.TextSize = new System.Drawing.Size(115, 20);

            layoutControlItem24.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem24.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem24.Control = this.teMachinePathComment;
            layoutControlItem24.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem24.CustomizationFormText = "프로젝트 이름 :";
            layoutControlItem24.Location = new System.Drawing.Point(0, 180);
            layoutControlItem24.Name = "layoutControlItem12";
            layoutControlItem24.Size = new System.Drawing.Size(754, 30);
            layoutControlItem24.Text = LanguageUtil.GetStringLanguage("strCommentPath");
            layoutControlItem24.TextSize = new System.Drawing.Size(115, 20);

            layoutControlItem25.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem25.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem25.Control = this.teMachinePathIL;
            layoutControlItem25.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem25.CustomizationFormText = "프로젝트 이름 :";
            layoutControlItem25.Location = new System.Drawing.Point(0, 210);
            layoutControlItem25.Name = "layoutControlItem13";
            layoutControlItem25.Size = new System.Drawing.Size(754, 30);
            layoutControlItem25.Text = LanguageUtil.GetStringLanguage("strILPath");
            layoutControlItem25.TextSize = new System.Drawing.Size(115, 20);

            layoutControlItem26.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem26.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem26.Control = this.teMachinePathLog;
            layoutControlItem26.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem26.CustomizationFormText = "프로젝트 이름 :";
            layoutControlItem26.Location = new System.Drawing.Point(0, 240);
            layoutControlItem26.Name = "layoutControlItem14";
            layoutControlItem26.Size = new System.Drawing.Size(754, 30);
            layoutControlItem26.Text = LanguageUtil.GetStringLanguage("strLogPath");
            layoutControlItem26.TextSize = new System.Drawing.Size(115, 20);

            layoutControlItem35.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem35.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem35.Control = this.searchLogicPath;
            layoutControlItem35.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem35.CustomizationFormText = "프로젝트 경로 :";
            layoutControlItem35.Location = new System.Drawing.Point(0, 150);
            layoutControlItem35.Name = "layoutControlItem20";
            layoutControlItem35.Size = new System.Drawing.Size(754, 30);
            layoutControlItem35.Text = LanguageUtil.GetStringLanguage("strLogicPath");
            layoutControlItem35.TextSize = new System.Drawing.Size(115, 20);

            layoutControlItem28.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem28.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem28.Control = this.cbMachineLevel;
            layoutControlItem28.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem28.CustomizationFormText = "프로젝트 이름 :";
            layoutControlItem28.Location = new System.Drawing.Point(0, 30);
            layoutControlItem28.Name = "layoutControlItem4";
            layoutControlItem28.Size = new System.Drawing.Size(754, 30);
            layoutControlItem28.Text = LanguageUtil.GetStringLanguage("strMachineLevel");
            layoutControlItem28.TextSize = new System.Drawing.Size(115, 20);

            layoutControlItem29.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem29.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem29.Control = this.teMachineGroup;
            layoutControlItem29.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem29.CustomizationFormText = "프로젝트 이름 :";
            layoutControlItem29.Location = new System.Drawing.Point(0, 90);
            layoutControlItem29.Name = "layoutControlItem9";
            layoutControlItem29.Size = new System.Drawing.Size(754, 30);
            layoutControlItem29.Text = LanguageUtil.GetStringLanguage("strGroupName");
            layoutControlItem29.TextSize = new System.Drawing.Size(115, 20);

            layoutControlItem30.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem30.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem30.Control = this.teMachineLine;
            layoutControlItem30.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem30.CustomizationFormText = "프로젝트 이름 :";
            layoutControlItem30.Location = new System.Drawing.Point(0, 120);
            layoutControlItem30.Name = "layoutControlItem10";
            layoutControlItem30.Size = new System.Drawing.Size(754, 30);
            layoutControlItem30.Text = LanguageUtil.GetStringLanguage("strLineName");
            layoutControlItem30.TextSize = new System.Drawing.Size(115, 20);

            layoutControlItem32.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem32.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem32.Control = this.teMachineLogSaveCycle;
            layoutControlItem32.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem32.CustomizationFormText = "프로젝트 이름 :";
            layoutControlItem32.Location = new System.Drawing.Point(0, 270);
            layoutControlItem32.Name = "layoutControlItem15";
            layoutControlItem32.Size = new System.Drawing.Size(754, 30);
            layoutControlItem32.Text = LanguageUtil.GetStringLanguage("strSaveInterval");
            layoutControlItem32.TextSize = new System.Drawing.Size(115, 20);

            emptySpaceItem8.AllowHotTrack = false;
            emptySpaceItem8.Location = new System.Drawing.Point(0, 300);
            emptySpaceItem8.Name = "emptySpaceItem8";
            emptySpaceItem8.Size = new System.Drawing.Size(754, 12);
            emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);

            layoutControlItem75.Control = this.groupControl5;
            layoutControlItem75.Location = new System.Drawing.Point(0, 312);
            layoutControlItem75.Name = "layoutControlItem75";
            layoutControlItem75.Size = new System.Drawing.Size(754, 204);
            layoutControlItem75.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem75.TextVisible = false;

            teProjectName.Location = new System.Drawing.Point(93, 3);
            teProjectName.Name = "teProjectName";
            teProjectName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            teProjectName.Properties.Appearance.Options.UseFont = true;
            teProjectName.Properties.ReadOnly = true;
            teProjectName.Size = new System.Drawing.Size(670, 26);
            teProjectName.StyleController = this.layoutControl4;
            teProjectName.TabIndex = 4;

            teUserName.Location = new System.Drawing.Point(93, 63);
            teUserName.Name = "teUserName";
            teUserName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            teUserName.Properties.Appearance.Options.UseFont = true;
            teUserName.Properties.ReadOnly = true;
            teUserName.Size = new System.Drawing.Size(670, 26);
            teUserName.StyleController = this.layoutControl4;
            teUserName.TabIndex = 4;

            teComment.Location = new System.Drawing.Point(93, 93);
            teComment.Name = "teComment";
            teComment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            teComment.Properties.Appearance.Options.UseFont = true;
            teComment.Properties.ReadOnly = true;
            teComment.Size = new System.Drawing.Size(670, 26);
            teComment.StyleController = this.layoutControl4;
            teComment.TabIndex = 4;

            teProjectPath.Location = new System.Drawing.Point(93, 33);
            teProjectPath.Name = "teProjectPath";
            teProjectPath.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            teProjectPath.Properties.Appearance.Options.UseFont = true;
            teProjectPath.Properties.ReadOnly = true;
            teProjectPath.Properties.ValidateOnEnterKey = true;
            teProjectPath.Size = new System.Drawing.Size(670, 26);
            teProjectPath.StyleController = this.layoutControl4;
            teProjectPath.TabIndex = 5;

            layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup3.GroupBordersVisible = false;
            layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem37,
            layoutControlItem38,
            layoutControlItem39,
            layoutControlItem40,
            layoutControlItem12});
            layoutControlGroup3.Name = "Root";
            layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            layoutControlGroup3.Size = new System.Drawing.Size(766, 673);
            layoutControlGroup3.TextVisible = false;

            layoutControlItem37.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            layoutControlItem37.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem37.Control = this.teProjectName;
            layoutControlItem37.Location = new System.Drawing.Point(0, 0);
            layoutControlItem37.Name = "layoutControlItem1";
            layoutControlItem37.Size = new System.Drawing.Size(764, 30);
            layoutControlItem37.Text = LanguageUtil.GetStringLanguage("lcProjectName");
            layoutControlItem37.TextSize = new System.Drawing.Size(87, 20);

            layoutControlItem38.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            layoutControlItem38.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem38.Control = this.teProjectPath;
            layoutControlItem38.Location = new System.Drawing.Point(0, 30);
            layoutControlItem38.Name = "layoutControlItem3";
            layoutControlItem38.Size = new System.Drawing.Size(764, 30);
            layoutControlItem38.Text = LanguageUtil.GetStringLanguage("lbProjectPath");
            layoutControlItem38.TextSize = new System.Drawing.Size(87, 20);

            layoutControlItem39.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem39.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem39.Control = this.teUserName;
            layoutControlItem39.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem39.CustomizationFormText = "프로젝트 이름 :";
            layoutControlItem39.Location = new System.Drawing.Point(0, 60);
            layoutControlItem39.Name = "layoutControlItem4";
            layoutControlItem39.Size = new System.Drawing.Size(764, 30);
            layoutControlItem39.Text = LanguageUtil.GetStringLanguage("lbUserName");
            layoutControlItem39.TextSize = new System.Drawing.Size(87, 20);

            layoutControlItem40.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            layoutControlItem40.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem40.Control = this.teComment;
            layoutControlItem40.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem40.CustomizationFormText = "프로젝트 이름 :";
            layoutControlItem40.Location = new System.Drawing.Point(0, 90);
            layoutControlItem40.Name = "layoutControlItem5";
            layoutControlItem40.Size = new System.Drawing.Size(764, 30);
            layoutControlItem40.Text = LanguageUtil.GetStringLanguage("lbComment");
            layoutControlItem40.TextSize = new System.Drawing.Size(87, 20);

            layoutControlItem12.Control = this.groupControl3;
            layoutControlItem12.Location = new System.Drawing.Point(0, 120);
            layoutControlItem12.Name = "layoutControlItem12";
            layoutControlItem12.Size = new System.Drawing.Size(764, 551);
            layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem12.TextVisible = false;

            #endregion

            #region Detail Setting

            navigationPane1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            navigationPane1.Appearance.Options.UseFont = true;
            navigationPane1.Controls.Add(this.navigationPage1);
            navigationPane1.Controls.Add(this.navigationPage2);
            navigationPane1.Controls.Add(this.navigationPage3);
            navigationPane1.Controls.Add(this.navigationPage4);
            navigationPane1.Controls.Add(this.navigationPage6);
            navigationPane1.Controls.Add(this.navigationPage5);
            navigationPane1.Dock = System.Windows.Forms.DockStyle.Fill;
            navigationPane1.Location = new System.Drawing.Point(0, 0);
            navigationPane1.Name = "navigationPane1";
            navigationPane1.PageProperties.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            navigationPane1.PageProperties.AppearanceCaption.Options.UseFont = true;
            navigationPane1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.navigationPage1,
            this.navigationPage2,
            this.navigationPage3,
            this.navigationPage4,
            this.navigationPage5,
            this.navigationPage6});
            navigationPane1.RegularSize = new System.Drawing.Size(1854, 746);
            navigationPane1.SelectedPage = this.navigationPage1;
            navigationPane1.Size = new System.Drawing.Size(1854, 746);
            navigationPane1.TabIndex = 4;
            navigationPane1.Text = LanguageUtil.GetStringLanguage("strDefaultSettings");

            this.navigationPage1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.navigationPage1.Appearance.Options.UseFont = true;
            this.navigationPage1.BackgroundPadding = new System.Windows.Forms.Padding(6);
            this.navigationPage1.Caption = LanguageUtil.GetStringLanguage("strDefaultSettings");
            this.navigationPage1.Controls.Add(this.layoutControl7);
            this.navigationPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.navigationPage1.Name = "navigationPage1";
            this.navigationPage1.Properties.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.navigationPage1.Properties.AppearanceCaption.Options.UseFont = true;
            this.navigationPage1.Size = new System.Drawing.Size(1726, 706);

            layoutControl7.Controls.Add(this.groupControl4);
            layoutControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl7.Location = new System.Drawing.Point(0, 0);
            layoutControl7.Name = "layoutControl7";
            layoutControl7.Root = this.layoutControlGroup6;
            layoutControl7.Size = new System.Drawing.Size(1726, 706);
            layoutControl7.TabIndex = 6;
            layoutControl7.Text = "layoutControl7";

            layoutControlGroup6.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup6.GroupBordersVisible = false;
            layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11,
            this.emptySpaceItem3});
            layoutControlGroup6.Name = "layoutControlGroup6";
            layoutControlGroup6.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup6.Size = new System.Drawing.Size(1726, 706);
            layoutControlGroup6.TextVisible = false;

            layoutControlItem11.Control = this.groupControl4;
            layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Size = new System.Drawing.Size(774, 706);
            layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem11.TextVisible = false;

            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new System.Drawing.Point(774, 0);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            emptySpaceItem3.Size = new System.Drawing.Size(952, 706);
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);

            this.navigationPage2.BackgroundPadding = new System.Windows.Forms.Padding(6);
            this.navigationPage2.Caption = LanguageUtil.GetStringLanguage("bbiConfigConnect");
            this.navigationPage2.Controls.Add(this.layoutControl2);
            this.navigationPage2.Controls.Add(this.groupControl2);
            this.navigationPage2.Name = "navigationPage2";
            this.navigationPage2.Properties.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.navigationPage2.Properties.AppearanceCaption.Options.UseFont = true;
            this.navigationPage2.Size = new System.Drawing.Size(1726, 706);

            layoutControl2.Controls.Add(this.listBoxControl1);
            layoutControl2.Controls.Add(this.btnStop);
            layoutControl2.Controls.Add(this.btnConnect);
            layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl2.Location = new System.Drawing.Point(369, 0);
            layoutControl2.Name = "layoutControl2";
            layoutControl2.Root = this.Root;
            layoutControl2.Size = new System.Drawing.Size(1357, 706);
            layoutControl2.TabIndex = 12;
            layoutControl2.Text = "layoutControl2";

            listBoxControl1.Location = new System.Drawing.Point(12, 52);
            listBoxControl1.Name = "listBoxControl1";
            listBoxControl1.Size = new System.Drawing.Size(1333, 321);
            listBoxControl1.StyleController = this.layoutControl2;
            listBoxControl1.TabIndex = 6;

            btnStop.Enabled = false;
            btnStop.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            btnStop.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnStop.ImageOptions.SvgImage")));
            btnStop.Location = new System.Drawing.Point(828, 12);
            btnStop.Name = "btnStop";
            btnStop.Size = new System.Drawing.Size(259, 36);
            btnStop.StyleController = this.layoutControl2;
            btnStop.TabIndex = 5;
            btnStop.Click += new System.EventHandler(this.btnStop_Click);

            btnConnect.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            btnConnect.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnConnect.ImageOptions.SvgImage")));
            btnConnect.Location = new System.Drawing.Point(239, 12);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new System.Drawing.Size(271, 36);
            btnConnect.StyleController = this.layoutControl2;
            btnConnect.TabIndex = 4;
            btnConnect.Click += new System.EventHandler(this.btnConnect_Click);

            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem2,
            emptySpaceItem2,
            layoutControlItem3,
            emptySpaceItem4,
            emptySpaceItem5,
            emptySpaceItem6,
            layoutControlItem4});
            Root.Name = "Root";
            Root.Size = new System.Drawing.Size(1357, 706);
            Root.TextVisible = false;

            layoutControlItem2.Control = btnConnect;
            layoutControlItem2.Location = new System.Drawing.Point(227, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(275, 40);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;

            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 365);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(1337, 321);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);

            layoutControlItem3.Control = btnStop;
            layoutControlItem3.Location = new System.Drawing.Point(816, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(263, 40);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;

            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.Location = new System.Drawing.Point(0, 0);
            emptySpaceItem4.Name = "emptySpaceItem3";
            emptySpaceItem4.Size = new System.Drawing.Size(227, 40);
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);

            emptySpaceItem5.AllowHotTrack = false;
            emptySpaceItem5.Location = new System.Drawing.Point(1079, 0);
            emptySpaceItem5.Name = "emptySpaceItem4";
            emptySpaceItem5.Size = new System.Drawing.Size(258, 40);
            emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);

            emptySpaceItem6.AllowHotTrack = false;
            emptySpaceItem6.Location = new System.Drawing.Point(502, 0);
            emptySpaceItem6.Name = "emptySpaceItem5";
            emptySpaceItem6.Size = new System.Drawing.Size(314, 40);
            emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);

            layoutControlItem4.Control = this.listBoxControl1;
            layoutControlItem4.Location = new System.Drawing.Point(0, 40);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(1337, 325);
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;

            groupControl2.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(109)))), ((int)(((byte)(156)))));
            groupControl2.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            groupControl2.AppearanceCaption.Options.UseBorderColor = true;
            groupControl2.AppearanceCaption.Options.UseFont = true;
            groupControl2.Controls.Add(this.layoutControl5);
            groupControl2.Dock = System.Windows.Forms.DockStyle.Left;
            groupControl2.Location = new System.Drawing.Point(0, 0);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new System.Drawing.Size(369, 706);
            groupControl2.TabIndex = 11;
            groupControl2.Text = LanguageUtil.GetStringLanguage("strDefaultCommunication");

            layoutControl5.Controls.Add(this.groupControl1);
            layoutControl5.Controls.Add(this.cbMaker);
            layoutControl5.Controls.Add(this.cbConnectType);
            layoutControl5.Controls.Add(this.cbCPUType);
            layoutControl5.Controls.Add(this.cbStationType);
            layoutControl5.Controls.Add(this.cbTimerRead);
            layoutControl5.Controls.Add(this.spinTimeout);
            layoutControl5.Controls.Add(this.spinCPUTimeout);
            layoutControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl5.Location = new System.Drawing.Point(2, 27);
            layoutControl5.Name = "layoutControl5";
            layoutControl5.Root = this.layoutControlGroup4;
            layoutControl5.Size = new System.Drawing.Size(365, 677);
            layoutControl5.TabIndex = 1;
            layoutControl5.Text = "layoutControl5";

            groupControl1.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(109)))), ((int)(((byte)(156)))));
            groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            groupControl1.AppearanceCaption.Options.UseBorderColor = true;
            groupControl1.AppearanceCaption.Options.UseFont = true;
            groupControl1.Controls.Add(this.layoutControl1);
            groupControl1.Location = new System.Drawing.Point(3, 213);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(359, 461);
            groupControl1.TabIndex = 10;
            groupControl1.Text = LanguageUtil.GetStringLanguage("strDetailcommunicationsetting");

            layoutControl1.Controls.Add(this.spinPortNo);
            layoutControl1.Controls.Add(this.spinStationNo);
            layoutControl1.Controls.Add(this.teIPAddress);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(2, 27);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = this.layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(355, 432);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = "layoutControl1";

            spinPortNo.EditValue = new decimal(new int[] {
            2004,
            0,
            0,
            0});
            spinPortNo.Location = new System.Drawing.Point(144, 33);
            spinPortNo.Name = "spinPortNo";
            spinPortNo.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            spinPortNo.Properties.Appearance.Options.UseFont = true;
            spinPortNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spinPortNo.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            spinPortNo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            spinPortNo.Properties.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            spinPortNo.Size = new System.Drawing.Size(208, 26);
            spinPortNo.StyleController = this.layoutControl1;
            spinPortNo.TabIndex = 5;

            spinStationNo.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            spinStationNo.Enabled = false;
            spinStationNo.Location = new System.Drawing.Point(144, 63);
            spinStationNo.Name = "spinStationNo";
            spinStationNo.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            spinStationNo.Properties.Appearance.Options.UseFont = true;
            spinStationNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spinStationNo.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            spinStationNo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            spinStationNo.Properties.MaxValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
            spinStationNo.Size = new System.Drawing.Size(208, 26);
            spinStationNo.StyleController = this.layoutControl1;
            spinStationNo.TabIndex = 5;

            teIPAddress.EditValue = "192.168.";
            teIPAddress.Location = new System.Drawing.Point(144, 3);
            teIPAddress.Name = "teIPAddress";
            teIPAddress.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            teIPAddress.Properties.Appearance.Options.UseFont = true;
            teIPAddress.Properties.Mask.BeepOnError = true;
            teIPAddress.Properties.Mask.EditMask = "([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}";
            teIPAddress.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            teIPAddress.Size = new System.Drawing.Size(208, 26);
            teIPAddress.StyleController = this.layoutControl1;
            teIPAddress.TabIndex = 4;

            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem1,
            emptySpaceItem1,
            layoutControlItem6,
            layoutControlItem7});
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            layoutControlGroup1.Size = new System.Drawing.Size(355, 432);
            layoutControlGroup1.TextVisible = false;
            #endregion
        }
    }
}
