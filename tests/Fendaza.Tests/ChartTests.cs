/*
 * Hosts a timing chart control on a plain 1000×600 form and adds rows the way the timing chart tab
 * does, through DataMart.MakeNormalGanttItemFromLogData. The tests check row order, bars, address
 * search, time baselines, the trend pane and address sorting. xUnit builds a new instance per
 * test, so every test starts with an empty chart. Dispose closes both forms and clears the static
 * flyout answer so that it does not leak into other tests. A MainForm is created alongside the
 * chart but never shown; the chart takes its user colours from ViewModels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Customization;
using Jalvatia.Common;
using Jalvatia.ExtensionMethods;
using Jalvatia.Fendaza;
using Jalvatia.License;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using Xunit;
using static Fendaza.Tests.UiTest;

namespace Fendaza.Tests
{
    /// <summary>
    /// The timing chart on a form of its own, fed the way the timing chart tab feeds it: one row
    /// per logged address through DataMart.
    /// </summary>
    public class ChartTests : IDisposable
    {
        private readonly DateTime t0 = new DateTime(2024, 1, 5, 8, 0, 0);
        private readonly MainForm main;
        private readonly Form host;
        private readonly UCTimeChartControl chart;

        public ChartTests()
        {
            // Static, so it is reset to null in Dispose.
            FlyoutDialog.AutoAnswer = a => DialogResult.OK;
            main = new MainForm(APPLICATION_TYPE.ALL);

            host = new Form { ClientSize = new Size(1000, 600) };
            chart = new UCTimeChartControl { Dock = DockStyle.Fill, PLCMaker = EMPLCMaker.LS, UserDefineColor = ViewModels.dicUserDefineColor };
            host.Controls.Add(chart);
            host.Show();
        }

        public void Dispose()
        {
            host.Dispose();
            main.Dispose();
            FlyoutDialog.AutoAnswer = null;
        }

        /// <summary>
        /// Bit log of an LS address: (second, value) pairs.
        /// </summary>
        private CGanttItem AddRow(string address, params int[] secValue)
        {
            var log = new Dictionary<DateTime, int?>();
            for (int i = 0; i < secValue.Length; i += 2) log[t0.AddSeconds(secValue[i])] = secValue[i + 1];
            return DataMart.MakeNormalGanttItemFromLogData(chart, address, log, new MachineModel { Name = "M1", Maker = "LS" });
        }

        private string[] RowOrder()
        {
            // Reads the rows in visible tree order, through each node's Tag to its CGanttItem and
            // then to the CTag address.
            return Enumerable.Range(0, chart.GanttTree.Tree.VisibleNodesCount)
                .Select(i => ((CTag)((CGanttItem)chart.GanttTree.Tree.GetNodeByVisibleIndex(i).Tag).Data).Address).ToArray();
        }

        /// <summary>
        /// Answers the address dialog with the text while FindAddress waits on it.
        /// </summary>
        private void FindAddress(string text)
        {
            // Registered before chart.FindAddress, which shows the dialog; the text goes into the
            // dialog's only TextBox.
            OnDialog(f => f is FormSearchAddress, dlg =>
            {
                dlg.Controls.OfType<TextBox>().Single().Text = text;
                dlg.DialogResult = DialogResult.OK;
            });
            chart.FindAddress();
        }

        [Fact]
        public void EachAddressGivesARowWithABarWhereTheBitIsOn()
        {
            // M100 turns on at 2 s and 10 s and off at 5 s and 14 s, giving the bars 2–5 and
            // 10–14; the 0 at 30 s adds none.
            AddRow("M100", 0, 0, 2, 1, 5, 0, 10, 1, 14, 0, 30, 0);
            AddRow("M101", 0, 0, 7, 1, 9, 0, 30, 0);

            Assert.Equal(new[] { "M100", "M101" }, RowOrder());
            CGanttItem row = chart.GetGanttItemByAddress("M100");
            Assert.Equal(new[] { t0.AddSeconds(2), t0.AddSeconds(10) }, row.BarS.Select(b => b.StartTime));
            Assert.Equal(new[] { t0.AddSeconds(5), t0.AddSeconds(14) }, row.BarS.Select(b => b.EndTime));
            Assert.All(row.BarS, b => Assert.Same(row, b.Item));
        }

        [Fact]
        public void SortingByFirstActiveTimeOrdersTheRows()
        {
            AddRow("M100", 0, 0, 5, 1, 6, 0, 30, 0);
            AddRow("M101", 0, 0, 9, 1, 10, 0, 30, 0);
            AddRow("M102", 0, 0, 1, 1, 2, 0, 30, 0);

            // The first on times are 5, 9 and 1 s, so the rows sort as M102, M100, M101.
            chart.SortGanttItemByFirstActiveTime(null);

            Assert.Equal(new[] { "M102", "M100", "M101" }, RowOrder());
        }

        [Fact]
        public void FindAddressStepsThroughTheMatchesAndWrapsAround()
        {
            AddRow("M100", 0, 0, 1, 1, 2, 0, 30, 0);
            AddRow("M101", 0, 0, 1, 1, 2, 0, 30, 0);
            // A second M100 row at index 2. The search text is lower case, so matching ignores
            // case, and the third search wraps back to row 0.
            AddRow("M100", 0, 0, 3, 1, 4, 0, 30, 0);

            var found = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                FindAddress("m100");
                found.Add(chart.GanttTree.GetVisibleRowIndex(chart.GetFocusedGanttItem()));
            }

            Assert.Equal(new[] { 0, 2, 0 }, found);
        }

        [Fact]
        public void TwoBaselinesOfASetGiveTheSelectedTimeGap()
        {
            DateTime start, end;
            chart.SetTimeRange(t0, t0.AddSeconds(30));
            chart.TimeIndicatorSetIndex = 1;
            chart.CreateTimeIndicator(t0.AddSeconds(3));
            // A single baseline gives no gap.
            Assert.False(chart.GetSelectedTimeGap(out start, out end, 1));

            chart.CreateTimeIndicator(t0.AddSeconds(8));
            // With three baselines in set 1, the gap is taken between the last two, 8 s and 12 s;
            // set 0 has none, so it stays false.
            chart.CreateTimeIndicator(t0.AddSeconds(12));

            Assert.True(chart.GetSelectedTimeGap(out start, out end, 1));
            Assert.Equal(t0.AddSeconds(8), start);
            Assert.Equal(t0.AddSeconds(12), end);
            Assert.False(chart.GetSelectedTimeGap(out start, out end, 0));
        }

        [Fact]
        public void SelectedRowsGoToTheTrendPaneAsStepPoints()
        {
            CGanttItem row = AddRow("M100", 0, 0, 2, 1, 5, 0, 10, 1, 14, 0, 30, 0);
            AddRow("M101", 0, 0, 7, 1, 9, 0, 30, 0);
            chart.SetFocusedGanttItem(row);

            // Only the focused row goes to the trend pane. Its points are the changes at 2, 5, 10
            // and 14 s; the starting 0 at t0 and the closing 0 at 30 s give no points.
            chart.ShowGanttItemOnSeriesChart();

            CSeriesItem series = chart.GetListSeriesItems().Single();
            Assert.Same(row.Data, series.Data);
            Assert.Equal(new[] { 2.0, 5, 10, 14 }, series.PointS.Select(p => (p.Time - t0).TotalSeconds));
            Assert.Equal(new[] { 1.0, 0, 1, 0 }, series.PointS.Select(p => p.Value));
            Assert.All(series.PointS, p => Assert.Same(series, p.Item));
        }

        [Fact]
        public void AddressesSortByDeviceThenNumberThenBit()
        {
            // D20 sorts before D100 by number, not text. The device name is compared without case
            // ("P" against "p"), and A follows 9. The bit after the dot is compared as a number (3
            // before 10). The device comes before the number (D900 before M1), and leading zeros
            // are ignored.
            Assert.True(CTimeChartHelper.SortAddress("D20", "D100") < 0);
            Assert.True(CTimeChartHelper.SortAddress("M1F", "M20") < 0);
            Assert.True(CTimeChartHelper.SortAddress("P0009", "p000A") < 0);
            Assert.True(CTimeChartHelper.SortAddress("D100.3", "D100.10") < 0);
            Assert.True(CTimeChartHelper.SortAddress("D900", "M1") < 0);
            Assert.Equal(0, CTimeChartHelper.SortAddress("D0100", "D100"));
            // LimitToRange clamps to the bounds: −2 becomes 0, 2 stays 2 and 5 becomes 3.
            Assert.Equal(new[] { 0, 2, 3 }, new[] { -2, 2, 5 }.Select(v => v.LimitToRange(0, 3)));
        }
    }
}
