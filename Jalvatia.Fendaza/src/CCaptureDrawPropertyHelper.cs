/*
 * Holds static layout and timeline values shared by drawing code: column widths, chart start x,
 * timeline height, node limits and start and last times. Every field is public and writable, so a
 * change is seen by all users.
 */
using System;

namespace Jalvatia.Fendaza
{
    public static class CCaptureDrawPropertyHelper
    {
	    public static float StartSecGap = 0;
	    public static float InitNameWidth = 120.0f; 
	    public static float InitDataTypeWidth = 50.0f; 
	    public static float InitDescriptionWidth = 200.0f; 
	    public static float CharApplyDescriptionWidth = 200.0f;
	    /// <summary>
	    /// Computed once, when the type is initialized, from the values above: 120 + 50 + 200 =
	    /// 370. Later width changes do not update it.
	    /// </summary>
	    public static float StartXPosition = InitNameWidth +  InitDataTypeWidth + CharApplyDescriptionWidth;
	    public static float ChartBoundaryY = 0;
        public static float TimeLineHeight = 43.0f;
        public static float TotalWidth = 0;
        public static int MaxNodeCount = 800;
        public static int CurrentNodeCount = 0;

        public static DateTime StartTime = DateTime.MinValue;
        public static DateTime LastTime = DateTime.MinValue;
        public static int StringOffSet = 10;
    }
}
