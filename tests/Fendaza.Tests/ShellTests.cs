using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraTreeList;
using Jalvatia.Fendaza;
using Jalvatia.License;
using Jalvatia.Utils;
using Xunit;

namespace Fendaza.Tests
{
    /// <summary>
    /// The main window's project and machine commands, run as a click runs them (behind the
    /// licence: the window is made directly). Modal dialogs are answered when the UI goes idle;
    /// flyout messages are answered Yes and recorded.
    /// </summary>
    [Collection("MainForm")]
    public class ShellTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "fendaza-shell-" + Guid.NewGuid().ToString("N"));
        private readonly System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();

        public ShellTests()
        {
            Directory.CreateDirectory(root);
            FlyoutDialog.AutoAnswer = a => { messages.Add(a.Description); return DialogResult.Yes; };
        }

        public void Dispose()
        {
            FlyoutDialog.AutoAnswer = null;
            DataMart.Project = null;
            Directory.Delete(root, true);
        }

        /// <summary>WinForms work runs on its own STA thread, as the program's UI thread does.</summary>
        private static void OnUiThread(Action body)
        {
            Exception error = null;
            Thread t = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw new Exception("UI thread failed", error);
        }

        /// <summary>
        /// Answers the next shown form that matches. A timer of this UI thread looks for it; if it
        /// has not come within 20 s, modal forms are closed so that the test fails instead of hanging.
        /// </summary>
        private static void OnDialog(Func<Form, bool> match, Action<Form> answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            DateTime deadline = DateTime.Now.AddSeconds(20);
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
                if (f == null && DateTime.Now < deadline) return;
                timer.Dispose();
                if (f != null) answer(f);
                else foreach (Form m in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList()) m.Close();
            };
            timer.Start();
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static Control Find(Control parent, string name) { return parent.Controls.Find(name, true)[0]; }

        private static void Click(MainForm form, string item)
        {
            Field<BarItem>(form, item).PerformClick();
            Application.DoEvents();
        }

        private void NewProject(MainForm form, string name, string command = "bbiNewPrj")
        {
            OnDialog(f => f is FormNewProject, f =>
            {
                Find(f, "teProjectName").Text = name;
                ((FormNewProject)f).Path = root;
                Find(f, "teUserName").Text = "kim";
                Find(f, "teComment").Text = "line 1";
                ((Button)Find(f, "btnNewProject")).PerformClick();
            });
            Click(form, command);
        }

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

        /// <summary>Types the file into Mono's open-file dialog and presses Open.</summary>
        private static void OpenFile(string path)
        {
            // The dialog opens in its last folder or, when that is gone, the desktop folder.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            OnDialog(f => f.Controls.OfType<Button>().Any(b => b.Text == "Open"), f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
        }

        private static string[] TreeNames(MainForm form)
        {
            return Field<TreeList>(form, "treeExplorer").GetNodeList().Select(n => (string)n.GetValue(0)).ToArray();
        }

        private static string[] XmlMachines(string file)
        {
            return XDocument.Load(file).Descendants("Machine").Select(m => m.Element("Name").Value).ToArray();
        }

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

                    string file = Path.Combine(root, "P1", "P1.xml");
                    Assert.True(File.Exists(file));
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

                    Assert.Equal(new[] { "P1", "M1" }, TreeNames(form));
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
                    DataMart.Project = null;

                    // The dialog gives this platform's absolute path.
                    OpenFile(Path.Combine(root, "P1", "P1.xml"));
                    Click(form, "bbiLoadProject");

                    Assert.Equal("P1", DataMart.Project.Name);
                    Assert.Equal(new[] { "M1", "M2" }, DataMart.Project.MachineList.Select(m => m.Name).ToArray());
                    Assert.Equal(new[] { "P1", "M1", "M2" }, TreeNames(form));
                    Assert.True(File.Exists(Path.Combine(DataMart.Project.Path, "P1.xml")));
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
                using (FormLicenseManager form = new FormLicenseManager())
                {
                    form.Show();
                    Button register = (Button)Find(form, "btnRegistKey");

                    register.PerformClick();
                    Assert.Equal(DialogResult.None, form.DialogResult);

                    // Well-formed (44 Base64 characters) but not issued for this machine.
                    Find(form, "teActivationKey").Text = Convert.ToBase64String(new byte[32]);
                    register.PerformClick();
                    Assert.Equal(DialogResult.None, form.DialogResult);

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
