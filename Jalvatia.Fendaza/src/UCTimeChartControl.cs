/*
 * A user control that places a gantt chart (tree plus bar view) above a series chart (tree plus
 * line view with a left and a right axis), both tied to one shared time line. This part holds the
 * public API: adding, clearing and finding rows, building rows from PLC tag logs, creating tree
 * columns, and passing BeginUpdate, EndUpdate and refresh calls to every child view. On first Load
 * it lays out the panels, hooks the child view events (re-raising most of them as its own events)
 * and builds the columns; OnHandleDestroyed unhooks them. Row values are set by column index, and
 * the indices depend on m_emPLCMaker because PLC_JX adds a Name column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using Jalvatia.Common;
using Jalvatia.Utils;
using Jalvatia.PLC.DataModel;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// TimeChartControl UserControl
    /// </summary>
    public partial class UCTimeChartControl : UserControl, ITimeChartControl, ICanvas
    {
        /// <summary>
        /// 시작, 종료점 설정 이벤트
        /// </summary>
        public event UEventHandlerTimeLineViewTimeIndicatorchanged UEventTimeIndicatorChanged;

        /// <summary>
        /// 기준시간 설정 이벤트
        /// </summary>
        public event UEventHandlerTimeLineViewTimeCriteriachanged UEventTimeCriteriaChanged;

        /// <summary>
        /// GanttChart Bar Clicked 이벤트
        /// </summary>
        public event UEventHandlerGanttChartBarClicked UEventBarClicked;

        /// <summary>
        /// 타임라인 두번 클릭시 발생하는 이벤트
        /// </summary>
        public event UEventHandlerTimeLineViewTimeDoublClicked UEventTimeLineViewTimeDoublClicked;

        /// <summary>
        /// TableConSunSim 화면 스크롤 이벤트
        /// </summary>
        public event UEventHandlerTimeLineViewZoomed            UEventTimeLineZoomed;

        /// <summary>
        /// TableConSunSim 화면 Tree 스크롤 이벤트
        /// </summary>
        public event UEventHandlerGanttTreeViewZoomed           UEventGanttTreeZoomed;

        /// <summary>
        /// 타임차트 화면 Zoom&Drag 시 이벤트
        /// </summary>
        public event UEventHandlerGanttChartZoomDrag UEventGanttChartZoomDrag;

        /// <summary>
        /// 트리 항목 순서 바꾸기
        /// </summary>
        public event UEventHandlerItemTreeViewCopybyDragDrop UEventCopybyDragDrop;
        
        /// <summary>
        /// 텍스트 수정 이벤트
        /// </summary>
        public event UEventHandlerItemTreeViewTextEditing UEventTextEditing;
        
        /// <summary>
        /// 텍스트 수정 완료 이벤트
        /// </summary>
        public event UEventHandlerItemTreeViewTextEditComplete UEventTextEditComplete;

        /// <summary>
        /// 간트 차트에서 항목 선택시 발생하는 이벤트
        /// </summary>
        public event UEventHandlerGanttChartSelectGanttItem UEventBarSelected;

        /// <summary>
        /// 트리에서 항목 선택시 발생하는 이벤트
        /// </summary>
        public event UEventHandlerGanttChartSelectGanttItem UEventTreeSelected;

        /// <summary>
        /// 컬럼 입력 값이 변경되었을때 발생하는 이벤트
        /// </summary>
        public event UEventHandlerItemTreeViewCellValueChanged UEventCellValueChagned;

        /// <summary>
        /// 항목 붙여넣기 이벤트
        /// </summary>
        public event UEventHandlerItemTreeViewPaste UEventItemTreeViewPaste;

        /// <summary>
        /// 항목 삭제 이벤트
        /// </summary>
        public event UEventHandlerGanttChartDeleteGanttItem UEventGanttChartDeleteGanttItem;


        /// <summary>
        /// Set at the end of the first Load so that a later Load does not register events or add
        /// columns a second time.
        /// </summary>
        private bool   isLoaded         = false;
        /// <summary>
        /// Next AbsoluteRowOrder for gantt rows. It rises with every added row and goes back to 0
        /// only in ClearGanttItems.
        /// </summary>
        private int    m_iGanttItemCounter      = 0;
        /// <summary>
        /// Next AbsoluteRowOrder for series rows; ClearSeriesItems resets it to 0.
        /// </summary>
        private int    m_iSeriesItemCounter = 0;
        /// <summary>
        /// Set by MouseHover and cleared by MouseLeave on the gantt chart; arrow-key scrolling runs
        /// only while it is true.
        /// </summary>
        private bool   m_bIsChartHover      = false;

        /// <summary>
        /// SetTimeLogS copies this pair into each copied node's logs as their first and last time.
        /// </summary>
        private System.DateTime m_dtFirst = DateTime.MinValue;
        private System.DateTime m_dtLast = DateTime.MinValue;

        private bool                          m_bEditable = true;

        /// <summary>
        /// Keyed by address header, with ARGB integers stored as text as values. It is null until
        /// UserDefineColor is set, and the bar builders read it whenever bUseUserColor is true.
        /// </summary>
        private Dictionary<string, string> m_dictUserDefineColor = null;
        /// <summary>
        /// Passed to AddSeriesItem when gantt rows are sent to the series chart; true gives each
        /// new series a random color instead of green.
        /// </summary>
        private bool                       m_bRandomColor        = true;
        /// <summary>
        /// Chooses the column layout: PLC_JX adds a Name column that shifts later indices, and the
        /// series builders choose their branch by maker.
        /// </summary>
        private EMPLCMaker                 m_emPLCMaker          = EMPLCMaker.NONE;

        /// <summary>
        /// Active time indicator set. The right-click handlers change it briefly, keeping the
        /// earlier value in the temporary field below.
        /// </summary>
        private int m_iTimeIndicatorSetIndex = 0;
        private int m_iTmpTimeIndicatorIdx = 0;

        /// <summary>
        /// 노드 복사 시 AddNew로 붙여넣기 하는지 체크
        /// </summary>
        private bool m_bCopyAddNew = false;

        /// <summary>
        /// 노드 복사 리스트들
        /// </summary>
        private List<CNodeItem> m_lstCopyNodeItem;

        #region Constructor

        /// <summary>
        /// 생성자
        /// </summary>
        public UCTimeChartControl()
        {
            // SetTextLanguage runs before Load has created any columns, so it returns at its first
            // check here.
            InitializeComponent();

            SetTextLanguage();
        }

        #endregion

        /// <summary>
        /// PLC 제조사 설정
        /// </summary>
        public EMPLCMaker PLCMaker
        {
            set
            {
                // Write-only. InitColumn reads it during Load, so it must be set before the
                // control loads to get the PLC_JX column layout.
                this.m_emPLCMaker = value;
            }
        }

        /// <summary>
        /// 편집 가능 여부
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return m_bEditable;
            }
            set
            {
                // SetEditable passes the flag to the gantt views and the series chart; the series
                // tree is always set editable.
                SetEditable(value);
            }
        }

        /// <summary>
        /// 타임라인 설정값
        /// </summary>
        public ITimeLineView TimeView
        {
            get
            {
                // The gantt and series charts are both given this one time line in the designer,
                // so range, zoom and indicator changes apply to both.
                return ucTimeView;
            }
        }

        /// <summary>
        /// 간트차트 트리 뷰
        /// </summary>
        public IGanttTreeView GanttTree
        {
            get
            {
                return ucGanttTree;
            }
        }

        /// <summary>
        /// 간트차트 차트 뷰
        /// </summary>
        public IGanttChartView GanttChart
        {
            get
            {
                return ucGanttChart;
            }
        }

        /// <summary>
        /// 시리즈차트 트리 뷰
        /// </summary>
        public ISeriesTreeView SeriesTree
        {
            get
            {
                return ucSeriesTree;
            }
        }

        /// <summary>
        /// 시리즈차트 차트 뷰
        /// </summary>
        public ISeriesChartView SeriesChart
        {
            get
            {
                return ucSeriesChart;
            }
        }

        /// <summary>
        /// 시리즈차트 왼쪽 축 뷰
        /// </summary>
        public ISeriesAxisView SeriesAxisLeft
        {
            get
            {
                return ucSeriesAxisL;
            }
        }

        /// <summary>
        /// 시리즈차트 오른쪽 축 뷰
        /// </summary>
        public ISeriesAxisView SeriesAxisRight
        {
            get
            {
                return ucSeriesAxisR;
            }
        }

        /// <summary>
        /// 간트차트 트리 컨텍스트 메뉴
        /// </summary>
        public ContextMenuStrip ContextMenuStripForGanttTree
        {
            get
            {
                return this.ucGanttTree.ContextMenuStrip;
            }
            set
            {
                // The menu is set on the child tree itself; the control keeps no copy of it.
                this.ucGanttTree.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// 시리즈차트 트리 컨텍스트 메뉴
        /// </summary>
        public ContextMenuStrip ContextMenuStripForSeriesTree
        {
            get
            {
                return this.ucSeriesTree.ContextMenuStrip;
            }
            set
            {
                this.ucSeriesTree.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// 간트차트 차트 컨텍스트 메뉴
        /// </summary>
        public ContextMenuStrip ContextMenuStripForGanttChart
        {
            get
            {
                return this.ucGanttChart.ContextMenuStrip;
            }
            set
            {
                this.ucGanttChart.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// 시리즈차트 차트 컨텍스트 메뉴
        /// </summary>
        public ContextMenuStrip ContextMenuStripForSeriesChart
        {
            get
            {
                return this.ucSeriesChart.ContextMenuStrip;
            }
            set
            {
                this.ucSeriesChart.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// 태그별 사용자 정의 색상 설정
        /// </summary>
        public Dictionary<string, string> UserDefineColor
        {
            set
            {
                // Must be set before rows are built with bUseUserColor true, because the bar
                // builders look keys up in it directly.
                this.m_dictUserDefineColor = value;
            }
        }

        /// <summary>
        /// ITimeIndicator status
        /// </summary>
        public int TimeIndicatorSetIndex
        {
            get
            {
                return m_iTimeIndicatorSetIndex;
            }
            set
            {
                m_iTimeIndicatorSetIndex = value;
                // The new index is also pushed to the time view, which uses it for its indicator
                // sets.
                ucTimeView.TimeIndicatorSetIndex = m_iTimeIndicatorSetIndex;
            }
        }

        #region Public

        /// <summary>
        /// Language 설정[사용자]
        /// </summary>
        public void SetTextLanguage()
        {
            #region gantt tree : column names
            // Returns at once when no gantt columns exist, as in the constructor; the series
            // captions and the row added below are then skipped too.
            if (this.ucGanttTree.ColumnS.Count == 0)
            {
                return;
            }
            // Captions are reassigned by fixed position, so the positions must follow the column
            // order built in InitColumn.
            this.ucGanttTree.ColumnS[0].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_Section");
            this.ucGanttTree.ColumnS[1].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_Address");
            this.ucGanttTree.ColumnS[2].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_Explanation");
            this.ucGanttTree.ColumnS[3].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_Type");
            this.ucGanttTree.ColumnS[6].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_LogCount");
            #endregion

            #region series tree : column names

            if (this.ucSeriesTree.ColumnS.Count == 0)
            {
                return;
            }
            this.ucSeriesTree.ColumnS[0].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_Display");
            this.ucSeriesTree.ColumnS[1].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_Address");
            this.ucSeriesTree.ColumnS[2].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_Explanation");
            this.ucSeriesTree.ColumnS[3].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_Type");
            this.ucSeriesTree.ColumnS[4].Caption = "선굵기";
            this.ucSeriesTree.ColumnS[5].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_Color");
            this.ucSeriesTree.ColumnS[6].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_LAxis");
            this.ucSeriesTree.ColumnS[7].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_RAxis");
            this.ucSeriesTree.ColumnS[8].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_Axis");
            this.ucSeriesTree.ColumnS[9].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_MaxValue");
            this.ucSeriesTree.ColumnS[10].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_MinValue");
            this.ucSeriesTree.ColumnS[11].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_Nowvalue");
            this.ucSeriesTree.ColumnS[12].Caption = LanguageUtil.GetStringLanguage("UCTimeChartControl_Scale");
            #endregion


            // When columns exist, every call also appends a new root row with the contact caption
            // in column 0.
            CGanttItem item = AddGanttItem();
            item[0] = LanguageUtil.GetStringLanguage("UCTimeChartControl_Contact");
        }


        /// <summary>
        /// 간트차트항목 추가
        /// [강제로 넣을 때 사용]
        /// </summary>
        public void AddGanttItemTest(IRowItem item)
        {
            // Adds the row without setting AbsoluteRowOrder or moving the counter.
            this.ucGanttTree.RowS.Add(item);
        }

        /// <summary>
        /// 간트차트항목 복사-붙여넣기
        /// </summary>
        public void PasteGanttItem(CGanttItem cCopyItem)
        {
            // The pasted row is placed at the root and numbered from the same counter as new rows.
            this.ucGanttTree.RowS.Add(cCopyItem);
            cCopyItem.AbsoluteRowOrder = m_iGanttItemCounter;
            m_iGanttItemCounter++;
        }

        /// <summary>
        /// 간트차트항목 추가
        /// </summary>
        public CGanttItem AddGanttItem()
        {
            // Passes null so the row is added at the root.
            return AddGanttItem((CGanttItem)null);
        }

        /// <summary>
        /// 간트차트항목 추가(부모 아이템 지정)
        /// </summary>
        public CGanttItem AddGanttItem(CGanttItem nodeParent)
        {
            // A non-null parent appends the row under that parent; otherwise it goes to the root
            // list.
            CGanttItem newItem = new CGanttItem();

            if (nodeParent != null)
            {
                ((CRowItemS)this.ucGanttTree.RowS).Append(newItem, nodeParent);
            }
            else
            {
                this.ucGanttTree.RowS.Add(newItem);
            }
            // Orders are handed out in creation order, e.g. three adds after a clear get 0, 1 and
            // 2.
            newItem.AbsoluteRowOrder = m_iGanttItemCounter;
            m_iGanttItemCounter++;
            return newItem;
        }

        /// <summary>
        /// 간트차트항목 추가(리스트로된 모든 항목들 넣기)
        /// </summary>
        public CGanttItem AddGanttItemList(CGanttItem newItem)
        {
            // Adds an already built row at the root and numbers it like a new row.
            this.ucGanttTree.RowS.Add(newItem);
            newItem.AbsoluteRowOrder = m_iGanttItemCounter;
            m_iGanttItemCounter++;
            return newItem;
        }

        /// <summary>
        /// LS 주소에 따라 DataType 리턴
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private EMDataType GetLSDataType(string address)
        {
            // Only the first character, upper-cased, decides the type, and an empty address throws
            // in Substring. E.g. "M100", "P20" and "k5" give BIT; "D100" gives WORD, "D100.3"
            // gives BIT, and "T5" gives WORD.
            string addrHeader = address.ToUpper().Substring(0, 1);
            if (addrHeader.Equals("M") || addrHeader.Equals("P") || addrHeader.Equals("F") || addrHeader.Equals("K"))
            {
                return EMDataType.BIT;
            }
            else if (addrHeader.Equals("D") || addrHeader.Equals("R"))
            {
                // For D and R registers a dotted address means one bit of the word, so it is BIT.
                if (address.Split('.').Length > 1)
                {
                    return EMDataType.BIT;
                }
                else
                {
                    return EMDataType.WORD;
                }
            }
            else
            {
                return EMDataType.WORD;
            }
        }

        /// <summary>
        /// 미쓰비시 주소에 따라 DataType 리턴
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private EMDataType GetMitsubishiDataType(string address)
        {
            // Prefix tests are case-sensitive and cover SM, M, L, B, F, SB, X and Y. E.g. "X1F"
            // gives BIT, "m10" does not match, and "D100.2" becomes BIT only through the dot test
            // below.
            if (address.StartsWith("SM") || address.StartsWith("M") || address.StartsWith("L")
                || address.StartsWith("B") || address.StartsWith("F") || address.StartsWith("SB")
                || address.StartsWith("X") || address.StartsWith("Y"))
            {
                return EMDataType.BIT;
            }
            else
            {
                // Any other address is BIT when it contains a dot and WORD otherwise, e.g. "D100"
                // gives WORD.
                if (address.Split('.').Length > 1)
                {
                    return EMDataType.BIT;
                }
                else
                {
                    return EMDataType.WORD;
                }
            }
        }

        /// <summary>
        /// 간트차트항목 추가(시리얼 로그 사용하여 생성) PLC 로우로그 조회 시 사용
        /// </summary>
        public CGanttItem AddGanttItem(CTimeLogS logs, bool bUseUserColor, MachineModel machineModel, CTag ctag = null)
        {
            // The row is added to the tree before parsing, so a failure further on still leaves a
            // row, possibly empty.
            CGanttItem item = AddGanttItem();

            // Defaults to LS for the node builder unless the machine model reports a Mitsubishi
            // maker.
            EMPLCMaker makerType = EMPLCMaker.LS;

            BeginUpdate();

            try
            {
                // Empty parts are dropped by the split, so a key such as "[A][][C]" yields two
                // parts and takes the else branch without a tag.
                string[] addrHierarchy = logs[0].Key.Split(new char[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);

                if (addrHierarchy.Length == 3) // [DATA1][20D100][comment] 형식
                {
                    // A caller-supplied tag is changed in place: its address, maker, type and key
                    // are overwritten.
                    if (ctag == null)
                    {
                        ctag = new CTag();
                    }
                    ctag.Address = addrHierarchy[1];

                    // 시리얼 로그를 이용하여
                    // [시간, 값] 담을 수 있는 Node 형식으로 변경
                    CTimeNodeS cNodeS = new CTimeNodeS();

                    // With a null machine model neither branch runs: the tag keeps its DataType
                    // and the node set's IsBoolType is left as is.
                    if (machineModel != null && machineModel.Maker.Equals("LS"))
                    {
                        ctag.PLCMaker = EMPLCMaker.LS;

                        ctag.DataType = GetLSDataType(ctag.Address);
                        cNodeS.IsBoolType = (ctag.DataType == EMDataType.BIT);
                    }
                    else if (machineModel != null && machineModel.Maker.Equals("MITSUBISHI"))
                    {
                        makerType = EMPLCMaker.MITSUBISHI;

                        ctag.PLCMaker = EMPLCMaker.MITSUBISHI;

                        ctag.DataType = GetMitsubishiDataType(ctag.Address);
                        cNodeS.IsBoolType = (ctag.DataType == EMDataType.BIT);
                    }

                    // Turns the log series into time nodes with start and value data that
                    // AddGanttBarS can walk.
                    cNodeS.Create(logs, makerType);

                    // ctag 내용 입력
                    ctag.Key = logs[0].Key;
                    // Indices follow the non-PLC_JX layout: 0 contact caption, 1 address, 2
                    // comment, 3 "Bit", "Word" or empty, 5 remark.
                    item.Data = ctag;
                    item[0] = LanguageUtil.GetStringLanguage("UCTimeChartControl_Contact");
                    item[1] = ctag.Address;
                    item[2] = ctag.Comment;
                    item[3] = ctag.DataType == EMDataType.BIT ? "Bit" : (ctag.DataType == EMDataType.WORD ? "Word" : "");
                    item[5] = ctag.Remark;

                    item.TimeLogs = logs;

                    if (ctag.DataType == EMDataType.BIT)
                    {
                        // Logs whose value is null are left out of the count. A BIT row with two
                        // or fewer remaining logs turns DarkGray; e.g. logs 1, 0 and null leave
                        // two, so the row is gray.
                        item.BackColor = (logs.Except(logs.Where(x => x.Value.Equals(null)).ToList()).Count() <= 2) ? Color.DarkGray : Color.Transparent;

                        this.AddGanttBarS(item, cNodeS, true, bUseUserColor);
                    }
                    else
                    {
                        // For other types one remaining log is enough for DarkGray; two or more
                        // keep the row transparent.
                        item.BackColor = (logs.Except(logs.Where(x => x.Value.Equals(null)).ToList()).Count() <= 1) ? Color.DarkGray : Color.Transparent;

                        this.AddGanttBarS(item, cNodeS, true, bUseUserColor);
                    }
                }
                else
                {
                    // Keys not in three-part form get no tag and no bars; such a row is only given
                    // a back color.
                    item.BackColor = logs.Count >= 1 ? Color.Transparent : item.BackColor = Color.DarkGray;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, such as an empty log set on logs[0], is swallowed; EndUpdate below
                // still runs and the row is returned.
                ex.Data.Clear();
            }
            EndUpdate();

            return item;
        }

        /// <summary>
        /// 간트차트항목 추가(시리얼 로그 사용하여 생성) PLC 로우로그 조회 시 사용
        /// </summary>
        public CGanttItem AddTagGanttItem(CTimeLogS logs, bool bUseUserColor, MachineModel machineModel, CTag ctag = null)
        {
            // Like the bracketed-key variant, but the whole log key is used as the address, and
            // the machine model must not be null because its Maker is read directly.
            CGanttItem item = AddGanttItem();

            EMPLCMaker makerType = EMPLCMaker.LS;

            BeginUpdate();

            try
            {
                if (ctag == null)
                {
                    ctag = new CTag();
                }

                ctag.Address = logs[0].Key;

                // 시리얼 로그를 이용하여
                // [시간, 값] 담을 수 있는 Node 형식으로 변경
                CTimeNodeS cNodeS = new CTimeNodeS();

                if (machineModel.Maker.Equals("LS"))
                {
                    ctag.PLCMaker = EMPLCMaker.LS;

                    ctag.DataType = GetLSDataType(ctag.Address);
                    cNodeS.IsBoolType = (ctag.DataType == EMDataType.BIT);
                }
                else if (machineModel.Maker.Equals("MITSUBISHI"))
                {
                    makerType = EMPLCMaker.MITSUBISHI;

                    ctag.PLCMaker = EMPLCMaker.MITSUBISHI;

                    ctag.DataType = GetMitsubishiDataType(ctag.Address);
                    cNodeS.IsBoolType = (ctag.DataType == EMDataType.BIT);
                }
                // CreateByTag is the node builder used when the key is a plain tag address.
                cNodeS.CreateByTag(logs, makerType);

                // ctag 내용 입력
                ctag.Key = logs[0].Key;
                item.Data = ctag;
                item[0] = LanguageUtil.GetStringLanguage("UCTimeChartControl_Contact");
                item[1] = ctag.Address;
                item[2] = ctag.Comment;
                item[3] = ctag.DataType == EMDataType.BIT ? "Bit" : (ctag.DataType == EMDataType.WORD ? "Word" : "");
                item[5] = ctag.Remark;

                item.TimeLogs = logs;
                 
                // Fewer than two logs leave the row DarkGray.
                item.BackColor = (logs.Count() >= 2) ? Color.Transparent : item.BackColor = Color.DarkGray;

                this.AddGanttBarS(item, cNodeS, true, bUseUserColor);

            }
            catch (System.Exception ex)
            {
                ex.Data.Clear();
            }
            EndUpdate();

            return item;
        }


        /// <summary>
        /// 간트차트항목 추가(시리얼 로그 사용하여 생성) PLC 로우로그 조회 시 사용
        /// </summary>
        public CGanttItem AddGanttItemNotAddRow(CTimeLogS logs, bool bUseUserColor, MachineModel machineModel, CTag ctag = null)
        {
            // Builds a row without adding it to the tree or using the counter, and creates no
            // bars; bUseUserColor has no effect here.
            CGanttItem item = new CGanttItem();

            EMPLCMaker makerType = EMPLCMaker.LS;

            BeginUpdate();

            try
            {
                string[] addrHierarchy = logs[0].Key.Split(new char[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);

                if (addrHierarchy.Length == 3) // [DATA1][20D100][comment] 형식
                {
                    if (ctag == null)
                    {
                        ctag = new CTag();
                    }
                    ctag.Address = addrHierarchy[1];

                    // 시리얼 로그를 이용하여
                    // [시간, 값] 담을 수 있는 Node 형식으로 변경
                    CTimeNodeS cNodeS = new CTimeNodeS();

                    if (machineModel.Maker.Equals("LS"))
                    {
                        ctag.PLCMaker = EMPLCMaker.LS;

                        ctag.DataType = GetLSDataType(ctag.Address);
                        cNodeS.IsBoolType = (ctag.DataType == EMDataType.BIT);
                    }
                    else if (machineModel.Maker.Equals("MITSUBISHI"))
                    {
                        makerType = EMPLCMaker.MITSUBISHI;

                        ctag.PLCMaker = EMPLCMaker.MITSUBISHI;

                        ctag.DataType = GetMitsubishiDataType(ctag.Address);
                        cNodeS.IsBoolType = (ctag.DataType == EMDataType.BIT);
                    }

                    cNodeS.Create(logs, makerType);

                    // ctag 내용 입력
                    ctag.Key = logs[0].Key;
                    item.Data = ctag;
                    item[0] = LanguageUtil.GetStringLanguage("UCTimeChartControl_Contact");
                    item[1] = ctag.Address;
                    item[2] = ctag.Comment;
                    item[3] = ctag.DataType == EMDataType.BIT ? "Bit" : (ctag.DataType == EMDataType.WORD ? "Word" : "");
                    item[5] = ctag.Remark;

                    item.TimeLogs = logs;
                }
                else
                {
                    // Only rows whose key is not in three-part form get a back color here.
                    item.BackColor = logs.Count >= 1 ? Color.Transparent : item.BackColor = Color.DarkGray;
                }
            }
            catch (System.Exception ex)
            {
                ex.Data.Clear();
            }
            EndUpdate();

            return item;
        }

        /// <summary>
        /// 간트차트항목 추가(시리얼 로그 사용하여 생성) PLC 로우로그 조회 시 사용
        /// </summary>
        public CGanttItem AddTagGanttItemNotAddRow(CTimeLogS logs, bool bUseUserColor, MachineModel machineModel, CTag ctag = null)
        {
            // Plain-address counterpart of AddGanttItemNotAddRow: a detached row with tag columns
            // and logs but no bars.
            CGanttItem item = new CGanttItem();

            EMPLCMaker makerType = EMPLCMaker.LS;

            BeginUpdate();

            try
            {
                if (ctag == null)
                {
                    ctag = new CTag();
                }

                ctag.Address = logs[0].Key;

                // 시리얼 로그를 이용하여
                // [시간, 값] 담을 수 있는 Node 형식으로 변경
                CTimeNodeS cNodeS = new CTimeNodeS();

                if (machineModel.Maker.Equals("LS"))
                {
                    ctag.PLCMaker = EMPLCMaker.LS;

                    ctag.DataType = GetLSDataType(ctag.Address);
                    cNodeS.IsBoolType = (ctag.DataType == EMDataType.BIT);
                }
                else if (machineModel.Maker.Equals("MITSUBISHI"))
                {
                    makerType = EMPLCMaker.MITSUBISHI;

                    ctag.PLCMaker = EMPLCMaker.MITSUBISHI;

                    ctag.DataType = GetMitsubishiDataType(ctag.Address);
                    cNodeS.IsBoolType = (ctag.DataType == EMDataType.BIT);
                }

                cNodeS.CreateByTag(logs, makerType);

                // ctag 내용 입력
                ctag.Key = logs[0].Key;
                item.Data = ctag;
                item[0] = LanguageUtil.GetStringLanguage("UCTimeChartControl_Contact");
                item[1] = ctag.Address;
                item[2] = ctag.Comment;
                item[3] = ctag.DataType == EMDataType.BIT ? "Bit" : (ctag.DataType == EMDataType.WORD ? "Word" : "");
                item[5] = ctag.Remark;

                item.TimeLogs = logs;

                // Fewer than two logs leave the row DarkGray.
                item.BackColor = logs.Count() >= 2 ? Color.Transparent : item.BackColor = Color.DarkGray;
            }
            catch (System.Exception ex)
            {
                ex.Data.Clear();
            }
            EndUpdate();

            return item;
        }

        /// <summary>
        /// 간트차트항목 추가(시리얼 로그 사용하여 생성) PLC 로우로그 조회 시 사용
        /// </summary>
        public List<CGanttItem> AddGanttItem(List<GanttSeqProfile> lstGanttSeqProfiles, List<CTag> lstTag, List<CTimeLogS> lstTimeLogS)
        {
            // Tags and logs are matched by position, so lists of different length return null
            // before any row is added.
            if (lstTag.Count != lstTimeLogS.Count)
            {
                return null;
            }

            List<CGanttItem> list = new List<CGanttItem>();

            this.BeginUpdate();

            try
            {
                // Sorting is off, so entry i still belongs to tag i and to profile i. The profile
                // list must have at least as many entries as there are tags.
                List<CTimeNodeS> lstSortedCTimeNodeS = CreateSortedTagListNodeS(lstTag, lstTimeLogS, false);
                for (int i = 0; i < lstSortedCTimeNodeS.Count; i++)
                {
                    CTimeNodeS cNodeS = lstSortedCTimeNodeS[i];
                    CTag ctag = (CTag)cNodeS.Data;

                    // Rows are added at the root with an empty section text.
                    CGanttItem item = AddItem(null, ctag, "");
                    if (item != null)
                    {
                        // The profile color is set on the row and also passed to the bar builder
                        // as each bar's color.
                        item.Color   = lstGanttSeqProfiles[i].ItemColor;
                        list.Add(item);

                        // Packet and cycle indices follow the Name shift: columns 8 and 9 with
                        // PLC_JX, 7 and 8 otherwise.
                        if (this.m_emPLCMaker == EMPLCMaker.PLC_JX)
                        {
                            item[8] = cNodeS.PacketIndex;
                            item[9] = cNodeS.CycleIndex;
                        }
                        else
                        {
                            item[7] = cNodeS.PacketIndex;
                            item[8] = cNodeS.CycleIndex;
                        }

                        // Replaces the tag clone that AddItem stored with the caller's own tag
                        // object.
                        item.Data = ctag;

                        this.AddGanttBarS(item, cNodeS, true, lstGanttSeqProfiles[i].ItemColor);

                        // The node set is cleared as soon as its bars are built.
                        cNodeS.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
            finally
            {
                // The finally block ends the update and refreshes even after a failure, and the
                // rows added before it are still returned.
                this.EndUpdate();
                this.RefreshView();
            }

            return list;
        }

        /// <summary>
        ///  항목 복사 - 붙여넣기
        /// </summary>
        public void AddCopyPasteGanttItem(CGanttItem cParent, List<CNodeItem> lstData, bool bBlue, bool bUseUserColor)
        {
            // Rebuilds one row per stored top-level node by raising UEventItemTreeViewPaste, whose
            // subscriber must create and return the new row. Without a subscriber the call throws,
            // the catch ends the loop, and the view is still ended and refreshed.
            this.BeginUpdate();

            try
            {
                CGanttItem cCopyItem = new CGanttItem();

                foreach (var item in lstData)
                {
                    // The copied row is focused before the event is raised, so the subscriber can
                    // read it through GetFocusedGanttItem.
                    SetFocusedGanttItem(item.GanttItem);

                    cCopyItem = UEventItemTreeViewPaste();
                    if (cCopyItem != null)
                    {
                        cCopyItem.Data = item.GanttItem.Data;
                        cCopyItem.Color = item.GanttItem.Color;
                        // Besides Data and Color only column 5 is carried over; child nodes in
                        // ChildS are not pasted by this method.
                        cCopyItem[5] = item.GanttItem[5];
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }

            this.EndUpdate();
            this.RefreshView();
        }

        /// <summary>
        /// 항목 복사 - 붙여넣기 추가(NEW)
        /// </summary>
        private void CreateCopyGanttItem(CGanttItem cParent, List<CNodeItem> lstData, bool bBlue, bool bUseUserColor)
        {
            // Recursively adds one row per CTag node under cParent, giving it the node's logs,
            // data and column 4. Nodes whose data is not a CTag are skipped together with their
            // children.
            for (int i = 0; i < lstData.Count; i++)
            {
                CNodeItem cNodeItem = lstData[i];

                if (cNodeItem.GanttItem.Data.GetType() == typeof(CTag))
                {
                    CTag cChildTag = (CTag)cNodeItem.GanttItem.Data;

                    // AddItem stores a clone of the tag; the next lines give the row the node's
                    // own logs and data in its place.
                    CGanttItem childItem = AddItem(cParent, cChildTag, cNodeItem.GanttItem[0].ToString());

                    childItem.TimeLogs = cNodeItem.TimeLogS;

                    childItem.Data = cNodeItem.GanttItem.Data;

                    childItem[4] = cNodeItem.GanttItem[4];

                    cParent?.ExpandAll();

                    if (cNodeItem.HasChild)
                    {
                        // Children go under the row just created, so the copied hierarchy is
                        // rebuilt to any depth.
                        CreateCopyGanttItem(childItem, cNodeItem.ChildS, bBlue, bUseUserColor);
                    }
                }
            }

            cParent?.ExpandAll();
        }

        /// <summary>
        /// 간트차트의 컬럼을 추가
        /// </summary>
        /// <param name="sCaption">컬럼명</param>
        /// <param name="iWidth">컬럼길이</param>
        /// <param name="bAutoFill">자동증/감여부</param>
        /// <param name="bAllowEdit">수정 허용 여부</param>
        /// <returns>트리 컬럼 객체</returns>
        public TreeListColumn AddGanttColumn(string sCaption, int iWidth, bool bAutoFill, bool bAllowEdit)
        {
            // The view column is added to ColumnS first; its ExColumn, the grid column, is then
            // set up to match. bAutoFill is not used.
            this.ucGanttTree.BeginUpdate();

            // 1. 뷰 컬럼을 추가
            CColumnItem newViewColumn = new CColumnItem();
            newViewColumn.Caption = sCaption;
            newViewColumn.Width = iWidth;
            newViewColumn.IsEditable = bAllowEdit;
            this.ucGanttTree.ColumnS.Add(newViewColumn);

            // 2. TreeListColumn을 그리드에 추가
            TreeListColumn treeGridColumn = newViewColumn.ExColumn;
            treeGridColumn.Caption = sCaption;
            treeGridColumn.MinWidth = 10;
            treeGridColumn.Width = iWidth;
            treeGridColumn.Tag = newViewColumn;
            // The grid column is always non-editable in this overload; the edit permission is kept
            // only in the view column's IsEditable.
            treeGridColumn.OptionsColumn.AllowEdit = false;
            treeGridColumn.OptionsColumn.ReadOnly = false;
            treeGridColumn.OptionsColumn.AllowSize = true;
            treeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            treeGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            // The new column is shown last: its visible index is the column count minus one.
            treeGridColumn.VisibleIndex = this.ucGanttTree.ColumnS.Count - 1;
            treeGridColumn.Visible = true;

            // Sort and filter behavior is chosen by comparing the caption with localized texts, so
            // a caption given in another language gets the default settings.
            if (sCaption.Equals(LanguageUtil.GetStringLanguage("UCTimeChartControl_Address")) || sCaption.Equals(LanguageUtil.GetStringLanguage("UCTimeChartControl_Name")))
            {
                treeGridColumn.SortMode = ColumnSortMode.Custom;
            }
            // The log count is treated as an integer so the auto filter keeps rows at or above the
            // typed number; Type filters by prefix, and every other column by substring.
            if (sCaption.Equals(LanguageUtil.GetStringLanguage("UCTimeChartControl_LogCount")))
            {
                treeGridColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
                treeGridColumn.OptionsFilter.AutoFilterCondition = AutoFilterCondition.GreaterOrEqual;
            }
            else
            {
                treeGridColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
                if (sCaption.Equals(LanguageUtil.GetStringLanguage("UCTimeChartControl_Type")))
                {
                    treeGridColumn.OptionsFilter.AutoFilterCondition = AutoFilterCondition.BeginsWith;
                }
                else
                {
                    treeGridColumn.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
                }
            }

            this.ucGanttTree.EndUpdate();
            return treeGridColumn;
        }

        /// <summary>
        /// 간트차트의 컬럼을 추가
        /// </summary>
        /// <param name="sCaption">컬럼명</param>
        /// <param name="iWidth">컬럼길이</param>
        /// <param name="bAutoFill">채우기여부</param>
        /// <param name="bAllowEdit">수정 허용 여부</param>
        /// <param name="exEditor">컬럼 에디터</param>
        /// <returns>트리 컬럼 객체</returns>
        public TreeListColumn AddGanttColumn(string sCaption, int iWidth, bool bAutoFill, bool bAllowEdit, RepositoryItem exEditor)
        {
            // Same as the four-argument overload, except that a given editor is registered with
            // the tree and makes the column editable. Only the Address caption gets custom sorting
            // here, not Name.
            this.ucGanttTree.BeginUpdate();

            // 1. 뷰 컬럼을 추가
            CColumnItem newViewColumn = new CColumnItem();
            newViewColumn.Caption = sCaption;
            newViewColumn.Width = iWidth;
            newViewColumn.IsEditable = bAllowEdit;
            this.ucGanttTree.ColumnS.Add(newViewColumn);

            // 2. TreeListColumn을 그리드에 추가
            TreeListColumn treeGridColumn = newViewColumn.ExColumn;
            treeGridColumn.Caption = sCaption;
            treeGridColumn.MinWidth = 10;
            treeGridColumn.Width = iWidth;
            treeGridColumn.Tag = newViewColumn;
            if (exEditor != null)
            {
                this.ucGanttTree.RepositoryItems.Add(exEditor);
                treeGridColumn.ColumnEdit = exEditor;
                treeGridColumn.OptionsColumn.AllowEdit = true;
            }
            else
            {
                treeGridColumn.OptionsColumn.AllowEdit = false;
            }
            treeGridColumn.OptionsColumn.ReadOnly = false;
            treeGridColumn.OptionsColumn.AllowSize = true;
            treeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            treeGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            treeGridColumn.VisibleIndex = this.ucGanttTree.ColumnS.Count - 1;
            treeGridColumn.Visible = true;
            if (sCaption.Equals(LanguageUtil.GetStringLanguage("UCTimeChartControl_Address")))
            {
                treeGridColumn.SortMode = ColumnSortMode.Custom;
            }
            if (sCaption.Equals(LanguageUtil.GetStringLanguage("UCTimeChartControl_LogCount")))
            {
                treeGridColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
                treeGridColumn.OptionsFilter.AutoFilterCondition = AutoFilterCondition.GreaterOrEqual;
            }
            else
            {
                treeGridColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
                if (sCaption.Equals(LanguageUtil.GetStringLanguage("UCTimeChartControl_Type")))
                {
                    treeGridColumn.OptionsFilter.AutoFilterCondition = AutoFilterCondition.BeginsWith;
                }
                else
                {
                    treeGridColumn.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
                }
            }
            this.ucGanttTree.EndUpdate();

            return treeGridColumn;
        }


        #region [간트차트 항목 삭제]

        /// <summary>
        /// [항목삭제 - 메뉴에서] 선택된 간트차트항목들 삭제
        /// </summary>
        public void RemoveSelectedGanttItems()
        {
            try
            {
                // Deleting is left to the tree; the counter is decreased by one per call, however
                // many rows were deleted.
                ucGanttTree.DeleteSelectedNodes();
                m_iGanttItemCounter--;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
        }

        #endregion



        #region [간트차트 항목 GET]

        /// <summary>
        /// 간트차트항목들 리턴(주소 목록을 이용한 결과물 생성 시 사용)
        /// </summary>
        public CGanttItem[] GetGanttItems(List<CTag> lstTag, List<CTimeLogS> lstTimeLogS, string sRole, bool bBlue)
        {
            // Builds detached rows that are not added to this control's tree. Tags and logs must
            // pair up by position, and a length mismatch returns null.
            if (lstTag.Count != lstTimeLogS.Count)
            {
                return null;
            }
            CGanttItem[] items = new CGanttItem[lstTag.Count];

            List<CTimeNodeS> lstSortedCTimeNodeS = CreateSortedTagListNodeS(lstTag, lstTimeLogS, false);
            // The rows are owned by the node list of a new, throwaway item tree, so they never
            // appear in this control's tree.
            TreeListNodes nodeVisibleNodes = new TreeListNodes(new UCItemTreeView().Tree);
            for (int i = 0; i < lstSortedCTimeNodeS.Count; i++)
            {
                CTimeNodeS cNodeS = lstSortedCTimeNodeS[i];
                CTag cTag = (CTag)cNodeS.Data;

                items[i] = GetItem(nodeVisibleNodes, i, cTag, sRole);

                // Packet and cycle indices always go to columns 7 and 8 here, whatever the maker.
                items[i][7] = cNodeS.PacketIndex;
                items[i][8] = cNodeS.CycleIndex;
                items[i].Data = cTag;

                // User colors are never applied here; bBlue alone decides whether rows become
                // GreenYellow.
                this.AddGanttBarS(items[i], cNodeS, bBlue, false);

                cNodeS.Clear();
            }

            return items;
        }

        /// <summary>
        /// GanttItem얻기
        /// </summary>
        public CGanttItem GetGanttItemByAddress(string address)
        {
            // Compares with column 1, which holds the address without PLC_JX and the name with it.
            // Returns the first match, or null when none matches.
            List<CGanttItem> lstGanttItems = GetListGanttItems();
            return lstGanttItems.Find(x => address.Equals(x.Values[1]));
        }

        /// <summary>
        /// Recursively narrows each copied node's logs to the entries for its tag key (an empty key
        /// for non-tag data) and stamps them with m_dtFirst and m_dtLast.
        /// </summary>
        private void SetTimeLogS(List<CNodeItem> lstNodeItem)
        {
            for (int i = 0; i < lstNodeItem.Count; i++)
            {
                CNodeItem cNodeItem = lstNodeItem[i];

                Object objTag = cNodeItem.GanttItem.Data;

                string sChildValue = string.Empty;

                if (objTag.GetType() == typeof(CTag))
                {
                    sChildValue = ((CTag)objTag).Key;
                }

                if (cNodeItem.TimeLogS != null)
                {
                    CTimeLogS childLogs = cNodeItem.TimeLogS.GetTimeLogS(sChildValue);
                    childLogs.FirstTime = m_dtFirst;       // datetime_picker Start
                    childLogs.LastTime = m_dtLast;         // datetime_picker End

                    cNodeItem.TimeLogS = childLogs;
                }

                if (cNodeItem.HasChild)
                {
                    SetTimeLogS(cNodeItem.ChildS);
                }
            }
        }

        /// <summary>
        /// [모두 꺼진 항목 알람] 없는 항목 배경색 바꾸기(연파랑)
        /// </summary>
        /// <param name="cItem"></param>
        /// <param name="bFragment"></param>
        private void UpdateGantttemBackColor(CGanttItem cItem, bool bFragment)
        {
            // Rows without CTag data are left alone. The highlight color is only ever set, never
            // cleared.
            if (cItem.Data == null || cItem.Data.GetType() != typeof(CTag)) return;

            CTag cTag = (CTag)cItem.Data;

            // In fragment mode, tags not in fragment mode are highlighted; outside fragment mode,
            // rows with no bars are highlighted.
            if (bFragment && cTag.IsFragmentMode == false)
            {
                cItem.BackColor = Color.FromArgb(255, 78, 151, 252);
            }
            else
            {
                if (bFragment == false && (cItem.BarS == null || cItem.BarS.Count == 0))
                {
                    cItem.BackColor = Color.FromArgb(255, 78, 151, 252);
                }
            }
        }
        
        /// <summary>
        /// 간트차트항목 전체리턴
        /// </summary>
        public CGanttItem[] GetArrayGanttItems()
        {
            // Both list getters read every row from the tree; the List version copies them into a
            // new list.
            return ucGanttTree.GetListGanttItems();
        }

        /// <summary>
        /// 간트차트항목 전체리턴
        /// </summary>
        public List<CGanttItem> GetListGanttItems()
        {
            return ucGanttTree.GetListGanttItems().ToList();
        }

        /// <summary>
        /// 간트차트항목 중 Bar가 있는 항목들만 전체리턴
        /// </summary>
        public List<CGanttItem> GetListGanttItemsOnlyHasBar()
        {
            // Rows with no bars are left out, so the result can be shorter than the full row list.
            return ucGanttTree.GetListGanttItemsOnlyHasBar();
        }

        /// <summary>
        /// 간트차트항목 중 최상단 항목리턴
        /// </summary>
        public CGanttItem[] GetRootGanttItems()
        {
            return this.ucGanttTree.GetRootItems();
        }

        /// <summary>
        /// 간트차트항목 중 선택된 항목리턴
        /// </summary>
        public CGanttItem[] GetSelectedGanttItems()
        {
            return this.ucGanttTree.GetSelectedItems();
        }

        /// <summary>
        /// 간트차트항목 중 포커싱 된 항목리턴
        /// </summary>
        public CGanttItem GetFocusedGanttItem()
        {
            CGanttItem gItem = null;
            try
            {
                // A focused row that is not a CGanttItem makes the cast fail; the error is logged
                // and null is returned.
                var view = ucGanttTree.FocusedRow;
                if (view == null)
                {
                    return null;
                }
                gItem = (CGanttItem)view;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
            return gItem;
        }

        #endregion

        #region [간트차트 아이템 SET]

        /// <summary>
        /// 간트차트항목 중 선택된 항목설정
        /// </summary>
        public void SetFocusedGanttItem(CGanttItem cItem)
        {
            try
            {
                // The tree is refreshed at once so the focus change shows without a full view
                // refresh.
                this.ucGanttTree.SetFocusedRow(cItem);
                this.ucGanttTree.Refresh();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
        }

        #endregion
        
        #region [간트차트 화면 조절]

        /// <summary>
        /// 해당 항목 BAR Next
        /// </summary>
        public void MoveToNextTime(CGanttItem cGanttItem)
        {
            // Bar navigation is handled by the chart view for the given row.
            this.ucGanttChart.MoveToNextTime(cGanttItem);
        }

        /// <summary>
        /// 해당 항목 Bar Prev
        /// </summary>
        public void MoveToPrevTime(CGanttItem cGanttItem)
        {
            this.ucGanttChart.MoveToPrevTime(cGanttItem);
        }

        /// <summary>
        /// 마지막 표시 항목으로 이동
        /// </summary>
        public void MoveLastVisibleGanttItem()
        {
            try
            {
                // Failures are only logged to the console.
                ucGanttTree.Tree.MoveLastVisible();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
        }

        #endregion

        /// <summary>
        /// TimeIndicator를 이용하여 간트차트항목들 소팅
        /// </summary>
        /// <param name="index">TimeIndicator 인덱스</param>
        public void SortGanttItemByCriterion(int index)
        {
            // Indices 0 to 5 pick one indicator from three sets of two: 0 and 1 use set 1, 2 and 3
            // use set 2, 4 and 5 use set 3. E.g. index 3 becomes position 1 of set 2. An empty set
            // returns without sorting.
            CGanttItemByTimeComparer cComparer = new CGanttItemByTimeComparer();
            if (index == 0 || index == 1)
            {
                if (ucTimeView.TimeIndicatorS1.Count == 0)
                {
                    return;
                }
                cComparer.CriteriaTime = ucTimeView.TimeIndicatorS1[index].Time;
            }
            else if (index == 2 || index == 3)
            {
                if (ucTimeView.TimeIndicatorS2.Count == 0)
                {
                    return;
                }
                index -= 2;
                cComparer.CriteriaTime = ucTimeView.TimeIndicatorS2[index].Time;
            }
            else if (index == 4 || index == 5)
            {
                if (ucTimeView.TimeIndicatorS3.Count == 0)
                {
                    return;
                }
                index -= 4;
                cComparer.CriteriaTime = ucTimeView.TimeIndicatorS3[index].Time;
            }

            // Only root rows are sorted; children keep their place under their parent.
            CGanttItem[] cItems = GetRootGanttItems();
            if (cItems == null || cItems.Length == 0)
            {
                return;
            }
            List<CGanttItem> list = cItems.ToList();
            // CGanttItemByTimeComparer orders the rows by their relation to CriteriaTime.
            list.Sort(cComparer);

            ucGanttTree.BeginUpdate();

            // The grid's own sorting is cleared first, so it does not override the node order set
            // below.
            ucGanttTree.Tree.ClearSorting();

            for (int i = 0; i < list.Count(); i++)
            {
                // Each node is moved to its position in the sorted list, so the tree order matches
                // the comparer.
                ucGanttTree.Tree.SetNodeIndex(list[i].ExNode, i);
            }

            ucGanttTree.EndUpdate();
        }

        /// <summary>
        /// 두번째 기준시간을 이용하여 간트차트항목들 소팅
        /// </summary>
        /// <param name="cCriteria"></param>
        public void SortGanttItemBySecondActiveTime(CGanttItem cCriteria)
        {
            // Same reordering as the indicator sort, but CGanttItemSecondActiveComparer orders
            // rows against the criteria row.
            CGanttItem[] cItems = GetRootGanttItems();
            if (cItems == null || cItems.Length == 0)
            {
                return;
            }

            List<CGanttItem> list = cItems.ToList();

            CGanttItemSecondActiveComparer cSecondComparer = new CGanttItemSecondActiveComparer();
            cSecondComparer.CriteriaItem = cCriteria;

            list.Sort(cSecondComparer);
            ucGanttTree.BeginUpdate();

            ucGanttTree.Tree.ClearSorting();

            for (int i = 0; i < list.Count(); i++)
            {
                ucGanttTree.Tree.SetNodeIndex(list[i].ExNode, i);
            }
            ucGanttTree.EndUpdate();

        }

        /// <summary>
        /// 첫번째 구간에 Active가 발생하한 항목 기준 정렬
        /// </summary>
        /// <param name="cCriteria"></param>
        public void SortGanttItemByFirstActiveTime(CGanttItem cCriteria)
        {
            // As above, with CGanttItemFirstActiveComparer measuring against the criteria row's
            // first active period.
            CGanttItem[] cItems = GetRootGanttItems();
            if (cItems == null || cItems.Length == 0)
            {
                return;
            }

            List<CGanttItem> list = cItems.ToList();

            CGanttItemFirstActiveComparer cFirstComparer = new CGanttItemFirstActiveComparer();
            cFirstComparer.CriteriaItem = cCriteria;

            list.Sort(cFirstComparer);

            ucGanttTree.BeginUpdate();

            ucGanttTree.Tree.ClearSorting();

            for (int i = 0; i < list.Count(); i++)
            {
                ucGanttTree.Tree.SetNodeIndex(list[i].ExNode, i);
            }

            ucGanttTree.EndUpdate();

        }

        /// <summary>
        /// 간트차트항목 지우기
        /// </summary>
        public void ClearGanttItems()
        {
            this.BeginUpdate();

            try
            {
                #region [ganttitem clear]

                // Each row is taken apart: the bars' back references are cut, then its bars, logs,
                // child list, data and tag are cleared and its node is removed from the grid.
                foreach (var item in GetListGanttItems())
                {
                    foreach (var bar in item.BarS)
                    {
                        bar.Item = null;
                    }
                    item.BarS.Clear();

                    if (item.TimeLogs != null)
                    {
                        item.TimeLogs.Clear();
                    }

                    item.ItemS.Clear();

                    item.Data = null;
                    item.Tag = null;
                    item.ExNode.Remove();
                    item.ExNode = null;
                }

                #endregion

                // After the rows are taken apart, any nodes still left in the tree are cleared.
                ucGanttTree.ClearNodes();

                // Numbering of new rows starts again from 0 after a clear.
                m_iGanttItemCounter = 0;           // 초기화할 때만 해준다!!

                // The chart view keeps its own item and link lists, which are emptied too so no
                // bars of removed rows remain.
                ucGanttChart.ViewItemS.Clear();
                ucGanttChart.ViewLinkS.Clear();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
            this.EndUpdate();
        }
        
        /// <summary>
        /// 간트차트 다시 그리기
        /// </summary>
        public void RefreshGanttChart()
        {
            try
            {
                // Refreshes the time line first, then the tree, then the chart, the same order
                // RefreshView uses for its views.
                ucTimeView.RefreshView();
                ucGanttTree.RefreshView();
                ucGanttChart.RefreshView();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
        }

        #region [시리얼차트 항목 ADD]

        /// <summary>
        /// 시리즈차트항목 추가
        /// </summary>
        public CSeriesItem AddSeriesItem()
        {
            return AddSeriesItem((CSeriesItem)null);
        }

        /// <summary>
        /// 시리즈차트항목 추가(부모 아이템 지정)
        /// </summary>
        public CSeriesItem AddSeriesItem(CSeriesItem nodeParent)
        {
            // The parent argument does not place the row; it is always added to the root list and
            // numbered from the series counter.
            CSeriesItem newItem = new CSeriesItem();
            this.ucSeriesTree.RowS.Add(newItem);
            newItem.AbsoluteRowOrder = m_iSeriesItemCounter;
            m_iSeriesItemCounter++;

            return newItem;
        }

        /// <summary>
        /// 시리즈차트항목 추가(세부 항목들 지정)
        /// </summary>
        public void AddSeriesItem(CSeriesItem cParent, CTag cTag, bool bVisible, CTimeLogS cLogS, bool bRandomColor)
        {
            // Chooses the color, then calls the full overload with the left axis and a scale of 1.
            try
            {
                Color newColor = Color.Green;
                if (bRandomColor)
                {
                    // Each component is drawn from 0 to 254, since the upper bound of Next is
                    // exclusive.
                    Random random = new Random();
                    newColor = Color.FromArgb(random.Next(0, 255), random.Next(0, 255), random.Next(0, 255));
                    // A new Random per call seeded from the clock can repeat the last color when
                    // calls follow each other closely; the 10 ms pause keeps consecutive calls
                    // apart.
                    System.Threading.Thread.Sleep(10);
                }
                AddSeriesItem(cParent, cTag, bVisible, EMReferenceAxis.Left, 1f, newColor, cLogS);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
        }

        /// <summary>
        /// 시리즈차트항목 추가
        /// </summary>
        public void AddSeriesItem(CSeriesItem cParent, CTag cTag, bool bVisible, EMReferenceAxis emAxisType, float nScale, 
                                  Color cColor, CTimeLogS cLogS)
        {
            // A null tag adds nothing, not even an empty row.
            if (cTag == null)
            {
                return;
            }

            BeginUpdate();

            try
            {
                CSeriesItem item = null;
                if (cParent != null)
                {
                    item = AddSeriesItem(cParent);
                }
                else
                {
                    item = AddSeriesItem();
                }

                // Series의 배율, 축 Type, 색상 설정
                item.ReferenceAxis = emAxisType;
                item.Scale = nScale;
                item.Color = cColor;

                // Series의 내용 설정
                item[0] = bVisible;

                if (cTag != null)
                {
                    item.Data = cTag;

                    // The layout follows the maker: PLC_JX puts Name at 1 and shifts the rest; LS
                    // and MITSUBISHI use the plain layout and work out the type from the address.
                    // For any other maker only column 0 is written.
                    if (this.m_emPLCMaker == EMPLCMaker.PLC_JX)
                    {
                        item[1] = cTag.Name;
                        item[2] = cTag.Address;
                        item[3] = cTag.Comment;
                        item[4] = CommonUtils.GetEnumDescription(cTag.DataType);
                        item[5] = item.PointSize;
                        item[6] = item.Color;
                        item[7] = item.ReferenceAxis == EMReferenceAxis.Left ? LanguageUtil.GetStringLanguage("UCTimeChartControl_LAxis") :
                                                                               LanguageUtil.GetStringLanguage("UCTimeChartControl_RAxis");
                        // Max, min and current values start at 0.0; max and min are filled in from
                        // the points below.
                        item[8] = 0.0;
                        item[9] = 0.0;
                        item[10] = 0.0;
                        item[11] = item.Scale;

                        // Without logs the count is 0 and the method ends here, calling EndUpdate
                        // itself because the EndUpdate at the end is not reached.
                        if (cLogS == null || cLogS.Count == 0)
                        {
                            item[12] = 0;
                            EndUpdate();
                            return;
                        }
                        item[13] = cTag.Program;
                    }
                    else if (this.m_emPLCMaker == EMPLCMaker.LS)
                    {
                        item[1] = cTag.Address;
                        item[2] = cTag.Comment;
                        item[3] = GetLSDataType(cTag.Address);
                        item[4] = item.PointSize;
                        item[5] = item.Color;
                        item[6] = item.ReferenceAxis == EMReferenceAxis.Left ? LanguageUtil.GetStringLanguage("UCTimeChartControl_LAxis") :
                                                                               LanguageUtil.GetStringLanguage("UCTimeChartControl_RAxis");
                        item[7] = 0.0;
                        item[8] = 0.0;
                        item[9] = 0.0;
                        item[10] = item.Scale;

                        if (cLogS == null || cLogS.Count == 0)
                        {
                            item[11] = 0;
                            EndUpdate();
                            return;
                        }
                        item[12] = cTag.Program;
                    }
                    else if (this.m_emPLCMaker == EMPLCMaker.MITSUBISHI)
                    {
                        item[1] = cTag.Address;
                        item[2] = cTag.Comment;
                        item[3] = GetMitsubishiDataType(cTag.Address);
                        item[4] = item.PointSize;
                        item[5] = item.Color;
                        item[6] = item.ReferenceAxis == EMReferenceAxis.Left ? LanguageUtil.GetStringLanguage("UCTimeChartControl_LAxis") :
                                                                               LanguageUtil.GetStringLanguage("UCTimeChartControl_RAxis");
                        item[7] = 0.0;
                        item[8] = 0.0;
                        item[9] = 0.0;
                        item[10] = item.Scale;

                        if (cLogS == null || cLogS.Count == 0)
                        {
                            item[11] = 0;
                            EndUpdate();
                            return;
                        }
                        item[12] = cTag.Program;
                    }
                }
                   
                // LS logs are used as passed; for other makers only the entries for the tag key
                // are used, via GetTimeLogS.
                CTimeLogS cLogSPoint = cTag.PLCMaker.Equals(EMPLCMaker.LS) ? cLogS : cLogS.GetTimeLogS(cTag.Key);

                // 로그에서 points를 추가한다.
                if (cLogSPoint != null && cLogSPoint.Count > 0)
                {
                    // Each log becomes a new point with the log's time and value.
                    for (int i = 0; i < cLogSPoint.Count; i++)
                    {
                        CTimeLog cLog = cLogSPoint[i];
                        CSeriesPoint newPoint = new CSeriesPoint(cLog.Time, cLog.Value);
                        item.PointS.Add(newPoint);
                    }
                    if (this.m_emPLCMaker == EMPLCMaker.PLC_JX)
                    {
                        item[12] = cLogSPoint.Count;
                    }
                    else
                    {
                        item[11] = cLogSPoint.Count;
                    }
                    // The log set is emptied after its points are taken; for LS tags this is the
                    // caller's own set.
                    cLogSPoint.Clear();
                }
                if (item.PointS != null && item.PointS.Count > 0)
                {
                    if (this.m_emPLCMaker == EMPLCMaker.PLC_JX)
                    {
                        item[8] = item.PointS.MaxValue;
                        item[9] = item.PointS.MinValue;
                    }
                    else
                    {
                        item[7] = item.PointS.MaxValue;
                        item[8] = item.PointS.MinValue;
                    }
                }

                // The series chart recomputes its axis ranges to include the new points.
                ucSeriesChart.AutoUpdateSeriesAxisRange();

                // Series를 확장해둔다.
                cParent?.ExpandAll();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
            EndUpdate();
        }

        /// <summary>
        /// 시리즈차트항목 추가
        /// </summary>
        public void AddSeriesItem(CSeriesItem cParent, CTag cTag, bool bVisible, EMReferenceAxis emAxisType, float nScale,
                                          float nPointSize, Color cColor, CTimeLogS cLogS)
        {
            // Like the previous overload, but it also sets the line width. Every maker other than
            // PLC_JX takes the plain branch, and the logs are used as passed without key filtering
            // or clearing.
            if (cTag == null)
            {
                return;
            }

            BeginUpdate();

            try
            {
                CSeriesItem item = null;
                if (cParent != null)
                {
                    item = AddSeriesItem(cParent);
                }
                else
                {
                    item = AddSeriesItem();
                }

                // Series의 배율, 축 Type, 색상 설정
                item.ReferenceAxis = emAxisType;
                item.Scale = nScale;
                item.PointSize = nPointSize;
                item.Color = cColor;

                // Series의 내용 설정
                item[0] = bVisible;

                if (cTag != null)
                {
                    item.Data = cTag;
                    if (this.m_emPLCMaker == EMPLCMaker.PLC_JX)
                    {
                        item[1] = cTag.Name;
                        item[2] = cTag.Address;
                        item[3] = cTag.Comment;
                        item[4] = CommonUtils.GetEnumDescription(cTag.DataType);
                        item[5] = item.PointSize;
                        item[6] = item.Color;
                        item[7] = item.ReferenceAxis == EMReferenceAxis.Left ? LanguageUtil.GetStringLanguage("UCTimeChartControl_LAxis") :
                                                                               LanguageUtil.GetStringLanguage("UCTimeChartControl_RAxis");
                        item[8] = 0.0;
                        item[9] = 0.0;
                        item[10] = 0.0;
                        item[11] = item.Scale;

                        if (cLogS == null || cLogS.Count == 0)
                        {
                            item[12] = 0;
                            EndUpdate();
                            return;
                        }
                        item[13] = cTag.Program;
                    }
                    else
                    {
                        item[1] = cTag.Address;
                        item[2] = cTag.Comment;
                        // The type shown is always worked out by the LS address rules in this
                        // branch.
                        item[3] = GetLSDataType(cTag.Address);
                        item[4] = item.PointSize;
                        item[5] = item.Color;
                        item[6] = item.ReferenceAxis == EMReferenceAxis.Left ? LanguageUtil.GetStringLanguage("UCTimeChartControl_LAxis") :
                                                                               LanguageUtil.GetStringLanguage("UCTimeChartControl_RAxis");
                        item[7] = 0.0;
                        item[8] = 0.0;
                        item[9] = 0.0;
                        item[10] = item.Scale;

                        if (cLogS == null || cLogS.Count == 0)
                        {
                            item[11] = 0;
                            EndUpdate();
                            return;
                        }
                        item[12] = cTag.Program;
                    }
                }

                CTimeLogS cLogSPoint = cLogS;

                // 로그에서 points를 추가한다.
                if (cLogSPoint != null && cLogSPoint.Count > 0)
                {
                    for (int i = 0; i < cLogSPoint.Count; i++)
                    {
                        CTimeLog cLog = cLogSPoint[i];
                        CSeriesPoint newPoint = new CSeriesPoint(cLog.Time, cLog.Value);
                        item.PointS.Add(newPoint);
                    }
                    if (this.m_emPLCMaker == EMPLCMaker.PLC_JX)
                    {
                        item[12] = cLogSPoint.Count;
                    }
                    else
                    {
                        item[11] = cLogSPoint.Count;
                    }
                }
                if (item.PointS != null && item.PointS.Count > 0)
                {
                    if (this.m_emPLCMaker == EMPLCMaker.PLC_JX)
                    {
                        item[8] = item.PointS.MaxValue;
                        item[9] = item.PointS.MinValue;
                    }
                    else
                    {
                        item[7] = item.PointS.MaxValue;
                        item[8] = item.PointS.MinValue;
                    }
                }

                ucSeriesChart.AutoUpdateSeriesAxisRange();

                // Series를 확장해둔다.
                cParent?.ExpandAll();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
            EndUpdate();
        }

        /// <summary>
        /// 시리즈차트항목 추가
        /// </summary>
        public void AddSeriesItem(CSeriesItem cParent, CTag cTag, bool bVisible, EMReferenceAxis emAxisType, float nScale,
                                  float nPointSize, Color cColor, CSeriesPointS cLogS)
        {
            // Adds a series from prepared points. The series tree's nodes are cleared first.
            if (cTag == null)
            {
                return;
            }

            BeginUpdate();

            try
            {
                ucSeriesTree.ClearNodes();

                CSeriesItem item = null;
                if (cParent != null)
                {
                    item = AddSeriesItem(cParent);
                }
                else
                {
                    item = AddSeriesItem();
                }

                // Series의 배율, 축 Type, 색상 설정
                item.ReferenceAxis = emAxisType;
                item.Scale = nScale;
                item.PointSize = nPointSize;
                item.Color = cColor;

                // Series의 내용 설정
                item[0] = bVisible;

                if (cTag != null)
                {
                    item.Data = cTag;

                    if (this.m_emPLCMaker == EMPLCMaker.PLC_JX)
                    {
                        item[1] = cTag.Name;
                        item[2] = cTag.Address;
                        item[3] = cTag.Comment;
                        item[4] = CommonUtils.GetEnumDescription(cTag.DataType);
                        item[5] = item.PointSize;
                        item[6] = item.Color;
                        item[7] = item.ReferenceAxis == EMReferenceAxis.Left ? LanguageUtil.GetStringLanguage("UCTimeChartControl_LAxis") :
                                                                               LanguageUtil.GetStringLanguage("UCTimeChartControl_RAxis");
                        item[8] = 0.0;
                        item[9] = 0.0;
                        item[10] = 0.0;
                        item[11] = item.Scale;

                        if (cLogS == null || cLogS.Count == 0)
                        {
                            item[12] = 0;
                            EndUpdate();
                            return;
                        }
                        item[13] = cTag.Program;
                    }
                    else
                    {
                        item[1] = cTag.Address;
                        item[2] = cTag.Comment;
                        item[3] = CommonUtils.GetEnumDescription(cTag.DataType);
                        item[4] = item.PointSize;
                        item[5] = item.Color;
                        item[6] = item.ReferenceAxis == EMReferenceAxis.Left ? LanguageUtil.GetStringLanguage("UCTimeChartControl_LAxis") :
                                                                               LanguageUtil.GetStringLanguage("UCTimeChartControl_RAxis");
                        item[7] = 0.0;
                        item[8] = 0.0;
                        item[9] = 0.0;
                        item[10] = item.Scale;

                        if (cLogS == null || cLogS.Count == 0)
                        {
                            item[11] = 0;
                            EndUpdate();
                            return;
                        }
                        item[12] = cTag.Program;
                    }
                }

                // 로그에서 points를 추가한다.
                if (item.PointS != null && item.PointS.Count > 0)
                {
                    // When the row already had points, max and min come from those points and the
                    // new points are appended afterwards.
                    if (this.m_emPLCMaker == EMPLCMaker.PLC_JX)
                    {
                        item[8] = item.PointS.MaxValue;
                        item[9] = item.PointS.MinValue;
                    }
                    else
                    {
                        item[7] = item.PointS.MaxValue;
                        item[8] = item.PointS.MinValue;
                    }
                    item.PointS.AddRange(cLogS);
                }
                else
                {
                    // A new row normally has no points, so the points are copied and max, min and
                    // count are taken from the point set.
                    item.PointS.AddRange(cLogS);

                    if (this.m_emPLCMaker == EMPLCMaker.PLC_JX)
                    {
                        item[8] = cLogS.MaxValue;
                        item[9] = cLogS.MinValue;

                        item[12] = cLogS.Count;
                    }
                    else
                    {
                        item[7] = cLogS.MaxValue;
                        item[8] = cLogS.MinValue;

                        item[11] = cLogS.Count;
                    }
                }
                ucSeriesChart.AutoUpdateSeriesAxisRange();

                // Series를 확장해둔다.
                cParent?.ExpandAll();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
            EndUpdate();
        }

        /// <summary>
        /// 시리즈차트의 컬럼을 추가
        /// </summary>
        /// <param name="sCaption">컬럼명</param>
        /// <param name="iWidth">컬럼길이</param>
        /// <param name="bAutoFill">채우기 여부</param>
        /// <param name="bAllowEdit">수정 허용 여부</param>
        /// <returns>트리 컬럼 객체</returns>
        public TreeListColumn AddSeriesColumn(string sCaption, int iWidth, bool bAutoFill, bool bAllowEdit)
        {
            // Series columns get no sort or filter settings here; InitColumn sets custom sorting
            // on the returned column where needed. bAutoFill is not used.
            this.ucSeriesTree.BeginUpdate();

            // 1. 뷰 컬럼을 추가
            CColumnItem newViewColumn = new CColumnItem();
            newViewColumn.Caption = sCaption;
            newViewColumn.Width = iWidth;
            newViewColumn.IsEditable = bAllowEdit;
            this.ucSeriesTree.ColumnS.Add(newViewColumn);

            // 2. TreeListColumn을 그리드에 추가
            TreeListColumn treeGridColumn = newViewColumn.ExColumn;
            treeGridColumn.Caption = sCaption;
            treeGridColumn.Width = iWidth;
            treeGridColumn.MinWidth = 10;
            treeGridColumn.Tag = newViewColumn;
            // As in the gantt overload, the grid column is non-editable unless an editor is given.
            treeGridColumn.OptionsColumn.AllowEdit = false;
            treeGridColumn.OptionsColumn.ReadOnly = false;
            treeGridColumn.OptionsColumn.AllowSize = true;
            treeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            treeGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            treeGridColumn.VisibleIndex = this.ucSeriesTree.ColumnS.Count - 1;
            treeGridColumn.Visible = true;

            this.ucSeriesTree.EndUpdate();

            return treeGridColumn;
        }

        /// <summary>
        /// 시리즈차트의 컬럼을 추가
        /// </summary>
        /// <param name="sCaption">컬럼명</param>
        /// <param name="iWidth">컬럼길이</param>
        /// <param name="bAutoFill">채우기 여부</param>
        /// <param name="bAllowEdit">수정 허용 여부</param>
        /// <param name="exEditor">컬럼 에디터</param>
        /// <returns>트리 컬럼 객체</returns>
        public TreeListColumn AddSeriesColumn(string sCaption, int iWidth, bool bAutoFill, bool bAllowEdit, RepositoryItem exEditor)
        {
            // A given editor is registered with the series tree and makes the column editable.
            this.ucSeriesTree.BeginUpdate();

            // 1. 뷰 컬럼을 추가
            CColumnItem newViewColumn = new CColumnItem();
            newViewColumn.Caption = sCaption;
            newViewColumn.Width = iWidth;
            newViewColumn.IsEditable = bAllowEdit;
            this.ucSeriesTree.ColumnS.Add(newViewColumn);

            // 2. TreeListColumn을 그리드에 추가
            TreeListColumn treeGridColumn = newViewColumn.ExColumn;
            treeGridColumn.Caption = sCaption;
            treeGridColumn.Width = iWidth;
            treeGridColumn.MinWidth = 10;
            treeGridColumn.Tag = newViewColumn;
            if (exEditor != null)
            {
                this.ucSeriesTree.RepositoryItems.Add(exEditor);
                treeGridColumn.ColumnEdit = exEditor;
                treeGridColumn.OptionsColumn.AllowEdit = true;
            }
            else
            {
                treeGridColumn.OptionsColumn.AllowEdit = false;
            }
            treeGridColumn.OptionsColumn.ReadOnly = false;
            treeGridColumn.OptionsColumn.AllowSize = true;
            treeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            treeGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            treeGridColumn.VisibleIndex = this.ucSeriesTree.ColumnS.Count - 1;
            treeGridColumn.Visible = true;

            this.ucSeriesTree.EndUpdate();

            return treeGridColumn;
        }

        /// <summary>
        /// 시리즈차트 [축 그리기]
        /// </summary>
        public void AutoUpdateSeriesAxis()
        {
            // Works out each axis range from the shown root series, each multiplied by its scale.
            // With no root series both axes are set to 0..1.
            CSeriesItem[] cRootItems = GetRootSeriesItems();
            if (cRootItems == null || cRootItems.Length == 0)
            {
                this.ucSeriesAxisL.AutoUpdateRange(0, 1);
                this.ucSeriesAxisR.AutoUpdateRange(0, 1);
                return;
            }

            bool bLeftFirst = true;
            bool bRightFirst = true;

            double dblLeftMax = 0;
            double dblLeftMin = 0;
            double dblRightMax = 0;
            double dblRightMin = 0;

            for (int i = 0; i < cRootItems.Length; i++)
            {
                CSeriesItem cItem = cRootItems[i];
                // Hidden series do not count toward either axis.
                if (!cItem.ShowPoint)
                {
                    continue;
                }

                // Scale applies to both ends, so a negative scale swaps them; Max and Min restore
                // the order. E.g. max 10 and min -2 with scale -0.5 give 1 and -5.
                double dblMax = cItem.PointS.MaxValue * cItem.Scale;
                double dblMin = cItem.PointS.MinValue * cItem.Scale;

                double dblHigh = Math.Max(dblMax, dblMin);
                double dblLow = Math.Min(dblMax, dblMin);

                if (cItem.ReferenceAxis == EMReferenceAxis.Left)
                {
                    // The first shown series of each axis sets that axis's range; later series
                    // only widen it.
                    if (bLeftFirst)
                    {
                        dblLeftMax = dblHigh;
                        dblLeftMin = dblLow;
                        bLeftFirst = false;
                        continue;
                    }
                    if (dblHigh > dblLeftMax)
                    {
                        dblLeftMax = dblHigh;
                    }
                    if (dblLeftMin > dblLow)
                    {
                        dblLeftMin = dblLow;
                    }
                }
                else // EMReferenceAxis.Right
                {
                    if (bRightFirst)
                    {
                        dblRightMax = dblHigh;
                        dblRightMin = dblLow;
                        bRightFirst = false;
                        continue;
                    }
                    if (dblHigh > dblRightMax)
                    {
                        dblRightMax = dblHigh;
                    }
                    if (dblRightMin > dblLow)
                    {
                        dblRightMin = dblLow;
                    }
                }

            }

            double dblLeftUpper = dblLeftMax;
            double dblLeftLower = dblLeftMin;
            double dblRightUpper = dblRightMax;
            double dblRightLower = dblRightMin;

            // A flat range is widened by 1 so the axis has a nonzero span. E.g. all values 3 give
            // 3..4, and an axis with no series gets 0..1.
            if (dblLeftUpper == dblLeftLower)   dblLeftUpper++;
            if (dblRightUpper == dblRightLower) dblRightUpper++;

            this.ucSeriesAxisL.AutoUpdateRange(dblLeftLower, dblLeftUpper);
            this.ucSeriesAxisR.AutoUpdateRange(dblRightLower, dblRightUpper); 
        }

        /// <summary>
        /// 시리즈차트항목들 리턴
        /// </summary>
        public CSeriesItem[] GetListSeriesItems()
        {
            // Row lists come from the series tree; GetRootSeriesItems returns only the top-level
            // rows, which AutoUpdateSeriesAxis uses.
            return ucSeriesTree.GetListSeriesItems();
        }

        /// <summary>
        /// 시리즈차트항목 중 최상단 항목리턴
        /// </summary>
        public CSeriesItem[] GetRootSeriesItems()
        {
            return ucSeriesTree.GetRootSeriesItems();
        }
        #endregion

        #region [시리얼차트 항목 삭제]

        /// <summary>
        /// 시리즈차트항목 제거
        /// </summary>
        public void RemoveSeriesItem(CSeriesItem cItem)
        {
            try
            {
                // Deletes the tree's selected rows; the argument is not used.
                this.ucSeriesTree.DeleteSelectedNodes();
                this.ucSeriesChart.AutoUpdateSeriesAxisRange();
                this.ucSeriesChart.RefreshView();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
        }

        /// <summary>
        /// 선택된 시리즈차트항목 제거
        /// </summary>
        public void RemoveSelectedSeriesItems()
        {
            try
            {
                // The series counter is decreased by one per call, however many rows were deleted.
                this.ucSeriesTree.DeleteSelectedNodes();

                m_iSeriesItemCounter--;

                this.ucSeriesChart.AutoUpdateSeriesAxisRange();
                this.ucSeriesChart.RefreshView();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
        }

        /// <summary>
        /// 시리즈차트항목 지우기
        /// </summary>
        public void ClearSeriesItems()
        {
            this.BeginUpdate();

            try
            {
                // Nodes and rows are both cleared so no rows are left, and numbering restarts from
                // 0.
                this.ucSeriesTree.ClearNodes();
                this.ucSeriesTree.RowS.Clear();

                m_iSeriesItemCounter = 0;

                // With the tree already empty, this delete has no rows left to remove.
                this.ucSeriesTree.DeleteSelectedNodes();

                this.ucSeriesChart.AutoUpdateSeriesAxisRange();
                this.ucSeriesChart.RefreshView();

            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
            this.EndUpdate();
        }
        /// <summary>
        /// 시리즈차트 다시 그리기
        /// </summary>
        public void RefreshSeriesChart()
        {
            try
            {
                // Refreshes every series view; RefreshView leaves the series chart out, so this
                // method covers it.
                ucTimeView.RefreshView();
                ucSeriesTree.RefreshView();
                ucSeriesChart.RefreshView();
                ucSeriesAxisL.RefreshView();
                ucSeriesAxisR.RefreshView();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error : {0} [{1}]", ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ex.Data.Clear();
            }
        }
        #endregion

        #region [화면 조절]

        /// <summary>
        /// 타임라인 Zoom in
        /// </summary>
        public void ZoomIn()
        {
            // Zooming is applied to the time line and the left axis only; the right axis is left
            // out.
            this.ucTimeView.ZoomIn();
            this.ucSeriesAxisL.ZoomIn();
        }
        /// <summary>
        /// 타임라인 Zoom out
        /// </summary>
        public void ZoomOut()
        {
            this.ucTimeView.ZoomOut();
            this.ucSeriesAxisL.ZoomOut();
        }
        /// <summary>
        /// 타임라인 Zoom reset
        /// </summary>
        public void ResetZoom()
        {
            // Reset applies to the gantt chart and the left axis; the time line is not reset here.
            this.ucGanttChart.ResetZoom();
            this.ucSeriesAxisL.ResetZoom();
        }
        /// <summary>
        /// 상하 화면 비율 설정
        /// </summary>
        public void ZoomByRatio(float ratio)
        {
            // ZoomByRatio and UpDownZoomByRatio do the same work on the gantt chart and the left
            // axis.
            this.ucGanttChart.ZoomByRatio(ratio);
            this.ucSeriesAxisL.ZoomByRatio(ratio);
        }

        /// <summary>
        /// 상하 화면 비율 설정
        /// </summary>
        public void UpDownZoomByRatio(float ratio)
        {
            this.ucGanttChart.ZoomByRatio(ratio);
            this.ucSeriesAxisL.ZoomByRatio(ratio);
        }


        /// <summary>
        /// 좌우 화면 비율 설정
        /// </summary>
        public void LeftRightZoomByRatio(float ratio)
        {
            ((UCTimeLineView)this.TimeView).Zoom(ratio);
        }

        /// <summary>
        /// Zoom-In 최소단위 설정
        /// </summary>
        public void SetZoomInLimit()
        {
            // The minimum zoom-in unit is set on the gantt chart only.
            this.ucGanttChart.SetZoomInLimit();
        }

        /// <summary>
        /// 화면 갱신 허용
        /// </summary>
        public void BeginUpdate()
        {
            // Suspends drawing in every child view. Each call must be paired with EndUpdate, which
            // this class's methods do around their batch changes.
            this.ucTimeView.BeginUpdate();
            this.ucGanttTree.BeginUpdate();
            this.ucGanttItemScrollBar.BeginUpdate();
            this.ucSeriesTree.BeginUpdate();
            this.ucGanttChart.BeginUpdate();
            this.ucSeriesChart.BeginUpdate();
            this.ucSeriesAxisL.BeginUpdate();
            this.ucSeriesAxisR.BeginUpdate();
        }

        /// <summary>
        /// 화면 갱신 끝
        /// </summary>
        public void EndUpdate()
        {
            // Resumes the views in the same order BeginUpdate suspended them.
            this.ucTimeView.EndUpdate();
            this.ucGanttTree.EndUpdate();
            this.ucGanttItemScrollBar.EndUpdate();
            this.ucSeriesTree.EndUpdate();
            this.ucGanttChart.EndUpdate();
            this.ucSeriesChart.EndUpdate();
            this.ucSeriesAxisL.EndUpdate();
            this.ucSeriesAxisR.EndUpdate();
        }

        /// <summary>
        /// 화면갱신
        /// </summary>
        public void RefreshView()
        {

            // Refreshes the time line, both trees, the item scroll bar and both axes. The two
            // chart views are not included, so callers that changed chart content also call their
            // RefreshView.
            this.ucTimeView.RefreshView();
            this.ucGanttTree.RefreshView();
            this.ucGanttItemScrollBar.RefreshView();
            this.ucSeriesTree.RefreshView();
            this.ucSeriesAxisL.RefreshView();
            this.ucSeriesAxisR.RefreshView();
        }
        #endregion

        #region [Event 처리]

        /// <summary>
        /// 선택된 시간 범위 리턴
        /// </summary>
        /// <param name="dtStart">판독 시작</param>
        /// <param name="dtEnd">판독 종료</param>
        /// <returns><c>true</c>유효범위 <c>false</c>잘못된범위</returns>
        public bool GetSelectedTimeGap(out DateTime dtStart, out DateTime dtEnd, int iTimeIndicatorSetIdx)
        {
            // The time line works out the gap from the chosen indicator set; false means the range
            // is not valid.
            return this.ucTimeView.GetSelectedTimeGap(out dtStart, out dtEnd, iTimeIndicatorSetIdx);
        }

        /// <summary>
        /// 타임라인 설정
        /// </summary>
        /// <param name="dtStart">이벤트 구간 시작</param>
        /// <param name="dtEnd">이벤트 구간 끝</param>
        public void SetTimeRange(DateTime dtStart, DateTime dtEnd)
        {
            // The range change is batched, then the view scrolls to its start.
            this.ucTimeView.BeginUpdate();
            this.ucTimeView.SetTimeRange(dtStart, dtEnd);
            this.ucTimeView.EndUpdate();

            this.ucTimeView.FirstVisibleTime = dtStart;
        }
        
        /// <summary>
        /// 타임라인의 현재 보고 있는 첫번째 시점 설정
        /// </summary>
        public void SetFirstVisibleTime(DateTime dtTime)
        {
            // Only the scroll position changes; the range stays as it is.
            this.ucTimeView.BeginUpdate();
            this.ucTimeView.FirstVisibleTime = dtTime;
            this.ucTimeView.EndUpdate();
        }
        /// <summary>
        /// 시리즈차트 영역 보이기/감추기
        /// </summary>
        public void SetVisibleSerialArea(bool visible)
        {
            // Hides or shows the series panel inside its split panel.
            this.pnlSeriesArea.Visible = visible;
        }

        /// <summary>
        /// 간트차트 영역 - 시리얼 영역의 SplitDistance Set하기
        /// </summary>
        public void SetSplitterDistance(int iValue)
        {
            // Negative values are ignored; other values set the top panel's height directly.
            if (iValue < 0)
                return;
            this.spltLayout.Panel1.Height = iValue;
        }

        #endregion


        /// <summary>
        /// 태그 설명 변경가능여부
        /// </summary>
        public void EnableEditDescription(bool bEditable)
        {
            // The series tree is always left editable; only the gantt tree follows the argument.
            this.ucSeriesTree.Tree.OptionsBehavior.Editable = true;

            // Every gantt column is made read-only first, and only Explanation and Program are
            // then opened according to the argument.
            this.ucGanttTree.Tree.OptionsBehavior.Editable = bEditable;
            for (int i = 0; i < this.ucGanttTree.Tree.Columns.Count; i++)
            {
                this.ucGanttTree.Tree.Columns[i].OptionsColumn.AllowEdit = false;
                this.ucGanttTree.Tree.Columns[i].OptionsColumn.ReadOnly = true;
            }
            // Columns are found by a field name equal to the localized caption.
            TreeListColumn colExplanation = this.ucGanttTree.Tree.Columns.ColumnByFieldName(LanguageUtil.GetStringLanguage("UCTimeChartControl_Explanation"));
            colExplanation.OptionsColumn.AllowEdit = bEditable;
            colExplanation.OptionsColumn.ReadOnly = !bEditable;

            TreeListColumn colProgram = this.ucGanttTree.Tree.Columns.ColumnByFieldName(LanguageUtil.GetStringLanguage("UCTimeChartControl_Program"));
            colProgram.OptionsColumn.AllowEdit = bEditable;
            colProgram.OptionsColumn.ReadOnly = !bEditable;
        }

        // TimeChart베이스
        public void FilteringItems(int count)
        {
            // The filter string is the localized text followed by the count.
            ucGanttTree.Tree.ActiveFilterString = LanguageUtil.GetStringLanguage("UCNewVerticalTimeChartControl_Section1") + " " + count.ToString();
        }


        private void SetEditable(bool bValue)
        {
            // The series tree is always set editable; the gantt tree and both charts follow the
            // value.
            this.m_bEditable = bValue;
            this.ucGanttTree.IsEditable = this.m_bEditable;
            this.ucSeriesTree.IsEditable = true;
            this.ucGanttChart.IsEditable = this.m_bEditable;
            this.ucSeriesChart.IsEditable = this.m_bEditable;
        }

        private CGanttItem AddItem(CGanttItem cParentItem, CTag cTag, string sRole)
        {
            // A non-null parent puts the row under it; otherwise it goes to the root.
            CGanttItem itemAddr = cParentItem != null ? this.AddGanttItem(cParentItem) : this.AddGanttItem();
            // The tag is read here before any null check, so it must not be null.
            itemAddr.IsBoolType = (cTag.DataType == EMDataType.BIT);

            itemAddr[0] = sRole;

            // PLC_JX puts Name at 1 and Program at 10; other makers put Address at 1 and Remark at
            // 5.
            if (this.m_emPLCMaker == EMPLCMaker.PLC_JX)
            {
                if (cTag != null)
                {
                    itemAddr[1] = cTag.Name;
                    itemAddr[2] = cTag.Address;
                    itemAddr[3] = cTag.Comment;
                    itemAddr[4] = CommonUtils.GetEnumDescription(cTag.DataType);
                    itemAddr[10] = cTag.Program;
                }
            }
            else
            {
                if (cTag != null)
                {
                    itemAddr[1] = cTag.Address;
                    itemAddr[2] = cTag.Comment;
                    itemAddr[3] = CommonUtils.GetEnumDescription(cTag.DataType);
                    itemAddr[5] = cTag.Remark;
                }
            }

            // The row stores the result of cTag.Clone rather than the caller's tag.
            itemAddr.Data = cTag.Clone() as CTag;

            return itemAddr;
        }

        /// <summary>
        /// Builds one node set per tag and log pair, in order, so entry i belongs to tag i. Every
        /// caller shown passes false, so the comparer sort is not used.
        /// </summary>
        private List<CTimeNodeS> CreateSortedTagListNodeS(List<CTag> lstTag, List<CTimeLogS> lstTimeLogS, bool bSort)
        {
            List<CTimeNodeS> lstCTimeNodeS = new List<CTimeNodeS>();

            for (int i = 0; i < lstTag.Count; i++)
            {
                CTag ctag = lstTag[i];
                CTimeLogS cTimeLogS = lstTimeLogS[i];

                CTimeNodeS cNodeS = null;
                // Empty or null logs give an empty node set so the tag still gets an entry.
                if (cTimeLogS != null && cTimeLogS.Count != 0)
                    cNodeS = new CTimeNodeS(ctag, cTimeLogS, cTimeLogS.FirstTime, cTimeLogS.LastTime);
                else
                    cNodeS = new CTimeNodeS();

                if (cNodeS == null)
                {
                    cNodeS = new CTimeNodeS();
                }

                cNodeS.IsBoolType = (ctag.DataType == EMDataType.BIT);
                // The logs must not be null here, because their packet and cycle indices are read.
                cNodeS.PacketIndex = cTimeLogS.PacketIndex;
                cNodeS.CycleIndex = cTimeLogS.CycleIndex;
                cNodeS.Data = ctag;

                lstCTimeNodeS.Add(cNodeS);
            }

            if (bSort)
            {
                lstCTimeNodeS.Sort(new CTimeNodeSComparer());
            }

            return lstCTimeNodeS;
        }

        /// <summary>
        /// Recursively gives every CTag node a node set built from its logs. Each node's TimeLogS
        /// must not be null.
        /// </summary>
        private void CreateSortedCopyListNodeS(List<CNodeItem> lstData, bool bUserColor)
        {
            for (int i = 0; i < lstData.Count; i++)
            {
                CNodeItem cItem = lstData[i];

                Object objTag = cItem.GanttItem.Data;

                if (objTag.GetType() == typeof(CTag))
                {
                    CTag ctag = (CTag)objTag;

                    CTimeNodeS cNodeS = null;
                    
                    if (cItem.TimeLogS.Count <= 0)
                        cNodeS = new CTimeNodeS();
                    else
                        cNodeS = new CTimeNodeS(ctag, cItem.TimeLogS, cItem.TimeLogS.FirstTime, cItem.TimeLogS.LastTime);

                    cNodeS.Data = ctag;

                    cNodeS.PacketIndex = cItem.TimeLogS.PacketIndex;
                    cNodeS.CycleIndex = cItem.TimeLogS.CycleIndex;

                    cNodeS.IsBoolType = (ctag.DataType == EMDataType.BIT);

                    cItem.TimeNodeS = cNodeS;
                }

                // Children are handled whatever the parent's data type.
                if (cItem.HasChild)
                {
                    CreateSortedCopyListNodeS(cItem.ChildS, bUserColor);
                }
            }
        }

        /// <summary>
        /// Builds a detached row owned by the given node list; it is never added to this control's
        /// tree.
        /// </summary>
        private CGanttItem GetItem(TreeListNodes owner, int intID, CTag cTag, string sRole)
        {
            CGanttItem newItem = new CGanttItem(intID, owner);
            newItem.IsBoolType = (cTag.DataType == EMDataType.BIT);

            newItem[0] = sRole;

            if (cTag != null)
            {
                newItem[1] = cTag.Address;
                newItem[2] = cTag.Comment;
                newItem[3] = CommonUtils.GetEnumDescription(cTag.DataType);
                // Program goes to column 9 here, while AddItem puts it at 10 under PLC_JX.
                newItem[9] = cTag.Program;
            }
            newItem.Data = cTag;

            return newItem;
        }

        #region [이벤트 등록/해제]

        /// <summary>
        /// 수동 이벤트 등록
        /// </summary>
        protected void RegisterManualEvent()
        {
            // Called once from Load; every hook here has a matching removal in OnHandleDestroyed,
            // so adding a hook needs both.
            this.Resize += new EventHandler(UCTimeChartControl_Resize);

            this.UEventGanttChartZoomDrag += new UEventHandlerGanttChartZoomDrag(ucLogicChart_UEventGanttChartZoomDrag);

            this.spltLayout.SplitterMoved += new EventHandler(spltLayout_SplitterMoved);
            
            // 시작종료
            this.TimeView.UEventTimeIndicatorChanged += new UEventHandlerTimeLineViewTimeIndicatorchanged(this.GenerateTimeIndicatorChangeEvent);
            // Time line changes are raised again as this control's own events through the Generate
            // handlers.
            this.TimeView.UEventTimeCriteriaChanged += new UEventHandlerTimeLineViewTimeCriteriachanged(this.GenerateTimeCriteriaChangeEvent);
            this.TimeView.UEventTimeLineViewTimeDoublClicked += new UEventHandlerTimeLineViewTimeDoublClicked(this.GenerateTimeLineViewTimeDoublClickedEvent);

            // 스케치 화면
            this.ucGanttTree.UEventColumnSortValues += new UEventHandlerItemTreeViewColumnSortValues(ItemTree_UEventColumnSortValues);
            // A tree refresh also refreshes the item scroll bar, keeping it in step with the rows.
            this.ucGanttTree.UEventViewRefreshed += new UEventHandlerViewRefreshed(this.GenerateGanttTreeRefreshedEvent);
            this.ucGanttChart.UEventBarClicked += new UEventHandlerGanttChartBarClicked(this.GenerateGanttBarClickedEvent);
            
            this.ucGanttTree.UEventZoomed += new UEventHandlerGanttTreeViewZoomed(ucGanttTree_UEventZoomed);
            this.ucTimeView.UEventZoomed += new UEventHandlerTimeLineViewZoomed(ucTimeView_UEventZoomed);
            this.ucGanttTree.UEventCopyDragDrop += new UEventHandlerItemTreeViewCopybyDragDrop(ucGanttTree_UEventCopyDragDrop);
            this.ucGanttChart.UEventGanttChartMoveOnKey += new UEventHandlerGanttChartMoveOnKey(ucGanttChart_UEventGanttChartMoveOnKey);
            this.ucGanttTree.UEventTextEditing += new UEventHandlerItemTreeViewTextEditing(ucGanttTree_UEventTextEditing);
            this.ucGanttTree.UEventTextEditComplete += new UEventHandlerItemTreeViewTextEditComplete(ucGanttTree_UEventTextEditComplete);
            this.ucSeriesTree.UEventColumnSortValues += new UEventHandlerItemTreeViewColumnSortValues(ItemTree_UEventColumnSortValues);
            this.ucGanttChart.UEventGanttChartZoom += new UEventHandlerGanttChartZoom(ucGanttChart_UEventGanttChartZoom);
            // Selection and delete notices from the tree and chart are passed on through the
            // forwarders below.
            this.ucGanttChart.UEventBarSelected += new UEventHandlerGanttChartSelectGanttItem(UcGanttChart_UEventBarSelected);
            this.ucGanttTree.UEventTreeSelected += new UEventHandlerGanttChartSelectGanttItem(UcGanttTree_UEventTreeSelected);
            this.ucGanttTree.UEventGanttChartDeleteGanttItem += new UEventHandlerGanttChartDeleteGanttItem(UcGanttTree_UEventGanttChartDeleteGanttItem);


        }

        /// <summary>
        /// Removes the hooks made in RegisterManualEvent and those made in the designer and
        /// InitColumn before the base handle is destroyed.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            this.Resize -= new EventHandler(UCTimeChartControl_Resize);

            this.UEventGanttChartZoomDrag -= new UEventHandlerGanttChartZoomDrag(ucLogicChart_UEventGanttChartZoomDrag);

            this.spltLayout.SplitterMoved -= new EventHandler(spltLayout_SplitterMoved);

            this.TimeView.UEventTimeIndicatorChanged -= new UEventHandlerTimeLineViewTimeIndicatorchanged(this.GenerateTimeIndicatorChangeEvent);
            this.TimeView.UEventTimeCriteriaChanged -= new UEventHandlerTimeLineViewTimeCriteriachanged(this.GenerateTimeCriteriaChangeEvent);
            this.TimeView.UEventTimeLineViewTimeDoublClicked -= new UEventHandlerTimeLineViewTimeDoublClicked(this.GenerateTimeLineViewTimeDoublClickedEvent);

            this.ucGanttTree.UEventColumnSortValues -= new UEventHandlerItemTreeViewColumnSortValues(ItemTree_UEventColumnSortValues);
            this.ucGanttTree.UEventViewRefreshed -= new UEventHandlerViewRefreshed(this.GenerateGanttTreeRefreshedEvent);
            this.ucGanttChart.UEventBarClicked -= new UEventHandlerGanttChartBarClicked(this.GenerateGanttBarClickedEvent);
            
            this.ucGanttTree.UEventZoomed -= new UEventHandlerGanttTreeViewZoomed(ucGanttTree_UEventZoomed);
            this.ucTimeView.UEventZoomed -= new UEventHandlerTimeLineViewZoomed(ucTimeView_UEventZoomed);
            this.ucGanttTree.UEventCopyDragDrop -= new UEventHandlerItemTreeViewCopybyDragDrop(ucGanttTree_UEventCopyDragDrop);
            this.ucGanttChart.UEventGanttChartMoveOnKey -= new UEventHandlerGanttChartMoveOnKey(ucGanttChart_UEventGanttChartMoveOnKey);
            this.ucGanttTree.UEventTextEditing -= new UEventHandlerItemTreeViewTextEditing(ucGanttTree_UEventTextEditing);
            this.ucGanttTree.UEventTextEditComplete -= new UEventHandlerItemTreeViewTextEditComplete(ucGanttTree_UEventTextEditComplete);

            this.ucSeriesTree.UEventColumnSortValues -= new UEventHandlerItemTreeViewColumnSortValues(ItemTree_UEventColumnSortValues);
            
            this.ucGanttChart.UEventGanttChartZoom -= new UEventHandlerGanttChartZoom(ucGanttChart_UEventGanttChartZoom);
            this.ucGanttChart.UEventBarSelected -= new UEventHandlerGanttChartSelectGanttItem(UcGanttChart_UEventBarSelected);
            this.ucGanttTree.UEventTreeSelected -= new UEventHandlerGanttChartSelectGanttItem(UcGanttTree_UEventTreeSelected);

            this.ucGanttTree.UEventGanttChartDeleteGanttItem -= new UEventHandlerGanttChartDeleteGanttItem(UcGanttTree_UEventGanttChartDeleteGanttItem);


            // The splitter, collapse and mouse hooks come from the designer and are removed here
            // too.
            this.spltSeries.SplitterMoved -= new SplitterEventHandler(spltSeries_SplitterMoved);
            this.spltGantt.SplitterMoved -= new SplitterEventHandler(spltGantt_SplitterMoved);
            this.spltLayout.SplitterMoved -= new EventHandler(spltLayout_SplitterMoved);
            this.spltLayout.SplitGroupPanelCollapsing -= new SplitGroupPanelCollapsingEventHandler(this.spltLayout_SplitGroupPanelCollapsing);
            this.spltLayout.SplitGroupPanelCollapsed -= new SplitGroupPanelCollapsedEventHandler(this.spltLayout_SplitGroupPanelCollapsed);

            this.ucGanttChart.MouseLeave -= new EventHandler(ucGanttChart_MouseLeave);
            this.ucGanttChart.MouseHover -= new EventHandler(ucGanttChart_MouseHover);

            this.ucGanttTree.UEventCellValueChagned -= new UEventHandlerItemTreeViewCellValueChanged(ucTimeChart_UEventGanttItemCellValueChanged);
            this.ucSeriesTree.UEventCellValueChagned -= new UEventHandlerItemTreeViewCellValueChanged(ucTimeChart_UEventSeriesItemCellValueChanged);

            // A full garbage collection is requested before the base class handles the
            // destruction.
            GC.Collect();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Each forwarder raises its event only when a handler is attached.
        /// </summary>
        private void UcGanttTree_UEventGanttChartDeleteGanttItem()
        {
            if (this.UEventGanttChartDeleteGanttItem == null) return;
            this.UEventGanttChartDeleteGanttItem();
        }

        private void UcGanttTree_UEventTreeSelected()
        {
            if (this.UEventTreeSelected == null) return;
            this.UEventTreeSelected();
        }

        private void UcGanttChart_UEventBarSelected()
        {
            if (this.UEventBarSelected == null) return;
            this.UEventBarSelected();
        }
        
        /// <summary>
        /// ganttchart 높이 기준 setListRow Set
        /// </summary>
        private void ucGanttChart_UEventGanttChartZoom(object sender, int iPt_y, int iDelta)
        {
            // Turns a wheel zoom on the gantt chart into a zoom of the tree rows, using the time
            // line's current zoom as a percentage.
            this.BeginUpdate();
            // Visible unit width over base unit width, times 100. E.g. a visible width of 30 with
            // a unit width of 20 gives 150.
            float iRatio = (float)((this.ucTimeView.VisibleUnitWidth / this.ucTimeView.UnitWidth) * 100);

            // 확대
            if (iDelta > 0)
            {
                // A positive delta calls ZoomOut on the tree, a negative one ZoomIn, and zero does
                // nothing.
                this.ucGanttTree.ZoomOut(iRatio);
            }
            // 축소
            else if (iDelta < 0)
            {
                this.ucGanttTree.ZoomIn(iRatio);
            }
            this.EndUpdate();
        }

        /// <summary>
        /// gantt Complete
        /// </summary>
        private void ucGanttTree_UEventTextEditComplete()
        {
            if (this.UEventTextEditComplete == null)
                return;
            this.UEventTextEditComplete();
        }

        /// <summary>
        /// gantt Textediting
        /// </summary>
        private void ucGanttTree_UEventTextEditing()
        {
            if (this.UEventTextEditing == null)
                return;
            this.UEventTextEditing();
        }

        /// <summary>
        /// GanttChart 막대 클릭시 발생되는 이벤트
        /// </summary>
        private void GenerateGanttBarClickedEvent(object sender, CGanttBar cBar)
        {
            // The clicked bar is passed on with this control as sender.
            if (this.UEventBarClicked == null) return;
            this.UEventBarClicked(this, cBar);
        }


        /// <summary>
        /// 간트 트리의 스크롤바 갱신
        /// </summary>
        private void GenerateGanttTreeRefreshedEvent(object sender)
        {
            this.ucGanttItemScrollBar.RefreshView();
        }

        /// <summary>
        /// 타임라인에 지시선 표시 시점 변경시 채크 이벤트 호출
        /// </summary>
        private void GenerateTimeIndicatorChangeEvent(object sender, CTimeIndicatorS cIndicators, int iTimeIndicatorSetIdx)
        {
            if (this.UEventTimeIndicatorChanged == null) return;
            this.UEventTimeIndicatorChanged(this, cIndicators, iTimeIndicatorSetIdx);
        }

        /// <summary>
        /// 타임라인에 기준시간 표시 시점 변경시 채크 이벤트 호출
        /// </summary>
        private void GenerateTimeCriteriaChangeEvent(object sender, CTimeIndicator cCriteria)
        {
            // A null criteria is dropped and not raised.
            if (cCriteria == null) return;
            if (this.UEventTimeCriteriaChanged == null) return;
            this.UEventTimeCriteriaChanged(this, cCriteria);
        }

        /// <summary>
        /// 타임라인 두번 클릭시 발생하는 이벤트
        /// </summary>
        private void GenerateTimeLineViewTimeDoublClickedEvent(object sender, DateTime dtTime)
        {
            // Passes on the double-clicked time with this control as sender.
            if (this.UEventTimeLineViewTimeDoublClicked == null) return;
            this.UEventTimeLineViewTimeDoublClicked(this, dtTime);
        }

        #region [컨트롤 크기/구역 조절 함수]

        /// <summary>
        /// 컨트롤 로드되면 발생
        /// </summary>
        private void UCTimeChartControl_Load(object sender, EventArgs e)
        {
            // Runs once; later Load events return here.
            if (isLoaded)
                return;

            // Layout comes first so the panels have their sizes before events and columns are set
            // up.
            UCTimeChartControl_Resize(null, EventArgs.Empty);

            // 수동 이벤트 등록
            RegisterManualEvent();

            // 컬럼 생성
            InitColumn();

            // Cell edits reach the handlers only once the trees count as loaded.
            ucGanttTree.Loaded = true;
            ucSeriesTree.Loaded = true;

            // Marked only after columns and hooks exist.
            isLoaded = true;
        }

        /// <summary>
        /// 컨트롤의 사이즈가 변경되면 발생
        /// </summary>
        protected void UCTimeChartControl_Resize(object sender, EventArgs e)
        {
            int iWidth = this.pnlSeriesChart.Width;

            // The gantt item scroll bar is pinned to the right edge at full height. E.g. a
            // 545-wide chart and a 16-wide bar give a left of 529.
            this.pnlGanttItemScrollbar.Left = this.pnlGanttChart.Width - this.pnlGanttItemScrollbar.Width;
            this.pnlGanttItemScrollbar.Top = 0;
            this.pnlGanttItemScrollbar.Height = this.pnlGanttChart.Height;


            // SeriesAxisL, SeriesAxisR 크기와 위치 변경
            this.ucSeriesAxisL.Left = 0;
            this.ucSeriesAxisL.Top = 0;
            this.ucSeriesAxisL.Height = this.pnlSeriesChart.Height;

            // The right axis sits just left of the axis scroll bar. E.g. 545 - 16 - 50 gives 479.
            this.ucSeriesAxisR.Left = this.pnlSeriesChart.Width - this.pnlSeriesAxisScrollbar.Width - this.ucSeriesAxisR.Width;
            this.ucSeriesAxisR.Top = 0;
            this.ucSeriesAxisR.Height = this.pnlSeriesChart.Height;

            // SeriesAxisScrollbar 크기와 위치 변경
            this.pnlSeriesAxisScrollbar.Left = this.pnlSeriesChart.Width - this.pnlSeriesAxisScrollbar.Width;
            this.pnlSeriesAxisScrollbar.Top = 0;
            this.pnlSeriesAxisScrollbar.Height = this.pnlSeriesChart.Height;

            // Chart widths follow their panels, since these are set directly rather than by
            // docking.
            this.ucGanttChart.Width = this.pnlGanttChart.Width;
            this.ucSeriesChart.Width = this.pnlSeriesChart.Width;
            
            this.ucTimeScrollBar.Width = this.pnlTimeScrollbar.Width;

            // 뷰를 갱신해준다.
            RefreshView();
        }

        private void spltGantt_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The partner splitter's handler is removed while its position is copied, so copying
            // does not call this handler back. The hook is restored and the layout redone.
            this.spltSeries.SplitterMoved -= new SplitterEventHandler(spltSeries_SplitterMoved);
            this.spltSeries.SplitPosition = this.spltGantt.SplitPosition;
            this.spltSeries.SplitterMoved += new SplitterEventHandler(spltSeries_SplitterMoved);
            UCTimeChartControl_Resize(null, EventArgs.Empty);
        }

        private void spltSeries_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Mirror of the gantt splitter handler: the gantt splitter follows the series
            // splitter.
            this.spltGantt.SplitterMoved -= new SplitterEventHandler(spltGantt_SplitterMoved);
            this.spltGantt.SplitPosition = this.spltSeries.SplitPosition;
            this.spltGantt.SplitterMoved += new SplitterEventHandler(spltGantt_SplitterMoved);
            UCTimeChartControl_Resize(null, EventArgs.Empty);
        }

        /// <summary>
        /// 스플릿 구역의 위치가 변경되면 발생
        /// </summary>
        protected void splitArea_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Redoes the layout whenever a splitter that uses this handler moves.
            UCTimeChartControl_Resize(null, EventArgs.Empty);
        }

        /// <summary>
        /// 스플릿 구역의 위치가 변경되었을 때
        /// </summary>
        private void spltLayout_SplitterMoved(object sender, EventArgs e)
        {
            // Moving the top/bottom split changes both chart areas, so the layout is redone.
            UCTimeChartControl_Resize(null, EventArgs.Empty);
        }

        /// <summary>
        /// spltLayout의 Panel이 Collapse 될 때 발생
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spltLayout_SplitGroupPanelCollapsing(object sender, SplitGroupPanelCollapsingEventArgs e)
        {
        }

        /// <summary>
        /// spltLayout의 Panel이 Collapse 됐을 때 발생
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spltLayout_SplitGroupPanelCollapsed(object sender, SplitGroupPanelCollapsedEventArgs e)
        {
            // When the series panel collapses, the time scroll bar moves into the gantt chart
            // area; when it reopens, the bar moves back. The Contains checks keep repeated events
            // from moving it twice.
            if (e.Collapsed)
            {
                if (pnlSeriesChartArea.Controls.Contains(pnlTimeScrollbar))
                {
                    // The bar is undocked, moved and docked at the bottom of its new parent.
                    // BringToFront puts the Fill panel first in z-order, so WinForms docks it last
                    // and it fills only the space above the bar.
                    this.pnlTimeScrollbar.Dock = DockStyle.None;
                    this.pnlSeriesChartArea.Controls.Remove(this.pnlTimeScrollbar);
                    this.pnlGanttChartArea.Controls.Add(this.pnlTimeScrollbar);
                    this.pnlTimeScrollbar.Dock = DockStyle.Bottom;
                    this.pnlGanttChart.BringToFront();
                }
            }
            else
            {
                // Reverse move when the series panel is shown again; pnlSeriesChart is brought to
                // front for the same docking reason.
                if (pnlGanttChartArea.Controls.Contains(pnlTimeScrollbar))
                {
                    this.pnlTimeScrollbar.Dock = DockStyle.None;
                    this.pnlGanttChartArea.Controls.Remove(this.pnlTimeScrollbar);
                    this.pnlSeriesChartArea.Controls.Add(this.pnlTimeScrollbar);
                    this.pnlTimeScrollbar.Dock = DockStyle.Bottom;
                    this.pnlSeriesChart.BringToFront();
                }
            }

            // Layout is redone for the new arrangement.
            UCTimeChartControl_Resize(null, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// 간트차트 항목셀 값이 변경됐을 때 호출
        /// </summary>
        private void ucTimeChart_UEventGanttItemCellValueChanged(object sender, CColumnItem column, CRowItem row, object value)
        {
            // Chooses the action from the column caption. Only Explanation, Remark and Program
            // edits are handled; rows without data are ignored.
            CGanttItem item = row as CGanttItem;

            string sColumn = column.ExColumn.Caption;

            if ((row == null) || (item.Data == null))
            {
                return;
            }

            // The new comment goes to the tag and to column 2, and the series tree redraws its
            // descriptions so both trees match.
            if (sColumn == LanguageUtil.GetStringLanguage("UCTimeChartControl_Explanation"))
            {
                CTag ctag = item.Data as CTag;

                if (ctag == null)
                {
                    return;
                }

                ctag.Comment = (string)value;
                item.Values[2] = (string)value;
                this.ucSeriesTree.RefreshDesc();
            }
            else if (sColumn == "Remark")
            {
                CTag ctag = item.Data as CTag;

                if (ctag == null)
                {
                    return;
                }

                // Remark goes to the tag and column 5; the series tree is refreshed only when the
                // edit came from a series tree view.
                ctag.Remark = (string)value;
                item.Values[5] = (string)value;

                if (sender is UCSeriesTreeView)
                    this.ucSeriesTree.RefreshRemark();

                // Only Remark edits are raised as this control's cell change event.
                if (this.UEventCellValueChagned == null)
                    return;
                this.UEventCellValueChagned(this, column, row, value);
            }
            else if (sColumn == LanguageUtil.GetStringLanguage("UCTimeChartControl_Program"))
            {
                CTag ctag = item.Data as CTag;

                if (ctag == null)
                {
                    return;
                }

                // Program goes to the tag and column 9, and the series tree redraws its program
                // texts.
                ctag.Program = (string)value;
                item.Values[9] = (string)value;
                this.ucSeriesTree.RefreshProgram();
            }
        }

        /// <summary>
        /// 시리즈차트 항목셀 값이 변경됐을 때 호출
        /// </summary>
        private void ucTimeChart_UEventSeriesItemCellValueChanged(object sender, CColumnItem column, CRowItem row, object value)
        {
            // Chooses the action from the column caption; every path that gets past the null check
            // ends with both series views refreshed.
            CSeriesItem item = row as CSeriesItem;

            string sColumn = column.ExColumn.Caption;

            if ((row == null) || (item.Data == null))
            {
                return;
            }

            if (sColumn == LanguageUtil.GetStringLanguage("UCTimeChartControl_Display"))
            {
                // Showing or hiding a series changes which points count, so the axes are
                // recomputed.
                item.ShowPoint = (bool)value;
                item.Values[0] = (bool)value;
                AutoUpdateSeriesAxis();
            }
            else if (sColumn == LanguageUtil.GetStringLanguage("UCTimeChartControl_Explanation"))
            {
                CTag ctag = item.Data as CTag;

                if (ctag != null)
                {
                    ctag.Comment = (string)value;
                    item.Values[2] = (string)value;
                    this.ucGanttTree.RefreshDesc();
                }

            }
            else if (sColumn == LanguageUtil.GetStringLanguage("UCTimeChartControl_Color"))
            {
                item.Color = (Color)value;
                item.Values[5] = (Color)value;
            }
            else if (sColumn == LanguageUtil.GetStringLanguage("UCTimeChartControl_Axis"))
            {
                // Left when the chosen caption starts with "L", otherwise right; the axes are
                // recomputed for the move.
                item.ReferenceAxis = ((string)value).StartsWith("L") ? EMReferenceAxis.Left : EMReferenceAxis.Right;
                item.Values[6] = (string)value;
                AutoUpdateSeriesAxis();
            }
            else if (sColumn == "선굵기")
            {
                float fValue = 0;
                if (float.TryParse(value.ToString(), out fValue) == false) return;                
                // The width is 1 plus a tenth of the typed value, e.g. 5 gives 1.5. Text that
                // cannot be parsed leaves everything as it was.
                item.PointSize = 1.0f + (fValue / 10);
                item.Values[4] = fValue;
                RefreshView();
                ucSeriesChart.RefreshView();
            }
            else if (sColumn == LanguageUtil.GetStringLanguage("UCTimeChartControl_Scale"))
            {
                decimal dblValue = 0;
                if (decimal.TryParse(value.ToString(), out dblValue) == false) return;

                // The scale is parsed as a decimal, stored as a float, and the axes are recomputed
                // with it.
                item.Scale = (float)dblValue;
                item.Values[10] = dblValue;
                AutoUpdateSeriesAxis();
            }
            else if (sColumn == LanguageUtil.GetStringLanguage("UCTimeChartControl_Program"))
            {
                CTag ctag = item.Data as CTag;
                if (ctag != null)
                {
                    // Program goes to the tag and column 12, and the gantt tree redraws its
                    // program texts.
                    ctag.Program = (string)value;
                    item.Values[12] = (string)value;
                    this.ucGanttTree.RefreshProgram();
                }
            }

            // Refreshes the general views and the series chart, which RefreshView leaves out.
            RefreshView();
            ucSeriesChart.RefreshView();
        }

        /// <summary>
        /// 시리즈차트 관련 컬럼 정렬 메소드
        /// </summary>
        private void ItemTree_UEventColumnSortValues(object sender, UEventTreeViewSortValuesEventArgs e)
        {
            // Null values and the Name column keep the tree's default order; other custom-sort
            // columns are ordered by address.
            if ((e.Value1 == null) || (e.Value2 == null) || (e.Column.Name == LanguageUtil.GetStringLanguage("UCTimeChartControl_Name")))
            {
                return;
            }

            // Handled tells the tree to use this result instead of its own comparison.
            e.SortResult = CTimeChartHelper.SortAddress(e.Value1.ToString(), e.Value2.ToString());
            e.Handled = true;
        }

        /// <summary>
        /// 필터패널 보이기 감추기
        /// </summary>
        private void chkShowFilterPanel_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 트리 항목 스크롤 설정
        /// </summary>
        private void ucTimeView_UEventZoomed(float nRatio)
        {
            // Forwards only when a handler is attached.
            if (this.UEventTimeLineZoomed == null)
                return;
            this.UEventTimeLineZoomed(nRatio);
        }

        /// <summary>
        /// 트리 항목 스크롤 설정
        /// </summary>
        private void ucGanttTree_UEventZoomed(float nUpDownRatio, float nLRRatio)
        {
            if (this.UEventGanttTreeZoomed == null)
                return;
            this.UEventGanttTreeZoomed(nUpDownRatio, nLRRatio);
        }

        private void ucGanttChart_UEventGanttChartMoveOnKey(object sender, bool bIsLeft)
        {
            // Arrow keys scroll only while the mouse is over the gantt chart, 10 scroll units per
            // key press.
            if (!m_bIsChartHover) return;

            if (bIsLeft)
            {
                this.ucTimeScrollBar.ScrollValue -= 10;
            }
            else
            {
                this.ucTimeScrollBar.ScrollValue += 10;
            }
        }

        private void ucGanttTree_UEventCopyDragDrop(object oData, int iTargetNodeIdx)
        {
            // Passes on the dropped data and the target node index.
            if (this.UEventCopybyDragDrop == null)
                return;
            this.UEventCopybyDragDrop(oData, iTargetNodeIdx);
        }

        private void ucGanttChart_MouseHover(object sender, EventArgs e)
        {
            // Hover marks the chart as the target for arrow-key scrolling until the mouse leaves.
            m_bIsChartHover = true;
        }

        private void ucGanttChart_MouseLeave(object sender, EventArgs e)
        {
            m_bIsChartHover = false;
        }

        #endregion

        #endregion

        public List<string> GetGroupNames()
        {
            // Collects the distinct column-2 texts of rows whose tag comment is "group tag" in any
            // letter case; rows without a tag or comment are skipped.
            List<string> lstGroup = new List<string>();
            try
            {
               foreach (CGanttItem item in GetArrayGanttItems().ToList().FindAll(x => "group tag".Equals((x.Data as CTag)?.Comment?.ToLower())))
                {
                    // Each text is added once, in the order the rows are found.
                    if (lstGroup.Exists(x => x.Equals(item.Values[2])) == false)
                    {
                        lstGroup.Add(item.Values[2].ToString());
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return lstGroup;
        }

        /// <summary>
        /// 해당 gantt Item이 Tag Item인지 판단
        /// </summary>
        /// <returns></returns>
        public bool IsTagItem(CGanttItem cItem)
        {
            // Returns true for any non-null row whose Data is not null, whatever its type.
            bool bResult = false;

            if ((cItem != null) && (cItem.Data != null))
            {
                bResult = true;
            }

            else if ((cItem != null) && (cItem.Data != null) && (cItem.Data.GetType() == typeof(CTag)))
            {
                bResult = true;
            }

            return bResult;
        }
    }
}
