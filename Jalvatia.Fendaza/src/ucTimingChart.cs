/*
 * Builds one timing chart from CSV log data held as address, then time, then value. Each address
 * becomes a row, either from the raw log samples or as a tag contact's durations between a start
 * and an end address. A saved timing profile can instead fix the rows, their order, their colours
 * and the trend series. The chart's events feed shared state in ViewModels: the last selection,
 * which box plots, histograms and selected-data charts read back. Context menus on the chart, row
 * tree and trend tree route to the chart control or to the handlers here, including saving and
 * loading the profile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraEditors;
using Jalvatia.Common;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Timing chart tab: one UCTimeChartControl (LogicChart) inside a group control, fed from the
    /// loaded CSV logs (dicLogData: address -> time -> value). A single chart is a tab of its own;
    /// ucMultiTimingChart stacks several, one per log, and names each by its group caption.
    /// The chart's context menus are created here, and their events answered here.
    /// </summary>
    public class ucTimingChart : ucBase
    {
        /// <summary>
        /// Supplies the PLC maker, tag contacts, contact remarks and the log folder; when it is
        /// null, rows come only from logged addresses and profiles are saved through a file dialog.
        /// </summary>
        public MachineModel machineModel;
        /// <summary>
        /// Log name reported as the selection source when this chart is not inside a multi chart.
        /// </summary>
        public string pureName;
        /// <summary>
        /// Log samples the rows were built from; profile loading and drag-and-drop both read it, so
        /// it must be set before either is used.
        /// </summary>
        public Dictionary<string, Dictionary<DateTime, int?>> dicLogData;
        /// <summary>
        /// Full paths of the CSV logs the chart was built from. MainForm reloads them for box plot
        /// and histogram profiles.
        /// </summary>
        public List<string> _lstLogNames;

        /// <summary>
        /// Row order and colours of a loaded timing profile; null when the chart shows every logged
        /// address.
        /// </summary>
        private List<GanttSeqProfile> m_lstGanttProfiles;
        /// <summary>
        /// Trend series of a loaded profile, sorted by Index; null without a profile.
        /// </summary>
        private List<SeriesSeqProfile> m_lstSeriesProfiles;

        /// <summary>
        /// The three menus are added to components so they are disposed with the control.
        /// </summary>
        private UCGanttChartContextMenuStrip m_cntxGanttChart;
        private UCGanttTreeContextMenuStrip m_cntxGanttTree;
        private UCSeriesTreeContextMenuStrip m_cntxSeriesTree;

        private System.ComponentModel.IContainer components;
        private GroupControl grpChart;
        private LabelControl lblMovingChart;
        private UCTimeChartControl ucLogicChart;

        /// <summary>
        /// InitializeComponent must run first, because it creates components and ucLogicChart,
        /// which the menu and event setup use.
        /// </summary>
        public ucTimingChart(DOCUMENT_TYPE docType) : base(docType)
        {
            InitializeComponent();

            _lstLogNames = new List<string>();
            ucLogicChart.UserDefineColor = ViewModels.dicUserDefineColor;

            InitContextMenu();
            RegisterChartEvent();
        }

        public UCTimeChartControl LogicChart
        {
            get { return ucLogicChart; }
        }

        public int TimeIndicatorSetIndex
        {
            get { return ucLogicChart.TimeIndicatorSetIndex; }
            set { ucLogicChart.TimeIndicatorSetIndex = value; }
        }

        /// <summary>
        /// Name of the chart whose time line is being dragged in a multi chart; null hides it.
        /// </summary>
        public string MovingChartText
        {
            set
            {
                lblMovingChart.Text = value;
                lblMovingChart.Visible = !string.IsNullOrEmpty(value);
            }
        }

        public GroupControl GetGroupContol()
        {
            return grpChart;
        }

        #region Chart data

        /// <summary>
        /// Builds the chart from the loaded logs (ViewModels.dicLogData): every address, or only
        /// the addresses of the rows last selected in a timing chart.
        /// </summary>
        public bool InitGanttChartData(TIMING_CHART_LOAD_TYPE loadType)
        {
            // Only addresses of the rows last selected are kept for this load type; otherwise
            // every logged address is used.
            if (loadType == TIMING_CHART_LOAD_TYPE.선택데이터_기준)
            {
                // A new outer dictionary, but the per-address time series are the same objects
                // held in ViewModels.dicLogData.
                dicLogData = new Dictionary<string, Dictionary<DateTime, int?>>(InitSelectedGanttChartData(ViewModels.dicLogData));
            }
            else
            {
                dicLogData = new Dictionary<string, Dictionary<DateTime, int?>>(ViewModels.dicLogData);
            }

            return InitGanttChartFromLogData(dicLogData);
        }

        /// <summary>
        /// Keeps the log data of the addresses of ViewModels.lstGanttItems, the rows selected last.
        /// </summary>
        public Dictionary<string, Dictionary<DateTime, int?>> InitSelectedGanttChartData(Dictionary<string, Dictionary<DateTime, int?>> dicData)
        {
            // Rows whose Data is not a CTag carry no address and are ignored.
            List<string> lstAddress = ViewModels.lstGanttItems.Where(x => x.Data is CTag).Select(x => ((CTag)x.Data).Address).ToList();

            // Example: logs for X0, X1 and Y0 with X1 and Y0 selected give a dictionary of just X1
            // and Y0; a selected address with no log is simply absent.
            return dicData.Where(x => lstAddress.Contains(x.Key)).ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// Reads a timing profile (Profile(Timing)\*.xml) and builds the chart from dicLogData with
        /// its rows, order and colours.
        /// </summary>
        public bool LoadTimingChartProfile(string path)
        {
            try
            {
                XmlUtil.LoadSequenceProfile(path);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }

            // Once set, these lists stay in force, so later rebuilds of this chart also follow the
            // profile's rows.
            m_lstGanttProfiles = ViewModels.lstGanttSeqProfiles.OrderBy(x => x.Index).ToList();
            m_lstSeriesProfiles = ViewModels.lstSrsSeqProfiles.OrderBy(x => x.Index).ToList();

            // Rows come from the logs already held by this chart, so a null dicLogData makes the
            // load fail.
            return InitGanttChartFromLogData(dicLogData);
        }

        /// <summary>
        /// One row per address: the profile's addresses when a profile is loaded, otherwise every
        /// logged address plus the machine's tag contacts whose start and end are both logged.
        /// A tag contact becomes a row of its durations. False when memory runs out.
        /// </summary>
        public bool InitGanttChartFromLogData(Dictionary<string, Dictionary<DateTime, int?>> dicData)
        {
            // Returning false here makes ImportActionTable show its error message.
            if (dicData == null) return false;

            if (machineModel != null)
            {
                // Any maker value other than exactly "MITSUBISHI", including null, selects LS.
                ucLogicChart.PLCMaker = machineModel.Maker == "MITSUBISHI" ? EMPLCMaker.MITSUBISHI : EMPLCMaker.LS;
            }

            List<string> lstAddress;
            if (m_lstGanttProfiles != null)
            {
                // In profile mode the list index equals the profile index, which the colour
                // assignment below relies on.
                lstAddress = m_lstGanttProfiles.Select(x => x.Address).ToList();
            }
            else
            {
                lstAddress = dicData.Keys.ToList();
                if (machineModel != null)
                {
                    // Only contacts with both ends logged are added, so MakeTagGanttItem always
                    // has both series; they are appended after the logged addresses.
                    lstAddress.AddRange(machineModel.GetTagContactList()
                        .Where(x => dicData.ContainsKey(x.StartAddress) && dicData.ContainsKey(x.EndAddress))
                        .Select(x => x.Address));
                }
            }

            // Existing rows and series are cleared first, so rebuilding replaces the chart rather
            // than adding to it.
            ucLogicChart.ClearGanttItems();
            ucLogicChart.ClearSeriesItems();
            ucLogicChart.BeginUpdate();
            try
            {
                for (int i = 0; i < lstAddress.Count; i++)
                {
                    CGanttItem item;
                    // An address that is a log key becomes a plain row; any other address is tried
                    // as a tag contact name.
                    if (dicData.ContainsKey(lstAddress[i]))
                    {
                        item = DataMart.MakeNormalGanttItemFromLogData(ucLogicChart, lstAddress[i], dicData[lstAddress[i]], machineModel);
                        // A null item aborts the whole build; the finally block still calls
                        // EndUpdate.
                        if (item == null) return false;
                    }
                    else
                    {
                        TagContactModel tagModel = machineModel?.GetTagContactModelByName(lstAddress[i]);
                        // Without a machine, or for an unknown name, the address is skipped with
                        // no row.
                        if (tagModel == null) continue;
                        item = DataMart.MakeTagGanttItem(dicData, tagModel, ucLogicChart, machineModel);
                        if (item == null) continue;
                    }

                    if (m_lstGanttProfiles != null)
                    {
                        // Example: profile entries A (red) and B (blue) at indexes 0 and 1 give
                        // rows A red and B blue in that order.
                        item.Color = m_lstGanttProfiles[i].ItemColor;
                    }
                }

                if (m_lstSeriesProfiles != null)
                {
                    foreach (SeriesSeqProfile profile in m_lstSeriesProfiles)
                    {
                        // A series is attached only to a row that was actually built, so series
                        // for skipped addresses are dropped.
                        CGanttItem item = ucLogicChart.GetGanttItemByAddress(profile.Address);
                        if (item == null || !(item.Data is CTag)) continue;

                        // An AxisType starting with "L" picks the left axis, anything else the
                        // right; SetSequenceProfiles writes the axis name, so a saved "Left" loads
                        // back as left.
                        ucLogicChart.AddSeriesItem(null, (CTag)item.Data, true, profile.AxisType.StartsWith("L") ? EMReferenceAxis.Left : EMReferenceAxis.Right,
                                                   profile.Scale, profile.ItemColor, item.TimeLogs);
                        // The last series for this tag is the one just added, since one tag may
                        // already have another series.
                        CSeriesItem series = ucLogicChart.GetListSeriesItems().LastOrDefault(x => x.Data == item.Data);
                        if (series != null) series.PointSize = profile.Thickness;
                    }
                    ucLogicChart.AutoUpdateSeriesAxis();
                }
            }
            finally
            {
                ucLogicChart.EndUpdate();
            }

            // Example: A logged at 10:00:01 and 10:00:05, B at 10:00:03, give a range of 10:00:01
            // to 10:00:05; with no samples the range is left unchanged.
            List<DateTime> lstTime = dicData.Values.SelectMany(x => x.Keys).ToList();
            if (lstTime.Count > 0)
            {
                ucLogicChart.SetTimeRange(lstTime.Min(), lstTime.Max());
            }
            ucLogicChart.RefreshView();

            return true;
        }

        #endregion

        #region Baselines, measurement line

        public void ShowTimeIndicator(bool bVisible, int setIdx)
        {
            // Each indicator set has two lines, and both of its lines are shown or hidden
            // together.
            UCTimeLineView timeline = (UCTimeLineView)ucLogicChart.TimeView;
            timeline.VisibleTimeIndicator[setIdx, 0] = bVisible;
            timeline.VisibleTimeIndicator[setIdx, 1] = bVisible;

            ucLogicChart.RefreshView();
        }

        public void ShowTimeCriteria(bool bVisible)
        {
            UCTimeLineView timeline = (UCTimeLineView)ucLogicChart.TimeView;
            timeline.visibleTimeCriteria = bVisible;

            ucLogicChart.RefreshView();
        }

        /// <summary>
        /// Shows a baseline set in the analysis tools: both times and the gap between them in
        /// seconds.
        /// </summary>
        private void LogicChart_UEventTimeIndicatorChanged(object sender, CTimeIndicatorS cIndicators, int iTimeIndicatorSetIdx)
        {
            // With no indicator there is nothing to report, so the analysis tools keep their
            // previous values.
            if (cIndicators == null || cIndicators.Count == 0) return;

            string strIndicator1 = cIndicators[0].Time.ToString("HH:mm:ss.fff");
            string strIndicator2 = "00:00:00.000";
            string timeDistance = "0.000";
            if (cIndicators.Count > 1)
            {
                strIndicator2 = cIndicators[1].Time.ToString("HH:mm:ss.fff");
                // Duration makes the gap positive whichever line is earlier: 10:00:01.250 and
                // 10:00:03.000 give "1.750".
                timeDistance = cIndicators[1].Time.Subtract(cIndicators[0].Time).Duration().TotalSeconds.ToString("0.000");
            }

            // Text is this tab's caption, telling MainForm which chart the values belong to.
            MainForm.Instance.SetTimeIndicatorChangeValue(Text, iTimeIndicatorSetIdx, strIndicator1, strIndicator2, timeDistance);
        }

        private void LogicChart_UEventTCSendDrawTimeCriteria()
        {
            MainForm.Instance.frmChart_UEventTBSendDrawTimeCriteria();
        }

        #endregion

        #region Selection, rows

        /// <summary>
        /// Remembers the selected rows and where they are, for box plots, histograms and the
        /// "selected data" charts: the tab caption and the log name (a multi chart's child is named
        /// by its group caption).
        /// </summary>
        private void LogicChart_UEventSelected()
        {
            // A non-empty name means this chart is a child of a multi chart.
            string multiChartName = string.Empty;
            MainForm.Instance.GetMultiChartName(ref multiChartName);

            if (string.IsNullOrEmpty(multiChartName))
            {
                ViewModels.LastSelectedLogFileName = new KeyValuePair<string, string>(Text, pureName);
            }
            else
            {
                ViewModels.LastSelectedLogFileName = new KeyValuePair<string, string>(multiChartName, grpChart.Text);
            }

            // The list is cleared before refilling, so an empty selection leaves it empty.
            ViewModels.lstGanttItems.Clear();
            CGanttItem[] cItems = ucLogicChart.GetSelectedGanttItems();
            if (cItems != null)
            {
                ViewModels.lstGanttItems.AddRange(cItems);
            }
        }

        private void DeleteSelectedGanttItems()
        {
            // Rows are removed only after the user confirms in MainForm's dialog.
            if (MainForm.Instance.DeleteGanttItem() != DialogResult.Yes) return;

            ucLogicChart.RemoveSelectedGanttItems();
            ucLogicChart.RefreshView();
        }

        /// <summary>
        /// A copied row is pasted as a new row built from the same logs as the focused source row.
        /// </summary>
        private CGanttItem LogicChart_UEventItemTreeViewPaste()
        {
            CGanttItem cSource = ucLogicChart.GetFocusedGanttItem();
            if (cSource == null || !(cSource.Data is CTag) || cSource.TimeLogs == null || cSource.TimeLogs.Count == 0) return null;

            // The tag is cloned so the new row does not share its tag object with the source row.
            CTag cTag = (CTag)((CTag)cSource.Data).Clone();
            // A tag contact row is keyed by its bare name, a logged address by "[..]ADDR[..]".
            if (cTag.Key == cTag.Address)
            {
                return ucLogicChart.AddTagGanttItem(cSource.TimeLogs, true, machineModel, cTag);
            }
            return ucLogicChart.AddGanttItem(cSource.TimeLogs, true, machineModel, cTag);
        }

        /// <summary>
        /// Tags dropped on the tree become rows, for the addresses that are in the chart's logs.
        /// </summary>
        private void LogicChart_UEventCopybyDragDrop(object oData, int iTargetNodeIdx)
        {
            List<CTag> lstTag = oData as List<CTag>;
            if (lstTag == null || dicLogData == null) return;

            // Tags whose address has no log data are skipped without a message.
            foreach (CTag cTag in lstTag.Where(x => dicLogData.ContainsKey(x.Address)))
            {
                DataMart.MakeNormalGanttItemFromLogData(ucLogicChart, cTag.Address, dicLogData[cTag.Address], machineModel);
            }
            ucLogicChart.RefreshView();
        }

        /// <summary>
        /// A remark edited in the chart goes to the machine's contact and its open machine tab.
        /// </summary>
        private void LogicChart_UEventCellValueChagned(object sender, CColumnItem column, CRowItem row, object value)
        {
            CTag cTag = row.Data as CTag;
            if (machineModel == null || cTag == null) return;

            // Only a remark on an address known to the machine is stored; otherwise the edit stays
            // in the chart only.
            ContactModel contact = machineModel.GetContactModel(cTag.Address);
            if (contact == null) return;

            contact.Remark = (string)value;
            MainForm.Instance.UpdateContactRemark();
        }

        #endregion

        #region Timing profile (action table)

        /// <summary>
        /// Puts the chart's rows (address, colour, order) and trend series into the view model
        /// lists that XmlUtil writes.
        /// </summary>
        private void SetSequenceProfiles()
        {
            // Both lists are rebuilt from scratch, so rows removed from the chart drop out of the
            // saved profile.
            ViewModels.lstGanttSeqProfiles.Clear();
            ViewModels.lstSrsSeqProfiles.Clear();

            // Index records the current row order, counted separately for rows and for series,
            // both from 0.
            int index = 0;
            foreach (CGanttItem item in ucLogicChart.GetListGanttItems().Where(x => x.Data is CTag))
            {
                ViewModels.lstGanttSeqProfiles.Add(new GanttSeqProfile(((CTag)item.Data).Address, item.Color, index++));
            }

            index = 0;
            foreach (CSeriesItem item in ucLogicChart.GetListSeriesItems().Where(x => x.Data is CTag))
            {
                CTag cTag = (CTag)item.Data;
                ViewModels.lstSrsSeqProfiles.Add(new SeriesSeqProfile(cTag.Address, index++, item.Color, item.ReferenceAxis.ToString(), item.Scale, item.PointSize, cTag.Remark));
            }
        }

        /// <summary>
        /// The machine whose profile folder the dialogs open in; none without a log folder.
        /// </summary>
        private MachineModel ProfileMachine
        {
            // A machine with no log folder is treated as none, so the save and open dialogs fall
            // back to the default folder.
            get { return string.IsNullOrEmpty(machineModel?.PathLog) ? null : machineModel; }
        }

        /// <summary>
        /// Saves to &lt;machine&gt;\Profile(Timing)\&lt;log name&gt;.xml; without a machine it asks for a file.
        /// </summary>
        private void SaveActionTable(object sender, EventArgs e)
        {
            if (ProfileMachine == null)
            {
                SaveAsActionTable(sender, e);
                return;
            }

            // The profile is named after the active trend chart's log, or after this chart's group
            // caption when there is none.
            string logName = MainForm.Instance.GetLogNameFromActiveTrendChart();
            if (string.IsNullOrEmpty(logName))
            {
                logName = grpChart.Text;
            }

            SetSequenceProfiles();
            // The Profile(Timing) folder sits beside the log folder, under its parent directory.
            if (!XmlUtil.SaveSequenceProfile(logName, Directory.GetParent(machineModel.PathLog).FullName))
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strSaveAsFail")));
            }
        }

        private void SaveAsActionTable(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "XML File (*.xml)|*.xml";
            dlg.InitialDirectory = MainForm.Instance.GetDefaultProfilePath(ProfileMachine, "Profile(Timing)");
            if (dlg.ShowDialog() != DialogResult.OK) return;

            // The profile lists are filled only after the user confirms, so cancelling changes
            // nothing.
            SetSequenceProfiles();
            if (!XmlUtil.SaveAsNewSequenceProfile(dlg.FileName))
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strSaveAsFail")));
            }
        }

        private void ImportActionTable(object sender, EventArgs e)
        {
            string profilePath;
            // A cancelled or empty choice leaves the chart as it is.
            if (MainForm.Instance.SelectChartProfile(ProfileMachine, "Profile(Timing)", out profilePath) != DialogResult.OK || string.IsNullOrEmpty(profilePath)) return;

            if (!LoadTimingChartProfile(profilePath))
            {
                // The same memory message is shown whether the XML failed to load or the rebuild
                // failed.
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo("Error", LanguageUtil.GetStringLanguage("strErrorMemory")));
            }
        }

        #endregion

        #region Box plot, histogram

        private void OpenBoxPlot()
        {
            // The selection is recorded first, so the analysis uses the rows and log name as they
            // are now.
            LogicChart_UEventSelected();
            MainForm.Instance.OpenBoxPlotControl(machineModel, ViewModels.LastSelectedLogFileName.Value);
        }

        private void OpenHistogram()
        {
            LogicChart_UEventSelected();
            MainForm.Instance.OpenHistoramControl(machineModel, ViewModels.LastSelectedLogFileName.Value);
        }

        #endregion

        #region Trend pane

        /// <summary>
        /// Fixes both Y axes of the trend pane to the range typed in FormCustumAxisY.
        /// </summary>
        private void SeriesTree_UEventYAxisUserRange(object sender, EventArgs e)
        {
            // The typed range applies to both axes and turns off auto range until
            // SeriesTree_UEventYAxisAutoRange turns it back on.
            FormCustumAxisY frm = new FormCustumAxisY();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                foreach (UCSeriesAxisView axis in new[] { (UCSeriesAxisView)ucLogicChart.SeriesAxisLeft, (UCSeriesAxisView)ucLogicChart.SeriesAxisRight })
                {
                    axis.AutoRangeMode = false;
                    axis.ManualUpdateRange(frm.min, frm.max);
                }
                ucLogicChart.RefreshView();
            }
            frm.Dispose();
        }

        private void SeriesTree_UEventYAxisAutoRange(object sender, EventArgs e)
        {
            ((UCSeriesAxisView)ucLogicChart.SeriesAxisLeft).AutoRangeMode = true;
            ((UCSeriesAxisView)ucLogicChart.SeriesAxisRight).AutoRangeMode = true;
            // After auto range is turned back on, the axes are recomputed from the current series.
            ucLogicChart.AutoUpdateSeriesAxis();
            ucLogicChart.RefreshView();
        }

        private void SeriesTree_UEventGridVisible(object sender, EventArgs e)
        {
            UCSeriesChartView seriesChart = (UCSeriesChartView)ucLogicChart.SeriesChart;
            // Each call toggles the grid, so the same menu item both shows and hides it.
            seriesChart.isVisibleGrid = !seriesChart.isVisibleGrid;
            seriesChart.RefreshView();
        }

        #endregion

        #region Menus and events

        private void InitContextMenu()
        {
            m_cntxGanttChart = new UCGanttChartContextMenuStrip(false);
            m_cntxGanttChart.SetTextLanguage();
            m_cntxGanttTree = new UCGanttTreeContextMenuStrip(false);
            m_cntxGanttTree.SetTextLanguage();
            m_cntxSeriesTree = new UCSeriesTreeContextMenuStrip();
            components.Add(m_cntxGanttChart);
            components.Add(m_cntxGanttTree);
            components.Add(m_cntxSeriesTree);

            // The chart control shows these strips; the handlers below respond to their items.
            ucLogicChart.ContextMenuStripForGanttChart = m_cntxGanttChart.ContextMenu;
            ucLogicChart.ContextMenuStripForGanttTree = m_cntxGanttTree.ContextMenu;
            ucLogicChart.ContextMenuStripForSeriesTree = m_cntxSeriesTree.ContextMenu;

            // Chart area
            m_cntxGanttChart.ContextMenu.Opening += ucLogicChart.ContextMenu_Opening;
            // Indicator drawing and time criteria are handled by the chart control itself.
            m_cntxGanttChart.UEventDrawTimeIndicator1 += ucLogicChart.gCh_UEventDrawTimeIndicator1;
            m_cntxGanttChart.UEventDrawTimeIndicator2 += ucLogicChart.gCh_UEventDrawTimeIndicator2;
            m_cntxGanttChart.UEventDrawTimeIndicator3 += ucLogicChart.gCh_UEventDrawTimeIndicator3;
            m_cntxGanttChart.UEventGanttChartDrawTimeCriteria += ucLogicChart.mnuDrawTimeCriteria_Click;
            // Deleting from the chart area goes through the same confirmation as deleting from the
            // tree.
            m_cntxGanttChart.UEventGanttChartAreaSelectedItemRemove += (s, e) => DeleteSelectedGanttItems();
            m_cntxGanttChart.UEventGanttChartAreaClearItem += (s, e) => ucLogicChart.ClearGanttItems();
            m_cntxGanttChart.UEventGanttChartAreaSelectItemShowMDC += (s, e) => ucLogicChart.ShowGanttItemOnSeriesChart();
            m_cntxGanttChart.UEventGanttChartAreaFindAddress += (s, e) => ucLogicChart.FindAddress();
            m_cntxGanttChart.UEventGanttChartAreaSortBySecond += (s, e) => ucLogicChart.SortGanttItem();
            m_cntxGanttChart.UEventGanttChartSetColorsInChart += (s, e) => ucLogicChart.SetColors();
            m_cntxGanttChart.UEventGanttChartSaveActionTableInChart += SaveActionTable;
            m_cntxGanttChart.UEventGanttChartSaveAsActionTableInChart += SaveAsActionTable;
            m_cntxGanttChart.UEventGanttChartImportActionTableInChart += ImportActionTable;
            m_cntxGanttChart.UEventBoxPlotAnalysis += OpenBoxPlot;
            m_cntxGanttChart.UEventHistogram += OpenHistogram;

            // Row tree
            m_cntxGanttTree.UEventGanttTreeDeleteGanttItem += (s, e) => DeleteSelectedGanttItems();
            m_cntxGanttTree.UEventGanttTreeClearGanttItems += (s, e) => ucLogicChart.ClearGanttItems();
            m_cntxGanttTree.UEventGanttTreeNodeCut += (s, e) => ucLogicChart.GanttTreeNodeCut();
            m_cntxGanttTree.UEventGanttTreeNodeCopy += (s, e) => ucLogicChart.GanttTreeNodeCopy();
            m_cntxGanttTree.UEventGanttTreeNodePaste += (s, e) => ucLogicChart.GanttTreeNodePaste();
            m_cntxGanttTree.UEventGanttTreeShowGanttItemOnSeriesChart += (s, e) => ucLogicChart.ShowGanttItemOnSeriesChart();
            m_cntxGanttTree.UEventGanttTreeFindAddress += (s, e) => ucLogicChart.FindAddress();
            m_cntxGanttTree.UEventGanttTreeSortGantItemBy2nd += (s, e) => ucLogicChart.SortGanttItem();
            m_cntxGanttTree.UEventGanttTreeSetColors += (s, e) => ucLogicChart.SetColors();
            m_cntxGanttTree.UEventGanttTreeSaveActionTable += SaveActionTable;
            m_cntxGanttTree.UEventGanttTreeSaveAsActionTable += SaveAsActionTable;
            m_cntxGanttTree.UEventGanttTreeImportActionTable += ImportActionTable;
            m_cntxGanttTree.UEventBoxPlotAnalysis += OpenBoxPlot;
            m_cntxGanttTree.UEventHistogram += OpenHistogram;

            // Trend tree
            m_cntxSeriesTree.UEventGanttTreeDeleteGanttItem += (s, e) => ucLogicChart.RemoveSelectedSeriesItems();
            m_cntxSeriesTree.UEventGanttTreeClearGanttItems += (s, e) => ucLogicChart.ClearSeriesItems();
            m_cntxSeriesTree.UEventSeriesTreeViewYAxisUserRange += SeriesTree_UEventYAxisUserRange;
            m_cntxSeriesTree.UEventSeriesTreeViewYAxisAutoRange += SeriesTree_UEventYAxisAutoRange;
            m_cntxSeriesTree.UEventSeriesTreeViewGridVisible += SeriesTree_UEventGridVisible;
        }

        private void RegisterChartEvent()
        {
            // Bar and tree selection share one handler, so either way of selecting updates
            // ViewModels.lstGanttItems.
            ucLogicChart.UEventTimeIndicatorChanged += LogicChart_UEventTimeIndicatorChanged;
            ucLogicChart.UEventTCSendDrawTimeCriteria += LogicChart_UEventTCSendDrawTimeCriteria;
            ucLogicChart.UEventBarSelected += LogicChart_UEventSelected;
            ucLogicChart.UEventTreeSelected += LogicChart_UEventSelected;
            ucLogicChart.UEventGanttChartDeleteGanttItem += DeleteSelectedGanttItems;
            ucLogicChart.UEventItemTreeViewPaste += LogicChart_UEventItemTreeViewPaste;
            ucLogicChart.UEventCopybyDragDrop += LogicChart_UEventCopybyDragDrop;
            ucLogicChart.UEventCellValueChagned += LogicChart_UEventCellValueChagned;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposing components also disposes the three context menus added in InitContextMenu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label is added after the chart, so it docks to the top strip and the chart fills the
        /// space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpChart = new DevExpress.XtraEditors.GroupControl();
            this.lblMovingChart = new DevExpress.XtraEditors.LabelControl();
            this.ucLogicChart = new Jalvatia.Fendaza.UCTimeChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.grpChart)).BeginInit();
            this.grpChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpChart
            // 
            this.grpChart.Controls.Add(this.ucLogicChart);
            this.grpChart.Controls.Add(this.lblMovingChart);
            this.grpChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpChart.Location = new System.Drawing.Point(0, 0);
            this.grpChart.Name = "grpChart";
            this.grpChart.Size = new System.Drawing.Size(1145, 639);
            this.grpChart.TabIndex = 0;
            // 
            // lblMovingChart
            // 
            this.lblMovingChart.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMovingChart.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblMovingChart.Name = "lblMovingChart";
            this.lblMovingChart.Visible = false;
            // 
            // ucLogicChart
            // 
            this.ucLogicChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLogicChart.Name = "ucLogicChart";
            this.ucLogicChart.TabIndex = 0;
            // 
            // ucTimingChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpChart);
            this.Name = "ucTimingChart";
            this.Size = new System.Drawing.Size(1145, 639);
            ((System.ComponentModel.ISupportInitialize)(this.grpChart)).EndInit();
            this.grpChart.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
