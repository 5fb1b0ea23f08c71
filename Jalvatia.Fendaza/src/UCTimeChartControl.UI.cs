/*
 * Builds the tree columns of both charts, sets the initial time range, forwards indicator and
 * criteria creation to the shared time line, and turns tag logs into gantt bars. The column order
 * built here is what the numeric row indices used elsewhere refer to: with EMPLCMaker.PLC_JX an
 * extra Name column shifts every later column by one, which is why the log count goes to index 5
 * instead of 4. The three AddGanttBarS overloads walk start nodes in order, move a bar that would
 * overlap the previous one to 10 ms after that bar's end, and add only bars with positive
 * Duration.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using Jalvatia.Common;
using Jalvatia.Utils;
using Jalvatia.PLC.DataModel;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// TimeChartControl UserControl
    /// </summary>
    public partial class UCTimeChartControl
    {
        #region [초기화 시 사용 함수]

        /// <summary>
        /// 시계열 차트 탭의 컬럼 생성
        /// </summary>
        private void InitColumn()
        {
            //============================================================
            // GanttChart Tree Column
            //============================================================
            BeginUpdate();
            // Gantt columns without PLC_JX: Section 0, Address 1, Explanation 2, Type 3, LogCount
            // 4, Remark 5, Hidden 6. With PLC_JX, Name is inserted at 1 and each later column
            // moves up by one. Row values written by index elsewhere depend on this order, so
            // inserting a column here shifts all of them.
            AddGanttColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Section"), 85, true, false);

            if(m_emPLCMaker == EMPLCMaker.PLC_JX)
            {
                AddGanttColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Name"), 80, false, false);
            }
            AddGanttColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Address"), 80, false, false);
            // This overload is passed a null editor, so the grid column stays non-editable even
            // though the view column is marked editable.
            AddGanttColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Explanation"), 150, false, true, null);
            AddGanttColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Type"), 50, false, false);
            AddGanttColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_LogCount"), 70, false, false);
            AddGanttColumn("Remark", 70, true, true);
            // The Hidden column exists in the column list, so its index counts, but it is not
            // shown.
            AddGanttColumn("Hidden", 30, false, false).Visible = false;
            // Hooked here, during Load, together with the columns; OnHandleDestroyed removes the
            // same handler.
            ucGanttTree.UEventCellValueChagned += new UEventHandlerItemTreeViewCellValueChanged(ucTimeChart_UEventGanttItemCellValueChanged);
            #region [시리즈차트 - 색상 컬럼]
            //============================================================
            // SeriesChart Tree Column
            //============================================================
            RepositoryItemCheckEdit checkEditor = new RepositoryItemCheckEdit();
            // Series columns without PLC_JX: Display 0, Address 1, Explanation 2, Type 3, line
            // width 4, Color 5, Axis 6, Max 7, Min 8, Now 9, Scale 10, LogCount 11, Program 12.
            // With PLC_JX, Name is inserted at 1 and later indices move up by one, matching the
            // indices AddSeriesItem writes.
            checkEditor.AutoHeight = false;
            AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Display"), 50, false, true, checkEditor);
            if (m_emPLCMaker == EMPLCMaker.PLC_JX)
            {
                AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Name"), 70, false, false).SortMode = ColumnSortMode.Custom;
            }
            // Custom sort makes the tree ask ItemTree_UEventColumnSortValues for the order of this
            // column.
            AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Address"), 70, false, false).SortMode = ColumnSortMode.Custom;
            AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Explanation"), 150, false, false, null);
            AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Type"), 50, false, false);
            // The line-width caption is a fixed literal, not a language key, and the series cell
            // handler matches the same literal, so both must change together.
            AddSeriesColumn("선굵기", 40, false, true, null);
            RepositoryItemColorEdit colorEditor = new RepositoryItemColorEdit();
            colorEditor.AutoHeight = false;
            AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Color"), 50, false, true, colorEditor);
            RepositoryItemComboBox comboEditor = new RepositoryItemComboBox();
            comboEditor.AutoHeight = false;
            comboEditor.Items.Add(LanguageUtil.GetStringLanguage("UCTimeChartControl_LAxis"));
            comboEditor.Items.Add(LanguageUtil.GetStringLanguage("UCTimeChartControl_RAxis"));
            // The text editor is disabled so only the two localized captions can be chosen; the
            // series cell handler picks the left axis when the chosen text starts with "L".
            comboEditor.TextEditStyle = TextEditStyles.DisableTextEditor;
            AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Axis"), 40, false, true, comboEditor);
            AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_MaxValue"), 50, false, false);
            AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_MinValue"), 50, false, false);
            AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Nowvalue"), 50, false, false);
            RepositoryItemSpinEdit spinEditor = new RepositoryItemSpinEdit();
            spinEditor.AutoHeight = false;
            // Float values are allowed because the handler parses the scale as a decimal and
            // stores it as a float multiplier.
            spinEditor.IsFloatValue = true;
            AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Scale"), 50, false, true, spinEditor);
            AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_LogCount"), 70, false, false);
            AddSeriesColumn(LanguageUtil.GetStringLanguage("UCTimeChartControl_Program"), 70, false, false);
            EndUpdate();

            #endregion
            // Series cell edits are routed only after the columns exist; the Loaded flags set
            // later in Load decide when edits reach this handler.
            ucSeriesTree.UEventCellValueChagned += new UEventHandlerItemTreeViewCellValueChanged(ucTimeChart_UEventSeriesItemCellValueChanged);
        }

        /// <summary>
        /// 현재시간 1시간 구간 설정
        /// </summary>
        private void InitPeriod()
        {
            // One timestamp is used for both ends so the range is exactly one hour, e.g. 09:15:00
            // to 10:15:00.
            DateTime dtNow = DateTime.Now;

            // The range is set inside one update block so the time line recalculates once for both
            // ends.
            ucTimeView.BeginUpdate();
            ucTimeView.RangeFrom = dtNow;
            ucTimeView.RangeTo = dtNow.AddHours(1);
            // FirstVisibleTime is set after EndUpdate, so the view scrolls to the start of the new
            // range.
            ucTimeView.EndUpdate();
            // 타임라인의 현재 보는 곳 위치 설정
            ucTimeView.FirstVisibleTime = dtNow;
        }

        #endregion

        /// <summary>
        /// 시작,종료 지시선 만들기
        /// </summary>
        public void CreateTimeIndicator()
        {
            // These creation methods pass straight to the shared time line, which keeps the
            // indicator sets; the right-click handlers call the X-position overload.
            ucTimeView.CreateTimeIndicator();
        }

        /// <summary>
        /// 시작,종료 지시선 만들기 - 우클릭시 해당 시간에 생성
        /// </summary>
        /// <param name="nPosition">X 좌표</param>
        public int CreateTimeIndicator(float nPosition)
        {
            // Returns whatever the time line returns for that X; the right-click handlers ignore
            // it.
            return ucTimeView.CreateTimeIndicator(nPosition);
        }

        /// <summary>
        /// 시작,종료 지시선 만들기 - dtTime에 해당하는 locaion 생성
        /// </summary>
        /// <param name="dtTime">지시선을 만들위치</param>
        public int CreateTimeIndicator(DateTime dtTime)
        {
            return ucTimeView.CreateTimeIndicator(dtTime);
        }

        /// <summary>
        /// 기준 지시선 만들기
        /// </summary>
        public void CreateTimeCriteria()
        {
            ucTimeView.CreateTimeCriteria();
        }

        /// <summary>
        /// 기준 지시선 만들기
        /// </summary>
        /// <param name="nPosition">X 좌표</param>
        public void CreateTimeCriteria(float nPosition)
        {
            // The criteria line is kept by the time line; its change is reported back through
            // GenerateTimeCriteriaChangeEvent.
            ucTimeView.CreateTimeCriteria(nPosition);
        }

        /// <summary>
        /// 기준 지시선 만들기
        /// </summary>
        /// <param name="dtTime">지시선을 만들위치</param>
        public void CreateTimeCriteria(DateTime dtTime)
        {
            ucTimeView.CreateTimeCriteria(dtTime);
        }

        #region [Util 처리 함수]

        /// <summary>
        /// Builds bars from raw logs: a CTimeNodeS is created over the logs' first to last time,
        /// each start node becomes a bar, and the visible point count goes into the log count
        /// column (index 5 with PLC_JX, 4 otherwise).
        /// </summary>
        private void AddGanttBarS(CGanttItem cItem, CTag cTag, CTimeLogS cLogS, bool bBlue, bool bUseUserColor)
        {
            #region [Tag에 로그가 없는 경우]
            // With no logs the count is set to 0 and only the user color is applied. The color
            // lookup is keyed by the address header from CTimeChartHelper.GetAddressHeader.
            if ((cLogS == null) || (cLogS.Count == 0))
            {
                if (m_emPLCMaker == EMPLCMaker.PLC_JX)
                {
                    cItem[5] = 0;
                }
                else
                {
                    cItem[4] = 0;
                }

                string addrHeader = CTimeChartHelper.GetAddressHeader(((CTag)cItem.Data).Address);

                if (bUseUserColor && m_dictUserDefineColor.ContainsKey(addrHeader))
                {
                    // Dictionary values are ARGB integers stored as text, so Int32.Parse throws on
                    // a value that is not a whole number.
                    Color userColor = Color.FromArgb(Int32.Parse(m_dictUserDefineColor[addrHeader]));
                    cItem.Color = userColor;
                }

                return;
            }
            #endregion

            #region [Tag에 로그가 있는 경우]
            // The node set covers exactly the span from the first to the last log.
            CTimeNodeS cNodeS = new CTimeNodeS(cTag, cLogS, cLogS.FirstTime, cLogS.LastTime);
            if ((cNodeS == null) || (cNodeS.Count == 0))
            {
                if (m_emPLCMaker == EMPLCMaker.PLC_JX)
                {
                    cItem[5] = 0;
                }
                else
                {
                    cItem[4] = 0;
                }
                return;
            }

            // Without bBlue the row becomes GreenYellow; a user color found below still overrides
            // it.
            if (!bBlue)
            {
                cItem.Color = Color.GreenYellow;
            }

            string address2 = CTimeChartHelper.GetAddressHeader(((CTag)cItem.Data).Address);

            if (bUseUserColor && m_dictUserDefineColor.ContainsKey(address2))
            {
                Color userColor = Color.FromArgb(Int32.Parse(m_dictUserDefineColor[address2]));
                cItem.Color = userColor;
            }

            // MinValue marks that no bar has been placed yet, so the first start node seeds the
            // previous end time.
            DateTime dtPrevEndTime = DateTime.MinValue;

            // iANT Bar를 생성
            for (int j = 0; j < cNodeS.Count; j++)
            {
                if (cNodeS[j].IsStart)
                {
                    // For LS tags a start node with value 0 makes no bar unless the address header
                    // is T, D, S or C.
                    if (cNodeS[j].Value == 0 && 
                        !address2.ToUpper().Equals("T") && !address2.ToUpper().Equals("D") &&
                        !address2.ToUpper().Equals("S") && !address2.ToUpper().Equals("C") &&
                        cTag.PLCMaker.Equals(EMPLCMaker.LS))
                    {
                        continue;
                    }
                            
                    CTimeNode cTimeNode = cNodeS[j];

                    if (dtPrevEndTime == DateTime.MinValue)
                    {
                        dtPrevEndTime = cTimeNode.Start;
                    }

                    // Overlap rule: a node that starts before the previous bar's end is moved to
                    // 10 ms after that end. E.g. previous end 10:00:05.000 and node start
                    // 10:00:04.990 give a new start of 10:00:05.010.
                    if (dtPrevEndTime > cTimeNode.Start)
                    {
                        cTimeNode.Start = dtPrevEndTime.AddMilliseconds(10);
                    }

                    // Only nodes with positive Duration become bars, and only an added bar
                    // advances dtPrevEndTime.
                    if (cTimeNode.Duration > 0)
                    {
                        CGanttBar newBar = new CGanttBar();
                        newBar.StartTime = cTimeNode.Start;
                        newBar.EndTime = cTimeNode.End;
                        if (newBar != null)
                        {
                            newBar.Value = cTimeNode.Value.ToString();
                            newBar.Text = cTimeNode.Text;
                        }
                        cItem.BarS.Add(newBar);

                        dtPrevEndTime = cTimeNode.End;
                    }
                }
            }

            // The count is the node set's visible point count, not the number of bars added.
            if (m_emPLCMaker.Equals(EMPLCMaker.PLC_JX))
            {
                cItem[5] = cNodeS.VisiblePointCount;
            }
            else
            {
                cItem[4] = cNodeS.VisiblePointCount;
            }
            // The node set is cleared once the bars have taken their start, end and value.
            cNodeS.Clear();

            #endregion
        }

        /// <summary>
        /// Builds bars from a node set prepared by the caller and also stores the row's Data on
        /// each bar. Nodes with a null value are skipped. Only EMPLCMaker.LS and MITSUBISHI tags
        /// get bars; rows of any other maker end up with none.
        /// </summary>
        private void AddGanttBarS(CGanttItem cItem, CTimeNodeS cNodeS, bool bBlue, bool bUseUserColor)
        {
            if ((cNodeS == null) || (cNodeS.Count == 0))
            {
                if (m_emPLCMaker == EMPLCMaker.PLC_JX)
                {
                    cItem[5] = 0;
                }
                else
                {
                    cItem[4] = 0;
                }

                string addrHeader = CTimeChartHelper.GetAddressHeader(((CTag)cItem.Data).Address);

                if (bUseUserColor && m_dictUserDefineColor.ContainsKey(addrHeader))
                {
                    Color userColor = Color.FromArgb(Int32.Parse(m_dictUserDefineColor[addrHeader]));
                    cItem.Color = userColor;
                }

                return;
            }

            if (!bBlue)
            {
                cItem.Color = Color.GreenYellow;
            }

            string address2 = CTimeChartHelper.GetAddressHeader(((CTag)cItem.Data).Address);

            if (bUseUserColor && m_dictUserDefineColor.ContainsKey(address2))
            {
                Color userColor = Color.FromArgb(Int32.Parse(m_dictUserDefineColor[address2]));
                cItem.Color = userColor;
            }

            DateTime dtPrevEndTime = DateTime.MinValue;

            // iANT Bar를 생성
            for (int j = 0; j < cNodeS.Count; j++)
            {
                if (cNodeS[j].Value == null)
                {
                    continue;
                }

                // The LS rule matches the raw-log overload: zero-valued start nodes are dropped
                // unless the header is T, D, C or S.
                if (((CTag)cItem.Data).PLCMaker.Equals(EMPLCMaker.LS))
                {
                    if (cNodeS[j].IsStart)
                    {
                        if (cNodeS[j].Value == 0 &&
                            !address2.ToUpper().Equals("T") && !address2.ToUpper().Equals("D") &&
                            !address2.ToUpper().Equals("C") && !address2.ToUpper().Equals("S"))
                        {
                            continue;
                        }

                        CTimeNode cTimeNode = cNodeS[j];

                        if (dtPrevEndTime == DateTime.MinValue)
                        {
                            dtPrevEndTime = cTimeNode.Start;
                        }

                        if (dtPrevEndTime > cTimeNode.Start)
                        {
                            cTimeNode.Start = dtPrevEndTime.AddMilliseconds(10);
                        }

                        if (cTimeNode.Duration > 0)
                        {
                            CGanttBar newBar = new CGanttBar();
                            newBar.StartTime = cTimeNode.Start;
                            newBar.EndTime = cTimeNode.End;
                            if (newBar != null)
                            {
                                newBar.Value = cTimeNode.Value.ToString();
                                newBar.Text  = cTimeNode.Text;
                                newBar.Data  = cItem.Data;
                            }
                            cItem.BarS.Add(newBar);

                            dtPrevEndTime = cTimeNode.End;
                        }
                    }
                }
                else if (((CTag)cItem.Data).PLCMaker.Equals(EMPLCMaker.MITSUBISHI))
                {
                    // For Mitsubishi the full address replaces the header, because the prefix test
                    // below needs the whole address text.
                    address2 = ((CTag)cItem.Data).Address;
                    // Addresses that start with none of the listed bit prefixes and contain no '.'
                    // keep the node text on their bars. All other start nodes still become bars,
                    // but with empty text. Both branches apply the same overlap rule.
                    if (cNodeS[j].IsStart && !address2.StartsWith("B") && !address2.StartsWith("F") && !address2.StartsWith("L") && !address2.StartsWith("M")
                        && !address2.StartsWith("SB") && !address2.StartsWith("SM") && !address2.StartsWith("X") && !address2.StartsWith("Y") && !address2.Contains("."))
                    {
                        CTimeNode cTimeNode = cNodeS[j];

                        if (dtPrevEndTime == DateTime.MinValue)
                        {
                            dtPrevEndTime = cTimeNode.Start;
                        }

                        if (dtPrevEndTime > cTimeNode.Start)
                        {
                            cTimeNode.Start = dtPrevEndTime.AddMilliseconds(10);
                        }

                        if (cTimeNode.Duration > 0)
                        {
                            CGanttBar newBar = new CGanttBar();
                            newBar.StartTime = cTimeNode.Start;
                            newBar.EndTime = cTimeNode.End;
                            if (newBar != null)
                            {
                                newBar.Value = cTimeNode.Value.ToString();
                                newBar.Text = cTimeNode.Text;
                                newBar.Data = cItem.Data;
                            }
                            cItem.BarS.Add(newBar);

                            dtPrevEndTime = cTimeNode.End;
                        }
                    }
                    else if (cNodeS[j].IsStart)
                    {
                        CTimeNode cTimeNode = cNodeS[j];

                        if (dtPrevEndTime == DateTime.MinValue)
                        {
                            dtPrevEndTime = cTimeNode.Start;
                        }

                        if (dtPrevEndTime > cTimeNode.Start)
                        {
                            cTimeNode.Start = dtPrevEndTime.AddMilliseconds(10);
                        }

                        if (cTimeNode.Duration > 0)
                        {
                            CGanttBar newBar = new CGanttBar();
                            newBar.StartTime = cTimeNode.Start;
                            newBar.EndTime = cTimeNode.End;
                            if (newBar != null)
                            {
                                newBar.Value = cTimeNode.Value.ToString();
                                newBar.Text = string.Empty;
                                newBar.Data = cItem.Data;
                            }
                            cItem.BarS.Add(newBar);

                            dtPrevEndTime = cTimeNode.End;
                        }
                    }
                }
            }

            if (m_emPLCMaker.Equals(EMPLCMaker.PLC_JX))
            {
                cItem[5] = cNodeS.VisiblePointCount;
            }
            else
            {
                // Without PLC_JX the count shown is the number of bars actually added, which can
                // be lower than the visible point count.
                cItem[4] = cItem.BarS.Count;
            }
        }

        /// <summary>
        /// Builds bars with one explicit color and no user-color lookup; AddGanttItem with sequence
        /// profiles uses it.
        /// </summary>
        private void AddGanttBarS(CGanttItem cItem, CTimeNodeS cNodeS, bool bBlue, Color color)
        {
            if ((cNodeS == null) || (cNodeS.Count == 0))
            {
                if (m_emPLCMaker == EMPLCMaker.PLC_JX)
                {
                    cItem[5] = 0;
                }
                else
                {
                    cItem[4] = 0;
                }
                return;
            }

            if (!bBlue)
            {
                cItem.Color = Color.GreenYellow;
            }

            string addrHeader = CTimeChartHelper.GetAddressHeader(((CTag)cItem.Data).Address);

            DateTime dtPrevEndTime = DateTime.MinValue;

            // iANT Bar를 생성
            for (int j = 0; j < cNodeS.Count; j++)
            {
                if (cNodeS[j].IsStart)
                {
                    // Here zero-valued LS start nodes are kept only for T, D and S headers.
                    if (cNodeS[j].Value == 0 &&
                        !addrHeader.ToUpper().Equals("T") && !addrHeader.ToUpper().Equals("D") &&
                        !addrHeader.ToUpper().Equals("S") &&
                        ((CTag)cItem.Data).PLCMaker.Equals(EMPLCMaker.LS))
                    {
                        continue;
                    }

                    CTimeNode cTimeNode = cNodeS[j];

                    if (dtPrevEndTime == DateTime.MinValue)
                    {
                        dtPrevEndTime = cTimeNode.Start;
                    }

                    if (dtPrevEndTime > cTimeNode.Start)
                    {
                        cTimeNode.Start = dtPrevEndTime.AddMilliseconds(10);
                    }

                    if (cTimeNode.Duration > 0)
                    {
                        CGanttBar newBar = new CGanttBar();
                        newBar.StartTime = cTimeNode.Start;
                        newBar.EndTime = cTimeNode.End;
                        if (newBar != null)
                        {
                            // A zero-valued node is dropped even after the overlap adjustment, and
                            // dtPrevEndTime is left unchanged for it.
                            if ((cTimeNode.Value == 0))
                            {
                                continue;
                            }
                            newBar.Value = cTimeNode.Value.ToString();
                            newBar.Text = cTimeNode.Text;

                            // Color.Transparent means no override, so the bar keeps its default
                            // color.
                            if (color != Color.Transparent)
                            {
                                newBar.Color = color;
                            }
                        }
                        cItem.BarS.Add(newBar);

                        dtPrevEndTime = cTimeNode.End;
                    }
                }
            }

            // The count is the node set's visible point count, at index 5 with PLC_JX and 4
            // otherwise.
            if (m_emPLCMaker.Equals(EMPLCMaker.PLC_JX))
            {
                cItem[5] = cNodeS.VisiblePointCount;
            }
            else
            {
                cItem[4] = cNodeS.VisiblePointCount;
            }
        }
        #endregion
    }
}
