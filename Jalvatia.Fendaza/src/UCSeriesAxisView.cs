/*
 * Draws a vertical value axis, maps between values and pixel positions, and lets the axis be
 * dragged, scrolled and zoomed. AutoUpdateRange or ManualUpdateRange first sets a value range, and
 * UpdateRange widens it into a whole range that UpdateTick splits into major and minor ticks.
 * UpdateBound sizes the whole bound as the height inside the two margins times the zoom factor.
 * m_nWholeBoundViewPoint then picks which part of that bound is visible, and ToViewPoint and
 * ToWholePoint convert between bound points and control pixels. Dragging, scrolling and zooming
 * change these fields and then call RefreshView, which invalidates the control and calls
 * GenerateViewRefreshEvent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;

namespace Jalvatia.Fendaza
{
    public class UCSeriesAxisView : UCCanvas, ISeriesAxisView
    {
        protected bool m_bShowMinorGridLine = true;
        protected bool m_bAutoRangeMode = true;
        protected int m_iMinorTickCount = 5;

        /// <summary>
        /// The range actually drawn on the axis, widened by UpdateRange from m_nMinValue and
        /// m_nMaxValue.
        /// </summary>
        protected double m_nWholeRangeMinimum;
        protected double m_nWholeRangeMaximum = 1.0;
        /// <summary>
        /// The full axis length in pixels at the current zoom: whole point 0 is the maximum end,
        /// and this height is the minimum end.
        /// </summary>
        protected float m_nWholeBoundHeight = 10;
        /// <summary>
        /// The whole point shown at the control's vertical centre.
        /// </summary>
        protected float m_nWholeBoundViewPoint;
        /// <summary>
        /// The whole points at the top and bottom margins; the scroll bar reads them to size its
        /// range.
        /// </summary>
        protected float m_nViewBoundTopPoint;
        protected float m_nViewBoundBottomPoint;

        /// <summary>
        /// The blank margin in pixels kept above and below the ticks.
        /// </summary>
        protected float m_nViewOffSet = 10;

        protected float m_nZoomFactor = 1;

        protected float m_nMajorTickHeight;
        protected double m_nMajorTickUnit = 0.1;
        protected float m_nMinorTickHeight;
        protected double m_nMinorTickUnit = 0.02;

        /// <summary>
        /// The requested range after rounding; the whole range is derived from it.
        /// </summary>
        protected double m_nMinValue;
        protected double m_nMaxValue = 1;

        /// <summary>
        /// Drag state: the action set on mouse down and the last pointer position, which is
        /// replaced on each move so that each delta covers only that step.
        /// </summary>
        protected EMSeriesChartViewActionType m_emActionType;
        protected PointF m_pntMousePos;

        protected EMAxisViewType m_emAxisType;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The range is set before UpdateBound because UpdateBound recomputes ticks from it;
        /// UpdateBound then replaces the default bound height with one based on the real Height.
        /// </summary>
        public UCSeriesAxisView()
        {
            InitializeComponent();

            AutoUpdateRange(0, 1);

            UpdateBound();
        }

        public UCSeriesAxisView(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();

            AutoUpdateRange(0, 1);

            UpdateBound();
        }

        #region Public Method
        public bool ShowMinorGridLine
        {
            get { return m_bShowMinorGridLine; }
            set { m_bShowMinorGridLine = value; }
        }

        public bool AutoRangeMode
        {
            get { return m_bAutoRangeMode; }
            set { m_bAutoRangeMode = value; }
        }

        public int MinorTickCount
        {
            get { return m_iMinorTickCount; }
            set { m_iMinorTickCount = value; }
        }

        public double WholeRangeMinimum
        {
            get { return m_nWholeRangeMinimum; }
        }

        public double WholeRangeMaxmum
        {
            get { return m_nWholeRangeMaximum; }
        }

        public float WholeBoundHeight
        {
            get { return m_nWholeBoundHeight; }
        }

        public float WholeBoundViewPoint
        {
            get { return m_nWholeBoundViewPoint; }
        }

        public float ViewBoundTopPoint
        {
            get { return m_nViewBoundTopPoint; }
        }

        public float ViewBoundBottomPoint
        {
            get { return m_nViewBoundBottomPoint; }
        }

        public float ViewOffSet
        {
            get { return m_nViewOffSet; }
        }

        public EMAxisViewType AxisViewType
        {
            get { return m_emAxisType; }
            set { m_emAxisType = value; }
        }

        public void RefreshView()
        {
            // Nothing happens while the base's m_bUpdateView flag is cleared; EndUpdate calls back
            // here after base.EndUpdate.
            if (!m_bUpdateView) return;

            Invalidate();

            GenerateViewRefreshEvent();
        }

        public void BeginUpdate()
        {
            base.BeginUpdate();
        }

        public void EndUpdate()
        {
            base.EndUpdate();

            RefreshView();
        }

        public int NumLength(long number)
        {
            // Returns the digit count of the magnitude: 0 gives 1 and -250 gives 3. Zero is
            // handled separately because Log10 of 0 is negative infinity.
            if (number == 0) return 1;
            return (int)Math.Log10(number > 0 ? number : -number) + 1;
        }

        public void AutoUpdateRange(double nMinValue, double nMaxValue)
        {
            if (!m_bAutoRangeMode) return;

            // Each end keeps three significant figures. For example, 1234.5 has length 4, scales
            // to 1.2345, rounds to 1.23 and scales back to about 1230.
            int iMinLength = NumLength((int)nMinValue);
            int iMaxLength = NumLength((int)nMaxValue);

            double nMin = nMinValue / Math.Pow(10, iMinLength - 1);
            double nMax = nMaxValue / Math.Pow(10, iMaxLength - 1);

            double nNewMin = Math.Round(nMin, 2) * Math.Pow(10, iMinLength - 1);
            double nNewMax = Math.Round(nMax, 2) * Math.Pow(10, iMaxLength - 1);

            m_nMinValue = Math.Min(nNewMin, nNewMax);
            m_nMaxValue = Math.Max(nNewMin, nNewMax);
            // Equal ends are pulled apart by one so that the Log10 below gets a positive argument.
            if (m_nMaxValue == m_nMinValue)
                m_nMaxValue++;

            // The snap unit is one hundredth of the range's power of ten: for 0 to 1230, Log10 is
            // about 3.09, so the unit is 100.
            double nMinUnit = Math.Pow(10, Math.Floor(Math.Log10(m_nMaxValue - m_nMinValue) - 1));

            // The maximum is raised to the next unit, unless it passes a multiple by at most a
            // tenth of a unit, in which case it is cut down. For example, 1230 leaves 30, which
            // exceeds 10, so it becomes 1300.
            m_nMaxValue = m_nMaxValue - (m_nMaxValue % nMinUnit) + ((m_nMaxValue % nMinUnit) > (nMinUnit / 10) ? nMinUnit : 0);
            // % keeps the dividend's sign, so only a negative remainder needs the extra step down.
            m_nMinValue = m_nMinValue - (m_nMinValue % nMinUnit) - ((m_nMinValue % nMinUnit) < -(nMinUnit / 10) ? nMinUnit : 0);

            UpdateRange();
        }

        public void ManualUpdateRange(double nMinValue, double nMaxValue)
        {
            // This is ignored in auto mode; here the ends are used as given and only put in order.
            if (m_bAutoRangeMode) return;

            m_nMinValue = Math.Min(nMinValue, nMaxValue);
            m_nMaxValue = Math.Max(nMinValue, nMaxValue);

            UpdateRange();
        }

        public void MoveViewPosition(float nDelta)
        {
            // A positive delta moves the window toward the minimum end, and nTopPoint, the whole
            // point at the lower margin, may not pass the whole height. For example, Height 220,
            // offset 10, whole height 400 and view point 300 give 400, so the move is dropped.
            if (nDelta > 0)
            {
                float nTopPoint = m_nWholeBoundViewPoint + 0.5f * Height - m_nViewOffSet;
                if (nTopPoint == m_nWholeBoundHeight) return;
                if (nTopPoint + nDelta > m_nWholeBoundHeight)
                    nDelta = m_nWholeBoundHeight - nTopPoint;

                m_nWholeBoundViewPoint += nDelta;
                m_nViewBoundTopPoint = ToWholePoint(m_nViewOffSet);
                m_nViewBoundBottomPoint = ToWholePoint(Height - m_nViewOffSet);
            }
            else if (nDelta < 0)
            {
                // A negative delta moves the window toward the maximum end and stops at whole
                // point 0. With view point 300, a delta of -250 is cut to -200, which leaves the
                // view point at 100.
                float nBottomPoint = m_nWholeBoundViewPoint - 0.5f * Height + m_nViewOffSet;
                if (nBottomPoint < 0) return;
                if (nBottomPoint + nDelta < 0)
                    nDelta = -1 * nBottomPoint;

                m_nWholeBoundViewPoint += nDelta;
                m_nViewBoundTopPoint = ToWholePoint(m_nViewOffSet);
                m_nViewBoundBottomPoint = ToWholePoint(Height - m_nViewOffSet);
            }

            RefreshView();
        }

        public void SetViewPosition(float point)
        {
            // The point is taken as given; no clamp to the whole bound is applied.
            m_nWholeBoundViewPoint = point;
            m_nViewBoundTopPoint = ToWholePoint(m_nViewOffSet);
            m_nViewBoundBottomPoint = ToWholePoint(Height - m_nViewOffSet);

            RefreshView();
        }

        public void ZoomIn()
        {
            m_nZoomFactor += 0.5f;

            UpdateBound();
            RefreshView();
        }

        public void ZoomOut()
        {
            // The factor is kept at 1 or more, so the whole bound is never shorter than the space
            // between the margins.
            m_nZoomFactor -= 0.5f;

            if (m_nZoomFactor < 1)
                m_nZoomFactor = 1;

            UpdateBound();
            RefreshView();
        }

        public void Zoom(float height)
        {
            if(height >0)
            {
                // The whole bound is scaled by Height / height. For example, Height 220, offset
                // 10, whole height 200 and height 110 give a bound of 400 and a factor of 2.00. A
                // non-positive height only re-derives the factor from the current bound.
                m_nWholeBoundHeight = Height / (height / m_nWholeBoundHeight);
            }

            m_nZoomFactor = m_nWholeBoundHeight / (Height - 2 * m_nViewOffSet);
            m_nZoomFactor = (float)Math.Round(m_nZoomFactor, 2);

            // UpdateBound rebuilds the bound from the rounded factor, so the height set above does
            // not survive as computed.
            UpdateBound();
            RefreshView();
        }

        public void ResetZoom()
        {
            m_nZoomFactor = 1;

            UpdateBound();
            RefreshView();
        }

        public void ZoomByRatio(float ratio)
        {
            // Ratios below 1 are raised to 1.
            m_nZoomFactor = ratio;

            if (m_nZoomFactor < 1)
                m_nZoomFactor = 1;

            UpdateBound();
            RefreshView();
        }


        public float CalcPosY(double nValue)
        {
            // The value's distance from the minimum, in major ticks, is multiplied by the tick
            // height and measured up from the minimum end. With range 0 to 2000, whole height 200
            // and zoom 1, the value 1000 lands at whole point 100, which is view y 110.
            return ToViewPoint(m_nWholeBoundHeight - (float)((nValue - m_nWholeRangeMinimum) / m_nMajorTickUnit) * m_nMajorTickHeight);
        }

        public double CalcValue(float nPosY)
        {
            // This is the inverse of CalcPosY, but it goes through ToWholePoint, which clamps the
            // window start at 0.
            return ((m_nWholeBoundHeight - ToWholePoint(nPosY)) / m_nMajorTickHeight) * m_nMajorTickUnit + m_nWholeRangeMinimum;
        }

        public float GetNextTickPosY(int iTickIndex, float nPrevPosY)
        {
            // Index 0 gives the minimum's position; each later tick is one major tick height
            // higher on screen.
            if (iTickIndex == 0)
                return ToViewPoint(m_nWholeBoundHeight);

            return nPrevPosY - m_nMajorTickHeight;
        }
        #endregion Public Method

        #region Protected Method
        protected void UpdateRange()
        {
            // The range is widened outward to multiples of 10 to the power GetDecimalPoint(range).
            // For example, 0 to 1300 gives power 3, so the ends become 0 and 2000. The checks
            // after each truncation step outward, which keeps a minimum of -1300 at -2000 rather
            // than -1000.
            if (m_bAutoRangeMode)
            {
                double nRange = m_nMaxValue - m_nMinValue;
                if (nRange == 0)
                {
                    m_nMaxValue++;
                    nRange = 1;
                }

                int iDecimalPoint = GetDecimalPoint(nRange);
                double nDivider = Math.Pow(10, iDecimalPoint);

                int iMin = (int)(m_nMinValue / nDivider);
                int iMax = (int)(m_nMaxValue / nDivider);

                m_nWholeRangeMinimum = iMin * nDivider;
                if (m_nWholeRangeMinimum > m_nMinValue)
                    m_nWholeRangeMinimum = (iMin - 1) * nDivider;

                m_nWholeRangeMaximum = iMax * nDivider;
                if (m_nWholeRangeMaximum < m_nMaxValue)
                    m_nWholeRangeMaximum = (iMax + 1) * nDivider;
            }
            else
            {
                m_nWholeRangeMinimum = m_nMinValue;
                m_nWholeRangeMaximum = m_nMaxValue;
            }

            UpdateTick();
        }

        protected void UpdateBound()
        {
            // The margins are excluded before the zoom factor is applied.
            m_nWholeBoundHeight = (Height - 2 * m_nViewOffSet) * m_nZoomFactor;
            UpdateTick();

            // When zoomed, the expression turns the current centre into a value and straight back,
            // which leaves the view point at its previous whole point. At zoom 1 the centre is
            // reset to the middle, so the whole axis fits between the margins.
            m_nWholeBoundViewPoint = m_nZoomFactor != 1 ? m_nWholeBoundHeight - (float)(((m_nWholeBoundHeight - m_nWholeBoundViewPoint) / m_nMajorTickHeight * m_nMajorTickUnit + m_nWholeRangeMinimum - m_nWholeRangeMinimum) / m_nMajorTickUnit) * m_nMajorTickHeight : m_nWholeBoundHeight / 2f;
            // Both bounds are widened by 20 pixels here, while MoveViewPosition and
            // SetViewPosition set them without that margin.
            m_nViewBoundTopPoint = ToWholePoint(m_nViewOffSet) - 20;
            m_nViewBoundBottomPoint = ToWholePoint(Height - m_nViewOffSet) + 20;
        }

        protected void UpdateTick()
        {
            // The whole range is split into 20 major intervals, so the major tick height is the
            // whole height divided by 20. For example, 400 gives 20 px, and 5 minor ticks give 4
            // px spacing.
            m_nMajorTickUnit = (m_nWholeRangeMaximum - m_nWholeRangeMinimum) / 20;
            m_nMinorTickUnit = m_nMajorTickUnit / m_iMinorTickCount;

            m_nMajorTickHeight = m_nWholeBoundHeight / (float)((m_nWholeRangeMaximum - m_nWholeRangeMinimum) / m_nMajorTickUnit);
            m_nMinorTickHeight = m_nMajorTickHeight / m_iMinorTickCount;
        }

        protected int GetDecimalPoint(double nValue)
        {
            // For values above 1 this returns the floor of Log10 (1300 gives 3); for values up to
            // 1 it returns one less (0.5 gives -2, and exactly 1 gives -1).
            int iDecimalPoint = -1;
            if (nValue > 1)
            {
                while (nValue >= 1)
                {
                    nValue /= 10;
                    iDecimalPoint++;
                }
            }
            else
            {
                while (nValue < 1)
                {
                    nValue *= 10;
                    iDecimalPoint--;
                }
            }

            return iDecimalPoint;
        }

        protected float ToViewPoint(float nWholePosY)
        {
            // nBottomPoint is the whole point that appears at the top margin, where view y equals
            // the offset; at zoom 1 it is 0.
            float nBottomPoint = m_nWholeBoundViewPoint - 0.5f * Height + m_nViewOffSet;

            return m_nViewOffSet + (nWholePosY - nBottomPoint);
        }

        protected float ToWholePoint(float nViewPosY)
        {
            float nBottomPoint = m_nWholeBoundViewPoint - 0.5f * Height + m_nViewOffSet;
            
            // A window start below 0 is read as 0.
            if(nBottomPoint<0)
                nBottomPoint = 0;

            return nBottomPoint + (nViewPosY - m_nViewOffSet);
        }

        protected void MoveWholeViewPoistionBy(float nDelta)
        {
            MoveViewPosition(nDelta);
        }
        #endregion Protected Method

        #region Drawing
        protected void DrawLayout(Graphics g)
        {
        }

        protected void DrawTick(Graphics g)
        {
            // iIntegral counts whole major ticks from the minimum end up to the whole point at the
            // lower margin. Drawing therefore starts at the tick on or just below that margin and
            // climbs to the top margin, advancing the tick value by one major unit per step.
            int iIntegral = (int)((m_nWholeBoundHeight - (m_nWholeBoundViewPoint + 0.5 * Height - m_nViewOffSet)) / m_nMajorTickHeight);
            float nPosY = ToViewPoint(m_nWholeBoundHeight - iIntegral * m_nMajorTickHeight);
            double nTickValue = m_nWholeRangeMinimum + iIntegral * m_nMajorTickUnit;

            // On a Left axis, labels are right-aligned beside 5 px major and 3 px minor marks at
            // the right edge; other axis types mirror this at the left edge.
            float nLeft = m_emAxisType == EMAxisViewType.Left ? Width - 5 : 5;
            float nMinorLeft = m_emAxisType == EMAxisViewType.Left ? Width - 3 : 3;
            float nBottom = m_nViewOffSet;
            float nStringHeight = CTimeChartHelper.MeasureStringHeight(g, "10", Font);
            RectangleF rectString = m_emAxisType == EMAxisViewType.Left ? new RectangleF(0, 0, nLeft, nStringHeight) : new System.Drawing.RectangleF(0, 0, Width - nLeft, nStringHeight);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = m_emAxisType == EMAxisViewType.Left ? StringAlignment.Far : StringAlignment.Near;

            // Ticks of 1 or less get two decimals; larger ticks are shown as grouped integers.
            string strFormat = (Math.Abs(m_nMajorTickUnit) <= 1) ? "0.00" : "###,##0";

            while (nPosY >= nBottom)
            {
                rectString.X = m_emAxisType == EMAxisViewType.Left ? 0 : nLeft;
                rectString.Y = nPosY - nStringHeight / 2;
                g.DrawString(Math.Round(nTickValue, 3).ToString(strFormat), Font, Brushes.Black, rectString, stringFormat);
                if (m_emAxisType == EMAxisViewType.Left)
                    g.DrawLine(Pens.Gray, nLeft, nPosY, Width, nPosY);
                else
                    g.DrawLine(Pens.Gray, 1, nPosY, nLeft, nPosY);

                if (m_bShowMinorGridLine)
                {
                    float nMinorTickPosY = nPosY;
                    // Up to m_iMinorTickCount - 1 minor lines are drawn above each major line,
                    // stopping at the top margin.
                    for (int j = 1; j < m_iMinorTickCount; j++)
                    {
                        nMinorTickPosY = nMinorTickPosY - m_nMinorTickHeight;
                        if (nMinorTickPosY < nBottom)
                            break;

                        if (m_emAxisType == EMAxisViewType.Left)
                            g.DrawLine(Pens.Gray, nMinorLeft, nMinorTickPosY, Width, nMinorTickPosY);
                        else
                            g.DrawLine(Pens.Gray, 1, nMinorTickPosY, nMinorLeft, nMinorTickPosY);
                    }
                }

                nPosY = (float)Math.Round(nPosY - m_nMajorTickHeight, 2);
                nTickValue = nTickValue + m_nMajorTickUnit;
            }
        }
        #endregion Drawing

        #region Event Handling Method
        protected override void OnPaint(PaintEventArgs pe)
        {
            DrawLayout(pe.Graphics);
            DrawTick(pe.Graphics);

            base.OnPaint(pe);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The whole bound depends on Height, so every resize rebuilds it and refreshes the
            // view.
            UpdateBound();
            RefreshView();
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Only the left button starts a drag, but the position is recorded for any button.
            if (e.Button == MouseButtons.Left)
            {
                m_emActionType = EMSeriesChartViewActionType.MoveAxisViewPosition;
            }

            m_pntMousePos = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (m_emActionType == EMSeriesChartViewActionType.MoveAxisViewPosition)
            {
                // Moving the pointer up gives a positive delta, which moves the window toward the
                // minimum, so the drawn ticks follow the pointer.
                float nDeltaY = m_pntMousePos.Y - e.Location.Y;

                m_pntMousePos = e.Location;

                MoveWholeViewPoistionBy(nDeltaY);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Any button release ends the drag.
            m_emActionType = EMSeriesChartViewActionType.None;

            Cursor = Cursors.Default;
        }
        #endregion Event Handling Method
        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
        }
        #endregion Component Designer generated code
    }
}
