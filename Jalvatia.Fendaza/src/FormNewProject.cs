/*
 * Collects a project name, a folder, a user name and a comment, and closes with OK only when all
 * four are non-empty. The folder is picked through a folder browser and kept in Path. The create
 * button and Return in the key handlers run the same check, while Escape cancels.
 */
using DevExpress.XtraBars.Docking2010.Customization;
using Ookii.Dialogs.WinForms;
using Jalvatia.Utils;
using System;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    public partial class FormNewProject : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Read live from the editor, so the value is whatever the box holds when the caller reads
        /// it.
        /// </summary>
        public string ProjectName { get { return teProjectName.Text; } }
        /// <summary>
        /// Filled by the folder browser; validation checks this value, not the search box text.
        /// </summary>
        public string Path { get; set; }
        public string UserName { get { return teUserName.Text; } }
        public string Comment { get { return teComment.Text; } }

        public FormNewProject()
        {
            InitializeComponent();
        }

        private void searchProjectPath_Click(object sender, EventArgs e)
        {
            VistaFolderBrowserDialog f = new VistaFolderBrowserDialog();
            var result = f.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Assigning both keeps the shown path and the checked Path in step; focus then
                // moves to the user name box.
                Path = searchProjectPath.Text = f.SelectedPath;
                teUserName.Focus();
            }
        }

        private void ValidateInputData()
        {
            // Whitespace-only text passes IsNullOrEmpty, so a field holding only spaces counts as
            // filled.
            if (string.IsNullOrEmpty(ProjectName)
                || string.IsNullOrEmpty(Path)
                || string.IsNullOrEmpty(UserName)
                || string.IsNullOrEmpty(Comment))
            {
                // The warning opens over the main form and the dialog stays open for correction.
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strErrorAllInformation")));
            }
            else
            {
                // On a form shown with ShowDialog, this closes it and returns OK to the caller.
                DialogResult = DialogResult.OK;
            }
        }

        private void btnNewProject_Click(object sender, EventArgs e)
        {
            ValidateInputData();
        }

        private void FormNewProject_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                ValidateInputData();
            }
            else if(e.KeyCode == Keys.Escape)
            {
                // Escape cancels without any validation.
                DialogResult = DialogResult.Cancel;
            }
        }

        private void teProjectName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ValidateInputData();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void teUserName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ValidateInputData();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void teComment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ValidateInputData();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
        }
    }
}
