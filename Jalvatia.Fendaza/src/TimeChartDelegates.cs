/*
 * Declares the delegate types for the timing-chart controls' events, grouped under regions named
 * after the controls: shared canvas and scrolling notices, timeline navigation and zoom, Gantt bar
 * and link edits, chart-level commands, tree edits, and context-menu commands. Most take the
 * sender first, so one handler can serve several controls. Those without a sender give the handler
 * no way to tell which control raised the event. All of them return nothing except the paste
 * delegate, whose result the raiser reads back.
 */
using System;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    // Event handler types of the timing-chart controls. Each signature is the one its raise site
    // passes and its handlers take.

    #region 공통 (canvas, tree, collections, scrollbar)
    public delegate void UEventHandlerViewRefreshed(object sender);
    /// <summary>
    /// Carries only the added CRowItem and no index, so a handler that needs the row's position
    /// must find it from the row or its collection.
    /// </summary>
    public delegate void UEventHandlerRowItemsRowAdded(object sender, CRowItem cRow);
    /// <summary>
    /// Reuses the Windows Forms ScrollEventArgs, so handlers read the scroll type and the old and
    /// new values the same way a ScrollBar.Scroll handler would.
    /// </summary>
    public delegate void UEventHandlerScrollMoveControl(object sender, ScrollEventArgs e);
    #endregion

    #region 타임라인 (UCTimeLineView)
    /// <summary>
    /// These six carry only the sender. A handler that needs the new first visible time, range or
    /// zoom state must read it back from the sender after casting it from object.
    /// </summary>
    public delegate void UEventHandlerTimeLineViewFirstVisibleTimeChanged(object sender);
    public delegate void UEventHandlerTimeLineViewTimeRangeChanged(object sender);
    public delegate void UEventHandlerTimeLineViewZoomIn(object sender);
    public delegate void UEventHandlerTimeLineViewZoomOut(object sender);
    public delegate void UEventHandlerTimeLineViewTimeMoveStart(object sender);
    public delegate void UEventHandlerTimeLineViewTimeMoveEnd(object sender);
    /// <summary>
    /// Carries a TimeSpan, a duration rather than a point in time, unlike the DateTime of the
    /// double-click delegate below.
    /// </summary>
    public delegate void UEventHandlerTimeLineViewTimeMoving(object sender, TimeSpan tsSpan);
    /// <summary>
    /// Has the same shape as the moving delegate but is a separate type. A method with this
    /// signature can be subscribed to either, yet an instance of one cannot be assigned to the
    /// other without wrapping.
    /// </summary>
    public delegate void UEVentHandlerTimeMinMaxChecked(object sender, TimeSpan tsSpan);
    /// <summary>
    /// Passes the whole CTimeIndicatorS collection plus an int index, so the handler picks out the
    /// changed set through that index.
    /// </summary>
    public delegate void UEventHandlerTimeLineViewTimeIndicatorchanged(object sender, CTimeIndicatorS cIndicators, int iTimeIndicatorSetIdx);
    public delegate void UEventHandlerTimeLineViewTimeCriteriachanged(object sender, CTimeIndicator cCriteria);
    /// <summary>
    /// Gives an absolute DateTime for the clicked spot rather than an offset.
    /// </summary>
    public delegate void UEventHandlerTimeLineViewTimeDoublClicked(object sender, DateTime dtTime);
    /// <summary>
    /// Has no sender parameter, so when several timelines share one handler, the float ratio alone
    /// cannot say which one zoomed.
    /// </summary>
    public delegate void UEventHandlerTimeLineViewZoomed(float nRatio);
    #endregion

    #region 간트차트 (UCGanttChartView)
    /// <summary>
    /// Each bar and link delegate passes the affected CGanttBar or CGanttLink object itself, so
    /// handlers work on that instance directly.
    /// </summary>
    public delegate void UEventHandlerGanttChartBarCreated(object sender, CGanttBar cBar);
    public delegate void UEventHandlerGanttChartBarRemoved(object sender, CGanttBar cBar);
    public delegate void UEventHandlerGanttChartBarMoved(object sender, CGanttBar cBar);
    public delegate void UEventHandlerGanttChartBarResized(object sender, CGanttBar cBar);
    public delegate void UEventHandlerGanttChartBarClicked(object sender, CGanttBar cBar);
    public delegate void UEventHandlerGanttChartBarDoubleClicked(object sender, CGanttBar cBar);
    public delegate void UEventHandlerGanttChartLinkCreated(object sender, CGanttLink cLink);
    public delegate void UEventHandlerGanttChartLinkRemoved(object sender, CGanttLink cLink);
    public delegate void UEventHandlerGanttChartLinkClicked(object sender, CGanttLink cLink);
    public delegate void UEventHandlerGanttChartLinkDoubleClicked(object sender, CGanttLink cLink);
    /// <summary>
    /// Like the row-click and select delegates after it, this one omits the sender and hands over
    /// only the CGanttItem, or nothing at all.
    /// </summary>
    public delegate void UEventHandlerGanttChartCheckEdited(CGanttItem cItem);
    public delegate void UEventHandlerGanttChartRowClick(CGanttItem cItem);
    public delegate void UEventHandlerGanttChartSelectGanttItem();
    /// <summary>
    /// The bool chooses the direction, with true meaning the left-hand move as the parameter name
    /// puts it.
    /// </summary>
    public delegate void UEventHandlerGanttChartMoveOnKey(object sender, bool bIsLeft);
    /// <summary>
    /// Takes an integer position and delta, while the X, Y and XY variants below take floats, so a
    /// handler written for one cannot be attached to the others.
    /// </summary>
    public delegate void UEventHandlerGanttChartZoom(object sender, int iPosY, int iDelta);
    public delegate void UEventHandlerGanttChartZoom_X(object sender, float fPosX, float fDelta);
    public delegate void UEventHandlerGanttChartZoom_Y(object sender, float fPosY, float fDelta);
    public delegate void UEventHandlerGanttChartZoom_XY(object sender, float fPosX, float fPosY, float fDelta);
    #endregion

    #region 타임차트 컨트롤 (UCTimeChartControl)
    /// <summary>
    /// These parameterless delegates carry no sender or data, so a handler acts on state it already
    /// holds.
    /// </summary>
    public delegate void UEventHandlerGanttChartZoomDrag();
    /// <summary>
    /// Reports two float ratios, vertical first and horizontal second, in that parameter order.
    /// </summary>
    public delegate void UEventHandlerGanttTreeViewZoomed(float nUpDownRatio, float nLRRatio);
    public delegate void UEventHandlerGanttChartDeleteGanttItem();
    public delegate void UEventHandlerTBSSendDrawIndicator1();
    public delegate void UEventHandlerTBSSendDrawIndicator2();
    public delegate void UEventHandlerTBSSendDrawIndicator3();
    /// <summary>
    /// Returns the row the host created for the paste, or null when nothing was pasted.
    /// </summary>
    public delegate CGanttItem UEventHandlerItemTreeViewPaste();
    #endregion

    #region 트리 (UCItemTreeView)
    /// <summary>
    /// The new value arrives as object, so a handler must cast it to whatever type the given
    /// column's cells hold.
    /// </summary>
    public delegate void UEventHandlerItemTreeViewCellValueChanged(object sender, CColumnItem cColumn, CRowItem cRow, object oValue);
    public delegate void UEventHandlerItemTreeViewRowCheckStateChanged(object sender, CRowItem cRow);
    public delegate void UEventHandlerItemTreeViewFocusedRowChanged(object sender, CRowItem cRow);
    public delegate void UEventHandlerItemTreeViewRowExpanded(object sender, CRowItem cRow);
    public delegate void UEventHandlerItemTreeViewRowCollapsed(object sender, CRowItem cRow);
    public delegate void UEventHandlerItemTreeViewTopVisibleRowChanged(object sender);
    public delegate void UEventHandlerItemTreeViewColumnSorting(object sender, CColumnItem cColumn);
    public delegate void UEventHandlerItemTreeViewColumnSorted(object sender, CColumnItem cColumn);
    /// <summary>
    /// Uses UEventTreeViewSortValuesEventArgs rather than a plain column, so the sort data travels
    /// inside that argument object.
    /// </summary>
    public delegate void UEventHandlerItemTreeViewColumnSortValues(object sender, UEventTreeViewSortValuesEventArgs e);
    /// <summary>
    /// Passes an array, so one raise can report several moved rows at once.
    /// </summary>
    public delegate void UEventHandlerItemTreeViewRowMoved(object sender, CRowItem[] cRows);
    public delegate void UEventHandlerItemTreeViewNodeClick(CGanttItem cItem);
    /// <summary>
    /// Dropped data comes as object with an int target node index, so the handler must check the
    /// data's runtime type before using it.
    /// </summary>
    public delegate void UEventHandlerItemTreeViewCopybyDragDrop(object oData, int iTargetNodeIdx);
    public delegate void UEventHandlerItemTreeViewTextEditing();
    public delegate void UEventHandlerItemTreeViewTextEditComplete();
    #endregion

    #region 컨텍스트 메뉴 (UCGanttChartContextMenuStrip, UCGanttTreeContextMenuStrip, UCSeriesTreeContextMenuStrip)
    /// <summary>
    /// Passes only the sender, unlike the menu delegates below, which match the (object, EventArgs)
    /// shape.
    /// </summary>
    public delegate void UEventHandlerGanttChartSavePointX(object sender);
    /// <summary>
    /// These (object, EventArgs) delegates share the shape of System.EventHandler, so a menu item's
    /// Click handler method can be subscribed to any of them directly, though the delegate types
    /// themselves stay distinct.
    /// </summary>
    public delegate void UEventHandlerGanttChartAreaSubDepthView(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartAreaSelectedItemRemove(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartAreaSelectItemShowMDC(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartAreaSelectItemLogicDiagram(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartAreaFindAddress(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartAreaSortByFirst(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartAreaSortBySecond(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartAreaClearItem(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartAreaInsertItem(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartMoveNext(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartMovePrev(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartDrawTimeCriteria(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartSetColorsInChart(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartSaveActionTableInChart(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartSaveAsActionTableInChart(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartImportActionTableInChart(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartExportActionTableInChart(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartUserInputDeviceShow(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartSetStandardPoint(object sender, EventArgs e);
    /// <summary>
    /// The three set-numbered delegates differ only in name, so the set is chosen by which event a
    /// handler joins, not by an argument.
    /// </summary>
    public delegate void UEventHandlerGanttChartDrawTimeIndicatorSet1(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartDrawTimeIndicatorSet2(object sender, EventArgs e);
    public delegate void UEventHandlerGanttChartDrawTimeIndicatorSet3(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeDeleteGanttItem(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeClearGanttItems(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeInsertGanttItem(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeNodeCopy(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeNodeCut(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeNodePaste(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeShowGanttItemOnSeriesChart(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeShowLogicDiagram(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeShowSubCall(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeFindAddress(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeSortGanttItem(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeSortGantItemBy2nd(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeSetColors(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeSaveActionTable(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeSaveAsActionTable(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeImportActionTable(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeExportActionTable(object sender, EventArgs e);
    public delegate void UEventHandlerGanttTreeSelNodeCount(object sender, EventArgs e);
    /// <summary>
    /// The Y-axis and grid delegates carry no value of their own either, so the choice made is
    /// implied by which event fired.
    /// </summary>
    public delegate void UEventHandlerSeriesTreeViewYAxisUserRange(object sender, EventArgs e);
    public delegate void UEventHandlerSeriesTreeViewYAxisAutoRange(object sender, EventArgs e);
    public delegate void UEventHandlerSeriesTreeViewGridVisible(object sender, EventArgs e);
    /// <summary>
    /// These last three take no arguments at all, so the raiser passes nothing to say where the
    /// command came from.
    /// </summary>
    public delegate void UEventHandlerBoxPlotAnalysis();
    public delegate void UEventHandlerHistogram();
    public delegate void UEventHandlerExportToExcel();
    #endregion
}
