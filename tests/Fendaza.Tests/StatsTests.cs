/*
 * Checks the statistics charts and the option dialog against fixed data. DataMart turns LogData's
 * nine D100 readings into box plot and histogram items, and ucBoxPlotChart and ucHistogramChart
 * compute their figures from those items. Profiles saved by the charts are read back through
 * XmlUtil, and the box plot profile is used to rebuild an equal chart. Each test gets a MainForm
 * and a temporary folder, and Dispose frees both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Customization;
using Jalvatia.Common;
using Jalvatia.Fendaza;
using Jalvatia.License;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using Xunit;
using static Fendaza.Tests.UiTest;

namespace Fendaza.Tests
{
    public class StatsTests : IDisposable
    {
        /// <summary>
        /// Machine().PathLog lies under this folder, and the saved profiles are found under dir/M1.
        /// </summary>
        private readonly string dir = TempFolder("stats");
        /// <summary>
        /// Base time for the samples. The first sample is at t0 plus one second.
        /// </summary>
        private readonly DateTime t0 = new DateTime(2024, 1, 5, 8, 0, 0);
        private readonly MainForm form;

        public StatsTests()
        {
            // Set before MainForm is made, so any flyout shown during a test returns OK without
            // waiting.
            FlyoutDialog.AutoAnswer = a => DialogResult.OK;
            form = new MainForm(APPLICATION_TYPE.ALL);
        }

        public void Dispose()
        {
            form.Dispose();
            CleanUp(dir);
        }

        /// <summary>
        /// Log data of one word address as the collector's log file gives it: 1..9, one a second.
        /// </summary>
        private Dictionary<string, Dictionary<DateTime, int?>> LogData()
        {
            return new Dictionary<string, Dictionary<DateTime, int?>>
            {
                { "D100", Enumerable.Range(1, 9).ToDictionary(i => t0.AddSeconds(i), i => (int?)i) }
            };
        }

        private MachineModel Machine()
        {
            // Returns a new unsaved machine on each call, with only Name, Maker and PathLog set.
            return new MachineModel { Name = "M1", Maker = "MITSUBISHI", PathLog = Path.Combine(dir, "M1", "CollectLogs") };
        }

        [Fact]
        public void BoxPlotFromAProfileGivesMinQuartilesMedianAndMax()
        {
            var profile = new BoxPlotProfileS();
            profile.Profiles.Add(new BoxPlotProfile("D100", Color.Red, Color.Pink, 0));
            var items = DataMart.InitBoxPlotFromLogData(LogData(), profile, Machine());

            var chart = new ucBoxPlotChart(DOCUMENT_TYPE.BoxPlot, items, true, Machine(), profile);

            // For the values 1 to 9, the box is min 1, first quartile 3, median 5, third quartile
            // 7, max 9. There is one array per profile, so Single gives the only series.
            Assert.Equal(new double[] { 1, 3, 5, 7, 9 }, chart.BoxPlotValues.Single());
        }

        [Fact]
        public void HistogramCountsValuesIntoBinsWithMaxInTheLastBin()
        {
            var profile = new HistogramProfileS { TagName = "D100", MinValue = "0", Interval = "2", MaxValue = "10" };
            var item = DataMart.InitHistogramFromLogData(LogData(), profile, Machine());

            // Min 0, interval 2 and max 10 give five bins. The value 1 is alone in the first bin,
            // each later bin takes two values, and 9 falls in the last bin, which is closed at 10.
            var chart = new ucHistogramChart(DOCUMENT_TYPE.히스토그램, item, true, Machine(), profile);

            // [0,2) [2,4) [4,6) [6,8) [8,10]
            Assert.Equal(new[] { 1, 2, 2, 2, 2 }, chart.BinCounts);
        }

        [Fact]
        public void SavedBoxPlotAndHistogramProfilesLoadBack()
        {
            MachineModel machine = Machine();
            // Q1 10, Q3 90 and a custom Y range of -5 to 20 are saved and checked below; min and
            // max are not set here but load as 0 and 100.
            var boxProfile = new BoxPlotProfileS { Q1Value = "10", Q3Value = "90", IsCustum = true, MinYRange = "-5", MaxYRange = "20" };
            boxProfile.Profiles.Add(new BoxPlotProfile("D100", Color.Red, Color.Pink, 0));
            var box = new ucBoxPlotChart(DOCUMENT_TYPE.BoxPlot, DataMart.InitBoxPlotFromLogData(LogData(), boxProfile, machine), true, machine, boxProfile);
            var histoProfile = new HistogramProfileS { TagName = "D100", MinValue = "0", Interval = "2", MaxValue = "10" };
            histoProfile.Profiles.Add(new HistogramProfile("D100", Color.Green));
            var histo = new ucHistogramChart(DOCUMENT_TYPE.히스토그램, DataMart.InitHistogramFromLogData(LogData(), histoProfile, machine), true, machine, histoProfile);

            // SaveProfile returns true on success and writes log_a.xml to a folder for each chart
            // kind under dir/M1.
            Assert.True(box.SaveProfile("log_a"));
            Assert.True(histo.SaveProfile("log_a"));

            string start, end, min, q1, q3, max, maxY, minY, custom;
            // The loader returns the profile and hands the other settings back as strings through
            // out parameters, with maxY before minY.
            BoxPlotProfileS boxLoaded = XmlUtil.LoadBoxPlotProfile(Path.Combine(dir, "M1", "Profile(BoxPlot)", "log_a.xml"), out start, out end, out min, out q1, out q3, out max, out maxY, out minY, out custom);
            Assert.Equal("D100", boxLoaded.Profiles.Single().Address);
            Assert.Equal(Color.Red.ToArgb(), boxLoaded.Profiles.Single().Srs1Color.ToArgb());
            Assert.Equal(new[] { "0", "10", "90", "100", "-5", "20" }, new[] { min, q1, q3, max, minY, maxY });
            Assert.True(boxLoaded.IsCustum);
            // start is the first sample's time, t0 plus one second, written as yyyy-MM-dd
            // HH:mm:ss.
            Assert.Equal("2024-01-05 08:00:01", start);

            string tagName, interval;
            // The histogram file has the same log name in its own Profile(Histogram) folder.
            // start, end, min and max are reused for its values.
            HistogramProfileS histoLoaded = XmlUtil.LoadHistogramProfile(Path.Combine(dir, "M1", "Profile(Histogram)", "log_a.xml"), out start, out end, out tagName, out min, out interval, out max);
            Assert.Equal(new[] { "D100", "0", "2", "10" }, new[] { tagName, min, interval, max });
            Assert.Equal(Color.Green.ToArgb(), histoLoaded.Profiles.Single().ItemColor.ToArgb());

            // A chart over the same log rebuilt from the saved profile shows the same figures.
            var reloaded = new ucBoxPlotChart(DOCUMENT_TYPE.BoxPlot, new List<CGanttItem>(), false, machine, null);
            // The chart starts with no items and no profile and is handed the raw log data.
            // LoadProfile then reads the file saved under box.LogName, and the figures it
            // recomputes must match the first chart.
            reloaded.dicLogData = LogData();
            reloaded.LoadProfile(box.LogName);
            Assert.Equal(box.BoxPlotValues.Single(), reloaded.BoxPlotValues.Single());
        }

        [Fact]
        public void OptionColourIsSavedAndReadBackWithLanguageLast()
        {
            // The colour settings are shared global state, so a copy is kept for finally to
            // restore both memory and the saved file.
            var before = new Dictionary<string, string>(ViewModels.dicUserDefineColor);
            // Picks red for M and the second language entry, then confirms; the asserts below
            // expect "en".
            OnDialog(f => f is FormContactColorPicker, dlg =>
            {
                Find(dlg, "btnColorM").BackColor = Color.Red;
                ((ComboBox)Find(dlg, "cbLanguage")).SelectedIndex = 1;
                ((Button)Find(dlg, "btnConfirm")).PerformClick();
            });
            try
            {
                Click(form, "bbiOption");

                // Emptied so the asserts see only what LoadUserDefineColor reads from the saved
                // file.
                ViewModels.dicUserDefineColor = new Dictionary<string, string>();
                XmlUtil.LoadUserDefineColor();
                Assert.Equal(Color.Red.ToArgb().ToString(), ViewModels.dicUserDefineColor["M"]);
                // Language is saved as the last entry, after the colours.
                Assert.Equal(new KeyValuePair<string, string>("Language", "en"), ViewModels.dicUserDefineColor.Last());
                // Confirming the dialog also switched the running language, so the caption text is
                // now the English one.
                Assert.Equal("Options", LanguageUtil.GetStringLanguage("bbiOption"));
            }
            finally
            {
                // Writes the old settings back over the test's file and switches to the language
                // stored last in them, which relies on Language being the final entry.
                ViewModels.dicUserDefineColor = before;
                XmlUtil.SaveUserDefineColor();
                form.SwitchLanguage(before.Last().Value);
            }
        }
    }
}
