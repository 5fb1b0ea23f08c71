/*
 * Builds and syncs the machine-settings screen's contact grids and its communication-test readout,
 * and copies user edits back into the machine model. Scan-time values arrive as LogSaveModel
 * entries; their keys pick the registers for the selected maker and CPU, and the results are
 * written into the status list box on the UI thread. The tag-contact grid is rebuilt from _machine
 * as a DataTable whose localized column names and hidden GUID column link each row to its model.
 * The contact grid is rebound with a fresh check column after every change. Saved, filtered or
 * clipboard-driven selections are restored by temporarily clearing the grid's active filter, so
 * every row is visited.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;


using Jalvatia.PLC.DataModel;

using Jalvatia.Common;
using Jalvatia.Utils;

namespace Jalvatia.Fendaza
{
	public partial class ucMachine : ucBase, IResponseCommTest
	{
		#region EVENT HANDLER
		/// <summary>
		/// DeviceSelection에서 사용자가 선택한 PLC 정보 받아서
		/// 통신 test에 대한 UI변경 사항 적용한다. 
		/// </summary>
		public void UpdateCommunicationInfo(List<LogSaveModel> saveModels)
		{
			// Register entries are matched by substring of their Key, and List.Find returns null
			// when no key matches. A null low-word model makes the matching line below keep its
			// old text.
			string msg = string.Empty;
			double maxTime = 0;
			double minTime = 0;
			double curTime = 0;

			LogSaveModel maxModel1 = new LogSaveModel("", "", "", "", "");
			LogSaveModel maxModel0 = new LogSaveModel("", "", "", "", "");
			LogSaveModel minModel1 = new LogSaveModel("", "", "", "", "");
			LogSaveModel minModel0 = new LogSaveModel("", "", "", "", "");
			LogSaveModel curModel1 = new LogSaveModel("", "", "", "", "");
			LogSaveModel curModel0 = new LogSaveModel("", "", "", "", "");

			// For the first maker, each scan time comes from one register. For the other maker, it
			// comes from a pair, and the CPU type text chooses which pair of register names is
			// read.
			if (cbMaker.Text.Equals("LS"))
			{
				maxModel0 = saveModels.Find(x => x.Key.Contains("F0050"));
				minModel0 = saveModels.Find(x => x.Key.Contains("F0051"));
				curModel0 = saveModels.Find(x => x.Key.Contains("F0052"));
			}
			else if(cbMaker.Text.Equals("MITSUBISHI"))
			{
				if (cbCPUType.Text.Contains("_R"))
				{
					maxModel1 = saveModels.Find(x => x.Key.Contains("SD525"));
					maxModel0 = saveModels.Find(x => x.Key.Contains("SD524"));
					minModel1 = saveModels.Find(x => x.Key.Contains("SD523"));
					minModel0 = saveModels.Find(x => x.Key.Contains("SD522"));
					curModel1 = saveModels.Find(x => x.Key.Contains("SD521"));
					curModel0 = saveModels.Find(x => x.Key.Contains("SD520"));
				}
				else
				{
					maxModel1 = saveModels.Find(x => x.Key.Contains("SD527"));
					maxModel0 = saveModels.Find(x => x.Key.Contains("SD526"));
					minModel1 = saveModels.Find(x => x.Key.Contains("SD525"));
					minModel0 = saveModels.Find(x => x.Key.Contains("SD524"));
					curModel1 = saveModels.Find(x => x.Key.Contains("SD521"));
					curModel0 = saveModels.Find(x => x.Key.Contains("SD520"));
				}
			}
			// 목록 갱신 처리
			if (this.InvokeRequired)
			{
				this.BeginInvoke(
					new Action(() =>
					{
						listBoxControl1.BeginUpdate();

						if (maxModel0 != null)
						{
							if (cbMaker.Text.Equals("LS"))
							{
								// In the single-register form, the raw value is divided by 10 and
								// rounded to one decimal place. A value of "125" becomes 12.5 ms.
								maxTime = Math.Round(Convert.ToDouble(maxModel0.Value) / 10, 1);
								listBoxControl1.Items[1] = "Maximum scan time : " + maxTime.ToString() + "ms";
							}
							else
							{
								// In the paired form, the low register is taken as whole units and
								// the high register is divided by 1000 and rounded to one decimal
								// place. For example, "3" and "370" give 3 + 0.4 = 3.4 ms.
								maxTime = Convert.ToDouble(maxModel0.Value) + Math.Round(Convert.ToDouble(maxModel1.Value) / 1000, 1);
								listBoxControl1.Items[1] = "Maximum scan time : " + maxTime.ToString() + "ms";
							}
						}

						if (minModel0 != null)
						{
							if (cbMaker.Text.Equals("LS"))
							{
								minTime = Math.Round(Convert.ToDouble(minModel0.Value) / 10, 1);
								listBoxControl1.Items[2] = "Minimum scan time : " + minTime.ToString() + "ms";
							}
							else
							{
								minTime = Convert.ToDouble(minModel0.Value) + Math.Round(Convert.ToDouble(minModel1.Value) / 1000, 1);
								listBoxControl1.Items[2] = "Minimum scan time : " + minTime.ToString() + "ms";
							}
						}

						if (curModel0 != null)
						{
							if (cbMaker.Text.Equals("LS"))
							{
								curTime = Math.Round(Convert.ToDouble(curModel0.Value) / 10, 1);
								listBoxControl1.Items[3] = "Current scan time : " + curTime.ToString() + "ms";
							}
							else
							{
								curTime = Convert.ToDouble(curModel0.Value) + Math.Round(Convert.ToDouble(curModel1.Value) / 1000, 1);
								listBoxControl1.Items[3] = "Current scan time : " + curTime.ToString() + "ms";
							}
						}

						listBoxControl1.EndUpdate();
						listBoxControl1.Refresh();
					})
				);
			}
			else
			{
				// Same update as the queued branch, run directly because the caller is already on
				// the UI thread. List items 1 to 3 must already exist. Item 0 is left unchanged.
				listBoxControl1.BeginUpdate();

				if (maxModel0 != null)
				{
					if (cbMaker.Text.Equals("LS"))
					{
						maxTime = Math.Round(Convert.ToDouble(maxModel0.Value) / 10, 1);
						listBoxControl1.Items[1] = "Maximum scan time : " + maxTime.ToString() + "ms";
					}
					else
					{
						maxTime = Convert.ToDouble(maxModel0.Value) + Math.Round(Convert.ToDouble(maxModel1.Value) / 1000, 1);
						listBoxControl1.Items[1] = "Maximum scan time : " + maxTime.ToString() + "ms";
					}
				}

				if (minModel0 != null)
				{
					if (cbMaker.Text.Equals("LS"))
					{
						minTime = Math.Round(Convert.ToDouble(minModel0.Value) / 10, 1);
						listBoxControl1.Items[2] = "Minimum scan time : " + minTime.ToString() + "ms";
					}
					else
					{
						minTime = Convert.ToDouble(minModel0.Value) + Math.Round(Convert.ToDouble(minModel1.Value) / 1000, 1);
						listBoxControl1.Items[2] = "Minimum scan time : " + minTime.ToString() + "ms";
					}
				}

				if (curModel0 != null)
				{
					if (cbMaker.Text.Equals("LS"))
					{
						curTime = Math.Round(Convert.ToDouble(curModel0.Value) / 10, 1);
						listBoxControl1.Items[3] = "Current scan time : " + curTime.ToString() + "ms";
					}
					else
					{
						curTime = Convert.ToDouble(curModel0.Value) + Math.Round(Convert.ToDouble(curModel1.Value) / 1000, 1);
						listBoxControl1.Items[3] = "Current scan time : " + curTime.ToString() + "ms";
					}
				}

				listBoxControl1.EndUpdate();
				listBoxControl1.Refresh();
			}
		}

		public void StopCommunicationTest()
		{
			// Ends the test through the Stop button's handler, which is called with null sender
			// and args.
			btnStop_Click(null, null);
		}

		/// <summary>
		///  DeviceSelection에서 사용자가 선택한 PLC 정보 TagContactModel Grid 업데이트
		/// </summary>
		private void UpdateTagContactGrid()
		{
			// The table is recreated on each call. Column headers come from LanguageUtil, so
			// SaveTagContactList must look them up with the same keys and the same language to
			// find the cells again.
			dtTagContact = new DataTable();

			dtTagContact.Columns.Add("GUID");
			dtTagContact.Columns.Add(LanguageUtil.GetStringLanguage("strName"));
			dtTagContact.Columns.Add(LanguageUtil.GetStringLanguage("colStartAddress"));
			dtTagContact.Columns.Add(LanguageUtil.GetStringLanguage("colStartCondition"), typeof(int));
			dtTagContact.Columns.Add(LanguageUtil.GetStringLanguage("colEndAddress"));
			dtTagContact.Columns.Add(LanguageUtil.GetStringLanguage("colEndCondition"), typeof(int));
			dtTagContact.Columns.Add("Remark");

			// The "Name" column is filled from model.Address. gridViewTagContact_HiddenEditor
			// relies on this when it reads column 1 as an address.
			foreach (var model in _machine.GetTagContactList())
			{
				DataRow row = dtTagContact.NewRow();
				row["GUID"] = model.GUID;
				row[LanguageUtil.GetStringLanguage("strName")] = model.Address;
				row[LanguageUtil.GetStringLanguage("colStartAddress")] = model.StartAddress;
				row[LanguageUtil.GetStringLanguage("colStartCondition")] = model.StartCondition;
				row[LanguageUtil.GetStringLanguage("colEndAddress")] = model.EndAddress;
				row[LanguageUtil.GetStringLanguage("colEndCondition")] = model.EndCondition;
				row["Remark"] = model.Remark;

				dtTagContact.Rows.Add(row);
			}

			// Setting DataSource to null first makes the grid drop its old columns before it binds
			// to the new table.
			gridTagContact.DataSource = null;
			gridTagContact.DataSource = dtTagContact;

			// GUID stays in the table so rows can be mapped back to models, but the user doesn't
			// see it.
			gridViewTagContact.Columns["GUID"].Visible = false;
		}

		/// <summary>
		/// TagContactModel Grid -> DeviceSelection 전송 함수
		/// </summary>
		private void SaveTagContactList()
		{
			// Works on the table that is currently bound, so edits made in the grid are included.
			dtTagContact = gridTagContact.DataSource as DataTable;

			foreach (DataRow row in dtTagContact.Rows)
			{
				// A row whose GUID matches an existing model updates that model in place. Any
				// other row becomes a new model added to _machine. Both condition cells must hold
				// integer text, because they are read with int.Parse.
				TagContactModel curModel = _machine.GetTagContactModelByGUID(row["GUID"].ToString());
				if (curModel != null)
				{
					curModel.Address = row[LanguageUtil.GetStringLanguage("strName")].ToString();
					curModel.StartAddress = row[LanguageUtil.GetStringLanguage("colStartAddress")].ToString();
					curModel.StartCondition = int.Parse(row[LanguageUtil.GetStringLanguage("colStartCondition")].ToString());
					curModel.EndAddress = row[LanguageUtil.GetStringLanguage("colEndAddress")].ToString();
					curModel.EndCondition = int.Parse(row[LanguageUtil.GetStringLanguage("colEndCondition")].ToString());
					curModel.Remark = row["Remark"].ToString();
				}
				else
				{
					TagContactModel newModel = new TagContactModel();
					newModel.Address = row[LanguageUtil.GetStringLanguage("strName")].ToString();
					newModel.StartAddress = row[LanguageUtil.GetStringLanguage("colStartAddress")].ToString();
					newModel.StartCondition = int.Parse(row[LanguageUtil.GetStringLanguage("colStartCondition")].ToString());
					newModel.EndAddress = row[LanguageUtil.GetStringLanguage("colEndAddress")].ToString();
					newModel.EndCondition = int.Parse(row[LanguageUtil.GetStringLanguage("colEndCondition")].ToString());
					newModel.Remark = row["Remark"].ToString();

					_machine.AddTagContactModel(newModel);
				}
			}
		}
		

		/// <summary>
		/// TagContactModel Grid에서 특정 row의 Remark 수정 및 Interlock Gantt 편집 가능
		/// </summary>
		/// <param name="sender">grid</param>
		/// <param name="e">param null</param>
		private void gridViewTagContact_HiddenEditor(object sender, EventArgs e)
		{
			if (Machine == null) return;
			// Column 1 is the name column, which holds the address. The model is found by that
			// name rather than by GUID.
			string strAddress = gridViewTagContact.GetDataRow(gridViewTagContact.FocusedRowHandle)[1].ToString();
			TagContactModel tagContact = Machine.GetTagContactModelByName(strAddress);

			if (tagContact != null)
			{
				// The edited Remark is copied to the model and, when any Gantt items exist, to the
				// CTag of the first one.
				string remark = gridViewTagContact.GetRowCellValue(gridViewTagContact.FocusedRowHandle, "Remark").ToString();

				tagContact.Remark = remark;
				if (ViewModels.lstGanttItems.Count != 0) {
					(ViewModels.lstGanttItems[0].Data as CTag).Remark = remark;
				}
				
			}
		}

		/// <summary>
		/// TagContact 행 추가시 event
		/// </summary>
		/// <param name="sender">list item</param>
		/// <param name="e">param null</param>
		private void btnTagAdd_Click(object sender, EventArgs e)
		{
			// The dialog gets the machine, and each contact it returns is added. Contacts that
			// AddTagContactModel rejects trigger a warning flyout showing their address, and the
			// rest are still added.
			FormAddTagContact form = new FormAddTagContact(Machine);

			if (form.ShowDialog() == DialogResult.OK)
			{
				foreach (TagContactModel tagContact in form.GetTagContactList())
				{
					if(!Machine.AddTagContactModel(tagContact))
						DevExpress.XtraBars.Docking2010.Customization.FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), tagContact.Address + LanguageUtil.GetStringLanguage("strAlreadyData")));
				}
				// The grid is rebuilt only when the dialog returns OK, so newly added models get
				// rows with GUIDs.
				UpdateTagContactGrid();
			}
		}

		/// <summary>
		/// 선택한 행 삭제
		/// </summary>
		/// <param name="sender">grid list</param>
		/// <param name="e">param null</param>
		private void btnTagRemove_Click(object sender, EventArgs e)
		{
			// Column 0 of each selected row is the GUID, which is what RemoveTagContactModel
			// receives. The grid is rebuilt once, after all removals.
			foreach (int selRowHandle in gridViewTagContact.GetSelectedRows())
			{
				DataRow curRow = gridViewTagContact.GetDataRow(selRowHandle);
				Machine.RemoveTagContactModel(curRow[0].ToString());
			}
			UpdateTagContactGrid();
		}

		
		/// <summary>
		/// DeviceSelection에서 사용자가 선택한 PLC 정보 Contact Grid between UserContactList 업데이트
		/// </summary>
		private void UpdateUserContactGrid()
		{
			gridUserContact.BeginUpdate();
			// Binds a new list built from the USER contact dictionary's values. Edits that change
			// the dictionary need this method called again before they appear.
			gridUserContact.DataSource = _machine.GetContactList(CONTACT_KIND.USER).Values.ToList();
			gridUserContact.EndUpdate();
		}
		

		/// <summary>
		/// UserContact 행추가
		/// </summary>
		/// <param name="sender">list item</param>
		/// <param name="e">param null</param>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Each contact from the dialog is added, and rejected ones raise the same flyout
			// warning as tag contacts. Both the user grid and the full contact grid are rebuilt
			// afterwards.
			FormAddUserContact form = new FormAddUserContact();

			if (form.ShowDialog() == DialogResult.OK)
			{
				foreach (ContactModel userContact in form.GetUserContactList())
				{
					if (!Machine.AddContactModel(userContact))
						DevExpress.XtraBars.Docking2010.Customization.FlyoutDialog.Show(MainForm.Instance, new FOAInfo(LanguageUtil.GetStringLanguage("Warn"), userContact.Address + LanguageUtil.GetStringLanguage("strAlreadyData")));


				}
				UpdateUserContactGrid();
				UpdateContactGrid();
			}
		}

		/// <summary>
		/// 선택한 행 삭제
		/// </summary>
		/// <param name="sender">target grid</param>
		/// <param name="e">param null</param>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			foreach (int selRowHandle in gridViewUserContact.GetSelectedRows())
			{
				// Rows are read as ContactModel objects and removed by Address. Both grids are
				// refreshed once all removals are done.
				ContactModel curModel = gridViewUserContact.GetRow(selRowHandle) as ContactModel;
				Machine.RemoveContactModel(curModel.Address);
			}
			UpdateUserContactGrid();
			UpdateContactGrid();
		}

		#endregion //EVENT HANDLER

		#region FUNCTION

		/// <summary>
		/// Contact info parse를 위해 파일(csv)을 생성 및 load 한다.
		/// Set Data : 파싱된 데이터를 각 container에 저장한다.
		/// </summary>
		private void InitContactListData()
		{
			// Does nothing without a machine or a non-empty PathComment. Otherwise the contact
			// list file and the logic tree file are written first, and only then is the contact
			// list loaded into _machine.
			if (_machine == null) return;
			if (string.IsNullOrEmpty(_machine.PathComment)) return;

			CSVUtil.MakeTotalContactListFile(_machine);
			CSVUtil.MakeLogicTreeFile(_machine);
			CSVUtil.LoadTotalContactList(_machine);
		}

		/// <summary>
		///  Select enable checkBox Column 생성 및 Setting
		/// </summary>
		private void InitCheckColumn()
		{
			// Creates an unbound Boolean column named "Selection" and makes it the grid's
			// check-box selector field. Because it is inserted at index 0, UpdateContactGrid can
			// later drop it with Columns.RemoveAt(0).
			RepositoryItemCheckEdit repositoryCheck = new RepositoryItemCheckEdit();
			gridContact.RepositoryItems.AddRange(new RepositoryItem[] { repositoryCheck });
			GridColumn checkColumn = new GridColumn();

			repositoryCheck.AutoHeight = false;
			repositoryCheck.Name = "";

			checkColumn.AppearanceCell.Options.UseTextOptions = true;
			checkColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			checkColumn.AppearanceHeader.Options.UseTextOptions = true;
			checkColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			checkColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			checkColumn.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
			checkColumn.Caption = LanguageUtil.GetStringLanguage("colSelect");
			checkColumn.ColumnEdit = repositoryCheck;
			checkColumn.FieldName = "Selection";
			checkColumn.MinWidth = 32;
			checkColumn.Name = "Selection";
			checkColumn.OptionsColumn.FixedWidth = true;
			checkColumn.Visible = true;
			checkColumn.VisibleIndex = 0;
			checkColumn.Width = 56;
			checkColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;

			gridViewContact.OptionsSelection.CheckBoxSelectorField = checkColumn.FieldName;
			// This method runs on every grid refresh. Removing the handler before adding it keeps
			// exactly one subscription.
			gridViewContact.CustomUnboundColumnData -= gridViewContact_CustomUnboundColumnData;
			gridViewContact.CustomUnboundColumnData += gridViewContact_CustomUnboundColumnData;
			gridViewContact.Columns.Insert(0, checkColumn);
		}

		/// <summary>
		/// Contact Grid 업데이트 , Select enable checkBox Column 생성
		/// </summary>
		private void UpdateContactGrid()
		{
			// The selected-count text is reset here. SelectViewSavedContact sets it again after
			// rows are reselected.
			teCountSelContact.EditValue = "0";
			
			gridContact.BeginUpdate();

			//search filter value를 가진 column의 수
			if (gridViewContact.ActiveFilter.Count != 0)
			{
				//grid에서 search filter value를 가진 column's all info
				DevExpress.XtraGrid.Views.Base.ViewColumnFilterInfo[] infoIndexs = new DevExpress.XtraGrid.Views.Base.ViewColumnFilterInfo[gridViewContact.ActiveFilter.Count];

				for (int i = 0; i < infoIndexs.Length; i++)
				{
					// The active filters are copied and cleared before rebinding, so the saved
					// selection can be applied to rows the filter would hide. They are restored
					// once selection is done.
					infoIndexs[i] = gridViewContact.ActiveFilter[i];
				}
				gridViewContact.ActiveFilter.Clear();//all info reset
				// Column 0 is the check column from the previous InitCheckColumn call. It is
				// removed before rebinding and recreated right after, which keeps exactly one such
				// column.
				gridViewContact.Columns.RemoveAt(0);


				gridContact.DataSource = _machine.GetContactList(CONTACT_STATE.TOTAL).Values.ToList(); //all listUp Grid
				InitCheckColumn();
				SelectViewSavedContact();//gridView select is true.

				gridViewContact.ActiveFilter.AddRange(infoIndexs);//filter설정해서 보여준다.
			}
			else
			{
				gridViewContact.Columns.RemoveAt(0);
				gridContact.DataSource = _machine.GetContactList(CONTACT_STATE.TOTAL).Values.ToList(); //all listUp Grid
				InitCheckColumn();
				SelectViewSavedContact();
			}

			gridContact.EndUpdate();
		}
			

		/// <summary>
		/// 해당 Address Row select true
		/// </summary>
		private void SelectViewSavedContact()
		{
			// Addresses already held in selection are captured before anything is cleared, so they
			// can be reselected after the grid is rebound.
			string[] arrSelText = _machine.GetContactRowIdx();

			List<string> list = new List<string>();

			// 검색 기능으로 chk 되지 않았던 row들 chk true
			foreach (ContactModel model in selection.Values)
			{
				list.Add(model.Address);
			}

			// With no saved addresses, the method returns before clearing, leaving both the
			// current selection and the machine's contact states unchanged.
			if (arrSelText == null || arrSelText.Length == 0)
            {
				return;
            }
			else
            {
				// if gridviewcontact -> check false 
				selection.Clear();
				gridViewContact.ClearSelection();
			}
            
            GridColumn col = gridViewContact.Columns.ColumnByFieldName("Address");
			int rowCount = gridViewContact.DataRowCount;
			// On the first pass after load, rows are selected by matching against the saved
			// address array, and IsLoad is switched off. Later passes reselect the previously
			// captured addresses instead, skipping any listed in filterAddressList.
			if(IsLoad)
			{
				IsLoad = false;
				for (int i = 0; i < rowCount; i++)
				{
					bool isSel = false;
					int index = 0;
					// Row handles 0 to DataRowCount-1 are visited. That covers every row only when
					// the caller has already cleared the active filter.
					string address = gridViewContact.GetRowCellValue(i, col).ToString();

					for (int j = 0; j < arrSelText.Length; j++)
					{
						if (address.Equals(arrSelText[j]))
						{
							SelectRow(i, true);
							isSel = true;
							index = j;
							break;
						}
					}

					if (isSel)
					{
						arrSelText.ToList().RemoveAt(index);
					}
				}
			}
			else
            {
				for (int i = 0; i < rowCount; i++)
				{
					// 기존 원래 기능
					string address = gridViewContact.GetRowCellValue(i, col).ToString();
					if (list.Contains(address))
					{
						if(!filterAddressList.Contains(address))
							SelectRow(i, true);
					}
				}
			}

			// The machine's ACTIVE state is updated to match the rebuilt selection before the grid
			// repaints.
			UpdateSelectionInfoText();
			_machine.ChangeContactState(CONTACT_STATE.ACTIVE, selection.Values.ToArray());

			gridViewContact.RefreshData();
		}

		/// <summary>
		/// Selects each given row handle through SelectRow with a third argument of false, run
		/// inside Task.Run, and returns a fixed status string once all have been selected.
		/// </summary>
		private async Task<string> AsyncSelect(int[] arrRowIdx)
        {
			await Task.Run(() => {
				for (int rowIndex = 0; rowIndex < arrRowIdx.Length; rowIndex++)
				{
					SelectRow(arrRowIdx[rowIndex], true, false);
				}
			});
			return "완료";
		}

		/// <summary>
		/// 선택된 Contact를 ACTIVE 상태로 변경하고, 선택된 Address 목록을 machine에 저장한다.
		/// </summary>

		public void SaveContactList()
		{
			// All contacts are reset to NONE before the selected ones are made ACTIVE. Reversing
			// these two calls would undo the selection.
			_machine.InitContactState(CONTACT_STATE.NONE);//reset
			_machine.ChangeContactState(CONTACT_STATE.ACTIVE, selection.Values.ToArray());//if checked

			// Filter가 걸려 있는 경우 SelectViewSavedContact에서 체크 해제하여 추가해 준다.
			if (gridViewContact.ActiveFilter.Count != 0)
			{
				// The filter is copied and cleared while the selected addresses are stored, then
				// restored. Both branches store the same address list from selection.
				DevExpress.XtraGrid.Views.Base.ViewColumnFilterInfo[] infoIndexs = new DevExpress.XtraGrid.Views.Base.ViewColumnFilterInfo[gridViewContact.ActiveFilter.Count];

				for (int i = 0; i < infoIndexs.Length; i++)
				{
					infoIndexs[i] = gridViewContact.ActiveFilter[i];
				}
				gridViewContact.ActiveFilter.Clear();//all info reset

				_machine.AddContactRowIndexList(selection.Values.Select(x => x.Address).ToList());
				gridViewContact.ActiveFilter.AddRange(infoIndexs);//filter설정해서 보여준다.
				return;
			}
			_machine.AddContactRowIndexList(selection.Values.Select(x => x.Address).ToList());
		}

		#endregion //FUNCTION

		#region TagContact Event Handler

		/// <summary>
		/// gridViewContact 내에서 check box 클릭시 호출
		/// 선택 정보 표시를 갱신한다.
		/// </summary>
		/// <param name="sender">gridview</param>
		/// <param name="e">selection -> selected, deslect</param>
		private void gridViewContact_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			// Runs on each check-box toggle to refresh the count text and repaint the rows.
			UpdateSelectionInfoText();
			gridViewContact.RefreshData();
		}

		private void radioButton2_CheckedChanged(object sender, EventArgs e)
		{
			// With APPEND, the clipboard apply adds to the current selection. With REPLACE, the
			// current selection is cleared first.
			searchType = SEARCH_TYPE.APPEND;
		}

		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			searchType = SEARCH_TYPE.REPLACE;
		}

		private void btnClipboardApply_Click(object sender, EventArgs e)
		{

			// In REPLACE mode, both the selection dictionary and the grid's own selection are
			// cleared before the new addresses are applied.
			if (searchType == SEARCH_TYPE.REPLACE)
			{
				//기존선택 Clear
				selection.Clear();
				gridViewContact.ClearSelection();
			}

			// Line breaks are treated as commas, so "A1\r\nB2,C3" becomes A1, B2 and C3.
			string[] arrText = memoExEdit.Text.Replace("\r\n", ",").Split(',');

			GridColumn col = gridViewContact.Columns.ColumnByFieldName("Address");
			// A level that is not integer text, such as an empty box, counts as 0.
			int.TryParse(teRelationLevel.Text, out int level);
			arrText = CSVUtil.SelectRelatedAddress(Machine.LogicTree, arrText.ToList<string>(), level).ToArray<string>(); //find relationship - LogicTree에서 level 단계까지 관련 Address 선택

			// Filter가 걸려 있는 경우 SelectViewSavedContact에서 체크 해제하여 추가해 준다.
			DevExpress.XtraGrid.Views.Base.ViewColumnFilterInfo[] infoIndexs = new DevExpress.XtraGrid.Views.Base.ViewColumnFilterInfo[gridViewContact.ActiveFilter.Count];
			if (gridViewContact.ActiveFilter.Count != 0)
			{
				for (int i = 0; i < infoIndexs.Length; i++)
				{
					infoIndexs[i] = gridViewContact.ActiveFilter[i];
				}
				gridViewContact.ActiveFilter.Clear();//all info reset

			}

			// Each row whose Address equals one of the expanded addresses is selected. Rows that
			// are already selected stay selected, which is what lets APPEND mode add to the
			// current selection.
			int rowCount = gridViewContact.DataRowCount;
			for (int i = 0; i < rowCount; i++)
			{
				bool isSel = false;
				int index = 0;
				string address = gridViewContact.GetRowCellValue(i, col).ToString();

				for (int j = 0; j < arrText.Length; j++)
				{
					if (address.Equals(arrText[j]))
					{
						SelectRow(i, true);
						isSel = true;
						index = j;
						break;
					}
				}

				if (isSel)
				{
					arrText.ToList().RemoveAt(index);
				}
			}
			gridViewContact.ActiveFilter.AddRange(infoIndexs);

			UpdateSelectionInfoText();

			// Once the selection has changed, the count text and packet information are refreshed.
			UpdatePacketInfo();
		}
		#endregion //TagContact Event Handler
	}
}
