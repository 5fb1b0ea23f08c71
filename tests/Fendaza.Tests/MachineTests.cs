/*
 * Drives the main window on its own STA thread to check a machine tab end to end: registering
 * logic exports, choosing contacts and saving them into the project, adding block contacts, and
 * testing a connection. Each test builds a project with one machine through NewMachine, and forms
 * opened by a click are answered by an OnDialog handler registered before that click. Flyout
 * messages are answered Yes and collected in messages, and the tests compare its count before and
 * after an action to tell whether a warning was shown. Dispose clears the shared statics and
 * deletes the folder after every test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Jalvatia.Fendaza;
using Jalvatia.License;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using Xunit;
using static Fendaza.Tests.UiTest;

namespace Fendaza.Tests
{
    /// <summary>
    /// The machine tab as the main window opens it for an added machine: logic registration,
    /// contact selection saved into the project, block contacts and the connection test. Modal
    /// dialogs are answered by a timer of the UI thread; flyout messages are answered Yes and recorded.
    /// </summary>
    [Collection("MainForm")]
    public class MachineTests : IDisposable
    {
        /// <summary>
        /// Each test gets a fresh folder, and the project is created inside it, so the paths
        /// checked below are root/P1/....
        /// </summary>
        private readonly string root = TempFolder("machine");
        /// <summary>
        /// Sets the static flyout auto-answer; the list grows by one description per flyout shown.
        /// </summary>
        private readonly List<string> messages = RecordMessages();

        /// <summary>
        /// Resets the flyout answer and DataMart.Project, which the windows share, then deletes
        /// root with everything saved in it.
        /// </summary>
        public void Dispose() { CleanUp(root); }

        private static void Click(Control c)
        {
            // Control.OnClick is protected, so reflection raises Click on controls that have no
            // public PerformClick; DoEvents then runs what the handler queued.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>A new project with one machine, whose tab the main window opens.</summary>
        private ucMachine NewMachine(MainForm form)
        {
            // The answer comes from a timer tick while the form is shown, so it is set up before
            // the click that opens the form.
            OnDialog(f => f is FormNewProject, f =>
            {
                Find(f, "teProjectName").Text = "P1";
                ((FormNewProject)f).Path = root;
                // User name and comment are filled as well as the project name.
                Find(f, "teUserName").Text = "kim";
                Find(f, "teComment").Text = "line 1";
                ((Button)Find(f, "btnNewProject")).PerformClick();
            });
            // Opens FormNewProject, which the handler above fills and confirms.
            Field<BarItem>(form, "bbiNewPrj").PerformClick();
            // Registered before bbiAddMachine for the same reason as the project dialog; the
            // machine name M1 becomes the caption of its tab.
            OnDialog(f => f is FormAddMachine, f =>
            {
                Find(f, "teMachineName").Text = "M1";
                ((Button)Find(f, "btnConfirm")).PerformClick();
            });
            Field<BarItem>(form, "bbiAddMachine").PerformClick();
            // First throws if no document is captioned M1, which fails the test at this point.
            return (ucMachine)Field<TabbedView>(form, "tabbedView").Documents.First(d => d.Caption == "M1").Control;
        }

        /// <summary>Registers a GX Works comment export and one IL export through the tab's logic path box.</summary>
        private void RegisterMitsubishiLogic(ucMachine tab)
        {
            // Both exports are written into root, beside the project folder.
            string comment = Path.Combine(root, "comment.csv"), il = Path.Combine(root, "main.csv");
            // Tab-separated device comments; X0 and D10 are the rows the tests check.
            File.WriteAllText(comment, "MAIN\r\nDevice Name\tComment\r\nX0\tStart switch\r\nX1\tStop switch\r\nY10\tConveyor motor\r\nD10\tPart count\r\n");
            // IL listing whose D0 operand row is followed by a row holding only D10, plus an SM400
            // device that has no comment row.
            File.WriteAllText(il, "MAIN\r\nCPU Type:\tQ03UDV\r\nStep No.\tLine Statement\tInstruction\tI/O(Device)\r\n"
                + "0\t\tLD\tX0\r\n1\t\tANI\tX1\r\n2\t\tOUT\tY10\r\n3\t\tLD\tSM400\r\n4\t\tMOV\tD0\r\n\t\t\tD10\r\n6\t\tEND\t\r\n");
            // The maker dialog shows up during the search click, and MITSUBISHI selects how the
            // two files are read.
            OnDialog(f => f is FormConfigPlcMaker, f =>
            {
                ((ComboBoxEdit)Find(f, "cbMaker")).SelectedItem = "MITSUBISHI";
                ((Button)Find(f, "btnConfirm")).PerformClick();
            });
            // Both paths go into one quoted text, so a single file dialog picks the two files.
            OpenFile("\"" + comment + "\" \"" + il + "\"");
            // The two handlers registered above answer the maker dialog and the file dialog.
            Click(Find(tab, "searchLogicPath"));
        }

        private static ContactModel[] Rows(ucMachine tab, string grid)
        {
            // OfType keeps only ContactModel rows from the grid's bound list.
            return ((IList)((GridControl)Find(tab, grid)).DataSource).Cast<object>().OfType<ContactModel>().ToArray();
        }

        [Fact]
        public void MitsubishiLogicRegistrationFillsTheContactList()
        {
            OnUiThread(() =>
            {
                using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                {
                    form.Show();
                    ucMachine tab = NewMachine(form);
                    RegisterMitsubishiLogic(tab);

                    ContactModel[] rows = Rows(tab, "gridContact");
                    // The comment comes from the comment file row for X0.
                    Assert.Equal("Start switch", rows.Single(c => c.Address == "X0").Comment);
                    Assert.Equal("WORD", rows.Single(c => c.Address == "D10").DataType);
                    // SM400 is present even though only the logic file names it.
                    Assert.Contains(rows, c => c.Address == "SM400");
                    // The CPU box is filled from the "CPU Type:" line of the IL file.
                    Assert.Equal("CPU_Q03UDVCPU", Find(tab, "cbCPUType").Text);
                    // Registration leaves a merged contact file under the machine's LogicFile
                    // folder.
                    Assert.True(File.Exists(Path.Combine(root, "P1", "M1", "LogicFile", "comment_TotalContact.csv")));
                }
            });
        }

        [Fact]
        public void SelectedContactsAreSavedAndReadBackAsTheContactsToCollect()
        {
            OnUiThread(() =>
            {
                using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                {
                    form.Show();
                    ucMachine tab = NewMachine(form);
                    RegisterMitsubishiLogic(tab);

                    // An empty level box counts as level 0: Y10 alone.
                    Find(tab, "memoExEdit").Text = "Y10";
                    Find(tab, "teRelationLevel").Text = "";
                    Click(Find(tab, "btnClipboardApply"));
                    // With level 0 only the address pasted, Y10, is selected.
                    Assert.Equal("1", Find(tab, "teCountSelContact").Text);

                    // Y10 from the clipboard, with the contacts one step before it in the logic.
                    Find(tab, "teRelationLevel").Text = "1";
                    // Level 1 adds X0 and X1, which come before OUT Y10 in the logic.
                    Click(Find(tab, "btnClipboardApply"));
                    Field<BarItem>(form, "bbiSaveProject").PerformClick();

                    string file = Path.Combine(root, "P1", "P1.xml");
                    // The saved project keeps the selected addresses as one comma-separated value.
                    string[] saved = XDocument.Load(file).Descendants("RowIndexList").Single().Value.Split(',');
                    // Sorted, because the stored order is not what is checked.
                    Assert.Equal(new[] { "X0", "X1", "Y10" }, saved.OrderBy(a => a));

                    OpenFile(file);
                    // Loading goes through the file dialog answered by OpenFile.
                    Field<BarItem>(form, "bbiLoadProject").PerformClick();

                    MachineModel machine = DataMart.Project.MachineList.Single();
                    // The addresses in USE state after loading must be exactly those saved.
                    Assert.Equal(saved.OrderBy(a => a), machine.GetContactList(CONTACT_STATE.USE).Keys.OrderBy(a => a));
                }
            });
        }

        [Fact]
        public void BlockContactAddedThroughItsFormAppearsInTheBlockGrid()
        {
            OnUiThread(() =>
            {
                using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                {
                    form.Show();
                    ucMachine tab = NewMachine(form);
                    ((ComboBoxEdit)Find(tab, "cbMaker")).SelectedItem = "MITSUBISHI";
                    // Baseline for counting flyouts shown from here on.
                    int shown = messages.Count;

                    OnDialog(f => f is FormAddBlockContact, f =>
                    {
                        Find(f, "teAddress").Text = "D100";
                        ((ComboBoxEdit)Find(f, "cbDataType")).SelectedItem = "WORD";
                        Find(f, "teComment").Text = "Speed";
                        // The letter O, not a zero, so the size is not all digits.
                        Find(f, "teSize").Text = "1O";   // not digits: refused
                        ((Button)Find(f, "btnConfirm")).PerformClick();
                        // The refused confirm leaves the form open, so the second confirm with 10
                        // is the one accepted.
                        Find(f, "teSize").Text = "10";
                        ((Button)Find(f, "btnConfirm")).PerformClick();
                    });
                    Click(Find(tab, "btnBlockAdd"));

                    BlockContactModel block = ((IList)((GridControl)Find(tab, "gridBlockContact")).DataSource).Cast<BlockContactModel>().Single();
                    Assert.Equal(new[] { "D100", "WORD", "Speed", "10" }, new[] { block.Address, block.DataType, block.Comment, block.Size });
                    // Exactly one flyout: the warning for the refused size.
                    Assert.Equal(shown + 1, messages.Count);

                    // Ticking the block's check box is no Size edit: no warning, and the block is selected.
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(tab, "gridViewBlockContact");
                    // Setting the Selection cell must check the block without raising another
                    // flyout.
                    view.SetRowCellValue(0, view.Columns["Selection"], true);
                    Assert.True(block.IsChecked);
                    Assert.Equal(shown + 1, messages.Count);
                }
            });
        }

        [Fact]
        public void ConnectionTestAgainstTheStandInReportsAScanTime()
        {
            // The port box takes at most 20000.
            McPlcServer.McServer plc = new McPlcServer.McServer();
            // Tries ports upward from 15000; Port stays 0 until Start succeeds, and a port in use
            // throws SocketException and moves on to the next one.
            for (int port = 15000; plc.Port == 0; port++)
            {
                try { plc.Start(port); } catch (System.Net.Sockets.SocketException) { }
            }
            // The finally stops the server even when the UI thread throws.
            try
            {
                OnUiThread(() =>
                {
                    using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                    {
                        form.Show();
                        ucMachine tab = NewMachine(form);
                        ((ComboBoxEdit)Find(tab, "cbMaker")).SelectedItem = "MITSUBISHI";
                        ((ComboBoxEdit)Find(tab, "cbConnectType")).SelectedItem = "ETHERNET_MODULE";
                        // The test connects with the maker saved in the machine.
                        Field<BarItem>(form, "bbiSaveProject").PerformClick();
                        ListBoxControl list = (ListBoxControl)Find(tab, "listBoxControl1");

                        // "192.168." as a new machine has it is refused before any connection.
                        Click(Find(tab, "btnConnect"));
                        // The default address is refused, and only one line is written to the
                        // list.
                        Assert.Single(list.Items);

                        Find(tab, "teIPAddress").Text = "127.0.0.1";
                        ((SpinEdit)Find(tab, "spinPortNo")).EditValue = plc.Port;
                        Click(Find(tab, "btnConnect"));
                        Stopwatch wait = Stopwatch.StartNew();
                        // Polls for up to 5 s, running DoEvents so that the UI thread can add the
                        // scan-time line.
                        while (!list.Items[3].ToString().EndsWith("ms") && wait.ElapsedMilliseconds < 5000)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        Click(Find(tab, "btnStop"));

                        Assert.StartsWith("Current scan time : ", list.Items[3].ToString());
                        Assert.EndsWith("ms", list.Items[3].ToString());
                        // After stopping, the list holds five lines in total.
                        Assert.Equal(5, list.Items.Count);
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
