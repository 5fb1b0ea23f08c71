namespace Jalvatia.Fendaza
{
    #region USING

    using Jalvatia.Common;
    using Jalvatia.ExtensionMethods;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Linq;
    using System.Windows.Forms;

    #endregion USING

    /// <summary>
    /// Gantt Chart View
    /// </summary>
    public class UCGanttChartView
        : UCCanvas, IGanttChartView
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public UCGanttChartView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">IContainer</param>
        public UCGanttChartView(System.ComponentModel.IContainer container)
        {
            // The container registers this control before InitializeComponent builds the tool tip,
            // so the chart becomes one of the container's components and its lifetime can be
            // managed along with the others.
            container.Add(this);

            InitializeComponent();
        }

        #endregion Constructors

        #region Variables

        /// <summary>
        /// Editable
        /// </summary>
        protected bool m_bEditable;

        /// <summary>
        /// UCTimeLineView
        /// </summary>
        protected UCTimeLineView m_ucTimeView;

        /// <summary>
        /// UCGanttTreeView
        /// </summary>
        protected UCGanttTreeView m_ucTreeView;

        /// <summary>
        /// CGanttViewItemInfoS
        /// </summary>
        protected CGanttViewItemInfoS m_cViewItemS = new CGanttViewItemInfoS();

        /// <summary>
        /// CGanttViewLinkInfoS
        /// </summary>
        protected CGanttViewLinkInfoS m_cViewLinkS = new CGanttViewLinkInfoS();

        /// <summary>
        /// ViewItemS
        /// </summary>
        public CGanttViewItemInfoS ViewItemS
        {
            // Hands out the live cache object itself. UpdateViewItemS clears it and swaps in a new
            // one on every tree refresh, so a reference kept across a refresh ends up empty and no
            // longer used by the chart.
            get { return m_cViewItemS; }
        }

        /// <summary>
        /// ViewLinkS
        /// </summary>
        public CGanttViewLinkInfoS ViewLinkS
        {
            // Unlike the item cache, this object is never replaced. UpdateViewLinkS and
            // StopUserSignal clear and refill it in place, so a reference held by a caller stays
            // the one the chart draws from, though its contents change underneath.
            get { return m_cViewLinkS; }
        }

        /// <summary>
        /// CGanttItem
        /// </summary>
        protected CGanttItem m_cSelectedItem;

        /// <summary>
        /// CGanttBar
        /// </summary>
        protected CGanttBar m_cSelectedBar;

        /// <summary>
        /// CGanttLink
        /// </summary>
        protected CGanttLink m_cSelectedLink;

        /// <summary>
        /// GanttChartViewActionType
        /// </summary>
        protected EMGanttChartViewActionType m_emActionType;

        /// <summary>
        /// Point
        /// </summary>
        protected Point m_pntMousePos;

        /// <summary>
        /// Last tooltip location
        /// </summary>
        protected Point prevLoaction;

        /// <summary>
        /// Step 보정값    
        /// </summary>
        private int m_iGapStartPointForPart = 0;       // 파트차트의 시작위치 보정(주소를 나타내는 영역 만큼)
        private int m_iGapStartPointForIntegrate = 0;  // 통합차트의 시작위치 보정(주소를 나타내는 영역 만큼 + 타이틀 높이)

        /// <summary>
        /// Control Key 상태
        /// </summary>
        private bool m_bPressControlKey;
        /// <summary>
        /// SHIFT Key 상태
        /// </summary>
        private bool m_bPressShiftKey = false;

        /// <summary>
        /// TimeLineView Information Type
        /// </summary>
        private bool m_bBalseLinePartition = false;

        /// <summary>
        /// Information Type
        /// </summary>
        public bool IsBalseLinePartition
        {
            get { return m_bBalseLinePartition; }
            set { m_bBalseLinePartition = value; }
        }

        /// <summary>
        /// m_bBarViewTime
        /// </summary>
        private bool m_bBarViewTime = false;

        /// <summary>
        /// m_bBarViewTime
        /// </summary>
        public bool IsBarViewTime
        {
            // When true, DrawBar and DrawCaptureBar label bars with their duration in
            // milliseconds, with or without the bar text depending on the tag type. When false,
            // only the bar text is drawn.
            get { return m_bBarViewTime; }
            set { m_bBarViewTime = value; }
        }

        /// <summary>
        /// 멀티차트 모드 -- N : Normal, P : Part, I : Integrate 
        /// </summary>
        private string m_sMultiChartMode = "N";

        /// <summary>
        /// 멀티차트 모드 -- N : Normal, P : Part, I : Integrate 
        /// </summary>
        public string MultiChartMode
        {
            get { return m_sMultiChartMode; }
            set { m_sMultiChartMode = value; }
        }

        //// Event /////////////////////////////////////////////////////////////

        public event UEventHandlerGanttChartSelectGanttItem UEventBarSelected;

        /// <summary>
        /// Event UEventGanttChartBarCreated
        /// </summary>
        public event UEventHandlerGanttChartBarCreated UEventBarCreated;

        /// <summary>
        /// Event UEventGanttChartBarRemoved
        /// </summary>
        public event UEventHandlerGanttChartBarRemoved UEventBarRemoved;

        /// <summary>
        /// Event UEventGanttChartBarMoved
        /// </summary>
        public event UEventHandlerGanttChartBarMoved UEventBarMoved;

        /// <summary>
        /// Event UEventGanttChartBarResized
        /// </summary>
        public event UEventHandlerGanttChartBarResized UEventBarResized;

        /// <summary>
        /// Event UEventGanttChartLinkCreated
        /// </summary>
        public event UEventHandlerGanttChartLinkCreated UEventLinkCreated;

        /// <summary>
        /// Event UEventGanttChartLinkRemoved
        /// </summary>
        public event UEventHandlerGanttChartLinkRemoved UEventLinkRemoved;

        /// <summary>
        /// Event UEventGanttChartBarClicked
        /// </summary>
        public event UEventHandlerGanttChartBarClicked UEventBarClicked;

        /// <summary>
        /// Event UEventGanttChartLinkClicked
        /// </summary>
        public event UEventHandlerGanttChartLinkClicked UEventLinkClicked;

        /// <summary>
        /// Event UEventGanttChartBarDoubleClicked
        /// </summary>
        public event UEventHandlerGanttChartBarDoubleClicked UEventBarDoubleClicked;

        /// <summary>
        /// Event UEventGanttChartLinkDoubleClicked
        /// </summary>
        public event UEventHandlerGanttChartLinkDoubleClicked UEventLinkDoubleClicked;

        /// <summary>
        /// Event UEventGanttChartCheckEdited
        /// </summary>
        public event UEventHandlerGanttChartCheckEdited UEventBarCheckEdited;

        /// <summary>
        /// Event UEventGanttChartMoveOnKey
        /// </summary>
        public event UEventHandlerGanttChartMoveOnKey UEventGanttChartMoveOnKey;

        /// <summary>
        /// Event UEventGanttChartZoom
        /// </summary>
        public event UEventHandlerGanttChartZoom UEventGanttChartZoom;

        /// <summary>
        /// Event UEventGanttChartZoom_X
        /// </summary>
        public event UEventHandlerGanttChartZoom_X UEventGanttChartZoom_X;

        /// <summary>
        /// Event UEventGanttChartZoom_Y
        /// </summary>
        public event UEventHandlerGanttChartZoom_Y UEventGanttChartZoom_Y;

        /// <summary>
        /// Event UEventGanttChartZoom_XY
        /// </summary>
        public event UEventHandlerGanttChartZoom_XY UEventGanttChartZoom_XY;

        /// <summary>
        /// Event UEventGanttChartRowClick
        /// </summary>
        public event UEventHandlerGanttChartRowClick UEventGanttChartRowClick;
        #endregion Variables

        #region Properties

        /// <summary>
        /// Editable
        /// </summary>
        public bool IsEditable
        {
            // Gates Ctrl-click bar and link creation, link removal, bar moves and resizes, the
            // resize cursor and the Delete key. When false, a left press can only grab a time
            // indicator or pan the time axis.
            get { return m_bEditable; }
            set { m_bEditable = value; }
        }

        //// View, Control /////////////////////////////////////////////////////

        /// <summary>
        /// Time View
        /// </summary>
        public ITimeLineView TimeView
        {
            get { return m_ucTimeView; }
            // Setting goes through SetTimeView so the refresh subscription moves from the old view
            // to the new one. The value must be a UCTimeLineView or null because it is cast
            // directly.
            set { SetTimeView(value); }
        }

        /// <summary>
        /// Tree View
        /// </summary>
        public IGanttTreeView TreeView
        {
            get { return m_ucTreeView; }
            // Same rule as TimeView: SetTreeView rewires the refresh handler, and the value must
            // be a UCGanttTreeView or null.
            set { SetTreeView(value); }
        }

        /// <summary>
        /// Focused Item
        /// </summary>
        public IGanttItem FocusedItem
        {
            // Set by HitTestBy on every left press and double click, and null when the pointer was
            // over no row.
            get { return m_cSelectedItem; }
        }

        /// <summary>
        /// Focused Bar
        /// </summary>
        public CGanttBar FocusedBar
        {
            // Besides HitTestBy, BeginToCreateBarBy sets this during a Ctrl-click bar creation,
            // and Delete clears it after removal. DrawBar and DrawCaptureBar outline the matching
            // bar with a thicker, enlarged border.
            get { return m_cSelectedBar; }
        }

        /// <summary>
        /// Focused Link
        /// </summary>
        public CGanttLink FocusedLink
        {
            // Chosen by HitTestBy only when no bar was hit, or set to the draft link by a
            // Ctrl-click on a bar. DrawLinkS strokes it at width 2.
            get { return m_cSelectedLink; }
        }

        /// <summary>
        /// Shift Key State
        /// </summary>
        public bool PressShiftKey
        {
            get { return m_bPressShiftKey; }
            // Tracked by OnKeyDown and OnKeyUp from the Shift key, and also writable from outside.
            set { m_bPressShiftKey = value; }
        }

        #endregion Properties

        #region Interface Methods

        /// <summary>
        /// Refreshes the view
        /// </summary>
        public void RefreshView()
        {
            // m_bUpdateView belongs to the base canvas. While BeginUpdate holds it false, refresh
            // requests are dropped rather than queued, and OnPaint draws nothing either.
            if (!m_bUpdateView)
            {
                return;
            }
            Invalidate();
            GenerateViewRefreshEvent();
        }

        /// <summary>
        /// BeginUpdate
        /// </summary>
        public void BeginUpdate()
        {
            // Calls do not nest: one EndUpdate turns drawing back on however many BeginUpdate
            // calls came before it.
            m_bUpdateView = false;
        }

        /// <summary>
        /// EndUpdate
        /// </summary>
        public void EndUpdate()
        {
            m_bUpdateView = true;
            // This refresh makes up for every RefreshView that was skipped while updates were off.
            RefreshView();
        }

        /// <summary>
        /// Sets zoom in limit
        /// </summary>
        public void SetZoomInLimit()
        {
            m_ucTimeView.Zoom(1.0f);   // 1 / 1 서버
            m_ucTreeView.Zoom(1);
        }

        /// <summary>
        /// Resets zoom state
        /// </summary>
        public void ResetZoom()
        {
            m_ucTimeView.Zoom(1.0f);
            // The time scale goes back to ratio 1 and the tree to the base value 18, the same base
            // that ZoomByRatio multiplies.
            m_ucTreeView.Zoom(18);
        }

        /// <summary>
        /// Zooms by ratio
        /// </summary>
        /// <param name="ratio">Ratio</param>
        public void ZoomByRatio(float ratio)
        {
            // Only the tree is zoomed. The product is truncated, so ratio 0.9 gives Zoom(16) from
            // 16.2 and ratio 1.5 gives Zoom(27).
            m_ucTreeView.Zoom((int)(18 * ratio));
        }

        /// <summary>
        /// Calculates item
        /// </summary>
        /// <param name="pntPos">Point</param>
        /// <returns>CGanttItem</returns>
        public IGanttItem CalcItem(Point pntPos)
        {
            // Pointer Y is turned into the tree view's coordinates by adding its ColumnHeight and,
            // in mode P or I, removing the first-row gap. For example, Y 50 with ColumnHeight 20
            // and a gap of 0 asks CalcRow for position 70.
            int nPos = pntPos.Y + m_ucTreeView.ColumnHeight;
            if(m_sMultiChartMode == "P")
            {
                nPos = nPos - m_iGapStartPointForPart;
            }
            else if( m_sMultiChartMode == "I")
            {
                nPos = nPos - m_iGapStartPointForIntegrate;
            }
            // A null from CalcRow passes through the cast as null, which every caller here treats
            // as no row under the pointer.
            return (IGanttItem)m_ucTreeView.CalcRow(nPos);
        }

        /// <summary>
	    /// Calculates Bar
	    /// </summary>
	    /// <param name="cItem">CGanttItem</param>
	    /// <param name="pntPos">Point</param>
	    /// <returns>CGanttBar</returns>
        public CGanttBar CalcBar(IGanttItem cItem, Point pntPos)
        {
            // Only X matters: it is turned into a time, and DateTime.MinValue from CalcTime is
            // taken to mean no time at that position, so no bar is searched and null is returned.
            DateTime timeAt = m_ucTimeView.CalcTime(pntPos.X);
            if (timeAt != DateTime.MinValue)
            {
                return cItem.BarS.Find(timeAt);
            }
            return null;
        }

        /// <summary>
        /// Calculates Link
        /// </summary>
        /// <param name="pntPos">Point</param>
        /// <returns>CGanttLink</returns>
        public CGanttLink CalcLink(Point pntPos)
        {
            return m_cViewLinkS.FindLink(pntPos);
        }

        /// <summary>
        /// Calculates TimeIndicator
        /// </summary>
        /// <param name="pntPos">Point</param>
        /// <returns>CTimeIndicator</returns>
        public CTimeIndicator CalcTimeIndicator(Point pntPos)
        {
            return m_ucTimeView.CalcTimeIndicator(pntPos.X);
        }

        /// <summary>
        /// Moves to next time
        /// </summary>
        /// <param name="cGanttItem">CGanttItem</param>
        public void MoveToNextTime(CGanttItem cGanttItem)
        {
            // There is nothing to move to when the row has no bars or the view already starts at
            // or after the end of its last bar. The check reads the last element as the latest
            // end, so BarS is expected in time order.
            if ((cGanttItem.BarS.Count == 0)
                || (m_ucTimeView.FirstVisibleTime >= cGanttItem.BarS[cGanttItem.BarS.Count - 1].EndTime))
            {
                return;
            }

            DateTime timeTo = DateTime.MinValue;
            // Finds the first bar that ends after the current first visible time. For bars 10–20
            // and 30–40, a view starting at 15 selects the first bar and a view starting at 25
            // selects the second.
            for (int i = 0; i < cGanttItem.BarS.Count; i++)
            {
                CGanttBar cBar = cGanttItem.BarS[i];
                if (cBar.EndTime > m_ucTimeView.FirstVisibleTime)
                {
                    // If that bar already covers the view start, the target is its end, otherwise
                    // its start. View start 15 jumps to 20, and view start 25 jumps to 30.
                    timeTo = (cBar.StartTime <= m_ucTimeView.FirstVisibleTime) ? cBar.EndTime : cBar.StartTime;
                    break;
                }
            }

            // Stays MinValue only if no bar ended after the view start, and then the view is left
            // untouched.
            if (timeTo == DateTime.MinValue)
            {
                return;
            }

            // The new first visible time is set inside the StartMoveTime and EndMoveTime pair, the
            // same bracket the panning and wheel paths put around time shifts.
            StartMoveTime();
            m_ucTimeView.FirstVisibleTime = timeTo;
            EndMoveTime();

            Invalidate();
        }

        /// <summary>
        /// Moves to prev time
        /// </summary>
        /// <param name="cGanttItem">CGanttItem</param>
        public void MoveToPrevTime(CGanttItem cGanttItem)
        {
            // Mirror of MoveToNextTime: nothing happens when the row is empty or its first bar
            // starts at or after the current view start.
            if ((cGanttItem.BarS.Count == 0)
                || (cGanttItem.BarS[0].StartTime >= m_ucTimeView.FirstVisibleTime))
            {
                return;
            }

            DateTime timeTo = DateTime.MinValue;
            // Walks backwards to the last bar starting before the view start. With bars 10–20 and
            // 30–40, view start 35 selects the second bar and view start 25 selects the first.
            for (int i = cGanttItem.BarS.Count - 1; i > -1; i--)
            {
                CGanttBar cBar = cGanttItem.BarS[i];
                if (cBar.StartTime < m_ucTimeView.FirstVisibleTime)
                {
                    // A bar that still reaches the view start sends the view to its start,
                    // otherwise to its end. View start 35 jumps to 30, and view start 25 jumps to
                    // 20.
                    timeTo = (cBar.EndTime >= m_ucTimeView.FirstVisibleTime) ? cBar.StartTime : cBar.EndTime;
                    break;
                }
            }

            if (timeTo == DateTime.MinValue)
            {
                return;
            }

            StartMoveTime();
            m_ucTimeView.FirstVisibleTime = timeTo;
            EndMoveTime();

            Invalidate();
        }

        /// <summary>
        /// Stops using the mouse
        /// </summary>
        public void StopUserSignal()
        {
            // Rebuilding the visible links from the model drops any drafted link, and resetting the
            // action stops any drag in progress.
            m_cViewLinkS.Clear();
            UpdateViewLinkS();

            RefreshView();

            // The action is reset after the refresh, so a following mouse move lands in the
            // default branch of OnMouseMove and edits nothing.
            m_emActionType = EMGanttChartViewActionType.None;
        }

        #endregion Interface Methods

        #region Methods

        /// <summary>
        /// Sets TimeView
        /// </summary>
        /// <param name="ucTimeView">ITimeLineView</param>
        protected void SetTimeView(ITimeLineView ucTimeView)
        {
            // The old view's handler is detached first, so replacing a view, or setting the same
            // one again, never leaves the refresh handler subscribed twice. Removing a freshly
            // built delegate with the same method and target drops the earlier subscription.
            if (m_ucTimeView != null)
            {
                m_ucTimeView.UEventViewRefreshed -= new UEventHandlerViewRefreshed(m_ucTimeView_UEventViewRefreshed);
            }

            // The direct cast throws InvalidCastException for any other ITimeLineView
            // implementation. Null is allowed and leaves the chart without a time view, which
            // makes the drawing and mouse paths return early.
            m_ucTimeView = (UCTimeLineView)ucTimeView;
            if (m_ucTimeView == null)
            {
                return;
            }

            // From here on, each time-view refresh recomputes bar ranges and link paths through
            // m_ucTimeView_UEventViewRefreshed.
            m_ucTimeView.UEventViewRefreshed += new UEventHandlerViewRefreshed(m_ucTimeView_UEventViewRefreshed);
        }

        /// <summary>
        /// OnHandleDestroyed
        /// </summary>
        /// <param name="e">System.EventArgs</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Both partner views must still be assigned when the handle goes away, since both
            // handlers are removed without a null check. Afterwards their refreshes no longer
            // reach this chart.
            m_ucTimeView.UEventViewRefreshed -= new UEventHandlerViewRefreshed(m_ucTimeView_UEventViewRefreshed);
            m_ucTreeView.UEventViewRefreshed -= new UEventHandlerViewRefreshed(m_ucTreeView_UEventViewRefreshed);
            System.GC.Collect();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Sets TreeView
        /// </summary>
        /// <param name="ucTreeView">ITreeView</param>
        protected void SetTreeView(IGanttTreeView ucTreeView)
        {
            // Same wiring as SetTimeView: drop the old tree's handler, cast, and subscribe the new
            // one, so tree refreshes rebuild the item cache.
            if (m_ucTreeView != null)
            {
                m_ucTreeView.UEventViewRefreshed -= new UEventHandlerViewRefreshed(m_ucTreeView_UEventViewRefreshed);
            }

            m_ucTreeView = (UCGanttTreeView)ucTreeView;
            if (m_ucTreeView == null)
            {
                return;
            }

            m_ucTreeView.UEventViewRefreshed += new UEventHandlerViewRefreshed(m_ucTreeView_UEventViewRefreshed);
        }

        /// <summary>
        /// Updates ViewItemS
        /// </summary>
        protected void UpdateViewItemS()
        {
            // Rebuilds the item cache from the tree's visible rows. It is called on tree refresh,
            // because the set of rows shown may then have changed.
            if ((m_ucTreeView == null) || (m_ucTimeView == null))
            {
                return;
            }

            List<IRowItem> lstRow = m_ucTreeView.GetVisibleRowList();
            CGanttViewItemInfoS cViewItemS = new CGanttViewItemInfoS();

            for (int i = 0; i < lstRow.Count; i++)
            {
                CGanttItem cItem = (CGanttItem)lstRow[i];

                CGanttViewItemInfo cItemInfo;
                // Items that were already visible keep their cached bar range, which
                // UpdateViewItemInfoS adjusts later, so scrolling rows does not rescan their bars.
                if (m_cViewItemS.ContainsKey(cItem))
                {
                    cItemInfo = m_cViewItemS[cItem];
                }
                else
                {
                    // The -1 pair is the sentinel that makes UpdateViewItemInfo do a full scan of
                    // the new item's bars.
                    cItemInfo = new CGanttViewItemInfo(-1, -1);
                    UpdateViewItemInfo(cItem, cItemInfo);
                }
                // A row item returned twice is entered only once, and its first entry wins.
                if (!cViewItemS.ContainsKey(cItem))
                {
                    cViewItemS.Add(cItem, cItemInfo);
                }
            }

            // The old object is emptied before being replaced, so anything still holding it sees
            // no items.
            m_cViewItemS.Clear();
            m_cViewItemS = cViewItemS;
        }

        /// <summary>
        /// Updates ViewItemInfoS
        /// </summary>
        protected void UpdateViewItemInfoS()
        {
            // Used when only the time window changed. The rows are the same, so each cached range
            // is adjusted to the new window in place instead of being rebuilt.
            if ((m_ucTreeView == null) || (m_ucTimeView == null))
            {
                return;
            }

            for (int i = 0; i < m_cViewItemS.Count; i++)
            {
                UpdateViewItemInfo(m_cViewItemS.ElementAt(i).Key, m_cViewItemS.ElementAt(i).Value);
            }
        }

        /// <summary>
        /// Updates ViewItemInfo
        /// </summary>
        /// <param name="cItem">CGanttItem</param>
        /// <param name="cItemInfo">CGanttViewItemInfo</param>
        protected void UpdateViewItemInfo(CGanttItem cItem, CGanttViewItemInfo cItemInfo)
        {
            // A From index of -1 means no range is known yet, so all bars are scanned from the
            // start. Otherwise the known range is pushed outward and pulled inward from its two
            // ends.
            if (cItemInfo.BarIndexFrom == -1)
            {
                cItemInfo.BarIndexFrom = -1;
                cItemInfo.BarIndexTo = -1;
                for (int i = 0; i < cItem.BarS.Count; i++)
                {
                    CGanttBar cBar = cItem.BarS[i];
                    // Bars that end before the window are skipped without being tested for
                    // overlap.
                    if (cBar.EndTime < m_ucTimeView.FirstVisibleTime)
                    {
                        continue;
                    }

                    // The first bar that overlaps the window fixes both ends of the range, and
                    // each later overlapping bar moves only the To end.
                    if (IsInsideViewRange(cBar))
                    {
                        if (cItemInfo.BarIndexFrom == -1)
                        {
                            cItemInfo.BarIndexFrom = i;
                            cItemInfo.BarIndexTo = i;
                        }
                        else
                        {
                            cItemInfo.BarIndexTo = i;
                        }
                    }
                    else
                    {
                        // Once a non-overlapping bar starts at or after the window's end, the scan
                        // stops. This relies on later bars in the list never starting earlier.
                        if (cBar.StartTime >= m_ucTimeView.LastVisibleTime)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                // The first pass walks left from From while bars still end at or after the window
                // start, so scrolling the view earlier pulls earlier bars into the range.
                for (int i = cItemInfo.BarIndexFrom; i > -1; i--)
                {
                    if (cItem.BarS[i].EndTime < m_ucTimeView.FirstVisibleTime)
                    {
                        break;
                    }

                    cItemInfo.BarIndexFrom = i;
                }

                // The second pass walks right while bars end at or before the window start,
                // leaving From on the last such bar. With bars 0–10, 20–30 and 40–50, window 25–45
                // and From 0, this pass stops with From still 0, one bar before the first visible
                // one.
                for (int i = cItemInfo.BarIndexFrom; i < cItem.BarS.Count; i++)
                {
                    if (cItem.BarS[i].EndTime > m_ucTimeView.FirstVisibleTime)
                    {
                        break;
                    }

                    cItemInfo.BarIndexFrom = i;
                }

                // The third pass walks To left while bars start at or after the window end,
                // dropping bars that scrolled off the right side.
                for (int i = cItemInfo.BarIndexTo; i > -1; i--)
                {
                    if (cItem.BarS[i].StartTime < m_ucTimeView.LastVisibleTime)
                    {
                        break;
                    }

                    cItemInfo.BarIndexTo = i;
                }
  
                // The fourth pass walks To right while bars start at or before the window end. In
                // the example above, To grows from 0 to 2, so the drawn range is 0 to 2 and may
                // include a neighbour just outside the window.
                for (int i = cItemInfo.BarIndexTo; i < cItem.BarS.Count; i++)
                {
                    if (cItem.BarS[i].StartTime > m_ucTimeView.LastVisibleTime)
                    {
                        break;
                    }

                    cItemInfo.BarIndexTo = i;
                }
            }
        }
        /// <summary>
        /// Same range search as UpdateViewItemInfo, but against the capture window from
        /// CCaptureDrawPropertyHelper.StartTime to LastTime instead of the visible window, so
        /// DrawCaptureChart must set those two times before DrawCaptureBarS calls this. In the full
        /// scan, a bar counts as soon as it does not end before StartTime and does not start at or
        /// after LastTime, without the three-way IsInsideViewRange test.
        /// </summary>
        private void UpdateViewItemInfoForCapture(CGanttItem cItem, CGanttViewItemInfo cItemInfo)
        {
            if (cItemInfo.BarIndexFrom == -1)
            {
                cItemInfo.BarIndexFrom = -1;
                cItemInfo.BarIndexTo = -1;
                for (int i = 0; i < cItem.BarS.Count; i++)
                {
                    CGanttBar cBar = cItem.BarS[i];

                    if (cBar.EndTime < CCaptureDrawPropertyHelper.StartTime)
                    {
                        continue;
                    }

                    if (cBar.StartTime >= CCaptureDrawPropertyHelper.LastTime)
                    {
                        break;
                    }
                    else
                    {
                        if (cItemInfo.BarIndexFrom == -1)
                        {
                            cItemInfo.BarIndexFrom = i;
                            cItemInfo.BarIndexTo = i;
                        }
                        else
                        {
                            cItemInfo.BarIndexTo = i;
                        }
                    }
                }
            }
            else
            {
                // The incremental branch runs the same four passes as UpdateViewItemInfo with the
                // capture times. DrawCaptureBarS always passes a fresh -1 pair, so that caller
                // takes the full scan.
                for (int i = cItemInfo.BarIndexFrom; i > -1; i--)
                {
                    if (cItem.BarS[i].EndTime < CCaptureDrawPropertyHelper.StartTime)
                    {
                        break;
                    }

                    cItemInfo.BarIndexFrom = i;
                }

                for (int i = cItemInfo.BarIndexFrom; i < cItem.BarS.Count; i++)
                {
                    if (cItem.BarS[i].EndTime > CCaptureDrawPropertyHelper.StartTime)
                    {
                        break;
                    }

                    cItemInfo.BarIndexFrom = i;
                }

                for (int i = cItemInfo.BarIndexTo; i > -1; i--)
                {
                    if (cItem.BarS[i].StartTime < CCaptureDrawPropertyHelper.LastTime)
                    {
                        break;
                    }

                    cItemInfo.BarIndexTo = i;
                }

                for (int i = cItemInfo.BarIndexTo; i < cItem.BarS.Count; i++)
                {
                    if (cItem.BarS[i].StartTime > CCaptureDrawPropertyHelper.LastTime)
                    {
                        break;
                    }

                    cItemInfo.BarIndexTo = i;
                }
            }
        }

        /// <summary>
        /// Updates ViewLinkS
        /// </summary>
        protected void UpdateViewLinkS()
        {
            // Rebuilds the displayed link set from the tree's LinkS model. It reads m_cViewItemS,
            // so after a tree refresh UpdateViewItemS has to run first.
            if ((m_ucTreeView == null) || (m_ucTimeView == null))
            {
                return;
            }

            // Clearing here also drops a link still being drafted, since drafts live only in this
            // set and not in the model.
            m_cViewLinkS.Clear();

            CGanttLinkS cLinkS = m_ucTreeView.LinkS;

            for (int i = 0; i < cLinkS.Count; i++)
            {
                CGanttLink cLink = cLinkS[i];

                // A link is kept when at least one end's row is visible, so a link to an
                // off-screen row still shows its visible part.
                if ((!m_cViewItemS.ContainsKey(cLink.BarFrom.Item)) && (!m_cViewItemS.ContainsKey(cLink.BarTo.Item)))
                {
                    continue;
                }

                // It must also touch the time window at one end. A link whose two bars both lie
                // outside the window is skipped, even if its line would cross the view.
                if ((!IsInsideViewRange(cLink.BarFrom)) && (!IsInsideViewRange(cLink.BarTo)))
                {
                    continue;
                }

                // Each kept link gets a new path info, whose geometry UpdateViewLink computes from
                // the current row positions and time scale.
                CGanttViewLinkInfo cLinkInfo = new CGanttViewLinkInfo();
                UpdateViewLink(cLink, cLinkInfo);
                m_cViewLinkS.Add(cLink, cLinkInfo);
            }
        }

        /// <summary>
        /// Updates ViewLink
        /// </summary>
        /// <param name="cLink">CGanttLink</param>
        /// <param name="cLinkInfo">CGanttViewLinkInfo</param>
        protected void UpdateViewLink(CGanttLink cLink, CGanttViewLinkInfo cLinkInfo)
        {
            // Drafted links have no BarTo yet. Returning before Reset leaves their path as it was,
            // which for a brand-new link means empty.
            if ((cLink.BarFrom == null) || (cLink.BarTo == null))
            {
                return;
            }

            cLinkInfo.PathInfo.Reset();

            float gap = 10;

            float halfRowHeight = m_ucTreeView.RowHeight / 2;
            List<PointF> pntS = new List<PointF>();
            // Each end's Y is the middle of its row plus the bar's own OffSet, so links attach at
            // the same height DrawBar centres the bar on.
            float posFrom = m_ucTreeView.CalcPosY(cLink.BarFrom.Item) + halfRowHeight + cLink.BarFrom.OffSet;
            float posTo = m_ucTreeView.CalcPosY(cLink.BarTo.Item) + halfRowHeight + cLink.BarTo.OffSet;

            // Links within one row leave the From bar sideways by gap, drop to the row's bottom
            // edge, run along it, and climb back to the To bar. For From at its end X 100 and To
            // at its start X 300, the points are (100,mid), (110,mid), (110,bottom), (290,bottom),
            // (290,mid), (300,mid).
            if (cLink.BarFrom.Item == cLink.BarTo.Item)
            {
                float x;
                float offSetX;
                if (cLink.PointTypeFrom == EMGanttLinkPointType.Start)
                {
                    x = m_ucTimeView.CalcPosX(cLink.BarFrom.StartTime);
                    offSetX = x - gap;
                }
                else
                {
                    x = m_ucTimeView.CalcPosX(cLink.BarFrom.EndTime);
                    offSetX = x + gap;
                }
                pntS.Add(new PointF(x, posFrom));
                pntS.Add(new PointF(offSetX, posFrom));

                float offSetY = m_ucTreeView.CalcPosY(cLink.BarFrom.Item) + m_ucTreeView.RowHeight;
                pntS.Add(new PointF(offSetX, offSetY));

                float nextX;
                float nextOffSetX;
                if (cLink.PointTypeTo == EMGanttLinkPointType.Start)
                {
                    nextX = m_ucTimeView.CalcPosX(cLink.BarTo.StartTime);
                    nextOffSetX = nextX - gap;
                }
                else
                {
                    nextX = m_ucTimeView.CalcPosX(cLink.BarTo.EndTime);
                    nextOffSetX = nextX + gap;
                }
                pntS.Add(new PointF(nextOffSetX, offSetY));
                pntS.Add(new PointF(nextOffSetX, posTo));
                pntS.Add(new PointF(nextX, posTo));
            }
            else
            {
                // Start to start: both ends leave leftward and meet on a vertical run placed gap
                // pixels left of whichever start is further left.
                if ((cLink.PointTypeFrom == EMGanttLinkPointType.Start) && (cLink.PointTypeTo == EMGanttLinkPointType.Start))
                {
                    float respectivelyX = m_ucTimeView.CalcPosX(cLink.BarFrom.StartTime);
                    float nextX = m_ucTimeView.CalcPosX(cLink.BarTo.StartTime);
                    pntS.Add(new PointF(respectivelyX, posFrom));

                    // With From start X 200 and To start X 150, the vertical runs at 140. With To
                    // start X 250, it runs at 190.
                    float offSetX = (nextX <= respectivelyX) ? nextX - gap : respectivelyX - gap;
                    pntS.Add(new PointF(offSetX, posFrom));
                    pntS.Add(new PointF(offSetX, posTo));
                    pntS.Add(new PointF(nextX, posTo));
                }
                else if ((cLink.PointTypeFrom == EMGanttLinkPointType.End) && (cLink.PointTypeTo == EMGanttLinkPointType.End))
                {
                    // End to end: the vertical run sits gap pixels right of whichever end is
                    // further right.
                    float respectivelyX = m_ucTimeView.CalcPosX(cLink.BarFrom.EndTime);
                    float nextX = m_ucTimeView.CalcPosX(cLink.BarTo.EndTime);
                    pntS.Add(new PointF(respectivelyX, posFrom));

                    // From end X 200 and To end X 260 give a vertical at 270, and To end X 150
                    // gives 210.
                    float offSetX = (nextX <= respectivelyX) ? respectivelyX + gap : nextX + gap;
                    pntS.Add(new PointF(offSetX, posFrom));
                    pntS.Add(new PointF(offSetX, posTo));
                    pntS.Add(new PointF(nextX, posTo));
                }
                else if ((cLink.PointTypeFrom == EMGanttLinkPointType.Start) && (cLink.PointTypeTo == EMGanttLinkPointType.End))
                {
                    // Start to end: the line leaves the From bar leftward and must reach the To
                    // bar's end from its right side.
                    float respectivelyX = m_ucTimeView.CalcPosX(cLink.BarFrom.StartTime);
                    float nextX = m_ucTimeView.CalcPosX(cLink.BarTo.EndTime);
                    pntS.Add(new PointF(respectivelyX, posFrom));
                    // When the target end lies right of From start minus twice the gap, a straight
                    // route would double back through the bars, so the line detours along a row
                    // border. For From start 200 the threshold is 180, so target end 190 detours,
                    // while target end 100 goes straight with a vertical at 110.
                    if (nextX > (respectivelyX - 2 * gap))
                    {
                        float x1 = respectivelyX - gap;
                        pntS.Add(new PointF(x1, posFrom));
                        // The detour runs along the target row's bottom edge when the target is at
                        // or above the source, otherwise along its top edge, keeping the
                        // horizontal between the two rows.
                        float y1 = (posTo <= posFrom) ? m_ucTreeView.CalcPosY(cLink.BarTo.Item) + m_ucTreeView.RowHeight : m_ucTreeView.CalcPosY(cLink.BarTo.Item);
                        pntS.Add(new PointF(x1, y1));
                        float x2 = nextX + gap;
                        pntS.Add(new PointF(x2, y1));
                        pntS.Add(new PointF(x2, posTo));
                        pntS.Add(new PointF(nextX, posTo));
                    }
                    else
                    {
                        float x = nextX + gap;
                        pntS.Add(new PointF(x, posFrom));
                        pntS.Add(new PointF(x, posTo));
                        pntS.Add(new PointF(nextX, posTo));
                    }
                }
                else if ((cLink.PointTypeFrom == EMGanttLinkPointType.End) && (cLink.PointTypeTo == EMGanttLinkPointType.Start))
                {
                    // End to start: the line leaves the From bar rightward and enters the To bar
                    // from its left.
                    float respectivelyX = m_ucTimeView.CalcPosX(cLink.BarFrom.EndTime);
                    float nextX = m_ucTimeView.CalcPosX(cLink.BarTo.StartTime);
                    pntS.Add(new PointF(respectivelyX, posFrom));
                    // With From end X 100 the threshold is 120. A target start at 150 gets the
                    // simple route 100, 110, then a vertical at 140 into 150. A target start at
                    // 115 cannot fit two gaps and takes the row-border detour.
                    if (nextX > (respectivelyX + 2 * gap))
                    {
                        float x1 = respectivelyX + gap;
                        pntS.Add(new PointF(x1, posFrom));
                        float x2 = nextX - gap;
                        pntS.Add(new PointF(x2, posFrom));
                        pntS.Add(new PointF(x2, posTo));
                        pntS.Add(new PointF(nextX, posTo));
                    }
                    else
                    {
                        float x1 = respectivelyX + gap;
                        pntS.Add(new PointF(x1, posFrom));
                        
                        // y1 picks the target row's edge between the two rows, as in the
                        // start-to-end detour, and x2 stops gap pixels short of the target start.
                        float y1 = (posTo <= posFrom) ? m_ucTreeView.CalcPosY(cLink.BarTo.Item) + m_ucTreeView.RowHeight : m_ucTreeView.CalcPosY(cLink.BarTo.Item);
                        float x2 = nextX - gap;
                        pntS.Add(new PointF(x1, y1));
                        pntS.Add(new PointF(x2, y1));
                        pntS.Add(new PointF(x2, posTo));
                        pntS.Add(new PointF(nextX, posTo));
                    }
                }
            }
            // The finished polyline replaces whatever the path held, since the path was Reset at
            // the start. DrawLinkS strokes this stored path.
            cLinkInfo.PathInfo.AddLines(pntS.ToArray());
            pntS.Clear();
        }

        /// <summary>
        /// Updates ViewLink
        /// </summary>
        /// <param name="cLink">CGanttLink</param>
        /// <param name="cLinkInfo">CGanttViewLinkInfo</param>
        /// <param name="pntPosTo">PointF</param>
        protected void UpdateViewLink(CGanttLink cLink, CGanttViewLinkInfo cLinkInfo, PointF pntPosTo)
        {
            // Draft form used while dragging a new link. From the chosen side of the From bar it
            // goes out by gap, runs vertically to the pointer's Y, then horizontally to the
            // pointer. For a From end at X 100 and pointer (250, 80), the points are (100,mid),
            // (110,mid), (110,80), (250,80).
            cLinkInfo.PathInfo.Reset();

            float gap = 10;

            float halfRowHeight = m_ucTreeView.RowHeight / 2;
            List<PointF> pntS = new List<PointF>();
            float posFrom = m_ucTreeView.CalcPosY(cLink.BarFrom.Item) + halfRowHeight + cLink.BarFrom.OffSet;

            if (cLink.PointTypeFrom == EMGanttLinkPointType.Start)
            {
                float x = m_ucTimeView.CalcPosX(cLink.BarFrom.StartTime);
                pntS.Add(new PointF(x, posFrom));
                float offSetX = x - gap;
                pntS.Add(new PointF(offSetX, posFrom));
                pntS.Add(new PointF(offSetX, pntPosTo.Y));
                pntS.Add(new PointF(pntPosTo.X, pntPosTo.Y));
            }
            else if (cLink.PointTypeFrom == EMGanttLinkPointType.End)
            {
                float x = m_ucTimeView.CalcPosX(cLink.BarFrom.EndTime);
                pntS.Add(new PointF(x, posFrom));
                float offSetX = x + gap;
                pntS.Add(new PointF(offSetX, posFrom));
                pntS.Add(new PointF(offSetX, pntPosTo.Y));
                pntS.Add(new PointF(pntPosTo.X, pntPosTo.Y));
            }
            cLinkInfo.PathInfo.AddLines(pntS.ToArray());
            pntS.Clear();
        }

        /// <summary>
        /// Updates LinkInfo
        /// </summary>
        /// <param name="cBar">CGanttBar</param>
        protected void UpdateLinkInfo(CGanttBar cBar)
        {
            // Recomputes the path of every displayed link attached to the bar after the bar moved
            // or resized, so links follow the bar during a drag without a full UpdateViewLinkS.
            List<CGanttLink> lstLinkS = m_cViewLinkS.GetLinkList(cBar);
            for (int i = 0; i < lstLinkS.Count; i++)
            {
                CGanttLink cLink = lstLinkS[i];
                CGanttViewLinkInfo cLinkInfo = m_cViewLinkS[cLink];
                UpdateViewLink(cLink, cLinkInfo);
            }
            lstLinkS.Clear();
        }

        /// <summary>
        /// Determines whether is inside view range
        /// </summary>
        /// <param name="cBar">CGanttBar</param>
        /// <returns>bool</returns>
        protected bool IsInsideViewRange(CGanttBar cBar)
        {
            // A bar overlaps the window if it spans the whole window, starts inside it, or ends
            // inside it, with the window counted from First inclusive to Last exclusive. For
            // window 10:00–10:10, bars 09:50–10:20, 10:05–10:30 and 09:55–10:02 qualify, but
            // 10:10–10:20 does not because it starts exactly at Last.
            if (((cBar.StartTime < m_ucTimeView.FirstVisibleTime) && (cBar.EndTime > m_ucTimeView.LastVisibleTime))
                || ((cBar.StartTime >= m_ucTimeView.FirstVisibleTime) && (cBar.StartTime < m_ucTimeView.LastVisibleTime))
                || ((cBar.EndTime >= m_ucTimeView.FirstVisibleTime) && (cBar.EndTime < m_ucTimeView.LastVisibleTime)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether is bar start range
        /// </summary>
        /// <param name="cBar">CGanttBar</param>
        /// <param name="pntPos">Point</param>
        /// <returns>bool</returns>
        protected bool IsBarStartRange(CGanttBar cBar, Point pntPos)
        {
            // The start handle is a strip 10 pixels wide just left of the bar's start, spanning
            // the whole row height, so a grab must land slightly outside the bar. For a start at X
            // 200, it covers X 190 up to but not including 200.
            if (new RectangleF(m_ucTimeView.CalcPosX(cBar.StartTime) - 10, m_ucTreeView.CalcPosY(cBar.Item),
                10, m_ucTreeView.RowHeight).Contains(pntPos))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether is bar end range
        /// </summary>
        /// <param name="cBar">CGanttBar</param>
        /// <param name="pntPos">Point</param>
        /// <returns>bool</returns>
        protected bool IsBarEndRange(CGanttBar cBar, Point pntPos)
        {
            // The end handle is the 10-pixel strip right of the bar's end. For an end at X 300, it
            // covers X 300 up to but not including 310.
            if (new RectangleF(m_ucTimeView.CalcPosX(cBar.EndTime), m_ucTreeView.CalcPosY(cBar.Item),
                10, m_ucTreeView.RowHeight).Contains(pntPos))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the point type
        /// </summary>
        /// <param name="cBar">CGanttBar</param>
        /// <param name="pntPos">Point</param>
        /// <returns>EMGanttLinkPointType</returns>
        protected EMGanttLinkPointType GetPointType(CGanttBar cBar, Point pntPos)
        {
            // Picks the bar side nearer the pointer, with a tie going to Start. For a bar drawn
            // from X 100 to 200, pointer X 160 gives End (60 > 40) and X 150 gives Start.
            EMGanttLinkPointType pointType = EMGanttLinkPointType.Start;

            float beginPos = m_ucTimeView.CalcPosX(cBar.StartTime);
            float endPos = m_ucTimeView.CalcPosX(cBar.EndTime);

            float middlePos = pntPos.X;
            if (middlePos - beginPos > endPos - middlePos)
            {
                pointType = EMGanttLinkPointType.End;
            }

            return pointType;
        }

        /// <summary>
        /// Address를 이용한 DataType 검색
        /// </summary>
        /// <param name="address">Tag Address</param>
        /// <returns>DataType</returns>
        /// <SPEC>
        /// Address    DataType
        /// M          Bit
        /// P          Bit
        /// F          Bit
        /// K          Bit
        /// D          Word
        /// R          Word
        /// X          x
        /// </SPEC>     
        private EMDataType GetDataType(string address)
        {
            // Word is the result for any header not listed below.
            EMDataType emDataType = EMDataType.Word;
            // Only the first character decides, without regard to case. The address must be
            // non-empty, because Substring(0, 1) throws on an empty string.
            string addHeader = address.ToUpper().Substring(0, 1);

            if (addHeader.Equals("M") || addHeader.Equals("P") || addHeader.Equals("F") || addHeader.Equals("K"))
            {
                return EMDataType.Bit;
            }
            else if (addHeader.Equals("D") || addHeader.Equals("R"))
            {
                // A D or R address with a dot part counts as Bit, so D100.3 gives Bit while D100
                // gives Word.
                string[] addSplit = address.Split('.');

                if (addSplit.Length > 1)
                {
                    return EMDataType.Bit;
                }
                else
                {
                    return EMDataType.Word;
                }
            }

            return emDataType;
        }

        /// <summary>
        /// To DashStyle
        /// </summary>
        /// <param name="emLineType">GanttLinkLineType</param>
        /// <returns>DashStyle</returns>
        protected DashStyle ToDashStyle(EMGanttLinkLineType emLineType)
        {
            // Line types other than Dot and Dash draw solid.
            DashStyle ds = DashStyle.Solid;
            switch (emLineType)
            {
                case EMGanttLinkLineType.Dot:
                    ds = DashStyle.Dot;
                    break;

                case EMGanttLinkLineType.Dash:
                    ds = DashStyle.Dash;
                    break;
            }
            return ds;
        }

        /// <summary>
        /// To CapStyle
        /// </summary>
        /// <param name="emCapType">EMGanttLinkCapType</param>
        /// <param name="nSize">float</param>
        /// <returns>CustomLineCap</returns>
        protected CustomLineCap ToCapStyle(EMGanttLinkCapType emCapType, float nSize)
        {
            // Builds a cap shape inside the square from -nSize to nSize. Arrow gives a triangle
            // with its base along y = -nSize and its tip at (0, nSize), Round gives a circle of
            // radius nSize, and any other type gives the full square.
            GraphicsPath p = new GraphicsPath();
            switch (emCapType)
            {
                case EMGanttLinkCapType.Arrow:
                    p.AddLine(-nSize, -nSize, nSize, -nSize);
                    p.AddLine(nSize, -nSize, 0, nSize);
                    p.AddLine(0, nSize, -nSize, -nSize);
                    break;

                case EMGanttLinkCapType.Round:
                    p.AddEllipse(new RectangleF(-nSize, -nSize, 2 * nSize, 2 * nSize));
                    break;

                default:   // square
                    p.AddLine(-nSize, -nSize, nSize, -nSize);
                    p.AddLine(nSize, -nSize, nSize, nSize);
                    p.AddLine(nSize, nSize, -nSize, nSize);
                    p.AddLine(-nSize, nSize, -nSize, -nSize);
                    break;
            }

            // The shape is passed as the fill path with no stroke path, so the cap is drawn
            // filled.
            return new CustomLineCap(p, null);
        }

        /// <summary>
        /// Sxcute StartMoveTime
        /// </summary>
        protected void StartMoveTime()
        {
            m_ucTimeView.StartMoveTime();
        }

        /// <summary>
        /// Excute EndMoveTime
        /// </summary>
        protected void EndMoveTime()
        {
            m_ucTimeView.EndMoveTime();
        }

        /// <summary>
        /// Excute MoveTimeBy
        /// </summary>
        /// <param name="nDelta">float</param>
        protected void MoveTimeBy(EMGanttChartViewActionType nChartActinType, string nMultiMode, float nDelta)
        {
            // Pixel deltas smaller than one in size are ignored, so sub-pixel jitter does not
            // shift the time axis. This overload also hands the current action and multi-chart
            // mode to the time view.
            if (Math.Abs(nDelta) < 1)
            {
                return;
            }
            m_ucTimeView.MoveTime(nChartActinType, nMultiMode, nDelta);
        }

        /// <summary>
        /// Excute MoveTimeBy
        /// </summary>
        /// <param name="nDelta">float</param>
        protected void MoveTimeBy(float nDelta)
        {
            if (Math.Abs(nDelta) < 1)
            {
                return;
            }
            m_ucTimeView.MoveTime(nDelta);
        }

        /// <summary>
        /// Excute MoveTimeIndicatorBy
        /// </summary>
        /// <param name="nDelta">float</param>
        protected void MoveTimeIndicatorBy(float nDelta)
        {
            // The same one-pixel threshold applies when dragging a time indicator.
            if (Math.Abs(nDelta) < 1)
            {
                return;
            }
            m_ucTimeView.MoveTimeIndicatorBy(nDelta);
        }

        /// <summary>
        /// TimeView Zoom
        /// </summary>
        /// <param name="nPos">float</param>
        /// <param name="nDelta">float</param>
        public void TimeZoomBy(float nPos, float nDelta)
        {
            // Keeps the time under the pointer in place while zooming. The time at nPos is read
            // before ZoomIn or ZoomOut, read again after, and the difference is handed to
            // MoveTime.
            if (Math.Abs(nDelta) < 1)
            {
                return;
            }

            DateTime oldTime = TimeView.CalcTime(nPos);
            // Only the direction matters: a negative wheel delta zooms the time axis out and a
            // positive one zooms in, whatever the size.
            if (nDelta < 0)
            {
                m_ucTimeView.ZoomOut();
            }
            else
            {
                m_ucTimeView.ZoomIn();
            }

            // If 12:00:30 was under the pointer and after zooming in 12:00:15 is, term is 15
            // seconds, the shift needed to bring 12:00:30 back under the pointer.
            TimeSpan term = oldTime - TimeView.CalcTime(nPos);
            TimeView.MoveTime(term);
        }

        /// <summary>
        /// TreeView Zoom
        /// </summary>
        /// <param name="nPos">float</param>
        /// <param name="nDelta">float</param>
        public void TreeZoomBy(float nPos, float nDelta)
        {
            // The tree reacts in the opposite sense to TimeZoomBy: a positive delta calls ZoomOut
            // on the rows, a negative one calls ZoomIn, and a zero delta does nothing.
            if (nDelta > 0)
            {
                m_ucTreeView.ZoomOut();
            }
            else if (nDelta < 0)
            {
                m_ucTreeView.ZoomIn();
            }
        }

        /// <summary>
        /// Excute ZoomBy
        /// </summary>
        /// <param name="ptStart">Point</param>
        /// <param name="ptEnd">Point</param>
        protected void ZoomBy(Point ptStart, Point ptEnd)
        {
            // The left edge of the dragged band is first shifted to the start of the time axis,
            // then ZoomRatio is asked to fit the band's width, limited with LimitToRange to
            // 0..Width, into the view. A band starting at X 0 causes no shift, because of the
            // one-pixel threshold in MoveTimeBy.
            int nFromPos = Math.Min(ptStart.X, ptEnd.X);
            MoveTimeBy(nFromPos);
            if (!m_ucTimeView.ZoomRatio(Math.Abs(ptStart.X.LimitToRange(0, Width) - ptEnd.X.LimitToRange(0, Width))))
            {
				// When ZoomRatio declines, the earlier shift is undone so the time axis returns to
				// where it was.
				MoveTimeBy(-nFromPos);
				return;
            }

            // Rows at the band's two corners decide the vertical zoom. If either corner is off
            // every row, only the time zoom is applied.
            CGanttItem cItemFrom = (CGanttItem)CalcItem(ptStart);
            CGanttItem cItemTo = (CGanttItem)CalcItem(ptEnd);
            if ((cItemFrom == null) || (cItemTo == null))
            {
                return;
            }

			int iColumFromItem = 0;
			if(cItemFrom != null)
			{
				iColumFromItem = m_ucTreeView.Tree.GetNodeIndex(cItemFrom.ExNode);
			}

			int iColumToItem = 0;
			if(cItemTo != null)
			{
				iColumToItem = m_ucTreeView.Tree.GetNodeIndex(cItemTo.ExNode);
			}

			int nRowIndexFrom = (cItemFrom != null) ? iColumFromItem: m_ucTreeView.TotalVisibleRowCount - 1;
            int nRowIndexTo = (cItemTo != null) ? iColumToItem: m_ucTreeView.TotalVisibleRowCount - 1;

            // Both corner rows count, so a band from row 3 to row 7 spans 5 rows. With a control
            // height of 400, the tree zooms to a row size of 80 and row 3 becomes the first
            // visible row.
            int nRowCnt = Math.Abs(nRowIndexFrom - nRowIndexTo) + 1;
            int nRowIndex = Math.Min(nRowIndexFrom, nRowIndexTo);
            // The second argument is VisibleUnitWidth as a percentage of UnitWidth, read after
            // ZoomRatio has run.
            m_ucTreeView.Zoom(Height / nRowCnt,
                (float)((m_ucTimeView.VisibleUnitWidth / m_ucTimeView.UnitWidth) * 100.0));
            m_ucTreeView.FirstVisibleRowIndex =  nRowIndex;
        }

		/// <summary>
		/// Starts a Ctrl-click bar at the time under nPosX, with the tree's default bar height and
		/// a length of 10 ms, the same minimum the creation and resize drags keep. Returns null
		/// when the press was on no row.
		/// </summary>
		protected CGanttBar BeginToCreateBarBy(CGanttItem cItem, float nPosX)
		{
			if (cItem == null)
			{
				return null;
			}

			CGanttBar cBar = new CGanttBar();
			cBar.Height = m_ucTreeView.DefaultBarHeight;
			cBar.StartTime = m_ucTimeView.CalcTime(nPosX);
			cBar.EndTime = cBar.StartTime.AddMilliseconds(10);
			cItem.BarS.Add(cBar);
			// Sorting right after the add keeps BarS in the order the range scans rely on.
			cItem.BarS.Sort();

			CGanttViewItemInfo cItemInfo = m_cViewItemS[cItem];
			// Updates the item's cached range without a rescan. With no range, or a From index
			// past the end, the range becomes just the last bar; otherwise the To end grows by one
			// for the added bar.
			if ((cItemInfo.BarIndexFrom == -1) || (cItemInfo.BarIndexFrom > cItem.BarS.Count - 1))
			{
				cItemInfo.BarIndexFrom = cItem.BarS.Count - 1;
				cItemInfo.BarIndexTo = cItem.BarS.Count - 1;
			}
			else
			{
				cItemInfo.BarIndexTo++;
			}

			return cBar;
		}

        /// <summary>
        /// Each mouse move extends the new bar's end by the pixel delta converted to time, then
        /// re-routes the bar's links and redraws.
        /// </summary>
        protected void UpdateToCreateBarBy(CGanttBar cBar, float nDelta)
        {
            if (cBar == null)
            {
                return;
            }
            TimeSpan termTime = m_ucTimeView.CalcTimeSpan(nDelta);
            DateTime newEndTime = cBar.EndTime.Add(termTime);
            DateTime minEndTime = cBar.StartTime.AddMilliseconds(10);
            // The end never comes closer than 10 ms to the start, so a bar starting at
            // 12:00:00.000 and dragged far left ends at 12:00:00.010 rather than before its start.
            cBar.EndTime = (newEndTime >= minEndTime) ? newEndTime : minEndTime;

            UpdateLinkInfo(cBar);
            RefreshView();
        }

        protected void EndToCreateBarBy(CGanttItem cItem)
		{
			if (cItem == null)
			{
				return;
			}
			// A final sort after the drag restores order, since the end time kept changing after
			// BeginToCreateBarBy sorted.
			cItem.BarS.Sort();
         
			RefreshView();
		}

        /// <summary>
        /// Creates the draft link with only its From side, on the bar edge nearer the press.
        /// UpdateViewLink returns early without BarTo, so the path stays empty until the first
        /// mouse move draws it through the draft overload.
        /// </summary>
        protected CGanttLink BeginToCreateLinkBy(CGanttBar cBarFrom, Point pntPosFrom)
        {
            CGanttLink cLink = new CGanttLink();
            cLink.BarFrom = cBarFrom;
            cLink.PointTypeFrom = GetPointType(cBarFrom, pntPosFrom);

            CGanttViewLinkInfo cLinkInfo = new CGanttViewLinkInfo();
            UpdateViewLink(cLink, cLinkInfo);

            // The draft sits only in m_cViewLinkS, not in the tree's LinkS, until
            // EndToCreateLinkBy accepts it.
            m_cViewLinkS.Add(cLink, cLinkInfo);

            return cLink;
        }

        protected void UpdateToCreateLinkBy(CGanttLink cLink, Point pntPosTo)
        {
            // The draft has to still be in m_cViewLinkS, as it is between BeginToCreateLinkBy and
            // the release, for this lookup to find its path info.
            CGanttViewLinkInfo cLinkInfo = m_cViewLinkS[cLink];
            UpdateViewLink(cLink, cLinkInfo, pntPosTo);

            RefreshView();
        }

        protected void EndToCreateLinkBy(CGanttLink cLink, Point pntPosTo)
        {
            // The release point decides the target. On no row, or on a row with no bar under the
            // pointer, the draft is removed from m_cViewLinkS and nothing reaches the model.
            CGanttItem cItem = (CGanttItem)CalcItem(pntPosTo);
            if (cItem == null)
            {
                m_cViewLinkS.Remove(cLink);
                return;
            }
            CGanttBar cBar = CalcBar(cItem, pntPosTo);
            if (cBar == null)
            {
                m_cViewLinkS.Remove(cLink);
                return;
            }
            if (cLink == null)
                return;

            // The target side is the edge of the dropped-on bar nearer the release point, chosen
            // the same way as the source side.
            cLink.BarTo = cBar;
            cLink.PointTypeTo = GetPointType(cBar, pntPosTo);

            // Only a draft still in m_cViewLinkS gets its final path and is added to the tree's
            // LinkS. A StopUserSignal during the drag, which clears the set, therefore cancels the
            // link.
            if (m_cViewLinkS.ContainsKey(cLink))
            {
                CGanttViewLinkInfo cLinkInfo = m_cViewLinkS[cLink];
                UpdateViewLink(cLink, cLinkInfo);

                m_ucTreeView.LinkS.Add(cLink);
            }

            RefreshView();
        }

        protected void DeleteBarBy(CGanttItem cItem, CGanttBar cBar)
        {
            cItem.BarS.Remove(cBar);

            // Keeps the cached range in step with one fewer bar. When the range held a single
            // index it goes back to the -1 sentinel, so the next update rescans; otherwise the To
            // end drops by one.
            CGanttViewItemInfo cItemInfo = m_cViewItemS[cItem];
            if (cItemInfo.BarIndexFrom == cItemInfo.BarIndexTo)
            {
                cItemInfo.BarIndexFrom = -1;
                cItemInfo.BarIndexTo = -1;
            }
            else
            {
                cItemInfo.BarIndexTo--;
            }

            // Links on the removed bar are dropped from both the model and the displayed set, so
            // no path is left attached to it.
            m_ucTreeView.LinkS.Remove(cBar);
            m_cViewLinkS.Remove(cBar);

            RefreshView();
        }

        protected void DeleteLinkBy(CGanttLink cLink)
        {
            // Removes the link from the model and the displayed set together; the caller raises
            // the removed event afterwards.
            m_ucTreeView.LinkS.Remove(cLink);
            m_cViewLinkS.Remove(cLink);

            RefreshView();
        }

        protected void MoveBarBy(CGanttItem cItem, CGanttBar cBar, float nDelta)
        {
            TimeSpan termTime = m_ucTimeView.CalcTimeSpan(nDelta);
            cBar.StartTime = m_cSelectedBar.StartTime.Add(termTime);
            cBar.EndTime = m_cSelectedBar.EndTime.Add(termTime);

            UpdateLinkInfo(cBar);

            RefreshView();
        }

        protected void ResizeBarOnStartPointBy(CGanttBar cBar, float nDelta)
        {
            // The start moves by the drag delta but stays at least 10 ms before the end. With an
            // end at 12:00:01.000, a start dragged past it stops at 12:00:00.990.
            TimeSpan termTime = m_ucTimeView.CalcTimeSpan(nDelta);
            DateTime newStartTime = cBar.StartTime.Add(termTime);
            DateTime maxStartTime = cBar.EndTime.AddMilliseconds(-10);
            cBar.StartTime = (newStartTime <= maxStartTime) ? newStartTime : maxStartTime;

            UpdateLinkInfo(cBar);

            RefreshView();
        }

        protected void ResizeBarOnEndPointBy(CGanttBar cBar, float nDelta)
        {
            // The end moves by the drag delta but stays at least 10 ms after the start, the same
            // clamp that bar creation uses.
            TimeSpan termTime = m_ucTimeView.CalcTimeSpan(nDelta);
            DateTime newEndTime = cBar.EndTime.Add(termTime);
            DateTime minEndTime = cBar.StartTime.AddMilliseconds(10);
            cBar.EndTime = (newEndTime >= minEndTime) ? newEndTime : minEndTime;

            UpdateLinkInfo(cBar);

            RefreshView();
        }

        protected void HitTestBy(Point pntPos)
        {
            // All three selections are cleared first, so a miss leaves nothing selected. Item, bar
            // and link are then resolved in that order.
            m_cSelectedItem = null;
            m_cSelectedBar = null;
            m_cSelectedLink = null;

            m_cSelectedItem = (CGanttItem)CalcItem(pntPos);
            if (m_cSelectedItem != null)
            {
                // A bar wins over a link, because links are hit-tested only where the pointer is
                // on a row but not on a bar.
                m_cSelectedBar = CalcBar(m_cSelectedItem, pntPos);
                if (m_cSelectedBar == null)
                {
                    m_cSelectedLink = CalcLink(pntPos);
                }
                // The hit row also becomes the tree's focused row and its node is selected,
                // keeping the tree's selection in step with the chart. DrawBarS highlights the
                // focused row's background.
                m_ucTreeView.FocusedRow = m_cSelectedItem;
                ((CRowItem)m_ucTreeView.FocusedRow).ExNode.Selected = true;
            }

            RefreshView();
    
            if (UEventBarSelected == null)
            {
                return;
            }

            // UEventBarSelected fires on every hit test, misses included, after the view has been
            // refreshed.
            UEventBarSelected();
        }

        /// <summary>
        /// A hover only reports the bar under the pointer. It leaves m_cSelectedBar and the
        /// selected link alone.
        /// </summary>
        private CGanttBar HoverTestBy(Point pntPos)
        {
            // Returns null when the pointer is over no row; otherwise it returns the bar at the
            // pointer's time, which may itself be null.
            CGanttItem cItem = (CGanttItem)CalcItem(pntPos);
            if (cItem != null)
            {
                CGanttBar cHoveredBar = CalcBar(cItem, pntPos);
                
                RefreshView();

                return cHoveredBar;               
            }
            return null;
        }
        
        protected void ReArrangeBarBy(CGanttItem cItem)
        {
            if (cItem == null)
            {
                return;
            }
            // Re-sorts after a move or resize, since either can change the bar's place among its
            // neighbours in the order the range scans rely on.
            cItem.BarS.Sort();

            RefreshView();
        }

        protected void DrawLayout(Graphics g)
        {
            // Width - 1 and Height - 1 keep the right and bottom border lines inside the client
            // area.
            g.DrawRectangle(new Pen(Color.FromArgb(69, 69, 69)), 0, 0, Width - 1, Height - 1);
        }

        protected void DrawCaptureLayout(Graphics g)
        {
            // The capture frame starts below the time-line header and reaches ChartBoundaryY,
            // which DrawCaptureGridLine sets, so this has to run after the grid lines.
            g.DrawRectangle(Pens.Black, 0, CCaptureDrawPropertyHelper.TimeLineHeight,
                CCaptureDrawPropertyHelper.TotalWidth, CCaptureDrawPropertyHelper.ChartBoundaryY - CCaptureDrawPropertyHelper.TimeLineHeight);

            // 주소
            g.DrawString("주 소", m_fntFont, Brushes.Black, new PointF(45, CCaptureDrawPropertyHelper.TimeLineHeight / 2 + 5));
            // Column dividers accumulate from the left. The first sits at InitNameWidth, the next
            // InitDataTypeWidth further, and the third CharApplyDescriptionWidth beyond that.
            // DrawCaptureBarS places row text at matching offsets, shifted by StringOffSet.
            float iNextStart = CCaptureDrawPropertyHelper.InitNameWidth;
            g.DrawLine(Pens.Black, iNextStart, 0, iNextStart, CCaptureDrawPropertyHelper.ChartBoundaryY);

            // 타입
            g.DrawString("타 입", m_fntFont, Brushes.Black, new PointF(iNextStart + CCaptureDrawPropertyHelper.InitDataTypeWidth / 2 - 15, CCaptureDrawPropertyHelper.TimeLineHeight / 2 + 5));
            iNextStart = iNextStart + CCaptureDrawPropertyHelper.InitDataTypeWidth;
            g.DrawLine(Pens.Black, iNextStart, 0, iNextStart, CCaptureDrawPropertyHelper.ChartBoundaryY);

            // 설명
            g.DrawString("설 명", m_fntFont, Brushes.Black, new PointF(iNextStart + CCaptureDrawPropertyHelper.CharApplyDescriptionWidth / 2 - 15, CCaptureDrawPropertyHelper.TimeLineHeight / 2 + 5));
            iNextStart = iNextStart + CCaptureDrawPropertyHelper.CharApplyDescriptionWidth;
            g.DrawLine(Pens.Black, iNextStart, 0, iNextStart, CCaptureDrawPropertyHelper.ChartBoundaryY);

            // The last vertical line marks StartXPosition, where the capture's time area begins,
            // and the bottom line closes the chart one pixel above ChartBoundaryY.
            g.DrawLine(Pens.Black, CCaptureDrawPropertyHelper.StartXPosition, CCaptureDrawPropertyHelper.TimeLineHeight, CCaptureDrawPropertyHelper.StartXPosition, CCaptureDrawPropertyHelper.ChartBoundaryY);
            g.DrawLine(Pens.Black, 0, CCaptureDrawPropertyHelper.ChartBoundaryY - 1, CCaptureDrawPropertyHelper.TotalWidth, CCaptureDrawPropertyHelper.ChartBoundaryY - 1);
        }

        /// <summary>
        /// Excute DrawRubber
        /// </summary>
        /// <param name="graphics">Graphics</param>
        protected void DrawRubber(Graphics graphics)
        {
            // The rubber band exists only while the right button is held. OnMouseMove invalidates
            // in Zoom mode, so this redraws as the pointer moves.
            if (Control.MouseButtons != MouseButtons.Right)
            {
                return;
            }

            Point ptMousePos = PointToClient(MousePosition);
            // The rectangle is normalised between the press point stored by OnMouseDown and the
            // current pointer, so dragging up or left still gives a positive width and height.
            Rectangle rect = new Rectangle(Math.Min(m_pntMousePos.X, ptMousePos.X), Math.Min(m_pntMousePos.Y, ptMousePos.Y),
                Math.Abs(m_pntMousePos.X - ptMousePos.X), Math.Abs(m_pntMousePos.Y - ptMousePos.Y));
            Pen pen = new Pen(Color.Blue);
            pen.DashStyle = DashStyle.Dash;
            graphics.DrawRectangle(pen, rect);
            pen.Dispose();
        }

        /// <summary>
        /// Excute DrawTimeLine
        /// </summary>
        /// <param name="g">Graphics</param>
        protected void DrawTimeLine(Graphics g, bool bShowMinorGrid)
        {
            // Draws vertical time-line grid lines across the full client height, once both partner
            // views exist and the control is large enough.
            if ((m_ucTreeView == null) || (m_ucTimeView == null))
            {
                return;
            }

            if ((Width < m_ucTimeView.VisibleUnitWidth) || (Height < m_ucTreeView.ColumnHeight))
            {
                return;
            }

            Rectangle rectClip = ClientRectangle;
            float nMaxPos = rectClip.Width;
            float nHeight = rectClip.Height;
            int iIndex = 0;

            // GetNextTimeLinePosX is asked for one line after another. The loop stops once a line
            // is past the right edge or the time view returns a negative position.
            for (float nPos = 0; nPos >= 0; iIndex++)
            {
                nPos = m_ucTimeView.GetNextTimeLinePosX(iIndex, nPos);
                if (nPos > nMaxPos)
                {
                    break;
                }
                g.DrawLine(Pens.Gray, nPos, 0, nPos, nHeight);
            }
        }

        /// <summary>
        /// Excute DrawTimeZoneS
        /// </summary>
        /// <param name="g">Graphics</param>
        protected void DrawTimeZoneS(Graphics g)
        {
            // Time zones are painted first in OnPaint, so every other layer draws over them.
            if ((m_ucTreeView == null) || (m_ucTimeView == null))
            {
                return;
            }

            if ((Width < m_ucTimeView.UnitWidth) || (Height < m_ucTreeView.ColumnHeight))
            {
                return;
            }

            Rectangle rectClip = ClientRectangle;
            float nMaxPos = rectClip.Width;
            float nHeight = rectClip.Height;

            SolidBrush brush = new SolidBrush(Color.FromArgb(240, 240, 240));
            RectangleF rect = new RectangleF();
            for (int i = 0; i < m_ucTimeView.TimeZoneS.Count; i++)
            {
                CTimeZone cTimeZone = m_ucTimeView.TimeZoneS[i];
                // Zones lying entirely before or after the visible window are skipped. A zone that
                // touches the window is clipped to the control's left and right edges before
                // filling.
                if (cTimeZone.To < m_ucTimeView.FirstVisibleTime)
                {
                    continue;
                }
                if (cTimeZone.From > m_ucTimeView.LastVisibleTime)
                {
                    continue;
                }

                float nStart = m_ucTimeView.CalcPosX(cTimeZone.From);
                if (nStart < 0)
                {
                    nStart = 0;
                }
                rect.X = nStart;
                float nEnd = m_ucTimeView.CalcPosX(cTimeZone.To);

                if (nEnd > nMaxPos)
                {
                    nEnd = nMaxPos;
                }
                rect.Width = nEnd - rect.X;
                rect.Y = 0;
                rect.Height = nHeight;
                // The one brush is recoloured for each zone and disposed once at the end.
                brush.Color = cTimeZone.Color;
                g.FillRectangle(brush, rect);
            }
            brush.Dispose();
        }

        /// <summary>
        /// Excute DrawTimeCriteria
        /// </summary>
        /// <param name="g">Graphics</param>
        protected void DrawTimeCriteria(Graphics g)
        {
            if ((m_ucTreeView == null) || (m_ucTimeView == null))
            {
                return;
            }

            // Drawn only when the time view's visibleTimeCriteria flag is set, a criteria exists,
            // and its time lies inside the visible window, ends included.
            if (!m_ucTimeView.visibleTimeCriteria)
            {
                return;
            }

            if ((Width < m_ucTimeView.UnitWidth) || (Height < m_ucTreeView.ColumnHeight))
            {
                return;
            }

            CTimeIndicator cTimeCriteria = m_ucTimeView.TimeCriteria;
            if (cTimeCriteria == null)
            {
                return;
            }

            Rectangle rectClip = ClientRectangle;
            int inHeight = rectClip.Height;

            if ((cTimeCriteria.Time < m_ucTimeView.FirstVisibleTime) || (cTimeCriteria.Time > m_ucTimeView.LastVisibleTime))
            {
                return;
            }

            float nPos = m_ucTimeView.CalcPosX(cTimeCriteria.Time);

            Pen pen = cTimeCriteria.Pen;
            g.DrawLine(pen, nPos, 0, nPos, inHeight);
            pen.Dispose();
        }

        protected void DrawTimeIndicatorS(Graphics g)
        {
            if ((m_ucTreeView == null) || (m_ucTimeView == null))
            {
                return;
            }

            if ((Width < m_ucTimeView.UnitWidth) || (Height < m_ucTreeView.ColumnHeight))
            {
                return;
            }

            Rectangle rectClip = ClientRectangle;
            int inHeight = rectClip.Height;

            Pen pen = new Pen(Color.Black, 2);
            // Three indicator lists share one visibility table. Rows 0, 1 and 2 of
            // VisibleTimeIndicator belong to TimeIndicatorS1, S2 and S3, indexed by each
            // indicator's position in its list.
            for (int i = 0; i < m_ucTimeView.TimeIndicatorS1.Count; i++)
            {
                CTimeIndicator cTimeIndicator = m_ucTimeView.TimeIndicatorS1[i];
                
                if (!m_ucTimeView.VisibleTimeIndicator[0, i])
                {
                    continue;
                }
                if (cTimeIndicator.Time < m_ucTimeView.FirstVisibleTime)
                {
                    continue;
                }
                if (cTimeIndicator.Time > m_ucTimeView.LastVisibleTime)
                {
                    continue;
                }

                float nPos = m_ucTimeView.CalcPosX(cTimeIndicator.Time);

                pen = cTimeIndicator.Pen;
                g.DrawLine(pen, nPos, 0, nPos, inHeight);
            }

            for (int i = 0; i < m_ucTimeView.TimeIndicatorS2.Count; i++)
            {
                CTimeIndicator cTimeIndicator = m_ucTimeView.TimeIndicatorS2[i];

                if (!m_ucTimeView.VisibleTimeIndicator[1, i])
                {
                    continue;
                }
                if (cTimeIndicator.Time < m_ucTimeView.FirstVisibleTime)
                {
                    continue;
                }
                if (cTimeIndicator.Time > m_ucTimeView.LastVisibleTime)
                {
                    continue;
                }

                float nPos = m_ucTimeView.CalcPosX(cTimeIndicator.Time);

                pen = cTimeIndicator.Pen;
                g.DrawLine(pen, nPos, 0, nPos, inHeight);
            }

            for (int i = 0; i < m_ucTimeView.TimeIndicatorS3.Count; i++)
            {
                CTimeIndicator cTimeIndicator = m_ucTimeView.TimeIndicatorS3[i];
                
                if (!m_ucTimeView.VisibleTimeIndicator[2, i])
                {
                    continue;
                }
                if (cTimeIndicator.Time < m_ucTimeView.FirstVisibleTime)
                {
                    continue;
                }
                if (cTimeIndicator.Time > m_ucTimeView.LastVisibleTime)
                {
                    continue;
                }

                float nPos = m_ucTimeView.CalcPosX(cTimeIndicator.Time);

                pen = cTimeIndicator.Pen;
                g.DrawLine(pen, nPos, 0, nPos, inHeight);
            }
            pen.Dispose();
        }

        /// <summary>
        /// 캡쳐 차트 그리기함수
        /// </summary>
        /// <param name="g">캡처를 위한 Graphics</param>
        /// <returns>캡처를 위해 그려진 Graphics</returns>
        public Graphics DrawCaptureChart(Graphics g)
        {
            // The capture is twice as wide as the control's drawing area, plus StartXPosition for
            // the text columns. For a control 801 pixels wide and StartXPosition 300, that is 1900
            // pixels.
            CCaptureDrawPropertyHelper.TotalWidth = ((Width - 1) * 2) + CCaptureDrawPropertyHelper.StartXPosition;

            CCaptureDrawPropertyHelper.StartTime = m_ucTimeView.FirstVisibleTime;
            // VisibleUnitWidth is treated as pixels per second here. At 50 pixels per second, a
            // 1900-pixel capture covers 38 seconds from the view's first visible time.
            CCaptureDrawPropertyHelper.LastTime = CCaptureDrawPropertyHelper.StartTime.AddSeconds((double)CCaptureDrawPropertyHelper.TotalWidth / (double)m_ucTimeView.VisibleUnitWidth);
            // A start time with milliseconds is rounded up to the next whole second, after
            // LastTime has been computed. For example, 10:00:00.250 becomes 10:00:01.250 and then
            // 10:00:01.000.
            if (CCaptureDrawPropertyHelper.StartTime.Millisecond != 0)
            {
                CCaptureDrawPropertyHelper.StartTime = CCaptureDrawPropertyHelper.StartTime.AddSeconds(1.0);
                CCaptureDrawPropertyHelper.StartTime = CCaptureDrawPropertyHelper.StartTime.AddMilliseconds(-(CCaptureDrawPropertyHelper.StartTime.Millisecond));
            }

            // StartSecGap is the pixel distance from the view's first visible time to the rounded
            // capture start. At 50 pixels per second, a 0.75-second shift gives 37.5 pixels, which
            // DrawCaptureBar subtracts so bars line up with the rounded start.
            CCaptureDrawPropertyHelper.StartSecGap = m_ucTimeView.VisibleUnitWidth * (float)CCaptureDrawPropertyHelper.StartTime.Subtract(m_ucTimeView.FirstVisibleTime).TotalSeconds;

            // Order matters here. The grid sets the ChartBoundaryY that the layout frame uses, and
            // the capture times set above must exist before the bars are ranged. The layout comes
            // last, so its frame and column lines sit on top.
            DrawCaptureGridLine(g);
            DrawCaptureBarS(g);
            DrawCaptureLayout(g);


            return g;
        }

        /// <summary>
        /// Excute DrawGridLine
        /// </summary>
        /// <param name="g">Graphics</param>
        protected void DrawGridLine(Graphics g)
        {
            if ((m_ucTreeView == null) || (m_ucTimeView == null))
            {
                return;
            }

            if ((Width < m_ucTimeView.UnitWidth) || (Height < m_ucTreeView.ColumnHeight))
            {
                return;
            }

            // Lines span the current clip width rather than the control width.
            float inWidth = g.ClipBounds.Width;
            // Each row takes RowHeight plus a 1-pixel grid line, so 20 rows of 18 pixels end at
            // 380.
            int inMaxHeight = m_ucTreeView.TotalVisibleRowCount * (m_ucTreeView.RowHeight + 1);
            int iIndex = 0;

            for (float posY = 0; posY >= 0; iIndex++)
            {
                posY = m_ucTreeView.GetNextGridLinePosY(iIndex, posY);
                if (posY == 0)
                {
                    if (m_sMultiChartMode == "P")                   
                        posY = m_iGapStartPointForPart;                    
                    else if (m_sMultiChartMode == "I")
                        posY = m_iGapStartPointForIntegrate;     

                    inMaxHeight = inMaxHeight + (int)posY;
                }

                // A -1 from the tree view, or a line past the last row, ends the drawing.
                if (posY == -1d || posY > inMaxHeight)
                {
                    break;
                }
                
                g.DrawLine(Pens.LightGray, 0, posY, inWidth, posY);
            }
        }

        private void DrawCaptureGridLine(Graphics g)
        {
            if ((m_ucTreeView == null) || (m_ucTimeView == null))
            {
                return;
            }

            // The capture shows at most CurrentNodeCount rows, even if more are visible in the
            // tree.
            var inMaxHeight = m_ucTreeView.TotalVisibleRowCount;

            if( m_ucTreeView.TotalVisibleRowCount > CCaptureDrawPropertyHelper.CurrentNodeCount)
            {
                inMaxHeight = CCaptureDrawPropertyHelper.CurrentNodeCount;
            }

            // ChartBoundaryY is the bottom of the captured rows below the header. For example, 12
            // rows of 18 pixels under a 40-pixel header give 12 × 19 + 40 = 268. The layout frame
            // and bottom line use this value.
            CCaptureDrawPropertyHelper.ChartBoundaryY = (inMaxHeight * (m_ucTreeView.RowHeight + 1)) + CCaptureDrawPropertyHelper.TimeLineHeight;
            float inTotalHeight = CCaptureDrawPropertyHelper.ChartBoundaryY;
            int iIndex = 0;            
            for (float posY = 0; posY >= 0; iIndex++)
            {
                posY = m_ucTreeView.GetNextGridLinePosYForCapture(iIndex, posY);                
                // Only the first line is pushed down by the header height, so the grid starts
                // under the time-line header.
                if (iIndex == 0)
                {
                    posY = posY + CCaptureDrawPropertyHelper.TimeLineHeight;
                }

                if (posY == 0)
                {
                    if (m_sMultiChartMode == "P")
                        posY = m_iGapStartPointForPart;
                    else if (m_sMultiChartMode == "I")
                        posY = m_iGapStartPointForIntegrate;

                    inTotalHeight = inTotalHeight + ((int)posY);
                }

                if (posY == -1d || posY > inTotalHeight)
                {
                    break;
                }

                g.DrawLine(Pens.Black, 0, posY, CCaptureDrawPropertyHelper.TotalWidth, posY);
            }
        }

        /// <summary>
        /// Excute DrawBarS
        /// </summary>
        /// <param name="g">Graphics</param>
        protected void DrawBarS(Graphics g)
        {
            if ((m_ucTreeView == null) || (m_ucTimeView == null))
            {
                return;
            }

            if ((Width < m_ucTimeView.UnitWidth) || (Height < m_ucTreeView.ColumnHeight))
            {
                return;
            }
            Pen penBorder = new Pen(Color.FromArgb(50, 50, 50));
            float nNexPosY = 0;
            if (m_sMultiChartMode == "P")
            {
                nNexPosY = m_iGapStartPointForPart;
            }
            else if( m_sMultiChartMode == "I")
            {
                nNexPosY = m_iGapStartPointForIntegrate;
            }
            

            float nCenterY = m_ucTreeView.RowHeight / 2f;
            StringFormat sfText = new StringFormat();
            sfText.Alignment = StringAlignment.Center;
            // Rows are drawn in the order of the item cache, each RowHeight + 1 pixels below the
            // previous, and UpdateViewItemS builds that cache from the tree's visible rows.
            CGanttItem cItemFocused = (CGanttItem)m_ucTreeView.FocusedRow;

            int barSkip = 0;
            for (int i = 0; i < m_cViewItemS.Count; i++)
            {
                CGanttItem cItem = m_cViewItemS.ElementAt(i).Key;

                // The focused row gets a light grey band across the full width of the control, one
                // pixel taller than the row so it covers its grid line.
                if (ReferenceEquals(cItem, cItemFocused))
                {
                    g.FillRectangle(Brushes.LightGray,
                        0, nNexPosY,
                        Width, m_ucTreeView.RowHeight + 1);
                }

                bool canDrawText = true;
                // Rows shorter than 10 pixels get no text, but for rows with bars in range the
                // data-type check below replaces this flag.
                if (m_ucTreeView.RowHeight < 10)
                {
                    canDrawText = false;
                }

                bool canDrawBar = true;
                // Below a VisibleUnitWidth of 10, rows whose item is not boolean take the thinned
                // branch. That branch draws every bar solid and skips some when more than 1000 are
                // in range.
                if (m_ucTimeView.VisibleUnitWidth < 10 && cItem.IsBoolType == false)
                {
                    canDrawBar = false;
                }

                CGanttViewItemInfo cItemInfo = m_cViewItemS.ElementAt(i).Value;
                // A From index of -1 means no bar of this row is in range, so only the row
                // highlight and the advance to the next row happen.
                if (cItemInfo.BarIndexFrom >= 0)
                {
                    bool solidBrush = true;

                    string addrHeader;
                    // Data must be a CTag here, since it is cast for its address. The address
                    // header picks the hatch rule, and the data type decides whether bar text is
                    // drawn.
                    addrHeader = CTimeChartHelper.GetAddressHeader(((CTag)cItem.Data).Address);

                    // Bit tags get no bar text, while every other data type gets text whatever the
                    // row height.
                    canDrawText = GetDataType(((CTag)cItem.Data).Address) != EMDataType.Bit;
                    if (canDrawBar == true)
                    {
                        for (int j = cItemInfo.BarIndexFrom; j < cItemInfo.BarIndexTo + 1; j++)
                        {
                            CGanttBar cBar = cItem.BarS[j];
                            // For T-header addresses, a bar is solid when its Value is 0 and
                            // hatched otherwise.
                            if (addrHeader.ToUpper().Equals("T"))
                            {
                                solidBrush = cBar.Value == "0";
                            }
                            DrawBar(g, penBorder, cBar, nNexPosY + nCenterY, sfText, canDrawText, cItem.Color, solidBrush);
                        }
                    }
                    else
                    {
                        // When more than 1000 bars are in range, only every (n / 1000 + 1)th bar
                        // is drawn. For example, a range of 5000 gives barSkip = 5, so every 6th bar
                        // is drawn.
                        if (cItemInfo.BarIndexTo - cItemInfo.BarIndexFrom > 1000)
                        {
                            barSkip = (cItemInfo.BarIndexTo - cItemInfo.BarIndexFrom) / 1000;

                            if (barSkip < 1)
                                barSkip = 0;
                        }
                        else
                        {
                            barSkip = 0;
                        }

                        for (int j = cItemInfo.BarIndexFrom; j < cItemInfo.BarIndexTo + 1; j = j + barSkip + 1)
                        {
                            CGanttBar cBar = cItem.BarS[j];
                            DrawBar(g, penBorder, cBar, nNexPosY + nCenterY, sfText, canDrawText, cItem.Color, solidBrush);
                        }
                    }
                }
                // Each row advances by RowHeight plus the 1-pixel grid line, the same step
                // DrawGridLine uses.
                nNexPosY += m_ucTreeView.RowHeight + 1;
            }
            penBorder.Dispose();
        }

        /// <summary>
        /// 캡쳐차트의 Bar Draw 함수
        /// </summary>
        /// <param name="g">캡처를 위한 Graphics</param>
        private void DrawCaptureBarS(Graphics g)
        {
            if ((m_ucTreeView == null) || (m_ucTimeView == null))
            {
                return;
            }

            // The capture takes its own range snapshot instead of using m_cViewItemS, because it
            // covers a different time window and up to CurrentNodeCount rows from the first
            // visible one.
            List<IRowItem> lstVisibleRowItem = m_ucTreeView.GetVisibleRowList();
            if (lstVisibleRowItem == null || lstVisibleRowItem.Count <= 0)
            {
                return;
            }

            int inVsibleFromIndex = m_ucTreeView.GetVisibleRowIndex(lstVisibleRowItem[0]);
            // Rows are fetched by visible index, starting at the first visible row. Indexes with
            // no row are skipped, so fewer than CurrentNodeCount rows may be captured.
            int inVsibleLastIndex = inVsibleFromIndex + CCaptureDrawPropertyHelper.CurrentNodeCount;

            CGanttViewItemInfoS cViewItems = new CGanttViewItemInfoS();

            for (int iRowIndex = inVsibleFromIndex; iRowIndex < inVsibleLastIndex; iRowIndex++)
            {
                IRowItem cRowItem = m_ucTreeView.GetRowByVisibleIndex(iRowIndex);
                if (cRowItem == null)
                {
                    continue;
                }

                // Every captured row starts from the -1 sentinel and gets a full scan against the
                // capture window.
                CGanttViewItemInfo cviCaptureItemInfo = new CGanttViewItemInfo(-1, -1);
                UpdateViewItemInfoForCapture((CGanttItem)cRowItem, cviCaptureItemInfo);
                cViewItems.Add((CGanttItem)cRowItem, cviCaptureItemInfo);
            }

            Pen penBorder = new Pen(Color.Black);

            float nNexPosY = CCaptureDrawPropertyHelper.TimeLineHeight;
            if (m_sMultiChartMode == "P")
            {
                nNexPosY += m_iGapStartPointForPart;
            }
            else if (m_sMultiChartMode == "I")
            {
                nNexPosY += m_iGapStartPointForIntegrate;
            }

            float nCenterY = m_ucTreeView.RowHeight / 2f;
            StringFormat sfText = new StringFormat();
            sfText.Alignment = StringAlignment.Center;

            for (int iIndex = 0; iIndex < cViewItems.Count; iIndex++)
            {
                CGanttItem cItem = cViewItems.ElementAt(iIndex).Key;

                if (cItem.Data == null && cItem.BarS.Count == 0)
                {
                    continue;
                }

                // The quality settings are applied per row, but they stay on the Graphics for
                // everything drawn after them, including the layout lines.
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.CompositingMode = CompositingMode.SourceOver;

                // Row text goes into the three columns DrawCaptureLayout draws: the address at
                // StringOffSet, the data-type description one InitNameWidth further, and the
                // comment one InitDataTypeWidth beyond that.
                float nTextStartX = CCaptureDrawPropertyHelper.StringOffSet;
                if (cItem.Data.GetType() == typeof(CTag))
                {
                    g.DrawString(((CTag)cItem.Data).Address, m_fntFont, Brushes.Black,
                        new PointF(nTextStartX, nNexPosY + nCenterY - 5));

                    float inAddrWidth = nTextStartX + CCaptureDrawPropertyHelper.InitNameWidth;
                    g.DrawString(CommonUtils.GetEnumDescription(((CTag)cItem.Data).DataType), 
                        m_fntFont, Brushes.Black,
                        new PointF(inAddrWidth, nNexPosY + nCenterY - 5));

                    float inValueWidth = inAddrWidth + CCaptureDrawPropertyHelper.InitDataTypeWidth;
                    g.DrawString(((CTag)cItem.Data).Comment, m_fntFont, Brushes.Black,
                        new PointF(inValueWidth, nNexPosY + nCenterY - 5));
                }

                KeyValuePair<CGanttItem, CGanttViewItemInfo> kvpItem = cViewItems.ElementAt(iIndex);

                cItem = kvpItem.Key;
                // Unlike DrawBarS, the capture keeps the row-height rule for text and does not
                // switch text off for Bit tags.
                bool canDrawText = true;
                bool canDrawBar = true;
                int barSkip = 0;

                if (cItem.Data == null && cItem.BarS.Count == 0)
                {
                    continue;
                }

                // Item 의 Row Height의 크기에 따른 이벤트 Text 렌더링 설정
                if (m_ucTreeView.RowHeight < 10)
                {
                    canDrawText = false;
                }

                // Item 의 Range 크기에 따른 이벤트 표시 Text or TimeBar 설정
                if (m_ucTimeView.VisibleUnitWidth < 10 && cItem.IsBoolType == false)
                {
                    canDrawBar = false;
                }

                kvpItem = cViewItems.ElementAt(iIndex);
                CGanttViewItemInfo cItemInfo = kvpItem.Value;
                if (cItemInfo.BarIndexFrom >= 0)
                {
                    bool solidBrush = true;

                    string addrHeader;
                    // The same T-header rule as DrawBarS decides between solid and hatched bars.
                    addrHeader = CTimeChartHelper.GetAddressHeader(((CTag)cItem.Data).Address);

                    if (canDrawBar == true)
                    {
                        for (int j = cItemInfo.BarIndexFrom; j < cItemInfo.BarIndexTo + 1; j++)
                        {
                            CGanttBar cBar = cItem.BarS[j];
                            if (addrHeader.ToUpper().Equals("T"))
                            {
                                solidBrush = cBar.Value == "0";
                            }
                            DrawCaptureBar(g, penBorder, cBar, nNexPosY + nCenterY, sfText, canDrawText, cItem.Color, solidBrush);
                        }
                    }
                    else
                    {
                        // Thinning follows the on-screen rule: with more than 1000 bars in range,
                        // every (n / 1000 + 1)th one is drawn.
                        if (cItemInfo.BarIndexTo - cItemInfo.BarIndexFrom > 1000)
                        {
                            barSkip = (cItemInfo.BarIndexTo - cItemInfo.BarIndexFrom) / 1000;

                            if (barSkip < 1)
                                barSkip = 0;
                        }

                        for (int j = cItemInfo.BarIndexFrom; j < cItemInfo.BarIndexTo + 1; j = j + barSkip + 1)
                        {
                            CGanttBar cBar = cItem.BarS[j];
                            DrawCaptureBar(g, penBorder, cBar, nNexPosY + nCenterY, sfText, canDrawText, cItem.Color, solidBrush);
                        }                        
                    }
                }
                // Rows advance by RowHeight + 1, matching the grid spacing DrawCaptureGridLine
                // uses.
                nNexPosY += m_ucTreeView.RowHeight + 1;
            }
            penBorder.Dispose();
        }

        /// <summary>
        /// Excute DrawBar
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="penBorder">Pen</param>
        /// <param name="cBar">CGanttBar</param>
        /// <param name="nCenterY">float</param>
        /// <param name="sfText">StringFormat</param>
        /// <param name="bDrawText">Text Render Flag</param>
        /// <param name="color">Bar Color</param>
        /// <param name="bSolidBrush">Bit type 일때 불투명,급속 signal ex)smoothScurv(Solid), Batch signal ex)smmodeStart(HatchStyle)</param>
        protected void DrawBar(Graphics g, Pen penBorder, CGanttBar cBar, float nCenterY, StringFormat sfText,
            bool bDrawText, Color color, bool bSolidBrush)
        {
            DoubleBuffered = true;
            // Bars with an unset start or end are not drawn.
            if (cBar.StartTime == DateTime.MinValue || cBar.EndTime == DateTime.MinValue)
            {
                return;
            }

            DateTime timeFrom = cBar.StartTime;
            // Ends beyond the visible window are pulled to one second outside it, so the bar's
            // vertical border falls outside the control and the bar appears to run on past the
            // edge.
            if (m_ucTimeView.FirstVisibleTime > cBar.StartTime)
            {
                timeFrom = m_ucTimeView.FirstVisibleTime.AddSeconds(-1);
            }

            DateTime timeTo = cBar.EndTime;
            if (cBar.EndTime > m_ucTimeView.LastVisibleTime)
            {
                timeTo = m_ucTimeView.LastVisibleTime.AddSeconds(1);
            }

            float posFrom = m_ucTimeView.CalcPosX(timeFrom);
            float posTo = m_ucTimeView.CalcPosX(timeTo);
            float nHalfBarHeight = m_ucTreeView.DefaultBarHeight / 2f;
            // The bar is DefaultBarHeight tall, centred on the row middle and moved by its own
            // OffSet. For a row centre of 9, height 12 and offset 0, it spans Y 3 to 15 from the
            // row top.
            float nOffSetY = nCenterY - nHalfBarHeight + cBar.OffSet;
            float nNextOffSetY = nCenterY + nHalfBarHeight + cBar.OffSet;
            RectangleF rect = new RectangleF(posFrom, nOffSetY, posTo - posFrom, nNextOffSetY - nOffSetY);

            Brush brushBody;
            // Hatched bars use light diagonal lines in a fixed grey over the item colour.
            if (bSolidBrush)
            {
                brushBody = new SolidBrush(color);
            }
            else
            {
                brushBody = new HatchBrush(HatchStyle.LightDownwardDiagonal, Color.FromArgb(204, 196, 196), color);
            }

            g.FillRectangle(brushBody, rect);

            // The selected bar gets a 2-pixel border grown by 1 pixel on each side. The pen is
            // shared across the caller's loop, so its width is set on every call.
            if (ReferenceEquals(cBar, m_cSelectedBar))
            {
                penBorder.Width = 2;
                g.DrawRectangle(penBorder, rect.X - 1, rect.Y - 1, rect.Width + 2, rect.Height + 2);
            }
            else
            {
                penBorder.Width = 1;
                g.DrawRectangle(penBorder, rect.X, rect.Y, rect.Width, rect.Height);
            }

            if (bDrawText)
            {
                // With m_bBarViewTime on, the label shows the bar's duration in milliseconds. A
                // 250 ms bar with text ON is drawn as 'ON | 250(ms)', or as '250(ms)' alone for
                // Bit tags other than Dnp addresses with an S header.
                if (m_bBarViewTime)
                {
                    double period = cBar.EndTime.Subtract(cBar.StartTime).TotalMilliseconds;

                    // Item  or train 이고 Batch(HaptchStyle) data 인 경우
                    if (((CTag)cBar.Item.Data).EnumToStringDataType.ToUpper().Equals("BIT"))
                    {
                        if (((CTag)cBar.Item.Data).PLCMaker.Equals(EMPLCMaker.Dnp) && CommonUtils.GetAddressHeader(((CTag)cBar.Item.Data).Address).Equals("S"))
                        {
                            g.DrawString(cBar.Text + " | " + period + "(ms)", m_fntFont, Brushes.Black, rect, sfText);
                        } 
                        else
                        {
                            g.DrawString(period + "(ms)", m_fntFont, Brushes.Black, rect, sfText);
                        }
                    } 
                    else
                    {
                        g.DrawString(cBar.Text + " | " + period + "(ms)", m_fntFont, Brushes.Black, rect, sfText);
                    }
                }
                else
                {
                    // Without the duration option, a missing text draws as an empty string.
                    g.DrawString(cBar.Text ?? "", m_fntFont, Brushes.Black, rect, sfText);
                }
            }      

            brushBody.Dispose();
        }

        /// <summary>
        /// 캡쳐 차트 Bar 그리기 함수
        /// </summary>
        /// <param name="g">캡처를 위한 Graphics</param>
        /// <param name="penBorder">펜</param>
        /// <param name="cBar">Bar</param>
        /// <param name="nCenterY">Bar의 가운데 Y좌표</param>
        /// <param name="sfText">문자양식</param>
        /// <param name="bDrawText">Test Draw여부</param>
        /// <param name="color">색</param>
        /// <param name="bSolidBrush">Bit type 일때 불투명,급속 signal ex)smoothScurv(Solid), Batch signal ex)smmodeStart(HatchStyle)</param>
        protected void DrawCaptureBar(Graphics g, Pen penBorder, CGanttBar cBar, float nCenterY, StringFormat sfText, bool bDrawText, Color color, bool bSolidBrush)
        {
            if (cBar.StartTime == System.DateTime.MinValue || cBar.EndTime == System.DateTime.MinValue)
            {
                return;
            }

            // StartSecGap shifts the time view's X positions so the rounded capture start lands at
            // StartXPosition. With a gap of 37.5, a time whose CalcPosX is 37.5 is drawn exactly
            // at StartXPosition.
            float nXStart = CCaptureDrawPropertyHelper.StartSecGap;

            DateTime timeFrom = cBar.StartTime;
            if (CCaptureDrawPropertyHelper.StartTime > cBar.StartTime)
            {
                // Ends are clipped exactly to the capture window rather than one second past it as
                // on screen.
                timeFrom = CCaptureDrawPropertyHelper.StartTime;
            }

            DateTime timeTo = cBar.EndTime;
            if (cBar.EndTime > CCaptureDrawPropertyHelper.LastTime)
            {
                timeTo = CCaptureDrawPropertyHelper.LastTime;
            }

            float posFrom = m_ucTimeView.CalcPosX(timeFrom) + CCaptureDrawPropertyHelper.StartXPosition - nXStart;
            float posTo = m_ucTimeView.CalcPosX(timeTo) + CCaptureDrawPropertyHelper.StartXPosition - nXStart;
            float nHalfBarHeight = m_ucTreeView.DefaultBarHeight / 2f;
            float nOffSetY = nCenterY - nHalfBarHeight + cBar.OffSet;
            float nNextOffSetY = nCenterY + nHalfBarHeight + cBar.OffSet;
            RectangleF rect = new RectangleF(posFrom, nOffSetY, posTo - posFrom, nNextOffSetY - nOffSetY);

            Brush brushBody;
            if (bSolidBrush)
            {
                brushBody = new SolidBrush(color);
            }
            else
            {
                // Capture hatching draws diagonal lines in the item colour on white, with the
                // colours the other way round from the on-screen hatch.
                brushBody = new HatchBrush(HatchStyle.BackwardDiagonal, color, Color.White);
            }

            g.FillRectangle(brushBody, rect);

            if (ReferenceEquals(cBar, m_cSelectedBar))
            {
                penBorder.Width = 2;
                g.DrawRectangle(penBorder, rect.X - 1, rect.Y - 1, rect.Width + 2, rect.Height + 2);
            }
            else
            {
                penBorder.Width = 1;
                g.DrawRectangle(penBorder, rect.X, rect.Y, rect.Width, rect.Height);
            }

            if (bDrawText)
            {
                if (m_bBarViewTime)
                {
                    double period = cBar.EndTime.Subtract(cBar.StartTime).TotalMilliseconds;

                    // Item  or train 이고 Batch(HaptchStyle) data 인 경우
                    if (((CTag)cBar.Item.Data).EnumToStringDataType.ToUpper().Equals("BIT"))
                    {
                        if (((CTag)cBar.Item.Data).PLCMaker.Equals(EMPLCMaker.Dnp) && CommonUtils.GetAddressHeader(((CTag)cBar.Item.Data).Address).Equals("S"))
                        {
                            g.DrawString(cBar.Text + " | " + period + "(ms)", m_fntFont, Brushes.Black, rect, sfText);
                        }
                        else
                        {
                            g.DrawString(period + "(ms)", m_fntFont, Brushes.Black, rect, sfText);
                        }
                    }
                    else
                    {
                        g.DrawString(cBar.Text + " | " + period + "(ms)", m_fntFont, Brushes.Black, rect, sfText);
                    }
                }

                else
                {
                    g.DrawString(cBar.Text ?? "", m_fntFont, Brushes.Black, rect, sfText);
                }
            }

            brushBody.Dispose();
        }

        /// <summary>
        /// Excute DrawLinkS
        /// </summary>
        /// <param name="g">Graphics</param>
        protected void DrawLinkS(Graphics g)
        {
            // Each link gets a pen in its own colour, dash style and end caps. The selected link
            // is stroked at width 2, and others at 1.
            Pen penBorder = new Pen(Color.Transparent, 1.5f);

            for (int i = 0; i < m_cViewLinkS.Count; i++)
            {
                CGanttLink cLink = m_cViewLinkS.ElementAt(i).Key;
                CGanttViewLinkInfo cLinkInfo = m_cViewLinkS.ElementAt(i).Value;

                penBorder = new Pen(cLink.Color);
                penBorder.DashStyle = ToDashStyle(cLink.LineType);
                // Cap shapes are built at size 1.5 from each link's start and end cap types.
                penBorder.CustomStartCap = ToCapStyle(cLink.CapTypeFrom, 1.5f);
                penBorder.CustomEndCap = ToCapStyle(cLink.CapTypeTo, 1.5f);

                if (ReferenceEquals(cLink, m_cSelectedLink))
                {
                    penBorder.Width = 2;
                    g.DrawPath(penBorder, cLinkInfo.PathInfo);
                }
                else
                {
                    penBorder.Width = 1;
                    g.DrawPath(penBorder, cLinkInfo.PathInfo);
                }
            }
            penBorder.Dispose();
        }

        /// <summary>
        /// Generates BarCreated event
        /// </summary>
        /// <param name="cBar">CGanttBar</param>
        protected void GenerateBarCreatedEvent(CGanttBar cBar)
        {
            // Raised from OnMouseUp after an AddBar drag, with the bar BeginToCreateBarBy made.
            // Handlers receive null when the Ctrl-click was outside any row.
            if (UEventBarCreated == null)
            {
                return;
            }
            UEventBarCreated(this, cBar);
        }

        /// <summary>
        /// Generates BarRemoved event
        /// </summary>
        /// <param name="cBar">CGanttBar</param>
        protected void GenerateBarRemovedEvent(CGanttBar cBar)
        {
            // Raised from OnKeyDown after Delete has already taken the bar out of its item and out
            // of both link collections.
            if (UEventBarRemoved == null)
            {
                return;
            }
            UEventBarRemoved(this, cBar);
        }

        /// <summary>
        /// Generates BarMoved event
        /// </summary>
        /// <param name="cBar">CGanttBar</param>
        protected void GenerateBarMovedEvent(CGanttBar cBar)
        {
            // Raised from OnMouseUp after a MoveBar drag, once the item's bars have been
            // re-sorted.
            if (UEventBarMoved == null)
            {
                return;
            }
            UEventBarMoved(this, cBar);
        }

        /// <summary>
        /// Generates BarResized event
        /// </summary>
        /// <param name="cBar">CGanttBar</param>
        protected void GenerateBarResizedEvent(CGanttBar cBar)
        {
            // Raised from OnMouseUp after a drag on either resize handle, once the item's bars
            // have been re-sorted.
            if (UEventBarResized == null)
            {
                return;
            }
            UEventBarResized(this, cBar);
        }

        /// <summary>
        /// Generates LinkCreated event
        /// </summary>
        /// <param name="cLink">CGanttLink</param>
        protected void GenerateLinkCreatedEvent(CGanttLink cLink)
        {
            // Raised from OnMouseUp only when the finished link is still in m_cViewLinkS, that is,
            // when it was dropped on a bar.
            if (UEventLinkCreated == null)
            {
                return;
            }
            UEventLinkCreated(this, cLink);
        }

        /// <summary>
        /// Generates LinkRemoved event
        /// </summary>
        /// <param name="cLink">CGanttLink</param>
        protected void GenerateLinkRemovedEvent(CGanttLink cLink)
        {
            // Raised from OnKeyDown when Delete removes the selected link, after it has left both
            // collections.
            if (UEventLinkRemoved == null)
            {
                return;
            }
            UEventLinkRemoved(this, cLink);
        }

        /// <summary>
        /// Generates BarClicked event
        /// </summary>
        /// <param name="cBar">CGanttBar</param>
        protected void GenerateBarClickedEvent(CGanttBar cBar)
        {
            // Raised on every left-button release while a bar is selected, after any drag has been
            // finished, so a drag raises both its own event and this one.
            if (UEventBarClicked == null)
            {
                return;
            }
            UEventBarClicked(this, cBar);
        }

        /// <summary>
        /// Generates LinkClicked event
        /// </summary>
        /// <param name="cLink">CGanttLink</param>
        protected void GenerateLinkClickedEvent(CGanttLink cLink)
        {
            // Raised on left release while a link is selected. After a link drag, both a bar and
            // the new link are selected, so both click events fire.
            if (UEventLinkClicked == null)
            {
                return;
            }
            UEventLinkClicked(this, cLink);
        }

        /// <summary>
        /// Generates BarDoubleClicked event
        /// </summary>
        /// <param name="cBar">CGanttBar</param>
        protected void GenerateBarDoubleClickedEvent(CGanttBar cBar)
        {
            // Raised by OnDoubleClick for whatever bar the preceding hit test left selected.
            if (UEventBarDoubleClicked == null)
            {
                return;
            }
            UEventBarDoubleClicked(this, cBar);
        }

        /// <summary>
        /// Generates LinkDoubleClicked event
        /// </summary>
        /// <param name="cLink">CGanttLink</param>
        protected void GenerateLinkDoubleClickedEvent(CGanttLink cLink)
        {
            // Raised by OnDoubleClick only when no bar is selected but a link is.
            if (UEventLinkDoubleClicked == null)
            {
                return;
            }
            UEventLinkDoubleClicked(this, cLink);
        }

        #endregion Methods

        #region Event Methods

        /// <summary>
        /// Raises the "Paint" event
        /// </summary>
        /// <param name="pe">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Nothing is drawn while updates are suspended. Otherwise layers go from back to
            // front: zones, grid lines, bars, links over bars, criteria and indicator lines, the
            // rubber band, and the border last.
            base.OnPaint(pe);
            if (!m_bUpdateView)
            {
                return;
            }

            /*
             draw color overlay
            */
            DrawTimeZoneS(pe.Graphics);

            /*
             draw grid line  
            */
            DrawGridLine(pe.Graphics);

            /*
             draw the Addresses (bar, link)
            */
            DrawBarS(pe.Graphics);
            DrawLinkS(pe.Graphics);

            /*
             draw time indicator
            */
            DrawTimeCriteria(pe.Graphics);
            DrawTimeIndicatorS(pe.Graphics);

            /*
             draw rubber(zoom veridcal line)
            */
            DrawRubber(pe.Graphics);

            /*
             draw layout(border)
            */
            DrawLayout(pe.Graphics);
        }

        /// <summary>
        /// Raises the "DoubleClick" event
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            // A double click selects what is under the pointer and, when that is a bar, adds time
            // indicators at its start and end.
            HitTestBy(e.Location);
            if (m_cSelectedBar == null)
            {
                return;
            }

            m_ucTimeView.CreateTimeIndicator(m_cSelectedBar.StartTime);
            m_ucTimeView.CreateTimeIndicator(m_cSelectedBar.EndTime);
        }

        /// <summary>
        /// Raises the "MouseDown" event
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // No interaction is possible until both partner views are assigned.
            if (m_ucTreeView == null || m_ucTimeView == null)
            {
                return;
            }

            switch (e.Button)
            {
                case MouseButtons.Left:
                    if (m_bEditable)
                    {
                        // Ctrl with the left button edits structure. On empty row space it starts
                        // a new bar, and on a bar it toggles links leaving from the bar side
                        // nearest the pointer.
                        if (Control.ModifierKeys == Keys.Control)
                        {
                            HitTestBy(e.Location);
                            if (m_cSelectedBar == null)
                            {
                                // If the press was on no row, BeginToCreateBarBy returns null and
                                // the AddBar drag runs with no bar, which UpdateToCreateBarBy
                                // ignores.
                                m_cSelectedBar = BeginToCreateBarBy(m_cSelectedItem, e.Location.X);
                                m_emActionType = EMGanttChartViewActionType.AddBar;
                            }
                            else
                            {
                                EMGanttLinkPointType pointTp = GetPointType(m_cSelectedBar, e.Location);
                                // Links already leaving this bar from the same side are collected.
                                // When any exist, the Ctrl-click removes them from the displayed
                                // set and the model instead of starting a new link.
                                List<CGanttLink> linkList = m_cViewLinkS.Keys.ToList().FindAll(f => (f.BarFrom.Equals(m_cSelectedBar) && f.PointTypeFrom == pointTp));
                                if (linkList.Count > 0)
                                {
                                    foreach (CGanttLink link in linkList)
                                    {
                                        m_cViewLinkS.Remove(link);
                                        m_ucTreeView.LinkS.Remove(link);
                                    }
                                    m_emActionType = EMGanttChartViewActionType.None;
                                }
                                else
                                {
                                    // Otherwise a draft link starts here, and OnMouseMove drags
                                    // its free end.
                                    m_cSelectedLink = BeginToCreateLinkBy(m_cSelectedBar, e.Location);
                                    m_emActionType = EMGanttChartViewActionType.AddLink;
                                }
                            }
                        }
                        else if (m_cSelectedBar != null)
                        {
                            // The resize strips are tested against the bar selected before this
                            // press, ahead of any new hit test, because they lie just outside the
                            // bar where a hit test would find no bar.
                            if (IsBarStartRange(m_cSelectedBar, e.Location))
                            {
                                Cursor = Cursors.SizeWE;
                                m_emActionType = EMGanttChartViewActionType.ResizeBarStart;
                            }
                            else if (IsBarEndRange(m_cSelectedBar, e.Location))
                            {
                                Cursor = Cursors.SizeWE;
                                m_emActionType = EMGanttChartViewActionType.ResizeBarEnd;
                            }
                            else
                            {
                                // Away from the handles, a fresh hit test decides between dragging
                                // the bar under the pointer and panning the time axis.
                                HitTestBy(e.Location);
                                if (m_cSelectedBar != null)
                                {
                                    m_emActionType = EMGanttChartViewActionType.MoveBar;
                                }
                                else
                                {
                                    m_emActionType = EMGanttChartViewActionType.MoveTime;
                                    StartMoveTime();
                                }
                            }
                        }
                        else if (m_cSelectedBar == null)
                        {
                            HitTestBy(e.Location);
                            if (m_cSelectedBar != null)
                            {
                                m_emActionType = EMGanttChartViewActionType.MoveBar;
                            }
                            else
                            {
                                m_emActionType = EMGanttChartViewActionType.MoveTime;
                                StartMoveTime();
                            }
                        }
                    }
                    else  // not editable
                    {
                        // In read-only mode, a press first tries to grab a time indicator, and if
                        // none is hit the drag pans time. The chart hit test still runs afterwards
                        // to update the selection.
                        TimeView.HitTestBy(e.Location);
                        if (TimeView.SelectedIndicator != null)
                        {
                            System.Windows.Forms.Cursor.Current = Cursors.Hand;
                            m_emActionType = EMGanttChartViewActionType.MoveTimeIndicator;
                        }
                        else
                        {
                            System.Windows.Forms.Cursor.Current = Cursors.Arrow;
                            m_emActionType = EMGanttChartViewActionType.MoveTime;
                            StartMoveTime();
                        }
                        HitTestBy(e.Location);
                    }

                   
                    // The row click event fires for every left press with the item under the
                    // pointer, which is null on empty space.
                    if (UEventGanttChartRowClick != null)
                    {
                        UEventGanttChartRowClick(this.m_cSelectedItem);
                    }
                    break;

                case MouseButtons.Right:
                    // A right press starts a rubber-band zoom, which OnMouseUp either completes or
                    // turns into a context menu.
                    m_emActionType = EMGanttChartViewActionType.Zoom;
                    break;
            }
            // The press point becomes the anchor for the drag deltas and for the rubber band, for
            // every button.
            m_pntMousePos = e.Location;
        }

        /// <summary>
        /// Raises the "MouseMove" event
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Each drag action turns the pointer's horizontal travel since the last event into a
            // delta and then moves the anchor, so every step applies only the new movement.
            bool bBarEdited = false;
            switch (m_emActionType)
            {
                case EMGanttChartViewActionType.AddBar:
                    // A move of 30 pixels to the right gives a delta of 30, which is added to the
                    // new bar's end time.
                    float nDelta = e.Location.X - m_pntMousePos.X;
                    m_pntMousePos = e.Location;
                    UpdateToCreateBarBy(m_cSelectedBar, nDelta);
                    bBarEdited = true;
                    break;

                case EMGanttChartViewActionType.AddLink:
                    m_pntMousePos = e.Location;
                    UpdateToCreateLinkBy(m_cSelectedLink, e.Location);
                    bBarEdited = true;
                    break;

                case EMGanttChartViewActionType.MoveBar:
                    nDelta = e.Location.X - m_pntMousePos.X;
                    m_pntMousePos = e.Location;
                    MoveBarBy(m_cSelectedItem, m_cSelectedBar, nDelta);
                    bBarEdited = true;
                    break;

                case EMGanttChartViewActionType.ResizeBarStart:
                    nDelta = e.Location.X - m_pntMousePos.X;
                    m_pntMousePos = e.Location;
                    ResizeBarOnStartPointBy(m_cSelectedBar, nDelta);
                    bBarEdited = true;
                    break;

                case EMGanttChartViewActionType.ResizeBarEnd:
                    nDelta = e.Location.X - m_pntMousePos.X;
                    m_pntMousePos = e.Location;
                    ResizeBarOnEndPointBy(m_cSelectedBar, nDelta);
                    bBarEdited = true;
                    break;

                case EMGanttChartViewActionType.MoveTime:
                    // Panning reverses the sign, so dragging right by 30 pixels gives -30.
                    nDelta = m_pntMousePos.X - e.Location.X;
                    m_pntMousePos = e.Location;
                    
                    // In any mode other than N, the time view also receives the action and mode;
                    // both overloads share the one-pixel threshold.
                    if (m_sMultiChartMode != "N")
                        MoveTimeBy(m_emActionType, m_sMultiChartMode, nDelta);
                    else
                        MoveTimeBy(nDelta);
                    break;

                case EMGanttChartViewActionType.MoveTimeIndicator:
                    nDelta = e.Location.X - m_pntMousePos.X;
                    m_pntMousePos = e.Location;
                    MoveTimeIndicatorBy(nDelta);
                    break;

                case EMGanttChartViewActionType.Zoom:
                    // Zoom only redraws, so DrawRubber tracks the pointer.
                    Invalidate();
                    break;
                default:
                    // With no button down over the selected bar in editable mode, the cursor shows
                    // resize arrows on the start and end strips and the default cursor elsewhere.
                    if (MouseButtons == MouseButtons.None                       // mouse
                        && m_cSelectedBar != null                               // bar on the mouse cursor 
                        && m_bEditable)                                         // chart is editable mode
                    {
                        if (IsBarStartRange(m_cSelectedBar, e.Location))
                        {
                            Cursor = Cursors.SizeWE;
                        }
                        else if (IsBarEndRange(m_cSelectedBar, e.Location))
                        {
                            Cursor = Cursors.SizeWE;
                        }
                        else
                        {
                            Cursor = Cursors.Default;
                        }
                    }
                    break;
            }

            // mouse is located on the bar hover
            if (false == bBarEdited || m_cSelectedBar == null || UEventBarCheckEdited == null)
            {
                // Hover tooltips run unless this move just edited a selected bar while a
                // check-edit handler is attached.
                CGanttBar cHoveredBar = HoverTestBy(e.Location);
                if (cHoveredBar == null)
                {
                    toolTip1.Active = false;
                    return;
                }

                // While panning, the tooltip is hidden.
                if (m_emActionType == EMGanttChartViewActionType.MoveTime)
                {
                    toolTip1.Active = false;

                    return;
                }

                CTag cTagItem = cHoveredBar.Data as CTag;
                if (cTagItem != null)
                {
                    Point pt = e.Location;
                    // The tooltip appears 18 pixels below the pointer and is shown again only when
                    // that point changes, so repeated moves to the same spot do not re-show it.
                    pt.Y = pt.Y + 18;
                    if (prevLoaction.X != pt.X || prevLoaction.Y != pt.Y)
                    {
                        TimeSpan tsTerm = cHoveredBar.EndTime.Subtract(cHoveredBar.StartTime);
                        // For address M100, comment Run, value 1 and a 250 ms bar, the text is
                        // '[M100] Run' followed on a new line by 'V: 1 T: 250 (ms)'.
                        string strMessage = '[' + cTagItem.Address + "] " + cTagItem.Comment + "\r\nV: " + cHoveredBar.Value + " T: " + tsTerm.TotalMilliseconds.ToString() + " (ms)";
                        this.toolTip1.Show(strMessage, this, pt);
                        toolTip1.Active = true;
                        prevLoaction = pt;
                    }
                }
            }

            // Edits report the selected item after every drag step, not only at release.
            if (bBarEdited && m_cSelectedBar != null && UEventBarCheckEdited != null)
            {
                UEventBarCheckEdited(m_cSelectedItem);
            }
        }

        /// <summary>
        /// when mouse is up
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            switch (m_emActionType)
            {
                case EMGanttChartViewActionType.AddBar:
                    EndToCreateBarBy(m_cSelectedItem);
                    GenerateBarCreatedEvent(m_cSelectedBar);
                    break;

                case EMGanttChartViewActionType.AddLink:
                    EndToCreateLinkBy(m_cSelectedLink, e.Location);
                    // The created event fires only if the link survived EndToCreateLinkBy, that
                    // is, if it was dropped on a bar.
                    if (m_cSelectedLink != null && m_cViewLinkS.ContainsKey(m_cSelectedLink))
                    {
                        GenerateLinkCreatedEvent(m_cSelectedLink);
                    }
                    break;

                case EMGanttChartViewActionType.MoveBar:
                    ReArrangeBarBy(m_cSelectedItem);
                    GenerateBarMovedEvent(m_cSelectedBar);
                    break;

                case EMGanttChartViewActionType.ResizeBarStart:
                case EMGanttChartViewActionType.ResizeBarEnd:
                    ReArrangeBarBy(m_cSelectedItem);
                    GenerateBarResizedEvent(m_cSelectedBar);
                    break;

                case EMGanttChartViewActionType.Zoom:
                    // A right drag wider than 10 pixels zooms to the band, and a shorter one
                    // counts as a click that shows the context menu.
                    if (System.Math.Abs(m_pntMousePos.X - e.Location.X) > 10)
                    {
                        // The end point is kept at least 1 pixel from the left, and between 5
                        // pixels from the top and 20 from the bottom. A release at (-5, 900) in a
                        // 600-pixel-high control becomes (1, 580).
                        ZoomBy(m_pntMousePos, new Point(Math.Max(1, e.Location.X), System.Math.Max(5, System.Math.Min(e.Location.Y, this.Height - 20))));

                        if (ContextMenuStrip != null)
                        {
                            ContextMenuStrip.Visible = false;
                        }
                    }
                    else
                    {
                        if (ContextMenuStrip != null)
                        {
                            ContextMenuStrip.Visible = true;
                        }
                    }

                    break;

                case EMGanttChartViewActionType.MoveTime:
                    EndMoveTime();
                    break;
            }
            // Every release ends the current action and restores the default cursor, whatever the
            // button.
            m_emActionType = EMGanttChartViewActionType.None;
            Cursor = Cursors.Default;

            // Click events fire only for the left button, after any drag has been finished.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (null != m_cSelectedBar)
                GenerateBarClickedEvent(m_cSelectedBar);
            if (null != m_cSelectedLink)
                GenerateLinkClickedEvent(m_cSelectedLink);
        }

        /// <summary>
        /// On mouse hover
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
        }

        /// <summary>
        /// On mouse leave
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the control hides the hover tooltip.
            this.toolTip1.Active = false;
        }

        /// <summary>
        /// Raises the "MouseWheel" event
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (m_ucTreeView == null)
            {
                return;
            }

            // Shift changes row height, Control changes the time scale, both together change both,
            // and no modifier scrolls rows. In mode I, the zoom cases only raise events and leave
            // the zooming to subscribers.
            switch (Control.ModifierKeys)
            {
                case Keys.Shift: // height
                    if (m_sMultiChartMode == "P")
                    {
                        TreeZoomBy(e.Location.Y, e.Delta);
                        if (UEventGanttChartZoom != null)
                        {
                            UEventGanttChartZoom(this, e.Location.Y, e.Delta);
                        }
                    }
                    else if (m_sMultiChartMode == "I")
                    {
                        if (UEventGanttChartZoom_Y != null)
                        {
                            UEventGanttChartZoom_Y(this, e.Location.Y, e.Delta);
                        }
                    }
                    else
                    {
                        TreeZoomBy(e.Location.Y, e.Delta);
                        if (UEventGanttChartZoom != null)
                        {
                            UEventGanttChartZoom(this, e.Location.Y, e.Delta);
                        }
                    }
                    break;

                case Keys.Control: // Width
                    if (m_sMultiChartMode == "P")
                    {
                        // Time zoom with Control is wrapped in the time view's move bracket, as
                        // other time shifts are.
                        m_ucTimeView.StartMoveTime();
                        TimeZoomBy(e.Location.X, e.Delta);
                        m_ucTimeView.EndMoveTime();
                    }
                    else if (m_sMultiChartMode == "I")
                    {
                        if (UEventGanttChartZoom_X != null)
                        {
                            UEventGanttChartZoom_X(this, e.Location.X, e.Delta);
                        }
                    }
                    else
                    {
                        m_ucTimeView.StartMoveTime();
                        TimeZoomBy(e.Location.X, e.Delta);
                        m_ucTimeView.EndMoveTime();
                    }
                    break;

                case (Keys.Shift | Keys.Control):
                    if (m_sMultiChartMode == "P")
                    {
                        TimeZoomBy(e.Location.X, e.Delta);
                        TreeZoomBy(e.Location.Y, e.Delta);
                        if (UEventGanttChartZoom != null)
                        {
                            UEventGanttChartZoom(this, e.Location.Y, e.Delta);
                        }
                    }
                    else if (m_sMultiChartMode == "I")
                    {
                        if (UEventGanttChartZoom_XY != null)
                        {
                            UEventGanttChartZoom_XY(this, e.Location.X, e.Location.Y, e.Delta);
                        }
                    }
                    else
                    {
                        TimeZoomBy(e.Location.X, e.Delta);
                        TreeZoomBy(e.Location.Y, e.Delta);
                        if (UEventGanttChartZoom != null)
                        {
                            UEventGanttChartZoom(this, e.Location.Y, e.Delta);
                        }
                    }                        
                    break;

                default:
                    // A wheel turn moves the first visible row by one: up for a positive delta,
                    // down for a negative one.
                    if (e.Delta > 0)
                    {
                        int value = m_ucTreeView.FirstVisibleRowIndex - 1;
                        if (value >= 0)
                        {
                            m_ucTreeView.FirstVisibleRowIndex = value;
                        }
                    }
                    else if (e.Delta < 0)
                    {
                        int value = m_ucTreeView.FirstVisibleRowIndex + 1;
                        // The first row cannot go past TotalVisibleRowCount -
                        // VisibleRowCountOnPage + 1, so with 50 rows and 20 per page it stops at
                        // 31.
                        if (value <= m_ucTreeView.TotalVisibleRowCount - m_ucTreeView.VisibleRowCountOnPage + 1)
                        {
                            m_ucTreeView.FirstVisibleRowIndex = value;
                        }
                    }
                    break;
            }
        }

        protected void OnMouseWheelEvent(MouseEventArgs e)
        {
            OnMouseWheel(e);

            if (m_ucTreeView == null)
            {
                return;
            }

            switch (Control.ModifierKeys)
            {
                case Keys.Shift: // height
                    if (m_sMultiChartMode == "P")
                    {
                        TreeZoomBy(e.Location.Y, e.Delta);
                        if (UEventGanttChartZoom != null)
                        {
                            UEventGanttChartZoom(this, e.Location.Y, e.Delta);
                        }
                    }
                    else if (m_sMultiChartMode == "I")
                    {
                        if (UEventGanttChartZoom_Y != null)
                        {
                            UEventGanttChartZoom_Y(this, e.Location.Y, e.Delta);
                        }
                    }
                    break;

                case Keys.Control: // Width
                    if (m_sMultiChartMode == "P")
                    {
                        m_ucTimeView.StartMoveTime();
                        TimeZoomBy(e.Location.X, e.Delta);
                        m_ucTimeView.EndMoveTime();
                    }
                    else if (m_sMultiChartMode == "I")
                    {
                        if (UEventGanttChartZoom_X != null)
                        {
                            UEventGanttChartZoom_X(this, e.Location.X, e.Delta);
                        }
                    }
                    else
                    {
                        m_ucTimeView.StartMoveTime();
                        TimeZoomBy(e.Location.X, e.Delta);
                        m_ucTimeView.EndMoveTime();
                    }
                    break;

                case (Keys.Shift | Keys.Control):
                    if (m_sMultiChartMode == "P")
                    {
                        TimeZoomBy(e.Location.X, e.Delta);
                        TreeZoomBy(e.Location.Y, e.Delta);
                        if (UEventGanttChartZoom != null)
                        {
                            UEventGanttChartZoom(this, e.Location.Y, e.Delta);
                        }
                    }
                    else if (m_sMultiChartMode == "I")
                    {
                        if (UEventGanttChartZoom_XY != null)
                        {
                            UEventGanttChartZoom_XY(this, e.Location.X, e.Location.Y, e.Delta);
                        }
                    }
                    break;

                default:
                    if (e.Delta > 0)
                    {
                        int value = m_ucTreeView.FirstVisibleRowIndex - 1;
                        if (value >= 0)
                        {
                            m_ucTreeView.FirstVisibleRowIndex = value;
                        }
                    }
                    else if (e.Delta < 0)
                    {
                        int value = m_ucTreeView.FirstVisibleRowIndex + 1;
                        if (value <= m_ucTreeView.TotalVisibleRowCount - m_ucTreeView.VisibleRowCountOnPage + 1)
                        {
                            m_ucTreeView.FirstVisibleRowIndex = value;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Raises the "DoubleClick" event
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            if (m_cSelectedBar != null)
            {
                GenerateBarDoubleClickedEvent(m_cSelectedBar);
            }
            else if (m_cSelectedLink != null)
            {
                GenerateLinkDoubleClickedEvent(m_cSelectedLink);
            }
        }

        /// <summary>
        /// 사용자의 키보드 키 값을 수용함.
        /// </summary>
        /// <param name="keyData">key value</param>
        /// <returns>True한 경우만 Key Event</returns>
        /// <comment>
        /// 방향키 Key의 경우, KeyDown의 기본 제공되지 않으므로, KeyDown Event를 수행하기 위해선,
        /// IsInputKey를 오버라이드 해야함.
        /// </comment>
        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys with or without Shift are claimed here, while Ctrl with an arrow still
            // goes to the base class.
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Shift | Keys.Up:
                case Keys.Shift | Keys.Down:
                case Keys.Shift | Keys.Left:
                case Keys.Shift | Keys.Right:
                    return true;
            }

            // Call the base class
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Raises the "KeyDown" event
        /// </summary>
        /// <param name="e">KeyEventArgs</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Delete removes the selected bar when there is one, otherwise the selected link.
            // Read-only charts ignore it.
            if (e.KeyCode == Keys.Delete && m_bEditable)
            {
                if ((m_cSelectedItem != null) && (m_cSelectedBar != null))
                {
                    DeleteBarBy(m_cSelectedItem, m_cSelectedBar);
                    // The removed bar is reported before the selection is cleared, and the
                    // check-edit event then reports its item.
                    GenerateBarRemovedEvent(m_cSelectedBar);

                    if (this.UEventBarCheckEdited != null)
                    {
                        this.UEventBarCheckEdited(m_cSelectedItem);
                    }
                    
                    m_cSelectedBar = null;
                }
                else if (m_cSelectedLink != null)
                {
                    DeleteLinkBy(m_cSelectedLink);
                    GenerateLinkRemovedEvent(m_cSelectedLink);
                    m_cSelectedLink = null;
                }
            }
            else if (e.KeyCode == Keys.ControlKey)
            {
                // Control is tracked here so KeyUp can recognise Ctrl+A.
                m_bPressControlKey = true;
            }
            else if (e.KeyCode == Keys.ShiftKey)
            {
                m_bPressShiftKey = true;
            }

            if (UEventGanttChartMoveOnKey != null)
            {
                // Left and Right arrows raise the move event, with true for Left and false for
                // Right. The key is reported even in read-only mode.
                if (e.KeyCode == Keys.Left)
                    UEventGanttChartMoveOnKey(this, true);
                else if (e.KeyCode == Keys.Right)
                    UEventGanttChartMoveOnKey(this, false);
            }
        }

        /// <summary>
        /// Raises the "KeyUp" event
        /// </summary>
        /// <param name="e">KeyEventArgs</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            if (e.KeyCode == Keys.ControlKey)
            {
                m_bPressControlKey = false;
            }
            else if (e.KeyCode == Keys.ShiftKey)
            {
                m_bPressShiftKey = false;
            }
            else if (e.KeyCode == Keys.A)
            {
                // Releasing A selects every tree node only while Control is held.
                if (!m_bPressControlKey)
                {
                    return;
                }
                m_ucTreeView.Tree.SelectAll();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape clears the tree selection and the IsCutting flag of every tag node,
                // inside the tree's BeginUpdate and EndUpdate pair.
                this.m_ucTreeView.BeginUpdate();

                // Gantt Chart 의 TreeView 선택 취소.
                this.m_ucTreeView.Tree.ClearSelection();

                // Address가 선택되어있다면 선택을 취소한 후 다시 그림.
                List<DevExpress.XtraTreeList.Nodes.TreeListNode> treeNodeList = this.m_ucTreeView.Tree.GetNodeList();
                if (treeNodeList != null)
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode treeNode in treeNodeList)
                    {
                        CGanttItem cItem = treeNode.Tag as CGanttItem;
                        if (cItem == null)
                            continue;
                        if (cItem.Data == null)
                            continue;
                        // Only nodes whose tag is a CGanttItem carrying a CTag are touched.
                        if (cItem.Data.GetType() == typeof(CTag))
                        {
                            ((CTag)cItem.Data).IsCutting = false;
                        }
                    }
                }
                this.m_ucTreeView.EndUpdate();
            }
        }

        protected void m_ucTimeView_UEventViewRefreshed(object sender)
        {
            // A time-view refresh leaves the rows alone, so cached bar ranges are only adjusted,
            // then link paths are rebuilt for the new scale.
            UpdateViewItemInfoS();
            UpdateViewLinkS();
            RefreshView();
        }

        protected void m_ucTreeView_UEventViewRefreshed(object sender)
        {
            // A tree refresh can change which rows are shown, so the item cache is rebuilt before
            // the links, which are filtered against it.
            UpdateViewItemS();
            UpdateViewLinkS();
            RefreshView();
        }

        /// <summary>
        /// Releases the resource
        /// </summary>
        /// <param name="disposing">bool</param>
        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so disposing it also releases the tool tip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Event Methods

        #region Component Designer generated code

        /// <summary>
        /// Created inside components by InitializeComponent. OnMouseMove shows bar details in it,
        /// and OnMouseLeave hides it.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            // 
            // UCGanttChartView
            // 
            this.BackColor = System.Drawing.Color.White;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}
