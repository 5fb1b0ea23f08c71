/*
 * Implements the control's menu actions and right-click handlers: finding a tag row by address,
 * recoloring rows, sorting by one criteria row, copying gantt rows into the series chart, and cut,
 * copy and paste of gantt tree nodes. ContextMenu_Opening records the mouse X on the time line in
 * m_iX, and the indicator and criteria handlers later draw at that X, so the menu must open before
 * any of them runs. A zoom-drag sets m_bZoomed, which cancels exactly one following menu opening.
 * Each indicator handler switches TimeIndicatorSetIndex to a fixed set, draws, raises its
 * notification event, then restores the previous set through m_iTmpTimeIndicatorIdx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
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
        /// <summary>
        /// 우클릭 시 마우스 X 좌표
        /// </summary>
        private int m_iX;

        /// <summary>
        /// Zoom&Drag 수행 여부
        /// </summary>
        private bool m_bZoomed;

        /// <summary>
        /// 기준 시간 생성 알림 이벤트
        /// </summary>
        public event UEventHandlerTCSSendDrawTimeCriteria UEventTCSendDrawTimeCriteria;

        /// <summary>
        /// 시간별 피치 지시선 생성 알림 이벤트
        /// </summary>
        public event UEventHandlerTBSSendDrawIndicator1 UEventTBSendDrawIndicator1;

        /// <summary>
        /// 대당속도 피치 지시선 생성 알림 이벤트
        /// </summary>
        public event UEventHandlerTBSSendDrawIndicator2 UEventTBSendDrawIndicator2;

        /// <summary>
        /// 시간피치 지시선 생성 알림 이벤트
        /// </summary>
        public event UEventHandlerTBSSendDrawIndicator3 UEventTBSendDrawIndicator3;

        /// <summary>
        /// 기준 시간 생성 알림 델리게이트
        /// </summary>
        public delegate void UEventHandlerTCSSendDrawTimeCriteria();

        #region [메뉴 기능]

        /// <summary>
        /// 주소 검색 후 해당 항목으로 이동
        /// </summary>
        public void FindAddress()
        {
            // The dialog is modal, so InputText is read only after it closes. The text is trimmed
            // and upper-cased, and the later Equals is case-sensitive, so only tags whose Address
            // is stored in upper case can match.
            FormSearchAddress frmSearch = new FormSearchAddress();
            frmSearch.ShowDialog(this);

            string sAddress = frmSearch.InputText.Trim().ToUpper();
            // Blank input, including a dialog closed without typing, ends the search with no
            // change of focus.
            if (sAddress == "")
            {
                return;
            }

            CGanttItem[] cRootItems = GetRootGanttItems();
            if (cRootItems == null)
            {
                return;
            }

            // Taken before the search so that matches can be compared against the row the user is
            // on now.
            int iFocusedIndex = GanttTree.GetVisibleRowIndex(GetFocusedGanttItem());

            // Only root rows are searched, so a child row with the same address is never found.
            // Data must be exactly CTag; a subclass of CTag does not match.
            List<CGanttItem> lstFound = cRootItems.Where(x => x.Data != null
                                                           && x.Data.GetType() == typeof(CTag)
                                                           && ((CTag)x.Data).Address.Equals(sAddress)).ToList();
            if (lstFound.Count == 0)
            {
                return;
            }

            // 현재 포커스 다음 항목, 없으면 첫 항목으로 이동
            CGanttItem cNextItem = lstFound.Find(x => GanttTree.GetVisibleRowIndex(x) > iFocusedIndex);
            // Find returns the first match, in root-list order, whose visible index is beyond the
            // focused row, and otherwise wraps to the first match. E.g. matches at visible rows 2
            // and 7 with focus on row 5 move to row 7; with focus on row 7 nothing lies beyond, so
            // focus wraps to row 2.
            SetFocusedGanttItem(cNextItem ?? lstFound[0]);
        }

        /// <summary>
        /// 선택된 항목들 색상 설정
        /// </summary>
        public void SetColors()
        {
            // A null selection leaves every color unchanged and opens no dialog.
            CGanttItem[] cItems = GetSelectedGanttItems();
            if (cItems == null)
            {
                return;
            }

            FormColorPicker frmColorPicker = new FormColorPicker();
            bool bColorFound = false;

            // Selected rows without bars are set to DodgerBlue right away, before the dialog
            // opens, so they stay blue even if the dialog is canceled. The first selected row that
            // has bars supplies the picker's starting color.
            foreach (CGanttItem cItem in cItems)
            {
                if (cItem.BarS.Count == 0)
                {
                    cItem.Color = Color.DodgerBlue;
                }
                else if (!bColorFound)
                {
                    bColorFound = true;
                    frmColorPicker.Color = cItem.Color;
                }
            }

            // If no selected row has bars, the picker starts at DodgerBlue.
            if (!bColorFound)
            {
                frmColorPicker.Color = Color.DodgerBlue;
            }

            // On OK every selected row gets the chosen color, rows without bars included; on
            // cancel only the DodgerBlue resets made above remain.
            if (frmColorPicker.ShowDialog() == DialogResult.OK)
            {
                foreach (CGanttItem cItem in cItems)
                {
                    cItem.Color = frmColorPicker.Color;
                }
            }

            // The picker is disposed and the views are refreshed whether the dialog was accepted
            // or not.
            frmColorPicker.Dispose();
            RefreshView();
        }

        /// <summary>
        /// 선택된 항목 기준으로 간트차트항목들 정렬
        /// </summary>
        public void SortGanttItem()
        {
            // Sorting needs exactly one selected row. Null, empty or multiple selections each show
            // the same localized notice and return.
            CGanttItem[] cItems = GetSelectedGanttItems();
            if (cItems == null || cItems.Length != 1)
            {
                MessageBox.Show(LanguageUtil.GetStringLanguage("strSelectOnlyOne"), LanguageUtil.GetStringLanguage("strInformation"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            CGanttItem cCriteria = cItems[0];
            // A child row cannot be the criteria, because SortGanttItemBySecondActiveTime reorders
            // root rows only.
            if (cCriteria.Parent != null)
            {
                MessageBox.Show(LanguageUtil.GetStringLanguage("strCannotBelong"), LanguageUtil.GetStringLanguage("strInformation"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // IsTagItem accepts any row whose Data is not null, so this check passes any row that
            // carries data.
            if (!IsTagItem(cCriteria))
            {
                MessageBox.Show(LanguageUtil.GetStringLanguage("strNotContact"), LanguageUtil.GetStringLanguage("strInformation"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            SortGanttItemBySecondActiveTime(cCriteria);
        }

        /// <summary>
        /// 선택된 간트차트항목들을 시리즈차트에 표시
        /// </summary>
        public void ShowGanttItemOnSeriesChart()
        {
            CGanttItem[] cItems = GetSelectedGanttItems();
            if (cItems == null)
            {
                return;
            }

            foreach (CGanttItem cItem in cItems)
            {
                // Rows that are null or whose Data is not a CTag are skipped; only tag rows can
                // become series.
                if (cItem == null || !(cItem.Data is CTag))
                {
                    continue;
                }

                // 이미 시리즈차트에 있는 항목은 제외
                if (GetListSeriesItems().ToList().Exists(x => x.Values[1].Equals(cItem.Values[1])))
                {
                    continue;
                }

                // Values[1] of the two rows is what the duplicate test above compares, so a tag
                // already in the series tree under the same column-1 text is not added a second
                // time.
                CTag cTag = (CTag)cItem.Data;

                // A row without bars is still added to the series tree, with an empty log set and
                // therefore no points.
                if (cItem.BarS == null || cItem.BarS.Count == 0)
                {
                    AddSeriesItem(null, cTag, true, new CTimeLogS(), m_bRandomColor);
                    continue;
                }

                // Bar 정보로 로그를 다시 만든다.
                CTimeLogS cLogS = new CTimeLogS();
                // Each bar becomes one log at its start time carrying the bar's value. Bar values
                // are strings written by AddGanttBarS; int parsing is tried first and float.Parse
                // is the fallback, which throws on text that is not numeric.
                for (int i = 0; i < cItem.BarS.Count; i++)
                {
                    CGanttBar cBar = cItem.BarS[i];

                    CTimeLog cLog = new CTimeLog(cTag.Key);
                    cLog.Time = cBar.StartTime;

                    int iValue;
                    if (int.TryParse(cBar.Value, out iValue))
                    {
                        cLog.Value = iValue;
                    }
                    else
                    {
                        cLog.Value = float.Parse(cBar.Value);
                    }
                    cLogS.Add(cLog);

                    // BIT tags get an off log at the end of every bar. Other types get one only
                    // when the next bar does not start where this bar ends, and never after the
                    // last bar. E.g. word bars [0s–2s]=5 and [2s–4s]=7 give logs (0s,5),(2s,7);
                    // bars [0s–2s]=5 and [3s–4s]=7 give (0s,5),(2s,0),(3s,7).
                    bool bAddOffLog;
                    if (cTag.DataType == EMDataType.BIT)
                    {
                        bAddOffLog = true;
                    }
                    else
                    {
                        bAddOffLog = (i < cItem.BarS.Count - 1) && (cBar.EndTime != cItem.BarS[i + 1].StartTime);
                    }

                    // A bar whose value is already 0 needs no off log.
                    if (bAddOffLog && cLog.Value.Value != 0)
                    {
                        CTimeLog cOffLog = new CTimeLog(cTag.Key);
                        cOffLog.Time = cBar.EndTime;
                        cOffLog.Value = 0f;
                        cLogS.Add(cOffLog);
                    }
                }

                // Each call may get a random color depending on m_bRandomColor. The log set is
                // cleared afterwards because the series item has already turned its logs into new
                // CSeriesPoint objects.
                AddSeriesItem(null, cTag, true, cLogS, m_bRandomColor);
                cLogS.Clear();
            }

            // The axis ranges are recomputed once, after all selected rows have been added, and
            // then every view is refreshed.
            AutoUpdateSeriesAxis();
            RefreshView();
        }

        /// <summary>
        /// 간트 트리 노드 잘라내기
        /// </summary>
        public void GanttTreeNodeCut()
        {
            // Cut uses the tree's own buffer. Clearing m_bCopyAddNew makes the next paste call
            // PasteSelectedNodes instead of rebuilding rows from m_lstCopyNodeItem.
            BeginUpdate();
            ucGanttTree.CutSelectedNodes();
            m_bCopyAddNew = false;
            EndUpdate();
        }

        /// <summary>
        /// 간트 트리 노드 복사
        /// </summary>
        public void GanttTreeNodeCopy()
        {
            // The flag is set before anything else and is reset only when nothing is selected, so
            // a copy with a selection always switches paste into rebuild mode.
            m_bCopyAddNew = true;

            if (m_lstCopyNodeItem == null)
            {
                m_lstCopyNodeItem = new List<CNodeItem>();
            }
            m_lstCopyNodeItem.Clear();

            CGanttItem[] cItems = GetSelectedGanttItems();
            if (cItems == null || cItems.Length == 0)
            {
                m_bCopyAddNew = false;
                return;
            }

            CNodeItem cParentNode = null;
            CGanttItem cParentItem = null;
            foreach (CGanttItem cItem in cItems)
            {
                // Each copied node holds a clone of the row, a second clone in its Tag and a clone
                // of its CTag, so later edits to the live row do not reach the copy. Data must be
                // a CTag for the cast to succeed.
                CNodeItem cNodeItem = new CNodeItem();
                cNodeItem.GanttItem = (CGanttItem)cItem.Clone();
                cNodeItem.GanttItem.Tag = (CGanttItem)cItem.Clone();
                cNodeItem.GanttItem.Data = ((CTag)cItem.Data).Clone();
                cNodeItem.TimeLogS = cNodeItem.GanttItem.TimeLogs;

                // Grouping expects the selection to list a parent just before its children, and
                // tracks one level only. A row whose Parent is the last top-level row copied
                // becomes its child; any other row starts a new top-level entry. E.g. selection
                // [A, A1, A2, B] gives A{A1, A2} and B, while a grandchild under A1 becomes an
                // entry of its own.
                if (cParentNode != null && cParentItem == cItem.Parent)
                {
                    cParentNode.ChildS.Add(cNodeItem);
                }
                else
                {
                    cParentNode = cNodeItem;
                    cParentItem = cItem;
                    m_lstCopyNodeItem.Add(cNodeItem);
                }
            }
        }

        /// <summary>
        /// 간트 트리 노드 붙여넣기
        /// </summary>
        public void GanttTreeNodePaste()
        {
            // Paste has two modes: after a cut the tree pastes its own buffer; after a copy the
            // stored node list is rebuilt into new rows.
            BeginUpdate();

            if (!m_bCopyAddNew)
            {
                GanttTree.PasteSelectedNodes();
            }
            else
            {
                if (m_lstCopyNodeItem == null || m_lstCopyNodeItem.Count == 0)
                {
                    return;
                }

                // The focused index and the visible row count are read before pasting, so the rows
                // added by the paste can be found afterwards as the range from the old count to
                // the new count minus one.
                int iFocusedIndex = GanttTree.Tree.GetNodeIndex(GanttTree.Tree.FocusedNode);
                int iPrevCount = GanttTree.Tree.VisibleNodesCount;

                // AddCopyPasteGanttItem raises UEventItemTreeViewPaste once for each stored
                // top-level node; the subscriber creates the new rows.
                AddCopyPasteGanttItem(null, m_lstCopyNodeItem, true, true);

                int iNewCount = GanttTree.Tree.VisibleNodesCount;

                // 붙여넣은 노드들을 포커스 위치로 이동
                ((IItemTreeView)GanttTree).MoveDefineNode(iPrevCount, iNewCount - 1, iFocusedIndex);
                // MoveDefineNode moves the appended visible rows to the old focused position, and
                // focus is then put on the node now at that index.
                GanttTree.Tree.FocusedNode = GanttTree.Tree.GetNodeByVisibleIndex(iFocusedIndex);

                // The copy list is emptied, so each copy can be pasted in rebuild mode only once.
                m_lstCopyNodeItem.Clear();
            }

            m_bCopyAddNew = false;
            EndUpdate();
        }

        #endregion

        #region [이벤트 등록/해제]

        private void ucLogicChart_UEventGanttChartZoomDrag()
        {
            // Sets m_bZoomed so that the next context menu opening is canceled.
            m_bZoomed = true;
            if (UEventGanttChartZoomDrag != null)
            {
                UEventGanttChartZoomDrag();
            }
        }

        #region 마우스 오른쪽 선택시 이벤트 발생

        /// <summary>
        /// Gantt chart 마우스 우클릭 시 나오는 메뉴 오픈 시 발생 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Cancels only one opening after a zoom-drag, then clears the flag so the following
            // right-click opens the menu normally.
            if (m_bZoomed)
            {
                e.Cancel = true;
                m_bZoomed = false;
                return;
            }

            if (TimeView == null) return;

            UCTimeLineView vtime = (UCTimeLineView)TimeView;
            // The position is converted to the time line's client coordinates, because the
            // indicator and criteria creation methods take an X on the time line.
            m_iX = vtime.PointToClient(Control.MousePosition).X;
        }

        /// <summary>
        ///  TimeIndicator 시간별 피치 그리드 생성 - PC 우클릭 시 생성
        /// </summary>
        public void gCh_UEventDrawTimeIndicator1(object sender, EventArgs e)
        {
            // Saves the current indicator set, switches to set 0, draws an indicator at the
            // recorded X, raises the set-0 event, and restores the saved set. E.g. with set 2
            // active, the new line goes into set 0 and set 2 is active again afterwards.
            // TimeIndicatorSetIndex also pushes each change down to the time view.
            m_iTmpTimeIndicatorIdx = m_iTimeIndicatorSetIndex;
            m_iTimeIndicatorSetIndex = 0;
            TimeIndicatorSetIndex = 0;
            CreateTimeIndicator((float)m_iX);
            Refresh();

            if (UEventTBSendDrawIndicator1 != null)
            {
                UEventTBSendDrawIndicator1();
            }

            m_iTimeIndicatorSetIndex = m_iTmpTimeIndicatorIdx;
            TimeIndicatorSetIndex = m_iTmpTimeIndicatorIdx;
        }

        /// <summary>
        ///  TimeIndicator 대당속도 피치 그리드 생성 - PC 우클릭 시 생성
        /// </summary>
        public void gCh_UEventDrawTimeIndicator2(object sender, EventArgs e)
        {
            // Same sequence as the set-0 handler, but draws into indicator set 1 and raises the
            // set-1 event.
            m_iTmpTimeIndicatorIdx = m_iTimeIndicatorSetIndex;
            m_iTimeIndicatorSetIndex = 1;
            TimeIndicatorSetIndex = 1;
            CreateTimeIndicator((float)m_iX);
            Refresh();

            if (UEventTBSendDrawIndicator2 != null)
            {
                UEventTBSendDrawIndicator2();
            }

            m_iTimeIndicatorSetIndex = m_iTmpTimeIndicatorIdx;
            TimeIndicatorSetIndex = m_iTmpTimeIndicatorIdx;
        }

        /// <summary>
        ///  TimeIndicator 시간피치 그리드 생성 - PC 우클릭 시 생성
        /// </summary>
        public void gCh_UEventDrawTimeIndicator3(object sender, EventArgs e)
        {
            // Same sequence again for indicator set 2, raising the set-2 event.
            m_iTmpTimeIndicatorIdx = m_iTimeIndicatorSetIndex;
            m_iTimeIndicatorSetIndex = 2;
            TimeIndicatorSetIndex = 2;
            CreateTimeIndicator((float)m_iX);
            Refresh();

            if (UEventTBSendDrawIndicator3 != null)
            {
                UEventTBSendDrawIndicator3();
            }

            m_iTimeIndicatorSetIndex = m_iTmpTimeIndicatorIdx;
            TimeIndicatorSetIndex = m_iTmpTimeIndicatorIdx;
        }

        /// <summary>
        /// TimeColumn 기준 시간 생성 - PC 우클릭 시 생성
        /// </summary>
        public void mnuDrawTimeCriteria_Click(object sender, EventArgs e)
        {
            // Draws the criteria line at the X recorded when the menu opened; the notification is
            // raised only when a handler is attached.
            CreateTimeCriteria((float)m_iX);
            Refresh();

            if (UEventTCSendDrawTimeCriteria == null)
            {
                return;
            }

            UEventTCSendDrawTimeCriteria();
        }
        #endregion

        #endregion
    }
}
