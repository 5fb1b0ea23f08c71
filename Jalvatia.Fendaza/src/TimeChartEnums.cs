namespace Jalvatia.Fendaza
{
    // Enumerations of the timing-chart controls.

    /// <summary>
    /// What a mouse gesture on the gantt chart is doing between press and release.
    /// </summary>
    public enum EMGanttChartViewActionType
    {
        None,
        AddBar,
        AddLink,
        MoveBar,
        ResizeBarStart,
        ResizeBarEnd,
        MoveTime,
        MoveTimeIndicator,
        Zoom,
    }

    /// <summary>
    /// The bar end a link starts or ends at.
    /// </summary>
    public enum EMGanttLinkPointType
    {
        Start,
        End,
    }

    /// <summary>
    /// Solid is the default line; Dot and Dash are drawn dashed.
    /// </summary>
    public enum EMGanttLinkLineType
    {
        Solid,
        Dot,
        Dash,
    }

    /// <summary>
    /// Square is the default cap; Arrow and Round have their own shapes.
    /// </summary>
    public enum EMGanttLinkCapType
    {
        Square,
        Arrow,
        Round,
    }

    public enum EMTimeLineViewActionType
    {
        None,
        MoveTime,
        MoveTimeIndicator,
    }

    public enum EMSeriesChartViewActionType
    {
        None,
        MoveTime,
        MoveTimeIndicator,
        Zoom,
        MoveAxisViewPosition,
    }

    public enum EMAxisViewType
    {
        Left,
        Right,
    }

    /// <summary>
    /// The value axis a series is drawn against. LeftAxis is the name the series chart uses for
    /// Left.
    /// </summary>
    public enum EMReferenceAxis
    {
        Left,
        Right,
        LeftAxis = Left,
    }

    public enum EMTrendLineType
    {
    }

    public enum EMTrendLinePanelType
    {
    }

    /// <summary>
    /// Cell indexes of the series tree (layouts other than PLC_JX).
    /// </summary>
    public enum eColumns
    {
        Program = 12,
    }
}
