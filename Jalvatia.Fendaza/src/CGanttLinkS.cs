/*
 * A list of links between Gantt bars, with helpers that find or remove links by endpoint bar or by
 * attached data. Endpoints are compared as object references, so any equality overload on the bar
 * type is bypassed.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
    public class CGanttLinkS : List<CGanttLink>, IDisposable
    {
        public void Dispose()
        {
            this.Clear();
        }

        /// <summary>
        /// Removes every link that starts or ends at cBar. The i-- re-checks slot i, which now
        /// holds the element that followed the removed one.
        /// </summary>
        public void Remove(CGanttBar cBar)
        {
            for (int i = 0; i < Count; i++)
            {
                CGanttLink cLink = this[i];
                if ((object)cLink.BarFrom == (object)cBar || (object)cLink.BarTo == (object)cBar)
                {
                    this.RemoveAt(i);
                    i--;
                }
            }
        }
        /// <summary>
        /// Returns a new list each call, empty when no link touches cBar.
        /// </summary>
        public List<CGanttLink> GetLinkList(CGanttBar cBar)
        {
            List<CGanttLink> listGanttLink = new List<CGanttLink>();

            for(int i = 0; i < Count; i++)
            {
                CGanttLink cLink = this[i];
                if((object)cLink.BarFrom == (object)cBar || (object)cLink.BarTo == (object)cBar)
                {
                    listGanttLink.Add(cLink);
                }
            }

            return listGanttLink;
        }
        /// <summary>
        /// Returns the first link whose Data is the same reference as oData, or null. The == on
        /// object is reference equality.
        /// </summary>
        public CGanttLink FindHasData(object oData)
        {
            CGanttLink cLink = null;
            for(int i = 0; i<this.Count; i ++)
            {
                CGanttLink cal = this[i];
                if(cal.Data == oData)
                {
                    cLink = cal;
                    break;
                }
            }
            return cLink;
        }
    }
}
