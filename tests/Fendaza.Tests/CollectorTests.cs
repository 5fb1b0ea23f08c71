/*
 * Starts real collections through ThreadPoolManager and checks the CSV logs they write. Mitsubishi
 * machines talk to an McPlcServer, run either as a child process or in-process. LS machines read
 * the XGCommLib device image, whose M and D words advance every 100 ms. Each test builds a
 * MachineModel under a temp folder for this instance, starts it with Start, sleeps while a few
 * cycles run, stops it and reads the rows of CollectLogs. Block contacts go to a separate file
 * whose name begins with "[block]".
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Jalvatia.Common;
using Jalvatia.PLC.Collector;
using Jalvatia.PLC.DataModel;
using Xunit;

namespace Fendaza.Tests
{
    /// <summary>
    /// Collections started the way ucCollectSchedule.DoStart starts them, against the PLC
    /// stand-ins: McPlcServer on a free loopback port for Mitsubishi, XGCommLib for LS.
    /// </summary>
    public class CollectorTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each instance its own folder, so tests never read one another's logs.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fendaza-collector-" + Guid.NewGuid().ToString("N"));

        /// <summary>The IResponseUI side of ucCollectSchedule; these runs need none of its answers.</summary>
        private class ScheduleUI : IResponseUI
        {
            public void DoStop(MachineModel mchModel) { }
            public void DoRetry(MachineModel mchModel) { }
            public void RetrySuccess(MachineModel mchModel) { }
            public void ShowFlyoutDialog(string title, string content) { }
            public void UpdateCurrentSpeed(MachineModel mchModel, string avgSpeed) { }
            public void UpdateCurrentState(MachineModel mchModel, string state) { }
            public void UpdataCurrentPacketBlockData(MachineModel mchModel) { }
        }

        public void Dispose()
        {
            // Deletes the folder only if a run created it; a test that fails before logging leaves
            // nothing to remove.
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Every address becomes a contact set to USE, so all of them are collected. Logs are saved
        /// every 60 with the Space adapter.
        /// </summary>
        private MachineModel Machine(string maker, string port, string cpuType, string ladder, params string[] addresses)
        {
            MachineModel model = new MachineModel
            {
                Name = maker, GUID = Guid.NewGuid().ToString(), Maker = maker, ConnectType = "ETHERNET_MODULE",
                IPAddress = "127.0.0.1", PortNo = port, CPUType = cpuType, PathLadder = Path.Combine(_dir, ladder),
                LogSaveCycle = "60", Adapter = "Space"
            };
            foreach (string address in addresses) model.AddContactModel(new ContactModel("Tag", "", address, "", "", ""));
            model.ChangeContactState(CONTACT_STATE.USE, model.DicContact.Values.ToArray());
            return model;
        }

        /// <summary>ucCollectSchedule.DoStart: add, connect, check the limits, run when none is exceeded.</summary>
        private static List<string> Start(ThreadPoolManager pool, MachineModel model)
        {
            pool.AddNewCollectThread(model);
            Assert.True(pool.ConnectPLC(model.GUID, (CONNECT_TYPE)Enum.Parse(typeof(CONNECT_TYPE), model.ConnectType), model.IPAddress + ":" + model.PortNo));
            // The list names every address beyond a device limit. The thread runs only when the
            // list is empty, and the caller gets the list back to assert on.
            List<string> overList = pool.CheckNewCollectThread(model);
            if (overList.Count == 0) pool.RunCollectDataThread(model.GUID);
            return overList;
        }

        /// <summary>Rows (Time, Key, Value) of the CollectLogs file whose name starts with prefix.</summary>
        private List<string[]> LogRows(string prefix)
        {
            // Single needs exactly one match. The "log_" after the prefix keeps an empty prefix
            // from also matching the "[block]" file.
            string file = Directory.GetFiles(Path.Combine(_dir, "CollectLogs"), "*.csv").Single(x => Path.GetFileName(x).StartsWith(prefix + "log_"));
            // Skips the header row, then splits Time, Key and Value on commas.
            return File.ReadAllLines(file).Skip(1).Select(x => x.Split(',')).ToList();
        }

        private static List<string> Values(List<string[]> rows, string address)
        {
            // NULL rows are dropped, so only values read from the device are counted.
            return rows.Where(x => x[1] == "[CH.DV]" + address + "[1]" && x[2] != "NULL").Select(x => x[2]).ToList();
        }

        [Fact]
        public void MitsubishiCollectionLogsTheCounterBitChanging()
        {
            // The server is given port 0 and reports the port it actually listens on.
            Process plc = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(McPlcServer.McServer).Assembly.Location + "\" 0")
            {
                UseShellExecute = false, RedirectStandardOutput = true
            });
            try
            {
                // "McPlcServer (PLC stand-in) listening on 127.0.0.1:<port>"
                string line = plc.StandardOutput.ReadLine();
                // The port is the text after the last colon of the server's first output line.
                string port = line.Substring(line.LastIndexOf(':') + 1);

                MachineModel model = Machine("MITSUBISHI", port, "CPU_Q06UDEHCPU", "x.gxw", "M0", "X0", "D0");
                // Block D2 with size 4 covers D2 to D5, so D3 is read from inside the block.
                model.AddBlockContactModel(new BlockContactModel("D2", "WORD", "", "4") { State = CONTACT_STATE.수집접점 });
                ThreadPoolManager pool = new ThreadPoolManager(new ScheduleUI());

                Assert.Empty(Start(pool, model));
                // One second allows several collection cycles, so the M0 bit can be seen both off
                // and on.
                Thread.Sleep(1000);
                pool.DoStopThread(model.GUID);

                List<string[]> rows = LogRows("");
                Assert.Contains("0", Values(rows, "M0"));
                Assert.Contains("1", Values(rows, "M0"));
                // At least two different D3 values show that the block reads see the server's
                // words change between cycles.
                Assert.True(Values(LogRows("[block]"), "D3").Distinct().Count() > 1);
            }
            finally
            {
                // Killing and waiting in finally keeps a failed test from leaving the server
                // process running.
                plc.Kill();
                plc.WaitForExit();
            }
        }

        [Fact]
        public void LsCollectionLogsTheCounterBitChanging()
        {
            // M word 0 of the image rises by one every 100 ms, so bit M00000 alternates and both 0
            // and 1 show up within a second.
            MachineModel model = Machine("LS", "2004", "NONE", Path.Combine("LS", "x.xgwx"), "M00000", "D00000");
            ThreadPoolManager pool = new ThreadPoolManager(new ScheduleUI());

            Assert.Empty(Start(pool, model));
            Thread.Sleep(1000);
            pool.DoStopThread(model.GUID);

            List<string> values = Values(LogRows(""), "M00000");
            Assert.Contains("0", values);
            Assert.Contains("1", values);
        }

        [Fact]
        public void UsbBlockRunsAreEachReadFromTheirOwnPlace()
        {
            // M0-M99 and M200 (a last contact apart from its run); L5-L2004 and L0-L3 (two runs
            // that start in the word of L0).
            foreach (string[] blocks in new[] { new[] { "M0", "100", "M200", "1" }, new[] { "L5", "2000", "L0", "4" } })
            {
                // Port "0" is given because USB connections use no port.
                MachineModel model = Machine("MITSUBISHI", "0", "CPU_Q06UDEHCPU", "x.gxw", "D0");
                model.ConnectType = "USB";
                model.AddBlockContactModel(new BlockContactModel(blocks[0], "BIT", "", blocks[1]) { State = CONTACT_STATE.수집접점 });
                model.AddBlockContactModel(new BlockContactModel(blocks[2], "BIT", "", blocks[3]) { State = CONTACT_STATE.수집접점 });
                ThreadPoolManager pool = new ThreadPoolManager(new ScheduleUI());

                Assert.Empty(Start(pool, model));
                Thread.Sleep(300);
                pool.DoStopThread(model.GUID);

                List<string[]> rows = LogRows("[block]");
                // The loop runs twice on one _dir, so the first pass's logs are removed before the
                // second pass calls Single.
                Directory.Delete(Path.Combine(_dir, "CollectLogs"), true);
                // Every bit of both runs has a key of its own: 100 + 1 for M, and 2000 + 4 for L,
                // where L5–L2004 and L0–L3 do not overlap.
                Assert.Equal(int.Parse(blocks[1]) + int.Parse(blocks[3]), rows.Select(x => x[1]).Distinct().Count());
                // The last address of the short run, M200 or L3, must have read values.
                Assert.NotEmpty(Values(rows, blocks[0] == "M0" ? "M200" : "L3"));
            }
        }

        [Fact]
        public void WordsNextToTheDeviceLimitAreReadFromTheirOwnPlace()
        {
            McPlcServer.McServer plc = new McPlcServer.McServer();
            // 0xA8 is the MC protocol code for D; words near the top of D get values that can be
            // told apart.
            plc.SetWord(0xA8, 32765, 11);
            plc.SetWord(0xA8, 32766, 22);
            plc.SetWord(0xA8, 32767, 33);
            plc.Start(0);
            try
            {
                // The stand-in's D limit is 32768: D32767 needs a read of its own at the end of D
                // (placed before the M contacts), and the two short blocks share one random read
                // with such an end block.
                MachineModel model = Machine("MITSUBISHI", plc.Port.ToString(), "CPU_Q06UDEHCPU", "x.gxw", "D0", "D32767", "M0");
                model.AddBlockContactModel(new BlockContactModel("D32765", "WORD", "", "3") { State = CONTACT_STATE.수집접점 });
                model.AddBlockContactModel(new BlockContactModel("D0", "WORD", "", "2") { State = CONTACT_STATE.수집접점 });
                ThreadPoolManager pool = new ThreadPoolManager(new ScheduleUI());

                Assert.Empty(Start(pool, model));
                Thread.Sleep(300);
                pool.DoStopThread(model.GUID);

                // D32767, taken as a single contact, reads 33 from its own place.
                Assert.Equal(new[] { "33" }, Values(LogRows(""), "D32767"));
                List<string[]> blockRows = LogRows("[block]");
                // Each word of block D32765 to D32767 is logged once, holding its value.
                Assert.Equal(new[] { "11", "22", "33" }, new[] { "D32765", "D32766", "D32767" }.Select(x => Values(blockRows, x).Single()));
            }
            finally
            {
                plc.Stop();
            }
        }

        [Fact]
        public void AddressAboveTheDeviceLimitIsReportedBeforeCollecting()
        {
            McPlcServer.McServer plc = new McPlcServer.McServer();
            // SD290 is the X limit of a Q CPU; 0 means no limit is known, so X is not checked.
            plc.SetWord(0xA9, 290, 0);
            plc.Start(0);
            try
            {
                // X10 goes unchecked because its limit is 0, D0 is within the limit and D40000 is
                // beyond it.
                MachineModel model = Machine("MITSUBISHI", plc.Port.ToString(), "CPU_Q06UDEHCPU", "x.gxw", "X10", "D0", "D40000");
                ThreadPoolManager pool = new ThreadPoolManager(new ScheduleUI());

                // Only D40000 is over the limit, so the list holds one message with D's limit of
                // 32767, and Start does not run the thread.
                Assert.Equal(new[] { "D 접점의 최대값 : 32767" }, Start(pool, model));
                // The thread was still added, so it is stopped even though it never ran.
                pool.DoStopThread(model.GUID);
            }
            finally
            {
                plc.Stop();
            }
        }
    }
}
