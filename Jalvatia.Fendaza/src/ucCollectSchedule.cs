/*
 * Shows one grid row per project machine and starts or stops PLC data collection for it, either
 * one machine at a time through the row's Start and Stop buttons or for all machines through the
 * two buttons above the grid. The control builds a DataTable from the COLLECT_SCH_COLUMNS names,
 * binds it to the grid, and then swaps enabled and disabled button editors per row. Which editor a
 * row gets depends on whether its GUID is in _collectingGUIDs. DoStart and DoStop keep that list,
 * the whole-set buttons and the shared CollectState text in step, and they drive collection
 * through ThreadPoolManager. The public update methods find a row by the machine GUID stored in
 * the Start column, and most of them marshal onto the UI thread with BeginInvoke when
 * InvokeRequired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils.Svg;
using DevExpress.XtraLayout;
using Jalvatia.Common;
using Jalvatia.PLC.Collector;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;

namespace Jalvatia.Fendaza
{
    public partial class ucCollectSchedule : ucBase, IResponseUI
    {
        #region Declaration
        ///<summary>
        /// DataTable for data collect schedule part
        ///</summary>
        private DataTable _dt = null;

        ///<summary>
        /// GUIDs of machines being collected
        ///</summary>
        private List<String> _collectingGUIDs = new List<string>();

        ///<summary>
        /// PLC collector manager
        ///</summary>
        private ThreadPoolManager collectMng;

        ///<summary>
        /// Collect state text
        ///</summary>
        public string CollectState;

        ///<summary>
        /// Collect average speed text
        ///</summary>
        public string CollectAvgSpeed;

        ///<summary>
        /// Start button edits (enabled / disabled)
        ///</summary>
        private RepositoryItemButtonEdit editStart;
        /// <summary>
        /// These two fields and the stop pair below are assigned per row by
        /// gridViewCollectSchedule_CustomRowCellEdit. InitRepositoryItems sets the enabled editor
        /// of each pair as the column default.
        /// </summary>
        private RepositoryItemButtonEdit editStartDisabled;

        ///<summary>
        /// Stop button edits (enabled / disabled)
        ///</summary>
        private RepositoryItemButtonEdit editStop;
        /// <summary>
        /// Same enabled or disabled pairing as the start editors; InitRepositoryItems creates all
        /// four editors.
        /// </summary>
        private RepositoryItemButtonEdit editStopDisabled;
        #endregion

        #region Constructor
        public ucCollectSchedule(DOCUMENT_TYPE docType) : base(docType)
        {
            // Builds the designer grid with its placeholder gridColumn1 and
            // repositoryItemButtonEdit3. InitGridControl and InitRepositoryItems later clear both
            // of these.
            InitializeComponent();

            // The order is required. InitMachineList fills the _dt that InitGridColumns creates,
            // and InitGridControl creates the grid columns from _dt. InitRepositoryItems then
            // looks up the Start and Stop columns by name, so it would fail if it ran before the
            // columns exist.
            InitGridColumns();
            InitMachineList();
            InitGridControl();
            InitRepositoryItems();
            // Hands this control to the manager; the class implements IResponseUI. Other methods
            // here use collectMng, so they must not run before this step.
            InitCollectManager();
        }
        #endregion

        #region initialize
        ///<summary>
        /// Initialize Grid columns
        ///</summary>
        private DataTable InitGridColumns()
        {
            _dt = new DataTable();
            // The columns are named after the enum members. The literal names used later, such as
            // Columns["State"] and Columns["Speed"], must stay equal to these names.
            string[] collectTableNames = Enum.GetNames(typeof(COLLECT_SCH_COLUMNS));
            foreach (string item in collectTableNames)
            {
                _dt.Columns.Add(new DataColumn(item));
            }
            return _dt;
        }

        ///<summary>
        /// Initialize Machine List
        ///</summary>
        private void InitMachineList()
        {
            // Adds one row per machine in DataMart.Project.MachineList, in list order; an empty
            // list leaves the grid with no rows.
            foreach (MachineModel item in DataMart.Project.MachineList)
            {
                DataRow row = _dt.NewRow();
                row[COLLECT_SCH_COLUMNS.MachineName.ToString()] = item.Name;
                row[COLLECT_SCH_COLUMNS.IPAddress.ToString()] = $"{item.IPAddress}:{item.PortNo}";
                // Both the Start and Stop cells hold the machine GUID. The button editor's
                // EditValue is therefore the GUID, which Collect_ButtonClick uses to find the
                // machine, and LocateByValue on the Start column finds a row by GUID.
                row[COLLECT_SCH_COLUMNS.Start.ToString()] = item.GUID;
                row[COLLECT_SCH_COLUMNS.Stop.ToString()] = item.GUID;
                // The chained assignment also overwrites the shared CollectState and
                // CollectAvgSpeed fields with the initial texts.
                row[COLLECT_SCH_COLUMNS.State.ToString()] = CollectState = LanguageUtil.GetStringLanguage("strNotCollect");
                row[COLLECT_SCH_COLUMNS.Speed.ToString()] = CollectAvgSpeed = "ms";
                row[COLLECT_SCH_COLUMNS.Packet.ToString()] = string.Empty;
                row[COLLECT_SCH_COLUMNS.TotalBlock.ToString()] = string.Empty;
                row[COLLECT_SCH_COLUMNS.TotalData.ToString()] = string.Empty;

                _dt.Rows.Add(row);
            }
        }

        ///<summary>
        /// Initialize Grid control
        ///</summary>
        private void InitGridControl()
        {
            // Removes the designer's gridColumn1 so that PopulateColumns leaves only the
            // DataTable's columns.
            gridViewCollectSchedule.Columns.Clear();

            gridCollectSchedule.BeginUpdate();
            gridCollectSchedule.DataSource = _dt;
            gridCollectSchedule.EndUpdate();

            gridViewCollectSchedule.BeginUpdate();
            // Creates one grid column for each DataTable column, using the same names.
            // InitRepositoryItems depends on these columns already existing.
            gridViewCollectSchedule.PopulateColumns(gridCollectSchedule.DataSource);

            gridViewCollectSchedule.EndUpdate();
        }

        ///<summary>
        /// Initialize Repository items
        ///</summary>
        private void InitRepositoryItems()
        {
            // Shows the buttons in every row at all times, not only in the cell being edited.
            gridViewCollectSchedule.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCollectSchedule));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions startImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions stopImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();

            editStart = new RepositoryItemButtonEdit();
            editStart.Buttons.Clear();
            // Reuses the SVG image resource stored for the designer's editor button, so the
            // resource key must stay in the .resx.
            startImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("editorButtonImageOptions1.SvgImage");
            // The button caption is the literal that Collect_ButtonClick compares with
            // e.Button.Caption to tell Start from Stop. Changing it here without changing it there
            // makes a click do nothing except refresh the state text.
            editStart.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "시작", -1, true, true, false, startImageOptions));
            editStart.ButtonClick += Collect_ButtonClick;
            editStart.TextEditStyle = TextEditStyles.DisableTextEditor;
            // Drops the designer's repositoryItemButtonEdit3 before the four runtime editors are
            // registered.
            gridCollectSchedule.RepositoryItems.Clear();
            gridCollectSchedule.RepositoryItems.Add(editStart);
            gridViewCollectSchedule.Columns[COLLECT_SCH_COLUMNS.Start.ToString()].ColumnEdit = editStart;

            // Disabled twin of editStart with no click handler. CustomRowCellEdit swaps it in for
            // rows whose GUID is in _collectingGUIDs.
            editStartDisabled = new RepositoryItemButtonEdit();
            editStartDisabled.Buttons.Clear();
            editStartDisabled.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "시작", -1, true, true, false, startImageOptions));
            editStartDisabled.TextEditStyle = TextEditStyles.DisableTextEditor;
            gridCollectSchedule.RepositoryItems.Add(editStartDisabled);
            // The button is disabled after it is added to the collection, and the image options
            // object is shared with editStart.
            editStartDisabled.Buttons[0].Enabled = false;

            editStop = new RepositoryItemButtonEdit();
            editStop.Buttons.Clear();
            stopImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("editorButtonImageOptions2.SvgImage");
            editStop.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "정지", -1, true, true, false, stopImageOptions));
            // Start and Stop share one handler, which branches on the button caption and not on
            // which editor raised the event.
            editStop.ButtonClick += Collect_ButtonClick;
            editStop.TextEditStyle = TextEditStyles.DisableTextEditor;
            gridCollectSchedule.RepositoryItems.Add(editStop);
            gridViewCollectSchedule.Columns[COLLECT_SCH_COLUMNS.Stop.ToString()].ColumnEdit = editStop;
            
            // This is the counterpart of editStartDisabled: it has no ButtonClick handler and its
            // only button is disabled.
            editStopDisabled = new RepositoryItemButtonEdit();
            editStopDisabled.Buttons.Clear();
            editStopDisabled.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "정지", -1, true, true, false, stopImageOptions));
            editStopDisabled.TextEditStyle = TextEditStyles.DisableTextEditor;
            gridCollectSchedule.RepositoryItems.Add(editStopDisabled);
            editStopDisabled.Buttons[0].Enabled = false;
        }

        ///<summary>
        /// Initialize collect manager
        ///</summary>
        private void InitCollectManager()
        {
            collectMng = new ThreadPoolManager(this);
        }
        #endregion

        #region event
        ///<summary>
        /// Collect button event
        ///</summary>
        private void Collect_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The sender is the in-place ButtonEdit of the clicked cell. Its EditValue is the
            // row's GUID, taken from the Start or Stop column.
            ButtonEdit ed = sender as ButtonEdit;
            var mchModel = DataMart.Project.GetMachineByGUID(ed.EditValue.ToString());
            // The checks run in order: the machine must exist, it must have a PathLadder, and it
            // must have at least one selected contact or block contact. The first failed check
            // shows its message and ends the click.
            if (mchModel == null)
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strPlzSelectEqp")));
                return;
            }

            if (string.IsNullOrEmpty(mchModel.PathLadder))
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strPlzExeLogicConvert")));
                return;
            }

            // Only fails when both selected lists are empty; one selected contact or one selected
            // block contact is enough.
            if (mchModel.GetContactList(CONTACT_STATE.SELECTED).Values.ToList().Count == 0 &&
                mchModel.GetBlockContactList(CONTACT_STATE.SELECTED).Values.ToList().Count == 0)
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strNotSelected")));
                return;
            }

            if (ed != null)
            {
                if (e.Button.Caption.Equals("정지"))
                {
                    // Stopping resets the cell back colour to white, and starting sets it to
                    // silver.
                    DoStop(mchModel);
                    ed.BackColor = Color.White;
                }
                else if (e.Button.Caption.Equals("시작"))
                {
                    DoStart(mchModel);
                    ed.BackColor = Color.Silver;
                }
                // Writes whatever text DoStart or DoStop last left in CollectState. On a
                // successful start that is the collecting text. On a failed start DoStart sets it
                // to the connection-fail text after DoStop, so the failure wins over the stop
                // text.
                UpdateCurrentState(mchModel, CollectState);
            }
        }

        ///<summary>
        /// Start thread about collection
        ///</summary>
        public bool DoStart(MachineModel mchModel, bool multiMode = false)
        {
            // The whole-set start button is disabled as soon as any machine starts. DoStop
            // re-enables it only when _collectingGUIDs becomes empty.
            btnTotalStart.Enabled = false;
            // Stop-all is enabled here, before the connection attempt; a failed attempt goes
            // through DoStop, which resets both buttons if no machine is left collecting.
            btnTotalStop.Enabled = true;

            // The GUID is added before connecting, so a failed connection must always be undone by
            // DoStop. The Contains check keeps a restart through RetrySuccess from adding the same
            // GUID twice.
            if (!_collectingGUIDs.Contains(mchModel.GUID))
            {
                _collectingGUIDs.Add(mchModel.GUID);
            }
            
            // ConnectType is stored as text and parsed by name. Enum.Parse throws if the text
            // matches no CONNECT_TYPE member.
            CONNECT_TYPE connectType = (CONNECT_TYPE)Enum.Parse(typeof(CONNECT_TYPE), mchModel.ConnectType);
            var hostIP = mchModel.IPAddress + ":" + mchModel.PortNo;

            // A collect thread is registered first; ConnectPLC and CheckNewCollectThread then act
            // on it by the machine GUID.
            collectMng.AddNewCollectThread(mchModel);
            bool isConnect = collectMng.ConnectPLC(mchModel.GUID, connectType, hostIP);
            if (isConnect == false)
            {
                // Stops first and sets CollectState afterwards, so the connection-fail text
                // replaces the stop text that DoStop writes. In multiMode the per-machine message
                // is suppressed and the caller reports failures together.
                DoStop(mchModel);
                if (multiMode == false)
                    FlyoutDialog.Show(MainForm.Instance, new FOAInfo("[" + mchModel.Name + "] " + LanguageUtil.GetStringLanguage("strUnableConnectPLC")));
                
                CollectState = LanguageUtil.GetStringLanguage("strConnectionFail");
            }
            else
            {
                //Check whether contact over range of device.
                List<string> overList = collectMng.CheckNewCollectThread(mchModel);

                string msg = $"다음 접점은 [{mchModel.Name}] PLC에서 수집할 수 없습니다.\n";

                // A non-empty list means some selected contacts can't be collected on this PLC.
                // This message is shown even in multiMode. After it, the machine is stopped and
                // the method returns false as if the connection had failed.
                if (overList.Count > 0)
                {
                    // For the LS maker only the first entry is shown, as the whole message. For
                    // any other maker, every entry is listed under the header line, followed by a
                    // closing line.
                    if (mchModel.Maker.Equals("LS"))
                    {
                        msg = overList[0];
                    }
                    else
                    {
                        foreach (var item in overList)
                        {
                            msg += "\n" + item;
                        }
                        msg += "\n\n각 접점의 최대값을 확인해 주십시요.";
                    }

                    FlyoutDialog.Show(MainForm.Instance, new FOAInfo(msg));
                    DoStop(mchModel);

                    CollectState = LanguageUtil.GetStringLanguage("strConnectionFail");
                    isConnect = false;
                }
                else
                {
                    // The row shows the collecting state before the collection thread is run.
                    UpdateCurrentState(mchModel, LanguageUtil.GetStringLanguage("strCollecting"));
                    collectMng.RunCollectDataThread(mchModel.GUID);
                }
            }
            return isConnect;
        }

        ///<summary>
        /// Stop thread about collection
        ///</summary>
        public void DoStop(MachineModel mchModel)
        {
            // Exceptions from either path are written to the console and do not propagate to the
            // caller.
            try
            {
                // From a non-UI thread the work is posted with BeginInvoke and the method returns
                // before it runs. So CollectState is not yet updated when the method returns on
                // that path.
                if (InvokeRequired)
                {
                    
                    BeginInvoke(new Action(() =>
                    {
                        // Removing a GUID that is not in the list does nothing. The whole-set
                        // buttons flip back only when the last collecting machine is removed: for
                        // example, with two collecting machines, the first stop leaves Count at 1
                        // and the buttons unchanged, and the second stop brings Count to 0 and
                        // re-enables Start.
                        _collectingGUIDs.Remove(mchModel.GUID);
                        // Enable TotalStart Button
                        if (_collectingGUIDs.Count == 0)
                        {
                            btnTotalStart.Enabled = true;
                            btnTotalStop.Enabled = false;
                        }

                        collectMng.DoStopThread(mchModel.GUID);
                        
                        CollectState = LanguageUtil.GetStringLanguage("strCollectStop");
                    }));
                }
                else
                {
                    _collectingGUIDs.Remove(mchModel.GUID);
                    // Enable TotalStart Button
                    if (_collectingGUIDs.Count == 0)
                    {
                        btnTotalStart.Enabled = true;
                        btnTotalStop.Enabled = false;
                    }

                    collectMng.DoStopThread(mchModel.GUID);

                    CollectState = LanguageUtil.GetStringLanguage("strCollectStop");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        ///<summary>
        /// Retry thread about collection
        ///</summary>
        public void DoRetry(MachineModel mchModel)
        {
            // Marks the row as retrying before asking the manager to retry, and runs on the UI
            // thread through BeginInvoke when called from another thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    UpdateCurrentState(mchModel, LanguageUtil.GetStringLanguage("strRetry"));
                    
                    collectMng.DoRetry(mchModel);
                }));
            }
            else
            {
                UpdateCurrentState(mchModel, LanguageUtil.GetStringLanguage("strRetry"));
                
                collectMng.DoRetry(mchModel);
            }
        }

        ///<summary>
        /// Retry success
        ///</summary>
        public void RetrySuccess(MachineModel mchModel)
        {
            // Restarts through DoStart only if the manager still has a collect thread for this
            // GUID. If it has none, nothing happens and the row keeps its current state.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    if (collectMng.HasCollectThreadByKey(mchModel.GUID))
                    {
                        DoStart(mchModel);
                    }
                }));
            }
            else
            {
                if (collectMng.HasCollectThreadByKey(mchModel.GUID))
                {
                    DoStart(mchModel);
                }
            }

        }

        ///<summary>
        /// Stop thread about total collection
        ///</summary>
        public void DoTotalStop()
        {
            // Stops every project machine, whether or not it is collecting. Each row gets the
            // CollectState text that its own DoStop just set.
            foreach (MachineModel mchModel in DataMart.Project.MachineList)
            {
                DoStop(mchModel);

                UpdateCurrentState(mchModel, CollectState);
            }

            // Blocks the calling thread, polling every 500 ms, until the manager reports no
            // collect threads. It returns only when CollectThreadCount reaches 0.
            while (collectMng.CollectThreadCount > 0)
            {
                // Wait until all collection threads are stopped
                System.Threading.Thread.Sleep(500);
            }

            // Once the loop has ended, this is true. Every row is then rewritten with the single
            // shared CollectState value.
            if (collectMng.CollectThreadCount == 0)
            {
                foreach (MachineModel mchModel in DataMart.Project.MachineList)
                {
                    UpdateCurrentState(mchModel, CollectState);
                }
            }
        }

        public void ShowFlyoutDialog(string title, string content)
        {
            FlyoutDialog.Show(MainForm.Instance, new FOAInfo(title, content));
        }
        #endregion

        #region grid
        ///<summary>
        /// Remove machine row in schedule grid
        ///</summary>
        public void RemoveMachineRow(MachineModel mchModel)
        {
            // Finds the first row whose MachineName equals the model's name, not its GUID. If no
            // row matches, the table is left as it is.
            this.gridCollectSchedule.BeginUpdate();
            DataTable dt = this.gridCollectSchedule.DataSource as DataTable;
            DataRow deleteRow = null;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr[COLLECT_SCH_COLUMNS.MachineName.ToString()].Equals(mchModel.Name))
                {
                    deleteRow = dr;
                    break;
                }
            }
            if (deleteRow != null)
            {
                dt.Rows.Remove(deleteRow);
            }
            this.gridCollectSchedule.RefreshDataSource();
            this.gridCollectSchedule.EndUpdate();
        }

        ///<summary>
        /// Add machine row in schedule grid
        ///</summary>
        public void AddMachineRow(MachineModel mchModel)
        {
            this.gridCollectSchedule.BeginUpdate();
            // The bound DataSource is the same _dt that InitGridControl assigned, so creating the
            // row from one and adding it to the other targets a single table.
            DataRow row = (this.gridCollectSchedule.DataSource as DataTable).NewRow();
            row[COLLECT_SCH_COLUMNS.MachineName.ToString()] = mchModel.Name;
            row[COLLECT_SCH_COLUMNS.IPAddress.ToString()] = $"{mchModel.IPAddress}:{mchModel.PortNo}";
            row[COLLECT_SCH_COLUMNS.Start.ToString()] = mchModel.GUID;
            row[COLLECT_SCH_COLUMNS.Stop.ToString()] = mchModel.GUID;
            // Fills the row the same way InitMachineList does and overwrites the shared
            // CollectState and CollectAvgSpeed texts in the same way.
            row[COLLECT_SCH_COLUMNS.State.ToString()] =CollectState = LanguageUtil.GetStringLanguage("strNotCollect");
            row[COLLECT_SCH_COLUMNS.Speed.ToString()] = CollectAvgSpeed = "ms";
            row[COLLECT_SCH_COLUMNS.Packet.ToString()] = string.Empty;
            row[COLLECT_SCH_COLUMNS.TotalBlock.ToString()] = string.Empty;
            row[COLLECT_SCH_COLUMNS.TotalData.ToString()] = string.Empty;
            _dt.Rows.Add(row);
            this.gridCollectSchedule.RefreshDataSource();
            this.gridCollectSchedule.EndUpdate();
        }

        ///<summary>
        /// Update machine row in schedule grid
        ///</summary>
        public void UpdateMachineRow(MachineModel mchModel)
        {
            gridViewCollectSchedule.BeginUpdate();
            // Finds the row by GUID in the Start column, so a renamed machine is still found. Only
            // the name and address cells are rewritten.
            int foundRow = gridViewCollectSchedule.LocateByValue(COLLECT_SCH_COLUMNS.Start.ToString(), mchModel.GUID);
            gridViewCollectSchedule.SetRowCellValue(foundRow, gridViewCollectSchedule.Columns["MachineName"], mchModel.Name);
            gridViewCollectSchedule.SetRowCellValue(foundRow, gridViewCollectSchedule.Columns["IPAddress"], $"{mchModel.IPAddress}:{mchModel.PortNo}");
            gridViewCollectSchedule.RefreshRow(foundRow);
            gridViewCollectSchedule.EndUpdate();
        }

        ///<summary>
        /// Update machine state in schedule grid
        ///</summary>
        public void UpdateCurrentState(MachineModel mchModel, string state)
        {
            // Both branches do the same work; the first posts it to the UI thread. CollectState is
            // updated as a side effect, and callers such as Collect_ButtonClick later read it
            // back.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    CollectState = state;

                    int foundRow = gridViewCollectSchedule.LocateByValue(COLLECT_SCH_COLUMNS.Start.ToString(), mchModel.GUID);
                    gridViewCollectSchedule.SetRowCellValue(foundRow, gridViewCollectSchedule.Columns["State"], CollectState);
                    gridViewCollectSchedule.RefreshRow(foundRow);
                    // To do same in EndCurrentEdit
                    gridViewCollectSchedule.PostEditor();
                    gridViewCollectSchedule.CloseEditor();
                    gridViewCollectSchedule.RefreshData();
                    
                }));
            }
            else
            {
                CollectState = state;

                int foundRow = gridViewCollectSchedule.LocateByValue(COLLECT_SCH_COLUMNS.Start.ToString(), mchModel.GUID);
                gridViewCollectSchedule.SetRowCellValue(foundRow, gridViewCollectSchedule.Columns["State"], CollectState);
                gridViewCollectSchedule.RefreshRow(foundRow);
                // To do same in EndCurrentEdit
                gridViewCollectSchedule.PostEditor();
                gridViewCollectSchedule.CloseEditor();
                gridViewCollectSchedule.RefreshData();
            }
        }

        ///<summary>
        /// Update average speed in schedule grid
        ///</summary>
        public void UpdateCurrentSpeed(MachineModel mchModel, string avgSpeed)
        {
            // Only the Speed cell of the machine's row is refreshed, and CollectAvgSpeed keeps the
            // last value written for any machine.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    CollectAvgSpeed = avgSpeed;

                    int foundRow = gridViewCollectSchedule.LocateByValue(COLLECT_SCH_COLUMNS.Start.ToString(), mchModel.GUID);
                    gridViewCollectSchedule.SetRowCellValue(foundRow, gridViewCollectSchedule.Columns["Speed"], CollectAvgSpeed);
                    gridViewCollectSchedule.RefreshRowCell(foundRow, gridViewCollectSchedule.Columns["Speed"]);
                }));
            }
            else
            {
                CollectAvgSpeed = avgSpeed;

                int foundRow = gridViewCollectSchedule.LocateByValue(COLLECT_SCH_COLUMNS.Start.ToString(), mchModel.GUID);
                gridViewCollectSchedule.SetRowCellValue(foundRow, gridViewCollectSchedule.Columns["Speed"], CollectAvgSpeed);
                gridViewCollectSchedule.RefreshRowCell(foundRow, gridViewCollectSchedule.Columns["Speed"]);

            }
        }

        ///<summary>
        /// Update current packet/block/data in schedule grid
        ///</summary>
        public void UpdataCurrentPacketBlockData(MachineModel mchModel)
        {
            // Sums the manager's regular packets and batch packets for the machine. The regular
            // totals count as zero when the first packet's read buffer is empty.
            int foundRow = gridViewCollectSchedule.LocateByValue(COLLECT_SCH_COLUMNS.Start.ToString(), mchModel.GUID);
            IPackets listPackets = collectMng.GetPacketsFromMachineGuid(mchModel.GUID);
            IPackets listBatchPackets = collectMng.GetBatchPacketsFromMachineGuid(mchModel.GUID);
            int packetCount = listPackets.Items[0].BufRead.Length == 0 ? 0 : listPackets.Count;
            int blockCount = listPackets.Items[0].BufRead.Length == 0 ? 0 : listPackets.TotalBlockCount;
            int dataSize = listPackets.Items[0].BufRead.Length == 0 ? 0 : listPackets.TotalDataSize;

            int packetCountBatch = 0,
                blockCountBatch = 0,
                dataSizeBatch = 0;

            // Without batch packets, the batch counts stay 0 and the totals come from the regular
            // packets alone.
            if (listBatchPackets != null)
            {
                packetCountBatch = listBatchPackets.Items[0].BufRead.Length == 0 ? 0 : listBatchPackets.Count;
                blockCountBatch = listBatchPackets.Items[0].BufRead.Length == 0 ? 0 : listBatchPackets.TotalBlockCount;
                dataSizeBatch = listBatchPackets.Items[0].BufRead.Length == 0 ? 0 : listBatchPackets.TotalDataSize;
            }

            gridViewCollectSchedule.SetRowCellValue(foundRow, gridViewCollectSchedule.Columns["Packet"], (packetCount + packetCountBatch).ToString() + LanguageUtil.GetStringLanguage("strEA"));
            gridViewCollectSchedule.RefreshRowCell(foundRow, gridViewCollectSchedule.Columns["Packet"]);

            gridViewCollectSchedule.SetRowCellValue(foundRow, gridViewCollectSchedule.Columns["TotalBlock"], (blockCount + blockCountBatch).ToString() + LanguageUtil.GetStringLanguage("strEA"));
            gridViewCollectSchedule.RefreshRowCell(foundRow, gridViewCollectSchedule.Columns["TotalBlock"]);

            // The summed data size is halved with integer division and shown with a Words suffix.
            // For example, 200 + 100 = 300 gives 150 Words, and 301 also gives 150.
            gridViewCollectSchedule.SetRowCellValue(foundRow, gridViewCollectSchedule.Columns["TotalData"], ((dataSize + dataSizeBatch) / 2).ToString() + " Words");
            gridViewCollectSchedule.RefreshRowCell(foundRow, gridViewCollectSchedule.Columns["TotalData"]);
        }

        /// <summary>
        /// Chooses the editor per row: a collecting machine (GUID in _collectingGUIDs) gets a disabled
        /// Start and an enabled Stop, and any other machine gets the reverse.
        /// </summary>
        private void gridViewCollectSchedule_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == COLLECT_SCH_COLUMNS.Start.ToString())
            {
                String value = gridViewCollectSchedule.GetRowCellValue(e.RowHandle, COLLECT_SCH_COLUMNS.Start.ToString()).ToString();

                if (_collectingGUIDs.Contains(value))
                {
                    e.RepositoryItem = editStartDisabled;
                }
                else
                {
                    e.RepositoryItem = editStart;
                }
            }
            else if (e.Column.FieldName == COLLECT_SCH_COLUMNS.Stop.ToString())
            {
                // The GUID is read from the Start column for both columns, since both hold the
                // same value. The Stop editors are the reverse of the Start editors, so only one
                // button per row is ever enabled.
                String value = gridViewCollectSchedule.GetRowCellValue(e.RowHandle, COLLECT_SCH_COLUMNS.Start.ToString()).ToString();

                if (_collectingGUIDs.Contains(value))
                {
                    e.RepositoryItem = editStop;
                }
                else
                {
                    e.RepositoryItem = editStopDisabled;
                }
            }
        }
        #endregion
                
        private void btnTotalStart_Click(object sender, EventArgs e)
        {
            // Shows the wait form only if it is not already visible, which avoids opening it
            // twice.
            if (SplashScreenManager.Default == null || SplashScreenManager.Default.IsSplashFormVisible == false)
            {
                SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                SplashScreenManager.Default.SetWaitFormDescription("Connecting ...");
            }

            List<string> lstFail = new List<string>();
            foreach (MachineModel mchModel in DataMart.Project.MachineList)
            {
                // A machine without a ladder path, or without any selected contacts, is skipped
                // with its own message. Skipped machines are not counted in the failure list.
                if (string.IsNullOrEmpty(mchModel.PathLadder))
                {
                    if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                    {
                        SplashScreenManager.CloseForm(true, true);
                    }

                    FlyoutDialog.Show(MainForm.Instance, new FOAInfo(mchModel.Name + LanguageUtil.GetStringLanguage("strPlzExeLogicConvert")));
                    continue;
                }

                if (mchModel.GetContactList(CONTACT_STATE.SELECTED).Values.ToList().Count == 0 &&
                    mchModel.GetBlockContactList(CONTACT_STATE.SELECTED).Values.ToList().Count == 0)
                {
                    FlyoutDialog.Show(MainForm.Instance, new FOAInfo(mchModel.Name + LanguageUtil.GetStringLanguage("strNotSelected")));
                    continue;
                }

                // The wait form is closed around each DoStart, because DoStart can show a
                // FlyoutDialog. It is reopened afterwards for the next machine.
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.CloseForm(true, true);
                }

                // multiMode suppresses DoStart's connection-failure message. Each failing
                // machine's name is collected for a single summary instead.
                if (DoStart(mchModel, true) == false)
                {
                    lstFail.Add(mchModel.Name);
                }

                if (SplashScreenManager.Default == null || SplashScreenManager.Default.IsSplashFormVisible == false)
                {
                    SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                    SplashScreenManager.Default.SetWaitFormDescription("Connecting ...");
                }

                // Writes the state that DoStart left in CollectState: collecting on success,
                // connection-fail on failure.
                UpdateCurrentState(mchModel, CollectState);
            }

            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
            {
                SplashScreenManager.CloseForm(true, true);
            }

            if (lstFail.Count > 0)
            {
                string strTop = LanguageUtil.GetStringLanguage("strUnableConnectPLC") + "\n";

                string strFail = "";
                foreach (var item in lstFail)
                {
                    strFail += item + ", ";
                }
                // Strips the trailing separator from the joined names. For example, "A, B, "
                // becomes "A, B," after trimming spaces and then "A, B" after trimming commas.
                strFail = strFail.TrimEnd(' ');
                strFail = strFail.TrimEnd(',');

                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(strTop, strFail));
            }
        }

        private void btnTotalStop_Click(object sender, EventArgs e)
        {
            if (SplashScreenManager.Default == null || SplashScreenManager.Default.IsSplashFormVisible == false)
            {
                SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                SplashScreenManager.Default.SetWaitFormDescription("Disconnecting ...");
            }
            // DoTotalStop returns only after every collect thread has stopped, so the wait form
            // stays up for the whole shutdown.
            DoTotalStop();

            if (SplashScreenManager.Default.IsSplashFormVisible)
            {
                SplashScreenManager.CloseForm(true, true);
            }
        }

        private void gridViewCollectSchedule_ShowingEditor(object sender, CancelEventArgs e)
        {
            // A negative handle means no data row is focused, and the Cancel flag is then left
            // untouched.
            if (gridViewCollectSchedule.FocusedRowHandle < 0)
                return;

            // Editing is cancelled for every display column. It stays allowed for the Start and
            // Stop cells so that their button editors can open and receive clicks.
            if (gridViewCollectSchedule.FocusedColumn == gridViewCollectSchedule.Columns["MachineName"]
                || gridViewCollectSchedule.FocusedColumn == gridViewCollectSchedule.Columns["IPAddress"]
                || gridViewCollectSchedule.FocusedColumn == gridViewCollectSchedule.Columns["State"]
                || gridViewCollectSchedule.FocusedColumn == gridViewCollectSchedule.Columns["Speed"]
                || gridViewCollectSchedule.FocusedColumn == gridViewCollectSchedule.Columns["Packet"]
                || gridViewCollectSchedule.FocusedColumn == gridViewCollectSchedule.Columns["TotalBlock"]
                || gridViewCollectSchedule.FocusedColumn == gridViewCollectSchedule.Columns["TotalData"])
            {
                e.Cancel = true;
                return;
            }

            e.Cancel = false;
        }
    }
}
