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
    /// Histogram of the values one row logged between the start and end time: the range from
    /// min to max is cut into bins of the interval's width and each bar shows how many values
    /// fall in its bin. Without a profile the range is the values' own and the interval about a
    /// tenth of it, rounded to 1, 2 or 5 times a power of ten.
    /// </summary>
    public class ucHistogramChart : ucBase
    {
        private const string PROFILE_FOLDER = "Profile(Histogram)";

        /// <summary>
        /// The profile path when the chart came from a profile, empty otherwise. MainForm sets it
        /// after the constructor.
        /// </summary>
        public string LogName { get; set; }

        /// <summary>
        /// The log data the row came from; a profile loaded in the chart builds its row from it.
        /// </summary>
        public Dictionary<string, Dictionary<DateTime, int?>> dicLogData;

        /// <summary>
        /// Count of values in each bin, from the lowest bin up.
        /// </summary>
        public int[] BinCounts { get; private set; } = new int[0];

        private CGanttItem m_item;
        private bool m_bSub;
        private MachineModel m_machineModel;
        private HistogramProfileS m_profile;
        private DateTime m_dtStart;
        private DateTime m_dtEnd;
        private double m_dMin;
        private double m_dInterval;
        private double m_dMax;

        private FlowLayoutPanel pnlTools;
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private TextEdit teMin;
        private TextEdit teInterval;
        private TextEdit teMax;

        public ucHistogramChart(DOCUMENT_TYPE docType, CGanttItem item, bool isSub, MachineModel machineModel, HistogramProfileS histogramProfile) : base(docType)
        {
            InitializeComponent();

            m_item = item;
            m_bSub = isSub;
            m_machineModel = machineModel;
            m_profile = histogramProfile ?? new HistogramProfileS();
            LogName = string.Empty;

            ucBoxPlotChart.GetTimeRange(new CGanttItem[] { m_item }, out m_dtStart, out m_dtEnd);
            dtpStart.Value = m_dtStart;
            dtpEnd.Value = m_dtEnd;
            InitBins();
            CalcBinCounts();
        }

        #region 계산

        /// <summary>
        /// Counts the values into bins of width interval from min up: a value v goes to bin
        /// floor((v - min) / interval), max itself to the last bin, values outside min..max to
        /// none. The bins cover min..max, the last one cut at max.
        /// </summary>
        public static int[] CountBins(IEnumerable<float> values, double min, double interval, double max)
        {
            int binCount = Math.Max(1, (int)Math.Ceiling((max - min) / interval - 1e-9));
            int[] counts = new int[binCount];
            foreach (float value in values)
            {
                if (value < min || value > max)
                    continue;
                counts[Math.Min(binCount - 1, (int)Math.Floor((value - min) / interval))]++;
            }
            return counts;
        }

        /// <summary>
        /// The profile's min, interval and max where they read as numbers; otherwise the values'
        /// own range and about a tenth of it (1 when all values are equal).
        /// </summary>
        private void InitBins()
        {
            var values = ucBoxPlotChart.GetValuesInRange(m_item, m_dtStart, m_dtEnd).ToList();
            double dataMin = values.Count == 0 ? 0 : values.Min();
            double dataMax = values.Count == 0 ? 1 : values.Max();

            if (!TryParse(m_profile.MinValue, out m_dMin)) m_dMin = dataMin;
            if (!TryParse(m_profile.MaxValue, out m_dMax)) m_dMax = dataMax;
            if (!TryParse(m_profile.Interval, out m_dInterval) || m_dInterval <= 0)
                m_dInterval = m_dMax > m_dMin ? ucBoxPlotChart.GetAxisStep(m_dMax - m_dMin, 10) : 1;

            teMin.Text = m_dMin.ToString(CultureInfo.InvariantCulture);
            teInterval.Text = m_dInterval.ToString(CultureInfo.InvariantCulture);
            teMax.Text = m_dMax.ToString(CultureInfo.InvariantCulture);
        }

        private static bool TryParse(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private void CalcBinCounts()
        {
            BinCounts = CountBins(ucBoxPlotChart.GetValuesInRange(m_item, m_dtStart, m_dtEnd), m_dMin, m_dInterval, m_dMax);
        }

        /// <summary>
        /// The profile's colour for the row's address, else the row colour.
        /// </summary>
        private Color GetItemColor()
        {
            string address = ucBoxPlotChart.GetAddress(m_item);
            HistogramProfile profile = m_profile.Profiles.Find(x => x.Address == address);
            if (profile != null && profile.ItemColor.A != 0)
                return profile.ItemColor;
            return m_item == null ? Color.FromArgb(78, 151, 252) : m_item.Color;
        }

        #endregion

        #region 프로파일

        /// <summary>
        /// Saves the row, its colour, the time range and the bins as
        /// &lt;machine folder&gt;\Profile(Histogram)\&lt;profileName&gt;.xml.
        /// </summary>
        public bool SaveProfile(string profileName)
        {
            string address = ucBoxPlotChart.GetAddress(m_item);
            HistogramProfileS profile = new HistogramProfileS();
            profile.Profiles.Add(new HistogramProfile(address, GetItemColor()));
            profile.TagName = address;
            profile.MinValue = m_dMin.ToString(CultureInfo.InvariantCulture);
            profile.Interval = m_dInterval.ToString(CultureInfo.InvariantCulture);
            profile.MaxValue = m_dMax.ToString(CultureInfo.InvariantCulture);

            // The folder is created here, since XmlUtil does not create it.
            string profilePath = MainForm.Instance.GetDefaultProfilePath(m_machineModel, PROFILE_FOLDER);
            if (!XmlUtil.SaveHistogramProfile(profile, profileName, Directory.GetParent(profilePath).FullName,
                    m_dtStart.ToString(ucBoxPlotChart.TIME_FORMAT, CultureInfo.InvariantCulture), m_dtEnd.ToString(ucBoxPlotChart.TIME_FORMAT, CultureInfo.InvariantCulture),
                    profile.TagName, profile.MinValue, profile.Interval, profile.MaxValue))
                return false;

            m_profile = profile;
            LogName = Path.Combine(profilePath, profileName + ".xml");
            m_bSub = true;
            return true;
        }

        /// <summary>
        /// Rebuilds the row from the chart's log data by the profile's tag and takes its colour,
        /// bins and, where it overlaps the log, its time range.
        /// </summary>
        public void LoadProfile(string path)
        {
            string startTime, endTime;
            HistogramProfileS profile = XmlUtil.LoadHistogramProfile(path, out startTime, out endTime, out _, out _, out _, out _);

            if (dicLogData != null)
            {
                CGanttItem item = DataMart.InitHistogramFromLogData(dicLogData, profile, m_machineModel);
                if (item == null)
                {
                    FlyoutDialog.Show(MainForm.Instance, new FOAInfo($"{LanguageUtil.GetStringLanguage("Warn")}", $"{LanguageUtil.GetStringLanguage("strNoData")}"));
                    return;
                }
                m_item = item;
            }
            m_profile = profile;
            LogName = path;
            m_bSub = true;

            ucBoxPlotChart.GetTimeRange(new CGanttItem[] { m_item }, out m_dtStart, out m_dtEnd);
            ucBoxPlotChart.ApplyProfileTime(startTime, endTime, ref m_dtStart, ref m_dtEnd);
            dtpStart.Value = m_dtStart;
            dtpEnd.Value = m_dtEnd;
            InitBins();
            CalcBinCounts();
            Invalidate();
        }

        #endregion

        #region 이벤트

        private void btnApply_Click(object sender, EventArgs e)
        {
            double min, interval, max;
            if (!TryParse(teMin.Text, out min) || !TryParse(teInterval.Text, out interval) || !TryParse(teMax.Text, out max)
                || interval <= 0 || min >= max || dtpStart.Value >= dtpEnd.Value)
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strErrorInput")));
                return;
            }
            m_dMin = min;
            m_dInterval = interval;
            m_dMax = max;
            m_dtStart = dtpStart.Value;
            m_dtEnd = dtpEnd.Value;
            CalcBinCounts();
            Invalidate();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ucBoxPlotChart.CheckProfileMachine(m_machineModel))
                return;
            // A chart from a profile saves over that profile; one from a selected row is named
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
            if (!ucBoxPlotChart.CheckProfileMachine(m_machineModel))
                return;
            if (MainForm.Instance.SelectChartProfile(m_machineModel, PROFILE_FOLDER, out selectedProfile) == DialogResult.Cancel)
                return;
            if (string.IsNullOrEmpty(selectedProfile))
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strNotHistoProfile")));
                return;
            }
            LoadProfile(selectedProfile);
        }

        #endregion

        #region 그리기

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            Rectangle rcPlot = ucBoxPlotChart.GetPlotBounds(this, pnlTools);
            if (rcPlot.Width <= 0 || rcPlot.Height <= 0)
                return;

            int maxCount = BinCounts.Length == 0 ? 0 : BinCounts.Max();
            double yMax = Math.Max(1, maxCount * 1.1);
            // Counts are whole numbers, so the axis steps by one at least.
            ucBoxPlotChart.DrawValueAxis(g, Font, rcPlot, 0, yMax, 1);

            g.DrawString(ucBoxPlotChart.GetAddress(m_item), Font, Brushes.Black, rcPlot.Left, rcPlot.Top - 16);

            int binCount = BinCounts.Length;
            if (binCount == 0)
                return;

            float binWidth = (float)rcPlot.Width / binCount;
            // Edge labels only as often as they fit.
            int labelEvery = Math.Max(1, (int)Math.Ceiling(60 / binWidth));

            using (SolidBrush brush = new SolidBrush(GetItemColor()))
            using (StringFormat sfCenter = new StringFormat())
            {
                sfCenter.Alignment = StringAlignment.Center;
                for (int i = 0; i <= binCount; i++)
                {
                    float x = rcPlot.Left + binWidth * i;
                    if (i % labelEvery == 0 || i == binCount)
                    {
                        double edge = Math.Min(m_dMax, m_dMin + m_dInterval * i);
                        g.DrawLine(Pens.Black, x, rcPlot.Bottom, x, rcPlot.Bottom + 4);
                        g.DrawString(Math.Round(edge, 3).ToString(CultureInfo.InvariantCulture), Font, Brushes.Black, x, rcPlot.Bottom + 6, sfCenter);
                    }
                    if (i == binCount)
                        break;

                    float top = ucBoxPlotChart.ToY(rcPlot, 0, yMax, BinCounts[i]);
                    g.FillRectangle(brush, x + 1, top, binWidth - 2, rcPlot.Bottom - top);
                    g.DrawRectangle(Pens.Black, x + 1, top, binWidth - 2, rcPlot.Bottom - top);
                    if (BinCounts[i] > 0)
                        g.DrawString(BinCounts[i].ToString(), Font, Brushes.Black, x + binWidth / 2, top - 14, sfCenter);
                }
            }
        }

        #endregion

        private void InitializeComponent()
        {
            this.pnlTools = new FlowLayoutPanel();
            this.dtpStart = ucBoxPlotChart.NewToolTimePicker();
            this.dtpEnd = ucBoxPlotChart.NewToolTimePicker();
            this.teMin = new TextEdit();
            this.teInterval = new TextEdit();
            this.teMax = new TextEdit();
            this.SuspendLayout();
            // 
            // pnlTools
            // 
            this.teMin.Name = "teMin";
            this.teInterval.Name = "teInterval";
            this.teMax.Name = "teMax";
            this.teMin.Width = this.teInterval.Width = this.teMax.Width = 70;
            this.pnlTools.AutoSize = true;
            this.pnlTools.Dock = DockStyle.Top;
            this.pnlTools.Name = "pnlTools";
            this.pnlTools.Controls.AddRange(new Control[] {
                ucBoxPlotChart.NewToolLabel(LanguageUtil.GetStringLanguage("labelControl1")), this.dtpStart,
                ucBoxPlotChart.NewToolLabel(LanguageUtil.GetStringLanguage("labelControl2")), this.dtpEnd,
                ucBoxPlotChart.NewToolLabel(LanguageUtil.GetStringLanguage("UCTimeChartControl_MinValue")), this.teMin,
                ucBoxPlotChart.NewToolLabel(LanguageUtil.GetStringLanguage("labelControl3")), this.teInterval,
                ucBoxPlotChart.NewToolLabel(LanguageUtil.GetStringLanguage("UCTimeChartControl_MaxValue")), this.teMax,
                ucBoxPlotChart.NewToolButton("btnApply", LanguageUtil.GetStringLanguage("btnConfirm"), new EventHandler(btnApply_Click)),
                ucBoxPlotChart.NewToolButton("btnSave", LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_Save"), new EventHandler(btnSave_Click)),
                ucBoxPlotChart.NewToolButton("btnLoad", LanguageUtil.GetStringLanguage("strOpenDialog"), new EventHandler(btnLoad_Click)) });
            // 
            // ucHistogramChart
            // 
            this.BackColor = Color.FromArgb(240, 240, 240);
            this.Controls.Add(this.pnlTools);
            this.DoubleBuffered = true;
            this.Name = "ucHistogramChart";
            this.ResizeRedraw = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
