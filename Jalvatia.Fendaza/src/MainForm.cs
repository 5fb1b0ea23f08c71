/*
 * Main ribbon window of the application. The constructor publishes the form as a static instance,
 * loads user data, starts the interval license check, enables ribbon commands for the edition and
 * localizes every caption for the chosen language. It then opens tabbed documents that are matched
 * by caption, shows the loaded project and its machines in the explorer tree, and passes machine
 * changes on to the open collection-schedule tab. On Load it shows the remaining license days as a
 * toast, or exits if the license has expired. On closing it asks for confirmation and stops
 * collection before the message loop ends.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.ToastNotifications;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Nodes;
using Jalvatia.Fendaza.ThreadClass;
using Jalvatia.License;
using Jalvatia.PLC.Collector;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Set by InitializeVariables in the constructor, so Instance returns the most recently
        /// constructed MainForm, or null before one exists.
        /// </summary>
        private static MainForm _instance;

        /// <summary>
        /// Win32 call that sets the calling thread's UI language by LANGID and returns the applied
        /// ID. UpdateCulutreResources uses it so that system-drawn UI on this thread follows the
        /// chosen language.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern ushort SetThreadUILanguage(ushort LangId);

        /// <summary>
        /// Lookup for the localized caption strings. It is created in the constructor after the
        /// menu setup and before the first UpdateCulutreResources call, which reads from it.
        /// </summary>
        public ResourceManager res_man;
        /// <summary>
        /// Culture built from the language code in UpdateCulutreResources and passed to every
        /// res_man.GetString call there.
        /// </summary>
        public CultureInfo cul;

        public int idxTmChart;
        public int idxMultiChart = 1;
        private List<string> _lstTimingChartLogNames;
        private LicenseCheckThreadClass licenseCheckClass;

        /// <summary>
        /// The constructor calls InitializeComponent before any other method, and every method
        /// below relies on these controls already being assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarButtonItem bbiNewPrj;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.BarButtonItem bbiLoadProject;
        private DevExpress.XtraBars.BarButtonItem bbiSaveProject;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgTiming;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAdditional;
        private DevExpress.XtraBars.BarButtonItem bbiAddMachine;
        private DevExpress.XtraBars.BarButtonItem bbiDeleteMachine;
        private DevExpress.XtraBars.BarButtonItem bbiEditMachine;
        private DevExpress.XtraBars.BarButtonItem bbiAnalysisLadder;
        private DevExpress.XtraBars.BarButtonItem bbiSaveAsProject;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.BarButtonItem bbiConvertLogic;
        private DevExpress.XtraBars.BarButtonItem bbiConfigConnect;
        private DevExpress.XtraBars.BarButtonItem bbiConfigContact;
        private DevExpress.XtraBars.BarButtonItem bbiConfigPartialCollect;
        private DevExpress.XtraBars.BarButtonItem bbiOption;
        private DevExpress.XtraBars.BarButtonItem bbiTrendChart;
        private DevExpress.XtraBars.BarButtonItem bbiTrendMultiChart;
        private DevExpress.XtraBars.BarButtonItem bbiChartHistogram;
        private DevExpress.XtraBars.BarButtonItem bbiChartBoxPlot;
        private DevExpress.XtraBars.BarButtonItem bbiCollectSchedule;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarStaticItem barStaticItem5;
        private DevExpress.XtraBars.BarButtonItem bbiConfigUserContact;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarStaticItem barStaticItem8;
        private DevExpress.XtraBars.BarButtonItem bbiViewDockPanel;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup16;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTreeList.TreeList treeExplorer;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraBars.BarButtonItem bbiLoadData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup17;
        private DevExpress.XtraBars.BarButtonItem bbiViewProjectInfo;
        private DevExpress.XtraBars.BarButtonItem bbiSelectContact;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.Docking.DockPanel dockAnalTools;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.ToggleSwitch toggleVisibleSet1;
        private DevExpress.XtraEditors.SimpleButton btnSet1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.TextEdit teIndicatorStartSet1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.TextEdit teTimeDistanceSet1;
        private DevExpress.XtraEditors.TextEdit teIndicatorEndSet1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private DevExpress.Utils.Layout.TablePanel tablePanel3;
        private DevExpress.XtraEditors.TextEdit teTimeDistanceSet3;
        private DevExpress.XtraEditors.TextEdit teIndicatorEndSet3;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit teIndicatorStartSet3;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.ToggleSwitch toggleVisibleSet3;
        private DevExpress.XtraEditors.SimpleButton btnSet3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.Utils.Layout.TablePanel tablePanel2;
        private DevExpress.XtraEditors.TextEdit teTimeDistanceSet2;
        private DevExpress.XtraEditors.TextEdit teIndicatorEndSet2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit teIndicatorStartSet2;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ToggleSwitch toggleVisibleSet2;
        private DevExpress.XtraEditors.SimpleButton btnSet2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.Utils.Layout.TablePanel tablePanel4;
        private DevExpress.XtraEditors.SimpleButton btnCriteria;
        private DevExpress.XtraEditors.ToggleSwitch toggleVisibleCriteria;
        private DevExpress.XtraEditors.SimpleButton btnResetViewRatio;
        private DevExpress.XtraEditors.SimpleButton btnEraser;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.Utils.Layout.TablePanel tablePanel5;
        private DevExpress.XtraEditors.SpinEdit spinLogFilterCount;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraBars.Docking.DockPanel dockBoxPlotTools;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.Utils.Layout.TablePanel tablePanel6;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private DevExpress.XtraEditors.GroupControl grpCtrlMulti;
        private DevExpress.Utils.Layout.TablePanel tablePanel7;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.ToggleSwitch toggleXScrollSync;
        private DevExpress.XtraBars.ToastNotifications.ToastNotificationsManager toastNotificationsManager1;
        private DevExpress.XtraBars.BarButtonItem bbiRegistLicense;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarEditItem beiLanguage;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage4;

        /// <summary>
        /// Static accessor that other classes use to reach the live main window.
        /// </summary>
        public static MainForm Instance { get => _instance; }
        /// <summary>
        /// Edition passed to the constructor; it decides which ribbon commands are enabled and is
        /// shown in the license toast.
        /// </summary>
        public APPLICATION_TYPE AppType { get; private set; }

        /// <summary>
        /// The three visibility switches are exposed read-only so other classes can read or handle
        /// them without reaching into the designer fields.
        /// </summary>
        public ToggleSwitch ToggleVisibleSet1 { get { return toggleVisibleSet1; } }
        public ToggleSwitch ToggleVisibleSet2 { get { return toggleVisibleSet2; } }
        public ToggleSwitch ToggleVisibleSet3 { get { return toggleVisibleSet3; } }
        public string MachineFolderPath { get; set; }

        /// <summary>
        /// Construction order matters. InitializeVariables publishes the instance, and InitAppData
        /// loads the user-defined colour data before the dictionary is read. res_man is assigned
        /// before UpdateCulutreResources uses it to translate captions.
        /// </summary>
        public MainForm(APPLICATION_TYPE appType)
        {
            InitializeComponent();
            InitializeVariables();
            InitAppData();
            InitIntervalLicenseCheck();
            AppType = appType;
            // InitMenuByAppType also assigns AppType itself, so the edition is stored before any
            // ribbon item is toggled.
            InitMenuByAppType(appType);

            res_man = new System.Resources.ResourceManager("Jalvatia.Fendaza.Properties.Resources", typeof(MainForm).Assembly);
            // The language code is the value of the last entry in ViewModels.dicUserDefineColor.
            // An empty dictionary makes Last() throw InvalidOperationException, and the
            // constructor fails.
            UpdateCulutreResources(ViewModels.dicUserDefineColor.Last().Value);
        }

        /// <summary>
        /// UI 텍스트 언어변경
        /// </summary>
        /// <param name="strCul">"ko" 또는 "en"</param>
        private void UpdateCulutreResources(string strCul)
        {
            // Only "ko" and "en" change the thread UI language, to 1042 and 1033 respectively. Any
            // other code skips SetThreadUILanguage but is still passed to CreateSpecificCulture. A
            // null code throws on Equals.
            if (strCul.Equals("ko"))
            {
                SetThreadUILanguage(1042);
            }
            else if (strCul.Equals("en"))
            {
                SetThreadUILanguage(1033);
            }

            // CreateSpecificCulture maps a neutral code to a specific culture, so "en" yields a
            // region-specific English culture that GetString uses with normal resource fallback.
            cul = CultureInfo.CreateSpecificCulture(strCul);

            // This caption alone is taken from LanguageUtil.GetStringLanguage rather than from
            // res_man with cul, so its language follows whatever LanguageUtil uses.
            bbiAddMachine.Caption = LanguageUtil.GetStringLanguage("bbiAddMachine");
            bbiAnalysisLadder.Caption = res_man.GetString("bbiAnalysisLadder", cul);
            bbiChartBoxPlot.Caption = res_man.GetString("bbiChartBoxPlot", cul);
            bbiChartHistogram.Caption = res_man.GetString("bbiChartHistogram", cul);
            bbiCollectSchedule.Caption = res_man.GetString("bbiCollectSchedule", cul);
            bbiConfigConnect.Caption = res_man.GetString("bbiConfigConnect", cul);
            bbiConfigContact.Caption = res_man.GetString("bbiConfigContact", cul);
            bbiConvertLogic.Caption = res_man.GetString("bbiConvertLogic", cul);
            bbiDeleteMachine.Caption = res_man.GetString("bbiDeleteMachine", cul);
            bbiEditMachine.Caption = res_man.GetString("bbiEditMachine", cul);
            bbiLoadData.Caption = res_man.GetString("bbiLoadData", cul);
            bbiLoadProject.Caption = res_man.GetString("bbiLoadProject", cul);
            bbiNewPrj.Caption = res_man.GetString("bbiNewPrj", cul);
            bbiOption.Caption = res_man.GetString("bbiOption", cul);
            bbiRegistLicense.Caption = res_man.GetString("bbiRegistLicense", cul);
            bbiSaveAsProject.Caption = res_man.GetString("bbiSaveAsProject", cul);
            bbiSaveProject.Caption = res_man.GetString("bbiSaveProject", cul);
            bbiTrendChart.Caption = res_man.GetString("bbiTrendChart", cul);
            bbiTrendMultiChart.Caption = res_man.GetString("bbiTrendMultiChart", cul);
            bbiViewDockPanel.Caption = res_man.GetString("bbiViewDockPanel", cul);
            bbiViewProjectInfo.Caption = res_man.GetString("bbiViewProjectInfo", cul);

            // The title is reset from the resource here, so UpdateVersionInfo at the end appends
            // the version to a fresh title. Calling this method again therefore does not stack the
            // version suffix.
            Text = res_man.GetString("MainForm_title", cul);
            ribbonPage1.Text = res_man.GetString("ribbonPage1", cul);
            ribbonPageGroup1.Text = res_man.GetString("ribbonPageGroup1", cul);
            ribbonPageGroup10.Text = res_man.GetString("ribbonPageGroup10", cul);
            ribbonPageGroup16.Text = res_man.GetString("ribbonPageGroup16", cul);
            ribbonPageGroup17.Text = res_man.GetString("ribbonPageGroup17", cul);
            ribbonPageGroup7.Text = res_man.GetString("ribbonPageGroup7", cul);
            ribbonPageGroup8.Text = res_man.GetString("ribbonPageGroup8", cul);
            ribbonPageGroup9.Text = res_man.GetString("ribbonPageGroup9", cul);
            rpgAdditional.Text = res_man.GetString("rpgAdditional", cul);
            rpgTiming.Text = res_man.GetString("rpgTiming", cul);

            dockPanel1.Text = res_man.GetString("dockPanel1", cul);
            xtraTabPage1.Text = res_man.GetString("xtraTabPage1", cul);

            groupControl1.Text = res_man.GetString("groupControl1", cul);
            labelControl9.Text = res_man.GetString("labelControl9", cul);
            labelControl6.Text = res_man.GetString("labelControl6", cul);
            labelControl1.Text = res_man.GetString("labelControl1", cul);
            dockAnalTools.Text = res_man.GetString("dockAnalTools", cul);
            labelControl8.Text = res_man.GetString("labelControl8", cul);
            labelControl5.Text = res_man.GetString("labelControl5", cul);
            labelControl2.Text = res_man.GetString("labelControl2", cul);
            labelControl7.Text = res_man.GetString("labelControl7", cul);
            labelControl4.Text = res_man.GetString("labelControl4", cul);
            labelControl3.Text = res_man.GetString("labelControl3", cul);
            btnSet1.Text = res_man.GetString("btnSet1", cul);
            groupControl2.Text = res_man.GetString("groupControl2", cul);
            btnSet2.Text = res_man.GetString("btnSet2", cul);
            groupControl3.Text = res_man.GetString("groupControl3", cul);
            btnSet3.Text = res_man.GetString("btnSet3", cul);
            groupControl4.Text = res_man.GetString("groupControl4", cul);
            btnCriteria.Text = res_man.GetString("btnCriteria", cul);
            labelControl11.Text = res_man.GetString("labelControl11", cul);
            labelControl10.Text = res_man.GetString("labelControl10", cul);
            grpCtrlMulti.Text = res_man.GetString("strGrpCtrlMulti", cul);
            labelControl15.Text = res_man.GetString("strTimeSync", cul);

            // This must run after Text is assigned above, because it appends to the current title.
            UpdateVersionInfo();
        }

        /// <summary>
        /// 배포 모델별 우측 Ribbon Menu 사용여부
        /// </summary>
        /// <param name="appType"></param>
        private void InitMenuByAppType(APPLICATION_TYPE appType)
        {
            // The edition is stored here as well, so calling this method alone keeps AppType in
            // step with the enabled menus.
            this.AppType = appType;

            // MONITORING enables machine add, edit and delete and ribbonPageGroup7, and disables
            // ribbonPageGroup17 and the multi timing chart.
            if (appType == APPLICATION_TYPE.MONITORING)
            { // 수집기 버전
                this.bbiAddMachine.Enabled = true;
                this.bbiEditMachine.Enabled = true;
                this.bbiDeleteMachine.Enabled = true;
                this.ribbonPageGroup7.Enabled = true;

                this.ribbonPageGroup17.Enabled = false;
                this.bbiTrendMultiChart.Enabled = false;
            }
            else if (appType == APPLICATION_TYPE.ANALYSIS)
            { // 분석기 버전
                this.bbiAddMachine.Enabled = false;
                this.bbiEditMachine.Enabled = false;
                this.bbiDeleteMachine.Enabled = false;
                this.ribbonPageGroup7.Enabled = false;

                this.ribbonPageGroup17.Enabled = true;
                this.bbiTrendMultiChart.Enabled = true;
            }
            else if (appType == APPLICATION_TYPE.ENGINEER || appType == APPLICATION_TYPE.DEMO)
            { // 엔지니어 버전
                this.bbiAddMachine.Enabled = true;
                this.bbiEditMachine.Enabled = true;
                this.bbiDeleteMachine.Enabled = true;
                this.ribbonPageGroup7.Enabled = true;

                this.ribbonPageGroup17.Enabled = true;
                this.bbiTrendMultiChart.Enabled = true;
            }
        }

        /// <summary>
        /// 전역 변수 초기화
        /// </summary>
        private void InitializeVariables()
        {
            // The instance is stored first in the constructor sequence, so code reached during
            // later initialization can already use MainForm.Instance.
            _instance = this;
            // Starts empty. Nothing in this class adds names to it.
            _lstTimingChartLogNames = new List<string>();
        }

        private void InitAppData()
        {
            // Loads the user-defined colour data, which the constructor later reads from
            // ViewModels.dicUserDefineColor to pick the language.
            XmlUtil.LoadUserDefineColor();
        }

        /// <summary>
        /// 버전 정보 Text 갱신
        /// </summary>
        private void UpdateVersionInfo()
        {
            var ver = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            ver = ver.Substring(0, ver.Length - 2);
            Text = $"{Text} (v{ver})";
        }

        /// <summary>
        /// DevExpress 토스트 메세지
        /// </summary>
        private void InitToastNotification()
        {
            // With no license date recorded, neither a toast nor the expiry exit happens.
            if (!string.IsNullOrEmpty(JalvatiaAutorization.resultDate))
            {
                // Today's date is formatted and re-parsed so that it carries no time of day.
                // Subtracting it from the expiry date then gives a whole-day count.
                DateTime today = DateTime.ParseExact(DateTime.Now.ToString("yyyyMMdd"), "yyyyMMdd", CultureInfo.InvariantCulture);
                // The stored date must be exactly eight digits in yyyyMMdd form, otherwise
                // ParseExact throws FormatException from the Load handler.
                DateTime expireDate = DateTime.ParseExact(JalvatiaAutorization.resultDate, "yyyyMMdd", CultureInfo.InvariantCulture);
                int remainDays = expireDate.Subtract(today).Days;

                // Zero still counts as valid, so a license that expires today shows "0 Days Left".
                if (remainDays >= 0)
                {
                    // More than 10000 remaining days is displayed as a permanent license. For
                    // example, 25 remaining days gives "25 Days Left" followed by the edition name
                    // on the next line.
                    string msg = remainDays > 10000 ? "Permanent License" : remainDays.ToString() + " Days Left";
                    msg = msg + Environment.NewLine + AppType.ToString();
                    toastNotificationsManager1.CreateApplicationShortcut = DefaultBoolean.True;
                    // Requires at least one notification defined on the manager, since index 0 is
                    // read directly.
                    toastNotificationsManager1.Notifications[0].Body = msg;
                    toastNotificationsManager1.ShowNotification(toastNotificationsManager1.Notifications[0]);
                    return;
                }

                // A negative day count means the license has expired. The user sees the
                // activation-key message and the UI thread's message loop is ended.
                FlyoutDialog.Show(null, new FOAInfo("FENDAZA", LanguageUtil.GetStringLanguage("strCheckActivationKey")));
                Application.ExitThread();
            }
        }

        #region Dock Container Event

        /// <summary>
        /// Remembers the last non-hidden state of the analysis tool panel so that
        /// VisibleChartToolsDocking can restore it as auto-hide or docked.
        /// </summary>
        private DockVisibility prevStateDockAnalTool;
        private void DockAnalTools_VisibilityChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            // Hidden states are ignored so that hiding the panel programmatically does not
            // overwrite the state to restore.
            if (e.Visibility != DockVisibility.Hidden)
            {
                prevStateDockAnalTool = e.Visibility;
            }
        }

        #endregion

        #region Document Tab 관리
        /// <summary>
        /// Document Tab 생성(이미 있으면 새로 만들지 않음)
        /// </summary>
        /// <param name="docType"></param>
        /// <param name="bCreate">true : 탭에 추가, false : 탭에 추가하지 않음</param>
        /// <returns>생성된 user control (이미 있으면 null)</returns>
        private ucBase AddDocument(DOCUMENT_TYPE docType, bool bCreate = true)
        {
            ucBase ret = null;
            var exist = tabbedView.Documents.FindFirst(x => x.Caption.Equals(docType.ToString()));

            if (exist == null)
            { // tab이 없으면 신규 tab 생성
                // An enum value without a case here leaves ret null.
                switch (docType)
                {
                    case DOCUMENT_TYPE.프로젝트:
                        ret = new ucProject(docType);
                        break;
                    case DOCUMENT_TYPE.설비:
                        ret = new ucMachine(docType);
                        break;
                    case DOCUMENT_TYPE.수집스케쥴:
                        ret = new ucCollectSchedule(docType);
                        break;
                    case DOCUMENT_TYPE.타이밍차트:
                        ret = new ucTimingChart(docType);
                        break;
                    case DOCUMENT_TYPE.멀티타이밍차트:
                        ret = new ucMultiTimingChart(docType);
                        break;
                }
                // With bCreate false the control is built and returned but not added to the tabbed
                // view. The caller then owns placing it.
                if (bCreate)
                {
                    tabbedView.AddDocument(ret);
                }
            }
            FocusDocument(ret);
            return ret;
        }

        private void FocusDocument(ucBase uc)
        {
            // Activation goes through the tabbed view. It is reached on every AddDocument call,
            // including those that created nothing.
            tabbedView.ActivateDocument(uc);
        }

        #endregion

        #region TreeList Eventable

        /// <summary>
        /// TreeList 화면 갱신
        /// </summary>
        public void UpdateTreeList()
        {
            // BeginUpdate is matched by EndUpdate on both branches below, so the tree never stays
            // locked after a refresh.
            treeExplorer.BeginUpdate();
            //clear the TreeList control
            treeExplorer.DataSource = null;

            if (DataMart.Project != null)
            {
                // The tree is built from a flat list. Each item's GUID is its key and ParentID
                // points to its parent, and the project object is given as the root value that
                // top-level rows are matched against.
                treeExplorer.KeyFieldName = nameof(ProjectModel.GUID);
                treeExplorer.ParentFieldName = nameof(ProjectModel.ParentID);
                treeExplorer.RootValue = DataMart.Project;

                // The list holds the project first and then its machines, so the machines nest
                // under the project through their ParentID.
                List<BaseModel> lstBase = new List<BaseModel>();
                lstBase.Add(DataMart.Project);
                lstBase.AddRange(DataMart.Project.MachineList);

                treeExplorer.DataSource = lstBase;
                treeExplorer.EndUpdate();
                // Expansion and focus come after EndUpdate, because nodes exist only once the data
                // source has been bound.
                treeExplorer.ExpandAll();
                // Focuses and selects the first child of the first root node, which is the first
                // machine when the project has any.
                treeExplorer.FocusedNode = treeExplorer.Nodes[0].FirstNode;
                treeExplorer.SelectNode(treeExplorer.Nodes[0].FirstNode);
            }
            else
            {
                treeExplorer.EndUpdate();
            }
        }
        #endregion

        /// <summary>
        /// Finds the collection-schedule tab by its caption and refreshes that machine's row. First
        /// throws if the tab is not open, so callers must ensure it exists.
        /// </summary>
        private void UpdateMachine2CollectSchedule(MachineModel mchModel)
        {
            (tabbedView.Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control as ucCollectSchedule).UpdateMachineRow(mchModel);
        }

        /// <summary>
        /// Same lookup as above, but appends a row for a newly added machine. The
        /// collection-schedule tab must already be open.
        /// </summary>
        private void AddMachine2CollectSchedule(MachineModel mchModel)
        {
            (tabbedView.Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control as ucCollectSchedule).AddMachineRow(mchModel);
        }

        /// <summary>
        /// Same lookup, removing the machine's row from the schedule grid. It throws
        /// InvalidOperationException when no collection-schedule tab is open.
        /// </summary>
        private void RemoveMachine2CollectSchedule(MachineModel mchModel)
        {
            (tabbedView.Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control as ucCollectSchedule).RemoveMachineRow(mchModel);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The license toast or expiry exit runs on Load rather than in the constructor, so
            // AppType is set and the form is being shown.
            InitToastNotification();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an explicit Yes lets the close go ahead. Any other result sets Cancel and keeps
            // the window open.
            if (FlyoutDialog.Show(this, new FOAExitApp("Do you want really close the application ?")) == DialogResult.Yes)
            {
                e.Cancel = false;

                // A wait form is shown only when none is already visible, which avoids opening a
                // second splash form.
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                    SplashScreenManager.Default.SetWaitFormCaption("Closing ...");
                    SplashScreenManager.Default.SetWaitFormDescription("데이터수집 종료 처리 중 ...");
                }

                if (SplashScreenManager.Default.IsSplashFormVisible)
                    SplashScreenManager.CloseForm(true, true);

                // Collection is stopped through the schedule tab only when that tab is open.
                // Otherwise no stop call is made.
                if (tabbedView.Documents.Exists(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())))
                {
                    (tabbedView.Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control as ucCollectSchedule).DoTotalStop();
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After the form closes, ExitThread ends the UI thread's message loop, so the
            // application does not keep running without its main window.
            Application.ExitThread();
        }

        #region Analysis Charting

        /// <summary>
        /// When showing the panel, it returns to auto-hide if that was its last non-hidden state
        /// and is docked visibly otherwise. Hiding always uses Hidden, which the VisibilityChanged
        /// handler does not record.
        /// </summary>
        private void VisibleChartToolsDocking(bool bVisible)
        {
            if (bVisible)
            {
                if (prevStateDockAnalTool == DockVisibility.AutoHide)
                    dockAnalTools.Visibility = DockVisibility.AutoHide;
                else
                    dockAnalTools.Visibility = DockVisibility.Visible;
            }
            else
            {
                dockAnalTools.Visibility = DockVisibility.Hidden;
            }
        }

        /// <summary>
        /// Enables or disables the trend chart button and the additional ribbon group together, so
        /// the analysis commands are available only as a pair.
        /// </summary>
        private void EnableAnalysisRibbonCategory(bool bVisible)
        {
            bbiTrendChart.Enabled = bVisible;
            rpgAdditional.Enabled = bVisible;
        }

        #endregion
    }
}
