/*
 * Unit tests of the non-UI core. They cover the log adapter's CSV round trip, turning time logs
 * into chart segments, contact and block selection on MachineModel, and parsing Mitsubishi and LS
 * ladder exports into contact lists and a logic tree that survive a reopen. The licence checks
 * must refuse when no dongle, valid key or reachable server is there. Each instance works in its
 * own temp folder, created in the constructor and deleted in Dispose. The licence tests also
 * switch the current directory into that folder and put it back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Jalvatia.Common;
using Jalvatia.License;
using Jalvatia.PLC.DataModel;
using Xunit;

namespace Fendaza.Tests
{
    public class CoreTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fendaza-core-" + Guid.NewGuid().ToString("N"));

        public CoreTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        #region Collector log file
        [Fact]
        public void LogAdapterRowsReadBackAsTable()
        {
            // M100 is made ACTIVE, so closing the adapter has a contact to write a final value
            // for.
            var machine = new MachineModel { GUID = "m1" };
            machine.AddContactModel(new ContactModel("", "", "M100", "BIT", "", ""));
            machine.ChangeContactState(CONTACT_STATE.ACTIVE, machine.GetContactList(CONTACT_STATE.TOTAL).Values.ToArray());

            var adapter = new SWDataAdapter(LOG_ADAPTER_TYPE.Space);
            // The adapter writes a "log_*.csv" file into dir, for this GUID and the given start
            // time.
            adapter.InitDataAdapter("m1", machine.GUID, dir, new DateTime(2024, 1, 5, 8, 30, 0));
            adapter.SaveContactLog(machine.GUID, new List<LogSaveModel> { new LogSaveModel("2024-01-05 08:30:00.100", "[CH.DV]M100[1]", "1", "-1", "-1") });
            // Closing writes a NULL value for the active contact M100, which is the second row the
            // test expects.
            adapter.CloseDataAdapter(machine, new List<LogSaveModel>(), false);

            // Single holds only if the adapter wrote exactly one log file.
            DataTable table = CSVUtil.LoadCsvLogListToDataTable(Directory.GetFiles(dir, "log_*.csv").Single());
            Assert.Equal(new[] { "Time", "Key", "Value" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "[CH.DV]M100[1]=1", "[CH.DV]M100[1]=NULL" }, table.Rows.Cast<DataRow>().Select(r => r["Key"] + "=" + r["Value"]));
        }
        #endregion

        #region Time logs to segments
        private static CTimeLog Log(string key, DateTime time, float value)
        {
            // Builds one log entry; keys use the collector's "[CH.DV]<address>[1]" form.
            return new CTimeLog(key) { Time = time, Value = value };
        }

        [Fact]
        public void TimeNodesGiveOnSpansForABitAndValuesForAWord()
        {
            DateTime t0 = new DateTime(2024, 1, 5, 8, 0, 0);
            var logs = new CTimeLogS(new List<CTimeLog>
            {
                Log("[CH.DV]M100[1]", t0, 1), Log("[CH.DV]D100[1]", t0, 5), Log("[CH.DV]M100[1]", t0.AddSeconds(1), 0),
                Log("[CH.DV]D100[1]", t0.AddSeconds(2), 7), Log("[CH.DV]M100[1]", t0.AddSeconds(3), 1),
                Log("[CH.DV]D100[1]", t0.AddSeconds(4), 0), Log("[CH.DV]M100[1]", t0.AddSeconds(5), 0),
                Log("[CH.DV]W10[1]", t0, 5), Log("[CH.DV]W10[1]", t0.AddSeconds(1), 0), Log("[CH.DV]W10[1]", t0.AddSeconds(2), 7),
            });
            // Sets FirstTime to t0 and LastTime to t0 + 5 s, the range both node lists are built
            // over.
            logs.UpdateTimeRange();

            // As the chart fills a row's tag: the address from the key, the maker and the data type.
            var bitTag = new CTag { Key = "[CH.DV]M100[1]", Address = "M100", PLCMaker = EMPLCMaker.MITSUBISHI, DataType = EMDataType.BIT };
            var wordTag = new CTag { Key = "[CH.DV]D100[1]", Address = "D100", PLCMaker = EMPLCMaker.MITSUBISHI, DataType = EMDataType.WORD };
            var bit = new CTimeNodeS(bitTag, logs, logs.FirstTime, logs.LastTime);
            var word = new CTimeNodeS(wordTag, logs, logs.FirstTime, logs.LastTime);

            // M100 is 1 at 0 s, 0 at 1 s, 1 at 3 s and 0 at 5 s, which gives the on spans 0–1 and
            // 3–5.
            Assert.Equal(new[] { "0-1", "3-5" }, bit.Select(n => (n.Start - t0).TotalSeconds + "-" + (n.End - t0).TotalSeconds));
            // Each D100 value lasts until the next log, and the last one lasts to the end of the
            // range. A 0 of D stays a segment: 0 from 4 s to 5 s.
            Assert.Equal(new[] { "5@0-2", "7@2-4", "0@4-5" }, word.Select(n => n.Value + "@" + (n.Start - t0).TotalSeconds + "-" + (n.End - t0).TotalSeconds));

            // A 0 of a word other than T or D leaves a gap between the values.
            var otherTag = new CTag { Key = "[CH.DV]W10[1]", Address = "W10", PLCMaker = EMPLCMaker.MITSUBISHI, DataType = EMDataType.WORD };
            var other = new CTimeNodeS(otherTag, logs, logs.FirstTime, logs.LastTime);
            // W10 is 5 at 0 s, 0 at 1 s and 7 at 2 s, so the 0 gives a gap from 1 s to 2 s, and 7
            // runs to the end of the range at 5 s.
            Assert.Equal(new[] { "5@0-1", "7@2-5" }, other.Select(n => n.Value + "@" + (n.Start - t0).TotalSeconds + "-" + (n.End - t0).TotalSeconds));
        }

        [Fact]
        public void SingleLogNodeStartsAtItsLog()
        {
            DateTime t = new DateTime(2024, 1, 5, 8, 0, 0);
            var nodes = new CTimeNodeS { IsBoolType = true };
            // One bit log and no range: Create has no later time to end the node at.
            nodes.Create(new CTimeLogS(new List<CTimeLog> { Log("[CH.DV]M100[1]", t, 1) }), EMPLCMaker.MITSUBISHI);

            Assert.Equal(t, nodes.Single().Start);
            // Without a later log, the node ends ten hours after its start.
            Assert.Equal(t.AddHours(10), nodes.Single().End);
        }
        #endregion

        #region Machine contacts
        [Fact]
        public void SelectionAndSelectedBlocksGiveTheContactsToCollect()
        {
            var m = new MachineModel();
            foreach (string address in new[] { "X0", "M10", "D0" }) m.AddContactModel(new ContactModel("", "", address, "", "", ""));
            // Bit blocks count in the address's own base: X1E with 3 bits covers X1E, X1F and X20,
            // while M9 with 2 bits covers M9 and M10.
            m.AddBlockContactModel(new BlockContactModel("X1E", "BIT", "", "3"));
            m.AddBlockContactModel(new BlockContactModel("M9", "BIT", "", "2"));
            // The word block W1F with size 2 covers W1F and W20.
            m.AddBlockContactModel(new BlockContactModel("W1F", "WORD", "", "2"));
            m.AddBlockContactModel(new BlockContactModel("D100", "WORD", "", "2"));

            // Every contact goes to NONE, then only M10 is made ACTIVE. Blocks go to UNKNOWN, then
            // all but D100 are made WRITE.
            m.InitContactState(CONTACT_STATE.NONE);
            m.ChangeContactState(CONTACT_STATE.ACTIVE, new[] { new ContactModel("", "", "M10", "", "", "") });
            m.InitBlockContactState(CONTACT_STATE.UNKNOWN);
            m.ChangeBlockContactState(CONTACT_STATE.WRITE, m.GetBlockContactList(CONTACT_STATE.BLOCK).Values.Where(b => b.Address != "D100").ToArray());

            // USE lists only the selected contact, while TOTAL still holds all three.
            Assert.Equal(new[] { "M10" }, m.GetContactList(CONTACT_STATE.USE).Keys);
            Assert.Equal(3, m.GetContactList(CONTACT_STATE.TOTAL).Count);
            // M10 appears once, though it is both selected and the second bit of block M9, and
            // D100 is left out because it is not WRITE.
            Assert.Equal(new[] { "X1E", "X1F", "X20", "M9", "M10", "W1F", "W20" }, m.Convert2ContactList(null).Select(c => c.Address));
        }
        #endregion

        #region Ladder exports to contacts and logic tree
        // As the machine tab does after a logic file is registered, then as a project reopens it.
        private static MachineModel ParseAndReopen(MachineModel m)
        {
            // Writes the contact list and logic tree files from the exports, then loads the
            // contacts into m.
            CSVUtil.MakeTotalContactListFile(m);
            CSVUtil.MakeLogicTreeFile(m);
            CSVUtil.LoadTotalContactList(m);

            // The reopened model is given only PathComment, so whatever it holds comes from the
            // files written above.
            var reopened = new MachineModel { PathComment = m.PathComment };
            CSVUtil.LoadTotalContactList(reopened);
            CSVUtil.LoadLogicTree(reopened);
            return reopened;
        }

        private MachineModel MitsubishiExport(params string[] ilRows)
        {
            // Sets up the Mitsubishi address parsing before any export is read.
            CSVUtil.InitMitsubishiAddressParsingUtils();
            // Tab-separated comment export: a program line, a header, then Device Name and Comment
            // rows.
            File.WriteAllText(Path.Combine(dir, "comment.csv"), "MAIN\nDevice Name\tComment\nX0\tStart switch\nY10\tLamp\nD10\tCount\n");
            // IL rows hold the step, the line statement, the instruction and an operand. A row
            // with no step adds one more operand to the previous instruction, and END closes the
            // program at step 9.
            File.WriteAllText(Path.Combine(dir, "main.csv"), "MAIN\nPLC Information:\tQ03UDV\nStep No.\tLine Statement\tInstruction\tI/O(Device)\n"
                + string.Join("\n", ilRows) + "\n9\t\tEND\t\n");

            var m = new MachineModel { Maker = "MITSUBISHI", PathLadder = dir, PathComment = Path.Combine(dir, "comment.csv") };
            m.lstPathIL.Add(Path.Combine(dir, "main.csv"));
            m.PathIL = m.lstPathIL[0];
            return ParseAndReopen(m);
        }

        [Fact]
        public void MitsubishiExportGivesContactsAndLogicTree()
        {
            // LD X0, AND M10, OUT Y10; then LD SM400, and MOV D0 with D10 on a continuation row.
            MachineModel m = MitsubishiExport("0\t\tLD\tX0", "1\t\tAND\tM10", "2\t\tOUT\tY10", "3\t\tLD\tSM400", "4\t\tMOV\tD0", "\t\t\tD10");

            Assert.Equal("Start switch", m.GetContactModel("X0").Comment);
            Assert.Equal("BIT", m.GetContactModel("Y10").DataType);
            Assert.Equal("Count", m.GetContactModel("D10").Comment);
            Assert.Equal("WORD", m.GetContactModel("D10").DataType);
            Assert.Equal(new[] { "D0", "D10", "M10", "SM400", "X0", "Y10" }, m.GetContactList(CONTACT_STATE.TOTAL).Keys.OrderBy(a => a, StringComparer.Ordinal));
            // Y10's logic entry lists the contacts read before its OUT, in order.
            Assert.Equal(new[] { "X0", "M10" }, m.LogicTree["Y10"]);
            // D10 is the MOV destination, fed by the SM400 condition and the source D0.
            Assert.Equal(new[] { "SM400", "D0" }, m.LogicTree["D10"]);
        }

        [Fact]
        public void MitsubishiFillIntoBlockBitsListsEachBit()
        {
            // K4M0 names 4 groups of 4 bits starting at M0, so FMOV writes M0 to M15.
            MachineModel m = MitsubishiExport("0\t\tLD\tSM400", "1\t\tFMOV\tSD0", "\t\t\tK4M0", "\t\t\tK1");

            Assert.All(Enumerable.Range(0, 16), i => Assert.NotNull(m.GetContactModel("M" + i)));
            // M16 lies past the 16 bits and must not be listed.
            Assert.Null(m.GetContactModel("M16"));
        }

        [Fact]
        public void LsExportGivesContactsWithCommentRemarkAndLogicTree()
        {
            // Sets up LS address parsing. The CSV's first variable has a label and a remark; the
            // second has neither.
            CSVUtil.InitLSAddressParsingUtils();
            File.WriteAllText(Path.Combine(dir, "Main_NewPLC.CSV"), "Type,Scope,Label,Address,DataType,Property,Comment,Remark\n"
                + "VAR,GLOBAL,StartBtn,M00100,BIT,,Start button,Push to run\nVAR,GLOBAL,,P00040,BIT,,Lamp,\n");
            // IL rows are a step, a mnemonic and space-separated operands; "StartBtn" is a label
            // that must map to M00100.
            File.WriteAllText(Path.Combine(dir, "Main_NewPLC.IL"), "[PROGRAM]\n0 LOAD StartBtn\n1 AND M00101\n2 OUT P00040\n"
                + "3 LOAD> D00010 D00011\n4 MOV D00012 D00020\n5 END\n[@VARIABLES]\n");

            MachineModel m = ParseAndReopen(new MachineModel
            {
                Maker = "LS",
                PathLadder = Path.Combine(dir, "Main.xgwx"),
                PathIL = Path.Combine(dir, "Main_NewPLC.IL"),
                PathComment = Path.Combine(dir, "Main_NewPLC.CSV"),
            });

            Assert.Equal("Start button", m.GetContactModel("M00100").Comment);
            // Only M00100 has a remark, so it is the only key in the remark list.
            Assert.Equal(new[] { "M00100" }, m.GetRemarkContactList().Keys);
            Assert.Equal("Push to run", m.GetContactModel("M00100").Remark);
            // The label StartBtn is resolved to its address in the logic tree.
            Assert.Equal(new[] { "M00100", "M00101" }, m.LogicTree["P00040"]);
            // D00020 is fed by the LOAD> comparison of D00010 and D00011, and by the MOV source
            // D00012.
            Assert.Equal(new[] { "D00010", "D00011", "D00012" }, m.LogicTree["D00020"]);
        }
        #endregion

        #region Licence
        [Fact]
        public void LicenceChecksRefuseWithoutDongleKeyOrServer()
        {
            string old = Directory.GetCurrentDirectory();
            // The licence files are looked up relative to the current directory, so with an empty
            // folder there is nothing to find.
            Directory.SetCurrentDirectory(dir);
            try
            {
                Assert.False(USBDongleLicense.LicenseCheck());
                Assert.False(JalvatiaAutorization.LicenseCheck());
                Assert.False(JalvatiaServerAuth.LicenseCheck());

                // A well-formed key that is not one, and a server address where nothing listens.
                File.WriteAllText(DefConst.LICENSE_NAME, Convert.ToBase64String(new byte[32]));
                // Binding port 0 lets the OS pick a free port. The listener stops again at once,
                // so nothing is listening on that port when the check connects.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                // The server config is written as "IP/port".
                File.WriteAllText(DefConst.SERVER_CONFIG, "127.0.0.1/" + port);

                Assert.False(JalvatiaAutorization.LicenseCheck());
                Assert.False(JalvatiaServerAuth.LicenseCheck());
            }
            finally
            {
                Directory.SetCurrentDirectory(old);
            }
        }

        [Fact]
        public void KeyPastItsDateIsRefusedOnTheSameDayOfMonth()
        {
            // The same calendar day one year back, in yyyyMMdd form.
            string lastYear = DateTime.Now.AddYears(-1).ToString("yyyyMMdd");
            // The check records the key's date and type; they are put back so that later windows
            // do not start as under an expired key.
            string oldDate = JalvatiaAutorization.resultDate;
            APPLICATION_TYPE oldType = JalvatiaAutorization.AppType;
            try
            {
                // A key dated one year ago, of type "1", with equal MAC values on both sides, must
                // fail on its date alone.
                Assert.False(JalvatiaAutorization.CheckKeyValidation(lastYear, "1", "00-11-22-33-44-55", "00-11-22-33-44-55", out string ms));
                Assert.StartsWith("Your Account has Expired", ms);
            }
            finally
            {
                // Restores the values the check changed, even when an assertion fails.
                JalvatiaAutorization.resultDate = oldDate;
                JalvatiaAutorization.AppType = oldType;
            }
        }
        #endregion
    }
}
