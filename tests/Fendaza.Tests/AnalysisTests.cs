/*
 * Drives the main window's analysis features on one UI thread. Each test writes CSV logs into the
 * CollectLogs folder of a temporary project, then opens a fresh MainForm whose machine M1 reads
 * its logs from there. It clicks ribbon items and context-menu entries by their control names and
 * answers the dialogs they raise. The constructor writes two logs that every test shares, and a
 * test may add more before calling OnMainForm. Helpers read back what the window shows: the active
 * tabbed document, and the Gantt rows as address:bar-count text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Jalvatia.Fendaza;
using Jalvatia.License;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using Xunit;
using static Fendaza.Tests.UiTest;

namespace Fendaza.Tests
{
    /// <summary>
    /// The analysis jobs of the main window: load data, timing chart, timing profile, multi
    /// chart and the analysis tools, run from the ribbon on CSV logs written here.
    /// </summary>
    [Collection("MainForm")]
    public class AnalysisTests : IDisposable
    {
        /// <summary>
        /// Root of the project and its logs; Dispose removes it again.
        /// </summary>
        private readonly string dir = TempFolder("analysis");
        private readonly string logs;
        /// <summary>
        /// Start time of both constructor logs; the indicator test places its marks at offsets from
        /// it.
        /// </summary>
        private static readonly DateTime t0 = new DateTime(2024, 1, 5, 8, 0, 0);
        private MainForm form;

        public AnalysisTests()
        {
            // OnMainForm gives this folder to machine M1 as its PathLog, and the multi-chart
            // dialog lists the files in it.
            logs = Path.Combine(dir, "Proj", "M1", "CollectLogs");
            // M0 is on three times, M1 once; D100 takes three values.
            WriteLog("log_2024-01-05_08_00_00.csv", t0,
                ("M0", new[] { 0, 1000, 2000, 3000, 4000, 5000, 6000 }, new[] { 0, 1, 0, 1, 0, 1, 0 }),
                ("M1", new[] { 0, 2500, 4500, 6000 }, new[] { 0, 1, 0, 0 }),
                ("D100", new[] { 0, 1500, 3500, 6000 }, new[] { 5, 7, 9, 9 }));
            // The second log has no D100, and its name sorts after the first one. The default
            // chart, the multi chart and the box plot test all depend on that order.
            WriteLog("log_2024-01-05_09_00_00.csv", t0.AddHours(1),
                ("M0", new[] { 0, 1000, 2000, 6000 }, new[] { 0, 1, 0, 0 }),
                ("M1", new[] { 0, 500, 5500, 6000 }, new[] { 0, 1, 0, 0 }));
        }

        public void Dispose() { CleanUp(dir); }

        #region Helpers
        /// <summary>
        /// Writes times as date, time and milliseconds, the form most tests use.
        /// </summary>
        private void WriteLog(string name, DateTime start, params (string addr, int[] ms, int[] values)[] rows)
        {
            WriteLog(name, start, "yyyy-MM-dd HH:mm:ss.fff", rows);
        }

        /// <summary>
        /// Each row is one address with parallel arrays of millisecond offsets and values, so both
        /// arrays need the same length.
        /// </summary>
        private void WriteLog(string name, DateTime start, string timeFormat, params (string addr, int[] ms, int[] values)[] rows)
        {
            Directory.CreateDirectory(logs);
            // Every offset and value pair becomes one timed entry, keyed in the collector's
            // "[CH.DV]<address>[1]" form.
            var lines = rows.SelectMany(r => r.ms.Select((ms, i) => (time: start.AddMilliseconds(ms), text: "[CH.DV]" + r.addr + "[1]," + r.values[i])));
            // Sorting by time interleaves the addresses as a collector log would. OrderBy is
            // stable, so entries at the same time keep row order: at offset 0, M0 comes before M1,
            // which comes before D100.
            File.WriteAllLines(Path.Combine(logs, name), new[] { "Time,Key,Value" }
                .Concat(lines.OrderBy(x => x.time).Select(x => x.time.ToString(timeFormat) + "," + x.text)));
        }

        /// <summary>Runs the steps on one UI thread, with the main window open on a project with machine M1.</summary>
        private void OnMainForm(Action steps)
        {
            // WinForms controls must be used on the thread that created them, so the window is
            // built, driven and disposed inside OnUiThread.
            OnUiThread(() =>
            {
                try
                {
                    // Every FlyoutDialog question the steps raise gets Yes, so confirmations get
                    // an answer with no user present.
                    FlyoutDialog.AutoAnswer = a => DialogResult.Yes;
                    form = new MainForm(APPLICATION_TYPE.ALL);
                    form.Show();
                    // A new project is written to disk and made current before the tree refreshes.
                    // UpdateTreeList comes last so that it sees M1 with its Maker and PathLog.
                    var project = new ProjectModel();
                    project.EditNewInfo(Guid.NewGuid().ToString(), "Proj", Path.Combine(dir, "Proj"), "user", "");
                    XmlUtil.CreateProject(project);
                    DataMart.Project = project;
                    MachineModel machine = XmlUtil.AddMachine("M1", "MACHINE");
                    machine.Maker = "MITSUBISHI";
                    machine.PathLog = logs;
                    form.MachineFolderPath = project.Path;
                    form.UpdateTreeList();
                    steps();
                }
                finally
                {
                    // Runs even when an assertion throws, so the next test in the MainForm
                    // collection starts with no project and no window.
                    DataMart.Project = null;
                    form?.Dispose();
                }
            });
        }

        private Control ActiveDocument
        {
            // Reads the private tabbedView field and returns the control of the document the last
            // command opened; callers cast it to the view they expect.
            get { return Field<DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView>(form, "tabbedView").ActiveDocument.Control; }
        }

        private static void Answer<T>(Action<T> answer) where T : Form
        {
            // Registers a handler for the next dialog of type T. It has to be called before the
            // step that shows the dialog, because that step blocks until the dialog is answered.
            OnDialog(f => f is T, f => answer((T)f));
        }

        /// <summary>bbiLoadData on the first log, then bbiTrendChart by collected log.</summary>
        private ucTimingChart OpenTimingChart(string file = null)
        {
            // With no file given, the alphabetically first log is used, which for the constructor
            // logs is the earlier one.
            OpenFile(file ?? Directory.GetFiles(logs).OrderBy(x => x).First());
            Click(form, "bbiLoadData");
            // FormSelectLogType is confirmed as it stands, loading a log rather than a profile;
            // the profile test checks rbProfile for the other case.
            Answer<FormSelectLogType>(f => f.DialogResult = DialogResult.OK);
            // The chart opens from the data that bbiLoadData has just loaded.
            Click(form, "bbiTrendChart");
            return (ucTimingChart)ActiveDocument;
        }

        private static ToolStripMenuItem MenuItem(ToolStripItemCollection items, string name)
        {
            // Searches sub-menus depth first and returns the first item whose Name matches, or
            // null if none does.
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                if (item.Name == name) return item;
                ToolStripMenuItem found = MenuItem(item.DropDownItems, name);
                if (found != null) return found;
            }
            return null;
        }

        private static string Rows(ucTimingChart chart)
        {
            // Writes each Gantt row as its address (Values[1]) and its bar count, for example
            // "M0:3" for three on spans.
            return string.Join(" ", chart.LogicChart.GetListGanttItems().Select(x => x.Values[1] + ":" + x.BarS.Count));
        }
        #endregion

        [Fact]
        public void LoadedLogGivesOneRowPerAddressWithItsBars()
        {
            OnMainForm(() =>
            {
                ucTimingChart chart = OpenTimingChart();

                // M0 logs 0,1,0,1,0,1,0, which gives three on bars. M1 logs 0,1,0,0, which gives
                // one. D100 takes 5, 7 and 9, which gives three value bars.
                Assert.Equal("M0:3 M1:1 D100:3", Rows(chart));
                // Values[3] holds the row's data type: M0 is a bit and D100, the third row, is a
                // word.
                Assert.Equal("Bit", chart.LogicChart.GetListGanttItems()[0].Values[3]);
                Assert.Equal("Word", chart.LogicChart.GetListGanttItems()[2].Values[3]);
            });
        }

        [Fact]
        public void ContactLoggedOnThenOffShowsItsBar()
        {
            // A contact whose first logged value is already on, and that turns off a second later,
            // must still give one bar.
            WriteLog("two.csv", t0, ("M2", new[] { 0, 1000 }, new[] { 1, 0 }));
            OnMainForm(() =>
            {
                Assert.Equal("M2:1", Rows(OpenTimingChart(Path.Combine(logs, "two.csv"))));
            });
        }

        [Fact]
        public void LogWithCompactTimesLoadsItsValues()
        {
            // Times have no separators here, and D100's values must still load.
            WriteLog("compact.csv", t0, "yyyyMMddHHmmss.fff", ("D100", new[] { 0, 1500 }, new[] { 5, 7 }));
            OnMainForm(() =>
            {
                OpenTimingChart(Path.Combine(logs, "compact.csv"));

                // The view model keeps the loaded values per address, in log order.
                Assert.Equal(new int?[] { 5, 7 }, ViewModels.dicLogData["D100"].Values);
            });
        }

        [Fact]
        public void SavedTimingProfileRestoresRowsAndColours()
        {
            OnMainForm(() =>
            {
                ucTimingChart chart = OpenTimingChart();
                CGanttItem m0 = chart.LogicChart.GetListGanttItems()[0];
                // M1 is painted red, so the profile must carry a colour that differs from the
                // default.
                chart.LogicChart.GetListGanttItems()[1].Color = Color.Red;
                // M0 leaves the chart, so the profile holds M1 and D100 only.
                chart.LogicChart.SetFocusedGanttItem(m0);
                // Both the focused item and the tree selection are set to M0 before the delete
                // entry runs.
                chart.LogicChart.GanttTree.Tree.Selection.Add(m0.ExNode);
                MenuItem(chart.LogicChart.ContextMenuStripForGanttTree.Items, "mnuDeleteGanttItem").PerformClick();
                MenuItem(chart.LogicChart.ContextMenuStripForGanttChart.Items, "mnuSaveActionTableInChart").PerformClick();
                // The profile is saved under the machine's Profile(Timing) folder and named after
                // the chart's title.
                string profile = Path.Combine(dir, "Proj", "M1", "Profile(Timing)", chart.Text + ".xml");
                Assert.True(File.Exists(profile));

                // Checks rbProfile so that FormSelectLogType reads the opened file as a timing
                // profile, not as a log.
                Answer<FormSelectLogType>(f => { Field<RadioButton>(f, "rbProfile").Checked = true; f.DialogResult = DialogResult.OK; });
                OpenFile(profile);
                Click(form, "bbiTrendChart");

                var loaded = (ucTimingChart)ActiveDocument;
                Assert.NotSame(chart, loaded);
                // Once M0 is gone, M1 is the first row, so the red colour is expected at index 0.
                Assert.Equal("M1:1 D100:3", Rows(loaded));
                Assert.Equal(Color.Red.ToArgb(), loaded.LogicChart.GetListGanttItems()[0].Color.ToArgb());
                // D100, now the second row, keeps the colour it had in the saved chart.
                Assert.Equal(chart.LogicChart.GetListGanttItems()[1].Color.ToArgb(), loaded.LogicChart.GetListGanttItems()[1].Color.ToArgb());
            });
        }

        [Fact]
        public void MultiChartOfTwoLogsHasTwoCharts()
        {
            OnMainForm(() =>
            {
                Answer<FormSelectMultiChart>(f =>
                {
                    // Checks every listed log so that the multi chart opens one chart per file.
                    foreach (var node in Field<TreeList>(f, "tlLogFiles").GetNodeList()) node.Checked = true;
                    f.DialogResult = DialogResult.OK;
                });
                Click(form, "bbiTrendMultiChart");

                var multi = (ucMultiTimingChart)ActiveDocument;
                // The later log comes first. Each group title joins the project, the machine and
                // the log file name.
                Assert.Equal(new[] { "Proj_M1_log_2024-01-05_09_00_00", "Proj_M1_log_2024-01-05_08_00_00" },
                             multi.dicTimingChart.Values.Select(x => x.GetGroupContol().Text));
                // The first chart comes from the second log: M0 and M1 are each on once, and there
                // is no D100.
                Assert.Equal("M0:1 M1:1", Rows(multi.dicTimingChart.Values.First()));
            });
        }

        [Fact]
        public void BaselineSet1ShowsItsTimeGap()
        {
            OnMainForm(() =>
            {
                ucTimingChart chart = OpenTimingChart();

                // Two indicators, at 1 s and 3.5 s after the start, fill Set1. The gap 3.5 − 1 is
                // shown as 2.500 seconds.
                chart.LogicChart.CreateTimeIndicator(t0.AddSeconds(1));
                chart.LogicChart.CreateTimeIndicator(t0.AddSeconds(3.5));

                Assert.Equal("08:00:01.000", Field<TextEdit>(form, "teIndicatorStartSet1").EditValue);
                Assert.Equal("08:00:03.500", Field<TextEdit>(form, "teIndicatorEndSet1").EditValue);
                Assert.Equal("2.500", Field<TextEdit>(form, "teTimeDistanceSet1").EditValue);
            });
        }

        [Fact]
        public void BoxPlotFromAChartReadsThatChartsLogs()
        {
            OnMainForm(() =>
            {
                ucTimingChart chart = OpenTimingChart();
                // A later load replaces the view model's data with the second log, which has no D100.
                OpenFile(Directory.GetFiles(logs).OrderBy(x => x).Last());
                Click(form, "bbiLoadData");

                // The chart still shows D100 as its third row, taken from the first log.
                CGanttItem d100 = chart.LogicChart.GetListGanttItems()[2];
                chart.LogicChart.SetFocusedGanttItem(d100);
                chart.LogicChart.GanttTree.Tree.Selection.Add(d100.ExNode);
                Answer<FormSelectAnalysisType>(f => f.DialogResult = DialogResult.OK);
                MenuItem(chart.LogicChart.ContextMenuStripForGanttTree.Items, "mnuBoxPlortAnalysis").PerformClick();

                var boxPlot = (ucBoxPlotChart)ActiveDocument;
                // All three addresses are present, so the box plot read the chart's own log and
                // not the view model's replaced data.
                Assert.Equal(new[] { "M0", "M1", "D100" }, boxPlot.dicLogData.Keys);
            });
        }

        [Fact]
        public void EraserHidesRowsWithFewerLogsThanTheCount()
        {
            OnMainForm(() =>
            {
                ucTimingChart chart = OpenTimingChart();

                // With a count of 2, M1, which has a single on bar, is hidden; M0 and D100 have
                // three bars each and stay.
                Field<SpinEdit>(form, "spinLogFilterCount").EditValue = 2;
                Field<SimpleButton>(form, "btnEraser").PerformClick();

                TreeList tree = chart.LogicChart.GanttTree.Tree;
                // Lists the addresses of the visible tree nodes in order; each node's Tag holds
                // its CGanttItem.
                Assert.Equal(new object[] { "M0", "D100" }, Enumerable.Range(0, tree.VisibleNodesCount).Select(i => ((CGanttItem)tree.GetNodeByVisibleIndex(i).Tag).Values[1]));
            });
        }
    }
}
