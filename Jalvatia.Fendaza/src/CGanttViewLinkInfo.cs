/*
 * Holds the GraphicsPath drawn for one Gantt link. CGanttViewLinkInfoS hit-tests this path to find
 * the link under a point.
 */
using System;
using System.Drawing.Drawing2D;

namespace Jalvatia.Fendaza
{
    public class CGanttViewLinkInfo : IDisposable
    {
        private GraphicsPath m_gPath = new GraphicsPath();

        public void Dispose()
        {
        }

        public GraphicsPath PathInfo
        {
            get { return m_gPath; }
            set { m_gPath = value; }
        }
    }
}
