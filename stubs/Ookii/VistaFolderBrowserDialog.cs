// Stand-in for Ookii.Dialogs.WinForms' VistaFolderBrowserDialog (the package is not served here).
// Only the members the program calls (FormNewProject: new, ShowDialog(), SelectedPath), shown
// through the plain System.Windows.Forms.FolderBrowserDialog.
using System.Windows.Forms;

namespace Ookii.Dialogs.WinForms
{
    public class VistaFolderBrowserDialog
    {
        /// <summary>The folder chosen in the last ShowDialog that returned OK.</summary>
        public string SelectedPath { get; set; } = string.Empty;

        public DialogResult ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = SelectedPath;
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    SelectedPath = dialog.SelectedPath;
                }
                return result;
            }
        }
    }
}
