/*
 * Keeps per-tab timing chart indicator state, finds the gantt items selected in the last-used
 * timing chart, and runs periodic license checks and license re-registration for the main form.
 * UpdateBtnState builds an eight-slot indicator model for a tab and stores it in
 * ViewModels.dicTimeIndicators under the tab name. GetTimingChartFromSelectedTabName and
 * SetSelectedGanttItemChanged find a chart by document caption, and inside a multi chart by
 * group-control text, using ViewModels.LastSelectedLogFileName as caption/group pair. A failed
 * periodic license check dims the form, while a successful re-registration rebuilds the menus,
 * closes every document and drops the loaded project.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using Ookii.Dialogs.WinForms;
using Jalvatia.Fendaza.ThreadClass;
using log4net;
using Jalvatia.License;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Passes back the active document's text only when its control is exactly
        /// ucMultiTimingChart (GetType equality, so a derived control does not match); with no
        /// active document or another control type, name becomes an empty string.
        /// </summary>
        public void GetMultiChartName(ref string name)
        {
            if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucMultiTimingChart))
            {
                name = tabbedView.ActiveDocument.Control.Text;
            }
            else
            {
                name = string.Empty;
            }
        }

        #region Timing Chart Indicator 버튼 인디케이터
        /// <summary>
        /// Indicator 타이밍차트 Set 초기화
        /// </summary>
        /// <param name="isFirst"></param>
        /// <param name="tabName"></param>
        private void UpdateBtnState(bool isFirst, string tabName)
        {
            // A fresh model is built on every call, so its dictionary always starts empty and the
            // fixed keys 0 to 7 cannot collide.
            TimeIndicatorModel time = new TimeIndicatorModel(tabName);
            // First-time defaults: slots 0 to 2 are the three indicator sets with zeroed start,
            // end and distance, slots 3 to 7 carry only a flag, and only slots 4 and 5 start
            // switched on.
            if (isFirst)
            {
                #region Decl
                var indicator0 = new Indicators(false, 0, "00:00:00.000", "00:00:00.000", "0.000");
                var indicator1 = new Indicators(false, 1, "00:00:00.000", "00:00:00.000", "0.000");
                var indicator2 = new Indicators(false, 2, "00:00:00.000", "00:00:00.000", "0.000");
                var indicator3 = new Indicators(false, 3, "", "", "");
                var indicator4 = new Indicators(true, 4, "", "", "");
                var indicator5 = new Indicators(true, 5, "", "", "");
                var indicator6 = new Indicators(false, 6, "", "", "");
                var indicator7 = new Indicators(false, 7, "", "", "");

                time.dicIndicators.Add(0, indicator0);
                time.dicIndicators.Add(1, indicator1);
                time.dicIndicators.Add(2, indicator2);
                time.dicIndicators.Add(3, indicator3);
                time.dicIndicators.Add(4, indicator4);
                time.dicIndicators.Add(5, indicator5);
                time.dicIndicators.Add(6, indicator6);
                time.dicIndicators.Add(7, indicator7);
                #endregion
            }
            else
            {
                #region Decl
                // Reads the live editor values; each toggle's EditValue must hold a boolean
                // because the unboxing cast throws on null or another type, and each text editor's
                // EditValue must be non-null for ToString.
                var indicator0 = new Indicators(
                        (bool)ToggleVisibleSet1.EditValue,
                        0,
                        teIndicatorStartSet1.EditValue.ToString(),
                        teIndicatorEndSet1.EditValue.ToString(),
                        teTimeDistanceSet1.EditValue.ToString()
                    );
                var indicator1 = new Indicators(
                        (bool)ToggleVisibleSet2.EditValue,
                        1,
                        teIndicatorStartSet2.EditValue.ToString(),
                        teIndicatorEndSet2.EditValue.ToString(),
                        teTimeDistanceSet2.EditValue.ToString()
                    );
                var indicator2 = new Indicators(
                        (bool)ToggleVisibleSet3.EditValue,
                        2,
                        teIndicatorStartSet3.EditValue.ToString(),
                        teIndicatorEndSet3.EditValue.ToString(),
                        teTimeDistanceSet3.EditValue.ToString()
                    );
                var indicator3 = new Indicators(
                        (bool)toggleVisibleCriteria.EditValue,
                        3,
                        "",
                        "",
                        ""
                    );
                // Slot 4 records the X-scroll sync toggle and slot 3 the criteria-line toggle;
                // their time strings stay empty.
                var indicator4 = new Indicators(
                        (bool)toggleXScrollSync.EditValue,
                        4,
                        "",
                        "",
                        ""
                    );

                // A set button counts as on when its PaintStyle is Default and off for any other
                // paint style; these three states fill slots 5 to 7.
                bool btnSetState0 = btnSet1.PaintStyle == DevExpress.XtraEditors.Controls.PaintStyles.Default ? true : false;
                bool btnSetState1 = btnSet2.PaintStyle == DevExpress.XtraEditors.Controls.PaintStyles.Default ? true : false;
                bool btnSetState2 = btnSet3.PaintStyle == DevExpress.XtraEditors.Controls.PaintStyles.Default ? true : false;

                var indicator5 = new Indicators(
                        btnSetState0,
                        5,
                        "",
                        "",
                        ""
                    );
                var indicator6 = new Indicators(
                        btnSetState1,
                        6,
                        "",
                        "",
                        ""
                    );
                var indicator7 = new Indicators(
                        btnSetState2,
                        7,
                        "",
                        "",
                        ""
                    );
                
                time.dicIndicators.Add(0, indicator0);
                time.dicIndicators.Add(1, indicator1);
                time.dicIndicators.Add(2, indicator2);
                time.dicIndicators.Add(3, indicator3);
                time.dicIndicators.Add(4, indicator4);
                time.dicIndicators.Add(5, indicator5);
                time.dicIndicators.Add(6, indicator6);
                time.dicIndicators.Add(7, indicator7);
                #endregion
            }
            // Removing an existing entry first lets repeated calls for the same tab replace the
            // saved model instead of adding a second entry under that name.
            if (ViewModels.dicTimeIndicators.ContainsKey(tabName))
            {
                ViewModels.dicTimeIndicators.Remove(tabName);
            }
            ViewModels.dicTimeIndicators.Add(tabName, time);
        }
        #endregion

        #region Last Selected TimingChart Gantt Item Find
        /// <summary>
        /// Returns the log names of the chart in the tab whose caption equals lastSelTabName, or an
        /// empty list when no tab matches. A caption containing "멀티차트" or "MultiChart" marks a
        /// multi chart, whose first child with group text equal to LastSelectedLogFileName.Value is
        /// used; no such child also gives an empty list. The result is the chart's own list object,
        /// so caller changes reach the chart.
        /// </summary>
        private List<string> GetTimingChartFromSelectedTabName(string lastSelTabName)
        {
            List<string> lstGanttItemGroupName = new List<string>();
            if (tabbedView.Documents.Exists(x => x.Caption.Equals(lastSelTabName)))
            {
                if (lastSelTabName.Contains("멀티차트") || lastSelTabName.Contains("MultiChart"))
                {
                    foreach (ucTimingChart uc in (tabbedView.Documents.First(x => x.Caption.Equals(lastSelTabName)).Control as ucMultiTimingChart).dicTimingChart.Values)
                    {
                        if (uc.GetGroupContol().Text.Equals(ViewModels.LastSelectedLogFileName.Value))
                        {
                            lstGanttItemGroupName = uc._lstLogNames;
                            break;
                        }
                    }
                }
                else
                {
                    lstGanttItemGroupName = (tabbedView.Documents.First(x => x.Caption.Equals(lastSelTabName)).Control as ucTimingChart)._lstLogNames;
                }
            }
            return lstGanttItemGroupName;
        }

        /// <summary>
        /// Rebuilds ViewModels.lstGanttItems from the selection in the chart named by
        /// LastSelectedLogFileName, where Key is the tab caption and Value the child chart's group
        /// text. When no tab has that caption the list is left as it was; when a tab matches, the
        /// list is cleared first, so a missing child or a null selection leaves it empty.
        /// </summary>
        private void SetSelectedGanttItemChanged()
        {
            if (tabbedView.Documents.Exists(x => x.Caption.Equals(ViewModels.LastSelectedLogFileName.Key)))
            {
                ViewModels.lstGanttItems.Clear();
                #region 멀티차트 내부 차트 찾기
                if (ViewModels.LastSelectedLogFileName.Key.Contains("멀티차트") || ViewModels.LastSelectedLogFileName.Key.Contains("MultiChart"))
                {
                    foreach (ucTimingChart uc in (tabbedView.Documents.First(x => x.Caption.Equals(ViewModels.LastSelectedLogFileName.Key)).Control as ucMultiTimingChart).dicTimingChart.Values)
                    {
                        if (uc.GetGroupContol().Text.Equals(ViewModels.LastSelectedLogFileName.Value))
                        {                            
                            // Returning here skips the AddRange, so the list stays cleared for a
                            // null selection.
                            if (uc.LogicChart.GetSelectedGanttItems() == null) return;
                            ViewModels.lstGanttItems.AddRange(uc.LogicChart.GetSelectedGanttItems());
                            break;
                        }
                    }
                }
                else
                {
                    ucTimingChart uc = tabbedView.Documents.First(x => x.Caption.Equals(ViewModels.LastSelectedLogFileName.Key)).Control as ucTimingChart;
                    if (uc.LogicChart.GetSelectedGanttItems() != null)
                    {
                        ViewModels.lstGanttItems.AddRange(uc.LogicChart.GetSelectedGanttItems());
                    }
                }
                #endregion
            }
        }
        #endregion

        #region License Re Regist
        /// <summary>
        /// Replaces the license checker, starts its check timer through AuthCheckTimer and then
        /// hooks IntervalAuthCheck to the timer's Elapsed event, so licenseCheckClass is set before
        /// any tick reaches the handler.
        /// </summary>
        public void InitIntervalLicenseCheck()
        {
            licenseCheckClass = new ThreadClass.LicenseCheckThreadClass();
            licenseCheckClass.AuthCheckTimer();
            licenseCheckClass.timer.Elapsed += new ElapsedEventHandler(IntervalAuthCheck);
        }
        /// <summary>
        /// When a timed check fails the form is dimmed to 30 percent opacity; nothing in this code
        /// restores full opacity after a later passing check.
        /// </summary>
        public void IntervalAuthCheck(object sender, ElapsedEventArgs e)
        {
            if (!licenseCheckClass.TimerElapsedLicenseChecker())
            {
                this.Opacity = 0.3;
            }
        }

        /// <summary>
        /// Picks the path by the current license: a valid local authorization opens the manager
        /// with the generated client key, a valid server authorization opens it without one, and
        /// with neither the manager opens as well. Confirming reapplies the license, and the local
        /// and fallback paths then show expiry date, key and app type. Cancelling only matters in
        /// the fallback path, where it shows a prompt and ends the application.
        /// </summary>
        private void bbiRegistLicense_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (JalvatiaAutorization.LicenseCheck())
            {
                // AppType is taken from the valid authorization before the dialog;
                // UpdateLicenseReRegist then sets it again from JalvatiaAutorization.
                AppType = JalvatiaAutorization.AppType;
                FormLicenseManager f = new FormLicenseManager(JalvatiaAutorization.genClientKey);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    UpdateLicenseReRegist();
                    string str = "Expire Date : " + JalvatiaAutorization.resultDate + Environment.NewLine +
                    "Key : " + JalvatiaAutorization.genClientKey + Environment.NewLine + "App Type : " + AppType.ToString();
                    FlyoutDialog.Show(null, new FOAInfo("FENDAZA License Manager", str));
                }
            }
            else if (JalvatiaServerAuth.LicenseCheck())
            {
                AppType = JalvatiaServerAuth.AppType;
                FormLicenseManager f = new FormLicenseManager();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    UpdateLicenseReRegist();
                }
            }
            else
            {
                FormLicenseManager f = new FormLicenseManager();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    UpdateLicenseReRegist();
                    // Built after UpdateLicenseReRegist, so the shown app type is the one just
                    // read from JalvatiaAutorization.
                    string str = "Expire Date : " + JalvatiaAutorization.resultDate + Environment.NewLine +
                    "Key : " + JalvatiaAutorization.genClientKey + Environment.NewLine + "App Type : " + AppType.ToString();
                    FlyoutDialog.Show(null, new FOAInfo("FENDAZA License Manager", str));
                }
                else
                {
                    FlyoutDialog.Show(null, new FOAInfo("FENDAZA", LanguageUtil.GetStringLanguage("strPlzCheckLicense")));
                    Program.LicenseCheckApplicationKill();
                }
            }
        }
        /// <summary>
        /// Rebuilds the menus for the app type, then tears down all open work. The collection
        /// schedule tab is stopped and disposed before CloseAll, the project's machine list is
        /// cleared and the project set to null, and only then is the tree list refreshed so it
        /// reflects no loaded project.
        /// </summary>
        private void UpdateLicenseReRegist()
        {
            AppType = JalvatiaAutorization.AppType;
            InitMenuByAppType(AppType);

            //Close All
            if (tabbedView.Documents.Exists(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString()))) //schedule 탭 존재 check
            {
                ucCollectSchedule schedule = tabbedView.Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control as ucCollectSchedule;
                schedule.DoTotalStop();
                schedule.Dispose();
            }
            tabbedView.Controller.CloseAll();
            if (DataMart.Project != null)
            {
                DataMart.Project.MachineList.Clear();
                DataMart.Project = null;
            }
            UpdateTreeList();
		}
        #endregion

        /// <summary>
        /// Passes the culture name straight to UpdateCulutreResources.
        /// </summary>
        public void SwitchLanguage(string culName)
        {
            UpdateCulutreResources(culName);
        }
        /// <summary>
        /// Disposes the designer component container only on explicit disposal, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
