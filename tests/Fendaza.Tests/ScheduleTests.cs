/*
 * Runs the collect schedule from end to end on the UI thread. Each test builds a project and one
 * machine in DataMart through XmlUtil, opens the schedule from the main window, and presses the
 * Start or Stop cell of its only row. The tests that collect run an McServer and pump the message
 * loop, so the collector's callbacks can update the State cell and write the CSV logs that are
 * read back afterwards. The texts of messages shown during a test are gathered in one list per
 * test, so an empty list means no message appeared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Jalvatia.Fendaza;
using Jalvatia.License;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using Xunit;
using static Fendaza.Tests.UiTest;

namespace Fendaza.Tests
{
    /// <summary>
    /// The collect schedule as the main window opens it (bbiCollectSchedule), driving a machine
    /// set up as the new-project and add-machine commands and the machine tab leave it, against
    /// the Mitsubishi PLC stand-in. Row buttons are pressed as a mouse click on the cell does.
    /// </summary>
    [Collection("MainForm")]
    public class ScheduleTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary folder, and Dispose removes it. The project is
        /// created below it, so every log folder the tests inspect lies under root.
        /// </summary>
        private readonly string root = TempFolder("schedule");
        /// <summary>
        /// Asserts read this list to tell a refusal (one message) from a clean run (no messages).
        /// </summary>
        private readonly List<string> messages = RecordMessages();

        public void Dispose() { CleanUp(root); }

        /// <summary>
        /// A project with machine M1 on the stand-in: Mitsubishi over Ethernet, its logic folder
        /// registered, the addresses added and selected (ACTIVE, as the machine tab selects them).
        /// </summary>
        private MachineModel Machine(int port, bool select, params string[] addresses)
        {
            // The project must be set before the machine is filled in, because PathLadder below is
            // built from DataMart.Project.Path.
            ProjectModel project = new ProjectModel();
            project.EditNewInfo(Guid.NewGuid().ToString(), "P1", Path.Combine(root, "P1"), "kim", "");
            DataMart.Project = XmlUtil.NewProject(project);

            MachineModel machine = XmlUtil.AddMachine("M1", MACHINE_LEVEL.MACHINE.ToString());
            machine.Maker = "MITSUBISHI";
            machine.ConnectType = "ETHERNET_MODULE";
            machine.IPAddress = "127.0.0.1";
            // PortNo is kept as text. The collecting tests pass the server's own Port, while the
            // refusal test passes 1 because it expects no collection to start.
            machine.PortNo = port.ToString();
            machine.CPUType = "CPU_Q06UDEHCPU";
            machine.PathLadder = Path.Combine(DataMart.Project.Path, machine.Name, LanguageUtil.GetStringLanguage("strLogicFilePath"));
            machine.LogSaveCycle = "60";
            machine.Adapter = "Space";
            foreach (string address in addresses) machine.AddContactModel(new ContactModel("Tag", "", address, "", "", ""));
            // Without this step the contacts stay unselected, which
            // MachineWithoutSelectedContactsIsRefused relies on by passing select as false.
            if (select) machine.ChangeContactState(CONTACT_STATE.ACTIVE, machine.DicContact.Values.ToArray());
            return machine;
        }

        /// <summary>
        /// Presses the schedule command and returns the control of the tabbed document whose
        /// caption is the schedule's DOCUMENT_TYPE name. First throws if no such document was
        /// opened.
        /// </summary>
        private static ucCollectSchedule OpenSchedule(MainForm form)
        {
            Click(form, "bbiCollectSchedule");
            return (ucCollectSchedule)Field<TabbedView>(form, "tabbedView").Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control;
        }

        /// <summary>A left click in the middle of the first row's cell of the column (Start or Stop).</summary>
        private static void ClickRowButton(ucCollectSchedule schedule, COLLECT_SCH_COLUMNS column)
        {
            // Single fails the test unless the GridControl holds exactly one DataGridView.
            DataGridView grid = Field<GridControl>(schedule, "gridCollectSchedule").Controls.OfType<DataGridView>().Single();
            // Each column is matched through its Tag, which holds the GridColumn, by a FieldName
            // equal to the enum name; for example, COLLECT_SCH_COLUMNS.Stop matches "Stop".
            int ci = grid.Columns.Cast<DataGridViewColumn>().Single(c => ((GridColumn)c.Tag).FieldName == column.ToString()).Index;
            Rectangle cell = grid.GetCellDisplayRectangle(ci, 0, false);
            // The cell event takes the point relative to the cell (half its width and height), and
            // the MouseEventArgs takes the same point in grid coordinates, offset by the cell's X
            // and Y.
            DataGridViewCellMouseEventArgs e = new DataGridViewCellMouseEventArgs(ci, 0, cell.Width / 2, cell.Height / 2,
                new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0));
            // OnCellMouseClick is protected, so it is invoked by reflection. It raises
            // CellMouseClick as a real click on the cell would.
            typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { e });
            // Lets anything the click handler posted run before the test reads the grid.
            Application.DoEvents();
        }

        private static string State(ucCollectSchedule schedule)
        {
            // Reads the State cell of row 0 through the grid view. The tests compare it with
            // LanguageUtil strings, not fixed text.
            return (string)Field<GridView>(schedule, "gridViewCollectSchedule").GetRowCellValue(0, COLLECT_SCH_COLUMNS.State.ToString());
        }

        /// <summary>Runs the message loop (the collector's callbacks arrive through it) for a while.</summary>
        private static void Pump(int milliseconds)
        {
            // The wait ends on elapsed time only, not on any state, so each caller picks a
            // duration long enough for the collector. The 20 ms sleep keeps the loop from
            // spinning.
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static List<string> Values(string file, string address)
        {
            // Skips the header line and keeps the value field of rows whose second field is the
            // address written as "[CH.DV]" + address + "[1]" and whose value is not NULL. For
            // example, M0 matches "[CH.DV]M0[1]".
            return File.ReadAllLines(file).Skip(1).Select(x => x.Split(','))
                .Where(x => x[1] == "[CH.DV]" + address + "[1]" && x[2] != "NULL").Select(x => x[2]).ToList();
        }

        [Fact]
        public void StartLogsChangingValuesAndStopStopsTheRow()
        {
            // The server is stopped in finally, so it goes down even when an assert inside
            // OnUiThread fails.
            McPlcServer.McServer plc = new McPlcServer.McServer();
            plc.Start(0);
            try
            {
                OnUiThread(() =>
                {
                    using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                    {
                        form.Show();
                        MachineModel machine = Machine(plc.Port, true, "M0", "D0");
                        BlockContactModel block = new BlockContactModel("D2", "WORD", "", "4");
                        machine.AddBlockContactModel(block);
                        // Block contacts are put in SELECTION, while Machine puts the single
                        // contacts in ACTIVE.
                        machine.ChangeBlockContactState(CONTACT_STATE.SELECTION, new[] { block });
                        ucCollectSchedule schedule = OpenSchedule(form);

                        ClickRowButton(schedule, COLLECT_SCH_COLUMNS.Start);
                        // Pumping for 1.5 s gives the collector time to connect and log several
                        // samples before State is read.
                        Pump(1500);
                        Assert.Equal(LanguageUtil.GetStringLanguage("strCollecting"), State(schedule));

                        ClickRowButton(schedule, COLLECT_SCH_COLUMNS.Stop);
                        Pump(300);
                        Assert.Equal(LanguageUtil.GetStringLanguage("strCollectStop"), State(schedule));
                        // The list is checked only after Stop, so it covers both the Start and the
                        // Stop presses.
                        Assert.Empty(messages);

                        string logs = Path.Combine(root, "P1", "M1", "CollectLogs");
                        // Single requires exactly one file for each pattern: the single contacts
                        // go to log_*.csv and the block to [block]log_*.csv.
                        string log = Directory.GetFiles(logs, "log_*.csv").Single();
                        // The distinct sorted values of M0 must be exactly 0 and 1, so the bit was
                        // logged in both states.
                        Assert.Equal(new[] { "0", "1" }, Values(log, "M0").Distinct().OrderBy(x => x));
                        string blockLog = Directory.GetFiles(logs, "[block]log_*.csv").Single();
                        // D3 is read from the block file and only has to take more than one value
                        // during the run.
                        Assert.True(Values(blockLog, "D3").Distinct().Count() > 1);
                    }
                });
            }
            finally
            {
                plc.Stop();
            }
        }

        [Fact]
        public void MachineWithoutSelectedContactsIsRefused()
        {
            OnUiThread(() =>
            {
                using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                {
                    form.Show();
                    // No server runs in this test, and select is false, so M0 stays unselected.
                    Machine(1, false, "M0");
                    ucCollectSchedule schedule = OpenSchedule(form);

                    ClickRowButton(schedule, COLLECT_SCH_COLUMNS.Start);

                    // The refusal is a single strNotSelected message, and the row keeps
                    // strNotCollect.
                    Assert.Equal(new[] { LanguageUtil.GetStringLanguage("strNotSelected") }, messages);
                    Assert.Equal(LanguageUtil.GetStringLanguage("strNotCollect"), State(schedule));
                }
            });
        }

        [Fact]
        public void AddressOverTheDeviceLimitIsShownAndNotStarted()
        {
            McPlcServer.McServer plc = new McPlcServer.McServer();
            plc.Start(0);
            try
            {
                OnUiThread(() =>
                {
                    using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                    {
                        form.Show();
                        // D40000 is above the limit given in the expected message, so Start must
                        // report it rather than collect D0 alone.
                        Machine(plc.Port, true, "D0", "D40000");
                        ucCollectSchedule schedule = OpenSchedule(form);

                        ClickRowButton(schedule, COLLECT_SCH_COLUMNS.Start);
                        Pump(300);

                        Assert.Contains("D 접점의 최대값 : 32767", messages.Single());
                        Assert.Equal(LanguageUtil.GetStringLanguage("strConnectionFail"), State(schedule));
                        // Because the row ends in strConnectionFail and no CollectLogs folder is
                        // made, nothing was logged for D0 either.
                        Assert.False(Directory.Exists(Path.Combine(root, "P1", "M1", "CollectLogs")));
                    }
                });
            }
            finally
            {
                plc.Stop();
            }
        }
    }
}
