/*
 * Binds one machine model to the settings form: UpdateFromMachineModel copies the model's fields
 * into the editors, and SaveMachineData writes them back and persists the contact lists. Contacts
 * picked in the contact grid are kept in the selection dictionary, keyed by data-source row index.
 * The grid's unbound checkbox column and the select and unselect buttons read and write that
 * dictionary. UpdatePacketInfo passes the selected contacts to a collector object to preview
 * packet and data-size totals. The filter memo's text is turned into a contact filter on the model
 * and into filterAddressList. InitVariables must run before any grid event, because those events
 * read the selection dictionaries it creates.
 */
#define USE_LOG

using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using Ookii.Dialogs.WinForms;
using Jalvatia.Common;
using Jalvatia.License;
using Jalvatia.PLC.DataModel;
using Jalvatia.PLC.Collector;
using Jalvatia.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking2010.Customization;

using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// 설비 수집 설정 UserControl
    /// </summary>
    public partial class ucMachine : ucBase, IResponseCommTest
    {
        /// <summary>
        /// 콘텍트, 필터 공용
        /// </summary>
        private bool isBlockLoad = true;

        /// <summary>
        /// 현재 값
        /// Filer Spread에 있던 문자열을 수정하기 전에 저장해 놓는다
        /// 비교를 통해 수정이 종료되었을 때만 filter set을 동작하도록 변경
        /// </summary>
        private string CurrentValue = string.Empty;

        /// <summary>
        /// 필터된 주소 리스트
        /// </summary>
        private List<string> filterAddressList = new List<string>();

        #region Properties
        /// <summary>
        /// Machine Infromation Model
        /// </summary>
        public MachineModel Machine
        {
            get
            {
                return _machine;
            }
            set
            {
                _machine = value;
            }
        }

        /// <summary>
        /// Adapter Type
        /// </summary>
        public LOG_ADAPTER_TYPE AdapterType
        {
            get
            {
                // Parses the combo text back into the enum; this works because
                // InitSaveTypeComboBox fills the list with Enum.GetNames of the same enum and
                // selects index 0.
                return (LOG_ADAPTER_TYPE)Enum.Parse(typeof(LOG_ADAPTER_TYPE), cbAdapterType.SelectedItem.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="docType">Document Type에 따른 초기화 수행</param>
        public ucMachine(DOCUMENT_TYPE docType)
            : base(docType)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it fills editors that the designer code
            // creates.
            InitVariables();
        }

        #region 초기화 관련
        /// <summary>
        /// 초기화 부분
        /// </summary>
        private void InitVariables()
        {
            InitProjectInfo();
            InitSaveTypeComboBox();
            InitCommunicationComboBox();
            // Both selection maps are created here, so every later grid or button handler can read
            // them without a null check.
            selection = new Dictionary<int, ContactModel>();
            blockSelection = new Dictionary<int, BlockContactModel>();
        }

        /// <summary>
        /// 프로젝트 정보 초기화
        /// </summary>
        private void InitProjectInfo()
        {
            teProjectName.Text = DataMart.Project.Name ?? string.Empty;
            teProjectPath.Text = DataMart.Project.Path ?? string.Empty;
            teUserName.Text = DataMart.Project.CreateUser ?? string.Empty;
            teComment.Text = DataMart.Project.Comment ?? string.Empty;
        }

        /// <summary>
        /// Save Type ComboBox 초기화
        /// </summary>
        private void InitSaveTypeComboBox()
        {
            ComboBoxItemCollection ComboBoxItems = cbAdapterType.Properties.Items;
            string[] AdapterTypes = Enum.GetNames(typeof(LOG_ADAPTER_TYPE));
            ComboBoxItems.AddRange(AdapterTypes);
            // Selecting index 0 makes sure SelectedItem is never empty when AdapterType or
            // SaveMachineData calls ToString on it.
            cbAdapterType.SelectedIndex = 0;
        }
        #endregion

        #region Model 관련
        /// <summary>
        /// 설비 모델로부터 정보 업데이트
        /// </summary>
        /// <param name="machine">MachineModel</param>
        public void UpdateFromMachineModel(MachineModel machine)
        {
            // The model is stored before anything else, because the grid and packet refresh calls
            // below work from _machine and the selection.
            _machine = machine;

            // Base Info
            teMachineName.Text = machine.Name ?? string.Empty;
            teMachineFactory.Text = machine.FactoryName ?? string.Empty;
            teMachineGroup.Text = machine.GroupName ?? string.Empty;
            teMachineLine.Text = machine.LineName ?? string.Empty;

            // The enum names are appended to the level list on each call, and then the model's
            // level text is selected from them.
            ComboBoxItemCollection ComboBoxItems = cbMachineLevel.Properties.Items;
            string[] MachineLevels = Enum.GetNames(typeof(MACHINE_LEVEL));
            ComboBoxItems.AddRange(MachineLevels);
            cbMachineLevel.SelectedItem = machine.Level ?? string.Empty;
            searchLogicPath.Text = machine.PathLadder ?? string.Empty;
            teMachinePathComment.Text = machine.PathComment ?? string.Empty;
            teMachinePathIL.Text = machine.PathIL ?? string.Empty;
            teMachinePathLog.Text = machine.PathLog ?? string.Empty;

            // 요청으로 기본값 60초로 설정
            teMachineLogSaveCycle.Text = string.IsNullOrEmpty(machine.LogSaveCycle) ? "60" : machine.LogSaveCycle;

            // Comm Setting
            teIPAddress.Text = string.IsNullOrEmpty(machine.IPAddress) ? "192.168." : machine.IPAddress;
            // Blank model values fall back to the form defaults, "192.168." for the IP box and
            // 2004 for the port.
            spinPortNo.Text = string.IsNullOrEmpty(machine.PortNo) ? "2004" : machine.PortNo;
            cbConnectType.SelectedItem = machine.ConnectType ?? string.Empty;
            cbMaker.SelectedItem = machine.Maker ?? string.Empty;

            cbAdapterType.SelectedItem = machine.Adapter ?? string.Empty;

            // When the maker is LS, the CPU type is forced to "NONE" and locked; for other makers
            // the model's CPU type, or "NONE" if it has none, stays editable.
            if (cbMaker.SelectedItem.Equals("LS"))
            {
                cbCPUType.SelectedItem = "NONE";
                cbCPUType.Enabled = false;
            }
            else
            {
                cbCPUType.SelectedItem = machine.CPUType ?? "NONE";
                cbCPUType.Enabled = true;
            }

            if (!string.IsNullOrEmpty(machine.ConnStr))
            {
                // The connection string is read only when it has exactly four semicolon parts, in
                // the order IP, database, ID and password, the same order SaveMachineData passes
                // them back in. For example, "a;b;c;d" fills all four boxes, while a string with
                // three or five parts leaves them unchanged.
                if (machine.ConnStr.Split(';').Length == 4)
                {
                    string[] temp = machine.ConnStr.Split(';');
                    teDBIP.Text = temp[0];
                    teDBName.Text = temp[1];
                    teDBID.Text = temp[2];
                    teDBPW.Text = temp[3];
                }
            }

            // The filter memo is filled first, and then each grid and the packet totals are
            // refreshed from the new model.
            UpdateFilter(machine.GetFilterList());
            UpdateContactGrid();
            UpdatePacketInfo();
            UpdateUserContactGrid();
            UpdateTagContactGrid();
            UpdateBlockContactGrid();
            UpdateBlockPacketInfo();
        }

        /// <summary>
        /// 설비 데이터 저장
        /// </summary>
        public bool SaveMachineData()
        {
            // Stays false unless every step in the try block finishes, so the caller can tell
            // whether the save succeeded.
            bool isSaved = false;

            // base info
            _machine.SaveBaseInfoFromUI(teMachineName.Text,
                    teMachineFactory.Text,
                    teMachineGroup.Text,
                    teMachineLine.Text,
                    cbMachineLevel.SelectedItem.ToString(),
                    teMachineLogSaveCycle.Text
                    );

            // The database fields go in as an array in the same four-part order that
            // UpdateFromMachineModel splits ConnStr into.
            _machine.SaveSaveInfoFromUI(cbAdapterType.SelectedItem.ToString(),
                new string[]
                {
                    teDBIP.Text,
                    teDBName.Text,
                    teDBID.Text,
                    teDBPW.Text,
                });

            // comm info
            _machine.SaveCommInfoFromUI(
                cbMaker.SelectedItem.ToString(),
                ConnectType.ToString(),
                cbCPUType.SelectedItem.ToString(),
                cbStationType.SelectedItem.ToString(),
                cbTimerRead.SelectedItem.ToString(),
                spinTimeout.EditValue.ToString(),
                spinCPUTimeout.EditValue.ToString(),
                IPAddress, Port,
                spinStationNo.EditValue.ToString()
            );

            // The base, save and comm info above is already applied to _machine, so a failure in
            // this block leaves the model updated but the contact lists only partly written.
            try
            {
                SaveContactList();          // 콘텍트 DB에 저장
                SaveTagContactList();       // 태그 콘텍트 DB에 저장
                SaveBlockContactList();     // 블록 콘텍트 DB에 저장

                // The whole-contact CSV is written only when a comment path is set, and it
                // includes only entries whose Kind is Contact.
                if (!string.IsNullOrEmpty(_machine.PathComment) && !string.IsNullOrWhiteSpace(_machine.PathComment))
                {
                    CSVUtil.SaveTotalContactListFile(_machine.DicContact.Where(x => x.Value.Kind == CONTACT_KIND.Contact).ToDictionary(x => x.Key, x => x.Value), CSVUtil.MakeTotalContactPath(_machine.PathComment));
                }

                isSaved = true;
            }
            catch (Exception ex)
            {
                // Any exception from the saves is shown to the user instead of being rethrown, and
                // the method returns false.
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(ex.Message));
            }

            return isSaved;
        }
        #endregion

        #region 필터 버튼 이벤트
        /// <summary>
        /// 필터 버튼 클릭 이벤트
        /// </summary>
        /// <param name="sender">생성 source</param>
        /// <param name="e">이벤트 args</param>
        private void btnFilteringApply_Click(object sender, EventArgs e)
        {
            // Every contact currently in the Connect state is reset to Absence before the new
            // filter is applied.
            foreach (string address in _machine.GetContactAddressList(CONTACT_STATE.Connect))
            {
                _machine.DicContact[address].State = CONTACT_STATE.Absence;
            }

            // Line breaks in the memo become commas, so three lines "X", "", "M" are stored as
            // "X,,M".
            _machine.SetFilterList(memoFilterEdit.Text.Replace("\r\n", ","));

            if (!string.IsNullOrEmpty(memoFilterEdit.Text))
            {
                string[] filterList = memoFilterEdit.Text.Replace("\r\n", ",").Split(',');
                List<string> tempList = filterList.ToList();

                // Iterates over a copy so that tempList can drop entries while the loop runs; each
                // empty entry removes one empty string, so "X,,M" ends up as ["X","M"].
                foreach (string filter in filterList.ToList<string>())
                {
                    if (string.IsNullOrEmpty(filter))
                    {
                        tempList.Remove(filter);
                    }
                }

                _machine.AddFilterList(tempList);
            }

            // The address list is rebuilt from the memo first, and then the grid and packet totals
            // are refreshed against it.
            UpdateFilterAddressList();
            UpdateContactGrid();
            UpdatePacketInfo();
        }
        #endregion

        #region 전체 선택 버튼 처리
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Selects every visible row in the view, then copies each row into the selection map.
            gridViewContact.SelectAll();

            foreach (int rowHandle in gridViewContact.GetSelectedRows())
            {
                // Stops at the first row handle that has no ContactModel behind it. In that case
                // the count text and the grid refresh below do not run.
                if (gridViewContact.GetRow(rowHandle) as ContactModel == null)
                {
                    return;
                }
                gridViewContact.SelectRow(rowHandle);
                SelectRow(rowHandle, true);
            }

            UpdateSelectionInfoText();
            gridViewContact.RefreshData();
        }
        #endregion

        #region 전체 선택 취소 버튼 처리
        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            // Clears the selection map along with the view's own selection, so the checkbox column
            // shows every row unchecked.
            selection.Clear();
            gridViewContact.ClearSelection();
            UpdateSelectionInfoText();
            gridViewContact.RefreshData();
        }
        #endregion

        #region 선택 버튼 처리
        /// <summary>
        /// Adds only the rows highlighted in the view to the selection map; rows that are already
        /// selected are left as they are.
        /// </summary>
        private void btnSelectPart_Click(object sender, EventArgs e)
        {
            foreach (int rowHandle in gridViewContact.GetSelectedRows())
            {
                SelectRow(rowHandle, true);
            }

            UpdateSelectionInfoText();
            gridViewContact.RefreshData();
        }
        #endregion

        #region 선택취소 버튼 처리
        private void btnUnselectPart_Click(object sender, EventArgs e)
        {
            foreach (int rowHandle in gridViewContact.GetSelectedRows())
            {
                SelectRow(rowHandle, false);
            }

            UpdateSelectionInfoText();
            gridViewContact.RefreshData();
        }
        #endregion

        #region Contact Grid Event 영역

        #region Grid CustomUnboundColumnData Event 처리

        /// <summary>
        /// The checkbox column is unbound, so its value is taken from the selection map rather than
        /// from ContactModel. Reads return whether the row is in the map, and writes add the row to
        /// the map or remove it.
        /// </summary>
        private void gridViewContact_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == gridViewContact.OptionsSelection.CheckBoxSelectorField)
            {
                if (e.IsGetData)
                {
                    e.Value = IsRowSelected(gridViewContact.GetRowHandle(e.ListSourceRowIndex));
                }
                else
                {
                    SelectRow(gridViewContact.GetRowHandle(e.ListSourceRowIndex), (bool)e.Value);
                }
            }
        }
        /// <summary>
        /// A row counts as selected when GetSelectedIndex finds its ContactModel among the map's
        /// values.
        /// </summary>
        bool IsRowSelected(int rowHandle)
        {
            object row = gridViewContact.GetRow(rowHandle);
            return GetSelectedIndex(row) != -1;
        }
        /// <summary>
        /// Scans the map's values and returns the key (the data-source row index) of the first
        /// entry equal to the row, or -1 if none matches.
        /// </summary>
        int GetSelectedIndex(object row)
        {
            if (selection.ContainsValue((ContactModel)row))
            {
                return selection.Where(x => x.Value.Equals((ContactModel)row)).First().Key;
            }

            return -1;
        }

        /// <summary>
        /// The public overload always repaints the grid after changing the selection.
        /// </summary>
        public void SelectRow(int rowHandle, bool select)
        {
            SelectRow(rowHandle, select, true);
        }

        void SelectRow(int rowHandle, bool select, bool invalidate)
        {
            // Returns early when the row is already in the requested state, so selecting twice or
            // unselecting an absent row changes nothing.
            if (IsRowSelected(rowHandle) == select)
                return;
            object row = gridViewContact.GetRow(rowHandle);
            if (select)
            {
                // The key is the data-source row index, not the row handle. Row handles move when
                // the view is sorted or filtered, while the data-source index stays tied to the
                // same contact.
                if (!selection.ContainsKey(gridViewContact.GetDataSourceRowIndex(rowHandle)))
                    selection.Add(gridViewContact.GetDataSourceRowIndex(rowHandle), (ContactModel)row);
            }
            else
                selection.Remove(gridViewContact.GetDataSourceRowIndex(rowHandle));
            if (invalidate)
                InvalidateGrid();
        }

        /// <summary>
        /// Closes any open editor and runs an empty BeginUpdate/EndUpdate pair so the grid repaints
        /// the checkbox column from the map.
        /// </summary>
        void InvalidateGrid()
        {
            // When called off the UI thread, the same steps are run synchronously on the grid's
            // thread through Invoke.
            if (gridContact.InvokeRequired)
            {
                gridContact.Invoke((MethodInvoker)(() =>
                {
                    gridViewContact.CloseEditor();
                    gridViewContact.BeginUpdate();
                    gridViewContact.EndUpdate();
                }));
            }
            else
            {
                gridViewContact.CloseEditor();
                gridViewContact.BeginUpdate();
                gridViewContact.EndUpdate();
            }
        }
        #endregion

        #region Grid MouseDown Event 처리
        private void gridContact_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = gridViewContact.CalcHitInfo(e.Location);

            // Only clicks on data cells whose column uses a check editor go past this point.
            if (!hitInfo.InRowCell || !(hitInfo.Column.RealColumnEdit is RepositoryItemCheckEdit))
                return;
            //CheckEdit에 Focus를 이동시킴
            gridViewContact.FocusedColumn = hitInfo.Column;
            gridViewContact.FocusedRowHandle = hitInfo.RowHandle;

            #region Checkbox 눌렀을 때 선택 처리
            // For the Selection column, the click is turned into a SelectRow call using the cell's
            // current true or false value. Negative handles, which are not data rows, are ignored.
            if (hitInfo.Column.FieldName.Equals("Selection"))
            {
                if (hitInfo.RowHandle < 0)
                    return;
                bool isSelected =  bool.Parse((gridViewContact.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column) as object).ToString() );

                if (isSelected == true)
                {
                    SelectRow(hitInfo.RowHandle, false);
                }
                else
                {
                    SelectRow(hitInfo.RowHandle, true);
                }

                UpdateSelectionInfoText();
                gridViewContact.RefreshData();
            }

            #endregion

            //Editor를 보여줌
            gridViewContact.ShowEditor();

            // For the Selection column, ShowingEditor cancels editing, so ActiveEditor is null and
            // the method returns at the null check below; only other check columns reach Toggle.
            if (gridViewContact.FocusedRowHandle < 0)
                return;
            CheckEdit edit = gridViewContact.ActiveEditor as CheckEdit;
            if (edit == null)
                return;

            //CheckEdit의 Toggle을 변경 하면서 GridView의 EditValueChaning Event를 Raise함.
            edit.Toggle();

            // Marks the mouse event as handled so the grid does not process the same click again
            // after the manual toggle.
            DXMouseEventArgs.GetMouseArgs(e).Handled = true;

        }

        /// <summary>
        /// A double-click on a Remark cell switches that column to editable and opens its editor;
        /// other columns are ignored.
        /// </summary>
        private void gridContact_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            GridHitInfo GHI = gridViewContact.CalcHitInfo(e.Location);

            if (GHI.Column == null)
                return;

            if (GHI.Column.FieldName.Equals("Remark"))
            {
                gridViewContact.Columns["Remark"].OptionsColumn.AllowEdit = true;
                gridViewContact.ShowEditor();
            }
        }
        #endregion

        #region Custom Draw RowIndicator 처리
        /// <summary>
        /// Shows 1-based numbers in the row indicator, so row handle 0 is labelled "1". Negative
        /// handles, such as group rows, keep their default text.
        /// </summary>
        private void gridViewContact_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (!e.Info.IsRowIndicator || e.RowHandle < 0)
                return;
            int displayTxt = (e.RowHandle + 1);
            e.Info.DisplayText = displayTxt.ToString();
        }
        #endregion

        #region KeyDown Event 처리
        /// <summary>
        /// On the Remark column, Enter opens the editor when none is active, and otherwise closes
        /// it and makes the column read-only again. Editing is therefore allowed only between two
        /// presses.
        /// </summary>
        private void gridViewContact_KeyDown(object sender, KeyEventArgs e)
        {
            if (gridViewContact.FocusedColumn != gridViewContact.Columns["Remark"] || (e.KeyCode != Keys.Return))
                return;
            if (gridViewContact.ActiveEditor == null)
            {
                gridViewContact.Columns["Remark"].OptionsColumn.AllowEdit = true;
                gridViewContact.ShowEditor();
            }
            else
            {
                gridViewContact.CloseEditor();
                gridViewContact.Columns["Remark"].OptionsColumn.AllowEdit = false;
            }
            e.Handled = true;
        }
        #endregion

        #region Cell Editor 처리
        /// <summary>
        /// 편집 Editor 표시 이벤트
        /// </summary>
        /// <param name="sender">source</param>
        /// <param name="e">arguments</param>
        private void gridViewContact_ShowingEditor(object sender, CancelEventArgs e)
        {
            // When no data row is focused, Cancel is left unchanged.
            if (gridViewContact.FocusedRowHandle < 0)
                return;

            //Remark Text Box만 Editor를 표시함
            if (gridViewContact.FocusedColumn == gridViewContact.Columns["Selection"] ||
                gridViewContact.FocusedColumn == gridViewContact.Columns["Address"] ||
                gridViewContact.FocusedColumn == gridViewContact.Columns["DataType"] ||
                gridViewContact.FocusedColumn == gridViewContact.Columns["Comment"])
            {
                // Selection, Address, DataType and Comment never show an editor; the checkbox is
                // driven through the selection map instead.
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// 편집 Editor 수행 이벤트
        /// </summary>
        /// <param name="sender">source</param>
        /// <param name="e">arguments</param>
        private void gridViewContact_ShownEditor(object sender, EventArgs e)
        {
            // Only the Remark editor is adjusted here: the caret is put after the last character
            // with nothing selected, so typing adds to the text.
            if (gridViewContact.FocusedColumn != gridViewContact.Columns["Remark"])
                return;
            //Remark에 focus됫을 때 초기 Selection을 마지막 글자 뒤로 보냄
            TextEdit temp = gridViewContact.ActiveEditor as TextEdit;
            temp.SelectionLength = 0;
            temp.SelectionStart = (temp.Text.Length > 0) ? temp.Text.Length : 0;
        }
        /// <summary>
        /// 편집 Editor 숨김 이벤트
        /// </summary>
        /// <param name="sender">source</param>
        /// <param name="e">arguments</param>
        private void gridViewContact_HiddenEditor(object sender, EventArgs e)
        {
            // When the Remark editor closes, the value is written back, and a remark made only of
            // whitespace is stored as an empty string; for example, "   " becomes "".
            if (gridViewContact.FocusedColumn != gridViewContact.Columns["Remark"])
                return;
            if (gridViewContact.FocusedRowHandle < 0)
                return;

            string remarkValue = (gridViewContact.GetRowCellValue(gridViewContact.FocusedRowHandle, gridViewContact.FocusedColumn) as object).ToString();

            if (System.String.IsNullOrEmpty(remarkValue) || System.String.IsNullOrWhiteSpace(remarkValue))
            {
                gridViewContact.SetRowCellValue(gridViewContact.FocusedRowHandle, gridViewContact.FocusedColumn, System.String.Empty);
            }
            else
            {
                gridViewContact.SetRowCellValue(gridViewContact.FocusedRowHandle, gridViewContact.FocusedColumn, remarkValue);
            }
        }
        #endregion

        #endregion

        #region Infomation Update 처리
        /// <summary>
        /// Selection Information Text Update
        /// </summary>
        private void UpdateSelectionInfoText()
        {
            // Shows how many contacts are in the selection map, not how many rows are highlighted
            // in the view.
            teCountSelContact.EditValue = selection.Count.ToString();
        }
        #endregion

        #region 기타 Events
        /// <summary>
        /// IsInRange is cleared when the relation level goes above 5 and is checked and reset when
        /// the box loses focus.
        /// </summary>
        bool IsInRange = true;
        bool IsLoad = true;

        private void teRelationLevel_EditValueChanged(object sender, EventArgs e)
        {
            // An empty box or other text that is no number raises no flag.
            if (int.TryParse(Convert.ToString(teRelationLevel.EditValue), out int level) && level > 5)
            {
                // Once cleared, the flag stays cleared until the box is left, so typing 7 and then
                // 3 still brings back the earlier value.
                IsInRange = false;
            }
        }

        private void TeRelationLevel_Leave(object sender, EventArgs e)
        {
            if (!IsInRange)
            {
                // Puts back the value from before the edit and shows the warning, after which the
                // flag is reset for the next edit.
                teRelationLevel.EditValue = teRelationLevel.OldEditValue;
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), LanguageUtil.GetStringLanguage("strAllowRelatedLv5")));
            }
            IsInRange = true;
        }
        #endregion

        /// <summary>
        /// 필터 업데이트
        /// </summary>
        /// <param name="Filter">Filter</param>
        public void UpdateFilter(string Filter)
        {
            // A null or empty filter leaves the memo's current text unchanged.
            if (string.IsNullOrEmpty(Filter))
                return;

            StringBuilder filterList = new StringBuilder();

            int upIndex = 0;
            // Rebuilds the comma list as lines with no break after the last item; "A,B,C" becomes
            // "A", "B" and "C" on three lines.
            foreach (string text in Filter.Split(','))
            {
                filterList.Append(text);
                upIndex++;

                if (Filter.Split(',').Length != upIndex)
                    filterList.Append("\r\n");
            }

            memoFilterEdit.EditValue = filterList;
        }

        /// <summary>
        /// 필터된 주소리스트 업데이트
        /// </summary>
        public void UpdateFilterAddressList()
        {
            // Cleared first, so an empty memo leaves the list empty.
            filterAddressList.Clear();

            if (string.IsNullOrEmpty(memoFilterEdit.Text))
                return;

            // Uses the same line-to-comma conversion as btnFilteringApply, so both read the memo
            // the same way.
            string[] filterList = memoFilterEdit.Text.Replace("\r\n", ",").Split(',');
            List<ContactModel> tmpContactList = new List<ContactModel>();
            List<ContactModel> contactList = _machine.DicContact.Values.ToList();

            foreach (string filter in filterList)
            {
                if (!string.IsNullOrEmpty(filter))
                {
                    // Matching is a case-insensitive substring test on Address, DataType, Comment
                    // and Remark. For example, filter "m1" matches address "M100". A contact that
                    // matches on several fields or several filters is added once per match.
                    tmpContactList.AddRange(contactList.FindAll(x => x.Address.ToUpper().Contains(filter.ToUpper())));
                    tmpContactList.AddRange(contactList.FindAll(x => x.DataType.ToUpper().Contains(filter.ToUpper())));
                    tmpContactList.AddRange(contactList.FindAll(x => x.Comment.ToUpper().Contains(filter.ToUpper())));
                    tmpContactList.AddRange(contactList.FindAll(x => x.Remark.ToUpper().Contains(filter.ToUpper())));
                }
            }

            // Only the address of each matched contact is kept in the list.
            foreach (ContactModel tmpContact in tmpContactList)
            {
                filterAddressList.Add(tmpContact.Address);
            }
        }

        /// <summary>
        /// 패킷 정보를 갱신
        /// </summary>
        private void UpdatePacketInfo()
        {
            // A temporary model is filled from the current editor values rather than from
            // _machine, so the totals show the comm settings on screen, even before they are
            // saved.
            MachineModel tmpMachine = new MachineModel();
            tmpMachine.ConnectType = ConnectType.ToString();
            tmpMachine.CPUType = cbCPUType.SelectedItem.ToString();
            tmpMachine.Maker = cbMaker.SelectedItem.ToString();
            tmpMachine.IPAddress = IPAddress;
            tmpMachine.PortNo = Port;

            // This control is passed to the collector as its IResponseCommTest.
            CollectThreadClass collectThreadClass = new CollectThreadClass(tmpMachine, this);

            List<ContactModel> selectedContacts = selection.Values.ToList();

            // Only the contacts in the selection map are run through the collector's check pass,
            // and the totals below are then read from the packets it builds.
            collectThreadClass.PreProcessingOnlyCheck(selectedContacts, null, true);

            IPackets packets = collectThreadClass.GetPackets();

            int packetCount = packets.Count;
            int blockCount = packets.TotalBlockCount;
            int maxBlockCount = packets.MaxBlockCount;
            // The collector's data sizes are halved with integer division and shown as words, so a
            // total of 201 is shown as 100.
            int dataSize = packets.TotalDataSize / 2;
            int maxDataSize = packets.MaxDataSize / 2;

            tePacketCount.Text = packetCount.ToString();
            teBlockCount.Text = blockCount.ToString();
            labelMaxBlockCount.Text = "/" + maxBlockCount.ToString() + LanguageUtil.GetStringLanguage("strNumberof");
            teDataSize.Text = dataSize.ToString();
            labelMaxDataSize.Text = "/" + maxDataSize.ToString() + "(words)";

            // With nothing selected, the packet count shown is set to 0, whatever the collector
            // reported.
            if (selectedContacts.Count == 0)
                tePacketCount.Text = 0.ToString();// 빈값일때 0으로 계산되도록 처리
        }

        /// <summary>
        /// 패킷 정보 체크 버튼 클릭
        /// </summary>
        /// <param name="sender">생성 source</param>
        /// <param name="e">이벤트 파라메터</param>
        private void btnPacketCheck_Click(object sender, EventArgs e)
        {
            UpdatePacketInfo();
        }

        /// <summary>
        /// Regist Logic 관련 이벤트 처리
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arg</param>
        private void searchLogicPath_Click(object sender, EventArgs e)
        {
            // Shows a prompt and stops when no machine model has been set.
            MachineModel tmpMachine = _machine;

            if (tmpMachine == null)
            {
                FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("strPlzSelectEqp")));
                return;
            }

            // The LS application type goes straight to RegistLogic4LS; other types first ask for a
            // PLC type.
            if (MainForm.Instance.AppType == APPLICATION_TYPE.LS)
            {
                RegistLogic4LS(tmpMachine);
            }
            else
            {
                FormConfigPlcMaker form = new FormConfigPlcMaker();
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Title = LanguageUtil.GetStringLanguage("strSelectedMachineName") + tmpMachine.Name;

                // Logic is registered only when the maker form closes with OK, using the PLC type
                // picked in that form.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    RegistLogicAll(tmpMachine, form.PlcType);
                }
            }
        }
    }
}
