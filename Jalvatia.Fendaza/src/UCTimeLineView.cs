/*
 * Draws a horizontal time ruler and converts between screen x and time at a scale of
 * m_nVisibleUnitWidth pixels per second, with m_dtFirstVisible at x = 0. Range, zoom and drag
 * changes all end in RefreshView. RefreshView recomputes m_dtLastVisible from the control width,
 * repaints, and the change events for listeners are raised alongside it. The view also keeps three
 * sets of up to two dashed indicator lines, told apart by color, and one criteria line. A left
 * press hit-tests these lines, and the drag that follows either moves the picked line or scrolls
 * the visible time. BeginUpdate and EndUpdate bracket a batch of changes so the window end is
 * recomputed and painted once, at EndUpdate.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Every drawing and hit-testing step converts through CalcPosX and CalcTime, so all of them
    /// depend on m_dtFirstVisible and m_nVisibleUnitWidth being current. The update flag
    /// m_bUpdateView and the label font m_fntFont used here come from UCCanvas.
    /// </summary>
    public class UCTimeLineView : UCCanvas, ITimeLineView, ICanvas
    {
        /// <summary>
        /// Bounds of the scrollable range, with DateTime.MinValue meaning unset. SetTimeRangeFrom
        /// and SetTimeRangeTo keep From no later than To by pushing the other end one hour away.
        /// </summary>
        protected DateTime m_dtRangeFrom = DateTime.MinValue;
        protected DateTime m_dtRangeTo = DateTime.MinValue;
        /// <summary>
        /// m_dtFirstVisible is the time at x = 0 and is clamped to the range by
        /// SetFirstVisibleTime. m_dtLastVisible is derived, and only RefreshView updates it.
        /// </summary>
        protected DateTime m_dtFirstVisible = DateTime.MinValue;
        protected DateTime m_dtLastVisible = DateTime.MinValue;
        protected CTimeZoneS m_cTimeZoneS = new CTimeZoneS();
        /// <summary>
        /// The line picked by the last left-button hit test, or null. OnMouseMove drags it while
        /// the action type is MoveTimeIndicator.
        /// </summary>
        protected CTimeIndicator m_cSelectedIndicator = null;
        /// <summary>
        /// The single criteria line. It stays null until the first CreateTimeCriteria call, and
        /// each later call replaces it with a new object.
        /// </summary>
        private CTimeIndicator m_cTimeCriteria = null;
        /// <summary>
        /// Drag mode, set on mouse down and reset to None on mouse up. OnMouseMove uses it to
        /// choose between scrolling and moving an indicator.
        /// </summary>
        protected EMTimeLineViewActionType m_emActionType = EMTimeLineViewActionType.None;
        /// <summary>
        /// Last mouse position seen during a drag. Each move event takes its delta from here and
        /// then overwrites it.
        /// </summary>
        protected PointF m_pntMousePos = PointF.Empty;
        /// <summary>
        /// Pixels per second actually drawn, normally m_nUnitWidth times m_nZoomFactor (e.g. 20 × 4
        /// = 80). ZoomRatio sets it directly without touching the factor.
        /// </summary>
        protected float m_nVisibleUnitWidth = 20.0f;
        /// <summary>
        /// Base pixels per second at zoom factor 1.
        /// </summary>
        protected float m_nUnitWidth = 20.0f;
        /// <summary>
        /// Zoom multiplier, doubled by ZoomIn and halved by ZoomOut, and capped at 128 on the way
        /// up.
        /// </summary>
        protected float m_nZoomFactor = 1.0f;

        /// <summary>
        /// These are only stored by the MoveTime overload that takes them and read back through the
        /// two properties below. Nothing else in this class acts on them.
        /// </summary>
        protected EMGanttChartViewActionType m_emChartActionType = EMGanttChartViewActionType.None;
        protected string m_sMultiChartMode = "N";
        

        public EMGanttChartViewActionType EMGanttChartActionType
        {
            get { return m_emChartActionType; }
        }

        public String CurrentMulitMode
        {
            get { return m_sMultiChartMode; }
        }
        // 타입 지시선 보이기 여부
        public bool visibleTimeCriteria = true;

        // 타입 지시선 보이기 여부
        public bool[,] VisibleTimeIndicator = { { true, true }, { true, true }, { true, true } };

        /// <summary>
        /// Setting goes through SetTimeRangeFrom, which may also move RangeTo and the first visible
        /// time, and raises the range and first-visible events.
        /// </summary>
        public DateTime RangeFrom
        {
            set { SetTimeRangeFrom(value); }
            get { return m_dtRangeFrom; }
        }

        public DateTime RangeTo
        {
            set { SetTimeRangeTo(value); }
            get { return m_dtRangeTo; }
        }

        /// <summary>
        /// Setting clamps the value to the range and raises the first-visible and moving events.
        /// Setting the current value again is ignored.
        /// </summary>
        public DateTime FirstVisibleTime
        {
            get { return m_dtFirstVisible; }
            set { SetFirstVisibleTime(value); }
        }

        /// <summary>
        /// Read-only. It equals FirstVisibleTime plus Width / VisibleUnitWidth seconds, as of the
        /// last time RefreshView ran with updates enabled.
        /// </summary>
        public DateTime LastVisibleTime
        {
            get { return m_dtLastVisible; }
        }

        public CTimeZoneS TimeZoneS
        {
            get { return m_cTimeZoneS; }
        }

        public CTimeIndicator TimeCriteria
        {
            get { return m_cTimeCriteria; }
        }

        public CTimeIndicator SelectedIndicator
        {
            get { return m_cSelectedIndicator; }
        }

        /// <summary>
        /// Changing the base width keeps the current zoom factor, so UnitWidth 10 at factor 4 gives
        /// 40 pixels per second. The view is refreshed but no zoom event is raised.
        /// </summary>
        public float UnitWidth
        {
            set 
            { 
                m_nUnitWidth = value;
                m_nVisibleUnitWidth = m_nUnitWidth * m_nZoomFactor;
                RefreshView();
            }
            get { return m_nUnitWidth; }
        }

        public float VisibleUnitWidth
        {
            get { return m_nVisibleUnitWidth; }
        }

        public float ZoomFactor
        {
            get { return m_nZoomFactor; }
        }
        /// <summary>
        /// The three indicator sets, each kept at two entries at most by CreateTimeIndicator. An
        /// indicator's color (DodgerBlue, Green or Orange) is what MoveTimeIndicator uses to tell
        /// which set it belongs to.
        /// </summary>
        protected CTimeIndicatorS m_cTimeIndicatorS1 = new CTimeIndicatorS();
        protected CTimeIndicatorS m_cTimeIndicatorS2 = new CTimeIndicatorS();
        protected CTimeIndicatorS m_cTimeIndicatorS3 = new CTimeIndicatorS();

        public CTimeIndicatorS TimeIndicatorS1
        {
            get { return m_cTimeIndicatorS1; }
        }

        public CTimeIndicatorS TimeIndicatorS2
        {
            get { return m_cTimeIndicatorS2; }
        }

        public CTimeIndicatorS TimeIndicatorS3
        {
            get { return m_cTimeIndicatorS3; }
        }

        /// <summary>
        /// In the methods that read it, 0 picks set 1, 1 picks set 2, and any other value,
        /// negatives included, picks set 3. The setter does not validate.
        /// </summary>
        private int m_iTimeIndicatorSetIndex = 0; 

        public int TimeIndicatorSetIndex
        {
            get { return m_iTimeIndicatorSetIndex; }
            set { m_iTimeIndicatorSetIndex = value; }
        }
        #region - RefreshView -
        /// <summary>
        /// Does nothing while updates are suspended, so m_dtLastVisible can be stale between
        /// BeginUpdate and EndUpdate. Example: a control 600 wide at 20 pixels per second shows 30
        /// seconds, so a view starting at 10:00:00 ends at 10:00:30. Invalidate only queues a
        /// repaint, while the refresh event is raised at once.
        /// </summary>
        public void RefreshView()
        {
            if ( m_bUpdateView == false )
                return;

            // Width is an int and m_nVisibleUnitWidth a float, so the division is done in float
            // and fractional seconds are kept, e.g. 610 / 20 = 30.5 seconds.
            m_dtLastVisible = m_dtFirstVisible.AddSeconds(this.Width / m_nVisibleUnitWidth);
            this.Invalidate();

            // Listeners are told only after the window end has been recomputed, so they read the
            // new LastVisibleTime.
            GenerateViewRefreshEvent();
        }

        /// <summary>
        /// Suspends recomputation and painting. Property setters and move methods still change
        /// state and raise their events meanwhile.
        /// </summary>
        public void BeginUpdate()
        {
            m_bUpdateView = false;
        }

        /// <summary>
        /// Re-enables updates and applies everything changed since BeginUpdate in a single refresh.
        /// </summary>
        public void EndUpdate()
        {
            m_bUpdateView = true;
            RefreshView();
        }
        #endregion

        #region - 줌 관련 (ZoomIn, ZoomOut, Zoom, ResetZoom) -
        /// <summary>
        /// Doubles the factor up to 128: from 64 it goes to 128, and at 128 or above the call
        /// returns at once without an event. The zoom event is raised before the refresh, so
        /// handlers see the new VisibleUnitWidth but the old LastVisibleTime.
        /// </summary>
        public void ZoomIn()
        {
            if ( m_nZoomFactor >= 128.0 ) return;

            m_nZoomFactor = m_nZoomFactor * 2;

            // This cap only bites when the factor is not a power of two. For example, 100 set by
            // Zoom(100) would double to 200 and be cut back to 128.
            if ( m_nZoomFactor >= 128.0 ) m_nZoomFactor = 128;

            m_nVisibleUnitWidth = m_nUnitWidth * m_nZoomFactor;

            GenerateZoomInEvent();
      
            RefreshView();
        }

        /// <summary>
        /// The floor applies to the drawn pixels per second, not to the factor. With UnitWidth 20
        /// the steps go 20, 10, 5, 2.5 and then stop, because 2.5 is not above 3. Any width above 3
        /// can still be halved, so repeated calls end above 1.5 and at most 3.
        /// </summary>
        public void ZoomOut()
        {
            if ( m_nVisibleUnitWidth <= 3.0 ) return;

            m_nZoomFactor = m_nZoomFactor / 2;
            m_nVisibleUnitWidth = m_nUnitWidth * m_nZoomFactor;

            GenerateZoomOutEvent();

            RefreshView();
        }

        /// <summary>
        /// width is a span in pixels at the current scale, and the scale is changed so that this
        /// span fills the control. Example: a control 800 wide at 20 px/s with width 400 covers 20
        /// seconds, so the new scale is 800 / 20 = 40 px/s, accepted because 40 &lt; 400.
        /// m_nZoomFactor is not changed, so a later ZoomIn or ZoomOut recomputes from the old
        /// factor. Both paths return false.
        /// </summary>
        public bool ZoomRatio(float width)
        {
            if(width > 0 && this.Width / (width / m_nVisibleUnitWidth) < this.Width / 2)
            {
                m_nVisibleUnitWidth = this.Width / ( width / m_nVisibleUnitWidth);
                RefreshView();
                return false;
            }
            return false;
        }

        /// <summary>
        /// Sets the factor outright, with no upper cap. Factors that would give 1 pixel per second
        /// or less are ignored; with UnitWidth 20, that is any factor at or below 0.05. The zoom-in
        /// event is raised whether the new factor is larger or smaller.
        /// </summary>
        public void Zoom(float zoomFactor)
        {
            if ( m_nUnitWidth * zoomFactor <= 1.0 ) return;
            m_nZoomFactor = zoomFactor;
            m_nVisibleUnitWidth = m_nUnitWidth * m_nZoomFactor;

            GenerateZoomInEvent();

            RefreshView();
        }

        /// <summary>
        /// Returns to factor 1 without raising any zoom event.
        /// </summary>
        public void ResetZoom()
        {
            m_nZoomFactor = 1.0f;
            m_nVisibleUnitWidth = m_nUnitWidth * m_nZoomFactor;

            RefreshView();
        }
        #endregion

        #region - 선택 구간 (GetSelectedTimeGap) -
        /// <summary>
        /// Reads only set 1, whatever TimeIndicatorSetIndex is. The two times come back in list
        /// order, not sorted: once CreateTimeIndicator has dropped the oldest entry, index 0 can
        /// lie later in time than index 1. With fewer than two lines, both outputs are
        /// DateTime.MinValue and the result is false.
        /// </summary>
        public bool GetSelectedTimeGap(out DateTime dtStart, out DateTime dtEnd)
        {
            bool bRet = false;

            if ( m_cTimeIndicatorS1.Count < 2 )
            {
                dtStart = DateTime.MinValue;
                dtEnd = DateTime.MinValue;
            }
            else
            {
                dtStart = m_cTimeIndicatorS1[0].Time;
                dtEnd = m_cTimeIndicatorS1[1].Time;
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Index 0 reads set 1, 1 reads set 2 and anything else reads set 3, matching
        /// CreateTimeIndicator. The outputs follow the same unsorted, two-or-nothing rule as the
        /// overload above.
        /// </summary>
        public bool GetSelectedTimeGap(out DateTime dtStart, out DateTime dtEnd, int iTimeIndicatorSetIdx)
        {
            bool bRet = false;
            CTimeIndicatorS cIndicatorS = null;

            switch (iTimeIndicatorSetIdx)
            {
                case 0:
                    cIndicatorS = m_cTimeIndicatorS1;
                    break;
                case 1:
                    cIndicatorS = m_cTimeIndicatorS2;
                    break;
                default:
                    cIndicatorS = m_cTimeIndicatorS3;
                    break;
            }

            if ( cIndicatorS == null )
            {
                dtStart = DateTime.MinValue;
                dtEnd = DateTime.MinValue;
                return bRet;
            }

            if ( cIndicatorS.Count < 2 )
            {
                dtStart = DateTime.MinValue;
                dtEnd = DateTime.MinValue;
            }
            else
            {
                dtStart = cIndicatorS[0].Time;
                dtEnd = cIndicatorS[1].Time;
                bRet = true;
            }

            return bRet;
        }
        #endregion

        #region - 타임라인 세팅 (SetFirstVisibleTime, SetTimeRangeFrom, SetTimeRangeTo, SetTimeRange) -
        /// <summary>
        /// Only the start is clamped, so the visible window can extend past RangeTo. Example: with
        /// a range of 09:00 to 12:00, asking for 08:59:50 yields 09:00. If clamping brings the
        /// value back to where it was, the refresh and both events still happen, with a zero span.
        /// </summary>
        protected void SetFirstVisibleTime(System.DateTime dtTime)
        {
            if ( m_dtFirstVisible == dtTime ) return;

            // The old value is kept so the moving event reports the shift actually applied after
            // clamping, not the one requested.
            DateTime dtOld = m_dtFirstVisible;

            m_dtFirstVisible = dtTime;

            // These comparisons rely on RangeFrom not being after RangeTo, which the two range
            // setters maintain. While both bounds are MinValue, every request collapses to
            // MinValue.
            if ( m_dtRangeFrom > m_dtFirstVisible )
                m_dtFirstVisible = m_dtRangeFrom;

            if ( m_dtFirstVisible > m_dtRangeTo )
                m_dtFirstVisible = m_dtRangeTo;

            RefreshView();

            GenerateFirstVisibleTimeChangeEvent();

            // A positive span means later times moved into view.
            GenerateTimeMovingEvent(m_dtFirstVisible.Subtract(dtOld));
        }

        /// <summary>
        /// If the new start passes the current end, the end moves to one hour after it. With
        /// RangeTo still MinValue, setting 09:00 makes the range 09:00 to 10:00. The first visible
        /// time is only initialised from MinValue here; it is not re-clamped when it already lies
        /// outside the new range.
        /// </summary>
        protected void SetTimeRangeFrom(DateTime dtTime)
        {
            m_dtRangeFrom = dtTime;

            if ( m_dtRangeFrom > m_dtRangeTo )
                m_dtRangeTo = m_dtRangeFrom.AddHours(1);

            if ( m_dtRangeFrom != DateTime.MinValue && m_dtFirstVisible == DateTime.MinValue )
                m_dtFirstVisible = m_dtRangeFrom;

            RefreshView();

            GenerateTimeRangeChangeEvent();
            GenerateFirstVisibleTimeChangeEvent();
        }

        /// <summary>
        /// Mirror of SetTimeRangeFrom: an end before the current start pulls the start to one hour
        /// before it. For example, setting the end to 08:00 while the start is 09:00 makes the
        /// range 07:00 to 08:00.
        /// </summary>
        protected void SetTimeRangeTo(DateTime dtTime)
        {
            m_dtRangeTo = dtTime;

            if ( m_dtRangeFrom > m_dtRangeTo )
                m_dtRangeFrom = m_dtRangeTo.AddHours(-1);

            if ( m_dtRangeFrom != DateTime.MinValue && m_dtFirstVisible == DateTime.MinValue )
                m_dtFirstVisible = m_dtRangeFrom;

            RefreshView();

            GenerateTimeRangeChangeEvent();
            GenerateFirstVisibleTimeChangeEvent();
        }

        /// <summary>
        /// Sets the start first, then the end, so the setters' one-hour adjustments apply in
        /// between and every event fires twice. A reversed pair such as 14:00 and 13:00, over an
        /// old end of 12:00, ends as 12:00 to 13:00.
        /// </summary>
        public void SetTimeRange(DateTime dtStart, DateTime dtEnd)
        {
            RangeFrom = dtStart;
            RangeTo = dtEnd;
        }
        #endregion

        #region - 휠 드래그로 타임 및 지시선 이동제어 (MoveTimeBy, MoveTimeIndicatorBy) -
        /// <summary>
        /// StartMoveTime and EndMoveTime only raise events. The mouse handlers call them around a
        /// scroll drag so listeners can tell a drag apart from single moves.
        /// </summary>
        public void StartMoveTime()
        {
            GenerateTimeMoveStartEvent();
        }

        public void EndMoveTime()
        {
            GenerateTimeMoveEndEvent();
        }

        /// <summary>
        /// Deltas smaller than 1 pixel are dropped. Mouse deltas here are whole pixels, so only
        /// zero is filtered out.
        /// </summary>
        protected void MoveTimeBy(float nDelta)
        {
            if ( Math.Abs(nDelta) < 1.0 ) return;
            
            MoveTime(nDelta);            
        }

        /// <summary>
        /// The chart action type and mode are stored before the size check, so they change even
        /// when the delta is too small to scroll.
        /// </summary>
        public void MoveTime(EMGanttChartViewActionType nChartActionType, String nMulitMode, float nDelta)
        {
            m_emChartActionType = nChartActionType;
            m_sMultiChartMode = nMulitMode;
            
            if ( Math.Abs(nDelta) < 1.0 ) return;
            MoveTime(CalcTimeSpan(nDelta));
        }
         /// <summary>
         /// Converts pixels to time at the current scale, so 40 pixels at 20 px/s scrolls 2
         /// seconds. Positive values move the view later.
         /// </summary>
         public void MoveTime(float nDelta)
         {
             if ( Math.Abs(nDelta) < 1.0 ) return;
             MoveTime(CalcTimeSpan(nDelta));
         }
        /// <summary>
        /// Zero spans are ignored. The catch swallows any exception, and it is not passed on. That
        /// includes the ArgumentOutOfRangeException DateTime.Add throws when the sum leaves the
        /// DateTime range, and failures inside SetFirstVisibleTime or its handlers.
        /// </summary>
        public void MoveTime(TimeSpan tsSpan)
        {      
            if ( Math.Abs(tsSpan.Ticks) < 1.0 ) return;

            try
            {
                SetFirstVisibleTime(m_dtFirstVisible.Add(tsSpan));
            }
            catch (Exception ex)
            {
                ex.Data.Clear();
            }
        }

        /// <summary>
        /// Mouse-drag path for indicators, with the same zero filter as MoveTimeBy.
        /// </summary>
        protected void MoveTimeIndicatorBy(CTimeIndicator cIndicator, float nDelta)
        {
            if ( Math.Abs(nDelta) < 1.0 ) return;
            MoveTimeIndicator(cIndicator, nDelta);

        }
        #endregion

        /// <summary>
        /// The result depends on where the cursor is at the moment of the call, converted to client
        /// coordinates, even if it lies outside the control.
        /// </summary>
        public void CreateTimeCriteria()
        {
            CreateTimeCriteria(PointToClient(Control.MousePosition).X);
        }

        /// <summary>
        /// Times before RangeFrom are raised to RangeFrom; later times are not limited by RangeTo.
        /// A new CTimeIndicator replaces the old criteria object, so references to the previous one
        /// no longer match m_cTimeCriteria in hit tests or in MoveTimeIndicator.
        /// </summary>
        public void CreateTimeCriteria(float nPosition)
        {
            DateTime dtTime = this.CalcTime(nPosition);
            if ( dtTime < m_dtRangeFrom ) dtTime = m_dtRangeFrom;

            m_cTimeCriteria = new CTimeIndicator();
            m_cTimeCriteria.Time = dtTime;

            GenerateTimeCriteriaChangeEvent(m_cTimeCriteria);
        }

        /// <summary>
        /// Same clamping and replacement as the position overload, for a time given directly.
        /// </summary>
        public void CreateTimeCriteria(DateTime dtTime)
        {
            if (dtTime < m_dtRangeFrom) dtTime = m_dtRangeFrom;

            m_cTimeCriteria = new CTimeIndicator();
            m_cTimeCriteria.Time = dtTime;

            GenerateTimeCriteriaChangeEvent(m_cTimeCriteria);
        }
      
        /// <summary>
        /// Adds a line at the cursor's client x to the set chosen by TimeIndicatorSetIndex.
        /// </summary>
        public void CreateTimeIndicator()
        {
            CreateTimeIndicator(PointToClient(Control.MousePosition).X);
        }

        // 선택구간 지시자 삭제
        public void DeleteTimeIndicator()
        {
            m_cTimeIndicatorS1.Clear();
            m_cTimeIndicatorS2.Clear();
            m_cTimeIndicatorS3.Clear();
        }

        /// <summary>
        /// Each set keeps its two most recent lines. When a set already has two, the one at index 0
        /// is removed before the new one is appended, and the method returns 1; otherwise it
        /// returns 0. Example: placing 10:00, 10:05 and then 10:02 leaves the set as 10:05, 10:02.
        /// The change event is raised every time.
        /// </summary>
        public int CreateTimeIndicator(float nPosition)
        {
            int iRet = 0;
            DateTime dtTime = CalcTime(nPosition);
            if ( dtTime < m_dtRangeFrom ) dtTime = m_dtRangeFrom;

            if ( m_iTimeIndicatorSetIndex == 0 )
            {
                if ( m_cTimeIndicatorS1.Count == 2 )
                {
                    m_cTimeIndicatorS1.RemoveAt(0);
                    iRet = 1;
                }
            }
            else if (m_iTimeIndicatorSetIndex == 1)
            {
                if (m_cTimeIndicatorS2.Count == 2)
                {
                    m_cTimeIndicatorS2.RemoveAt(0);
                    iRet = 1;
                }
            }
            else
            {
                if (m_cTimeIndicatorS3.Count == 2)
                {
                    m_cTimeIndicatorS3.RemoveAt(0);
                    iRet = 1;
                }
            }

            // The color both draws the line and tags its set. MoveTimeIndicator and
            // MoveTimeIndicatorS route events by comparing against these three colors, so the
            // colors must stay distinct and in step with those methods.
            CTimeIndicator cIndicator = new CTimeIndicator();
            cIndicator.EnableDash = true;
            cIndicator.Time = dtTime;

            CTimeIndicatorS cIndicatorS = null;
            if (m_iTimeIndicatorSetIndex == 0)
            {
                cIndicator.Color = Color.DodgerBlue;
                m_cTimeIndicatorS1.Add(cIndicator);
                cIndicatorS = m_cTimeIndicatorS1;
            }
            else if (m_iTimeIndicatorSetIndex == 1)
            {
                cIndicator.Color = Color.Green;
                m_cTimeIndicatorS2.Add(cIndicator);
                cIndicatorS = m_cTimeIndicatorS2;
            }
            else
            {
                cIndicator.Color = Color.Orange;
                m_cTimeIndicatorS3.Add(cIndicator);
                cIndicatorS = m_cTimeIndicatorS3;
            }

            GenerateTimeIndicatorChangeEvent(cIndicatorS, m_iTimeIndicatorSetIndex);            
            return iRet;
        }

        /// <summary>
        /// Works like the overload above, but the set comes from iTimeIndicatorIndex instead of
        /// TimeIndicatorSetIndex. The change event is raised only when bBySelectDrag is true;
        /// otherwise listeners are not told about the new line.
        /// </summary>
        public int CreateTimeIndicator(float nPosition, int iTimeIndicatorIndex, bool bBySelectDrag)
        {
            int iRet = 0;
            DateTime dtTime = CalcTime(nPosition);
            if (dtTime < m_dtRangeFrom) dtTime = m_dtRangeFrom;

            switch (iTimeIndicatorIndex)
            {
                case 0:
                    if (m_cTimeIndicatorS1.Count == 2)
                    {
                        m_cTimeIndicatorS1.RemoveAt(0);
                        iRet = 1;
                    }
                    break;
                case 1:
                    if (m_cTimeIndicatorS2.Count == 2)
                    {
                        m_cTimeIndicatorS2.RemoveAt(0);
                        iRet = 1;
                    }
                    break;
                default:
                    if (m_cTimeIndicatorS3.Count == 2)
                    {
                        m_cTimeIndicatorS3.RemoveAt(0);
                        iRet = 1;
                    }
                    break;
            }
            
            CTimeIndicator cIndicator = new CTimeIndicator();
            cIndicator.EnableDash = true;
            cIndicator.Time = dtTime;

            CTimeIndicatorS cIndicatorS = null;
            switch (iTimeIndicatorIndex)
            {
                case 0:
                    cIndicator.Color = Color.DodgerBlue;
                    m_cTimeIndicatorS1.Add(cIndicator);
                    cIndicatorS = m_cTimeIndicatorS1;
                    break;
                case 1:
                    cIndicator.Color = Color.Green;
                    m_cTimeIndicatorS2.Add(cIndicator);
                    cIndicatorS = m_cTimeIndicatorS2;
                    break;
                default:
                    cIndicator.Color = Color.Orange;
                    m_cTimeIndicatorS3.Add(cIndicator);
                    cIndicatorS = m_cTimeIndicatorS3;
                    break;
            }

            if (bBySelectDrag)
            {
                GenerateTimeIndicatorChangeEvent(cIndicatorS, iTimeIndicatorIndex);
            }
            return iRet;
        }

        /// <summary>
        /// Takes the time directly. The trimming, color tagging, event and return value match the
        /// position-based overload.
        /// </summary>
        public int CreateTimeIndicator(DateTime dtTime)
        {
            int iRet = 0;
            if (dtTime < m_dtRangeFrom) dtTime = m_dtRangeFrom;

            if (m_iTimeIndicatorSetIndex == 0)
            {
                if (m_cTimeIndicatorS1.Count == 2)
                {
                    m_cTimeIndicatorS1.RemoveAt(0);
                    iRet = 1;
                }
            }
            else if (m_iTimeIndicatorSetIndex == 1)
            {
                if (m_cTimeIndicatorS2.Count == 2)
                {
                    m_cTimeIndicatorS2.RemoveAt(0);
                    iRet = 1;
                }
            }
            else
            {
                if (m_cTimeIndicatorS3.Count == 2)
                {
                    m_cTimeIndicatorS3.RemoveAt(0);
                    iRet = 1;
                }
            }

            CTimeIndicator cIndicator = new CTimeIndicator();
            cIndicator.EnableDash = true;
            cIndicator.Time = dtTime;

            CTimeIndicatorS cIndicatorS = null;
            if (m_iTimeIndicatorSetIndex == 0)
            {
                cIndicator.Color = Color.DodgerBlue;
                m_cTimeIndicatorS1.Add(cIndicator);
                cIndicatorS = m_cTimeIndicatorS1;
            }
            else if (m_iTimeIndicatorSetIndex == 1)
            {
                cIndicator.Color = Color.Green;
                m_cTimeIndicatorS2.Add(cIndicator);
                cIndicatorS = m_cTimeIndicatorS2;
            }
            else
            {
                cIndicator.Color = Color.Orange;
                m_cTimeIndicatorS3.Add(cIndicator);
                cIndicatorS = m_cTimeIndicatorS3;
            }

            GenerateTimeIndicatorChangeEvent(cIndicatorS, m_iTimeIndicatorSetIndex);
            return iRet;
        }

        /// <summary>
        /// Stored and exposed only; nothing in this class reads it.
        /// </summary>
        bool m_bIndicatorPartition = false;

        public bool IndicatorPatitionMode
        {
            get { return m_bIndicatorPartition; }
            set { m_bIndicatorPartition = value; }
        }

        /// <summary>
        /// Moves m_cSelectedIndicator, which stays null until a hit test finds a line.
        /// MoveTimeIndicator dereferences it whenever the delta is at least one pixel.
        /// </summary>
        public void MoveTimeIndicatorBy(float nDelta)
        {
            if ( Math.Abs(nDelta) < 1.0 ) return;
            MoveTimeIndicator(m_cSelectedIndicator, nDelta);

        }
        /// <summary>
        /// Converts the pixel delta with CalcTimeSpan, so 10 pixels at 20 px/s is half a second.
        /// The indicator must not be null.
        /// </summary>
        public void MoveTimeIndicator(CTimeIndicator cIndicator, float nDelta)
        {
            if ( Math.Abs(nDelta) < 1.0 ) return;

            MoveTimeIndicator(cIndicator, CalcTimeSpan(nDelta));
        }

        /// <summary>
        /// The new time is not clamped to the range or to the view. The criteria line is recognised
        /// by reference first; otherwise the color decides which whole set is reported. An
        /// indicator of any other color moves without any event.
        /// </summary>
        public void MoveTimeIndicator(CTimeIndicator cIndicator, TimeSpan tsSpan)
        {
            if ( Math.Abs(tsSpan.Ticks) < 1.0 ) return;

            cIndicator.Time = cIndicator.Time.Add(tsSpan);

            if ( cIndicator == m_cTimeCriteria )
                GenerateTimeCriteriaChangeEvent(m_cTimeCriteria);
            else if (cIndicator.Color == Color.DodgerBlue)
                GenerateTimeIndicatorChangeEvent(m_cTimeIndicatorS1, 0);
            else if (cIndicator.Color == Color.Green)
                GenerateTimeIndicatorChangeEvent(m_cTimeIndicatorS2, 1);
            else if (cIndicator.Color == Color.Orange)
                GenerateTimeIndicatorChangeEvent(m_cTimeIndicatorS3, 2);
        }

        /// <summary>
        /// Moves nothing; it only re-raises a change event for each element. A set holding two
        /// DodgerBlue lines therefore reports set 1 twice. cIndicatorS must not be null.
        /// </summary>
        public void MoveTimeIndicatorS(CTimeIndicatorS cIndicatorS)
        {
            foreach ( CTimeIndicator cIndicator in cIndicatorS )
            {
                if ( cIndicator == m_cTimeCriteria )
                    GenerateTimeCriteriaChangeEvent(m_cTimeCriteria);
                else if (cIndicator.Color == Color.DodgerBlue)
                    GenerateTimeIndicatorChangeEvent(m_cTimeIndicatorS1, 0);
                else if (cIndicator.Color == Color.Green)
                    GenerateTimeIndicatorChangeEvent(m_cTimeIndicatorS2, 1);
                else if (cIndicator.Color == Color.Orange)
                    GenerateTimeIndicatorChangeEvent(m_cTimeIndicatorS3, 2);
            }            
        }

        #region - 타임 계산식 (CalcPosX, CalcTime, CalcTimeSpan) -
        /// <summary>
        /// Example: with the view starting at 10:00:00 at 20 px/s, 10:00:02.5 lands at x = 50, and
        /// earlier times give negative x. The seconds pass through float, so very distant times
        /// lose precision.
        /// </summary>
        public float CalcPosX(System.DateTime dtTime)
        {
            TimeSpan tsSpan = dtTime.Subtract(m_dtFirstVisible);
            return (float)tsSpan.TotalSeconds * m_nVisibleUnitWidth;
        }

        /// <summary>
        /// Inverse of CalcPosX: x = 50 at 20 px/s from 10:00:00 gives 10:00:02.5.
        /// </summary>
        public DateTime CalcTime(float nPosX)
        {
            return m_dtFirstVisible.AddSeconds(nPosX / m_nVisibleUnitWidth);
        }

        /// <summary>
        /// Pixels become ticks at 10,000,000 per second, and the long cast drops any fraction of a
        /// tick toward zero. For example, 40 px at 20 px/s gives 20,000,000 ticks, which is 2
        /// seconds.
        /// </summary>
        public TimeSpan CalcTimeSpan(float nWidth)
        {
            // The width is divided by the pixels per second without rounding either of them, so
            // a drag of 30.7 px at 20.5 px per second gives about 1.4976 seconds, and visible unit
            // widths below 1 work as well.
            return TimeSpan.FromTicks( (long)(10000000.0 * nWidth / m_nVisibleUnitWidth) );
        }


        /// <summary>
        /// Drops everything below whole seconds by rebuilding the span from its day, hour, minute
        /// and second parts. So 1.75 s becomes 1 s, and because a negative span has negative parts,
        /// -1.75 s becomes -1 s.
        /// </summary>
        public TimeSpan CalcStripMilliSeconds(TimeSpan tsSpan)
        {
            return new TimeSpan(tsSpan.Days, tsSpan.Hours, tsSpan.Minutes, tsSpan.Seconds);
        }

        /// <summary>
        /// Drops milliseconds and sub-millisecond ticks. The constructor used here gives a Kind of
        /// Unspecified, whatever the input's Kind was.
        /// </summary>
        public DateTime CalcStripMilliSeconds(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
        }
        #endregion

        #region - 히트테스트 (HitTestBy, CalcTimeIndicator, CalcTimeCriteria) -
        /// <summary>
        /// When both are within reach of the click, an indicator wins over the criteria line.
        /// </summary>
        public void HitTestBy(Point pntPos)
        {
            m_cSelectedIndicator = CalcTimeIndicator(pntPos.X);

            if ( m_cSelectedIndicator != null )
                return;

            m_cSelectedIndicator = CalcTimeCriteria(pntPos.X);
        }

        /// <summary>
        /// A hit needs the click strictly within 5 pixels of the line, making a target 10 pixels
        /// wide. All three sets are scanned and a later set overwrites an earlier match, so set 3
        /// wins over set 2 and set 2 over set 1; within one set the first match is kept. Lines
        /// outside the visible window are skipped.
        /// </summary>
        public CTimeIndicator CalcTimeIndicator(float nPosX)
        {
            CTimeIndicator cIndicator = null;

            for (int i = 0; i < m_cTimeIndicatorS1.Count; i++)
            {
                CTimeIndicator cSub = m_cTimeIndicatorS1[i];

                if (cSub.Time < m_dtFirstVisible || cSub.Time > m_dtLastVisible)
                    continue;

                float nPos = this.CalcPosX(cSub.Time);

                if (nPos + 5.0f > nPosX && nPosX > nPos - 5.0f)
                {
                    cIndicator = cSub;
                    break;
                }
            }

            for (int i = 0; i < m_cTimeIndicatorS2.Count; i++)
            {
                CTimeIndicator cSub = m_cTimeIndicatorS2[i];

                if (cSub.Time < m_dtFirstVisible || cSub.Time > m_dtLastVisible)
                    continue;

                float nPos = this.CalcPosX(cSub.Time);

                if (nPos + 5.0f > nPosX && nPosX > nPos - 5.0f)
                {
                    cIndicator = cSub;
                    break;
                }
            }

            for (int i = 0; i < m_cTimeIndicatorS3.Count; i++)
            {
                CTimeIndicator cSub = m_cTimeIndicatorS3[i];

                if (cSub.Time < m_dtFirstVisible || cSub.Time > m_dtLastVisible)
                    continue;

                float nPos = this.CalcPosX(cSub.Time);

                if (nPos + 5.0f > nPosX && nPosX > nPos - 5.0f)
                {
                    cIndicator = cSub;
                    break;
                }
            }            

            return cIndicator;
        }

        /// <summary>
        /// Uses the same 5-pixel tolerance and visible-window test as CalcTimeIndicator. Returns
        /// null when there is no criteria line or when it is not hit.
        /// </summary>
        public CTimeIndicator CalcTimeCriteria(float nPosX)
        { 
            if ( m_cTimeCriteria != null )
            {
                if (m_cTimeCriteria.Time < m_dtFirstVisible || m_cTimeCriteria.Time > m_dtLastVisible)
                    return null;

                float nPos = this.CalcPosX(m_cTimeCriteria.Time);
                if (nPos + 5.0f > nPosX && nPosX > nPos - 5.0f)
                    return m_cTimeCriteria;
            }

            return null;
        }
        #endregion
        #region - 타임 라인 포시션 계산식, 배율에 따른 시간 표시 기본 - 
        /// <summary>
        /// For index 0 it returns the x of the first minute boundary, VisibleUnitWidth × (60 −
        /// second − millisecond/1000). For 10:00:45.250 at 20 px/s that is 20 × 14.75 = 295. When
        /// the first visible second is 0 it returns 0 regardless of milliseconds. Each later index
        /// adds one minute, 60 × VisibleUnitWidth, to the previous result.
        /// </summary>
        public float GetNextTimeLinePosX(int iTimeIndex, float nPrevPosX)
        {
            float xPos = 0;
            if (iTimeIndex == 0)
            {
                if (m_dtFirstVisible.Second != 0)
                {
                    xPos = (float)(m_nVisibleUnitWidth - m_nVisibleUnitWidth * ((double)(m_dtFirstVisible.Millisecond) / (double)1000) +     // 첫번째 초의 길이
                            (60 - m_dtFirstVisible.Second - 1) * m_nVisibleUnitWidth);                                    // 첫 분에 들어갈 초의 개수
                }
            }
            else
            {
                xPos = nPrevPosX + 60 * m_nVisibleUnitWidth;
            }
            return xPos;
        }
        #endregion

       
        #region - 타임라인 그리기 (DrawLayout, DrawTimeLine, DrawTimeCriteria, DrawTimeIndicatorS) -
        /// <summary>
        /// The upper half holds hour:minute labels, and the lower half holds second ticks and their
        /// labels; the mid-height line separates the two. Coordinates stop at Width - 1 and Height
        /// - 1 so the lines fall inside the client area.
        /// </summary>
        protected void DrawLayout(Graphics g)
        {
            int nMidY = (this.Height - 1) / 2;

            g.DrawLine(System.Drawing.Pens.Gray, 0, this.Height - 1, this.Width - 1, this.Height - 1);
            g.DrawLine(System.Drawing.Pens.Gray, 0f, nMidY, this.Width - 1, nMidY);
            g.DrawLine(System.Drawing.Pens.Gray, 0, 0, 0, this.Height - 1);
        }

       

        /// <summary>
        /// Capture variant of DrawLayout. It draws in black out to
        /// CCaptureDrawPropertyHelper.TotalWidth instead of the control width, and closes all four
        /// sides as well as drawing the middle line.
        /// </summary>
        private void DrawCaptureLayout(Graphics g)
        {
            float nMidY = (this.Height - 1) / 2f;

            g.DrawLine(System.Drawing.Pens.Black, 0f, this.Height - 1, CCaptureDrawPropertyHelper.TotalWidth, this.Height - 1);
            g.DrawLine(System.Drawing.Pens.Black, 0f, nMidY, CCaptureDrawPropertyHelper.TotalWidth, nMidY);
            g.DrawLine(System.Drawing.Pens.Black, 0, 0, CCaptureDrawPropertyHelper.TotalWidth, 0);
            g.DrawLine(System.Drawing.Pens.Black, 0, 0, 0, this.Height - 1);
            g.DrawLine(System.Drawing.Pens.Black, CCaptureDrawPropertyHelper.TotalWidth, 0, CCaptureDrawPropertyHelper.TotalWidth, this.Height - 1);
        }

        /// <summary>
        /// Walks one second per step, from the second containing m_dtFirstVisible until x passes
        /// the right edge; a control 800 wide at 2.5 px/s takes about 320 steps. A step on a minute
        /// boundary draws a full-height line with a centred hour:minute label; any other step draws
        /// a tick in the lower half. Every step draws the two-digit second. The counters roll over
        /// at 60 seconds, 60 minutes and 24 hours, and the date is never shown.
        /// </summary>
        protected void DrawTimeLine(Graphics g)
        {
            int nRight = this.Width - 1;
            float nBottom = this.Height - 1;
            float nTop = nBottom / 2f;

            int nHour = m_dtFirstVisible.Hour;
            int nMin  = m_dtFirstVisible.Minute;
            int nSec  = m_dtFirstVisible.Second;
           
            // Starts left of 0 by the part of the first second already passed, so ticks land on
            // whole seconds. For example, 250 ms at 20 px/s puts the first tick at -5.
            float nNextPosX = (float)((-1.0) * m_nVisibleUnitWidth * ((double)(m_dtFirstVisible.Millisecond) / (double)1000));

            float nMinuteWidth = m_nVisibleUnitWidth * (float)60; 
            float nSecWidth = m_nVisibleUnitWidth;

            // Measured label widths plus a margin, used to centre each label between its clipped
            // start and end.
            float nIgnoreCheckHourWidth = CTimeChartHelper.MeasureStringWidth(g, "00:00", m_fntFont) + 5;
            float nIgnoreCheckSecWidth = CTimeChartHelper.MeasureStringWidth(g, "00", m_fntFont) + 2;
            float nSecFontMeasureHeight = CTimeChartHelper.MeasureStringHeight(g, "00", m_fntFont);

            // Both branches give the same value. It centres second-sized text vertically in the
            // top half, and the same offset added below nTop centres the second labels in the
            // bottom half.
            float nTextY = (float)((nNextPosX < 0 ? (nTop - nSecFontMeasureHeight) / 2 : (nTop - nSecFontMeasureHeight) / 2));

            float nSecTextOffsetY = (float)((nNextPosX < 0 ? (nTop -nSecFontMeasureHeight) / 2 : (nTop - nSecFontMeasureHeight) / 2));

            SolidBrush brush = new SolidBrush(Color.FromArgb(240, 240, 240));

            if (nSec != 0)
            {
                // When the view starts inside a minute, the loop draws no boundary for that
                // minute, so its label is placed here over the part still visible. Example:
                // 10:15:50.000 at 20 px/s gives a minute span of -1000 to 200, clipped to 0..200.
                // With nIgnoreCheckHourWidth at 40, the label starts at 80.
                string strText = nHour.ToString("00") + ":" + nMin.ToString("00");

                float nBeforeTextPosX = (float)((-1.0) * ( (m_dtFirstVisible.Second * 1000.0 + m_dtFirstVisible.Millisecond) / (double)1000 )) * m_nVisibleUnitWidth;
                float nNextChangePosX = nBeforeTextPosX + nMinuteWidth;

                if (nBeforeTextPosX < 0)
                    nBeforeTextPosX = 0;
                if (nNextChangePosX > this.Width)
                    nNextChangePosX = this.Width;

                float nTextStartPosX = (float)((nBeforeTextPosX + nNextChangePosX - nIgnoreCheckHourWidth) / 2);
                // Keeps the label from crossing into the next minute. At 10:15:59 the span is
                // 0..20 and the centred start would be -10, so it moves to 20 - 40 - 2 = -22. The
                // label then ends 2 pixels before the boundary, partly off the left edge.
                if (nTextStartPosX + nIgnoreCheckHourWidth > nNextChangePosX)
                    nTextStartPosX = (float)(nNextChangePosX - nIgnoreCheckHourWidth - 2);
                g.DrawString(strText, this.Font, brush, nTextStartPosX, nTextY);
            }

            while (nRight >= nNextPosX)
            {

                // Here the label spans one minute from the boundary, clipped to the control width.
                // Unlike the leading label, it is only centred, not shifted to fit.
                if ( nSec == 0 )
                {
                    string strText = nHour.ToString("00") + ":" + nMin.ToString("00");
                    float nBeforeTextPosX = nNextPosX;
                    float nNextChangePosX = nBeforeTextPosX + nMinuteWidth;

                    if (nBeforeTextPosX < 0)
                        nBeforeTextPosX = 0;
                    if (nNextChangePosX > this.Width)
                        nNextChangePosX = this.Width;

                    float nTextStartPosX = (float)((nBeforeTextPosX + nNextChangePosX - nIgnoreCheckHourWidth) / 2);
                    g.DrawString(strText, m_fntFont, brush, nTextStartPosX, nTextY);
                    
                    g.DrawLine(System.Drawing.Pens.Gray, nNextPosX, 0, nNextPosX, nBottom);
                }
                else
                {
                    g.DrawLine(System.Drawing.Pens.Gray, nNextPosX, nTop, nNextPosX, nBottom);
                }

                // Each second label is centred in its one-second cell. Only the right end is
                // clipped, so a cell starting left of 0 keeps its partly hidden label.
                string strSecond = nSec.ToString("00");

                float nTextSecBeforeTextPosX = nNextPosX;
                float nTextSecNextChangePosX = nTextSecBeforeTextPosX + nSecWidth;

                if (nTextSecNextChangePosX > this.Width)
                    nTextSecNextChangePosX = this.Width;

                float nSecTextStartPosX = (float)((nTextSecBeforeTextPosX + nTextSecNextChangePosX - nIgnoreCheckSecWidth) / 2);
                g.DrawString(strSecond, m_fntFont, brush, nSecTextStartPosX, nTop + nSecTextOffsetY);

                nSec++;
                if ( nSec == 60 )
                {
                    nSec = 0;
                    nMin++;

                    if ( nMin == 60 )
                    {
                        nMin = 0;
                        nHour++;

                        if (nHour == 24) nHour = 0;
                    }
                }

                nNextPosX = nNextPosX + m_nVisibleUnitWidth;
            }
        }

        /// <summary>
        /// Capture version of DrawTimeLine. It starts at CCaptureDrawPropertyHelper.StartXPosition
        /// and StartTime, runs to TotalWidth, and draws in black. Unlike the screen version, its
        /// start offset ignores milliseconds.
        /// </summary>
        private void DrawCaptureTimeLine(Graphics g)
        {
            float nRight = CCaptureDrawPropertyHelper.TotalWidth;
            float nBottom = this.Height - 1;
            float nTop = nBottom / 2f;

            int nHour = CCaptureDrawPropertyHelper.StartTime.Hour;
            int nMin = CCaptureDrawPropertyHelper.StartTime.Minute;
            int nSec = CCaptureDrawPropertyHelper.StartTime.Second;

            float nNextPosX = CCaptureDrawPropertyHelper.StartXPosition;

            float nMinuteWidth = m_nVisibleUnitWidth * (float)60;
            float nSecWidth = m_nVisibleUnitWidth;

            float nIgnoreCheckHourWidth = CTimeChartHelper.MeasureStringWidth(g, "00:00", m_fntFont) + 5;
            float nIgnoreCheckSecWidth = CTimeChartHelper.MeasureStringWidth(g, "00", m_fntFont) + 2;
            float nSecFontMeasureHeight = CTimeChartHelper.MeasureStringHeight(g, "00", m_fntFont);

            float nTextY = (float)((nNextPosX < 0 ? (nTop - nSecFontMeasureHeight) / 2 : (nTop - nSecFontMeasureHeight) / 2));

            float nSecTextOffsetY = (float)((nNextPosX < 0 ? (nTop - nSecFontMeasureHeight) / 2 : (nTop - nSecFontMeasureHeight) / 2));

            // These rendering settings stay on the caller's Graphics after the method returns.
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

            if (nSec != 0)
            {
                string strText = nHour.ToString("00") + ":" + nMin.ToString("00");

                // The leading minute starts StartTime.Second cells left of StartXPosition. A start
                // left of 0 is replaced by StartXPosition rather than by 0.
                float nBeforeTextPosX = (float)((-1.0) * ((double)(CCaptureDrawPropertyHelper.StartTime.Second) * m_nVisibleUnitWidth)) + CCaptureDrawPropertyHelper.StartXPosition;
                float nNextChangePosX = nBeforeTextPosX + nMinuteWidth;

                if (nBeforeTextPosX < 0)
                    nBeforeTextPosX = CCaptureDrawPropertyHelper.StartXPosition;
                if (nNextChangePosX > CCaptureDrawPropertyHelper.TotalWidth)
                    nNextChangePosX = (float)(CCaptureDrawPropertyHelper.TotalWidth);

                float nTextStartPosX = (float)((nBeforeTextPosX + nNextChangePosX - nIgnoreCheckHourWidth) / 2);
                if (nTextStartPosX + nIgnoreCheckHourWidth > nNextChangePosX)
                    nTextStartPosX = (float)(nNextChangePosX - nIgnoreCheckHourWidth - 2);
                g.DrawString(strText, this.Font, Brushes.Black, nTextStartPosX, nTextY);
            }

            while (nRight >= nNextPosX)
            {

                if (nSec == 0)
                {
                    string strText = nHour.ToString("00") + ":" + nMin.ToString("00");
                    float nBeforeTextPosX = nNextPosX;
                    float nNextChangePosX = nBeforeTextPosX + nMinuteWidth;

                    if (nBeforeTextPosX < 0)
                        nBeforeTextPosX = CCaptureDrawPropertyHelper.StartXPosition;
                    if (nNextChangePosX > CCaptureDrawPropertyHelper.TotalWidth)
                        nNextChangePosX = (float)(CCaptureDrawPropertyHelper.TotalWidth);

                    float nTextStartPosX = (float)((nBeforeTextPosX + nNextChangePosX - nIgnoreCheckHourWidth) / 2);
                    g.DrawString(strText, m_fntFont, Brushes.Black, nTextStartPosX, nTextY);

                    g.DrawLine(System.Drawing.Pens.Black, nNextPosX, 0, nNextPosX, nBottom);
                }
                else
                {
                    g.DrawLine(System.Drawing.Pens.Black, nNextPosX, nTop, nNextPosX, nBottom);
                }

                string strSecond = nSec.ToString("00");

                float nTextSecBeforeTextPosX = nNextPosX;
                float nTextSecNextChangePosX = nTextSecBeforeTextPosX + nSecWidth;

                if (nTextSecBeforeTextPosX < 0)
                    nTextSecBeforeTextPosX = CCaptureDrawPropertyHelper.StartXPosition;
                if (nTextSecNextChangePosX > CCaptureDrawPropertyHelper.TotalWidth)
                    nTextSecNextChangePosX = (float)(CCaptureDrawPropertyHelper.TotalWidth);

                float nSecTextStartPosX = (float)((nTextSecBeforeTextPosX + nTextSecNextChangePosX - nIgnoreCheckSecWidth) / 2);
                g.DrawString(strSecond, m_fntFont, Brushes.Black, nSecTextStartPosX, nTop + nSecTextOffsetY);

                nSec++;
                if (nSec == 60)
                {
                    nSec = 0;
                    nMin++;

                    if (nMin == 60)
                    {
                        nMin = 0;
                        nHour++;

                        if (nHour == 24) nHour = 0;
                    }
                }

                nNextPosX = nNextPosX + m_nVisibleUnitWidth;
            }
        }


        /// <summary>
        /// Skipped entirely when visibleTimeCriteria is false. The line is also hidden when its
        /// time equals either end of the window. Indicators sitting exactly on an edge are still
        /// drawn, because DrawTimeIndicatorS only skips times strictly outside the window.
        /// </summary>
        public void DrawTimeCriteria(Graphics g)
        {
            // 지시선이 그려지는 것을 숨김
            if (visibleTimeCriteria == false)
                return;

            int nHeight = this.ClientRectangle.Height;

            if (m_cTimeCriteria != null)
            {
                if (m_cTimeCriteria.Time <= m_dtFirstVisible || m_cTimeCriteria.Time >= m_dtLastVisible)
                    return;

                float nPos = this.CalcPosX(m_cTimeCriteria.Time);
                g.DrawLine(m_cTimeCriteria.Pen, nPos, 0, nPos, nHeight);
            }
        }

        /// <summary>
        /// Draws each set in turn with the indicator's own pen, from the top to the full client
        /// height. VisibleTimeIndicator is indexed by set and position, and its second dimension is
        /// 2, matching the two-line limit that CreateTimeIndicator keeps.
        /// </summary>
        public void DrawTimeIndicatorS(Graphics g)
        {
            int nHeight = this.ClientRectangle.Height;

            for ( int i = 0; i < m_cTimeIndicatorS1.Count; i++ )
            {
                CTimeIndicator cSub = m_cTimeIndicatorS1[i];

                // Visibility is checked before the time window, so a hidden line is skipped even
                // when it is in view.
                if (VisibleTimeIndicator[0, i] == false)
                    continue;

                if ( cSub.Time < m_dtFirstVisible || cSub.Time > m_dtLastVisible)
                    continue;

                float nPos = this.CalcPosX(cSub.Time);
                g.DrawLine(cSub.Pen, nPos, 0, nPos, nHeight);
            }

            for (int i = 0; i < m_cTimeIndicatorS2.Count; i++)
            {
                CTimeIndicator cSub = m_cTimeIndicatorS2[i];

                if (VisibleTimeIndicator[1, i] == false)
                    continue;

                if (cSub.Time < m_dtFirstVisible || cSub.Time > m_dtLastVisible)
                    continue;

                float nPos = this.CalcPosX(cSub.Time);
                g.DrawLine(cSub.Pen, nPos, 0, nPos, nHeight);
            }

            for (int i = 0; i < m_cTimeIndicatorS3.Count; i++)
            {
                CTimeIndicator cSub = m_cTimeIndicatorS3[i];

                if (VisibleTimeIndicator[2, i] == false)
                    continue;

                if (cSub.Time < m_dtFirstVisible || cSub.Time > m_dtLastVisible)
                    continue;

                float nPos = this.CalcPosX(cSub.Time);
                g.DrawLine(cSub.Pen, nPos, 0, nPos, nHeight);
            }
        }
        #endregion

        #region - 부모 클래스 오버라이딩 (OnPaint, OnResize, OnMouseDown, OnMouseDoubleClick, OnMouseMove, OnMouseUp) -
        /// <summary>
        /// Base painting runs even while updates are suspended; only this class's drawing is
        /// skipped then. Later calls draw over earlier ones, so indicator lines sit above the
        /// criteria line, which sits above the scale.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);    
    
            if ( m_bUpdateView == false )
                return;

            DrawLayout(pe.Graphics);
            DrawTimeLine(pe.Graphics);     
            DrawTimeCriteria(pe.Graphics);    
            DrawTimeIndicatorS(pe.Graphics);
        }

        /// <summary>
        /// RefreshView runs before the base handler, so m_dtLastVisible already reflects the new
        /// width when Resize handlers run.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            RefreshView();

            base.OnResize(e);
        }

        /// <summary>
        /// Only the left button starts a drag. A hit on an indicator or the criteria line starts
        /// moving that line; a press anywhere else starts scrolling and raises the move-start
        /// event. The press point becomes the reference for the first move delta.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if ( e.Button != MouseButtons.Left )
                return;

            HitTestBy(e.Location);

            if ( m_cSelectedIndicator != null )
                m_emActionType = EMTimeLineViewActionType.MoveTimeIndicator;
            else
            {
                m_emActionType = EMTimeLineViewActionType.MoveTime;
                StartMoveTime();
            }

            m_pntMousePos = e.Location;
        }

        /// <summary>
        /// With the left button, Control alone places the criteria line. Any other modifier state,
        /// including Control+Shift, places an indicator in the set chosen by TimeIndicatorSetIndex.
        /// The double-click event is raised for every button, after any line is placed.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
               
            // The time under the cursor at the current scale, before any clamping to RangeFrom.
            DateTime dtTime = this.CalcTime(e.Location.X);

            if ( e.Button == MouseButtons.Left)
            {
                
                if ( Control.ModifierKeys == Keys.Control)
                {
                    CreateTimeCriteria(dtTime);
                }

                else
                {
                    CreateTimeIndicator(dtTime);
                }
            }

            GenerateTimeLineViewTimeDoublClickEvent(dtTime);
        }

        /// <summary>
        /// Scroll deltas are old minus new, so dragging right by 20 pixels gives -20 and moves the
        /// view 1 second earlier at 20 px/s; the content stays under the cursor. Indicator deltas
        /// are new minus old, so the line follows the cursor. The reference point is updated before
        /// the move, even when the move is then filtered out as zero.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {            
            base.OnMouseMove(e);

            switch ( m_emActionType )
            {
                case EMTimeLineViewActionType.MoveTime:
                    float nMoveTimeDelta = m_pntMousePos.X - e.Location.X;
                    m_pntMousePos = e.Location;
                    MoveTimeBy(nMoveTimeDelta);
                    break;

                case EMTimeLineViewActionType.MoveTimeIndicator:
                    float nMoveTimeIndicatorDelta = e.Location.X - m_pntMousePos.X;
                    m_pntMousePos = e.Location;
                    MoveTimeIndicatorBy(m_cSelectedIndicator, nMoveTimeIndicatorDelta);
                    break;
            }            
        }

        /// <summary>
        /// Applies the last delta the same way as OnMouseMove, and raises the move-end event only
        /// for a scroll drag. The action type is always cleared, whichever button is released.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            switch ( m_emActionType )
            {
                case EMTimeLineViewActionType.MoveTime:
                    float nMoveTimeDelta = m_pntMousePos.X - e.Location.X;
                    m_pntMousePos = e.Location;
                    MoveTimeBy(nMoveTimeDelta);
                    EndMoveTime();
                    break;

                case EMTimeLineViewActionType.MoveTimeIndicator:
                    float nMoveTimeIndicatorDelta = e.Location.X - m_pntMousePos.X;
                    m_pntMousePos = e.Location;
                    MoveTimeIndicatorBy(m_cSelectedIndicator, nMoveTimeIndicatorDelta);
                    break;
            }        

            m_emActionType = EMTimeLineViewActionType.None;
        }
        #endregion

        #region - 이벤트 발생 함수 (GenerateFirstVisibleTimeChangeEvent, GenerateTimeIndicatorChangeEvent, GenerateTimeCriteriaChangeEvent, GenerateZoomInEvent, GenerateZoomOutEvent, GenerateTimeRangeChangeEvent) -
        /// <summary>
        /// Each Generate method returns quietly when nobody has subscribed, and otherwise invokes
        /// the event synchronously on the calling thread.
        /// </summary>
        protected void GenerateFirstVisibleTimeChangeEvent()
        {
            if ( UEventFirstVisibleTimeChanged == null )
                return;

            UEventFirstVisibleTimeChanged(this);
        }

        protected void GenerateTimeIndicatorChangeEvent(CTimeIndicatorS cIndicators, int iTimeIndicatorSetIdx )
        {
            if ( UEventTimeIndicatorChanged == null )
                return;

            UEventTimeIndicatorChanged(this, cIndicators, iTimeIndicatorSetIdx);
        }

        protected void GenerateTimeCriteriaChangeEvent(CTimeIndicator cCriteria)
        {
            if ( UEventTimeCriteriaChanged == null )
                return;

            UEventTimeCriteriaChanged(this, cCriteria);          
        }
        
        /// <summary>
        /// UEventZoomIn is raised only when UEventZoomed has a subscriber, because the null check
        /// on UEventZoomed returns first. The ratio passed is VisibleUnitWidth / UnitWidth (e.g. 80
        /// / 20 = 4), which can differ from ZoomFactor after ZoomRatio.
        /// </summary>
        protected void GenerateZoomInEvent()
        {
            if ( UEventZoomed == null )
                return;
            
            UEventZoomed(m_nVisibleUnitWidth / m_nUnitWidth);

            if ( UEventZoomIn != null )
            {
                UEventZoomIn(this);
            }
        }

        /// <summary>
        /// Same order, and the same dependency on UEventZoomed, as GenerateZoomInEvent.
        /// </summary>
        protected void GenerateZoomOutEvent()
        {
            if ( UEventZoomed == null )
                return;

            UEventZoomed(m_nVisibleUnitWidth / m_nUnitWidth);

            if ( UEventZoomOut != null )
            {
                UEventZoomOut(this);
            }
        }

        protected void GenerateTimeRangeChangeEvent()
        {
            if ( UEventTimeRangeChanged == null )
                return;

            UEventTimeRangeChanged(this);
        }

		protected void GenerateTimeLineViewTimeDoublClickEvent(DateTime dtTime)
        {
			if(UEventTimeLineViewTimeDoublClicked== null)
				return;
			UEventTimeLineViewTimeDoublClicked(this, dtTime);
		}
        protected void GenerateTimeMoveStartEvent()
        {
            if ( UEventTimeMoveStart == null )
                return;

            UEventTimeMoveStart(this);
        }

        /// <summary>
        /// tsSpan is the change in first visible time actually applied, after clamping.
        /// </summary>
        protected void GenerateTimeMovingEvent(TimeSpan tsSpan)
        {
            if ( UEventTimeMoving == null )
                return;

            UEventTimeMoving(this, tsSpan);
        }

        protected void GenerateTimeMoveEndEvent()
        {
            if ( UEventTimeMoveEnd == null )
                return;

            UEventTimeMoveEnd(this);
        }

        protected void GenerateTimeMinMaxChecked(TimeSpan tsSpan)
        {
            if ( UEventTimeMinMaxChecked == null )
                return;

            UEventTimeMinMaxChecked(this, tsSpan);
        }
        #endregion

        #region - 대리자, 이벤트 및 기타 (ITimeLineView, ICanvas) -

        public event UEventHandlerTimeLineViewFirstVisibleTimeChanged UEventFirstVisibleTimeChanged;
        public event UEventHandlerTimeLineViewTimeRangeChanged UEventTimeRangeChanged;
        public event UEventHandlerTimeLineViewTimeIndicatorchanged UEventTimeIndicatorChanged;
        public event UEventHandlerTimeLineViewTimeCriteriachanged UEventTimeCriteriaChanged;
		public event UEventHandlerTimeLineViewTimeDoublClicked UEventTimeLineViewTimeDoublClicked;
        public event UEventHandlerTimeLineViewZoomIn UEventZoomIn;
        public event UEventHandlerTimeLineViewZoomOut UEventZoomOut;
        public event UEventHandlerTimeLineViewZoomed UEventZoomed;
        public event UEventHandlerTimeLineViewTimeMoveStart UEventTimeMoveStart;
        public event UEventHandlerTimeLineViewTimeMoving UEventTimeMoving;
        public event UEventHandlerTimeLineViewTimeMoveEnd UEventTimeMoveEnd;
        public event UEVentHandlerTimeMinMaxChecked UEventTimeMinMaxChecked;

        /// <summary>
        /// Draws the capture frame and scale onto the caller's Graphics and returns that same
        /// object.
        /// </summary>
        public System.Drawing.Graphics DrawCaptureLine(Graphics g)
        {
            DrawCaptureLayout(g);
            DrawCaptureTimeLine(g);

            return g;
        }

        public void SetTextLanguage()
        {

        }

        private bool m_bMovedLock = false;

        public bool IsMovedLock
        {
            get { return m_bMovedLock; }
            set { m_bMovedLock = value; }
        }

        /// <summary>
        /// Exposes the control itself to code that holds only the ITimeLineView or ICanvas
        /// interface.
        /// </summary>
        public Control Control
        {
            get { return this; }
        }
        #endregion

        #region - 생성자 및 소멸자 (UCTimeLineView, Dispose, InitializeComponent) -
        private System.ComponentModel.IContainer components = null;

        public UCTimeLineView()
        {
            InitializeComponent();

            return;
        }

        /// <summary>
        /// Registers with the container before initialising, so the container disposes it along
        /// with its other components.
        /// </summary>
        public UCTimeLineView(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            return;
        }

        /// <summary>
        /// Disposes the designer container, then lets the base class release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && (components != null) )
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        #region - Component Designer generated code -
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
        #endregion

        /// <summary>
        /// visibleLines needs at least four entries: the first three include sets 1 to 3, and the
        /// fourth includes the criteria line. The criteria is added as is, so the result holds a
        /// null entry when none has been created.
        /// </summary>
        public CTimeIndicatorS GetIndicators(List<bool> visibleLines)
        {
            CTimeIndicatorS MergedIndicators = new CTimeIndicatorS();
            if (visibleLines[0])
            {
                MergedIndicators.AddRange(m_cTimeIndicatorS1);
            }
            if (visibleLines[1])
            {
                MergedIndicators.AddRange(m_cTimeIndicatorS2);
            }
            if (visibleLines[2])
            {
                MergedIndicators.AddRange(m_cTimeIndicatorS3);
            }
            
            if (visibleLines[3])
            {
                MergedIndicators.Add(m_cTimeCriteria);
            }

            return MergedIndicators;
        }

    }   // class UCTimeLineView
}       // namespace Jalvatia.Fendaza
