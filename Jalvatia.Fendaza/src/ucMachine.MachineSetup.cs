/*
 * Registers PLC logic for a machine and handles several setup-editor events. RegistLogicAll and
 * RegistLogic4LS ask before overwriting an existing ladder path, show a file dialog filtered for
 * the maker, and pass it to RegistLSLogicPath or RegistMitsubishiLogicPath. The LS path converts
 * one .xgwx file under a wait splash. The Mitsubishi path copies a file into the project, sorts
 * the selected CSVs into one comment file and IL files by their header lines, reads the CPU type
 * and then converts. On success the caller reports it, reloads the contact list data and refreshes
 * the view from the machine model, while the combo-box handlers toggle controls and refresh
 * block-read settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Ookii.Dialogs.WinForms;
using log4net;
using Jalvatia.Common;
using Jalvatia.License;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;

namespace Jalvatia.Fendaza
{
    public partial class ucMachine : ucBase, IResponseCommTest
    {
        #region MachineSetUp
        /// <summary>
        /// Sets the maker to "LS", prepares LS address parsing and converts the chosen file into
        /// the project path. The source folder comes from removing SafeFileName from FileName, e.g.
        /// "C:\plc\line.xgwx" minus "line.xgwx" gives "C:\plc\". On failure it returns false and
        /// shows a flyout with the converter's message, or a generic hint when none came back.
        /// </summary>
        public bool RegistLSLogicPath(
            MachineModel machineModel,
            OpenFileDialog openDlg)
        {
            machineModel.Maker = "LS";

            CSVUtil.InitLSAddressParsingUtils();

            // The splash is shown only when none exists or the existing one is hidden, so a splash
            // already open is reused; either way Default is set for the close checks below.
            if (SplashScreenManager.Default == null ||
                !SplashScreenManager.Default.IsSplashFormVisible)
            {
                SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                SplashScreenManager.Default.SetWaitFormDescription("Loading ...");
            }
            string errorMsg = string.Empty;
            if (!ConvertUtil.ConvertLogic(
                machineModel,
                DataMart.Project.Path,
                openDlg.FileName.Replace(openDlg.SafeFileName, ""),
                openDlg.SafeFileName,
                out errorMsg))
            {
                // The splash is closed before the failure flyout is shown.
                if (SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.CloseForm(true, true);
                }
                // An empty errorMsg selects the generic text about special and unsupported
                // characters.
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    FlyoutDialog.Show(
                        MainForm.Instance,
                        new FOAInfo(machineModel.Name + LanguageUtil.GetStringLanguage("strFailLogicRegister"), errorMsg));
                }
                else
                {
                    FlyoutDialog.Show(
                        MainForm.Instance,
                        new FOAInfo(
                            machineModel.Name + LanguageUtil.GetStringLanguage("strFailLogicRegister"),
                            LanguageUtil.GetStringLanguage("strRemoveSpecialChar") + Environment.NewLine + LanguageUtil.GetStringLanguage("strUnsupportChar")));
                }
                return false;
            }

            if (SplashScreenManager.Default.IsSplashFormVisible)
            {
                SplashScreenManager.CloseForm(true, true);
            }
            return true;
        }

        /// <summary>
        /// Sets the maker to "MITSUBISHI" and copies the file the dialog reports in FileName into
        /// the machine's logic folder under the project path, warning and returning false if the
        /// copy fails. It then classifies all selected files, reads the CPU type and converts under
        /// a wait splash.
        /// </summary>
        public bool RegistMitsubishiLogicPath(MachineModel machineModel, OpenFileDialog openDlg)
        {
            machineModel.Maker = "MITSUBISHI";

            string desPath = Path.Combine(DataMart.Project.Path, machineModel.Name, LanguageUtil.GetStringLanguage("strLogicFilePath"));
            if (!DirectoryUtil.CopyFile(openDlg.FileName.Replace(openDlg.SafeFileName, ""), desPath, openDlg.SafeFileName))
            {
                FlyoutDialog.Show(
                    MainForm.Instance,
                    new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strSelectedMachineName") + machineModel.Name + LanguageUtil.GetStringLanguage("strErrorRegisterLogic")));
                return false;
            }

            CSVUtil.InitMitsubishiAddressParsingUtils();

            string programName = string.Empty;
            List<string> ilCsvFileNames = new List<string>();
            // A file whose second line contains "Device Name" is the comment file, and only one is
            // allowed. A file whose third line contains "Step No" is an IL file. Any other file,
            // including one with two lines or fewer, aborts the registration. For example,
            // comment.csv plus two IL files leaves programName set to the comment path and
            // ilCsvFileNames holding two entries.
            foreach (string fileName in openDlg.FileNames)
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.Default))
                    {
                        // Splitting on '\n' alone can leave a trailing '\r' on each line, which
                        // the Contains checks below tolerate.
                        string[] lines = sr.ReadToEnd().Split('\n');
                        sr.Close();
                        if (lines.Count() > 2 && lines[1].Contains("Device Name"))
                        {
                            if (string.IsNullOrEmpty(programName))
                            {
                                programName = fileName;
                                // Pointing FileName at the comment file makes the later folder and
                                // name arithmetic in the conversion call refer to it.
                                openDlg.FileName = fileName;
                                continue;
                            }
                            else
                            {
                                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strPlzSelectOneCommnet")));
                                return false;
                            }
                        }
                        else if (lines.Count() > 2 && lines[2].Contains("Step No"))
                        {
                            ilCsvFileNames.Add(fileName);
                            continue;
                        }
                        else
                        {
                            FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strCancelLogic")));
                            return false;
                        }
                    }
                }
            }

            // A comment file and at least one IL file are both required, and each missing case has
            // its own message.
            if (string.IsNullOrEmpty(programName))
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strNoCommentFile")));
                return false;
            }

            if (ilCsvFileNames.Count == 0)
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strNoILFile")));
                return false;
            }

            // Keeps only the file name, e.g. "C:\plc\comment.csv" (or "/plc/comment.csv" under Mono)
            // becomes "comment.csv".
            string[] array = programName.Split('\\', '/');
            programName = array[array.Length - 1];

            // The CPU type is read from the first IL file; the count test is always true here
            // because the empty case has already returned.
            machineModel.CPUType = ilCsvFileNames.Count != 0 ? CSVUtil.ReadMitsubishiCPUType(ilCsvFileNames[0]) : machineModel.CPUType;

            // Unlike the LS path, the splash is shown unconditionally here and closed with
            // CloseForm(true, false) on both outcomes.
            SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Loading ...");

            if (!ConvertUtil.ConvertMitsubishiLogic(
                machineModel,
                DataMart.Project.Path,
                openDlg.FileName.Replace(openDlg.SafeFileName, ""),
                openDlg.SafeFileName,
                programName,
                ilCsvFileNames))
            {
                SplashScreenManager.CloseForm(true, false);
                FlyoutDialog.Show(
                    MainForm.Instance,
                    new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strSelectedMachineName") + machineModel.Name + LanguageUtil.GetStringLanguage("strErrorRegisterLogic")));
                return false;
            }

            SplashScreenManager.CloseForm(true, false);

            return true;
        }

        /// <summary>
        /// If PathLadder is already set, the user must confirm overwriting. It then opens a
        /// single-select .xgwx dialog for LS or a multiselect .csv dialog for Mitsubishi. Any other
        /// PLC type or a cancelled dialog leaves isSuccess false, so nothing is reported or
        /// refreshed.
        /// </summary>
        private void RegistLogicAll(MachineModel selectedMachine, Common.PLC_TYPE plcType)
        {
            bool isSuccess = false;
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Title = LanguageUtil.GetStringLanguage("strSelectedMachineName") + selectedMachine.Name;

            if (!string.IsNullOrEmpty(selectedMachine.PathLadder))
            {
                if (FlyoutDialog.Show(
                    MainForm.Instance, 
                    new FOAConfirm(LanguageUtil.GetStringLanguage("strAlarm"), LanguageUtil.GetStringLanguage("strAlreadyLogic"))) != DialogResult.Yes)
                {
                    return;
                }
            }

            if (plcType.Equals(Common.PLC_TYPE.LS))
            {
                openDlg.Multiselect = false;
                openDlg.Filter = "Logic File (*.xgwx)|*.xgwx";
                if (openDlg.ShowDialog() == DialogResult.OK)
                {
                    isSuccess = RegistLSLogicPath(selectedMachine, openDlg);
                }
            }
            else if (plcType.Equals(Common.PLC_TYPE.Mitsubishi))
            {
                openDlg.Filter = "Logic File (*.csv)|*.csv";
                openDlg.Multiselect = true;
                if (openDlg.ShowDialog() == DialogResult.OK)
                {
                    isSuccess = RegistMitsubishiLogicPath(selectedMachine, openDlg);
                }
            }

            if (isSuccess)
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strSelectedMachineName") + selectedMachine.Name + LanguageUtil.GetStringLanguage("strLogicSuccess")));
                // The contact list data is reloaded before the view is updated from the machine
                // model.
                InitContactListData();
                UpdateFromMachineModel(selectedMachine);
            }
        }

        /// <summary>
        /// Follows the same flow as RegistLogicAll restricted to LS, except the dialog is created
        /// only after the overwrite confirmation.
        /// </summary>
        private void RegistLogic4LS(MachineModel selectedMachine)
        {
            bool isSuccess = false;

            if (!string.IsNullOrEmpty(selectedMachine.PathLadder))
            {
                if (FlyoutDialog.Show(
                    MainForm.Instance,
                    new FOAConfirm(LanguageUtil.GetStringLanguage("strAlarm"), LanguageUtil.GetStringLanguage("strAlreadyLogic"))) != DialogResult.Yes)
                {
                    return;
                }
            }

            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Title = LanguageUtil.GetStringLanguage("strSelectedMachineName") + selectedMachine.Name;
            openDlg.Multiselect = false;
            openDlg.Filter = "Logic File (*.xgwx)|*.xgwx";
            if (openDlg.ShowDialog() == DialogResult.OK)
            {
                isSuccess = RegistLSLogicPath(selectedMachine, openDlg);
            }

            if (isSuccess)
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strSelectedMachineName") + selectedMachine.Name + LanguageUtil.GetStringLanguage("strLogicSuccess")));
                InitContactListData();
                UpdateFromMachineModel(selectedMachine);
            }
        }
        #endregion

        private void cbAdapterType_SelectedValueChanged(object sender, EventArgs e)
        {
            // The four database fields are editable only when the log adapter type is DATABASE.
            teDBID.Enabled = teDBPW.Enabled = teDBIP.Enabled = teDBName.Enabled = (AdapterType == Common.LOG_ADAPTER_TYPE.DATABASE);
        }

        private void cbMaker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For LS, CPU type selection is disabled, forced to "NONE", and navigationPage6 is
            // hidden.
            if (cbMaker.SelectedItem.Equals(Common.PLC_TYPE.LS.ToString()))
            {
                cbCPUType.Enabled = false;
                cbCPUType.SelectedItem = "NONE";
                navigationPage6.PageVisible = false;
            }
            else if (cbMaker.SelectedItem.Equals(Common.PLC_TYPE.Mitsubishi.ToString()))
            {
                // A CPU type is re-read from PathIL only when the machine exists, has an IL path
                // and already stores a CPUType; otherwise "NONE" is selected.
                if (_machine != null && !string.IsNullOrEmpty(_machine.PathIL))
                    cbCPUType.SelectedItem = string.IsNullOrEmpty(_machine.CPUType) ? "NONE" : CSVUtil.ReadMitsubishiCPUType(_machine.PathIL);
                else
                    cbCPUType.SelectedItem = "NONE";

                cbCPUType.Enabled = true;
                navigationPage6.PageVisible = true;
            }
            // Block-read settings are refreshed for every maker, including ones matching neither
            // branch.
            UpdateManual4BlockRead();
        }

        /// <summary>
        /// Changing the connection type or the CPU type likewise refreshes block-read settings
        /// through UpdateManual4BlockRead.
        /// </summary>
        private void cbConnectType_SelectedIndexChanged(object sender, EventArgs e)
        {   
            UpdateManual4BlockRead();
        }
        
        private void cbCPUType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateManual4BlockRead();
        }

        /// <summary>
        /// The designer's component container is disposed only on explicit disposal, before the
        /// base class releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
