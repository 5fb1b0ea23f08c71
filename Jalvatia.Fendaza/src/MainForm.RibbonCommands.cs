/*
 * Routes every ribbon button click on the main form to project, machine, collection-schedule,
 * chart and option commands, choosing the branch by the clicked item's Name. The new, load and
 * save-as commands replace DataMart.Project and then rebuild the UI. Before the project changes
 * they stop and dispose the schedule control. Afterwards MachineFolderPath follows the project
 * path, all tabs close, the project document reopens and the tree explorer is refreshed. Long
 * operations show a SplashWaitForm, disable the form and write a "current / total : percent"
 * caption; the early returns made after the splash appears close it first. Machine tabs are found
 * by a caption equal to the machine name, and the schedule tab by the caption
 * DOCUMENT_TYPE.수집스케쥴.ToString(). Chart commands build their views from ViewModels state and the
 * node focused in treeExplorer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;


using DevExpress.XtraTreeList;
using System.IO;

using DevExpress.Utils.Drawing;

using Jalvatia.Utils;
using Jalvatia.Common;
using Jalvatia.PLC.DataModel;
using Ookii.Dialogs.WinForms;
using System.Linq.Expressions;
using Jalvatia.PLC.Collector;
using System.Diagnostics.Eventing.Reader;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using System.Timers;
using DevExpress.XtraBars.Docking2010.Customization;
using log4net.Plugin;
using Jalvatia.License;
using Microsoft.VisualBasic.FileIO;
using System.Data;
using DevExpress.XtraTreeList.Columns;

namespace Jalvatia.Fendaza
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Single handler shared by the ribbon items. It compares e.Item.Name against fixed names
        /// in an if/else chain, so exactly one branch runs per click and an item whose Name matches
        /// none of them does nothing beyond writing its caption to the console.
        /// </summary>
        private void bbi_ItemClick(object sender, ItemClickEventArgs e)
        {
            Console.WriteLine(e.Item.Caption);
            if (e.Item.Name.Equals("bbiNewPrj"))
            {
                // The new-project dialog supplies the name, parent path, user name and comment.
                // Nothing changes unless the dialog returns OK.
                FormNewProject dlg = new FormNewProject();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ProjectModel tempProject = new ProjectModel();
                    // The project gets a fresh GUID and its folder is the dialog path combined
                    // with the project name. For example, path "C:\Work" and name "Beta" give
                    // "C:\Work\Beta".
                    tempProject.EditNewInfo(Guid.NewGuid().ToString(), dlg.ProjectName, Path.Combine(dlg.Path, dlg.ProjectName), dlg.UserName, dlg.Comment);
                    // XmlUtil.NewProject returns the project model that becomes the shared
                    // DataMart.Project used by every other branch of this handler.
                    DataMart.Project = XmlUtil.NewProject(tempProject);
                    // The schedule tab cannot be closed by the user, because its AllowClose is set
                    // to False when it is added. For that reason its control is stopped with
                    // DoTotalStop and disposed here, before CloseAll removes the remaining tabs
                    // and the project is switched.
                    if (tabbedView.Documents.Exists(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())))
                    {
                        (tabbedView.Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control as ucCollectSchedule).DoTotalStop();
                        (tabbedView.Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control as ucCollectSchedule).Dispose();
                    }

                    // MachineFolderPath is also the starting folder of the multi-chart dialog when
                    // no machine is focused, so it has to track the new project.
                    MachineFolderPath = DataMart.Project.Path;
                    // The order matters: tabs are closed before the project document is added, so
                    // afterwards only the project document is open.
                    tabbedView.Controller.CloseAll();
                    EnableAnalysisRibbonCategory(false);
                    AddDocument(DOCUMENT_TYPE.프로젝트);
                    UpdateTreeList();
                    FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("strCreateProject")));
                }
            }
            else if(e.Item.Name.Equals("bbiLoadProject"))
            {
                // Only a single .xml file can be chosen. Because the existence check below returns
                // before the splash is shown, nothing needs to be undone on that path.
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = LanguageUtil.GetStringLanguage("strOpenDialog");
                dlg.Filter = "XML File (*.xml)|*.xml";
                dlg.Multiselect = false;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (!File.Exists(dlg.FileName))
                    {
                        FlyoutDialog.Show(Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"),LanguageUtil.GetStringLanguage("strWrongPath")));
                        return;
                    }

                    // The splash is shown only when no splash form is visible yet. This keeps a
                    // second wait form from opening on top of a running one; the same guard
                    // appears before every ShowForm call in this handler.
                    if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                        SplashScreenManager.Default.SetWaitFormDescription("Loading ...");
                    }
                    this.Enabled = false; // SplashScreenManager 떠있는동안에는 어떤 버튼도 누르지 못하도록(cf: 로딩도중 연결끊기 버튼 클릭 시 오류날 수 있음).

                    // A null result means the file could not be read as a project. In that case
                    // the splash is closed and the form re-enabled before the warning, so the UI
                    // is not left locked.
                    var loadedProject = XmlUtil.LoadProject(dlg.FileName);
                    if (loadedProject == null)
                    {
                        if (SplashScreenManager.Default.IsSplashFormVisible)
                        {
                            SplashScreenManager.CloseForm(true, true);
                        }
                        this.Enabled = true; // SplashScreenManager 종료후에는 버튼이 잠기지 않도록.
                        FlyoutDialog.Show(Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"),LanguageUtil.GetStringLanguage("strNotProjectFile")));
                        return;
                    }

                    // The schedule control is stopped only after the file has loaded successfully,
                    // so choosing a bad file leaves the running schedule untouched.
                    if (tabbedView.Documents.Exists(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())))
                    {
                        (tabbedView.Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control as ucCollectSchedule).DoTotalStop();
                        (tabbedView.Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control as ucCollectSchedule).Dispose();
                    }

                    // DataMart.Project is replaced first and then written back through
                    // XmlUtil.SaveProject, before any tab is opened for it.
                    DataMart.Project = loadedProject;

                    // Project 저장
                    XmlUtil.SaveProject(DataMart.Project);
                    tabbedView.Controller.CloseAll();
                    MachineFolderPath = DataMart.Project.Path;
                    AddDocument(DOCUMENT_TYPE.프로젝트);
                    UpdateTreeList();

                    // Progress caption before the loop. With 4 machines it shows "1 / 4 : 25%".
                    // With no machines the double division by zero gives infinity instead of
                    // throwing, and the loop below does not run.
                    var idx = 1;
                    SplashScreenManager.Default.SetWaitFormCaption(idx + " / " + DataMart.Project.MachineList.Count + " : " + Math.Round((double)idx / DataMart.Project.MachineList.Count * 100, 2) + "%");
                    foreach (var machine in DataMart.Project.MachineList)
                    {
                        // Each machine is opened as a machine document, filled through
                        // UpdateFromMachineModel, and then closed again. The tab is looked up by
                        // its control rather than its caption, so only the project document
                        // remains open when the loop ends.
                        ucMachine ucMch = AddDocument(DOCUMENT_TYPE.설비) as ucMachine;
                        ucMch.Text = machine.Name;
                        ucMch.UpdateFromMachineModel(machine);
                        tabbedView.Controller.Close(tabbedView.Documents.First(x => x.Control.Equals(ucMch)));
                        // idx++ is a post-increment, so the first pass repeats "1 / 4 : 25%" and
                        // the last shows "4 / 4 : 100%" before idx moves past the count.
                        SplashScreenManager.Default.SetWaitFormCaption(idx + " / " + DataMart.Project.MachineList.Count + " : " + Math.Round((double)idx++ / DataMart.Project.MachineList.Count * 100, 2) + "%");
                    }

                    if (SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.CloseForm(true, true);
                    }
                    // The form is re-enabled only after the splash closes, so the screen stays
                    // locked for the whole per-machine loop.
                    this.Enabled = true;
                    EnableAnalysisRibbonCategory(false);
                    FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("strProjectLoad")));
                }
            }
            else if(e.Item.Name.Equals("bbiSaveProject"))
            {
                // Save, save-as, project info, add machine and collection schedule all refuse to
                // run without a loaded project and show the same warning.
                if (DataMart.Project == null)
                {
                    FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"),LanguageUtil.GetStringLanguage("strNoProjectFound")));
                    return;
                }

                // Unlike the load branch, the form is disabled before the splash check, so it is
                // already locked if a splash was left visible.
                this.Enabled = false; // SplashScreenManager 떠있는동안에는 어떤 버튼도 누르지 못하도록(cf: 로딩도중 연결끊기 버튼 클릭 시 오류날 수 있음).
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                    SplashScreenManager.Default.SetWaitFormDescription("Saving ...");
                }

                // 설비 데이터 저장
                bool isMachineSaved = true;
                // Only machines that have an open tab are saved through their control here.
                // Machines without a tab are written only as part of the project XML below.
                foreach(var machine in DataMart.Project.MachineList)
                {
                    if(tabbedView.Documents.Exists(x => x.Caption.Equals(machine.Name)))
                    {
                        // The &= operator always evaluates SaveMachineData, so one failed machine
                        // does not stop the remaining open machines from saving. It does turn the
                        // final message into the failure text.
                        isMachineSaved &= (tabbedView.Documents.First(x => x.Caption.Equals(machine.Name)).Control as ucMachine).SaveMachineData();
                        // The tab text is reset to the machine name, because tabs are matched by
                        // caption equal to the machine name everywhere else in this handler.
                        tabbedView.Documents.First(x => x.Caption.Equals(machine.Name)).Control.Text = machine.Name;
                         if (tabbedView.Documents.Exists(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())))
                        {
                            // The schedule copy of a machine is refreshed only when the schedule
                            // tab exists and only for machines that were just saved from an open
                            // tab.
                            UpdateMachine2CollectSchedule(machine);
                        }
                    }
                }

                // The project XML is written whether or not every machine saved successfully;
                // isMachineSaved only selects which message is shown.
                XmlUtil.SaveProject(DataMart.Project);

                if (SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.CloseForm(true, true);
                }
                this.Enabled = true; // SplashScreenManager 종료후에는 버튼이 잠기지 않도록.

                UpdateTreeList();

                if (isMachineSaved)
                {
                    FlyoutDialog.Show(Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strMachineSavedSuccess")));
                }
                else
                {
                    FlyoutDialog.Show(Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strMachineSavedFail")));
                }
            }
            else if(e.Item.Name.Equals("bbiSaveAsProject"))
            {
                if (DataMart.Project == null)
                {
                    FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"),LanguageUtil.GetStringLanguage("strNoProjectFound")));
                    return;
                }

                // The new-project dialog is reused with a save-as title. Its path, name, user and
                // comment describe the copy to create.
                FormNewProject dlg = new FormNewProject();
                dlg.Text = LanguageUtil.GetStringLanguage("UCGanttChartContextMenuStrip_SaveAs");
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Path.Combine with a single element returns that path unchanged, so this is
                    // an exact string comparison between the current project folder and the
                    // target. Any existing target folder is also rejected by the next check, so
                    // both cases show the duplicate-name warning.
                    if (Path.Combine(new String[] { DataMart.Project.Path }).Equals(Path.Combine(dlg.Path,dlg.ProjectName)))
                    {
                        FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strPrjNameDuplicate") + dlg.ProjectName + "]"));
                        return;
                    }
                    else if(Directory.Exists(Path.Combine(dlg.Path, dlg.ProjectName)))
                    {
                        FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strPrjNameDuplicate") + dlg.ProjectName + "]"));
                        return;
                    }

                    // 로딩 진행도중 다른 폼 못누르도록 먼저 위치시킴
                    if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                        SplashScreenManager.Default.SetWaitFormDescription("Disconnecting ...");
                    }
                    this.Enabled = false; // SplashScreenManager 떠있는동안에는 어떤 버튼도 누르지 못하도록(cf: 로딩도중 연결끊기 버튼 클릭 시 오류날 수 있음).

                    // The schedule is stopped only after both duplicate checks pass and the splash
                    // is up, so a rejected name leaves it running.
                    if (tabbedView.Documents.Exists(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())))
                    {
                        (tabbedView.Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control as ucCollectSchedule).DoTotalStop();
                        (tabbedView.Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control as ucCollectSchedule).Dispose();
                    }

                    // The copy starts as a clone of the current project. It then receives a new
                    // GUID, name and folder, and XmlUtil.CreateProject writes it out while
                    // DataMart.Project still points at the original.
                    ProjectModel tempProject = (ProjectModel)DataMart.Project.Clone();
                    tempProject.EditNewInfo(Guid.NewGuid().ToString(), dlg.ProjectName, Path.Combine(dlg.Path, dlg.ProjectName), dlg.UserName, dlg.Comment);
                    XmlUtil.CreateProject(tempProject);

                    var idx = 1;
                    SplashScreenManager.Default.SetWaitFormCaption(idx + " / " + DataMart.Project.MachineList.Count + " : " + Math.Round((double)idx / DataMart.Project.MachineList.Count * 100, 2) + "%");
                    SplashScreenManager.Default.SetWaitFormDescription("Copy project files ...");

                    // These are the per-machine subfolders carried over to the copy. The last name
                    // comes from the language table, so its folder name is whatever LanguageUtil
                    // returns for strLogicFilePath.
                    String[] logFolder = { "Profile(BoxPlot)" , "Profile(Histogram)" , "Profile(Timing)" , LanguageUtil.GetStringLanguage("strLogicFilePath") };
                    foreach (MachineModel machine in DataMart.Project.MachineList)
                    {
                        // Every machine gets a folder in the new project, even if none of the
                        // listed subfolders exist in the source.
                        DirectoryUtil.NotExistCreate(Path.Combine(tempProject.Path, machine.Name));
                        for (int i = 0; i < logFolder.Length; i++)
                        {
                            String symbol = Path.Combine(Path.Combine(DataMart.Project.Path, machine.Name), logFolder[i]);
                            String copy = Path.Combine(Path.Combine(tempProject.Path, machine.Name), logFolder[i]);
                            if (Directory.Exists(symbol))
                            {
                                // FileSystem.CopyDirectory copies the whole tree including nested
                                // folders. Missing source folders are skipped by the check above.
                                FileSystem.CopyDirectory(symbol, copy);
                            }
                        }
                        // Each machine in the current list is given the new project's GUID as its
                        // ParentID while its folders are copied.
                        machine.ParentID = tempProject.GUID;
                        SplashScreenManager.Default.SetWaitFormCaption(idx + " / " + DataMart.Project.MachineList.Count + " : " + Math.Round((double)idx++ / DataMart.Project.MachineList.Count * 100, 2) + "%");
                    }

                    // From here on DataMart.Project is the copy, so the machine saves below write
                    // into the new project.
                    DataMart.Project = tempProject;
                    bool isMachineSaved = true;
                    foreach (MachineModel machine in DataMart.Project.MachineList)
                    {
                        if (tabbedView.Documents.Exists(x => x.Caption.Equals(machine.Name)))
                        {
                            var doc = tabbedView.Documents.First(x => x.Caption.Equals(machine.Name)).Control as ucMachine;
                            // As in plain save, &= keeps saving every open machine tab after a
                            // failure and only records that one failed.
                            isMachineSaved &= doc.SaveMachineData();
                            doc.Text = machine.Name;
                        }
                    }

                    XmlUtil.SaveProject(DataMart.Project);                    
                    // The in-memory project is replaced by the one read back from disk at folder
                    // plus name plus ".xml". Folder "C:\Work\Beta" with name "Beta" reads
                    // "C:\Work\Beta\Beta.xml".
                    DataMart.Project = XmlUtil.LoadProject(Path.Combine(DataMart.Project.Path, DataMart.Project.Name) + ".xml");

                    // 다른 이름으로 저장 후 화면 초기화 및 project document만 띄우기
                    tabbedView.Controller.CloseAll();
                    AddDocument(DOCUMENT_TYPE.프로젝트);
                    UpdateTreeList();

                    // idx is reset because the copy loop above already advanced it past the count;
                    // this second pass reopens each machine of the reloaded project the same way
                    // as the load branch.
                    idx = 1;
                    SplashScreenManager.Default.SetWaitFormCaption(idx + " / " + DataMart.Project.MachineList.Count + " : " + Math.Round((double)idx / DataMart.Project.MachineList.Count * 100, 2) + "%");
                    SplashScreenManager.Default.SetWaitFormDescription("Loading ...");
                    foreach (var machine in DataMart.Project.MachineList)
                    {
                        ucMachine ucMch = AddDocument(DOCUMENT_TYPE.설비) as ucMachine;
                        ucMch.Text = machine.Name;
                        ucMch.UpdateFromMachineModel(machine);
                        tabbedView.Controller.Close(tabbedView.Documents.First(x => x.Control.Equals(ucMch)));
                        SplashScreenManager.Default.SetWaitFormCaption(idx + " / " + DataMart.Project.MachineList.Count + " : " + Math.Round((double)idx++ / DataMart.Project.MachineList.Count * 100, 2) + "%");
                    }

                    if (SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.CloseForm(true, true);
                    }
                    this.Enabled = true; // SplashScreenManager 종료후에는 버튼이 잠기지 않도록.
                    EnableAnalysisRibbonCategory(false);

                    // The result message reflects only the machine-data saves; the folder copies
                    // and the XML save do not affect it.
                    if (isMachineSaved)
                    {
                        FlyoutDialog.Show(Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strSaveAsSuccess")));
                    }
                    else
                    {
                        FlyoutDialog.Show(Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strSaveAsFail")));
                    }
                }
            }
            else if(e.Item.Name.Equals("bbiViewProjectInfo"))
            {
                if (DataMart.Project == null)
                {
                    FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"),LanguageUtil.GetStringLanguage("strNoProjectFound")));
                    return;
                }

                // 프로젝트 문서 있으면 누를 때 마다 새로 불러오기
                AddDocument(DOCUMENT_TYPE.프로젝트);
                UpdateTreeList();
            }
            else if(e.Item.Name.Equals("bbiAddMachine"))
            {
                if (DataMart.Project == null)
                {
                    FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"),LanguageUtil.GetStringLanguage("strNoProjectFound")));
                    return;
                }

                FormAddMachine dlg = new FormAddMachine();
                if(dlg.ShowDialog() == DialogResult.OK)
                {
                    // XmlUtil.AddMachine builds the machine from the dialog's name and level. Its
                    // document then opens and stays open, unlike the load loops.
                    MachineModel machine = XmlUtil.AddMachine(dlg.MachineName, dlg.Level);
                    ucMachine ucMch = AddDocument(DOCUMENT_TYPE.설비) as ucMachine;
                    ucMch.Text = machine.Name;
                    ucMch.UpdateFromMachineModel(machine);
                    UpdateTreeList();

                    if (tabbedView.Documents.Exists(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())))
                    {
                        // The schedule is told about the new machine only when its tab is open.
                        AddMachine2CollectSchedule(machine);
                    }
                }
            }
            else if(e.Item.Name.Equals("bbiEditMachine"))
            {
                // The cast gives null when the focused tree row is not a MachineModel, for example
                // when nothing is focused, and the branch stops with a prompt.
                MachineModel selectedMachine = treeExplorer.GetFocusedRow() as MachineModel;
                if(selectedMachine == null)
                {
                    FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("strPlzSelectEqp")));
                    return;
                }

                // An existing tab with the machine's name is focused instead of opening a second
                // one. Otherwise a new machine document is filled from the model and then focused.
                if (tabbedView.Documents.Exists(x => x.Caption.Equals(selectedMachine.Name)))
                {
                    ucMachine ucMch = tabbedView.Documents.First(x => x.Caption.Equals(selectedMachine.Name)).Control as ucMachine;
                    FocusDocument(ucMch);
                }
                else
                {
                    ucMachine ucMch = AddDocument(DOCUMENT_TYPE.설비) as ucMachine;
                    ucMch.Text = selectedMachine.Name;
                    ucMch.UpdateFromMachineModel(selectedMachine);
                    FocusDocument(ucMch);
                }
                UpdateTreeList();
            }
            else if(e.Item.Name.Equals("bbiDeleteMachine"))
            {
                MachineModel selectedMachine = treeExplorer.GetFocusedRow() as MachineModel;
                if (selectedMachine == null)
                {
                    FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("strPlzSelectEqp")));
                    return;
                }

                // Nothing is removed unless the confirmation returns Yes.
                if(FlyoutDialog.Show(this, new FOAConfirm(LanguageUtil.GetStringLanguage("UCMultiStepTagTable_Delete"), 
                    String.Format(LanguageUtil.GetStringLanguage("strWYLDeleteSelectedMachine"), selectedMachine.Name))) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The machine leaves the project model and its GUID is queued in
                    // DataMart.RemoveReadyMachines. Its open tab, if any, is then removed by
                    // control.
                    DataMart.Project.RemoveMachine(selectedMachine);
                    DataMart.RemoveReadyMachines.Add(selectedMachine.GUID);
                    if (tabbedView.Documents.Exists(x => x.Caption.Equals(selectedMachine.Name)))
                    {
                        ucMachine ucMch = tabbedView.Documents.First(x => x.Caption.Equals(selectedMachine.Name)).Control as ucMachine;
                        tabbedView.RemoveDocument(ucMch);
                    }
                    FlyoutDialog.Show(this, new FOAInfo(String.Format( LanguageUtil.GetStringLanguage("strDeleteSelectedMachine"), selectedMachine.Name)));
                    UpdateTreeList();
                    if (tabbedView.Documents.Exists(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())))
                    {
                        // The schedule removal runs after the tree refresh and only if the
                        // schedule tab exists.
                        RemoveMachine2CollectSchedule(selectedMachine);
                    }
                }
            }
            else if(e.Item.Name.Equals("bbiCollectSchedule"))
            {
                if (DataMart.Project == null)
                {
                    FlyoutDialog.Show(this, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"),LanguageUtil.GetStringLanguage("strNoProjectFound")));
                    return;
                }

                // At most one schedule document exists. A second click focuses it instead of
                // adding another.
                if (tabbedView.Documents.Exists(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())))
                {
                    ucCollectSchedule ucCollSchedule = tabbedView.Documents.First(x => x.Caption.Equals(DOCUMENT_TYPE.수집스케쥴.ToString())).Control as ucCollectSchedule;
                    FocusDocument(ucCollSchedule);
                }
                else
                {
                    ucCollectSchedule ucCollSchedule= AddDocument(DOCUMENT_TYPE.수집스케쥴) as ucCollectSchedule;
                    FocusDocument(ucCollSchedule);
                    // ActiveDocument is the schedule tab because FocusDocument ran just before.
                    // Making it non-closable is why the project commands dispose it explicitly.
                    tabbedView.ActiveDocument.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
                }
            }
            else if(e.Item.Name.Equals("bbiTrendChart"))
            {
                FormSelectLogType dlg = new FormSelectLogType();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // With the profile load type, a timing profile is chosen first and mapped back
                    // to its machine. It is then checked against the current
                    // ViewModels.LogFileName before anything is shown.
                    if (dlg.LoadType == TIMING_CHART_LOAD_TYPE.분석_프로파일_기준)
                    {
                        var machine = treeExplorer.GetFocusedRow() as MachineModel;
                        string chartProfilePath = string.Empty;
                        var result = SelectChartProfile(machine, "Profile(Timing)", out chartProfilePath);

                        if (result == DialogResult.Cancel) return;

                        machine = SetMachine4Profile(chartProfilePath);

                        // The chart is refused when no profile was picked, no machine matches the
                        // profile, or the log name does not contain the machine name. The message
                        // names the machine as the part of the log name before "-log_".
                        if (String.IsNullOrEmpty(chartProfilePath) || machine == null || !ViewModels.LogFileName.Contains(machine.Name))
                        {
                            // 프로파일 경로 없거나, 선택한 차트 경로가 설비와 맞지 않는 경우
                            String[] getMachineName = ViewModels.LogFileName.Split(new string[] { "-log_" }, StringSplitOptions.None);
                            FlyoutDialog.Show(Instance, new FOAInfo(String.Format(LanguageUtil.GetStringLanguage("strPlzSelectProfileTiming"), getMachineName[0])));
                            return;
                        }

                        if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                        {
                            SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                            SplashScreenManager.Default.SetWaitFormDescription("Loading ...");
                        }

                        if (!String.IsNullOrEmpty(chartProfilePath))
                        {
                            ucTimingChart ucTmChart = AddDocument(DOCUMENT_TYPE.타이밍차트) as ucTimingChart;

                            if (machine != null)
                            {
                                ucTmChart.machineModel = machine;
                            }
                            
                            ucTmChart.pureName = ViewModels.LogFileName;
                            ucTmChart.Text = ViewModels.LogFileName + idxTmChart;
                            ucTmChart.Tag = false;

                            // The outer dictionary is a new instance keyed like
                            // ViewModels.dicLogData, but its inner per-name dictionaries are the
                            // same objects.
                            ucTmChart.dicLogData = new Dictionary<String, Dictionary<DateTime, int?>>(ViewModels.dicLogData);
                            ucTmChart._lstLogNames = _lstTimingChartLogNames.ToList();

                            // A failed profile load closes the splash and disposes the control
                            // before the memory error is shown. idxTmChart is not advanced, so the
                            // next chart reuses the number.
                            if (!ucTmChart.LoadTimingChartProfile(chartProfilePath))
                            {
                                if (SplashScreenManager.Default.IsSplashFormVisible)
                                {
                                    SplashScreenManager.CloseForm(true, true);
                                }

                                ucTmChart.Dispose();
                                FlyoutDialog.Show(this, new FOAInfo("Error", LanguageUtil.GetStringLanguage("strErrorMemory")));
                                return;
                            }

                            idxTmChart++;
                            FocusDocument(ucTmChart);
                            UpdateBtnState(true, ViewModels.LogFileName + idxTmChart);
                            SetDicIndicators();
                            // Simulates a click on btnSet1 so the first indicator set is applied
                            // to the new chart.
                            btnSetSelect_Click(btnSet1, null);
                        }

                        if (SplashScreenManager.Default.IsSplashFormVisible)
                        {
                            SplashScreenManager.CloseForm(true, true);
                        }
                    }
                    else // 분석 추세 차트 기준
                    {
                        if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                        {
                            SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                            SplashScreenManager.Default.SetWaitFormDescription("Loading ...");
                        }

                        ucTimingChart ucTmChart = AddDocument(DOCUMENT_TYPE.타이밍차트) as ucTimingChart;

                        // The tree node under the first root whose first column equals the log
                        // name up to its first '-' is selected and focused. For "Line1-log_x" that
                        // is "Line1", so the focused row can supply the machine model.
                        if (treeExplorer.Nodes.FirstNode != null)
                        {
                            var node = treeExplorer.Nodes.FirstNode.Nodes.FirstOrDefault(x => x.GetValue(0).Equals(ViewModels.LogFileName.Split('-')[0]));
                            treeExplorer.SelectNode(node);
                            treeExplorer.SetFocusedNode(node);
                        }

                        var machine = treeExplorer.GetFocusedRow() as MachineModel;
                        if (machine != null)
                        {
                            ucTmChart.machineModel = machine;
                        }

                        ucTmChart.pureName = ViewModels.LogFileName;
                        ucTmChart.Text = ViewModels.LogFileName + idxTmChart;
                        ucTmChart.Tag = false;
                        ucTmChart._lstLogNames = _lstTimingChartLogNames.ToList();

                        // Trend charts are built from InitGanttChartData with the chosen load type
                        // instead of a profile file. Failure follows the same splash-close,
                        // dispose and message path as the profile branch.
                        if (!ucTmChart.InitGanttChartData(dlg.LoadType)) 
                        {
                            if (SplashScreenManager.Default.IsSplashFormVisible)
                            {
                                SplashScreenManager.CloseForm(true, true);
                            }

                            ucTmChart.Dispose();
                            FlyoutDialog.Show(this, new FOAInfo("Error", LanguageUtil.GetStringLanguage("strErrorMemory")));
                            return;
                        }

                        idxTmChart++;
                        // Here the splash closes before the chart is focused, whereas the profile
                        // branch closes it after the indicator setup.
                        if (SplashScreenManager.Default.IsSplashFormVisible)
                        {
                            SplashScreenManager.CloseForm(true, true);
                        }

                        FocusDocument(ucTmChart);
                        UpdateBtnState(true, ViewModels.LogFileName + idxTmChart);
                        SetDicIndicators();
                        btnSetSelect_Click(btnSet1, null);
                    }
                }
            }
            else if(e.Item.Name.Equals("bbiTrendMultiChart"))
            {
                var machine = treeExplorer.GetFocusedRow() as MachineModel;
                // The dialog starts in the focused machine's log folder, or in MachineFolderPath
                // when no machine is focused.
                var dlg = new FormSelectMultiChart((machine == null) ? MachineFolderPath : machine.PathLog);
                dlg.OnOffTreeList(false);

                string chartProfilePath = string.Empty;
                StringBuilder notApplyLog = new StringBuilder();

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    var lstLogNames = dlg.GetLogFileNames();

                    if (dlg.LoadType == TIMING_CHART_LOAD_TYPE.분석_프로파일_기준)
                    {
                        var result = SelectChartProfile(machine, "Profile(Timing)", out chartProfilePath);
                        // Cancel or an empty profile path ends the command before the splash or
                        // any document is created.
                        if (result == DialogResult.Cancel || String.IsNullOrEmpty(chartProfilePath))
                        {
                            return;
                        }

                        machine = SetMachine4Profile(chartProfilePath);

                        // 선택한 프로파일이 차트로그와 설비가 맞는지?
                        if (machine != null)
                        {
                            // Logs whose names do not contain the profile's machine name are still
                            // charted, but each is listed in notApplyLog and reported after the
                            // chart appears. When no machine matches the profile, no such check is
                            // made.
                            foreach (string logName in lstLogNames)
                            {
                                if (!logName.Contains(machine.Name)) // logName이 짤린 상황(기존 로그에서 파일명 중간에 점 2개 이상 들어간 상황 등) 고려
                                {
                                    notApplyLog.Append(String.Format(LanguageUtil.GetStringLanguage("strNotApplyFromTo"), logName,machine.Name));
                                }
                            }
                        }
                    }

                    // 로딩 진행도중 다른 폼 못누르도록 먼저 위치시킴
                    if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                        SplashScreenManager.Default.SetWaitFormDescription("Loading ...");
                    }

                    ucMultiTimingChart ucMultiTmChart = AddDocument(DOCUMENT_TYPE.멀티타이밍차트) as ucMultiTimingChart;
                    lstLogNames.Reverse(); // 이렇게 순서를 뒤집는게 결국 타이밍차트가 위에서 아래로 순서대로 보이도록 만드는 방법이었음.

                    // Order matters: the chart map is cleared, filled from the reversed log list,
                    // then built with the load type and profile path, which stays empty for the
                    // trend type.
                    ucMultiTmChart.dicTimingChart.Clear();
                    LoadLogData4MultiChart(lstLogNames, ucMultiTmChart);
                    ucMultiTmChart.CreateMultiChart(dlg.LoadType, chartProfilePath, lstLogNames);

                    ucMultiTmChart.Text = "MultiChart_" + idxMultiChart;
                    ucMultiTmChart.Tag = false;

                    idxMultiChart++;
                    if (SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.CloseForm(true, true);
                    }
                    FocusDocument(ucMultiTmChart);
                    UpdateBtnState(true, ucMultiTmChart.Text);
                    btnSetSelect_Click(btnSet1, null);  // 설정한 지표 있으면 appearance 세팅
                    SetDicIndicators(); // 모든 지표 저장
                    if (!String.IsNullOrEmpty(notApplyLog.ToString()))
                    {
                        FlyoutDialog.Show(Instance, new FOAInfo(notApplyLog.ToString()));
                    }
                    // Horizontal scroll sync is switched on for every new multi chart.
                    toggleXScrollSync.EditValue = true;
                }
            }
            else if(e.Item.Name.Equals("bbiChartBoxPlot"))
            {
                var machine = treeExplorer.GetFocusedRow() as MachineModel;

                String logFileName = ViewModels.LastSelectedLogFileName.Value;

                // Either branch passes the focused machine or null, so the box plot and histogram
                // openers are reached with a possibly null machine and the last selected log name.
                if (machine != null)
                    OpenBoxPlotControl(machine, logFileName);
                else
                    OpenBoxPlotControl(null, logFileName);
            }
            else if (e.Item.Name.Equals("bbiChartHistogram"))
            {
                var machine = treeExplorer.GetFocusedRow() as MachineModel;

                String logFileName = ViewModels.LastSelectedLogFileName.Value;

                if (machine != null)
                    OpenHistoramControl(machine, logFileName);
                else
                    OpenHistoramControl(null, logFileName);
            }
            else if(e.Item.Name.Equals("bbiOption"))
            {
                FormContactColorPicker dlg = new FormContactColorPicker();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The picked colours replace ViewModels.dicUserDefineColor before
                    // XmlUtil.SaveUserDefineColor is called, and SwitchLanguage then applies the
                    // culture chosen in the same dialog.
                    ViewModels.dicUserDefineColor = dlg.GetContactColorPickList();
                    XmlUtil.SaveUserDefineColor();
                    SwitchLanguage(dlg.CulName);
                }
            }
        }
    }
}
