using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Customization;
using Jalvatia.Fendaza;
using Jalvatia.Utils;

namespace Fendaza.Tests
{
    /// <summary>What the UI test classes share: their UI thread, dialog answers, private fields and folders.</summary>
    internal static class UiTest
    {
        /// <summary>A new folder under the temp folder.</summary>
        public static string TempFolder(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "fendaza-" + name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Flyout messages from now on are answered Yes and recorded in the list given back.</summary>
        public static List<string> RecordMessages()
        {
            List<string> messages = new List<string>();
            FlyoutDialog.AutoAnswer = a => { lock (messages) messages.Add(a.Description); return DialogResult.Yes; };
            return messages;
        }

        /// <summary>Drops the flyout answer and the open project, and deletes the folder.</summary>
        public static void CleanUp(string dir)
        {
            FlyoutDialog.AutoAnswer = null;
            DataMart.Project = null;
            Directory.Delete(dir, true);
        }

        /// <summary>WinForms work runs on its own STA thread, as the program's UI thread does.</summary>
        public static void OnUiThread(Action body)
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
        public static void OnDialog(Func<Form, bool> match, Action<Form> answer)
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

        /// <summary>
        /// Types the text (a path, or quoted paths) into Mono's file dialog and presses its Open/Save
        /// button. The dialog opens in its last folder or, when that is gone, the desktop folder,
        /// which must then exist.
        /// </summary>
        public static void OpenFile(string text)
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            OnDialog(f => f.GetType().Name == "DialogForm", f =>
            {
                object dialog = Field<object>(f, "owner");
                Field<ComboBox>(dialog, "fileNameComboBox").Text = text;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        /// <summary>A field of the object's class or of a class it derives from.</summary>
        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (fi != null) return (T)fi.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        public static Control Find(Control parent, string name) { return parent.Controls.Find(name, true)[0]; }

        /// <summary>Clicks the ribbon item and lets the window handle what the click left queued.</summary>
        public static void Click(MainForm form, string item)
        {
            Field<BarItem>(form, item).PerformClick();
            Application.DoEvents();
        }
    }
}
