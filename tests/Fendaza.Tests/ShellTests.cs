/*
 * Runs the main window's project and machine commands by clicking their bar items on a MainForm
 * built on the UI thread. Each modal dialog is answered by a handler registered with OnDialog
 * before the click that opens it. The tests then compare three views of the same state: the tree
 * in treeExplorer, DataMart.Project, and the project XML on disk, which changes only when save is
 * clicked. Each test works in its own temporary root, which Dispose removes. The last tests cover
 * the licence dialog and the language switch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using Jalvatia.Fendaza;
using Jalvatia.License;
using Jalvatia.Utils;
using Xunit;
using static Fendaza.Tests.UiTest;

namespace Fendaza.Tests
{
    /// <summary>
    /// The main window's project and machine commands, run as a click runs them (behind the
    /// licence: the window is made directly). Modal dialogs are answered by a timer of the UI thread;
    /// flyout messages are answered Yes and recorded.
    /// </summary>
    [Collection("MainForm")]
    public class ShellTests : IDisposable
    {
        /// <summary>
        /// Every project in these tests is created directly under this folder, so paths such as
        /// root/P1/P1.xml are known in advance.
        /// </summary>
        private readonly string root = TempFolder("shell");
        private readonly List<string> messages = RecordMessages();

        public void Dispose() { CleanUp(root); }

        /// <summary>
        /// The handler is registered before the click because the click opens FormNewProject
        /// modally, and only that handler can fill it. command lets Save As reuse the same dialog;
        /// the folder is always root.
        /// </summary>
        private void NewProject(MainForm form, string name, string command = "bbiNewPrj")
        {
            // The dialog is matched by type. The handler fills the name, sets Path to root and
            // confirms, so the project lands in root/name.
            OnDialog(f => f is FormNewProject, f =>
            {
                Find(f, "teProjectName").Text = name;
                ((FormNewProject)f).Path = root;
                Find(f, "teUserName").Text = "kim";
                Find(f, "teComment").Text = "line 1";
                ((Button)Find(f, "btnNewProject")).PerformClick();
            });
            // Returns only after the dialog has been answered and the command has finished.
            Click(form, command);
        }

        /// <summary>
        /// Confirms the name and, when the dialog did not end with OK (a refused name), closes it
        /// so the modal call returns and the test goes on.
        /// </summary>
        private static void AddMachine(MainForm form, string name)
        {
            OnDialog(f => f is FormAddMachine, f =>
            {
                Find(f, "teMachineName").Text = name;
                ((Button)Find(f, "btnConfirm")).PerformClick();
                if (f.DialogResult != DialogResult.OK) f.Close();
            });
            Click(form, "bbiAddMachine");
        }

        private static string[] TreeNames(MainForm form)
        {
            // Reads every node's first column in node order, with the project first and then its
            // machines.
            return Field<TreeList>(form, "treeExplorer").GetNodeList().Select(n => (string)n.GetValue(0)).ToArray();
        }

        private static string[] XmlMachines(string file)
        {
            // Returns the Name of every Machine element at any depth of the project file, in file
            // order.
            return XDocument.Load(file).Descendants("Machine").Select(m => m.Element("Name").Value).ToArray();
        }

        /// <summary>
        /// The delete test relies on this focus to pick which machine bbiDeleteMachine removes.
        /// </summary>
        private static void FocusMachine(MainForm form, string name)
        {
            TreeList tree = Field<TreeList>(form, "treeExplorer");
            tree.SetFocusedNode(tree.GetNodeList().First(n => (string)n.GetValue(0) == name));
        }

        [Fact]
        public void NewProjectWritesItsFileInAFolderOfItsName()
        {
            OnUiThread(() =>
            {
                using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                {
                    form.Show();
                    NewProject(form, "P1");

                    // Both the folder and the file take the project name.
                    string file = Path.Combine(root, "P1", "P1.xml");
                    Assert.True(File.Exists(file));
                    // CreateUser on the root element holds the user name typed in the dialog.
                    Assert.Equal("kim", XDocument.Load(file).Root.Element("CreateUser").Value);
                    Assert.Equal(new[] { "P1" }, TreeNames(form));
                }
            });
        }

        [Fact]
        public void AddedMachineShowsInTheTreeAndAfterSaveInTheFile()
        {
            OnUiThread(() =>
            {
                using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                {
                    form.Show();
                    NewProject(form, "P1");
                    AddMachine(form, "M1");
                    AddMachine(form, "M1");   // a second machine of the same name is refused
                    AddMachine(form, "");     // and so is an empty name

                    // The refused names add nothing to the tree.
                    Assert.Equal(new[] { "P1", "M1" }, TreeNames(form));
                    // Adding a machine changes only memory; the file lists no machines until
                    // bbiSaveProject.
                    Assert.Empty(XmlMachines(Path.Combine(root, "P1", "P1.xml")));
                    Click(form, "bbiSaveProject");
                    Assert.Equal(new[] { "M1" }, XmlMachines(Path.Combine(root, "P1", "P1.xml")));
                }
            });
        }

        [Fact]
        public void LoadProjectReadsItBackWithItsMachines()
        {
            OnUiThread(() =>
            {
                using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                {
                    form.Show();
                    NewProject(form, "P1");
                    AddMachine(form, "M1");
                    AddMachine(form, "M2");
                    Click(form, "bbiSaveProject");
                    // Clearing the current project makes the asserts below depend only on what
                    // loading reads back.
                    DataMart.Project = null;

                    // The dialog gives this platform's absolute path.
                    OpenFile(Path.Combine(root, "P1", "P1.xml"));
                    Click(form, "bbiLoadProject");

                    Assert.Equal("P1", DataMart.Project.Name);
                    // Machine order after loading follows the saved file.
                    Assert.Equal(new[] { "M1", "M2" }, DataMart.Project.MachineList.Select(m => m.Name).ToArray());
                    Assert.Equal(new[] { "P1", "M1", "M2" }, TreeNames(form));
                    // After loading, Project.Path is the folder that holds P1.xml.
                    Assert.True(File.Exists(Path.Combine(DataMart.Project.Path, "P1.xml")));
                }
            });
        }

        [Fact]
        public void ProjectMovedDeeperLoadsUnderItsNewFolderAndAFileThatIsNoProjectKeepsIt()
        {
            OnUiThread(() =>
            {
                using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                {
                    form.Show();
                    NewProject(form, "P1");
                    AddMachine(form, "M1");
                    // An absolute PathLog under the original folder is saved so the test can see
                    // how loading treats it after the move.
                    DataMart.Project.MachineList[0].PathLog = Path.Combine(root, "P1", "M1", "CollectLogs");
                    Click(form, "bbiSaveProject");
                    // Only the parent folders are created, because Directory.Move needs the target
                    // folder itself to be absent.
                    string moved = Path.Combine(root, "a", "b", "c", "P1");
                    Directory.CreateDirectory(Path.GetDirectoryName(moved));
                    Directory.Move(Path.Combine(root, "P1"), moved);

                    OpenFile(Path.Combine(moved, "P1.xml"));
                    Click(form, "bbiLoadProject");
                    // After loading from the new place, PathLog points to the same spot below the
                    // moved folder, not to the saved absolute path.
                    Assert.Equal(Path.Combine(moved, "M1", "CollectLogs"), DataMart.Project.MachineList.Single().PathLog);

                    // Well-formed XML that is not a project file. Loading it must leave the
                    // current project alone, so Path is still the moved folder.
                    File.WriteAllText(Path.Combine(root, "other.xml"), "<Settings/>");
                    OpenFile(Path.Combine(root, "other.xml"));
                    Click(form, "bbiLoadProject");
                    Assert.Equal(moved, DataMart.Project.Path);
                }
            });
        }

        [Fact]
        public void SaveAsCopiesTheProjectUnderTheNewName()
        {
            OnUiThread(() =>
            {
                using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                {
                    form.Show();
                    NewProject(form, "P1");
                    AddMachine(form, "M1");
                    // Save As runs through the same new-project dialog. It makes P2 current and
                    // writes P2.xml with P1's machine without an explicit save.
                    NewProject(form, "P2", "bbiSaveAsProject");

                    Assert.Equal("P2", DataMart.Project.Name);
                    Assert.Equal(new[] { "M1" }, XmlMachines(Path.Combine(root, "P2", "P2.xml")));
                    Assert.Equal(new[] { "P2", "M1" }, TreeNames(form));
                }
            });
        }

        [Fact]
        public void DeleteMachineRemovesItAfterConfirmation()
        {
            OnUiThread(() =>
            {
                using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                {
                    form.Show();
                    NewProject(form, "P1");
                    AddMachine(form, "M1");
                    AddMachine(form, "M2");
                    Click(form, "bbiSaveProject");

                    FocusMachine(form, "M1");
                    // The deletion asks for confirmation through a flyout, which the
                    // recorded-message setup answers Yes; the save after it writes the file
                    // without M1.
                    Click(form, "bbiDeleteMachine");
                    Click(form, "bbiSaveProject");

                    Assert.Equal(new[] { "P1", "M2" }, TreeNames(form));
                    Assert.Equal(new[] { "M2" }, XmlMachines(Path.Combine(root, "P1", "P1.xml")));
                }
            });
        }

        [Fact]
        public void LicenseManagerRefusesAnEmptyAndAWrongKey()
        {
            OnUiThread(() =>
            {
                // The licence dialog is made on its own, without MainForm.
                using (FormLicenseManager form = new FormLicenseManager())
                {
                    form.Show();
                    Button register = (Button)Find(form, "btnRegistKey");

                    register.PerformClick();
                    // DialogResult stays None, so the dialog did not close with a result.
                    Assert.Equal(DialogResult.None, form.DialogResult);

                    // Well-formed (44 Base64 characters) but not issued for this machine.
                    Find(form, "teActivationKey").Text = Convert.ToBase64String(new byte[32]);
                    register.PerformClick();
                    Assert.Equal(DialogResult.None, form.DialogResult);

                    // Each refused key showed one message, two in all, and no licence file was
                    // written to the working directory.
                    Assert.Equal(2, messages.Count);
                    Assert.False(File.Exists(Path.Combine(Directory.GetCurrentDirectory(), DefConst.LICENSE_NAME)));
                }
            });
        }

        [Fact]
        public void SwitchingTheLanguageChangesTheCaptions()
        {
            OnUiThread(() =>
            {
                using (MainForm form = new MainForm(APPLICATION_TYPE.ALL))
                {
                    // The bar item is fetched once, so the same object is checked after each
                    // switch. The form is never shown.
                    BarItem newProject = Field<BarItem>(form, "bbiNewPrj");
                    form.SwitchLanguage("en");
                    Assert.Equal("New Project", newProject.Caption);
                    form.SwitchLanguage("ko");
                    Assert.Equal("새 프로젝트", newProject.Caption);
                }
            });
        }
    }
}
