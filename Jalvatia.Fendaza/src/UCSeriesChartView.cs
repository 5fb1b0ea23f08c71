/*
 * Draws step-style series for the rows of an attached tree view. A time-line view sets each
 * point's horizontal position, and a left or right value-axis view sets its vertical position.
 * Mouse drags and wheel turns pan and zoom those views. When any attached view reports a refresh,
 * RefreshView rebuilds a cache that maps each series item to a precomputed path, then invalidates
 * so OnPaint draws zones, grid, cached paths, markers and the rubber band without recomputing
 * geometry. BeginUpdate and EndUpdate suspend and resume both the rebuild and painting. Mouse down
 * picks an action mode, mouse move applies it step by step, and mouse up finishes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Jalvatia.ExtensionMethods;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// User control(attached to control parent) that implements UInterface "ISeriesChartView".
    /// Draws series on chart and control all elements of elements (represent features of chart view commonly).
    /// </summary>
    public class UCSeriesChartView : UCCanvas, ISeriesChartView
    {
        #region Definition

        #region Variables

        /// <summary>
        /// Held as concrete control types, so each setter casts the interface it receives; a
        /// non-null view of another implementing type throws InvalidCastException at the cast.
        /// </summary>
        protected UCTimeLineView m_ucTimeView;
        protected UCSeriesAxisView m_ucAxisLView;
        protected UCSeriesAxisView m_ucAxisRView;
        protected UCSeriesTreeView m_ucTreeView;

        /// <summary>
        /// Cache from each series item to its computed drawing path and visible point indexes.
        /// UpdateViewInfoS rebuilds it on every refresh, and DrawSeries and GetHitInfo only read
        /// it.
        /// </summary>
        protected CSeriesViewItemInfoS m_cViewItemS = new CSeriesViewItemInfoS();
        /// <summary>
        /// Current mouse action, chosen in OnMouseDown, read by OnMouseMove and OnMouseUp, and
        /// reset to None at the end of OnMouseUp.
        /// </summary>
        protected EMSeriesChartViewActionType m_EMSeriesChartActionType;
        /// <summary>
        /// For a right-button zoom this stays at the press point so the rubber band and the final
        /// zoom span are measured from it. For time or indicator drags it is overwritten on each
        /// move so deltas are incremental.
        /// </summary>
        protected Point m_pntMousePos;

        /// <summary>
        /// Component container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only DrawGridLine reads this flag; turning it off hides the horizontal grid lines on the
        /// next paint.
        /// </summary>
        private bool m_isVisibleGrid = true;
        #endregion

        #region Properties
        /// <summary>
        /// Time axis component attached to ISeriesChartView.
        /// </summary>
        public ITimeLineView TimeView
        {
            get { return m_ucTimeView; }
            // Assigning null detaches the time view and unsubscribes from its refresh event; see
            // SetTimeView.
            set { SetTimeView(value); }
        }

        /// <summary>
        /// Left axis component attached to ISeriesChartView.
        /// </summary>
        public ISeriesAxisView AxisLView
        {
            get { return m_ucAxisLView; }
            set { SetAxisLView(value); }
        }

        /// <summary>
        /// Right axis component attached to ISeriesChartView.
        /// </summary>
        public ISeriesAxisView AxisRView
        {
            get { return m_ucAxisRView; }
            set { SetAxisRView(value); }
        }

        /// <summary>
        /// Tree (data-source) component attached to ISeriesChartView.
        /// </summary>
        public ISeriesTreeView TreeView
        {
            get { return m_ucTreeView; }
            set { SetTreeView(value); }
        }

        /// <summary>
        /// Setting this does not invalidate the control, so the change shows on the next repaint.
        /// </summary>
        public bool isVisibleGrid
        {
            get { return this.m_isVisibleGrid; }
            set { this.m_isVisibleGrid = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor without parameters.
        /// </summary>
        public UCSeriesChartView()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Constructor with container(gotton from parent control).
        /// </summary>
        /// <param name="container">parent's container</param>
        public UCSeriesChartView(IContainer container)
        {
            // Adding the control to the parent's container ties its disposal to that container's
            // disposal.
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        #region External methods
        /// <summary>
        /// Make attached ISeriesChartView redraw series.
        /// </summary>
        public void RefreshView()
        {
            // While BeginUpdate is in effect nothing is rebuilt or repainted, and EndUpdate calls
            // this method again to catch up.
            if (!m_bUpdateView)
                return;

            // The cached paths must be rebuilt before invalidating, because OnPaint draws only
            // from the cache and never recomputes it.
            UpdateViewInfoS();

            Invalidate();

            // Called last, so anything listening for this control's refresh sees the new cache.
            GenerateViewRefreshEvent();
        }

        /// <summary>
        /// Start to update view(suspend to redraw)
        /// </summary>
        public void BeginUpdate()
        {
            m_bUpdateView = false;
        }

        /// <summary>
        /// Re-start to update view.
        /// </summary>
        public void EndUpdate()
        {
            m_bUpdateView = true;
            // Refreshing immediately means changes made between BeginUpdate and EndUpdate appear
            // without any further call.
            RefreshView();
        }

        /// <summary>
        /// Update minimum or maximum values that attached to ISeriesChartView will show.
        /// </summary>
        public void AutoUpdateSeriesAxisRange()
        {
            // Needs both axes and the tree, because rows on either axis may be present and each
            // group writes to its own axis.
            if (m_ucAxisLView == null || m_ucAxisRView == null || m_ucTreeView == null) return;
            //get min/max value
            Double nTotalMaxValue = 0;
            Double nTotalMinValue = 0;

            Double nItemMaxValue = 0;
            Double nItemMinValue = 0;

            // Runs the body once per row, taking that row's reference axis and regathering every
            // row bound to the same axis. The same axis range may therefore be recomputed several
            // times with the same result.
            m_ucTreeView.RowS.ToList().Cast<CSeriesItem>().Select(n => n.ReferenceAxis).ToList().ForEach(axis =>
            {
                CSeriesItem[] aryItem = m_ucTreeView.RowS.ToList().Cast<CSeriesItem>().Where(n => n.ReferenceAxis == axis).ToArray();

                for (int nIndex = 0, nCount = aryItem.Length; nIndex < nCount; nIndex++)
                {
                    CSeriesItem cItem = aryItem[nIndex];

                    // With a Values array, elements 8 and 7 are taken as the item's minimum and
                    // maximum. Without it, MinValue and MaxValue are used. Both are multiplied by
                    // the item's Scale.
                    if (cItem.Values != null)
                    {
                        nItemMinValue = (Double)cItem.Values[8] * cItem.Scale;
                        nItemMaxValue = (Double)cItem.Values[7] * cItem.Scale;
                    }
                    else
                    {
                        nItemMinValue = cItem.MinValue * cItem.Scale;
                        nItemMaxValue = cItem.MaxValue * cItem.Scale;
                    }

                    // A negative scale reverses order, so the bounds are swapped to keep minimum
                    // below maximum. For example, MinValue 2, MaxValue 10 and Scale -1 give a
                    // maximum of -2 and a minimum of -10.
                    if (cItem.Scale < 0)
                    {
                        nItemMaxValue = cItem.MinValue * cItem.Scale;
                        nItemMinValue = cItem.MaxValue * cItem.Scale;
                    }

                    // The first item in the group seeds the totals; later items can only widen
                    // them. Items 0..5 and 3..12 give a range of 0..12.
                    if (nIndex == 0)
                    {
                        nTotalMinValue = nItemMinValue;
                        nTotalMaxValue = nItemMaxValue;
                    }
                    else
                    {
                        if (nItemMaxValue > nTotalMaxValue)
                            nTotalMaxValue = nItemMaxValue;

                        if (nItemMinValue < nTotalMinValue)
                            nTotalMinValue = nItemMinValue;
                    }
                }

                // Any axis other than LeftAxis goes to the right axis view. BeginUpdate and
                // EndUpdate wrap the range change so that axis refreshes once.
                UCSeriesAxisView axisView = axis == EMReferenceAxis.LeftAxis ? m_ucAxisLView : m_ucAxisRView; 
                axisView.BeginUpdate();
                axisView.AutoUpdateRange(nTotalMinValue, nTotalMaxValue);
                axisView.EndUpdate();
            });
        }

        /// <summary>
        /// Returns CSeriesHitInfo items within CSeriesItem corresponding to user provided x(time).
        /// </summary>
        /// <param name="dtTime">time to find correspondent points</param>
        /// <returns>
        /// CSeriesHitInfo list.
        /// </returns>
        public List<CSeriesHitInfo> GetHitInfo(DateTime dtTime)
        {
            // Searches only the items cached by the last refresh, so rows added since then are not
            // hit until RefreshView runs again.
            List<CSeriesHitInfo> aryHitS = new List<CSeriesHitInfo>();

            // Shared across all items rather than reset per item. Only the very first item visited
            // can fall back to its first point when none of its points lie before the time.
            bool bFirst = true;
            for (int nIndex = 0; nIndex < m_cViewItemS.Count; nIndex++)
            {
                CSeriesItem cItem = m_cViewItemS.ElementAt(nIndex).Key;
                CSeriesPoint cPoint = null;

                // Keeps the last point whose time is strictly before dtTime and stops at the first
                // point at or after it. For points at 10:00, 10:05 and 10:10 and dtTime 10:07, the
                // result is the 10:05 point.
                foreach (CSeriesPoint cPt in cItem.PointS)
                {
                    if (bFirst)
                    {
                        cPoint = cPt;
                        if (cPt.Time >= dtTime)
                            break;

                        bFirst = false;
                    }
                    else
                    {
                        if (cPt.Time >= dtTime)
                            break;

                        cPoint = cPt;
                    }
                }

                // Items with no qualifying point are left out, so the result can hold fewer
                // entries than the cache.
                if (cPoint != null)
                {
                    aryHitS.Add(new CSeriesHitInfo { Item = cItem, Point = cPoint, Time = dtTime });
                }
            }

            return aryHitS;
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Unsubscribes from the old view before replacing it, so a detached view no longer
        /// triggers refreshes here. Passing null leaves the control detached.
        /// </summary>
        protected void SetTimeView(ITimeLineView ucTimeView)
        {
            if (m_ucTimeView != null)
            {
                m_ucTimeView.UEventViewRefreshed -= m_ucTimeView_UEventViewRefreshed;
            }

            m_ucTimeView = (UCTimeLineView)ucTimeView;

            if (m_ucTimeView == null)
                return;

            m_ucTimeView.UEventViewRefreshed += m_ucTimeView_UEventViewRefreshed;
        }

        /// <summary>
        /// Same swap-and-resubscribe pattern as SetTimeView, for the left value axis.
        /// </summary>
        protected void SetAxisLView(ISeriesAxisView ucAxisView)
        {
            if (m_ucAxisLView != null)
            {
                m_ucAxisLView.UEventViewRefreshed -= m_ucAxisView_UEventViewRefreshed;
            }

            m_ucAxisLView = (UCSeriesAxisView)ucAxisView;

            if (m_ucAxisLView == null)
                return;

            m_ucAxisLView.UEventViewRefreshed += m_ucAxisView_UEventViewRefreshed;
        }

        /// <summary>
        /// Same pattern for the right value axis. Both axes share one handler, since either refresh
        /// only needs a full RefreshView.
        /// </summary>
        protected void SetAxisRView(ISeriesAxisView ucAxisView)
        {
            if (m_ucAxisRView != null)
            {
                m_ucAxisRView.UEventViewRefreshed -= m_ucAxisView_UEventViewRefreshed;
            }

            m_ucAxisRView = (UCSeriesAxisView)ucAxisView;

            if (m_ucAxisRView == null)
                return;

            m_ucAxisRView.UEventViewRefreshed += m_ucAxisView_UEventViewRefreshed;
        }

        /// <summary>
        /// The tree view also drives axis ranges, because each added row recomputes the range of
        /// every axis that has rows.
        /// </summary>
        protected void SetTreeView(ISeriesTreeView ucTreeView)
        {
            if (m_ucTreeView != null)
            {
                m_ucTreeView.RowS.UEventHandlerRowAdded -= UpdateSeriesAxisRange;
                m_ucTreeView.UEventViewRefreshed -= m_ucTreeView_UEventViewRefreshed;
            }

            m_ucTreeView = (UCSeriesTreeView)ucTreeView;

            if (m_ucTreeView == null)
                return;

            m_ucTreeView.RowS.UEventHandlerRowAdded += UpdateSeriesAxisRange;
            m_ucTreeView.UEventViewRefreshed += m_ucTreeView_UEventViewRefreshed;
        }

        /// <summary>
        /// Adapts the row-added event signature to AutoUpdateSeriesAxisRange; the sender and the
        /// added row are ignored.
        /// </summary>
        protected void UpdateSeriesAxisRange(object sender, CRowItem item)
        {
            AutoUpdateSeriesAxisRange();
        }

        /// <summary>
        /// While refreshing view, update points information to draw series on certian points.(elements positions)
        /// </summary>
        protected void UpdateViewInfoS()
        {
            // With no tree or time view the previous cache is kept untouched, because the early
            // return comes before Clear.
            if (m_ucTreeView == null || m_ucTimeView == null)
                return;

            // Clearing before the parent check means a time view with no parent leaves an empty
            // cache, so DrawSeries draws nothing.
            m_cViewItemS.Clear();

            //if control isn't attached to any parents or on the designer, do nothing
            if (m_ucTimeView.Parent == null)
                return;

            for (int nIndex = 0; nIndex < m_ucTreeView.RowS.Count; nIndex++)
            {
                // Every row must be a CSeriesItem, or the cast throws.
                CSeriesItem cItem = (CSeriesItem)m_ucTreeView.RowS[nIndex];
                // Indexes start at -1 and stay there when UpdateViewInfo never finds a visible
                // point, for example when every point lies before the first visible time.
                CSeriesViewItemInfo cItemInfo = new CSeriesViewItemInfo(-1, -1);

                UpdateViewInfo(cItem, cItemInfo);
                m_cViewItemS.Add(cItem, cItemInfo);
            }
        }

        /// <summary>
        /// Update points information to draw series on certian points.(elements positions)
        /// </summary>
        /// <param name="cItem">CSeriesItem to update</param>
        /// <param name="cItemInfo">CSeriesItem correspondent information has CSeriesPoint coordinations.</param>
        protected void UpdateViewInfo(CSeriesItem cItem, CSeriesViewItemInfo cItemInfo)
        {
            // Builds a step path: each value is held horizontally until the next point's time,
            // then a vertical segment jumps to the new value. bEnded is never set, so the loop
            // ends only by return or by running out of points.
            bool bStarted = false;
            bool bEnded = false;

            float nPreX = 0;
            float nCurX = 0;
            float nPreY = 0;
            float nCurY = 0;

            CSeriesPoint cPrePoint = null;

            // Any axis other than LeftAxis uses the right axis. A missing axis view leaves the
            // path empty and the indexes at -1.
            UCSeriesAxisView ucAxisView = cItem.ReferenceAxis == EMReferenceAxis.LeftAxis ? m_ucAxisLView : m_ucAxisRView;

            if (ucAxisView == null)
                return;

            // A lone point has no time span, so its value is drawn as a horizontal line across the
            // full control width, whatever its time.
            if (cItem.PointS.Count == 1)
            {
                float nPosX1 = 0f;
                float nPosY1 = ucAxisView.CalcPosY(cItem.PointS[0].Value * cItem.Scale) ;
                float nPosX2 = this.Width - 1;
                float nPosY2 = nPosY1;
                cItemInfo.PathInfo.AddLine(nPosX1, nPosY1, nPosX2 , nPosY2);
                return;
            }

            for (int nIndex = 0; nIndex < cItem.PointS.Count; nIndex++)
            {
                CSeriesPoint cCurPoint = cItem.PointS[nIndex];

                // Zero values are skipped entirely. They neither draw nor become the previous
                // point, so the step carries the last non-zero value across them.
                if (cCurPoint.Value == 0)
                    continue;

                // The first non-zero point at or after the first visible time starts the path. If
                // an earlier point exists, the path steps in from it so the held value enters from
                // the left. For a previous point at (100,50) and current at (140,30), this adds
                // (100,50)-(140,50) and then (140,50)-(140,30).
                if (!bStarted && IsFirstVisiblePoint(cCurPoint))
                {
                    bStarted = true;

                    nCurX = m_ucTimeView.CalcPosX(cCurPoint.Time);
                    nCurY = ucAxisView.CalcPosY(cCurPoint.Value * cItem.Scale);

                    // PointIndexFrom assumes the previous kept point sits directly before the
                    // current index.
                    cItemInfo.PointIndexFrom = cPrePoint == null ? nIndex : nIndex - 1;
                    cItemInfo.PointIndexTo = nIndex;

                    if (cPrePoint != null)
                    {
                        nPreX = m_ucTimeView.CalcPosX(cPrePoint.Time);
                        nPreY = ucAxisView.CalcPosY(cPrePoint.Value * cItem.Scale);
                        cItemInfo.PathInfo.AddLine(nPreX, nPreY, nCurX, nPreY);
                        cItemInfo.PathInfo.AddLine(nCurX, nPreY, nCurX, nCurY);
                    }
                }
                else if (bStarted && nIndex == cItem.PointS.Count - 1)
                {
                    nCurX = m_ucTimeView.CalcPosX(cCurPoint.Time);
                    cItemInfo.PathInfo.AddLine(nPreX, nPreY, nCurX, nPreY);
                    return;
                }
                else if (bStarted && !bEnded && IsInsideViewRange(cCurPoint))
                {
                    nCurX = m_ucTimeView.CalcPosX(cCurPoint.Time);
                    nCurY = ucAxisView.CalcPosY(cCurPoint.Value * cItem.Scale);
                    cItemInfo.PathInfo.AddLine(nPreX, nPreY, nCurX, nPreY);
                    cItemInfo.PathInfo.AddLine(nCurX, nPreY, nCurX, nCurY);
                }
                else if (bStarted && !bEnded && IsLastVisiblePoint(cCurPoint))
                {
                    float nLastX = m_ucTimeView.CalcPosX(cCurPoint.Time);
                    cItemInfo.PointIndexTo = nIndex;
                    cItemInfo.PathInfo.AddLine(nPreX, nPreY, nLastX, nPreY);
                    return;
                }

                // Runs for points before the visible range too. The point just before the range is
                // then available as cPrePoint for the entry step.
                cPrePoint = cCurPoint;

                nPreX = nCurX;
                nPreY = nCurY;
            }
        }

        /// <summary>
        /// Determines whether given CSeriesPoint will be visible between range.
        /// </summary>
        /// <param name="cPoint">representation of point</param>
        /// <returns></returns>
        protected bool IsInsideViewRange(CSeriesPoint cPoint)
        {
            // Half-open on purpose: a point exactly at LastVisibleTime fails here and is handled
            // by IsLastVisiblePoint instead.
            return cPoint.Time >= m_ucTimeView.FirstVisibleTime && cPoint.Time < m_ucTimeView.LastVisibleTime;
        }

        /// <summary>
        /// Determines whether given CSeriesPoint will be first visible point between range.
        /// </summary>
        /// <param name="cPoint">representation of point</param>
        /// <returns></returns>
        protected bool IsFirstVisiblePoint(CSeriesPoint cPoint)
        {
            // Only a lower bound: in UpdateViewInfo it is tested only while no point has started
            // yet, so it finds the first point at or after the visible start.
            return cPoint.Time >= m_ucTimeView.FirstVisibleTime;
        }

        /// <summary>
        /// Determines whether given CSeriesPoint will be last visible point between range.
        /// </summary>
        /// <param name="cPoint">representation of point</param>
        /// <returns></returns>
        protected bool IsLastVisiblePoint(CSeriesPoint cPoint)
        {
            // True for the boundary point itself and for any later point, so the first such point
            // reached ends the path.
            return cPoint.Time >= m_ucTimeView.LastVisibleTime;
        }
        #endregion
        #endregion

        #region Event methods
        #region Mouse event processing
        protected void StartMoveTime()
        {
            m_ucTimeView.StartMoveTime();
        }

        protected void EndMoveTime()
        {
            m_ucTimeView.EndMoveTime();
        }

        protected void MoveTimeBy(float nDelta)
        {
            // Sub-pixel deltas are ignored, so tiny mouse jitters do not pan the time line.
            if (Math.Abs(nDelta) < 1)
                return;

            m_ucTimeView.MoveTime(nDelta);
        }

        protected void TimeZoomBy(float nPos, float nDelta)
        {
            if (Math.Abs(nDelta) < 1)
                return;

            // The time under the cursor is captured before zooming, and the view is shifted
            // afterward by how far that time moved. The point under the mouse stays fixed while
            // the scale changes.
            DateTime dtTime = TimeView.CalcTime(nPos);

            // A negative wheel delta zooms out and a positive one zooms in.
            if (nDelta < 0)
                m_ucTimeView.ZoomOut();
            else
                m_ucTimeView.ZoomIn();

            TimeView.MoveTime(dtTime - TimeView.CalcTime(nPos));
        }

        protected void TreeZoomBy(float nPos, float nDelta)
        {
            if (Math.Abs(nDelta) < 1)
                return;

            // Same anchor technique as TimeZoomBy on the left axis: the value at the cursor's y is
            // read before zooming. The view is then moved by the pixel offset that value gained.
            double nValue = m_ucAxisLView.CalcValue(nPos);
            if (nDelta < 0)
                m_ucAxisLView.ZoomOut();
            else if (nDelta > 0)
                m_ucAxisLView.ZoomIn();
            m_ucAxisLView.MoveViewPosition(m_ucAxisLView.CalcPosY(nValue) - nPos);
        }

        /// <summary>
        /// Applies one zoom step to both the time line and the left axis. Here a positive delta
        /// zooms out, the opposite of TimeZoomBy and TreeZoomBy.
        /// </summary>
        protected void ZoomBy(float nDelta)
        {
            if (nDelta > 0)
            {
                m_ucTimeView.ZoomOut();
                m_ucAxisLView.ZoomOut();
            }
            else
            {
                m_ucTimeView.ZoomIn();
                m_ucAxisLView.ZoomIn();
            }
        }

        /// <summary>
        /// Coordinates are clamped to the control's size, so a drag that leaves the control zooms
        /// only by the part inside it.
        /// </summary>
        protected void ZoomBy(Point ptStart, Point ptEnd)
        {
            m_ucTimeView.ZoomRatio(Math.Abs(ptStart.X.LimitToRange(0, Width) - ptEnd.X.LimitToRange(0, Width)));
            m_ucAxisLView.Zoom(Math.Abs(ptStart.Y.LimitToRange(0, Height) - ptEnd.Y.LimitToRange(0, Height)));
        }

        protected void DrawRubber(Graphics graphics)
        {
            // The rubber band exists only while the right button is held, which matches the zoom
            // mode set in OnMouseDown.
            if(MouseButtons != MouseButtons.Right) return;

            Point ptCurrent = PointToClient(MousePosition);

            // Min and Abs normalize the rectangle, so dragging in any direction from the press
            // point gives a non-negative width and height.
            Rectangle rt = new Rectangle(Math.Min(m_pntMousePos.X, ptCurrent.X),
                Math.Min(m_pntMousePos.Y, ptCurrent.Y),
                Math.Abs(m_pntMousePos.X - ptCurrent.X),
                Math.Abs(m_pntMousePos.Y - ptCurrent.Y));

            Pen pen = new Pen(Color.Blue);
            pen.DashStyle = DashStyle.Dash;
            graphics.DrawRectangle(pen, rt);
            pen.Dispose();
        }
        #endregion

        #region Drawing event processing
        protected void DrawTimeLine(Graphics g, bool bShowMinorGrid)
        {
            // Skips drawing when views are missing or the control is smaller than one time unit or
            // one column header, since line positions would be meaningless.
            if (m_ucTreeView == null || m_ucTimeView == null || Width < m_ucTimeView.VisibleUnitWidth || Height < m_ucTreeView.ColumnHeight)
                return;

            Rectangle rt = this.ClientRectangle;
            float nWidth = rt.Width;
            rt = this.ClientRectangle;
            float nHeight = rt.Height;

            int nIndex = 0;
            float nPos = 0;
            // Asks the time view for successive line positions and stops at the first one past the
            // right edge. It also stops if the time view returns a negative position.
            while (nPos >= 0)
            {
                nPos = m_ucTimeView.GetNextTimeLinePosX(nIndex, nPos);
                if (nPos > nWidth)
                    break;

                g.DrawLine(Pens.Gray, nPos, 0, nPos, nHeight);
                nIndex++;
            }
        }

        protected void DrawTimeZoneS(Graphics g)
        {
            // Same size and attachment guard as the other time-based drawing methods.
            if (m_ucTreeView == null || m_ucTimeView == null || Width < m_ucTimeView.UnitWidth || Height < m_ucTreeView.ColumnHeight)
                return;

            Rectangle rt = this.ClientRectangle;
            float nWidth = rt.Width;
            rt = this.ClientRectangle;
            float nHeight = rt.Height;

            // One brush is reused for every zone, with only its color changed per zone, and
            // disposed once after the loop.
            SolidBrush brush = new SolidBrush(Color.FromArgb(240, 240, 240));

            RectangleF rtf = new RectangleF();

            for (int nIndex = 0; nIndex < m_ucTimeView.TimeZoneS.Count; nIndex++)
            {
                CTimeZone cZone = m_ucTimeView.TimeZoneS[nIndex];

                // Zones wholly outside the visible time span are skipped. Partly visible zones are
                // clipped to the control by clamping the left edge at 0 and the right edge at the
                // width.
                if (cZone.To < m_ucTimeView.FirstVisibleTime || cZone.From > m_ucTimeView.LastVisibleTime)
                    continue;

                float nTemp = m_ucTimeView.CalcPosX(cZone.From);
                if (nTemp < 0d)
                    nTemp = 0f;

                rtf.X = nTemp;
                nTemp = m_ucTimeView.CalcPosX(cZone.To);
                if (nTemp > nWidth)
                    nTemp = nWidth;

                rtf.Width = nTemp - rtf.X;

                rtf.Y = 0;
                rtf.Height = nHeight;

                brush.Color = cZone.Color;
                g.FillRectangle(brush, rtf);
            }
            brush.Dispose();
        }

        protected void DrawTimeCriteria(Graphics g)
        {
            // Draws nothing unless the time view has its criteria display switched on.
            if (m_ucTreeView == null || m_ucTimeView == null || !m_ucTimeView.visibleTimeCriteria || Width < m_ucTimeView.UnitWidth || Height < m_ucTreeView.ColumnHeight)
                return;

            CTimeIndicator cIndicator = m_ucTimeView.TimeCriteria;

            if (cIndicator == null) return;

            Rectangle rt = this.ClientRectangle;
            float nWidth = rt.Width;
            rt = this.ClientRectangle;
            float nHeight = rt.Height;

            // Bounds are inclusive on both ends, so a criteria time exactly at either visible edge
            // is still drawn.
            if (cIndicator.Time < m_ucTimeView.FirstVisibleTime || cIndicator.Time > m_ucTimeView.LastVisibleTime)
                return;

            float nPos = m_ucTimeView.CalcPosX(cIndicator.Time);
            Pen pen = cIndicator.Pen;
            g.DrawLine(pen, nPos, 0, nPos, nHeight);
            pen.Dispose();
        }

        /// <summary>
        /// Draws three indicator lists in turn. Row 0, 1 or 2 of VisibleTimeIndicator, indexed by
        /// position within that list, decides whether each indicator is shown.
        /// </summary>
        protected void DrawTimeIndicatorS(Graphics g)
        {
            if (m_ucTreeView == null || m_ucTimeView == null || Width < m_ucTimeView.UnitWidth || Height < m_ucTreeView.ColumnHeight)
                return;

            Rectangle rt = this.ClientRectangle;
            float nWidth = rt.Width;
            rt = this.ClientRectangle;
            float nHeight = rt.Height;

            Pen pen = new Pen(Color.Black, 2);

            for (int nIndex = 0; nIndex < m_ucTimeView.TimeIndicatorS1.Count; nIndex++)
            {
                CTimeIndicator cIndicator = m_ucTimeView.TimeIndicatorS1[nIndex];

                if (
                    m_ucTimeView.VisibleTimeIndicator[0, nIndex] &&
                    cIndicator.Time >= m_ucTimeView.FirstVisibleTime &&
                    cIndicator.Time <= m_ucTimeView.LastVisibleTime)
                {
                    float nPos = m_ucTimeView.CalcPosX(cIndicator.Time);
                    // Each visible indicator is drawn with its own pen; the pen created above is
                    // replaced by the first indicator drawn.
                    pen = cIndicator.Pen;
                    g.DrawLine(pen, nPos, 0, nPos, nHeight);
                }
            }

            for (int nIndex = 0; nIndex < m_ucTimeView.TimeIndicatorS2.Count; nIndex++)
            {
                CTimeIndicator cIndicator = m_ucTimeView.TimeIndicatorS2[nIndex];

                if (
                    m_ucTimeView.VisibleTimeIndicator[1, nIndex] &&
                    cIndicator.Time >= m_ucTimeView.FirstVisibleTime &&
                    cIndicator.Time <= m_ucTimeView.LastVisibleTime)
                {
                    float nPos = m_ucTimeView.CalcPosX(cIndicator.Time);
                    pen = cIndicator.Pen;
                    g.DrawLine(pen, nPos, 0, nPos, nHeight);
                }
            }

            for (int nIndex = 0; nIndex < m_ucTimeView.TimeIndicatorS3.Count; nIndex++)
            {
                CTimeIndicator cIndicator = m_ucTimeView.TimeIndicatorS3[nIndex];

                if (
                    m_ucTimeView.VisibleTimeIndicator[2, nIndex] &&
                    cIndicator.Time >= m_ucTimeView.FirstVisibleTime &&
                    cIndicator.Time <= m_ucTimeView.LastVisibleTime)
                {
                    float nPos = m_ucTimeView.CalcPosX(cIndicator.Time);
                    pen = cIndicator.Pen;
                    g.DrawLine(pen, nPos, 0, nPos, nHeight);
                }
            }
            pen.Dispose();
        }
        
        protected void DrawGridLine(Graphics g)
        {
            // Only the left axis provides tick positions, so the grid follows the left axis scale
            // even when series use the right axis.
            if (m_ucAxisLView == null || m_ucTimeView == null || ! this.isVisibleGrid)
                return;

            //only left axis will draw gridlines
            float nHeight = g.ClipBounds.Height;

            int nTickIndex = 0;
            float nPos = 0;
            // Walks tick positions from the top. It stops at a negative position or one below the
            // control's height, drawing a full-width line at each tick.
            while (nPos >= 0)
            {
                nPos = m_ucAxisLView.GetNextTickPosY(nTickIndex, nPos);
                if (nPos < 0 || nPos > Height)
                    break;

                g.DrawLine(Pens.LightGray, 0, nPos, Width, nPos);

                nTickIndex++;
            }
        }

        protected void DrawSeries(Graphics g)
        {
            // All four attached views are required, even though a given series uses only one axis.
            if (  m_ucAxisLView == null 
                ||m_ucAxisRView == null
                ||m_ucTimeView == null
                ||m_ucTreeView == null
                ||this.Width < m_ucTimeView.UnitWidth 
                ||this.Height < m_ucTreeView.ColumnHeight)
                return;

            // Draws from the cache built during the last RefreshView, not from the current rows,
            // so geometry is never computed during paint.
            for (int nIndex = 0; nIndex < m_cViewItemS.Count; nIndex++)
            {
                var item          = this.m_cViewItemS.ElementAt(nIndex);
                CSeriesItem       cItem = item.Key;
                item              = this.m_cViewItemS.ElementAt(nIndex);
                CSeriesViewItemInfo cItemInfo = item.Value;

                DrawSeries(g, cItem, cItemInfo);
            }
        }

        protected void DrawSeries(Graphics g, CSeriesItem cItem, CSeriesViewItemInfo cItemInfo)
        {
            try
            {
                // Items with an empty path or with ShowPoint off are skipped. The pen width comes
                // from the item's PointSize and its color from the item.
                if (cItemInfo.PathInfo.PointCount == 0 || !cItem.ShowPoint)
                    return;

                PointF[] aryPoint = cItemInfo.PathInfo.PathPoints;

                Pen penPoint = new Pen(cItem.Color, cItem.PointSize);
                g.DrawPath(penPoint, cItemInfo.PathInfo);
                penPoint.Dispose();

                cItemInfo.PathInfo.ClearMarkers();
            }
            catch (Exception e)
            {
                // Drawing errors are written to the console and swallowed, so one failing series
                // does not stop the others or the rest of OnPaint.
                Console.WriteLine("Error : {0} [{1}]", e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                e.Data.Clear();
            }
        }
        #endregion

        #endregion

        #region Override methods
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // Painting is suppressed along with refreshing while BeginUpdate is in effect.
            if (!m_bUpdateView)
                return;

            // Order sets the layering: zone backgrounds first, then grid, series, the criteria
            // line and indicator lines, with the rubber band last so it sits on top.
            DrawTimeZoneS(pe.Graphics);
            DrawGridLine(pe.Graphics);
            DrawSeries(pe.Graphics);
            DrawTimeCriteria(pe.Graphics);
            DrawTimeIndicatorS(pe.Graphics);
            DrawRubber(pe.Graphics);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // A new size changes every pixel position, so the cached paths are rebuilt.
            RefreshView();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (m_ucTreeView == null || m_ucTimeView == null)
                return;

            // A left press first hit-tests the time view. If an indicator is selected, the drag
            // moves that indicator; otherwise it pans the time line. Only panning starts a
            // time-move session.
            if (e.Button == MouseButtons.Left)
            {
                m_EMSeriesChartActionType = EMSeriesChartViewActionType.MoveTime;

                TimeView.HitTestBy(e.Location);

                if (TimeView.SelectedIndicator != null)
                {
                    m_EMSeriesChartActionType = EMSeriesChartViewActionType.MoveTimeIndicator;
                }

                if (m_EMSeriesChartActionType == EMSeriesChartViewActionType.MoveTime)
                    StartMoveTime();
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right press starts rubber-band zooming; the band is drawn by DrawRubber on
                // each invalidate.
                m_EMSeriesChartActionType = EMSeriesChartViewActionType.Zoom;
            }

            // Recorded for every button, as the anchor for whichever mode was chosen.
            m_pntMousePos = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (m_EMSeriesChartActionType == EMSeriesChartViewActionType.MoveTime)
            {
                // The position is updated after each move, so each call pans only by the movement
                // since the last event. Panning uses previous minus current x, while indicator
                // dragging uses current minus previous x.
                float nDelta = m_pntMousePos.X - e.Location.X;
                m_pntMousePos = e.Location;
                MoveTimeBy(nDelta);
            }
            else if (m_EMSeriesChartActionType == EMSeriesChartViewActionType.MoveTimeIndicator)
            {
                float nDelta = e.Location.X - m_pntMousePos.X;
                m_pntMousePos = e.Location;
                m_ucTimeView.MoveTimeIndicatorBy(nDelta);
            }
            else if (m_EMSeriesChartActionType == EMSeriesChartViewActionType.Zoom)
            {
                // Zoom mode only repaints, so DrawRubber can show the band up to the current
                // cursor.
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (m_EMSeriesChartActionType == EMSeriesChartViewActionType.Zoom)
            {
                // A horizontal drag over 10 pixels counts as a zoom; a shorter one is taken as a
                // click and shows the context menu instead.
                if (Math.Abs(m_pntMousePos.X - e.Location.X) > 10)
                {
                    int nMinX = Math.Min(m_pntMousePos.X, e.Location.X);

                    // Pans so the left edge of the selection becomes the left edge of the view
                    // before zooming by the selection width. If the time zoom is refused, the pan
                    // is undone and the method returns early, so the mode and cursor are not
                    // reset.
                    MoveTimeBy(nMinX);
                    // Values at the top and bottom of the selection are read before the axis zoom
                    // changes the scale. Their midpoint is then re-centered, so a band from y=50
                    // to y=150 centers on the value that was at y=100.
                    double nStartVal = m_ucAxisLView.CalcValue(Math.Min(m_pntMousePos.Y, e.Location.Y).LimitToRange(0, this.Height));
                    double nEndVal = m_ucAxisLView.CalcValue(Math.Max(m_pntMousePos.Y, e.Location.Y).LimitToRange(0, this.Height));

                    if (!m_ucTimeView.ZoomRatio((float)Math.Abs(m_pntMousePos.X.LimitToRange(0, Width) - e.Location.X.LimitToRange(0, Width))))
                    {
                        MoveTimeBy(-1 * nMinX);
                        return;
                    }
                    m_ucAxisLView.Zoom((float)Math.Abs(m_pntMousePos.Y.LimitToRange(0, Height) - e.Location.Y.LimitToRange(0, Height)));
                    m_ucAxisLView.SetViewPosition(m_ucAxisLView.CalcPosY((nStartVal + nEndVal) * 0.5));

                    if (ContextMenuStrip != null)
                        ContextMenuStrip.Visible = false;
                }
                else
                {
                    if (ContextMenuStrip != null)
                        ContextMenuStrip.Visible = true;
                }
            }
            else if (m_EMSeriesChartActionType == EMSeriesChartViewActionType.MoveTime)
            {
                EndMoveTime();
            }

            // Reached for every completed action except a refused zoom, returning the control to
            // idle.
            m_EMSeriesChartActionType = EMSeriesChartViewActionType.None;

            this.Cursor = Cursors.Default;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Shift zooms the value axis around the cursor, Control zooms time around the cursor,
            // and both zoom both. With no modifier the left axis scrolls by the opposite of the
            // wheel delta.
            switch (ModifierKeys)
            {
                case Keys.Shift:
                    TreeZoomBy(e.Location.Y, e.Delta);
                    return;
                case Keys.Control:
                    TimeZoomBy(e.Location.X, e.Delta);
                    return;
                case Keys.Shift | Keys.Control:
                    TimeZoomBy(e.Location.X, e.Delta);
                    TreeZoomBy(e.Location.Y, e.Delta);
                    return;
                default:
                    m_ucAxisLView.MoveViewPosition(-1 * e.Delta);
                    return;
            }
        }

        protected void OnMouseWheelEvent(MouseEventArgs e)
        {
            // Runs the same modifier handling as OnMouseWheel and then applies it again, so each
            // call acts twice.
            this.OnMouseWheel(e);
            switch (ModifierKeys)
            {
                case Keys.Shift:
                    TreeZoomBy(e.Location.Y, e.Delta);
                    return;
                case Keys.Control:
                    TimeZoomBy(e.Location.X, e.Delta);
                    return;
                case Keys.Shift | Keys.Control:
                    TimeZoomBy(e.Location.X, e.Delta);
                    TreeZoomBy(e.Location.Y, e.Delta);
                    return;
                default:
                    m_ucAxisLView.MoveViewPosition(-1 * e.Delta);
                    return;
            }
        }

        /// <summary>
        /// Any change in the time view shifts point positions, so the cached paths are rebuilt and
        /// repainted.
        /// </summary>
        protected void m_ucTimeView_UEventViewRefreshed(object sender)
        {
            RefreshView();
        }

        /// <summary>
        /// Shared by both axis views; either axis changing rebuilds every series path, whichever
        /// axis the series uses.
        /// </summary>
        protected void m_ucAxisView_UEventViewRefreshed(object sender)
        {
            RefreshView();
        }

        /// <summary>
        /// Tree changes may add, remove or alter rows, so the cache is rebuilt from the current
        /// rows.
        /// </summary>
        protected void m_ucTreeView_UEventViewRefreshed(object sender)
        {
            RefreshView();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose rather than a
            // finalizer, then lets the base class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// NOTE: DO NOT MODIFY THIS METHOD
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
        }

        #endregion
    }
}
