using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraEditors;
using Jalvatia.Common;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Box plot of the values each row logged between the start and end time: one box per row,
    /// from Q1 to Q3 split at the median, with whiskers to the min and the max. The profile's
    /// MinValue, Q1Value, Q3Value and MaxValue are the percentiles of those four figures (0, 25,
    /// 75 and 100 unless a profile sets others); MinYRange/MaxYRange fix the Y axis when IsCustum
    /// is set.
    /// </summary>
    public class ucBoxPlotChart : ucBase
    {
        private const string PROFILE_FOLDER = "Profile(BoxPlot)";
        internal const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// The profile path when the chart came from a profile, empty when it came from selected
        /// rows. MainForm sets it after the constructor.
        /// </summary>
        public string LogName { get; set; }

        /// <summary>
        /// The log data the rows came from; a profile loaded in the chart builds its rows from it.
        /// </summary>
        public Dictionary<string, Dictionary<DateTime, int?>> dicLogData;

        /// <summary>
        /// Min, Q1, median, Q3 and max of each row, in row order; null for a row with no value in
        /// the time range.
        /// </summary>
        public List<double[]> BoxPlotValues { get; } = new List<double[]>();

        private List<CGanttItem> m_lstItems;
        private bool m_bSub;
        private MachineModel m_machineModel;
        private BoxPlotProfileS m_profile;
        private DateTime m_dtStart;
        private DateTime m_dtEnd;

        private FlowLayoutPanel pnlTools;
        private LabelControl lblStart;
        private DateTimePicker dtpStart;
        private LabelControl lblEnd;
        private DateTimePicker dtpEnd;
        private SpinEdit spnMin;
        private SpinEdit spnQ1;
        private SpinEdit spnQ3;
        private SpinEdit spnMax;
        private SimpleButton btnApply;
        private SimpleButton btnSave;
        private SimpleButton btnLoad;
        private ContextMenuStrip cmsAxisY;

        public ucBoxPlotChart(DOCUMENT_TYPE docType, List<CGanttItem> lstItems, bool isSub, MachineModel machineModel, BoxPlotProfileS boxPlotProfile) : base(docType)
        {
            InitializeComponent();

            // A copy: MainForm passes its shared selection list, which it clears and refills.
            m_lstItems = new List<CGanttItem>(lstItems);
            m_bSub = isSub;
            m_machineModel = machineModel;
            m_profile = boxPlotProfile ?? new BoxPlotProfileS();
            LogName = string.Empty;

            SetPercentiles(m_profile);
            InitTimeRange();
            CalcBoxPlotValues();
        }

        #region 계산

        /// <summary>
        /// Figures at the given percentiles of the values, with the median between Q1 and Q3;
        /// between two ranks the value is taken on the straight line joining them (1..9 gives
        /// 1, 3, 5, 7, 9 at 0/25/75/100). Null when there is no value.
        /// </summary>
        public static double[] GetBoxPlotValues(IEnumerable<float> values, double minPercent, double q1Percent, double q3Percent, double maxPercent)
        {
            double[] sorted = values.Select(x => (double)x).OrderBy(x => x).ToArray();
            if (sorted.Length == 0)
                return null;

            return new double[] { GetPercentile(sorted, minPercent), GetPercentile(sorted, q1Percent), GetPercentile(sorted, 50),
                                  GetPercentile(sorted, q3Percent), GetPercentile(sorted, maxPercent) };
        }

        private static double GetPercentile(double[] sorted, double percent)
        {
            double pos = (sorted.Length - 1) * Math.Max(0, Math.Min(100, percent)) / 100.0;
            int lower = (int)Math.Floor(pos);
            int upper = (int)Math.Ceiling(pos);
            return sorted[lower] + (sorted[upper] - sorted[lower]) * (pos - lower);
        }

        /// <summary>
        /// Values of a row logged from start to end, both included; logs without a value are left
        /// out.
        /// </summary>
        internal static IEnumerable<float> GetValuesInRange(CGanttItem item, DateTime start, DateTime end)
        {
            if (item == null || item.TimeLogs == null)
                return Enumerable.Empty<float>();
            return item.TimeLogs.Where(x => x.Value.HasValue && x.Time >= start && x.Time <= end).Select(x => x.Value.Value);
        }

        /// <summary>
        /// First and last log time of the rows; logs at DateTime.MinValue carry no time. Without
        /// any time both are now. The end is rounded up to the second the time picker shows.
        /// </summary>
        internal static void GetTimeRange(IEnumerable<CGanttItem> items, out DateTime start, out DateTime end)
        {
            var times = items.Where(x => x != null && x.TimeLogs != null).SelectMany(x => x.TimeLogs).Where(x => x.Time > DateTime.MinValue).Select(x => x.Time).ToList();
            start = times.Count == 0 ? DateTime.Now : times.Min();
            end = times.Count == 0 ? start : times.Max();
            start = new DateTime(start.Ticks - start.Ticks % TimeSpan.TicksPerSecond);
            if (end.Ticks % TimeSpan.TicksPerSecond != 0)
                end = new DateTime(end.Ticks - end.Ticks % TimeSpan.TicksPerSecond).AddSeconds(1);
        }

        /// <summary>
        /// A profile's time range applies where it overlaps the rows' logs; otherwise (a profile
        /// saved from another log) the rows' whole range is kept.
        /// </summary>
        internal static void ApplyProfileTime(string startTime, string endTime, ref DateTime start, ref DateTime end)
        {
            DateTime dtStart, dtEnd;
            if (!DateTime.TryParseExact(startTime, TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtStart)
                || !DateTime.TryParseExact(endTime, TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtEnd))
                return;

            if (dtStart < start) dtStart = start;
            if (dtEnd > end) dtEnd = end;
            if (dtStart < dtEnd)
            {
                start = dtStart;
                end = dtEnd;
            }
        }

        private void CalcBoxPlotValues()
        {
            BoxPlotValues.Clear();
            foreach (CGanttItem item in m_lstItems)
            {
                BoxPlotValues.Add(GetBoxPlotValues(GetValuesInRange(item, m_dtStart, m_dtEnd),
                    (double)spnMin.Value, (double)spnQ1.Value, (double)spnQ3.Value, (double)spnMax.Value));
            }
        }

        private void InitTimeRange()
        {
            GetTimeRange(m_lstItems, out m_dtStart, out m_dtEnd);
            dtpStart.Value = m_dtStart;
            dtpEnd.Value = m_dtEnd;
        }

        /// <summary>
        /// Empty or unreadable percentiles keep 0, 25, 75 and 100.
        /// </summary>
        private void SetPercentiles(BoxPlotProfileS profile)
        {
            spnMin.Value = ParsePercent(profile.MinValue, 0);
            spnQ1.Value = ParsePercent(profile.Q1Value, 25);
            spnQ3.Value = ParsePercent(profile.Q3Value, 75);
            spnMax.Value = ParsePercent(profile.MaxValue, 100);
        }

        private static decimal ParsePercent(string text, decimal defaultValue)
        {
            decimal value;
            if (!decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return defaultValue;
            return Math.Max(0, Math.Min(100, value));
        }

        internal static string GetAddress(CGanttItem item)
        {
            CTag tag = item == null ? null : item.Data as CTag;
            return tag == null ? string.Empty : tag.Address;
        }

        /// <summary>
        /// The lower half of the box (Q1 to median) takes Srs1Color, the upper half Srs2Color:
        /// the profile's colours for its addresses, else the row colour and a lighter one.
        /// </summary>
        private void GetSeriesColors(CGanttItem item, out Color srs1Color, out Color srs2Color)
        {
            string address = GetAddress(item);
            BoxPlotProfile profile = m_profile.Profiles.Find(x => x.Address == address);
            if (profile != null && profile.Srs1Color.A != 0)
            {
                srs1Color = profile.Srs1Color;
                srs2Color = profile.Srs2Color;
            }
            else
            {
                srs1Color = item.Color;
                srs2Color = ControlPaint.Light(item.Color);
            }
        }

        #endregion

        #region 프로파일

        /// <summary>
        /// Saves the rows, colours, time range, percentiles and Y range as
        /// &lt;machine folder&gt;\Profile(BoxPlot)\&lt;profileName&gt;.xml.
        /// </summary>
        public bool SaveProfile(string profileName)
        {
            BoxPlotProfileS profile = new BoxPlotProfileS();
            for (int i = 0; i < m_lstItems.Count; i++)
            {
                Color srs1Color, srs2Color;
                GetSeriesColors(m_lstItems[i], out srs1Color, out srs2Color);
                profile.Profiles.Add(new BoxPlotProfile(GetAddress(m_lstItems[i]), srs1Color, srs2Color, i));
            }
            profile.MinValue = ((double)spnMin.Value).ToString(CultureInfo.InvariantCulture);
            profile.Q1Value = ((double)spnQ1.Value).ToString(CultureInfo.InvariantCulture);
            profile.Q3Value = ((double)spnQ3.Value).ToString(CultureInfo.InvariantCulture);
            profile.MaxValue = ((double)spnMax.Value).ToString(CultureInfo.InvariantCulture);
            profile.MaxYRange = m_profile.MaxYRange;
            profile.MinYRange = m_profile.MinYRange;
            profile.IsCustum = m_profile.IsCustum;

            // The folder is created here, since XmlUtil does not create it.
            string profilePath = MainForm.Instance.GetDefaultProfilePath(m_machineModel, PROFILE_FOLDER);
            if (!XmlUtil.SaveBoxPlotProfile(profile, profileName, Directory.GetParent(profilePath).FullName,
                    m_dtStart.ToString(TIME_FORMAT, CultureInfo.InvariantCulture), m_dtEnd.ToString(TIME_FORMAT, CultureInfo.InvariantCulture),
                    profile.MinValue, profile.Q1Value, profile.Q3Value, profile.MaxValue, profile.MaxYRange, profile.MinYRange, profile.IsCustum.ToString()))
                return false;

            m_profile = profile;
            LogName = Path.Combine(profilePath, profileName + ".xml");
            m_bSub = true;
            return true;
        }

        /// <summary>
        /// Rebuilds the rows from the chart's log data by the profile and takes its colours,
        /// percentiles, Y range and, where it overlaps the log, its time range.
        /// </summary>
        public void LoadProfile(string path)
        {
            string startTime, endTime;
            BoxPlotProfileS profile = XmlUtil.LoadBoxPlotProfile(path, out startTime, out endTime, out _, out _, out _, out _, out _, out _, out _);

            if (dicLogData != null)
            {
                m_lstItems = DataMart.InitBoxPlotFromLogData(dicLogData, profile, m_machineModel);
            }
            m_profile = profile;
            LogName = path;
            m_bSub = true;

            SetPercentiles(profile);
            GetTimeRange(m_lstItems, out m_dtStart, out m_dtEnd);
            ApplyProfileTime(startTime, endTime, ref m_dtStart, ref m_dtEnd);
            dtpStart.Value = m_dtStart;
            dtpEnd.Value = m_dtEnd;
            CalcBoxPlotValues();
            Invalidate();
        }

        #endregion

        #region 이벤트

        private void btnApply_Click(object sender, EventArgs e)
        {
            if (dtpStart.Value >= dtpEnd.Value || spnMin.Value > spnQ1.Value || spnQ1.Value > spnQ3.Value || spnQ3.Value > spnMax.Value)
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strErrorInput")));
                return;
            }
            m_dtStart = dtpStart.Value;
            m_dtEnd = dtpEnd.Value;
            CalcBoxPlotValues();
            Invalidate();
        }

        /// <summary>
        /// Profiles live beside the machine's log folder, so saving and loading need a machine
        /// with one; the user is told otherwise.
        /// </summary>
        internal static bool CheckProfileMachine(MachineModel machineModel)
        {
            if (machineModel == null)
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strPlzSelectEqp")));
                return false;
            }
            if (string.IsNullOrEmpty(machineModel.PathLog))
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strWrongPath")));
                return false;
            }
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!CheckProfileMachine(m_machineModel))
                return;
            // A chart from a profile saves over that profile; one from selected rows is named
            // after its log.
            string profileName = Path.GetFileNameWithoutExtension(m_bSub && !string.IsNullOrEmpty(LogName) ? LogName : Text);
            if (SaveProfile(profileName))
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_Save"), LogName));
            else
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strWrongPath")));
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            string selectedProfile;
            if (!CheckProfileMachine(m_machineModel))
                return;
            if (MainForm.Instance.SelectChartProfile(m_machineModel, PROFILE_FOLDER, out selectedProfile) == DialogResult.Cancel)
                return;
            if (string.IsNullOrEmpty(selectedProfile))
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strNotBoxPlotProfile")));
                return;
            }
            LoadProfile(selectedProfile);
        }

        private void mnuYAxisAutoRange_Click(object sender, EventArgs e)
        {
            m_profile.IsCustum = false;
            Invalidate();
        }

        private void mnuYAxisUserRange_Click(object sender, EventArgs e)
        {
            using (FormCustumAxisY dlg = new FormCustumAxisY())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    double max = dlg.max, min = dlg.min;
                    m_profile.MaxYRange = max.ToString(CultureInfo.InvariantCulture);
                    m_profile.MinYRange = min.ToString(CultureInfo.InvariantCulture);
                    m_profile.IsCustum = true;
                    Invalidate();
                }
            }
        }

        #endregion

        #region 그리기

        /// <summary>
        /// The profile's range when IsCustum is set and both ends read; otherwise the figures'
        /// range with a twentieth of it added on each side.
        /// </summary>
        private void GetYRange(out double yMin, out double yMax)
        {
            if (m_profile.IsCustum
                && double.TryParse(m_profile.MinYRange, NumberStyles.Float, CultureInfo.InvariantCulture, out yMin)
                && double.TryParse(m_profile.MaxYRange, NumberStyles.Float, CultureInfo.InvariantCulture, out yMax)
                && yMin < yMax)
                return;

            var figures = BoxPlotValues.Where(x => x != null).ToList();
            yMin = figures.Count == 0 ? 0 : figures.Min(x => Math.Min(x[0], x[4]));
            yMax = figures.Count == 0 ? 1 : figures.Max(x => Math.Max(x[0], x[4]));
            if (yMin == yMax)
            {
                yMin -= 1;
                yMax += 1;
            }
            double margin = (yMax - yMin) / 20;
            yMin -= margin;
            yMax += margin;
        }

        /// <summary>
        /// Chart area below the tool bar, inside the control's padding.
        /// </summary>
        internal static Rectangle GetPlotBounds(Control chart, Control tools)
        {
            Rectangle rc = chart.DisplayRectangle;
            return new Rectangle(rc.Left + 70, rc.Top + tools.Height + 16, rc.Width - 90, rc.Height - tools.Height - 60);
        }

        internal static float ToY(Rectangle rcPlot, double min, double max, double value)
        {
            return rcPlot.Bottom - (float)((value - min) / (max - min) * rcPlot.Height);
        }

        /// <summary>
        /// About the given number of steps (eight unless told) of 1, 2 or 5 times a power of ten.
        /// </summary>
        internal static double GetAxisStep(double range, int steps = 8)
        {
            double raw = range / steps;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double normal = raw / magnitude;
            return (normal <= 1 ? 1 : normal <= 2 ? 2 : normal <= 5 ? 5 : 10) * magnitude;
        }

        /// <summary>
        /// White plot area, grid lines and labels of the value axis, and both axis lines.
        /// </summary>
        internal static void DrawValueAxis(Graphics g, Font font, Rectangle rcPlot, double min, double max, double minStep = 0)
        {
            g.FillRectangle(Brushes.White, rcPlot);
            double step = Math.Max(minStep, GetAxisStep(max - min));
            double first = Math.Ceiling(min / step) * step;

            using (Pen penGrid = new Pen(Color.FromArgb(220, 220, 220)))
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Center;
                for (int i = 0; first + i * step <= max; i++)
                {
                    double value = first + i * step;
                    float y = ToY(rcPlot, min, max, value);
                    g.DrawLine(penGrid, rcPlot.Left, y, rcPlot.Right, y);
                    g.DrawString(Math.Round(value, 6).ToString(CultureInfo.InvariantCulture), font, Brushes.Black, new RectangleF(rcPlot.Left - 66, y - 8, 62, 16), sf);
                }
            }
            g.DrawLine(Pens.Black, rcPlot.Left, rcPlot.Top, rcPlot.Left, rcPlot.Bottom);
            g.DrawLine(Pens.Black, rcPlot.Left, rcPlot.Bottom, rcPlot.Right, rcPlot.Bottom);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            Rectangle rcPlot = GetPlotBounds(this, pnlTools);
            if (rcPlot.Width <= 0 || rcPlot.Height <= 0)
                return;

            double yMin, yMax;
            GetYRange(out yMin, out yMax);
            DrawValueAxis(g, Font, rcPlot, yMin, yMax);

            int count = m_lstItems.Count;
            if (count == 0)
                return;

            float slotWidth = (float)rcPlot.Width / count;
            float boxWidth = Math.Min(slotWidth / 2, 80);

            using (StringFormat sfCenter = new StringFormat())
            using (StringFormat sfLeft = new StringFormat())
            using (Font fntValue = new Font(Font.FontFamily, Font.Size - 1))
            using (Pen penMedian = new Pen(Color.Black, 2))
            {
                sfCenter.Alignment = StringAlignment.Center;
                sfLeft.LineAlignment = StringAlignment.Center;

                for (int i = 0; i < count; i++)
                {
                    float cx = rcPlot.Left + slotWidth * (i + 0.5f);
                    g.DrawString(GetAddress(m_lstItems[i]), Font, Brushes.Black, new RectangleF(cx - slotWidth / 2, rcPlot.Bottom + 4, slotWidth, 32), sfCenter);

                    double[] figures = BoxPlotValues[i];
                    if (figures == null)
                    {
                        g.DrawString("-", Font, Brushes.Gray, cx, rcPlot.Top + rcPlot.Height / 2, sfCenter);
                        continue;
                    }

                    float[] y = figures.Select(x => ToY(rcPlot, yMin, yMax, x)).ToArray();
                    Color srs1Color, srs2Color;
                    GetSeriesColors(m_lstItems[i], out srs1Color, out srs2Color);

                    g.SetClip(rcPlot);
                    g.DrawLine(Pens.Black, cx, y[0], cx, y[1]);
                    g.DrawLine(Pens.Black, cx, y[3], cx, y[4]);
                    g.DrawLine(Pens.Black, cx - boxWidth / 4, y[0], cx + boxWidth / 4, y[0]);
                    g.DrawLine(Pens.Black, cx - boxWidth / 4, y[4], cx + boxWidth / 4, y[4]);
                    using (SolidBrush brush1 = new SolidBrush(srs1Color))
                    using (SolidBrush brush2 = new SolidBrush(srs2Color))
                    {
                        g.FillRectangle(brush1, cx - boxWidth / 2, y[2], boxWidth, y[1] - y[2]);
                        g.FillRectangle(brush2, cx - boxWidth / 2, y[3], boxWidth, y[2] - y[3]);
                    }
                    g.DrawRectangle(Pens.Black, cx - boxWidth / 2, y[3], boxWidth, y[1] - y[3]);
                    g.DrawLine(penMedian, cx - boxWidth / 2, y[2], cx + boxWidth / 2, y[2]);
                    g.ResetClip();

                    // The five figures beside the box, where the slot leaves room for them.
                    if (slotWidth / 2 - boxWidth / 2 >= 40)
                    {
                        for (int j = 0; j < figures.Length; j++)
                        {
                            if (y[j] >= rcPlot.Top && y[j] <= rcPlot.Bottom)
                                g.DrawString(Math.Round(figures[j], 3).ToString(CultureInfo.InvariantCulture), fntValue, Brushes.DimGray, cx + boxWidth / 2 + 4, y[j], sfLeft);
                        }
                    }
                }
            }
        }

        #endregion

        internal static LabelControl NewToolLabel(string text)
        {
            LabelControl label = new LabelControl();
            label.Text = text;
            label.Margin = new Padding(6, 7, 3, 3);
            return label;
        }

        internal static DateTimePicker NewToolTimePicker()
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = TIME_FORMAT;
            picker.Width = 150;
            return picker;
        }

        internal static SimpleButton NewToolButton(string name, string text, EventHandler onClick)
        {
            SimpleButton button = new SimpleButton();
            button.Name = name;
            button.Text = text;
            button.Size = new Size(80, 24);
            button.Click += onClick;
            return button;
        }

        private SpinEdit NewPercentSpin(string name)
        {
            SpinEdit spin = new SpinEdit();
            spin.Name = name;
            spin.Properties.MinValue = 0;
            spin.Properties.MaxValue = 100;
            spin.Width = 60;
            return spin;
        }

        private void InitializeComponent()
        {
            this.pnlTools = new FlowLayoutPanel();
            this.lblStart = NewToolLabel(LanguageUtil.GetStringLanguage("labelControl1"));
            this.dtpStart = NewToolTimePicker();
            this.lblEnd = NewToolLabel(LanguageUtil.GetStringLanguage("labelControl2"));
            this.dtpEnd = NewToolTimePicker();
            this.spnMin = NewPercentSpin("spnMin");
            this.spnQ1 = NewPercentSpin("spnQ1");
            this.spnQ3 = NewPercentSpin("spnQ3");
            this.spnMax = NewPercentSpin("spnMax");
            this.btnApply = NewToolButton("btnApply", LanguageUtil.GetStringLanguage("btnConfirm"), new EventHandler(btnApply_Click));
            this.btnSave = NewToolButton("btnSave", LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_Save"), new EventHandler(btnSave_Click));
            this.btnLoad = NewToolButton("btnLoad", LanguageUtil.GetStringLanguage("strOpenDialog"), new EventHandler(btnLoad_Click));
            this.cmsAxisY = new ContextMenuStrip();
            this.SuspendLayout();
            // 
            // pnlTools
            // 
            this.pnlTools.AutoSize = true;
            this.pnlTools.Dock = DockStyle.Top;
            this.pnlTools.Name = "pnlTools";
            this.pnlTools.Controls.AddRange(new Control[] {
                this.lblStart, this.dtpStart, this.lblEnd, this.dtpEnd,
                NewToolLabel(LanguageUtil.GetStringLanguage("UCTimeChartControl_MinValue") + " %"), this.spnMin,
                NewToolLabel("Q1 %"), this.spnQ1, NewToolLabel("Q3 %"), this.spnQ3,
                NewToolLabel(LanguageUtil.GetStringLanguage("UCTimeChartControl_MaxValue") + " %"), this.spnMax,
                this.btnApply, this.btnSave, this.btnLoad });
            // 
            // cmsAxisY
            // 
            this.cmsAxisY.Items.Add(LanguageUtil.GetStringLanguage("UCSeriesTreeView_YAxisAutoRange"), null, new EventHandler(mnuYAxisAutoRange_Click));
            this.cmsAxisY.Items.Add(LanguageUtil.GetStringLanguage("UCSeriesTreeView_YAxisUserRange"), null, new EventHandler(mnuYAxisUserRange_Click));
            // 
            // ucBoxPlotChart
            // 
            this.BackColor = Color.FromArgb(240, 240, 240);
            this.ContextMenuStrip = this.cmsAxisY;
            this.Controls.Add(this.pnlTools);
            this.DoubleBuffered = true;
            this.Name = "ucBoxPlotChart";
            this.ResizeRedraw = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
