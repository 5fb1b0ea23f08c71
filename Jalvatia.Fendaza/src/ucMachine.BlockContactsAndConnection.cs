/*
 * Keeps a block-contact grid whose checkbox column is backed by the blockSelection dictionary
 * rather than by the grid's own row selection. That dictionary is keyed by data-source row index.
 * Mouse clicks, the select and unselect buttons and the unbound-column event all go through
 * SelectBlockRow, which adds or removes each model and sets its IsChecked flag.
 * UpdateBlockPacketInfo turns the current selection into contacts and uses a separate
 * CollectThreadClass to report packet, block and word counts without connecting. The connection
 * part reads IP, port and connect type from the editors and checks the IP for ETHERNET_MODULE. It
 * then connects through threadCollect and starts its collection thread, and btnStop_Click stops
 * and disconnects it.
 */
using DevExpress.XtraSplashScreen;
using log4net;
using Jalvatia.Common;
using Jalvatia.License;
using Jalvatia.PLC.Collector;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    public partial class ucMachine : ucBase, IResponseCommTest 
    {
        #region NETSTING DATA LOAD AND TABLE CONTROLLER
        /// <summary>
        /// Sets every block contact to UNKNOWN and then sets only the selected models to WRITE. The
        /// active filter entries are copied into an array before the collection is cleared, then
        /// added back, so the same filter conditions are applied again.
        /// </summary>
        public void SaveBlockContactList()
        {
            // The reset has to come first; otherwise a contact that was deselected since the last
            // save would keep its earlier WRITE state.
            _machine.InitBlockContactState(CONTACT_STATE.UNKNOWN);
            _machine.ChangeBlockContactState(CONTACT_STATE.WRITE, blockSelection.Values.ToArray());
            if (gridViewBlockContact.ActiveFilter.Count != 0)
            {
                DevExpress.XtraGrid.Views.Base.ViewColumnFilterInfo[] viewColumnFilterInfo = new DevExpress.XtraGrid.Views.Base.ViewColumnFilterInfo[gridViewBlockContact.ActiveFilter.Count];
                for (int i = 0; i < viewColumnFilterInfo.Length; i++)
                {
                    viewColumnFilterInfo[i] = gridViewBlockContact.ActiveFilter[i];
                }
                gridViewBlockContact.ActiveFilter.Clear();
                gridViewBlockContact.ActiveFilter.AddRange(viewColumnFilterInfo);
            }
        }

        /// <summary>
        /// RefreshData makes the unbound checkbox column read its values again from blockSelection.
        /// </summary>
        private void gridViewBlockContact_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateBlockSelectionInfoText();
            gridViewBlockContact.RefreshData();
        }
        /// <summary>
        /// The checkbox selector field is unbound, so its value belongs to blockSelection. A get
        /// reads membership and a set adds or removes the row, after converting the list-source
        /// index to a row handle.
        /// </summary>
        private void gridViewBlockContact_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == gridViewBlockContact.OptionsSelection.CheckBoxSelectorField)
            {
                if (e.IsGetData)
                    e.Value = IsBlockRowSelected(gridViewBlockContact.GetRowHandle(e.ListSourceRowIndex));
                else
                    SelectBlockRow(gridViewBlockContact.GetRowHandle(e.ListSourceRowIndex), (bool)e.Value);
            }
        }
        /// <summary>
        /// A row counts as selected when its model is one of blockSelection's values, whatever key
        /// it is stored under.
        /// </summary>
        private bool IsBlockRowSelected(int rowHandle)
        {
            object row = gridViewBlockContact.GetRow(rowHandle);

            return !(GetSelectedBlockIndex(row) == (-1));
        }

        /// <summary>
        /// Searches by value, not by key, so both ContainsValue and First scan the whole
        /// dictionary. Returns the stored key, which is the data-source row index, or -1 when the
        /// model is absent.
        /// </summary>
        private int GetSelectedBlockIndex(object row)
        {
            if (blockSelection.ContainsValue((BlockContactModel)row))
                return blockSelection.First(x => x.Value.Equals(row)).Key;
            else
                return -1;
        }

        /// <summary>
        /// The public overload always repaints the grid after changing the selection.
        /// </summary>
        public void SelectBlockRow(int rowHandle, bool select)
        {
            SelectBlockRow(rowHandle, select, true);
        }

        /// <summary>
        /// The early return makes repeated calls harmless. Deselecting looks up and removes by the
        /// row's data-source index, so it relies on the row having been added under that same
        /// index.
        /// </summary>
        private void SelectBlockRow(int rowHandle, bool select, bool invalidate)
        {
            if (IsBlockRowSelected(rowHandle) == select) return;
            object row = gridViewBlockContact.GetRow(rowHandle);
            if (select)
            {
                // The key check keeps Add from throwing when the index is already present.
                if (!blockSelection.ContainsKey(gridViewBlockContact.GetDataSourceRowIndex(rowHandle)))
                {
                    blockSelection.Add(gridViewBlockContact.GetDataSourceRowIndex(rowHandle), (BlockContactModel)row);
                    blockSelection[gridViewBlockContact.GetDataSourceRowIndex(rowHandle)].IsChecked = true;
                }
            }
            else
            {
                // IsChecked is cleared before Remove because after removal the model can no longer
                // be reached through the dictionary.
                blockSelection[gridViewBlockContact.GetDataSourceRowIndex(rowHandle)].IsChecked = false;
                blockSelection.Remove(gridViewBlockContact.GetDataSourceRowIndex(rowHandle));
            }
            if (invalidate)
                InvalidateBlockGrid();
        }

        /// <summary>
        /// CloseEditor commits any open cell edit, and the empty BeginUpdate/EndUpdate pair makes
        /// the view repaint. When called from a non-UI thread, the work is marshalled with Invoke,
        /// which waits for the UI thread to finish it.
        /// </summary>
        private void InvalidateBlockGrid()
        {
            if (this.gridBlockContact.InvokeRequired)
            {
                this.gridBlockContact.Invoke((MethodInvoker)(() => {
                    this.gridViewBlockContact.CloseEditor();
                    this.gridViewBlockContact.BeginUpdate();
                    this.gridViewBlockContact.EndUpdate();
                }));
            }
            else
            {
                this.gridViewBlockContact.CloseEditor();
                this.gridViewBlockContact.BeginUpdate();
                this.gridViewBlockContact.EndUpdate();
            }
        }

        /// <summary>
        /// Acts only on cells whose editor is a checkbox. In the Selection column it flips the
        /// row's membership based on the cell's current value. For any checkbox column it then
        /// marks every selected model WRITE, toggles the editor itself and marks the mouse event
        /// handled.
        /// </summary>
        private void gridBlockContact_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gridViewBlockContact.CalcHitInfo(e.Location);
            if (!hitInfo.InRowCell) return;

            if (!(hitInfo.Column.RealColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)) return;

            gridViewBlockContact.FocusedColumn = hitInfo.Column;
            gridViewBlockContact.FocusedRowHandle = hitInfo.RowHandle;

            // Select Column
            if (hitInfo.Column.FieldName.Equals("Selection"))
            {
                // Negative handles, such as group rows, have no data row to select.
                if (hitInfo.RowHandle < 0) return;
                // A cell that currently reads true means the row is being unchecked, so it is
                // removed; false means it is added.
                if (Boolean.Parse(gridViewBlockContact.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column).ToString()))
                    SelectBlockRow(hitInfo.RowHandle, false);
                else
                    SelectBlockRow(hitInfo.RowHandle, true);
                UpdateBlockSelectionInfoText();
                gridViewBlockContact.RefreshData();
            }

            // Runs for clicks in any checkbox column, not only Selection, so all selected models
            // are set to WRITE again.
            foreach (var item in blockSelection.Values)
            {
                item.State = CONTACT_STATE.WRITE;
            }
            gridViewBlockContact.ShowEditor();
            // Stops when no data row has focus or when the opened editor is not a CheckEdit, so
            // Toggle is only called on a checkbox.
            if (gridViewBlockContact.FocusedRowHandle < 0 || gridViewBlockContact.ActiveEditor as DevExpress.XtraEditors.CheckEdit == null) return;
            ((DevExpress.XtraEditors.CheckEdit)gridViewBlockContact.ActiveEditor).Toggle();
            DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
        }
        /// <summary>
        /// On a double-click in the Size column, stores the row and its current text in
        /// currentRowIndex and CurrentValue before opening the editor. CellValueChanged uses that
        /// value to restore the cell.
        /// </summary>
        private void gridBlockContact_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Size Column 
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gridViewBlockContact.CalcHitInfo(e.Location);

            if (hitInfo.Column == null) return;
            if (hitInfo.Column.FieldName.Equals("Size"))
            {
                if (hitInfo.RowHandle < 0) return;
                currentRowIndex = hitInfo.RowHandle;
                CurrentValue = gridViewBlockContact.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column).ToString();
                gridViewBlockContact.Columns["Size"].OptionsColumn.AllowEdit = true;
                gridViewBlockContact.ShowEditor();
            }
        }
        /// <summary>
        /// Row handles start at 0, so handle 0 shows "1" in the indicator.
        /// </summary>
        private void gridViewBlockContact_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (!e.Info.IsRowIndicator || e.RowHandle < 0) return;
            string displayText = (e.RowHandle + 1).ToString();
            e.Info.DisplayText = displayText;
        }

        #endregion

        #region Block Contact Selection Event

        private void UpdateBlockSelectionInfoText()
        {
            this.teCountSelContact1.EditValue = blockSelection.Count.ToString();
        }

        /// <summary>
        /// The pattern ^[0-9]*$ accepts digits only, and it also accepts an empty string. For
        /// example "12a" fails: a warning flyout is shown and the cell is set back to the
        /// CurrentValue saved on double-click.
        /// </summary>
        private void gridViewBlockContact_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {

            if (!e.Column.FieldName.Equals("Size")) return;
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"^[0-9]*$");
            if (!r.IsMatch(e.Value.ToString()))
            {
                DevExpress.XtraBars.Docking2010.Customization.FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strOnlyNumber")));
                this.gridViewBlockContact.SetRowCellValue(e.RowHandle, e.Column, CurrentValue);
            }
        }

        /// <summary>
        /// SelectAll highlights every grid row, and each highlighted row is then added to
        /// blockSelection. A row handle that yields no model ends the whole method, skipping the
        /// count update and refresh.
        /// </summary>
        private void btnSelectAll1_Click(object sender, EventArgs e)
        {
            gridViewBlockContact.SelectAll();
            foreach (var selectedIndex in gridViewBlockContact.GetSelectedRows())
            {
                var row = (BlockContactModel)gridViewBlockContact.GetRow(selectedIndex);
                if (row == null) return;

                gridViewBlockContact.SelectRow(selectedIndex);

                SelectBlockRow(selectedIndex, true);
            }
            UpdateBlockSelectionInfoText();
            gridViewBlockContact.RefreshData();
        }

        /// <summary>
        /// IsChecked is cleared on every model before the dictionary is emptied, since the models
        /// cannot be reached afterwards. The grid's highlighted rows are cleared as well.
        /// </summary>
        private void btnUnselectAll1_Click(object sender, EventArgs e)
        {
            foreach (var item in blockSelection.Values)
            {
                item.IsChecked = false;
            }
            blockSelection.Clear();
            gridViewBlockContact.ClearSelection();
            UpdateBlockSelectionInfoText();
            gridViewBlockContact.RefreshData();
        }

        /// <summary>
        /// Copies the grid's highlighted rows into the checkbox selection; rows already selected
        /// are left unchanged.
        /// </summary>
        private void btnSelectPart1_Click(object sender, EventArgs e)
        {
            foreach (var selectedIndex in gridViewBlockContact.GetSelectedRows())
            {
                SelectBlockRow(selectedIndex, true);
            }
            UpdateBlockSelectionInfoText();
            gridViewBlockContact.RefreshData();

        }

        /// <summary>
        /// Removes the grid's highlighted rows from the checkbox selection; rows not in it are
        /// skipped.
        /// </summary>
        private void btnUnselectPart1_Click(object sender, EventArgs e)
        {
            foreach (var selectedIndex in gridViewBlockContact.GetSelectedRows())
            {

                SelectBlockRow(selectedIndex, false);

            }
            UpdateBlockSelectionInfoText();
            gridViewBlockContact.RefreshData();

        }



        #endregion

        /// <summary>
        /// Builds a MachineModel from the editors for packet calculation only. For maker "LS" it
        /// returns before any counts are shown, and the manual label is not updated either.
        /// Otherwise the selected blocks become contacts and go through PreProcessingOnlyCheck with
        /// an empty read list, and the resulting batch packets give the counts.
        /// </summary>
        private void UpdateBlockPacketInfo()
        {
            MachineModel machine = new MachineModel();
            machine.ConnectType = this.ConnectType.ToString();
            machine.CPUType = cbCPUType.SelectedItem.ToString();
            machine.Maker = cbMaker.SelectedItem.ToString();
            machine.IPAddress = IPAddress;
            machine.PortNo = Port;
            
            if (machine.Maker.Equals("LS"))
                return;
            
            CollectThreadClass thread = new CollectThreadClass(machine, this);
            List<ContactModel> lstHistoryContacts = machine.Convert2ContactList(blockSelection.Values.ToList());
            List<ContactModel> lstReadRequest = new List<ContactModel>();
            thread.PreProcessingOnlyCheck(lstReadRequest, lstHistoryContacts, true); 
            IPackets packets = thread.GetBatchPackets();
            if (packets != null)
            {
                int packetCount = packets.Count;
                int blockCount = packets.TotalBlockCount;
                // The total is divided by two and labelled as words, so a TotalDataSize of 200
                // shows as 100.
                int dataSize = packets.TotalDataSize / 2;

                this.tePacketCount1.Text = packetCount.ToString();
                this.teBlockCount1.Text = blockCount.ToString();
                this.labelMaxBlockCount1.Text = LanguageUtil.GetStringLanguage("strNumberof");
                this.teDataSize1.Text = dataSize.ToString();
                this.labelMaxDataSize1.Text = "(words)";
            }
            // With no contacts selected the packet count reads 0 even if packets were built.
            if (lstHistoryContacts.Count == 0)
                this.tePacketCount1.Text = (0).ToString();
            UpdateManual4BlockRead();
        }

        private void btnPacketCheck1_Click(object sender, EventArgs e)
        {
            UpdateBlockPacketInfo();
        }

        /// <summary>
        /// Picks the manual text from the CPU type and connect type. When the CPU text has an
        /// underscore and the part after it starts with "R", for example "A_R1", the strAlarmRcpu
        /// keys are used; otherwise the strAlarmQcpu keys are used. ETHERNET_MODULE selects the Eth
        /// variant of each.
        /// </summary>
        private void UpdateManual4BlockRead()
        {
            if (cbMaker.Text.Equals("LS"))
                return;

            if (this.cbCPUType.Text.Contains("_") && this.cbCPUType.Text.Split('_')[1].StartsWith("R"))
            {
                if (cbConnectType.Text.Equals("ETHERNET_MODULE"))
                    this.labelControl4.Text = LanguageUtil.GetStringLanguage("strAlarmRcpuEth");
                else
                    this.labelControl4.Text = LanguageUtil.GetStringLanguage("strAlarmRcpuUsb");
                return;
            }

            if (cbConnectType.Text.Equals("ETHERNET_MODULE"))
                this.labelControl4.Text = LanguageUtil.GetStringLanguage("strAlarmQcpuEth");
            else
                this.labelControl4.Text = LanguageUtil.GetStringLanguage("strAlarmQcpuUsb"); 
        }
        #region COMMUNICATION INFO
        public string IPAddress
        {
            get { return this.teIPAddress.Text; }
        }
        public string Port
        {
            get { return this.spinPortNo.Text; }
        }
        public CONNECT_TYPE ConnectType
        {
            // Enum.Parse throws unless the selected text is a CONNECT_TYPE name; the items are
            // CONNECT_TYPE's names.
            get { return (CONNECT_TYPE)Enum.Parse(typeof(CONNECT_TYPE), cbConnectType.SelectedItem.ToString()); }
        }

        /// <summary>
        /// The combo items are the enum names, which is what lets ConnectType parse the selected
        /// text back. In MONITOR mode the second maker entry is removed before the first item of
        /// each combo is selected.
        /// </summary>
        private void InitCommunicationComboBox()
        {
            cbMaker.Properties.Items.AddRange(Enum.GetNames(typeof(CB_MAKER_TYPE)));
            cbConnectType.Properties.Items.AddRange(Enum.GetNames(typeof(CONNECT_TYPE)));
            cbCPUType.Properties.Items.AddRange(Enum.GetNames(typeof(CB_CPU_TYPE)));
            cbStationType.Properties.Items.AddRange(Enum.GetNames(typeof(CB_STATION_TYPE)));
            cbTimerRead.Properties.Items.AddRange(Enum.GetNames(typeof(CB_TIMER_READ)));
            if (MainForm.Instance.AppType == APPLICATION_TYPE.MONITOR)
                cbMaker.Properties.Items.RemoveAt(1);

            cbMaker.SelectedIndex = 0;
            cbConnectType.SelectedIndex = 0;
            cbCPUType.SelectedIndex = 0;
            cbStationType.SelectedIndex = 0;
            cbTimerRead.SelectedIndex = 0;
        }

        bool IsIPAddress(string ipAddress)
        {
            bool isIp = false;
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])$");
            if (reg.IsMatch(ipAddress))
                isIp = true;
            return isIp;
        }
        #endregion
        
        /// <summary>
        /// Idle layout: only Connect is enabled.
        /// </summary>
        private void ToStartState()
        {
            btnConnect.Enabled = true;
            btnStop.Enabled = false;
         
        }
        /// <summary>
        /// Running layout: only Stop is enabled.
        /// </summary>
        private void ToStopState()
        {
            btnConnect.Enabled = false;
            btnStop.Enabled = true;
          
        }

        /// <summary>
        /// Switches the buttons to the running layout first and shows the wait form if it is not
        /// already up. Every failure path closes the wait form, restores the idle layout and writes
        /// a message to the list.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            ToStopState();

            if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
            {
                SplashScreenManager.ShowForm(this, typeof(SplashWaitForm), true, true);
                SplashScreenManager.Default.SetWaitFormDescription("Connecting ...");
            }

            listBoxControl1.Items.Clear();
            
            if (ConnectType == CONNECT_TYPE.ETHERNET_MODULE)
            {
                if (IsIPAddress(IPAddress) == false)
                {
                    if (SplashScreenManager.Default.IsSplashFormVisible)
                        SplashScreenManager.CloseForm(true, true);
                    ToStartState();
                    listBoxControl1.Items.Add(LanguageUtil.GetStringLanguage("strPlzEnterValidIP"));
                    return;
                    
                }
            }
            // The alive-check model takes its maker from _machine and its CPU type from Machine,
            // not from the combo boxes.
            MachineModel machine = CollectThreadClass.MakeAliveCheckModel(IPAddress, Port, ConnectType.ToString(), _machine.Maker);
            machine.CPUType = Machine.CPUType;
            // The previous thread's log lists are cleared before threadCollect is replaced with a
            // new instance.
            if (threadCollect != null)
            {
                threadCollect.LstLogSaveModels.Clear();
                threadCollect.LstLogBatchSaveModels.Clear();
            }
            threadCollect = new CollectThreadClass(machine, this);
         
            // The endpoint is passed as "address:port", built from the editor texts.
            if (threadCollect.ConnectPLC(ConnectType, IPAddress + ":" + Port) == false)
            {
                if (SplashScreenManager.Default.IsSplashFormVisible)
                    SplashScreenManager.CloseForm(true, true);
                ToStartState();
                listBoxControl1.Items.Add(LanguageUtil.GetStringLanguage("strUnableConnectPLC"));
                return;
            }

            if (SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm(true, true);

            listBoxControl1.Items.Add(LanguageUtil.GetStringLanguage("strConnectionSuccess"));
            listBoxControl1.Items.Add("Maximum scan time : ");
            listBoxControl1.Items.Add("Minimum scan time : ");
            listBoxControl1.Items.Add("Current scan time : ");
            // The collection thread starts only after a successful connection and after the wait
            // form has closed.
            threadCollect.RunCollectData_Thread();
        }

        /// <summary>
        /// The thread is stopped before the PLC is disconnected. Because this can be called off the
        /// UI thread, the button reset and the message are posted with BeginInvoke, which returns
        /// without waiting.
        /// </summary>
        public void btnStop_Click(object sender, EventArgs e)
        {
            threadCollect.StopThread();
            threadCollect.DisConnectPLC();
            
            if (this.InvokeRequired)
                this.BeginInvoke(new System.Action(() => { ToStartState(); listBoxControl1.Items.Add(LanguageUtil.GetStringLanguage("strConnectionTestComplete")); }));
            else
            {
                ToStartState();

                listBoxControl1.Items.Add(LanguageUtil.GetStringLanguage("strConnectionTestComplete"));
            }
        }
  
    }
}
