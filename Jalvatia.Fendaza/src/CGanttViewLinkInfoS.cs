/*
 * Maps each Gantt link to its drawn path, so a screen point can be resolved to a link and links
 * can be listed or removed by endpoint bar. Entries are walked by position with ElementAt, in the
 * dictionary's enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;


namespace Jalvatia.Fendaza
{
    public class CGanttViewLinkInfoS : Dictionary<CGanttLink, CGanttViewLinkInfo>, IDisposable
    {
        public void Dispose()
        {
            this.Clear();
        }

        public CGanttLink FindLink(Point pntPos)
        {
            // The 8-wide pen makes points within about 4 pixels of a path's outline count as hits.
            // The first matching link in enumeration order wins, and the pen is disposed once the
            // loop ends.
            Pen pen = new Pen(Color.Black, 8);
            CGanttLink cFind = null;
            for (int i=0;i<this.Count;i++)
            {
                if(this.ElementAt(i).Value.PathInfo.IsOutlineVisible(pntPos,pen))
                {
                    cFind = this.ElementAt(i).Key;
                    break;
                }
            }
            pen.Dispose();
            return cFind;
        }
        public List<CGanttLink> GetLinkList(CGanttBar cBar)
        {
            List<CGanttLink> listGanttLink = new List<CGanttLink>();
            for(int i = 0; i < this.Count; i ++)
            {
                // Endpoint bars are compared by reference, as in CGanttLinkS.
                CGanttLink cLink = this.ElementAt(i).Key;
                if((object)cLink.BarFrom == (object)cBar || (object)cLink.BarTo == (object)cBar)
                {
                    listGanttLink.Add(cLink);
                }
            }
            return listGanttLink;
        }
        public void Remove(CGanttBar cBar)
        {
            // The i-- re-checks position i after a removal, since the entry count has dropped by
            // one.
            for (int i = 0; i < this.Count; i++)
            {
                CGanttLink cLink = this.ElementAt(i).Key;
                if ((object)cLink.BarFrom == (object)cBar || (object)cLink.BarTo == (object)cBar)
                {
                    // base.Remove takes the link key, which is the dictionary's own Remove rather
                    // than this bar-based overload.
                    base.Remove(cLink);
                    i--;
                }
            }
        }
    }
}
