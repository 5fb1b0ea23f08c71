/*
 * Handles ribbon and dock events of the main form that act on the active tabbed document, and
 * opens box plot and histogram analysis charts. The active document is always identified by its
 * exact control type. Each open method asks for a load type first. The profile branch picks an XML
 * profile with SelectChartProfile, maps its path back to a machine with SetMachine4Profile (which
 * also moves tree focus), and builds chart data from log data. The other branch builds the chart
 * from the Gantt items already held in ViewModels. The log data attached to a new chart comes from
 * the CSV files behind the last selected chart when MakeGanttItems4SubChartProfile finds any,
 * otherwise from ViewModels.dicLogData.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using Ookii.Dialogs.WinForms;
using Jalvatia.Common;
using Jalvatia.License;
using Jalvatia.PLC.Collector;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    public partial class MainForm : RibbonForm
    {
        #region Ribbon Home - Edit

        /// <summary>
        /// Sets both zoom axes of the active chart back to a ratio of 1. For a multi-chart every
        /// contained timing chart is reset, and any other document type is left alone.
        /// </summary>
        private void btnResetViewRatio_Click(object sender, EventArgs e)
        {
            if (tabbedView.ActiveDocument == null)
            {
                return;
            }
            // GetType() equality matches only the exact type, so an instance of a subclass would
            // fall into neither branch.
            if ((tabbedView.ActiveDocument != null) && (tabbedView.ActiveDocument.Control.GetType() == typeof(Jalvatia.Fendaza.ucTimingChart)))
            {
                Jalvatia.Fendaza.ucTimingChart activeModelView = tabbedView.ActiveDocument.Control as Jalvatia.Fendaza.ucTimingChart;
                activeModelView.LogicChart.UpDownZoomByRatio(1f);
                activeModelView.LogicChart.LeftRightZoomByRatio(1f);
            }
            else if ((tabbedView.ActiveDocument != null) && (tabbedView.ActiveDocument.Control.GetType() == typeof(Jalvatia.Fendaza.ucMultiTimingChart)))
            {
                Jalvatia.Fendaza.ucMultiTimingChart activeModelView = tabbedView.ActiveDocument.Control as Jalvatia.Fendaza.ucMultiTimingChart;
                // Resets each child chart held in the multi-chart's dictionary, which
                // LoadLogData4MultiChart keys by log file name.
                foreach (var item in activeModelView.dicTimingChart.Values) //*0515 - foreach 수정
                {
                    item.LogicChart.UpDownZoomByRatio(1f);
                    item.LogicChart.LeftRightZoomByRatio(1f);
                }
            }
        }

        #endregion Ribbon Home - Edit

        #region Ribbon Home, Analysis

        #region Setting - Visibility
        /// <summary>
        /// 2020-07-21 Timing chart의 set 를 가리기 기능
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbiToggleVisibleGrid_EditValueChanged(object sender, EventArgs e)
        {
            // The toggle's value is not passed on here. The handler only calls RefreshView on the
            // active single chart's series view, and GetVisibleLines is where the toggle states
            // can be read back.
            if ((tabbedView.ActiveDocument != null) && (tabbedView.ActiveDocument.Control.GetType() == typeof(ucTimingChart)))
            {
                var activeDocument = tabbedView.ActiveDocument.Control as ucTimingChart;

                var seriesChartView = activeDocument.LogicChart.SeriesChart as UCSeriesChartView;
                seriesChartView.RefreshView();
            }
        }
        #endregion Setting - Visibility

        #region Extension
        /// <summary>
        /// 2020-11-11 멀티차트 세팅에서 스크롤바 싱크 여부 설정. Toggle switch 환경
        /// </summary>
        private void toggleXScrollSync_EditValueChanged(object sender, EventArgs e)
        {
            // Only a multi-chart reacts. With a single timing chart, another document or none
            // active, the toggle change has no effect.
            if ((tabbedView.ActiveDocument != null) && (tabbedView.ActiveDocument.Control.GetType() == typeof(ucMultiTimingChart)))
            {
                var activeDocument = tabbedView.ActiveDocument.Control as ucMultiTimingChart;

                // EditValue is unboxed directly to bool, so the toggle must hold a boolean. On
                // maps to SyncMode "I" and off maps to "P".
                if ((bool)toggleXScrollSync.EditValue)
                {
                    activeDocument.SyncMode = "I";
                }
                else
                {
                    activeDocument.SyncMode = "P";
                }
            }
        }

        /// <summary>
        /// //2020.6.7 싱글 타이밍 차트 LogFileName 가져오기
        /// </summary>
        public string GetLogNameFromActiveTrendChart()
        {
            // Returns the Text of the active single timing chart. A multi-chart, another document
            // type or no document gives an empty string.
            if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucTimingChart))
            {
                var currentTimingChart = tabbedView.ActiveDocument.Control as ucTimingChart;
                return currentTimingChart.Text;
            }
            else
                return string.Empty;
        }

        //2020.7.2 서브 프로파일(박스 플롯등) 생성시 가장 최근에 선택한 차트의 타임스템프를 가져옴
        private bool MakeGanttItems4SubChartProfile(ref Dictionary<String, Dictionary<DateTime, int?>> newDicLogData)
        {
            // Log files are collected only when a chart was selected last. Without one, this
            // returns false and callers fall back to ViewModels.dicLogData.
            if (!String.IsNullOrEmpty(ViewModels.LastSelectedLogFileName.Key))
            {
                // Looks up the log files behind the chart tab named by the last selected key. A
                // null or empty result makes the method return false, leaving the dictionary
                // untouched.
                var selectableFilesCounts = GetTimingChartFromSelectedTabName(ViewModels.LastSelectedLogFileName.Key);
                if (selectableFilesCounts != null && selectableFilesCounts.Count != 0)
                {
                    foreach (var item in selectableFilesCounts)
                    {
                        // Each CSV is loaded into a DataTable and merged into the same dictionary
                        // passed by ref, so with several files their data accumulates in one map
                        // that the caller then uses.
                        var dt = CSVUtil.LoadCsvLogListToDataTable(item);
                        ViewModels.CreateDicLogDataFromDataTable(dt, ref newDicLogData);
                    }
                    return true;
                }
                else
                    return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 2020.6.7 Box Plot chart 열기
        /// </summary>
        /// <param name="mchModel"></param>
        public void OpenBoxPlotControl(MachineModel mchModel, string logFileName)
        {
            // Stays false on the collected-data path and is set to true only after a profile-based
            // item list is built. It is passed to the chart constructor.
            bool biSub = false;//2020.7.2

            #region 분석 유형 묻기 Dialog 호출
            // The dialog's LoadType picks the branch: 분석_프로파일_기준 reads an XML profile, and any
            // other value falls through to the collected-data branch. If the dialog is not
            // confirmed with OK, nothing is opened.
            FormSelectAnalysisType dlg = new FormSelectAnalysisType();

            // dialog 에서 "예" 선택한 경우
            if (dlg.ShowDialog() == DialogResult.OK)
            #endregion
            {
                BoxPlotProfileS boxPlotProfile = new BoxPlotProfileS();
                #region 분석 프로파일 기준
                if (dlg.LoadType == ANALYSIS_CHART_LOAD_TYPE.분석_프로파일_기준)
                {
                    string selectedProfile = string.Empty;
                    // "Profile(BoxPlot)" is both the subfolder the file dialog opens in and a
                    // substring the chosen path must contain. A path without it comes back empty,
                    // and the not-a-box-plot-profile message is shown.
                    var result = SelectChartProfile(mchModel, "Profile(BoxPlot)", out selectedProfile);
                    if (result == DialogResult.Cancel)//프로파일 취소 누를시 생성 취소
                        return;
                    if (string.IsNullOrEmpty(selectedProfile))
                    {
                        FlyoutDialog.Show(Instance, new FOAInfo(String.Format(LanguageUtil.GetStringLanguage("strNotBoxPlotProfile"))));
                        return;
                    }

                    //2020.5.21 선택된 chart 프로파일에 설비가 없으면 자동으로 바꿔줌
                    mchModel = SetMachine4Profile(selectedProfile);

                    //2020.5.20 선택한 파일이 선택한 설비와 맞지 않으면 리프레쉬
                    //2020.6.3 -log 바로 앞까지 잘라서 이름이 같은지 비교(20-06-02 아니면 항상 잘림 나옴)
                    if (!String.IsNullOrEmpty(logFileName))
                    {
                        // When a file name is given, the machine resolved from the profile path
                        // must appear in it. For example, "PressA-log_0601" passes with machine
                        // "PressA", while machine "PressB" or no machine shows a message naming
                        // "PressA", the part before "-log_".
                        if (mchModel == null || !logFileName.Contains(mchModel.Name))
                        {
                            var compareName = logFileName.Split(new string[] { "-log_", }, StringSplitOptions.None);
                            FlyoutDialog.Show(Instance, new FOAInfo(String.Format(LanguageUtil.GetStringLanguage("strPlzSelectBoxPlotProfile"), compareName[0])));
                            return;
                        }
                    }
                    else
                    {
                        // Without a file name the check runs the other way: the profile path must
                        // contain the part of ViewModels.LogFileName before "-log_". For example,
                        // "PressA" must appear in a path such as
                        // "D:\Data\PressA\Profile(BoxPlot)\a.xml".
                        var splitedLogFileName = ViewModels.LogFileName.Split(new string[] { "-log_", }, StringSplitOptions.None);
                        if (mchModel == null || !selectedProfile.Contains(splitedLogFileName[0]))
                        {
                            FlyoutDialog.Show(Instance, new FOAInfo(String.Format(LanguageUtil.GetStringLanguage("strPlzSelectBoxPlotProfile"), splitedLogFileName[0])));
                            return;
                        }
                    }

                    // A fresh dictionary is filled from the last selected chart's files. If none
                    // are found, the ViewModels.dicLogData reference itself is assigned, so the
                    // new chart then refers to that same dictionary object.
                    var newDicLogData = new Dictionary<string, Dictionary<DateTime, int?>>();
                    if (!MakeGanttItems4SubChartProfile(ref newDicLogData)) //2020.7.3 뷰모델에 있는 기존 변수를 사용 -> 2020.7.3 newDicLogData 생성
                        newDicLogData = ViewModels.dicLogData;

                    // Only the profile object is kept; the nine out values are discarded.
                    boxPlotProfile = XmlUtil.LoadBoxPlotProfile(selectedProfile, out _, out _, out _, out _, out _, out _, out _, out _, out _);

                    var lstBoxPlotChartGanttItem = DataMart.InitBoxPlotFromLogData(newDicLogData, boxPlotProfile, mchModel);
                    biSub = true;

                    // A wait form that is already visible is reused instead of opening a second
                    // one. Either way it is closed once the document has been added.
                    if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                        SplashScreenManager.Default.SetWaitFormDescription("Loading ...");
                    }
                    var newChart = new ucBoxPlotChart(DOCUMENT_TYPE.BoxPlot, lstBoxPlotChartGanttItem, biSub, mchModel, boxPlotProfile);
                    tabbedView.AddDocument(newChart);
                    if (SplashScreenManager.Default.IsSplashFormVisible)
                        SplashScreenManager.CloseForm(true, true);

                    if (!String.IsNullOrEmpty(logFileName))
                    {
                        // When the name contains the project name, only the segment after the
                        // first "<project>_" is kept. For example, project "Line1" and
                        // "Line1_PressA-log_0601" give "PressA-log_0601". Otherwise the name is
                        // used as given.
                        logFileName = logFileName.Contains(DataMart.Project.Name) ? logFileName.Split(new string[] { DataMart.Project.Name + "_" }, StringSplitOptions.None)[1] : logFileName; // 2020.5.9 설비명 뒤의 String을 추출하는 것을 신뢰하기 어려움
                    }
                    else
                    {
                        logFileName = ViewModels.LogFileName;
                    }
                    // On this path LogName holds the selected profile's file path, while Text and
                    // Tag both hold the shortened log name.
                    newChart.LogName = selectedProfile;
                    newChart.Text = (string)(newChart.Tag = logFileName);
                    newChart.dicLogData = newDicLogData;
                    FocusDocument(newChart);
                }
                #endregion 분석 프로파일 기준
                #region 수집 Data 기준
                else
                {
                    // Only a null key is rejected here, whereas MakeGanttItems4SubChartProfile
                    // also treats an empty key as having no selection.
                    if (ViewModels.LastSelectedLogFileName.Key == null)
                    {
                        FlyoutDialog.Show(this, new FOAInfo($"{LanguageUtil.GetStringLanguage("Warn")}", $"{LanguageUtil.GetStringLanguage("strNoData")}"));
                        return;
                    }
                    // 2020.5.9 멀티차트는 특별 케이스로 파일 이름을 직접 비교할 수 밖에 없음 (20-06-02 수정)

                    if (ViewModels.LastSelectedLogFileName.Key.Contains("멀티차트") || ViewModels.LastSelectedLogFileName.Key.Contains("MultiChart"))
                    {
                        // For a key containing "멀티차트" or "MultiChart", the stored value is cut to
                        // the segment after the first "<project>_". Other charts use the stored
                        // value unchanged.
                        logFileName = ViewModels.LastSelectedLogFileName.Value.Split(new string[] { DataMart.Project.Name + "_" }, StringSplitOptions.None)[1];
                    }
                    else
                    {
                        logFileName = ViewModels.LastSelectedLogFileName.Value;
                    }

                    //2020.7.2 ViewModels.lstGanttItems 공백 체크
                    if (ViewModels.lstGanttItems == null || ViewModels.lstGanttItems.Count == 0)
                    {
                        // Returning here, before the splash is shown, means an empty Gantt item
                        // list leaves no wait form or document behind.
                        FlyoutDialog.Show(this, new FOAInfo($"{LanguageUtil.GetStringLanguage("Warn")}", $"{LanguageUtil.GetStringLanguage("strNoData")}"));
                        return;
                    }

                    var newDict = new Dictionary<string, Dictionary<DateTime, int?>>();
                    if (!MakeGanttItems4SubChartProfile(ref newDict)) //2020.7.3 뷰모델에 있는 기존 변수를 사용 -> 2020.7.3 newDicLogData 생성
                        newDict = ViewModels.dicLogData;

                    if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                        SplashScreenManager.Default.SetWaitFormDescription("Loading ...");
                    }
                    // Runs before the constructor so that ViewModels.lstGanttItems is already
                    // updated when it is handed to the new chart.
                    SetSelectedGanttItemChanged();//20.06.21 BOX PLOT이 설비콤보박스에 따라 출력됨에도 현재 표출 조건으로 설정되도록 수정
                    // On this path boxPlotProfile is still the empty instance created above, and
                    // biSub is false.
                    var newChart = new ucBoxPlotChart(DOCUMENT_TYPE.BoxPlot, ViewModels.lstGanttItems, biSub, mchModel, boxPlotProfile);
                    tabbedView.AddDocument(newChart);
                    if (SplashScreenManager.Default.IsSplashFormVisible)
                        SplashScreenManager.CloseForm(true, true);

                    // LogName is left empty here, unlike the profile path where it holds the XML
                    // path.
                    newChart.LogName = string.Empty;
                    newChart.Text = (string)(newChart.Tag = logFileName);
                    newChart.dicLogData = newDict;
                    FocusDocument(newChart);
                }
                #endregion 수집 Data 기준
            }
        }
        /// <summary>
        /// 2020.6.7 Histogram chart 열기
        /// </summary>
        /// <param name="mchModel"></param>
        public void OpenHistoramControl(MachineModel mchModel, string logFileName)
        {
            #region 분석 유형 묻기 Dialog 호출
            // Follows the same two-branch flow as OpenBoxPlotControl. The differences are the
            // "Profile(Histogram)" folder, a single CGanttItem instead of a list, a null check on
            // that item, and six discarded out values.
            FormSelectAnalysisType dlg = new FormSelectAnalysisType();

            // dialog 에서 "예" 선택한 경우
            if (dlg.ShowDialog() == DialogResult.OK)
            #endregion
            {
                HistogramProfileS histogramProfile = new HistogramProfileS();
                #region 분석 프로파일 기준
                if (dlg.LoadType == ANALYSIS_CHART_LOAD_TYPE.분석_프로파일_기준)
                {
                    string selectedProfile = string.Empty;
                    // The selected path must contain "Profile(Histogram)", otherwise it comes back
                    // empty and the not-a-histogram-profile message is shown.
                    var result = SelectChartProfile(mchModel, "Profile(Histogram)", out selectedProfile);
                    if (result == DialogResult.Cancel)//프로파일 취소 누를시 생성 취소
                        return;
                    if (string.IsNullOrEmpty(selectedProfile))
                    {
                        FlyoutDialog.Show(Instance, new FOAInfo(String.Format(LanguageUtil.GetStringLanguage("strNotHistoProfile"))));
                        return;
                    }

                    //2020.5.21 선택된 chart 프로파일에 설비가 없으면 자동으로 바꿔줌
                    mchModel = SetMachine4Profile(selectedProfile);

                    //2020.5.20 선택한 파일이 선택한 설비와 맞지 않으면 리프레쉬
                    //2020.6.3 -log 바로 앞까지 잘라서 이름이 같은지 비교(20-06-02 아니면 항상 잘림 나옴)
                    if (!String.IsNullOrEmpty(logFileName))
                    {
                        if (mchModel == null || !logFileName.Contains(mchModel.Name))
                        {
                            var compareName = logFileName.Split(new string[] { "-log_", }, StringSplitOptions.None);
                            FlyoutDialog.Show(Instance, new FOAInfo(String.Format(LanguageUtil.GetStringLanguage("strPlzSelectHistoProfile"), compareName[0])));
                            return;
                        }
                    }
                    else
                    {
                        var splitedLogFileName = ViewModels.LogFileName.Split(new string[] { "-log_", }, StringSplitOptions.None);
                        if (mchModel == null || !selectedProfile.Contains(splitedLogFileName[0]))
                        {
                            FlyoutDialog.Show(Instance, new FOAInfo(String.Format(LanguageUtil.GetStringLanguage("strPlzSelectHistoProfile"), splitedLogFileName[0])));
                            return;
                        }
                    }

                    var newDicLogData = new Dictionary<string, Dictionary<DateTime, int?>>();
                    if (!MakeGanttItems4SubChartProfile(ref newDicLogData)) //2020.7.3 뷰모델에 있는 기존 변수를 사용 -> 2020.7.3 newDicLogData 생성
                        newDicLogData = ViewModels.dicLogData;

                    // Only the profile object is kept; the six out values are discarded.
                    histogramProfile = XmlUtil.LoadHistogramProfile(selectedProfile, out _, out _, out _, out _, out _, out _);

                    CGanttItem newChartItem = DataMart.InitHistogramFromLogData(newDicLogData, histogramProfile, mchModel);
                    // A null item from InitHistogramFromLogData means there is nothing to plot, so
                    // the method stops before any wait form or document is created.
                    if (newChartItem == null)
                    {
                        FlyoutDialog.Show(this, new FOAInfo($"{LanguageUtil.GetStringLanguage("Warn")}", $"{LanguageUtil.GetStringLanguage("strNoData")}"));
                        return;
                    }

                    if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                        SplashScreenManager.Default.SetWaitFormDescription("Loading ...");
                    }
                    // Histogram charts are always constructed with false for the flag that box
                    // plots set to true on their profile path.
                    var newChart = new ucHistogramChart(DOCUMENT_TYPE.히스토그램, newChartItem, false, mchModel, histogramProfile);
                    tabbedView.AddDocument(newChart);
                    if (SplashScreenManager.Default.IsSplashFormVisible)
                        SplashScreenManager.CloseForm(true, true);

                    if (!String.IsNullOrEmpty(logFileName))
                    {
                        logFileName = logFileName.Contains(DataMart.Project.Name) ? logFileName.Split(new string[] { DataMart.Project.Name + "_" }, StringSplitOptions.None)[1] : logFileName; // 2020.5.9 설비명 뒤의 String을 추출하는 것을 신뢰하기 어려움
                    }
                    else
                    {
                        logFileName = ViewModels.LogFileName;
                    }
                    newChart.LogName = selectedProfile;
                    newChart.Text = (string)(newChart.Tag = logFileName);
                    newChart.dicLogData = newDicLogData;
                    FocusDocument(newChart);
                }
                #endregion 분석 프로파일 기준
                #region 수집 Data 기준
                else
                {
                    // As in the box plot path, only a null key is rejected, not an empty one.
                    if (ViewModels.LastSelectedLogFileName.Key == null)
                    {
                        FlyoutDialog.Show(this, new FOAInfo($"{LanguageUtil.GetStringLanguage("Warn")}", $"{LanguageUtil.GetStringLanguage("strNoData")}"));
                        return;
                    }
                    // 2020.5.9 멀티차트는 특별 케이스로 파일 이름을 직접 비교할 수 밖에 없음 (20-06-02 수정)
                    if (ViewModels.LastSelectedLogFileName.Key.Contains("멀티차트") || ViewModels.LastSelectedLogFileName.Key.Contains("MultiChart"))
                    {
                        logFileName = ViewModels.LastSelectedLogFileName.Value.Split(new string[] { DataMart.Project.Name + "_" }, StringSplitOptions.None)[1];
                    }
                    else
                    {
                        logFileName = ViewModels.LastSelectedLogFileName.Value;
                    }

                    //2020.7.2 ViewModels.lstGanttItems 공백 체크
                    if (ViewModels.lstGanttItems == null || ViewModels.lstGanttItems.Count == 0)
                    {
                        FlyoutDialog.Show(this, new FOAInfo($"{LanguageUtil.GetStringLanguage("Warn")}", $"{LanguageUtil.GetStringLanguage("strNoData")}"));
                        return;
                    }

                    var newDicLogData = new Dictionary<string, Dictionary<DateTime, int?>>();
                    if (!MakeGanttItems4SubChartProfile(ref newDicLogData)) //2020.7.3 뷰모델에 있는 기존 변수를 사용 -> 2020.7.3 newDicLogData 생성
                        newDicLogData = ViewModels.dicLogData;

                    if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                        SplashScreenManager.Default.SetWaitFormDescription("Loading ...");
                    }
                    SetSelectedGanttItemChanged();//20.06.21 Histogram이 설비콤보박스에 따라 출력됨에도 현재 표출 조건으로 설정되도록 수정
                    // Only the first Gantt item is charted, which the count check above guarantees
                    // exists. A null profile is passed, unlike the box plot path that passes an
                    // empty profile object, and LogName is not set.
                    var newChart = new ucHistogramChart(DOCUMENT_TYPE.히스토그램, ViewModels.lstGanttItems[0], false, mchModel, null);
                    tabbedView.AddDocument(newChart);
                    if (SplashScreenManager.Default.IsSplashFormVisible)
                        SplashScreenManager.CloseForm(true, true);

                    newChart.Text = (string)(newChart.Tag = logFileName);
                    newChart.dicLogData = newDicLogData;
                    FocusDocument(newChart);//20.06.21 Histogram이 설비콤보박스에 따라 출력됨에도 현재 표출 조건으로 설정되도록 수정
                }
                #endregion 수집 Data 기준
            }
        }


        #endregion Extension
        #endregion Ribbon Home, Analysis


        #region Setting - Miscellaneous
        /// <summary>
        /// Cancelling the sizing event keeps the old size, so any drag that would make the Analysis
        /// Tools panel narrower than 320 is refused. For example, 319 is rejected and 320 is
        /// accepted. Other panels resize freely.
        /// </summary>
        private void dockManager_Sizing(Object sender, DevExpress.XtraBars.Docking.SizingEventArgs e)
        {
            // Analysis Tools 패널의 최소 폭 유지
            if (e.Panel == dockAnalTools)
            {
                if (e.NewSize.Width < 320)
                    e.Cancel = true;
            }
        }
        #endregion

        #region *Extension

        /// <summary>
        /// Pressing Delete on a focused machine row asks for confirmation, then removes the machine
        /// from the project, records its GUID, closes a document captioned with its name, and
        /// rebuilds the tree. Other keys are ignored.
        /// </summary>
        private void treeExplorer_KeyDown(object sender, KeyEventArgs e)
        {
            //trEqp 에서 Delete 키를 누르면 MachineList 에서 제거
            if (e.KeyCode == Keys.Delete)
            {
                // 트리 뷰에서 선택한 항목이 machine 이 아니면 패스
                var selectedMachine = treeExplorer.GetFocusedRow() as MachineModel;
                if (selectedMachine == null)
                {
                    FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("strPlzSelectEqp")));
                    return;
                }

                if (FlyoutDialog.Show(this, new FOAConfirm($"{LanguageUtil.GetStringLanguage("UCMultiStepTagTable_Delete")}", $"{String.Format(LanguageUtil.GetStringLanguage("strWYLDeleteSelectedMachine"), selectedMachine.Name)}")) == DialogResult.Yes)
                {
                    // 프로젝트에서 대상 설비 모델 제거
                    DataMart.Project.RemoveMachine(selectedMachine);
                    // The GUID goes into DataMart.RemoveReadyMachines in addition to the removal
                    // from the project model.
                    DataMart.RemoveReadyMachines.Add(selectedMachine.GUID);

                    // 만약에 차트 뷰가 열려 있으면 닫기
                    if (tabbedView.Documents.Exists(x => x.Caption.Equals(selectedMachine.Name)))
                    {
                        // Documents are matched by caption equal to the machine name; if several
                        // share that caption, only the first one is closed.
                        tabbedView.RemoveDocument(tabbedView.Documents.First(x => x.Caption.Equals(selectedMachine.Name)).Control);
                    }
                    FlyoutDialog.Show(this, new FOAInfo(String.Format(LanguageUtil.GetStringLanguage("strDeleteSelectedMachine"), selectedMachine.Name)));

                    // 트리 뷰 갱신
                    UpdateTreeList();
                }
            }
        }
        #endregion

        #region *Event Handler

        // 도킹 패널이 이동하는 경우 대응
        private void dockManager_StartDocking(object sender, DockPanelCancelEventArgs e)
        {
            // 이동하는 대상 패널이 Analysis Tools 이면 무조건 도킹하지 않도록 셋팅
            if (e.Panel == dockAnalTools)
                e.Cancel = true;
        }



        #endregion

        // contact remark 즉시 반영
        public void UpdateContactRemark()
        {
            // Refreshes the open machine view for the focused tree row. With no machine focused,
            // or no document captioned with its name, nothing happens.
            var selectedMachine = this.treeExplorer.GetFocusedRow() as MachineModel;
            if (selectedMachine == null)
            {
                return;
            }

            // tabbedView에 사용중인 문서가 없으면 pass
            if (tabbedView.Documents.Exists(x => x.Caption.Equals(selectedMachine.Name)))
            {
                //2020.4.22 조건을 찾아 해당 배열을 반환 Exists는 리스트에 있는지 파악 First는 해당 값을 반환
                var activeModelView = tabbedView.Documents.First(x => x.Caption.Equals(selectedMachine.Name)).Control as ucMachine;
                // Pushes the current model state into the first document whose caption equals the
                // machine name.
                activeModelView.UpdateFromMachineModel(selectedMachine);
            }
        }

        /// <summary>
        /// 2020.3.24 logFileNames의 일치 체크
        /// </summary>
        /// <param name="lstLogFileNames"></param>
        /// <returns></returns>
        public bool DistinctCheck4MultiChart(List<String> lstLogFileNames)
        {
            // Distinct uses default string equality, which is case-sensitive. For example,
            // ["a.csv","b.csv","a.csv"] gives 2 distinct names against 3 entries, so the message
            // is shown and false is returned. An empty list passes.
            if (lstLogFileNames.Distinct().ToList().Count != lstLogFileNames.Count)
            {
                FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("strFileDuplicated")));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 2020.3.24 리스트로 받아서 multichart에서 공통적으로 사용할 수 있게 수정
        /// 2020.4.14 그룹 이동 후, 파일 탐색기에서 선택한 start 로그파일명 파싱 오류 해결
        /// </summary>
        /// <param name="lstLogFileNames"></param>
        /// <param name="ucMulti"></param>
        /// <returns></returns>
        public bool LoadLogData4MultiChart(List<String> lstLogFileNames, ucMultiTimingChart ucMulti)
        {
            // Each name becomes its own ucTimingChart, registered in ucMulti.dicTimingChart under
            // that name, and machineModel is set only when a machine row is focused.
            // Dictionary.Add throws if a name is already a key, including one added by an earlier
            // call, so DistinctCheck4MultiChart can be used to screen the list first.
            var mchModel = this.treeExplorer.GetFocusedRow() as MachineModel;
            foreach (var logFileName in lstLogFileNames)
            {
                var ucTiming = new ucTimingChart(DOCUMENT_TYPE.타이밍차트);
                if (mchModel != null)
                {
                    ucTiming.machineModel = mchModel;
                }
                ucTiming._lstLogNames.Add(logFileName);
                ucMulti.dicTimingChart.Add(logFileName, ucTiming);
            }

            return true;
        }

        #region 2020-06-04

        /// <summary>
        /// Opens an XML file dialog in the machine's profile folder and returns OK only if a file
        /// was chosen. A chosen path that does not contain the profile name still returns OK but
        /// with an empty path. For example, a file picked from "Profile(Trend)" when
        /// "Profile(BoxPlot)" was asked for. Callers treat that as the wrong profile type.
        /// </summary>
        public DialogResult SelectChartProfile(MachineModel selectedMachine, string profile, out string selectedProfile)
        {
            DialogResult result = DialogResult.Cancel;
            selectedProfile = string.Empty;

            // With no machine the path is empty, so no folder is created and the dialog opens
            // without a preset directory.
            var strPath = GetDefaultProfilePath(selectedMachine, profile);

            var dlg = new OpenFileDialog();
            dlg.Title = LanguageUtil.GetStringLanguage("strOpenDialog");
            dlg.InitialDirectory = strPath;
            dlg.Filter = "XML File (*.xml)|*.xml";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                selectedProfile = dlg.FileName;
                result = DialogResult.OK;
            }
            else
            {
                result = DialogResult.Cancel;
            }

            // Runs on cancel as well, where selectedProfile is already empty. The check is a
            // case-sensitive substring test on the full path.
            if (!selectedProfile.Contains(profile))
                selectedProfile = string.Empty;
            return result;
        }

        public string GetDefaultProfilePath(MachineModel selectedMachine, string profile)
        {
            // The profile folder sits next to the machine's log folder. For example, PathLog
            // "D:\Data\PressA\Log" with "Profile(BoxPlot)" gives
            // "D:\Data\PressA\Profile(BoxPlot)". It is created if missing, so opening the dialog
            // can create a directory.
            var strPath = selectedMachine != null ? Path.Combine(Directory.GetParent(selectedMachine.PathLog).FullName, profile) : string.Empty;
            if (!string.IsNullOrEmpty(strPath))
            {
                Jalvatia.Common.DirectoryUtil.NotExistCreate(strPath);
            }
            return strPath;
        }
        #endregion

        #region *Extension

        /// <summary>
        /// 2020.5.21 Analysis Chart에서 프로파일에 해당하는 설비를 찾고 선택해줌
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public MachineModel SetMachine4Profile(string path)
        {
            if (path == null || path == string.Empty) //프로파일이 없으면 공통 기준(UI에 선택한 설비 기준) 차트 생성
                return null;

            // Splits on both '\\' and the platform separator; on Windows these are the same
            // character.
            var slicedPath = path.Split(new char[] { '\\', Path.DirectorySeparatorChar }).ToArray();

            for (int i = 0; i < DataMart.Project.MachineList.Count; i++)
            {
                // The machine name is taken from the third-from-last segment. For example,
                // "D:\Data\PressA\Profile(BoxPlot)\a.xml" splits into five parts, and index 2 is
                // "PressA". Matching is exact, and the first machine with that name wins.
                if (DataMart.Project.MachineList[i].Name == slicedPath[slicedPath.Count() - 3])//<설비뷰어경로>\Log\Profile\Trend에 3칸
                {
                    // The list index is reused as a tree index, so this relies on MachineList
                    // order matching the child order under the tree's first root node.
                    MainForm.Instance.SetFocusedMachine(i);
                    return DataMart.Project.MachineList[i];
                }
            }
            // With no matching name the result is null, which the open methods turn into the
            // please-select-profile message.
            return null;
        }

        /// <summary>
        /// 2020.5.21 Analysis Chart에 설비 선택 포커싱
        /// </summary>
        public void SetFocusedMachine(int treeExplorerIndex)
        {
            // The index points into the children of the first root node, so the tree must already
            // be populated with at least that many machines.
            treeExplorer.SetFocusedNode(treeExplorer.Nodes[0].Nodes[treeExplorerIndex]);
        }
        /// <summary>
        /// 2020.7.1 멀티 타이밍 차트에서 SET1~SET3의 가려야할 차트 파악
        /// </summary>
        /// <returns></returns>
        public List<bool> GetVisibleLines()
        {
            // The order is fixed: Set1, Set2, Set3, then the criteria toggle. Each EditValue is
            // unboxed to bool.
            var visibleLines = new List<bool>
            {
                (bool)ToggleVisibleSet1.EditValue,
                (bool)ToggleVisibleSet2.EditValue,
                (bool)ToggleVisibleSet3.EditValue,
                (bool)toggleVisibleCriteria.EditValue // 2020.7.1 cursor1의 value-기준선이라 불리기로 함
            };
            return visibleLines;
        }
        /// <summary>
        /// 2020.7.6 멀티차트 체크
        /// </summary>
        /// <returns></returns>
        public bool IsMultiChart()
        {
            // Returns true only for an active multi-chart. A single timing chart, another document
            // type or no document all return false.
            if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucMultiTimingChart))
            {
                return true;
            }
            else if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucTimingChart))
            {
                return false;
            }
            else
            {
                return false;
            }
        }
        #endregion //*Extension
    }
}
