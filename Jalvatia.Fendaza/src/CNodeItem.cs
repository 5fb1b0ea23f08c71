/*
 * A tree node that pairs a Gantt item with its child nodes and its time log and time node
 * collections. Children start as an empty list. HasChild is recomputed from the child count on
 * every read, so the stored flag only caches the last answer.
 */
using System;
using System.Collections.Generic;

using Jalvatia.Common;

namespace Jalvatia.Fendaza
{
    public class CNodeItem
    {
        private CGanttItem m_cGanttItem = null;

        /// <summary>
        /// Written only inside the HasChild getter.
        /// </summary>
        private Boolean m_bHasChild = false;

        private List<CNodeItem> m_lstChildS = new List<CNodeItem>();

        private CTimeLogS m_cLogS = null;

        private CTimeNodeS m_cNodeS = null;

        public CGanttItem GanttItem
        {
            get { return m_cGanttItem; }
            set { m_cGanttItem = value; }
        }
        public Boolean HasChild
        {
            get
            {
                // Setting ChildS to null makes this read throw.
                m_bHasChild = (m_lstChildS.Count > 0);
                return m_bHasChild; 
            }
        }
        public List<CNodeItem> ChildS
        {
            set { m_lstChildS = value; }
            get { return m_lstChildS; }
        }
        public CTimeLogS TimeLogS
        {
            get { return m_cLogS; }
            set { m_cLogS = value; }
        }
        public CTimeNodeS TimeNodeS
        {
            get { return m_cNodeS; }
            set { m_cNodeS = value; }
        }
    }
}
