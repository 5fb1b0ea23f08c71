using System;
using System.Collections.Generic;
using System.Drawing;

namespace Jalvatia.Fendaza
{
    // Interfaces of the timing-chart parts. Each holds the members that are called through it;
    // everything else is reached through the concrete controls.

    /// <summary>
    /// The whole timing chart (UCTimeChartControl).
    /// </summary>
    public interface ITimeChartControl
    {
    }

    /// <summary>
    /// A view that repaints on demand and can hold its repaint between BeginUpdate and EndUpdate.
    /// </summary>
    public interface ICanvas
    {
        void RefreshView();
        void BeginUpdate();
        void EndUpdate();
        void SetTextLanguage();
    }

    public interface ITimeLineView
    {
        event UEventHandlerTimeLineViewTimeIndicatorchanged UEventTimeIndicatorChanged;
        event UEventHandlerTimeLineViewTimeCriteriachanged UEventTimeCriteriaChanged;
        event UEventHandlerTimeLineViewTimeDoublClicked UEventTimeLineViewTimeDoublClicked;

        CTimeIndicator SelectedIndicator { get; }

        DateTime CalcTime(float nPosX);
        void MoveTime(TimeSpan tsSpan);
        void HitTestBy(Point pntPos);
    }

    public interface IItemTreeView
    {
        void MoveDefineNode(int iStartNodeIdx, int iEndNodeIdx, int iTaggetIdx);
    }

    public interface IGanttTreeView : IItemTreeView
    {
        DevExpress.XtraTreeList.TreeList Tree { get; }

        int GetVisibleRowIndex(IRowItem cRow);
        void PasteSelectedNodes();
    }

    public interface ISeriesTreeView
    {
    }

    public interface IGanttChartView
    {
    }

    public interface ISeriesChartView
    {
    }

    public interface ISeriesAxisView
    {
    }

    /// <summary>
    /// A row of a tree view; Values are its cells by column index.
    /// </summary>
    public interface IRowItem
    {
        object[] Values { get; set; }
    }

    public interface IRowItemS
    {
        event UEventHandlerRowItemsRowAdded UEventHandlerRowAdded;

        int Count { get; }
        IRowItem this[int iIndex] { get; }

        void Add(IRowItem cRow);
        void Remove(IRowItem cRow);
        void RemoveAt(int iIndex);
        void Clear();
        List<IRowItem> ToList();
    }

    public interface IColumnItem
    {
        string Caption { get; set; }
    }

    public interface IColumnItemS
    {
        int Count { get; }
        IColumnItem this[int iIndex] { get; }
        IColumnItem this[string sName] { get; }

        void Add(IColumnItem cColumn);
        void Remove(IColumnItem cColumn);
        void RemoveAt(int iIndex);
        void Clear();
    }

    public interface IGanttItem
    {
        CGanttBarS BarS { get; }
    }

    public interface ISeriesItem
    {
    }
}
