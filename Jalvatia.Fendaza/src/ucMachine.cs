/*
 * Shows a machine's block contacts in a DevExpress grid with a check-box column for picking rows,
 * and lets the user add or remove them. Add and remove handlers change the machine's block contact
 * list and then call UpdateBlockContactGrid. UpdateBlockContactGrid rebinds the grid to the
 * contacts in the CHECK state, rebuilds the check column and locks editing. It then calls
 * SelectViewSavedBlockContact, which re-selects checked rows and marks the selected contacts as
 * being in the SELECTION state on the machine. Any active column filters are saved before the
 * rebind and put back afterwards.
 */
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Ookii.Dialogs.WinForms;
using Jalvatia.Common;
using Jalvatia.PLC.Collector;
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Customization;
using System.Linq;

namespace Jalvatia.Fendaza {
    public partial class ucMachine : ucBase, IResponseCommTest {
        /// <summary>
        /// Block contacts picked in the grid, keyed by int. SelectViewSavedBlockContact clears it
        /// before re-selecting rows and then passes its values to the machine.
        /// </summary>
        private Dictionary<int, BlockContactModel> blockSelection = new Dictionary<int, BlockContactModel>();

        private int currentRowIndex = -1;

        private CollectThreadClass threadCollect = null;

        private DataTable dtTagContact = null;

        private Dictionary<int, ContactModel> selection = new Dictionary<int, ContactModel>();

        private SEARCH_TYPE searchType = SEARCH_TYPE.ADDRESS;

        /// <summary>
        /// Machine whose block contacts the grid shows. UpdateBlockContactGrid and
        /// SelectViewSavedBlockContact read it, so it must be set before either one runs.
        /// </summary>
        private MachineModel _machine;

        /// <summary>
        /// Builds an unbound Boolean "Selection" column that uses a check editor, and inserts it as
        /// column 0. Because UpdateBlockContactGrid later removes column 0 before calling this
        /// again, the column must stay first.
        /// </summary>
        private void InitCheckBlockColumn() {
            RepositoryItemCheckEdit repositoryCheck = new RepositoryItemCheckEdit();
            this.gridBlockContact.RepositoryItems.AddRange(new RepositoryItem[] { repositoryCheck });
            GridColumn column = new GridColumn();
            repositoryCheck.AutoHeight = false;
            repositoryCheck.Name = "";

            column.AppearanceCell.Options.UseTextOptions = true;
            column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            column.Caption = LanguageUtil.GetStringLanguage("colSelect");
            column.ColumnEdit = repositoryCheck;
            column.FieldName = "Selection";
            column.MinWidth = 32;
            column.Name = "Selection";
            column.OptionsColumn.FixedWidth = true;
            column.Visible = true;
            column.VisibleIndex = 0;
            column.Width = 56;
            column.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;

            // Links the grid's check-box row selection to this field, so ticking a box selects the
            // row.
            gridViewBlockContact.OptionsSelection.CheckBoxSelectorField = column.FieldName;

            // Unsubscribing before subscribing keeps one handler attached, even though this method
            // runs on every grid refresh.
            gridViewBlockContact.CustomUnboundColumnData -= new CustomColumnDataEventHandler(gridViewBlockContact_CustomUnboundColumnData);
            gridViewBlockContact.CustomUnboundColumnData += new CustomColumnDataEventHandler(gridViewBlockContact_CustomUnboundColumnData);
            this.gridViewBlockContact.Columns.Insert(0, column);
        }

        /// <summary>
        /// Makes every column read-only, including the newly inserted Selection column.
        /// </summary>
        private void InitAllowEdit() {
            for (int count = 0; count < gridViewBlockContact.Columns.Count; count++) {
                gridViewBlockContact.Columns[count].OptionsColumn.AllowEdit = false;
            }
        }

        /// <summary>
        /// Rebuilds the grid inside BeginUpdate/EndUpdate so the column removal, rebind and
        /// reselection show as a single repaint. The two branches do the same work, except that the
        /// first saves the active filters beforehand and restores them afterwards.
        /// </summary>
        private void UpdateBlockContactGrid() {
            this.gridBlockContact.BeginUpdate();
            if (this.gridViewBlockContact.ActiveFilter.Count != 0) {
                // Copies the filters into an array before clearing them, because the rebind and
                // column rebuild happen with no filter applied.
                ViewColumnFilterInfo[] filters = new ViewColumnFilterInfo[gridViewBlockContact.ActiveFilter.Count];
                for (int i = 0; i < filters.Length; i++) {
                    filters[i] = gridViewBlockContact.ActiveFilter[i];
                }
                gridViewBlockContact.ActiveFilter.Clear();

                // If the column already exists, it deleted it.
                if (!this.gridViewBlockContact.Columns.Count.Equals(0)) {
                    this.gridViewBlockContact.Columns.RemoveAt(0);
                }

                // Binds a fresh list of the contacts in the CHECK state, so additions and removals
                // made on the machine show up.
                this.gridBlockContact.DataSource = _machine.GetBlockContactList(CONTACT_STATE.CHECK).Values.ToList();
                InitCheckBlockColumn();
                InitAllowEdit();
                SelectViewSavedBlockContact();

                // Puts the saved filters back once the new column and selection are in place.
                gridViewBlockContact.ActiveFilter.AddRange(filters);
            }
            else {
                // If the column already exists, it deleted it.
                if (!this.gridViewBlockContact.Columns.Count.Equals(0)) {
                    this.gridViewBlockContact.Columns.RemoveAt(0);
                }

                this.gridBlockContact.DataSource = _machine.GetBlockContactList(CONTACT_STATE.CHECK).Values.ToList();
                InitCheckBlockColumn();
                InitAllowEdit();
                SelectViewSavedBlockContact();
            }
            this.gridBlockContact.EndUpdate();
        }

        /// <summary>
        /// Adds each contact from the dialog only when it returns OK. A contact the machine rejects
        /// gets a warning showing its address, and the others are still added.
        /// </summary>
        private void btnBlockAdd_Click(object sender, EventArgs e) {
            var dialog = new FormAddBlockContact(Machine);
            if (dialog.ShowDialog() == DialogResult.OK) {
                foreach (BlockContactModel item in dialog.GetBlockContactList()) {

                    if (!Machine.AddBlockContactModel(item)) {
                        FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), item.Address + LanguageUtil.GetStringLanguage("strAlreadyData")));
                    }
                }

                UpdateBlockContactGrid();
            }
        }

        /// <summary>
        /// Removes the contact behind each selected row by its address, then rebuilds the grid once
        /// for the whole batch.
        /// </summary>
        private void btnBlockRemove_Click(object sender, EventArgs e) {
            int[] selectedRows = gridViewBlockContact.GetSelectedRows();
            foreach (int rowHandle in selectedRows) {
                BlockContactModel model = gridViewBlockContact.GetRow(rowHandle) as BlockContactModel;
                Machine.RemoveBlockContactModel(model.Address);
            }

            UpdateBlockContactGrid();
        }
        /// <summary>
        /// Re-selects the grid rows whose contacts are checked, then reports that selection to the
        /// machine. If no contact is checked, it returns early and leaves the grid selection,
        /// blockSelection and the info text as they were.
        /// </summary>
        private void SelectViewSavedBlockContact() {
            List<string> selfAddress = new List<string>();
            List<BlockContactModel> models = new List<BlockContactModel>();

            foreach (var con in _machine.GetBlockContactList(CONTACT_STATE.CHECK).Values.ToList()) {
                if (con.IsChecked) {
                    models.Add(con);
                }
            }

            foreach (var c in blockSelection.Values) {
                selfAddress.Add(c.Address);
            }

            // The early return comes before the clears below, so an empty checked list does not
            // wipe the current selection.
            if (models == null || models.Count == 0) {
                return;
            }

            // Block contact selection clear
            blockSelection.Clear();
            // gridViewBlockContact row selection clear
            gridViewBlockContact.ClearSelection();

            GridColumn column = this.gridViewBlockContact.Columns.ColumnByFieldName("Address");

            int rowCount = this.gridViewBlockContact.DataRowCount;
            // On the first load after isBlockLoad is set, each row matching a checked contact is
            // selected, and the flag is reset so later refreshes take the other branch.
            if (isBlockLoad) {
                this.isBlockLoad = false;
                for (int count = 0; count < rowCount; count++) {
                    string cellValue = gridViewBlockContact.GetRowCellValue(count, column).ToString();

                    for (int inCount = 0; inCount < models.Count; inCount++) {
                        if (models[inCount].Address.Equals(cellValue)) {
                            // The models list holds only checked contacts, so this passes true.
                            SelectBlockRow(count, models[inCount].IsChecked);
                            break;
                        }
                    }
                }
            }
            else {
                for (int count = 0; count < rowCount; count++) {
                    string cellValue = gridViewBlockContact.GetRowCellValue(count, column).ToString();
                    if (models.Find(x => x.Address.Equals(cellValue)) != null) {
                        // On later refreshes, an address listed in filterAddressList is skipped.
                        // For example, a checked contact at address D100 stays unselected if D100
                        // is in that list.
                        if (!this.filterAddressList.Contains(cellValue)) {
                            SelectBlockRow(count, true);
                        }
                    }
                }
            }

            UpdateBlockSelectionInfoText();

            // Sets the machine's contacts that are in blockSelection to the SELECTION state, then
            // refreshes the view so the grid shows the new state.
            _machine.ChangeBlockContactState(CONTACT_STATE.SELECTION, blockSelection.Values.ToArray());
            this.gridViewBlockContact.RefreshData();
        }
    }
}
