/*
 * Wires the main form's chart tool panel to whichever timing-chart document is active in the
 * tabbed view. Document activation, deactivation and closing events show or hide the tool docking
 * panel. They also reload the indicator editors from the per-tab TimeIndicatorModel in
 * ViewModels.dicTimeIndicators, keyed by the chart control's Text, and drop that entry when the
 * tab closes. Ribbon and panel handlers push user actions (set selection, visibility toggles, time
 * criteria, log filtering) to a single ucTimingChart or to every child chart of a
 * ucMultiTimingChart, while SetTimeIndicatorChangeValue carries chart edits back into the model
 * and editors. CSV logs are loaded into ViewModels, and machine documents are opened from the
 * explorer tree.
 */
#region Using directives

using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Controls;
using Jalvatia.Common;
using Jalvatia.PLC.DataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalvatia.Utils;
#endregion

namespace Jalvatia.Fendaza
{
    public partial class MainForm : RibbonForm
    {
        #region ChartTool 초기 이벤트

        /// <summary>
        /// Both branches make the same UpdateBtnState(false, …) call with the leaving chart's Text,
        /// and documents of any other control type are ignored. The type test is on the deactivated
        /// document, while ActiveDocument only has to be non-null.
        /// </summary>
        private void TabbedView_DocumentDeactivated(object sender, DocumentEventArgs e)
        {
            if (tabbedView.ActiveDocument != null && e.Document.Control.GetType() == typeof(ucTimingChart))
            {
                UpdateBtnState(false, e.Document.Control.Text);
            }
            else if (tabbedView.ActiveDocument != null && e.Document.Control.GetType() == typeof(ucMultiTimingChart))
            {
                UpdateBtnState(false, e.Document.Control.Text);
            }
        }

        /// <summary>
        /// Shows the chart tool docking panel for either chart type, with grpCtrlMulti visible only
        /// for a multi chart; any other document hides the panel. SetDicIndicators runs afterwards
        /// in every case so the editors follow the newly active tab.
        /// </summary>
        private void tabbedView_DocumentActivated(object sender, DocumentEventArgs e)
        {
            if (tabbedView.ActiveDocument != null && e.Document.Control.GetType() == typeof(ucTimingChart))
            {
                VisibleChartToolsDocking(true); 
                grpCtrlMulti.Visible = false;
            }
            else if (tabbedView.ActiveDocument != null && e.Document.Control.GetType() == typeof(ucMultiTimingChart))
            {
                VisibleChartToolsDocking(true);
                grpCtrlMulti.Visible = true;
            }                
            else
            {
                VisibleChartToolsDocking(false);
            }
            SetDicIndicators();
        }

        /// <summary>
        /// Copies the active tab's stored TimeIndicatorModel into the panel editors. When no entry
        /// exists under the control's Text, nothing is touched and the editors keep the previous
        /// values. dicIndicators is read by fixed keys: 0–2 are the three indicator sets (start,
        /// end, distance, visibility), 3 is criteria visibility, 4 is X scroll sync, and 5–7 mark
        /// the selected set. Keys 0 through 7 must all be present, since they are read without a
        /// ContainsKey check.
        /// </summary>
        private void SetDicIndicators()
        {
            if (tabbedView.ActiveDocument != null && ViewModels.dicTimeIndicators.ContainsKey(tabbedView.ActiveDocument.Control.Text))
            {               
                var indicatorModel = ViewModels.dicTimeIndicators[tabbedView.ActiveDocument.Control.Text];

                // Assigning EditValue on the toggles in this method can raise their
                // EditValueChanged events, so the toggle handlers below may run while a tab is
                // being activated.
                teIndicatorStartSet1.EditValue = indicatorModel.dicIndicators[0].Indicator1;
                teIndicatorEndSet1.EditValue = indicatorModel.dicIndicators[0].Indicator2;
                teTimeDistanceSet1.EditValue = indicatorModel.dicIndicators[0].TimeDistance;
                toggleVisibleSet1.EditValue = indicatorModel.dicIndicators[0].IsVisible;

                teIndicatorStartSet2.EditValue = indicatorModel.dicIndicators[1].Indicator1;
                teIndicatorEndSet2.EditValue = indicatorModel.dicIndicators[1].Indicator2;
                teTimeDistanceSet2.EditValue = indicatorModel.dicIndicators[1].TimeDistance;
                toggleVisibleSet2.EditValue = indicatorModel.dicIndicators[1].IsVisible;

                teIndicatorStartSet3.EditValue = indicatorModel.dicIndicators[2].Indicator1;
                teIndicatorEndSet3.EditValue = indicatorModel.dicIndicators[2].Indicator2;
                teTimeDistanceSet3.EditValue = indicatorModel.dicIndicators[2].TimeDistance;
                toggleVisibleSet3.EditValue = indicatorModel.dicIndicators[2].IsVisible;

                toggleVisibleCriteria.EditValue = indicatorModel.dicIndicators[3].IsVisible;

                toggleXScrollSync.EditValue = indicatorModel.dicIndicators[4].IsVisible;

                // A selected set button is drawn with the Default paint style and the others with
                // Light, the same convention btnSetSelect_Click uses.
                btnSet1.PaintStyle = indicatorModel.dicIndicators[5].IsVisible == true ? PaintStyles.Default : PaintStyles.Light;
                btnSet2.PaintStyle = indicatorModel.dicIndicators[6].IsVisible == true ? PaintStyles.Default : PaintStyles.Light;
                btnSet3.PaintStyle = indicatorModel.dicIndicators[7].IsVisible == true ? PaintStyles.Default : PaintStyles.Light;


                // The chart's active set is the first of keys 5, 6 and 7 flagged visible, mapped
                // to index 0, 1 or 2; for example, 5 false and 6 true gives index 1. If none is
                // flagged, TimeIndicatorSetIndex keeps its current value.
                if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucTimingChart))
                {
                    if (indicatorModel.dicIndicators[5].IsVisible)
                    {
                        ((ucTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex = 0;
                    }
                    else if (indicatorModel.dicIndicators[6].IsVisible)
                    {
                        ((ucTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex = 1;
                    }
                    else if (indicatorModel.dicIndicators[7].IsVisible)
                    {
                        ((ucTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex = 2;
                    }
                }
                else if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucMultiTimingChart))
                {
                    if (indicatorModel.dicIndicators[5].IsVisible)
                    {
                        ((ucMultiTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex = 0;
                    }
                    else if (indicatorModel.dicIndicators[6].IsVisible)
                    {
                        ((ucMultiTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex = 1;
                    }
                    else if (indicatorModel.dicIndicators[7].IsVisible)
                    {
                        ((ucMultiTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex = 2;
                    }
                }                
            }
        }

        /// <summary>
        /// Both chart branches hide the tool panel and remove the tab's indicator entry, but only
        /// the single chart branch also clears the shared lstGanttItems.
        /// </summary>
        private void tabbedView_DocumentClosing(object sender, DocumentCancelEventArgs e)
        {
            if (e.Document.Control.GetType() == typeof(ucTimingChart))
            {
                VisibleChartToolsDocking(false);
                ViewModels.lstGanttItems.Clear();
                
                ViewModels.dicTimeIndicators.Remove(e.Document.Control.Text);
                
                // LastSelectedLogFileName is reset when its key merely contains the closing tab's
                // Text as a substring; for example, a key "Line1-log" is cleared when a tab titled
                // "Line1" closes.
                if (ViewModels.LastSelectedLogFileName.Key != null)
                {
                    if (ViewModels.LastSelectedLogFileName.Key.Contains(e.Document.Control.Text))
                    {
                        ViewModels.LastSelectedLogFileName = new KeyValuePair<string, string>(null, null);
                    }
                }
            }
            else if (e.Document.Control.GetType() == typeof(ucMultiTimingChart))
            {
                VisibleChartToolsDocking(false);

                ViewModels.dicTimeIndicators.Remove(e.Document.Control.Text);

                if (ViewModels.LastSelectedLogFileName.Key != null)
                {
                    if (ViewModels.LastSelectedLogFileName.Key.Contains(e.Document.Control.Text))
                    {
                        ViewModels.LastSelectedLogFileName = new KeyValuePair<string, string>(null, null);
                    }
                }
            }
            // Forces a full garbage collection for every closing document, chart or not.
            GC.Collect();
        }
        #endregion

        /// <summary>
        /// Opens or focuses the document for the machine in the focused tree row, and ignores rows
        /// that are not MachineModel. Existing documents are matched by Caption against the
        /// machine's Name. When none matches, a new 설비 document is added and filled from the model.
        /// </summary>
        private void treeExplorer_RowClick(object sender, RowClickEventArgs e)
        {
            MachineModel selectedMachine = treeExplorer.GetFocusedRow() as MachineModel;
            if (selectedMachine == null) return;            

            if (tabbedView.Documents.Exists(x => x.Caption.Equals(selectedMachine.Name)))
            {
                ucMachine focusUC = tabbedView.Documents.First(x => x.Caption.Equals(selectedMachine.Name)).Control as ucMachine;
                FocusDocument(focusUC);
            }
            else
            {
                // The result of AddDocument is cast with as, so this relies on the 설비 document
                // type producing a ucMachine.
                ucMachine machine = AddDocument(DOCUMENT_TYPE.설비, true) as ucMachine;
                machine.Text = selectedMachine.Name;
                machine.UpdateFromMachineModel(selectedMachine);
            }
            // Focus is handed back to the tree and the clicked node is reselected after the
            // document is shown or focused.
            treeExplorer.Focus();
            treeExplorer.SelectNode(e.Node);
        }

        #region TimingChart타이틀바 버튼 이벤트
        /// <summary>
        /// Sets dockPanel1 to Visible whatever its current state.
        /// </summary>
        private void bbiViewDockPanel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            dockPanel1.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
        }

        /// <summary>
        /// Asks for confirmation in a flyout. Only a Yes answer returns Yes; any other result,
        /// including a dismissed dialog, returns No, so callers need only test for Yes.
        /// </summary>
        public DialogResult DeleteGanttItem()
        {
            FOAConfirm cfg = new FOAConfirm(LanguageUtil.GetStringLanguage("UCMultiStepTagTable_Delete"), LanguageUtil.GetStringLanguage("strDeleteSelectedItem"));
            if (FlyoutDialog.Show(this, cfg) == DialogResult.Yes)
            {
                return DialogResult.Yes;
            }
            return DialogResult.No;
        }
        #endregion

        #region ChartTool 사용 이벤트
        /// <summary>
        /// Loads one or more CSV logs chosen by the user into ViewModels, replacing the previously
        /// loaded log data.
        /// </summary>
        private void bbiLoadData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Title = LanguageUtil.GetStringLanguage("strOpenDialog");
            dlgOpen.Filter = "csv File (*.csv)|*.csv";
            dlgOpen.Multiselect = true;
            // The start folder is MachineFolderPath when no machine is focused, the machine's
            // PathLog when set, and otherwise MachineFolderPath\<Name>\CollectLogs.
            MachineModel selectedMch = treeExplorer.GetFocusedRow() as MachineModel;
            if (selectedMch == null)
            {
                dlgOpen.InitialDirectory = MachineFolderPath;
            }
            else
            {
                if (string.IsNullOrEmpty(selectedMch.PathLog))
                {
                    dlgOpen.InitialDirectory = Path.Combine(MachineFolderPath, selectedMch.Name, "CollectLogs");
                }
                else
                {
                    dlgOpen.InitialDirectory = selectedMch.PathLog;
                }
            }

            if (dlgOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Earlier data is cleared only after the dialog returns OK, so cancelling leaves
                // the loaded logs in place.
                ViewModels.dicLogData.Clear();
                _lstTimingChartLogNames.Clear();

                // Files are processed in name-sorted order, so _lstTimingChartLogNames lists them
                // in that order whatever order the dialog returned them in.
                foreach (string fileName in dlgOpen.FileNames.OrderBy(x => x).ToList())
                {
                    DataTable dt = CSVUtil.LoadCsvLogListToDataTable(fileName);
                    ViewModels.CreateViewModel4TrendChart(dt);

                    _lstTimingChartLogNames.Add(fileName);
                }
                // The display name joins the folder two levels above the file with the file name
                // without its extension. For C:\Data\Press1\CollectLogs\run01.csv the segments are
                // [C:, Data, Press1, CollectLogs, run01.csv], words[5 - 3] is Press1, and the
                // result is "Press1-run01". The path needs at least three segments, and it comes
                // from the dialog's FileName rather than the sorted list.
                string[] words = dlgOpen.FileName.Split('\\', Path.DirectorySeparatorChar);
                ViewModels.LogFileName = words[words.Length - 3] + "-" + Path.GetFileNameWithoutExtension(dlgOpen.SafeFileName);
                // The analysis ribbon category is enabled only after a load has gone through.
                EnableAnalysisRibbonCategory(true);

                FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("strAlarm"), LanguageUtil.GetStringLanguage("strLoadDataLogs")));
            }
            GC.Collect();
        }

        /// <summary>
        /// Stores an edit made on a chart in the tab's model and mirrors it into the matching
        /// editors, switching that set's toggle on. For a multi chart the given tabName is replaced
        /// by the multi chart's own Text, so child chart edits land in the parent tab's entry.
        /// Indexes other than 0–2 are ignored and the model is left unchanged.
        /// </summary>
        public void SetTimeIndicatorChangeValue(string tabName, int iTimeIndicatorSetIdx, string strIndicator1, string strIndicator2, string timeDistance)
        {
            // With no active document nothing is stored, not even in the model.
            if (tabbedView.ActiveDocument == null) return;

            if (tabbedView.ActiveDocument.Control.GetType() == typeof(ucMultiTimingChart))
            {
                tabName = tabbedView.ActiveDocument.Control.Text;
            }

            switch (iTimeIndicatorSetIdx)
            {
                case 0:
                    ViewModels.UpdateTimeIndicatorModel(tabName, iTimeIndicatorSetIdx, strIndicator1, strIndicator2, timeDistance);

                    teIndicatorStartSet1.EditValue = strIndicator1;
                    teIndicatorEndSet1.EditValue = strIndicator2;
                    teTimeDistanceSet1.EditValue = timeDistance;
                    toggleVisibleSet1.EditValue = true;
                    break;
                case 1:
                    ViewModels.UpdateTimeIndicatorModel(tabName, iTimeIndicatorSetIdx, strIndicator1, strIndicator2, timeDistance);

                    teIndicatorStartSet2.EditValue = strIndicator1;
                    teIndicatorEndSet2.EditValue = strIndicator2;
                    teTimeDistanceSet2.EditValue = timeDistance;
                    toggleVisibleSet2.EditValue = true;
                    break;
                case 2:
                    ViewModels.UpdateTimeIndicatorModel(tabName, iTimeIndicatorSetIdx, strIndicator1, strIndicator2, timeDistance);

                    teIndicatorStartSet3.EditValue = strIndicator1;
                    teIndicatorEndSet3.EditValue = strIndicator2;
                    teTimeDistanceSet3.EditValue = timeDistance;
                    toggleVisibleSet3.EditValue = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shared handler for the three set visibility toggles, which tells them apart by control
        /// Name. A name matching none of them leaves the index at 0 without changing the chart. The
        /// casts of EditValue to bool need a non-null value.
        /// </summary>
        private void SetLine_toggleSwitch_EditValueChanged(object sender, EventArgs e)
        {
            ToggleSwitch toggle = (ToggleSwitch)sender;
            string tabName = string.Empty;
            int iTimeIndicatorSetIdx = 0;

            if (tabbedView.ActiveDocument == null) return;

            if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucTimingChart))
            {
                ucTimingChart tmpControl = (ucTimingChart)tabbedView.ActiveDocument.Control;
                if (string.Equals(toggle.Name, "toggleVisibleSet1"))
                {
                    tmpControl.ShowTimeIndicator((bool)toggleVisibleSet1.EditValue, 0);
                    iTimeIndicatorSetIdx = 0;
                }
                else if (string.Equals(toggle.Name, "toggleVisibleSet2"))
                {
                    tmpControl.ShowTimeIndicator((bool)toggleVisibleSet2.EditValue, 1);
                    iTimeIndicatorSetIdx = 1;
                }
                else if (string.Equals(toggle.Name, "toggleVisibleSet3"))
                {
                    tmpControl.ShowTimeIndicator((bool)toggleVisibleSet3.EditValue, 2);
                    iTimeIndicatorSetIdx = 2;
                }

                // The control's Text is the key under which the tab's model is stored in
                // dicTimeIndicators.
                tabName = tmpControl.Text;
            }
            else if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucMultiTimingChart))
            {
                ucMultiTimingChart tmpControl = (ucMultiTimingChart)tabbedView.ActiveDocument.Control;
                if (string.Equals(toggle.Name, "toggleVisibleSet1"))
                {
                    tmpControl.ShowTimeIndicator((bool)toggleVisibleSet1.EditValue, 0);
                    iTimeIndicatorSetIdx = 0;
                }
                else if (string.Equals(toggle.Name, "toggleVisibleSet2"))
                {
                    tmpControl.ShowTimeIndicator((bool)toggleVisibleSet2.EditValue, 1);
                    iTimeIndicatorSetIdx = 1;
                }
                else if (string.Equals(toggle.Name, "toggleVisibleSet3"))
                {
                    tmpControl.ShowTimeIndicator((bool)toggleVisibleSet3.EditValue, 2);
                    iTimeIndicatorSetIdx = 2;
                }

                tabName = tmpControl.Text;
            }


            // With no stored model for the tab, the chart change still stands but the editors are
            // not refreshed.
            if (!ViewModels.dicTimeIndicators.ContainsKey(tabName)) return;

            TimeIndicatorModel tbModel = ViewModels.dicTimeIndicators[tabName];
            // Only switching a set on restores its stored start, end and distance into the
            // editors; switching it off leaves them showing the last values. A set key missing
            // from dicIndicators is skipped.
            if ((bool)toggle.EditValue == true)
            {
                if (!tbModel.dicIndicators.ContainsKey(iTimeIndicatorSetIdx))
                    return;

                switch (iTimeIndicatorSetIdx)
                {
                    case 0:
                        teIndicatorStartSet1.EditValue = tbModel.dicIndicators[0].Indicator1;
                        teIndicatorEndSet1.EditValue = tbModel.dicIndicators[0].Indicator2;
                        teTimeDistanceSet1.EditValue = tbModel.dicIndicators[0].TimeDistance;
                        toggleVisibleSet1.EditValue = true;
                        break;
                    case 1:
                        teIndicatorStartSet2.EditValue = tbModel.dicIndicators[1].Indicator1;
                        teIndicatorEndSet2.EditValue = tbModel.dicIndicators[1].Indicator2;
                        teTimeDistanceSet2.EditValue = tbModel.dicIndicators[1].TimeDistance;
                        toggleVisibleSet2.EditValue = true;
                        break;
                    case 2:
                        teIndicatorStartSet3.EditValue = tbModel.dicIndicators[2].Indicator1;
                        teIndicatorEndSet3.EditValue = tbModel.dicIndicators[2].Indicator2;
                        teTimeDistanceSet3.EditValue = tbModel.dicIndicators[2].TimeDistance;
                        toggleVisibleSet3.EditValue = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Marks the pressed set button as selected by paint style and makes its set the chart's
        /// active one. A sender named other than btnSet1–3 only changes the highlighting.
        /// </summary>
        private void btnSetSelect_Click(object sender, EventArgs e)
        {
            SimpleButton button = (SimpleButton)sender;

            btnSet1.PaintStyle = PaintStyles.Light;
            btnSet2.PaintStyle = PaintStyles.Light;
            btnSet3.PaintStyle = PaintStyles.Light;

            button.PaintStyle = PaintStyles.Default;

            if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucTimingChart))
            {
                if (string.Equals(button.Name, "btnSet1"))
                {
                    ((ucTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex = 0;
                }
                else if (string.Equals(button.Name, "btnSet2"))
                {
                    ((ucTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex = 1;
                }
                else if (string.Equals(button.Name, "btnSet3"))
                {
                    ((ucTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex = 2;
                }
            }// 다중 타이밍 차트 selected Line 
            else if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucMultiTimingChart))
            {
                if (string.Equals(button.Name, "btnSet1"))
                {
                    ((ucMultiTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex = 0;
                }
                else if (string.Equals(button.Name, "btnSet2"))
                {
                    ((ucMultiTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex = 1;
                }
                else if (string.Equals(button.Name, "btnSet3"))
                {
                    ((ucMultiTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex = 2;
                }

                // For a multi chart the chosen index is copied to every child ucTimingChart, so
                // all children use the same active set as the parent.
                foreach (ucTimingChart item in ((ucMultiTimingChart)tabbedView.ActiveDocument.Control).dicTimingChart.Values)
                {
                    item.TimeIndicatorSetIndex = ((ucMultiTimingChart)tabbedView.ActiveDocument.Control).TimeIndicatorSetIndex;
                }
            }
        }

        /// <summary>
        /// Creates a time criteria on the chart's LogicChart, or on every child's LogicChart for a
        /// multi chart, and refreshes it. The criteria toggle is switched on afterwards.
        /// </summary>
        private void btnCriteria_Click(object sender, EventArgs e)
        {
            if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucTimingChart))
            {
                ((ucTimingChart)tabbedView.ActiveDocument.Control).LogicChart.CreateTimeCriteria(400);
                ((ucTimingChart)tabbedView.ActiveDocument.Control).LogicChart.Refresh();

                frmChart_UEventTBSendDrawTimeCriteria();
            }
            else if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucMultiTimingChart))
            {                
                foreach(KeyValuePair<string,ucTimingChart> tmp in (tabbedView.ActiveDocument.Control as ucMultiTimingChart).dicTimingChart)
                {
                    tmp.Value.LogicChart.CreateTimeCriteria(400);
                    tmp.Value.LogicChart.Refresh();
                }
                
                frmChart_UEventTBSendDrawTimeCriteria();
            }
        }

        /// <summary>
        /// Switches the criteria toggle on. Because it assigns EditValue, it can trigger
        /// toggleVisibleCriteria_EditValueChanged and so show the criteria on the active chart.
        /// </summary>
        public void frmChart_UEventTBSendDrawTimeCriteria()
        {
            toggleVisibleCriteria.EditValue = true;
        }

        /// <summary>
        /// Shows or hides the time criteria on the active chart. A single chart also records the
        /// bool in its Tag; a multi chart does not, and is handled only when the sender is the
        /// toggle named toggleVisibleCriteria. A null EditValue returns before any change.
        /// </summary>
        private void toggleVisibleCriteria_EditValueChanged(object sender, EventArgs e)
        {
            ToggleSwitch toggle = (ToggleSwitch)sender;
            if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucTimingChart))
            {
                ucTimingChart tmpControl = tabbedView.ActiveDocument.Control as ucTimingChart;

                if (toggleVisibleCriteria.EditValue == null) return;

                tmpControl.Tag = (bool)toggleVisibleCriteria.EditValue;
                ((ucTimingChart)tabbedView.ActiveDocument.Control).ShowTimeCriteria((bool)toggleVisibleCriteria.EditValue);
            }
            else if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucMultiTimingChart))
            {
                if (string.Equals(toggle.Name, "toggleVisibleCriteria"))
                {
                    if (toggle.EditValue == null) return;

                    ((ucMultiTimingChart)tabbedView.ActiveDocument.Control).ShowTimeCriteria((bool)toggleVisibleCriteria.EditValue);
                }
            }
        }

        /// <summary>
        /// Works as a switch. If a non-column filter is already active, the click clears it and
        /// returns; otherwise it filters using the spin editor's count. A count that does not parse
        /// as an int cancels silently.
        /// </summary>
        private void btnEraser_Click(object sender, EventArgs e)
        {
            if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucTimingChart))
            {
                ucTimingChart tmpControl = tabbedView.ActiveDocument.Control as ucTimingChart;
                if (!string.IsNullOrEmpty(tmpControl.LogicChart.GanttTree.Tree.ActiveFilter.NonColumnFilter))
                {
                    tmpControl.LogicChart.GanttTree.Tree.ActiveFilter.Clear();
                    return;
                }

                int iSpinValue;
                if (!Int32.TryParse(spinLogFilterCount.EditValue.ToString(), out iSpinValue))
                {
                    return;
                }

                tmpControl.LogicChart.FilteringItems(iSpinValue);
            }
            else if (tabbedView.ActiveDocument != null && tabbedView.ActiveDocument.Control.GetType() == typeof(ucMultiTimingChart))
            {
                ucMultiTimingChart tmpControl = tabbedView.ActiveDocument.Control as ucMultiTimingChart;

                // If any child is filtered, every child's filter is cleared, even on children
                // without one, and nothing new is applied in the same click.
                if (tmpControl.dicTimingChart.Values.Any(i => !string.IsNullOrEmpty(i.LogicChart.GanttTree.Tree.ActiveFilter.NonColumnFilter)) == true)
                {
                    foreach (ucTimingChart item in tmpControl.dicTimingChart.Values)
                    {
                        item.LogicChart.GanttTree.Tree.ActiveFilter.Clear();
                    }
                    return;
                }
                else
                {
                    // With several children, the user picks which ones to filter. The returned
                    // indexes are zero-based positions in dicTimingChart.Values order. For
                    // example, with three charts and a selection of [0, 2], the first and third
                    // charts are filtered and the second is not.
                    if (tmpControl.dicTimingChart.Count > 1)
                    {
                        FormSelectTimingChart formSelect = new FormSelectTimingChart(tmpControl.dicTimingChart.Count);
                        if (formSelect.ShowDialog() == DialogResult.OK)
                        {
                            int index = -1;
                            List<int> indexList = formSelect.GetLogFileIndex();

                            foreach (ucTimingChart item in tmpControl.dicTimingChart.Values)
                            {
                                index++;
                                if (indexList.Contains(index))
                                {
                                    int iSpinValue;
                                    // The count is parsed again for each chart. Since the value is
                                    // the same every time, a parse failure returns at the first
                                    // selected chart, before any chart is filtered.
                                    if (!Int32.TryParse(spinLogFilterCount.EditValue.ToString(), out iSpinValue))
                                    {
                                        return;
                                    }
                                    item.LogicChart.FilteringItems(iSpinValue);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A single child is filtered directly, without the selection dialog.
                        foreach (ucTimingChart item in tmpControl.dicTimingChart.Values)
                        {
                            int iSpinValue;
                            if (!Int32.TryParse(spinLogFilterCount.EditValue.ToString(), out iSpinValue))
                            {
                                return;
                            }
                            item.LogicChart.FilteringItems(iSpinValue);
                        }
                    }                    
                }
            }
        }
        #endregion
    }
}
