using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalvatia.Common;
using Jalvatia.PLC.DataModel;


namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Hosts several timing charts stacked vertically and keeps them in step: dragging, zooming,
    /// time indicators and the time criteria on any one chart's timeline are copied to the others.
    /// </summary>
    public class ucMultiTimingChart : ucBase
    {
        /// <summary>
        /// Keyed by log file path, since each key is passed to the CSV loader and checked against
        /// the profile folder name; callers fill it before calling CreateMultiChart.
        /// </summary>
        public Dictionary<string, ucTimingChart> dicTimingChart;
        /// <summary>
        /// Timeline whose drag raised UEventTimeMoveStart; null before any drag and after a drag
        /// ends in mode "I".
        /// </summary>
        UCTimeLineView m_cNowMovingTimeLine;
        /// <summary>
        /// Offsets of each chart's first visible time from the dragged timeline, in the same order
        /// as dicTimingChart.Values, so index i pairs with the i-th chart.
        /// </summary>
        List<TimeSpan> m_lstMovingTimeSpan;
        /// <summary>
        /// CreateMultiChart sets this to "I". In that mode a drag shifts every other timeline by
        /// the same amount. Otherwise a drag only moves the dragged timeline's indicators and sets
        /// the moving-chart text.
        /// </summary>
        string m_sMode;

        public string SyncMode
        {
            get { return m_sMode; }
            set { m_sMode = value; }
        }

        int m_iTimeIndicatorSetIndex;
        /// <summary>
        /// The setter pushes the new index to every chart's LogicChart, so it reaches only charts
        /// already in dicTimingChart when it is set.
        /// </summary>
        public int TimeIndicatorSetIndex
        {
            get { return m_iTimeIndicatorSetIndex; }
            set
            {
                m_iTimeIndicatorSetIndex = value;
                foreach (ucTimingChart uctiming in dicTimingChart.Values)
                {
                    uctiming.LogicChart.TimeIndicatorSetIndex = m_iTimeIndicatorSetIndex;
                }
            }
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;

        /// <summary>
        /// 멀티 차트용 생성자
        /// </summary>

        public ucMultiTimingChart(Utils.DOCUMENT_TYPE docType) : base(docType)
        {
            // Builds the designer layout before the padding and dictionary are set.
            InitializeComponent();
            Padding = new Padding(1);

            // Created here so the property setters and event handlers can walk it even before
            // CreateMultiChart runs.
            dicTimingChart = new Dictionary<string, ucTimingChart>();
        }

        /// <summary>
        /// Lays out, loads and wires every chart in dicTimingChart; returns false as soon as one
        /// chart fails to build from its log data, leaving earlier charts added and subscribed.
        /// </summary>
        public bool CreateMultiChart(Jalvatia.Utils.TIMING_CHART_LOAD_TYPE loadType, string profileName, List<string> logFileNames)
        {
            // Splits the control's height evenly, e.g. 639 px over 3 charts gives 213 px each; an
            // empty dictionary throws DivideByZeroException here.
            int iHeight = Height / dicTimingChart.Count;
            int iCount = 1;
            int iTextIndex = 0;
            foreach (KeyValuePair<string, ucTimingChart> item in dicTimingChart)
            {
                // Every chart is docked to the top at a fixed height, with splitters between them
                // so the user can resize.
                item.Value.Dock = DockStyle.Top;
                item.Value.Height = iHeight;

                SplitterControl splitter = new SplitterControl() { Dock = DockStyle.Top };

                Controls.Add(item.Value);

                // A splitter follows every chart but the last, so N charts get N-1 splitters.
                if (iCount < dicTimingChart.Count)
                {
                    Controls.Add(splitter);
                }

                // Reads the CSV named by the key and turns it into per-signal series of time to
                // nullable value.
                Dictionary<string, Dictionary<DateTime, int?>> dicLogData = ViewModels.CreateViewModel4MultiChart(CSVUtil.LoadCsvLogListToDataTable(item.Key));
                ucTimingChart uctimingChart = item.Value;

                // Both branches hand the chart a new outer dictionary, so the Clear at the end of
                // the loop empties only the local copy and not the chart's data.
                if (loadType == Utils.TIMING_CHART_LOAD_TYPE.선택데이터_기준)
                {
                    uctimingChart.dicLogData = new Dictionary<string, Dictionary<DateTime, int?>>(uctimingChart.InitSelectedGanttChartData(dicLogData));
                }
                else
                {
                    uctimingChart.dicLogData = new Dictionary<string, Dictionary<DateTime, int?>>(dicLogData);
                }

                if (!string.IsNullOrEmpty(profileName))
                {
                    //폴더명 가져오기
                    string[] arrFolderName = profileName.Split('\\', System.IO.Path.DirectorySeparatorChar);
                    // The profile path is split into folders and its third-from-last segment is
                    // taken as a folder name. A path with fewer than three segments throws
                    // IndexOutOfRangeException here.
                    string strTargetFolderName = arrFolderName[arrFolderName.Length - 3];

                    //같은 harea로그 일 때만 profile 사용하기
                    if (item.Key.Contains(strTargetFolderName))
                    {
                        // The profile is applied only to charts whose log path contains the
                        // profile's folder name; other charts keep their defaults.
                        uctimingChart.LoadTimingChartProfile(profileName);
                    }
                }

                //폴더명_메인화면명, 파일명
                string[] arrLogFileNames = logFileNames[iTextIndex].Split('\\', System.IO.Path.DirectorySeparatorChar);
                // logFileNames is read by position in step with the dictionary's enumeration, so
                // it needs at least as many entries. For "a\b\c\d\log.csv" the segments are
                // [a,b,c,d,log.csv], giving "b_c_log": the 4th- and 3rd-from-last segments and the
                // file name with its last four characters cut.
                uctimingChart.GetGroupContol().Text = string.Format(arrLogFileNames[arrLogFileNames.Length - 4] + "_" + arrLogFileNames[arrLogFileNames.Length - 3] + "_" + arrLogFileNames[arrLogFileNames.Length - 1].Substring(0, arrLogFileNames[arrLogFileNames.Length - 1].Length - 4));

                // The chart builds its Gantt view from the copied log data; a false result stops
                // the whole load.
                if (!uctimingChart.InitGanttChartFromLogData(uctimingChart.dicLogData)) return false;

                // Every loaded chart is put into multi-chart mode "I", and the sync mode follows
                // it.
                uctimingChart.Tag = false;
                ((UCGanttChartView)uctimingChart.LogicChart.GanttChart).MultiChartMode = "I";
                m_sMode = "I";

                UCTimeLineView timeline = uctimingChart.LogicChart.TimeView as UCTimeLineView;
                // Each call subscribes the sync handlers once per chart, so running
                // CreateMultiChart again on the same charts would attach them a second time.
                timeline.UEventTimeMoveStart += new UEventHandlerTimeLineViewTimeMoveStart(ucTimeView_UEventTimeMoveStart);
                timeline.UEventTimeMoving += new UEventHandlerTimeLineViewTimeMoving(ucTimeView_UEventTimeMoving);
                timeline.UEventTimeMoveEnd += new UEventHandlerTimeLineViewTimeMoveEnd(ucTimeView_UEventTimeMoveEnd);
                timeline.UEventTimeIndicatorChanged += TimeLine_UEventTimeIndicatorChanged;
                timeline.UEventTimeCriteriaChanged += TimeLine_UEventTimeCriteriaChanged;

                UCGanttChartView ganttChart = uctimingChart.LogicChart.GanttChart as UCGanttChartView;
                // Zoom events from any chart's Gantt view are forwarded to every chart by the
                // handlers below.
                ganttChart.UEventGanttChartZoom_X += GanttChart_UEventGanttChartZoom_X;
                ganttChart.UEventGanttChartZoom_Y += GanttChart_UEventGanttChartZoom_Y;
                ganttChart.UEventGanttChartZoom_XY += GanttChart_UEventGanttChartZoom_XY;

                iTextIndex++;
                dicLogData.Clear();
                iCount++;
            }

            return true;
        }

        /// <summary>
        /// Clearing the dictionary keeps later sync handlers from walking charts whose handles are
        /// gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            ///이유 :그렸던 정보 리스트가 꽉차서 발생
            dicTimingChart.Clear();
            // The base handler runs after the charts are dropped from the dictionary.
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Shows or hides both indicators (slots 0 and 1) of the chosen set on every chart, then
        /// repaints each chart.
        /// </summary>
        public void ShowTimeIndicator(bool bVisible, int setIdx)
        {
            foreach (ucTimingChart uctiming in dicTimingChart.Values)
            {
                UCTimeLineView timeline = (UCTimeLineView)uctiming.LogicChart.TimeView;
                timeline.VisibleTimeIndicator[setIdx, 0] = bVisible;
                timeline.VisibleTimeIndicator[setIdx, 1] = bVisible;

                uctiming.LogicChart.RefreshView();
            }
        }

        /// <summary>
        /// Re-subscribes the indicator-sync handler on every chart; paired with the remove method
        /// below around bulk changes.
        /// </summary>
        private void AddAllTimeIndicatorChangedEvent()
        {
            foreach (ucTimingChart uctiming in dicTimingChart.Values)
            {
                UCTimeLineView timeline = (UCTimeLineView)uctiming.LogicChart.TimeView;
                timeline.UEventTimeIndicatorChanged += TimeLine_UEventTimeIndicatorChanged;
            }
        }

        /// <summary>
        /// Unsubscribing lets indicators be rebuilt on other timelines without their change events
        /// re-entering the sync handler.
        /// </summary>
        private void RemoveAllTimeIndicatorChangedEvent()
        {
            foreach (ucTimingChart uctiming in dicTimingChart.Values)
            {
                UCTimeLineView timeline = (UCTimeLineView)uctiming.LogicChart.TimeView;
                timeline.UEventTimeIndicatorChanged -= TimeLine_UEventTimeIndicatorChanged;
            }
        }

        /// <summary>
        /// Copies the sender's indicator set to every other timeline. The times are turned into X
        /// positions on the sender's own timeline, and those pixel positions are reused on the
        /// others.
        /// </summary>
        private void TimeLine_UEventTimeIndicatorChanged(object sender, CTimeIndicatorS cIndicators, int iTimeIndicatorSetIdx)
        {
            if (cIndicators == null) return;
            UCTimeLineView tlSender = (UCTimeLineView)sender;

            // Handlers are detached for the duration so that indicator events raised while the
            // copies are rebuilt don't re-enter this method.
            RemoveAllTimeIndicatorChangedEvent();

            // -1 marks a missing indicator: with one indicator only the start is copied, and with
            // none the target set is cleared and left empty.
            float fNewStartX = -1;
            float fNewEndX = -1;

            if (cIndicators.Count > 0)
                fNewStartX = tlSender.CalcPosX(cIndicators[0].Time);

            if (cIndicators.Count > 1)
                fNewEndX = tlSender.CalcPosX(cIndicators[1].Time);

            foreach (ucTimingChart uctiming in dicTimingChart.Values)
            {
                UCTimeLineView tl = (UCTimeLineView)uctiming.LogicChart.TimeView;

                if (tl != tlSender)
                {
                    // Set index 0 maps to TimeIndicatorS1 and 1 to TimeIndicatorS2; any other
                    // value, e.g. 5, clears TimeIndicatorS3.
                    switch (iTimeIndicatorSetIdx)
                    {
                        case 0:
                            tl.TimeIndicatorS1.Clear();
                            break;

                        case 1:
                            tl.TimeIndicatorS2.Clear();
                            break;

                        default:
                            tl.TimeIndicatorS3.Clear();
                            break;
                    }


                    if (fNewStartX != -1)
                        tl.CreateTimeIndicator(fNewStartX, iTimeIndicatorSetIdx, true);

                    if (fNewEndX != -1)
                        tl.CreateTimeIndicator(fNewEndX, iTimeIndicatorSetIdx, true);
                }
            }

            // Handlers are restored only after every other timeline is updated, then this control
            // repaints.
            AddAllTimeIndicatorChangedEvent();
            Refresh(); //정보 변경 후 refresh 추가
        }

        /// <summary>
        /// Shows or hides the time criteria on every chart and repaints each one.
        /// </summary>
        public void ShowTimeCriteria(bool bVisible)
        {
            foreach (ucTimingChart uctiming in dicTimingChart.Values)
            {
                UCTimeLineView timeline = (UCTimeLineView)uctiming.LogicChart.TimeView;
                timeline.visibleTimeCriteria = bVisible;

                uctiming.LogicChart.RefreshView();
            }
        }

        /// <summary>
        /// Re-subscribes the criteria-sync handler on every timeline after a bulk update.
        /// </summary>
        private void AddAllTimeCriteriaChangedEvent()
        {
            foreach (ucTimingChart uctiming in dicTimingChart.Values)
            {
                UCTimeLineView timeline = (UCTimeLineView)uctiming.LogicChart.TimeView;
                timeline.UEventTimeCriteriaChanged += TimeLine_UEventTimeCriteriaChanged;
            }
        }

        /// <summary>
        /// Detached while criteria are recreated so that the recreated criteria's events don't loop
        /// back into the handler.
        /// </summary>
        private void RemoveAllTimeCriteriaChangedEvent()
        {
            foreach (ucTimingChart uctiming in dicTimingChart.Values)
            {
                UCTimeLineView timeline = (UCTimeLineView)uctiming.LogicChart.TimeView;
                timeline.UEventTimeCriteriaChanged -= TimeLine_UEventTimeCriteriaChanged;
            }
        }

        /// <summary>
        /// Mirrors the sender's time criteria onto every other timeline by X position, in the same
        /// detach, update and reattach order as the indicator sync.
        /// </summary>
        private void TimeLine_UEventTimeCriteriaChanged(object sender, CTimeIndicator cCriteria)
        {
            if (cCriteria == null) return;
            UCTimeLineView tlSender = (UCTimeLineView)sender;

            RemoveAllTimeCriteriaChangedEvent();

            float fNewX = tlSender.CalcPosX(cCriteria.Time);

            foreach (ucTimingChart uctiming in dicTimingChart.Values)
            {
                UCTimeLineView tl = (UCTimeLineView)uctiming.LogicChart.TimeView;

                if (tl != tlSender)
                {
                    // The old criteria is disposed before the position check, so if the position
                    // comes back as -1 the other timeline ends up with no criteria.
                    tl.TimeCriteria?.Dispose();

                    if (fNewX != -1)
                        tl.CreateTimeCriteria(fNewX);
                }
            }

            AddAllTimeCriteriaChangedEvent();
        }

        #region Event_Handler

        /// <summary>
        /// Applies the same point and delta to both axes of every chart, so all charts zoom
        /// together no matter which one raised the event.
        /// </summary>
        private void GanttChart_UEventGanttChartZoom_XY(object sender, float fPt_x, float fPt_y, float fDelta)
        {
            // Drag sync is detached because StartMoveTime and EndMoveTime are called on each
            // timeline below and must not trigger the drag handlers.
            RemoveAllTimeMovedEvent();
            var chartlist = dicTimingChart.Values.ToList();

            foreach (ucTimingChart uctiming in chartlist)
            {
                var ucTimeLineView = (uctiming.LogicChart.TimeView as UCTimeLineView);
                var ucGanttChartView = (uctiming.LogicChart.GanttChart as UCGanttChartView);
                //사용자 선택 줌 정보 및 타임인디게이터 로드
                ucTimeLineView.StartMoveTime();
                //기존 차트 줌 정보를 불러오고, 줌 진행
                ucGanttChartView.TimeZoomBy(fPt_x, fDelta);
                // The vertical zoom uses the Y point and the same delta as the time zoom.
                ucGanttChartView.TreeZoomBy(fPt_y, fDelta);

                //같을 차트 줌 정보를 csv로 저장하고, 사용자 선택 줌 정보 및 타임 인디게이터 저장
                ucTimeLineView.EndMoveTime();
            }

            // Once sync is restored, the first chart's indicators are moved to match the visible
            // lines; this needs at least one chart, since index 0 of an empty list throws
            // ArgumentOutOfRangeException.
            AddAllTimeMovedEvent();

            var ucTimeLineView1 = (UCTimeLineView)chartlist[0].LogicChart.TimeView;
            ucTimeLineView1.MoveTimeIndicatorS(ucTimeLineView1.GetIndicators(MainForm.Instance.GetVisibleLines()));
        }


        /// <summary>
        /// Vertical-only zoom on every chart. No indicator move follows because the time axis does
        /// not change.
        /// </summary>
        private void GanttChart_UEventGanttChartZoom_Y(object sender, float fPt_y, float fDelta)
        {
            RemoveAllTimeMovedEvent();

            foreach (ucTimingChart uctiming in dicTimingChart.Values.ToList())
            {
                var ucTimeLineView = (uctiming.LogicChart.TimeView as UCTimeLineView);
                var ucGanttChartView = (uctiming.LogicChart.GanttChart as UCGanttChartView);
                //사용자 선택 줌 정보 및 타임인디게이터 로드
                ucTimeLineView.StartMoveTime();
                //기존 차트 줌 정보를 불러오고, 줌 진행
                ucGanttChartView.TreeZoomBy(fPt_y, fDelta);
                //같을 차트 줌 정보를 csv로 저장하고, 사용자 선택 줌 정보 및 타임 인디게이터 저장
                ucTimeLineView.EndMoveTime();
            }

            AddAllTimeMovedEvent();
        }

        /// <summary>
        /// Time-axis zoom on every chart, with the same detach, zoom and reattach order as the
        /// two-axis zoom, then an indicator move on the first chart.
        /// </summary>
        private void GanttChart_UEventGanttChartZoom_X(object sender, float fPt_x, float fDelta)
        {
            RemoveAllTimeMovedEvent();
            var chartlist = dicTimingChart.Values.ToList();

            foreach (ucTimingChart uctiming in chartlist)
            {
                var ucTimeLineView = (uctiming.LogicChart.TimeView as UCTimeLineView);
                var ucGanttChartView = (uctiming.LogicChart.GanttChart as UCGanttChartView);
                //사용자 선택 줌 정보 및 타임인디게이터 로드
                ucTimeLineView.StartMoveTime();
                //기존 차트 줌 정보를 불러오고, 줌 진행
                ucGanttChartView.TimeZoomBy(fPt_x, fDelta);
                //같을 차트 줌 정보를 csv로 저장하고, 사용자 선택 줌 정보 및 타임 인디게이터 저장
                ucTimeLineView.EndMoveTime();
            }

            AddAllTimeMovedEvent();

            var ucTimeLineView1 = (UCTimeLineView)chartlist[0].LogicChart.TimeView;
            ucTimeLineView1.MoveTimeIndicatorS(ucTimeLineView1.GetIndicators(MainForm.Instance.GetVisibleLines()));
        }

        /// <summary>
        /// Subscribes all three drag handlers on every timeline; must follow a matching remove, or
        /// handlers stack up.
        /// </summary>
        private void AddAllTimeMovedEvent()
        {
            foreach (ucTimingChart uctiming in dicTimingChart.Values)
            {
                UCTimeLineView timeline = (UCTimeLineView)uctiming.LogicChart.TimeView;
                timeline.UEventTimeMoveStart += ucTimeView_UEventTimeMoveStart;
                timeline.UEventTimeMoving += ucTimeView_UEventTimeMoving;
                timeline.UEventTimeMoveEnd += ucTimeView_UEventTimeMoveEnd;
            }
        }

        /// <summary>
        /// Unsubscribing lets code move timelines without triggering cross-chart sync.
        /// </summary>
        private void RemoveAllTimeMovedEvent()
        {
            foreach (ucTimingChart uctiming in dicTimingChart.Values)
            {
                UCTimeLineView timeline = (UCTimeLineView)uctiming.LogicChart.TimeView;
                timeline.UEventTimeMoveStart -= ucTimeView_UEventTimeMoveStart;
                timeline.UEventTimeMoving -= ucTimeView_UEventTimeMoving;
                timeline.UEventTimeMoveEnd -= ucTimeView_UEventTimeMoveEnd;
            }
        }

        /// <summary>
        /// Starts a drag: records which timeline is moving, and in mode "I" captures each chart's
        /// offset from it.
        /// </summary>
        private void ucTimeView_UEventTimeMoveStart(object sender)
        {
            UCTimeLineView ucTimeLineView = (UCTimeLineView)sender; /// 이벤트 발신 주체

            // Timelines without bound data report DateTime.MinValue and are ignored as drag
            // sources.
            if (ucTimeLineView == null || ucTimeLineView.FirstVisibleTime == DateTime.MinValue) return;

            /// 시작하는 TimeLine 보존
            m_cNowMovingTimeLine = ucTimeLineView;

            /// 시간 델타 저장 리스트 생성
            m_lstMovingTimeSpan = new List<TimeSpan>();

            string movedChartName = null;

            // The group caption of the dragged chart becomes the MovingChartText shown on the
            // charts.
            foreach (ucTimingChart uctiming in dicTimingChart.Values)
            {
                if (uctiming.LogicChart.TimeView as UCTimeLineView == m_cNowMovingTimeLine)
                {
                    movedChartName = uctiming.GetGroupContol().Text;
                }
            }

            // Outside mode "I" the offset list stays empty, so the count check in the moving
            // handler returns before any timeline is shifted.
            if (m_sMode != "I")
            {
                foreach (ucTimingChart uctiming in dicTimingChart.Values)
                {
                    uctiming.MovingChartText = movedChartName;
                }
            }
            else    // m_sMode == "I"
            {
                // Offsets are taken from the dragged timeline. For example, dragged at 10:00:00
                // and another at 10:00:05 gives +5 s, and the dragged chart itself gets 0.
                foreach (ucTimingChart uctiming in dicTimingChart.Values)
                {
                    UCTimeLineView tl = uctiming.LogicChart.TimeView as UCTimeLineView;

                    if (m_cNowMovingTimeLine.FirstVisibleTime == DateTime.MinValue)
                    {
                        m_lstMovingTimeSpan.Add(new TimeSpan(0));
                    }
                    else if (tl == m_cNowMovingTimeLine)
                    {
                        /// 자기 자신(TimeLine)인 경우 0을 넣고,
                        m_lstMovingTimeSpan.Add(new TimeSpan(0));

                        uctiming.MovingChartText = movedChartName;
                    }
                    else
                    {
                        /// 다른 경우 각 TimeLine과의 시간 델타 저장
                        m_lstMovingTimeSpan.Add(tl.FirstVisibleTime.Subtract(ucTimeLineView.FirstVisibleTime));
                    }

                    /// 시간 델타를 별도의 리스트로 만들어 관리		-> 리스트의 속성은 TimeLine 객체 리스트와 인덱스가 일치함
                }
            }
        }

        /// <summary>
        /// During a drag, shifts every other bound timeline to the dragged timeline's first visible
        /// time plus its stored offset.
        /// </summary>
        private void ucTimeView_UEventTimeMoving(object sender, TimeSpan tsSpan)
        {
            UCTimeLineView ucTimeLineView = (UCTimeLineView)sender; /// 이벤트 발신 주체

            if (m_sMode != "I")
            {
                /// 싱크모드가 I가 아닐껀 행과 열 일치하는지 보고 TimeIndicatorS옮기기
                ucTimeLineView.MoveTimeIndicatorS(ucTimeLineView.GetIndicators(MainForm.Instance.GetVisibleLines()));
            }

            /// Exception 처리
            if (m_cNowMovingTimeLine == null || dicTimingChart.Count != m_lstMovingTimeSpan.Count) return;

            /// 이벤트 연계를 일시 정지 하기 위해, 이벤트 연결 해제
            RemoveAllTimeMovedEvent();

            // Charts are walked by index in Values order, the same order in which StartMoveTime
            // filled the offset list.
            for (int i = 0; i < dicTimingChart.Count; i++)
            {
                UCTimeLineView timeLine = dicTimingChart.Values.ToList()[i].LogicChart.TimeView as UCTimeLineView;

                /// 방어코드(차트 바인드 안되어 있으면 null, Error 발생)
                if (timeLine.FirstVisibleTime == DateTime.MinValue) continue;

                /// 움직이는 대상이 
                if (m_cNowMovingTimeLine != timeLine)
                {
                    TimeSpan spanValue = m_lstMovingTimeSpan[i];
                    // Continuing the example, dragging to 10:01:00 puts the other timeline at
                    // 10:01:05; drag handlers are detached so that these updates don't start
                    // nested moves.
                    timeLine.FirstVisibleTime = m_cNowMovingTimeLine.FirstVisibleTime.Add(spanValue);
                }
            }

            /// 이벤트 연계 복원
            AddAllTimeMovedEvent();
        }

        /// <summary>
        /// Ends a drag by clearing the moving-chart text; in mode "I" it also drops the offsets and
        /// the dragged timeline, but only if a drag start was recorded.
        /// </summary>
        private void ucTimeView_UEventTimeMoveEnd(object sender)
        {
            if (m_sMode != "I")
            {
                foreach (ucTimingChart uctiming in dicTimingChart.Values)
                {
                    uctiming.MovingChartText = null;
                }

                return;
            }
            if (m_cNowMovingTimeLine != null)
            {
                foreach (ucTimingChart uctiming in dicTimingChart.Values)
                {
                    uctiming.MovingChartText = null;
                }

                m_lstMovingTimeSpan.Clear();
                m_cNowMovingTimeLine = null;
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer-owned components are disposed here; the base class then releases the
            // rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1145, 639);
            this.splitContainerControl1.SplitterPosition = 313;
            this.splitContainerControl1.TabIndex = 0;
            // 
            // ucMultiTimingChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucMultiTimingChart";
            this.Size = new System.Drawing.Size(1145, 639);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
