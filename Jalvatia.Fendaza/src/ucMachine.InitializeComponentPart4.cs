/*
 * Sets sizes, positions, localized captions and event handlers for the contact filter controls,
 * the user data page and the block data page, then places each control in its layout group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars;
using DevExpress.XtraWaitForm;

using Jalvatia.Common;
using Jalvatia.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using Jalvatia.License;
using DevExpress.XtraEditors.Controls;

namespace Jalvatia.Fendaza
{
    public partial class ucMachine : Jalvatia.Fendaza.ucBase, IResponseCommTest
    {
        /// <summary>
        /// Each control field used here must already be constructed before this runs, or the first
        /// property assignment throws.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.teRelationLevel.Name = "teRelationLevel";
            this.teRelationLevel.Properties.Mask.EditMask = "n0";
            this.teRelationLevel.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teRelationLevel.Size = new System.Drawing.Size(50, 20);
            this.teRelationLevel.StyleController = this.layoutControl6;
            this.teRelationLevel.TabIndex = 7;
            this.teRelationLevel.EditValueChanged += new System.EventHandler(this.teRelationLevel_EditValueChanged);
            this.teRelationLevel.Leave += new System.EventHandler(this.TeRelationLevel_Leave);
            // 
            // memoFilterEdit
            // 
            this.memoFilterEdit.EditValue = "";
            this.memoFilterEdit.Location = new System.Drawing.Point(783, 56);
            this.memoFilterEdit.Name = "memoFilterEdit";
            this.memoFilterEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.memoFilterEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memoFilterEdit.Size = new System.Drawing.Size(170, 20);
            this.memoFilterEdit.StyleController = this.layoutControl6;
            this.memoFilterEdit.TabIndex = 12;
            // 
            // btnFilteringApply
            // 
            this.btnFilteringApply.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilteringApply.Appearance.Options.UseFont = true;
            this.btnFilteringApply.AppearanceDisabled.Options.UseFont = true;
            this.btnFilteringApply.Location = new System.Drawing.Point(957, 56);
            this.btnFilteringApply.Name = "btnFilteringApply";
            this.btnFilteringApply.Size = new System.Drawing.Size(248, 22);
            this.btnFilteringApply.StyleController = this.layoutControl6;
            this.btnFilteringApply.TabIndex = 13;
            this.btnFilteringApply.Text = LanguageUtil.GetStringLanguage("strApplyFilter");
            this.btnFilteringApply.Click += new System.EventHandler(this.btnFilteringApply_Click);
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.emptySpaceItem7,
            this.layoutControlItem33,
            this.layoutControlItem34,
            this.layoutControlItem41,
            this.layoutControlItem42,
            this.emptySpaceItem13,
            this.emptySpaceItem14,
            this.emptySpaceItem15,
            this.emptySpaceItem17,
            this.layoutControlItem43,
            this.layoutControlItem44,
            this.layoutControlItem48,
            this.layoutControlItem49,
            this.layoutControlItem50,
            this.layoutControlItem51,
            this.layoutControlItem52,
            this.emptySpaceItem18,
            this.layoutControlItem9,
            this.emptySpaceItem19,
            this.emptySpaceItem20,
            this.layoutControlItem54,
            this.layoutControlItem57,
            this.layoutControlItem60,
            this.layoutControlItem63,
            this.emptySpaceItem21,
            this.layoutControlItem64});
            this.layoutControlGroup5.Name = "Root";
            // 앞에 불필요한 넓이 주지 않기
            this.layoutControlGroup5.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlGroup5.Size = new System.Drawing.Size(1726, 706);
            this.layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.gridContact;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 79);
            this.layoutControlItem8.Name = "layoutControlItem4";
            this.layoutControlItem8.Size = new System.Drawing.Size(1724, 625);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(732, 24);
            this.emptySpaceItem7.Name = "emptySpaceItem2";
            this.emptySpaceItem7.Size = new System.Drawing.Size(726, 29);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.Control = this.btnSelectAll;
            this.layoutControlItem33.Location = new System.Drawing.Point(0, 53);
            this.layoutControlItem33.MaxSize = new System.Drawing.Size(107, 26);
            this.layoutControlItem33.MinSize = new System.Drawing.Size(107, 26);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Size = new System.Drawing.Size(107, 26);
            this.layoutControlItem33.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem33.TextVisible = false;
            // 
            // layoutControlItem34
            // 
            this.layoutControlItem34.Control = this.btnUnselectAll;
            this.layoutControlItem34.Location = new System.Drawing.Point(117, 53);
            this.layoutControlItem34.MaxSize = new System.Drawing.Size(95, 26);
            this.layoutControlItem34.MinSize = new System.Drawing.Size(95, 26);
            this.layoutControlItem34.Name = "layoutControlItem34";
            this.layoutControlItem34.Size = new System.Drawing.Size(95, 26);
            this.layoutControlItem34.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem34.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem34.TextVisible = false;
            // 
            // layoutControlItem41
            // 
            this.layoutControlItem41.Control = this.btnSelectPart;
            this.layoutControlItem41.Location = new System.Drawing.Point(222, 53);
            this.layoutControlItem41.MaxSize = new System.Drawing.Size(93, 26);
            this.layoutControlItem41.MinSize = new System.Drawing.Size(93, 26);
            this.layoutControlItem41.Name = "layoutControlItem41";
            this.layoutControlItem41.Size = new System.Drawing.Size(93, 26);
            this.layoutControlItem41.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem41.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem41.TextVisible = false;
            // 
            // layoutControlItem42
            // 
            this.layoutControlItem42.Control = this.btnUnselectPart;
            this.layoutControlItem42.Location = new System.Drawing.Point(325, 53);
            this.layoutControlItem42.MaxSize = new System.Drawing.Size(104, 26);
            this.layoutControlItem42.MinSize = new System.Drawing.Size(104, 26);
            this.layoutControlItem42.Name = "layoutControlItem42";
            this.layoutControlItem42.Size = new System.Drawing.Size(104, 26);
            this.layoutControlItem42.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem42.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem42.TextVisible = false;
            // 
            // emptySpaceItem13
            // 
            this.emptySpaceItem13.AllowHotTrack = false;
            this.emptySpaceItem13.Location = new System.Drawing.Point(212, 53);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem14
            // 
            this.emptySpaceItem14.AllowHotTrack = false;
            this.emptySpaceItem14.Location = new System.Drawing.Point(107, 53);
            this.emptySpaceItem14.Name = "emptySpaceItem14";
            this.emptySpaceItem14.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem15
            // 
            this.emptySpaceItem15.AllowHotTrack = false;
            this.emptySpaceItem15.Location = new System.Drawing.Point(315, 53);
            this.emptySpaceItem15.Name = "emptySpaceItem15";
            this.emptySpaceItem15.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem17
            // 
            this.emptySpaceItem17.AllowHotTrack = false;
            this.emptySpaceItem17.Location = new System.Drawing.Point(429, 53);
            this.emptySpaceItem17.Name = "emptySpaceItem17";
            this.emptySpaceItem17.Size = new System.Drawing.Size(263, 26);
            this.emptySpaceItem17.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem43
            // 
            this.layoutControlItem43.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.layoutControlItem43.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem43.Control = this.memoExEdit;
            this.layoutControlItem43.Location = new System.Drawing.Point(1216, 53);
            this.layoutControlItem43.MaxSize = new System.Drawing.Size(252, 26);
            this.layoutControlItem43.MinSize = new System.Drawing.Size(252, 26);
            this.layoutControlItem43.Name = "layoutControlItem43";
            this.layoutControlItem43.Size = new System.Drawing.Size(252, 26);
            this.layoutControlItem43.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem43.Text = LanguageUtil.GetStringLanguage("strEnterClipboard");
            this.layoutControlItem43.TextSize = new System.Drawing.Size(75, 15);
            // 
            // layoutControlItem44
            // 
            this.layoutControlItem44.Control = this.btnClipboardApply;
            this.layoutControlItem44.Location = new System.Drawing.Point(1468, 53);
            this.layoutControlItem44.MaxSize = new System.Drawing.Size(256, 26);
            this.layoutControlItem44.MinSize = new System.Drawing.Size(256, 26);
            this.layoutControlItem44.Name = "layoutControlItem44";
            this.layoutControlItem44.Size = new System.Drawing.Size(256, 26);
            this.layoutControlItem44.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem44.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem44.TextVisible = false;
            // 
            // layoutControlItem48
            // 
            this.layoutControlItem48.Control = this.radioButton2;
            this.layoutControlItem48.Location = new System.Drawing.Point(1468, 24);
            this.layoutControlItem48.MaxSize = new System.Drawing.Size(74, 29);
            this.layoutControlItem48.MinSize = new System.Drawing.Size(74, 29);
            this.layoutControlItem48.Name = "layoutControlItem48";
            this.layoutControlItem48.Size = new System.Drawing.Size(74, 29);
            this.layoutControlItem48.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem48.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem48.TextVisible = false;
            // 
            // layoutControlItem49
            // 
            this.layoutControlItem49.Control = this.radioButton1;
            this.layoutControlItem49.Location = new System.Drawing.Point(1542, 24);
            this.layoutControlItem49.MaxSize = new System.Drawing.Size(71, 29);
            this.layoutControlItem49.MinSize = new System.Drawing.Size(71, 29);
            this.layoutControlItem49.Name = "layoutControlItem49";
            this.layoutControlItem49.Size = new System.Drawing.Size(71, 29);
            this.layoutControlItem49.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem49.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem49.TextVisible = false;
            // 
            // layoutControlItem50
            // 
            this.layoutControlItem50.Control = this.teRelationLevel;
            this.layoutControlItem50.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem50.CustomizationFormText = "선택 접점 수 : ";
            this.layoutControlItem50.Location = new System.Drawing.Point(1613, 24);
            this.layoutControlItem50.MaxSize = new System.Drawing.Size(111, 29);
            this.layoutControlItem50.MinSize = new System.Drawing.Size(111, 29);
            this.layoutControlItem50.Name = "layoutControlItem50";
            this.layoutControlItem50.Size = new System.Drawing.Size(111, 29);
            this.layoutControlItem50.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem50.Text = LanguageUtil.GetStringLanguage("strRelatedLv");
            this.layoutControlItem50.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem50.TextSize = new System.Drawing.Size(52, 14);
            this.layoutControlItem50.TextToControlDistance = 5;
            // 
            // layoutControlItem51
            // 
            this.layoutControlItem51.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlItem51.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem51.Control = this.memoFilterEdit;
            this.layoutControlItem51.Location = new System.Drawing.Point(702, 53);
            this.layoutControlItem51.MaxSize = new System.Drawing.Size(252, 26);
            this.layoutControlItem51.MinSize = new System.Drawing.Size(252, 26);
            this.layoutControlItem51.Name = "layoutControlItem51";
            this.layoutControlItem51.Size = new System.Drawing.Size(252, 26);
            this.layoutControlItem51.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem51.Text = LanguageUtil.GetStringLanguage("strEnterFilter");
            this.layoutControlItem51.TextSize = new System.Drawing.Size(75, 15);
            // 
            // layoutControlItem52
            // 
            this.layoutControlItem52.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlItem52.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem52.Control = this.btnFilteringApply;
            this.layoutControlItem52.Location = new System.Drawing.Point(954, 53);
            this.layoutControlItem52.MaxSize = new System.Drawing.Size(252, 26);
            this.layoutControlItem52.MinSize = new System.Drawing.Size(252, 26);
            this.layoutControlItem52.Name = "layoutControlItem52";
            this.layoutControlItem52.Size = new System.Drawing.Size(252, 26);
            this.layoutControlItem52.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem52.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem52.TextVisible = false;
            // 
            // emptySpaceItem18
            // 
            this.emptySpaceItem18.AllowHotTrack = false;
            this.emptySpaceItem18.Location = new System.Drawing.Point(1206, 53);
            this.emptySpaceItem18.Name = "emptySpaceItem18";
            this.emptySpaceItem18.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem18.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.layoutControl10;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(165, 29);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // emptySpaceItem19
            // 
            this.emptySpaceItem19.AllowHotTrack = false;
            this.emptySpaceItem19.Location = new System.Drawing.Point(1458, 24);
            this.emptySpaceItem19.Name = "emptySpaceItem19";
            this.emptySpaceItem19.Size = new System.Drawing.Size(10, 29);
            this.emptySpaceItem19.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem20
            // 
            this.emptySpaceItem20.AllowHotTrack = false;
            this.emptySpaceItem20.Location = new System.Drawing.Point(692, 53);
            this.emptySpaceItem20.Name = "emptySpaceItem20";
            this.emptySpaceItem20.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem20.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem54
            // 
            this.layoutControlItem54.Control = this.layoutControl11;
            this.layoutControlItem54.Location = new System.Drawing.Point(165, 24);
            this.layoutControlItem54.Name = "layoutControlItem54";
            this.layoutControlItem54.Size = new System.Drawing.Size(142, 29);
            this.layoutControlItem54.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem54.TextVisible = false;
            // 
            // layoutControlItem57
            // 
            this.layoutControlItem57.Control = this.layoutControl12;
            this.layoutControlItem57.Location = new System.Drawing.Point(307, 24);
            this.layoutControlItem57.Name = "layoutControlItem57";
            this.layoutControlItem57.Size = new System.Drawing.Size(147, 29);
            this.layoutControlItem57.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem57.TextVisible = false;
            // 
            // layoutControlItem60
            // 
            this.layoutControlItem60.Control = this.layoutControl13;
            this.layoutControlItem60.Location = new System.Drawing.Point(454, 24);
            this.layoutControlItem60.Name = "layoutControlItem60";
            this.layoutControlItem60.Size = new System.Drawing.Size(172, 29);
            this.layoutControlItem60.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem60.TextVisible = false;
            // 
            // layoutControlItem63
            // 
            this.layoutControlItem63.Control = this.btnPacketCheck;
            this.layoutControlItem63.Location = new System.Drawing.Point(626, 24);
            this.layoutControlItem63.Name = "layoutControlItem63";
            this.layoutControlItem63.Size = new System.Drawing.Size(106, 29);
            this.layoutControlItem63.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem63.TextVisible = false;
            // 
            // emptySpaceItem21
            // 
            this.emptySpaceItem21.AllowHotTrack = false;
            this.emptySpaceItem21.Location = new System.Drawing.Point(385, 0);
            this.emptySpaceItem21.Name = "emptySpaceItem21";
            this.emptySpaceItem21.Size = new System.Drawing.Size(1339, 24);
            this.emptySpaceItem21.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem64
            // 
            this.layoutControlItem64.Control = this.labelControl3;
            this.layoutControlItem64.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem64.Name = "layoutControlItem64";
            this.layoutControlItem64.Size = new System.Drawing.Size(385, 24);
            this.layoutControlItem64.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem64.TextVisible = false;
            // 
            // navigationPage4
            // 
            this.navigationPage4.Caption = LanguageUtil.GetStringLanguage("strUserDataSetting");
            this.navigationPage4.Controls.Add(this.layoutControl8);
            this.navigationPage4.Name = "navigationPage4";
            this.navigationPage4.Size = new System.Drawing.Size(1718, 698);
            //
            // layoutControl8
            // 
            this.layoutControl8.Controls.Add(this.btnChangeToDWord);
            this.layoutControl8.Controls.Add(this.btnChangeToWord);
            this.layoutControl8.Controls.Add(this.btnRemove);
            this.layoutControl8.Controls.Add(this.btnAdd);
            this.layoutControl8.Controls.Add(this.gridUserContact);
            this.layoutControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl8.Location = new System.Drawing.Point(0, 0);
            this.layoutControl8.Name = "layoutControl8";
            this.layoutControl8.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1140, 329, 650, 400);
            this.layoutControl8.Root = this.layoutControlGroup7;
            this.layoutControl8.Size = new System.Drawing.Size(1718, 698);
            this.layoutControl8.TabIndex = 4;
            this.layoutControl8.Text = "layoutControl8";
            // 
            // btnChangeToDWord
            // 
            this.btnChangeToDWord.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnChangeToDWord.Appearance.Options.UseFont = true;
            this.btnChangeToDWord.Location = new System.Drawing.Point(1369, 3);
            this.btnChangeToDWord.Name = "btnChangeToDWord";
            this.btnChangeToDWord.Size = new System.Drawing.Size(346, 22);
            this.btnChangeToDWord.StyleController = this.layoutControl8;
            this.btnChangeToDWord.TabIndex = 4;
            this.btnChangeToDWord.Text = LanguageUtil.GetStringLanguage("strChangeDWord");
            // 
            // btnChangeToWord
            // 
            this.btnChangeToWord.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnChangeToWord.Appearance.Options.UseFont = true;
            this.btnChangeToWord.Location = new System.Drawing.Point(989, 3);
            this.btnChangeToWord.Name = "btnChangeToWord";
            this.btnChangeToWord.Size = new System.Drawing.Size(346, 22);
            this.btnChangeToWord.StyleController = this.layoutControl8;
            this.btnChangeToWord.TabIndex = 3;
            this.btnChangeToWord.Text = LanguageUtil.GetStringLanguage("strChangeWord");
            // 
            // btnRemove
            // 
            this.btnRemove.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnRemove.Appearance.Options.UseFont = true;
            this.btnRemove.Location = new System.Drawing.Point(383, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(346, 22);
            this.btnRemove.StyleController = this.layoutControl8;
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = LanguageUtil.GetStringLanguage("strDeleteUserData");
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnAdd.Appearance.Options.UseFont = true;
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(346, 22);
            this.btnAdd.StyleController = this.layoutControl8;
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = LanguageUtil.GetStringLanguage("strAddUserData");
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gridUserContact
            // 
            this.gridUserContact.Location = new System.Drawing.Point(3, 29);
            this.gridUserContact.MainView = this.gridViewUserContact;
            this.gridUserContact.Name = "gridUserContact";
            this.gridUserContact.Size = new System.Drawing.Size(1712, 666);
            this.gridUserContact.TabIndex = 5;
            this.gridUserContact.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUserContact});
            // 
            // gridViewUserContact
            // 
            this.gridViewUserContact.GridControl = this.gridUserContact;
            this.gridViewUserContact.Name = "gridViewUserContact";
            this.gridViewUserContact.OptionsBehavior.Editable = false;
            this.gridViewUserContact.OptionsBehavior.ReadOnly = true;
            this.gridViewUserContact.OptionsFind.AlwaysVisible = true;
            this.gridViewUserContact.OptionsFind.ClearFindOnClose = false;
            this.gridViewUserContact.OptionsFind.FindDelay = 100;
            this.gridViewUserContact.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.gridViewUserContact.OptionsFind.ShowFindButton = false;
            this.gridViewUserContact.OptionsSelection.MultiSelect = true;
            this.gridViewUserContact.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewUserContact.OptionsView.ShowGroupPanel = false;
            // 
            // layoutControlGroup7
            // 
            this.layoutControlGroup7.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup7.GroupBordersVisible = false;
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.emptySpaceItem9,
            this.layoutControlItem21,
            this.emptySpaceItem10,
            this.layoutControlItem27,
            this.emptySpaceItem11,
            this.layoutControlItem31});
            this.layoutControlGroup7.Name = "Root";
            this.layoutControlGroup7.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlGroup7.Size = new System.Drawing.Size(1718, 698);
            this.layoutControlGroup7.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.gridUserContact;
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem13.Name = "layoutControlItem4";
            this.layoutControlItem13.Size = new System.Drawing.Size(1716, 670);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.btnAdd;
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(350, 26);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.AllowHotTrack = false;
            this.emptySpaceItem9.Location = new System.Drawing.Point(350, 0);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(30, 26);
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.btnRemove;
            this.layoutControlItem21.Location = new System.Drawing.Point(380, 0);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(350, 26);
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextVisible = false;
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.AllowHotTrack = false;
            this.emptySpaceItem10.Location = new System.Drawing.Point(730, 0);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(256, 26);
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.btnChangeToWord;
            this.layoutControlItem27.Location = new System.Drawing.Point(986, 0);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(350, 26);
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextVisible = false;
            // 
            // emptySpaceItem11
            // 
            this.emptySpaceItem11.AllowHotTrack = false;
            this.emptySpaceItem11.Location = new System.Drawing.Point(1336, 0);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(30, 26);
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.btnChangeToDWord;
            this.layoutControlItem31.Location = new System.Drawing.Point(1366, 0);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(350, 26);
            this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem31.TextVisible = false;
            // 
            // navigationPage6
            // 
            this.navigationPage6.Caption = LanguageUtil.GetStringLanguage("strBlockDataSetting");
            this.navigationPage6.Controls.Add(this.layoutControl16);
            this.navigationPage6.Name = "navigationPage6";
            this.navigationPage6.Size = new System.Drawing.Size(1718, 698);
            // 
            // layoutControl16
            // 
            this.layoutControl16.Controls.Add(this.btnUnselectPart1);
            this.layoutControl16.Controls.Add(this.btnSelectPart1);
            this.layoutControl16.Controls.Add(this.btnUnselectAll1);
            this.layoutControl16.Controls.Add(this.btnSelectAll1);
            this.layoutControl16.Controls.Add(this.btnPacketCheck1);
            this.layoutControl16.Controls.Add(this.labelMaxDataSize1);
            this.layoutControl16.Controls.Add(this.labelMaxBlockCount1);
            this.layoutControl16.Controls.Add(this.labelControl4);
            this.layoutControl16.Controls.Add(this.gridBlockContact);
            this.layoutControl16.Controls.Add(this.btnBlockAdd);
            this.layoutControl16.Controls.Add(this.btnBlockRemove);
            this.layoutControl16.Controls.Add(this.teCountSelContact1);
            this.layoutControl16.Controls.Add(this.tePacketCount1);
            this.layoutControl16.Controls.Add(this.labelControl11);
            this.layoutControl16.Controls.Add(this.labelControl21);
            this.layoutControl16.Controls.Add(this.teBlockCount1);
            this.layoutControl16.Controls.Add(this.teDataSize1);
            this.layoutControl16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl16.Location = new System.Drawing.Point(0, 0);
            this.layoutControl16.Name = "layoutControl16";
            this.layoutControl16.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(587, 337, 650, 400);
            this.layoutControl16.Root = this.layoutControlGroup15;
            this.layoutControl16.Size = new System.Drawing.Size(1718, 698);
            this.layoutControl16.TabIndex = 0;
            this.layoutControl16.Text = "layoutControl16";
            // 
            // btnUnselectPart1
            // 
            this.btnUnselectPart1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnUnselectPart1.Appearance.Options.UseFont = true;
            this.btnUnselectPart1.Location = new System.Drawing.Point(375, 74);
            this.btnUnselectPart1.Name = "btnUnselectPart1";
            this.btnUnselectPart1.Size = new System.Drawing.Size(110, 22);
            this.btnUnselectPart1.StyleController = this.layoutControl16;
            this.btnUnselectPart1.TabIndex = 11;
            this.btnUnselectPart1.Text = LanguageUtil.GetStringLanguage("strUnSelect");
            this.btnUnselectPart1.Click += new System.EventHandler(this.btnUnselectPart1_Click);
            // 
            // btnSelectPart1
            // 
            this.btnSelectPart1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnSelectPart1.Appearance.Options.UseFont = true;
            this.btnSelectPart1.Location = new System.Drawing.Point(251, 74);
            this.btnSelectPart1.Name = "btnSelectPart1";
            this.btnSelectPart1.Size = new System.Drawing.Size(110, 22);
            this.btnSelectPart1.StyleController = this.layoutControl16;
            this.btnSelectPart1.TabIndex = 10;
            this.btnSelectPart1.Text = LanguageUtil.GetStringLanguage("strAddSelect");
            this.btnSelectPart1.Click += new System.EventHandler(this.btnSelectPart1_Click);
            // 
            // btnUnselectAll1
            // 
            this.btnUnselectAll1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnUnselectAll1.Appearance.Options.UseFont = true;
            this.btnUnselectAll1.Location = new System.Drawing.Point(127, 74);
            this.btnUnselectAll1.Name = "btnUnselectAll1";
            this.btnUnselectAll1.Size = new System.Drawing.Size(110, 22);
            this.btnUnselectAll1.StyleController = this.layoutControl16;
            this.btnUnselectAll1.TabIndex = 9;
            this.btnUnselectAll1.Text = LanguageUtil.GetStringLanguage("strUnSelectAll");
            this.btnUnselectAll1.Click += new System.EventHandler(this.btnUnselectAll1_Click);
            // 
            // btnSelectAll1
            // 
            this.btnSelectAll1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnSelectAll1.Appearance.Options.UseFont = true;
            this.btnSelectAll1.Location = new System.Drawing.Point(3, 74);
            this.btnSelectAll1.Name = "btnSelectAll1";
            this.btnSelectAll1.Size = new System.Drawing.Size(110, 22);
            this.btnSelectAll1.StyleController = this.layoutControl16;
            this.btnSelectAll1.TabIndex = 8;
            this.btnSelectAll1.Text = LanguageUtil.GetStringLanguage("strSelectAll");
            this.btnSelectAll1.Click += new System.EventHandler(this.btnSelectAll1_Click);
            // 
            // btnPacketCheck1
            // 
            this.btnPacketCheck1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnPacketCheck1.Appearance.Options.UseFont = true;
            this.btnPacketCheck1.Location = new System.Drawing.Point(599, 48);
            this.btnPacketCheck1.Name = "btnPacketCheck1";
            this.btnPacketCheck1.Size = new System.Drawing.Size(109, 22);
            this.btnPacketCheck1.StyleController = this.layoutControl16;
            this.btnPacketCheck1.TabIndex = 7;
            this.btnPacketCheck1.Text = "Check";
            this.btnPacketCheck1.Click += new System.EventHandler(this.btnPacketCheck1_Click);
            // 
            // labelMaxDataSize1
            // 
            this.labelMaxDataSize1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.labelMaxDataSize1.Appearance.Options.UseFont = true;
            this.labelMaxDataSize1.Location = new System.Drawing.Point(544, 48);
            this.labelMaxDataSize1.Name = "labelMaxDataSize1";
            this.labelMaxDataSize1.Size = new System.Drawing.Size(41, 15);
            this.labelMaxDataSize1.StyleController = this.layoutControl16;
            this.labelMaxDataSize1.TabIndex = 1;
            this.labelMaxDataSize1.Text = "(words)";
            // 
            // labelMaxBlockCount1
            // 
            this.labelMaxBlockCount1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.labelMaxBlockCount1.Appearance.Options.UseFont = true;
            this.labelMaxBlockCount1.Location = new System.Drawing.Point(414, 48);
            this.labelMaxBlockCount1.Name = "labelMaxBlockCount1";
            this.labelMaxBlockCount1.Size = new System.Drawing.Size(20, 15);
            this.labelMaxBlockCount1.StyleController = this.layoutControl16;
            this.labelMaxBlockCount1.TabIndex = 1;
            this.labelMaxBlockCount1.Text = LanguageUtil.GetStringLanguage("strNumberof");
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(3, 29);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(620, 15);
            this.labelControl4.StyleController = this.layoutControl16;
            this.labelControl4.TabIndex = 1;
            // 
            // gridBlockContact
            // 
            this.gridBlockContact.Location = new System.Drawing.Point(3, 101);
            this.gridBlockContact.MainView = this.gridViewBlockContact;
            this.gridBlockContact.Name = "gridBlockContact";
            this.gridBlockContact.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
            this.gridBlockContact.Size = new System.Drawing.Size(1712, 594);
            this.gridBlockContact.TabIndex = 12;
            this.gridBlockContact.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBlockContact});
            this.gridBlockContact.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridBlockContact_MouseDoubleClick);
            this.gridBlockContact.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridBlockContact_MouseDown);
            // 
            // gridViewBlockContact
            // 
            this.gridViewBlockContact.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2});
            this.gridViewBlockContact.GridControl = this.gridBlockContact;
            this.gridViewBlockContact.IndicatorWidth = 70;
            this.gridViewBlockContact.Name = "gridViewBlockContact";
            this.gridViewBlockContact.OptionsDetail.AllowZoomDetail = false;
            this.gridViewBlockContact.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewBlockContact.OptionsDetail.ShowDetailTabs = false;
            this.gridViewBlockContact.OptionsDetail.SmartDetailExpand = false;
            this.gridViewBlockContact.OptionsSelection.MultiSelect = true;
            this.gridViewBlockContact.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewBlockContact.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridViewBlockContact.OptionsView.ShowAutoFilterRow = true;
            this.gridViewBlockContact.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewBlockContact.OptionsView.ShowGroupPanel = false;
            this.gridViewBlockContact.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridViewBlockContact_CustomDrawRowIndicator);
            this.gridViewBlockContact.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewBlockContact_SelectionChanged);
            this.gridViewBlockContact.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewBlockContact_CellValueChanged);
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "gridColumn2";
            this.gridColumn2.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // btnBlockAdd
            // 
            this.btnBlockAdd.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnBlockAdd.Appearance.Options.UseFont = true;
            this.btnBlockAdd.Location = new System.Drawing.Point(3, 3);
            this.btnBlockAdd.Name = "btnBlockAdd";
            this.btnBlockAdd.Size = new System.Drawing.Size(342, 22);
            this.btnBlockAdd.StyleController = this.layoutControl16;
            this.btnBlockAdd.TabIndex = 0;
            this.btnBlockAdd.Text = LanguageUtil.GetStringLanguage("FormAddBlockContactText");
            this.btnBlockAdd.Click += new System.EventHandler(this.btnBlockAdd_Click);
            // 
            // btnBlockRemove
            // 
            this.btnBlockRemove.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.btnBlockRemove.Appearance.Options.UseFont = true;
            this.btnBlockRemove.Location = new System.Drawing.Point(379, 3);
            this.btnBlockRemove.Name = "btnBlockRemove";
            this.btnBlockRemove.Size = new System.Drawing.Size(342, 22);
            this.btnBlockRemove.StyleController = this.layoutControl16;
            this.btnBlockRemove.TabIndex = 2;
            this.btnBlockRemove.Text = LanguageUtil.GetStringLanguage("strDeleteBlockData");
            this.btnBlockRemove.Click += new System.EventHandler(this.btnBlockRemove_Click);
            // 
            // teCountSelContact1
            // 
            this.teCountSelContact1.Location = new System.Drawing.Point(76, 48);
            this.teCountSelContact1.Name = "teCountSelContact1";
            this.teCountSelContact1.Properties.ReadOnly = true;
            this.teCountSelContact1.Size = new System.Drawing.Size(60, 20);
            this.teCountSelContact1.StyleController = this.layoutControl16;
            this.teCountSelContact1.TabIndex = 3;
            // 
            // tePacketCount1
            // 
            this.tePacketCount1.Location = new System.Drawing.Point(222, 48);
            this.tePacketCount1.Name = "tePacketCount1";
            this.tePacketCount1.Properties.ReadOnly = true;
            this.tePacketCount1.Size = new System.Drawing.Size(52, 20);
            this.tePacketCount1.StyleController = this.layoutControl16;
            this.tePacketCount1.TabIndex = 4;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Location = new System.Drawing.Point(140, 48);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(20, 15);
            this.labelControl11.StyleController = this.layoutControl16;
            this.labelControl11.TabIndex = 1;
            this.labelControl11.Text = LanguageUtil.GetStringLanguage("strNumberof");
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F);
            this.labelControl21.Appearance.Options.UseFont = true;
            this.labelControl21.Location = new System.Drawing.Point(278, 48);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(20, 15);
            this.labelControl21.StyleController = this.layoutControl16;
            this.labelControl21.TabIndex = 1;
            this.labelControl21.Text = LanguageUtil.GetStringLanguage("strNumberof");
            // 
            // teBlockCount1
            // 
            this.teBlockCount1.Location = new System.Drawing.Point(353, 48);
            this.teBlockCount1.Name = "teBlockCount1";
            this.teBlockCount1.Properties.ReadOnly = true;
            this.teBlockCount1.Size = new System.Drawing.Size(57, 20);
            this.teBlockCount1.StyleController = this.layoutControl16;
            this.teBlockCount1.TabIndex = 5;
            // 
            // teDataSize1
            // 
            this.teDataSize1.Location = new System.Drawing.Point(485, 48);
            this.teDataSize1.Name = "teDataSize1";
            this.teDataSize1.Properties.ReadOnly = true;
            this.teDataSize1.Size = new System.Drawing.Size(55, 20);
            this.teDataSize1.StyleController = this.layoutControl16;
            this.teDataSize1.TabIndex = 6;
            // 
            // layoutControlGroup15
            // 
            this.layoutControlGroup15.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup15.GroupBordersVisible = false;
            this.layoutControlGroup15.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem76,
            this.emptySpaceItem27,
            this.simpleSeparator1,
            this.layoutControlItem79,
            this.layoutControlItem77,
            this.emptySpaceItem29,
            this.layoutControlItem82,
            this.layoutControlItem84,
            this.layoutControlItem85,
            this.layoutControlItem86,
            this.layoutControlItem87,
            this.layoutControlItem88,
            this.layoutControlItem89,
            this.emptySpaceItem28,
            this.emptySpaceItem33,
            this.layoutControlItem91,
            this.layoutControlItem90,
            this.layoutControlItem80,
            this.layoutControlItem83,
            this.emptySpaceItem30,
            this.emptySpaceItem31,
            this.layoutControlItem92,
            this.emptySpaceItem34,
            this.layoutControlItem93,
            this.layoutControlItem78,
            this.emptySpaceItem26,
            this.emptySpaceItem35,
            this.emptySpaceItem36,
            this.emptySpaceItem37,
            this.emptySpaceItem38});
            this.layoutControlGroup15.Name = "Root";
        }
    }
}
