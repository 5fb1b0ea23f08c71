/*
 * Wraps a DevExpress TreeListNodes collection as a list of rows. Each added row becomes a tree
 * node and keeps that node in ExNode, and index access reads the row back from the node's Tag. The
 * public parameterless constructor leaves the node collection null, so Add and Append return early
 * and Count, Clear and the indexer fail.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Linq;

namespace Jalvatia.Fendaza
{
    public class CRowItemS : IRowItemS, IDisposable
    {
        #region Fields

        protected TreeListNodes m_exNodeS;

        #endregion

        #region Constructors

        /// <summary>
        /// Raised only from Add, after the node is created and linked; Append does not raise it.
        /// </summary>
        public event UEventHandlerRowItemsRowAdded UEventHandlerRowAdded;

        public CRowItemS()
        {
        }

        internal CRowItemS(TreeListNodes exNodeS)
        {
            m_exNodeS = exNodeS;
        }

        #endregion

        #region Variables

        public void Dispose()
        {
            Clear();
        }
        public TreeListNodes Nodes
        {
            get { return m_exNodeS; }
        }
        public IRowItem this[int iIndex]
        {
            get { return GetRow(iIndex); }
        }

        public int Count { get { return m_exNodeS.Count; } }

        public TreeList TreeList { get { return m_exNodeS.TreeList; } }

        #endregion
        #region Methods

        public void Add(IRowItem cRow)
        {
            if (null == m_exNodeS)
                return;
            // The node is built from cRow.Values, and cRow must be a CRowItem because of the cast
            // that follows.
            TreeListNode exNode = m_exNodeS.Add(cRow.Values);
            ((CRowItem)cRow).ExNode = exNode;
            if (null == UEventHandlerRowAdded)
                return;
            UEventHandlerRowAdded(this, (CRowItem)cRow);
        }

        public void Append(IRowItem cRow, CGanttItem cParent)
        {
            if (null == cParent || null == m_exNodeS)
                return;
            // Append goes through the tree list to create the node under the node whose id is the
            // parent's Id, rather than adding to this collection.
            TreeListNode exNode = m_exNodeS.TreeList.AppendNode(cRow, cParent.Id);
            ((CRowItem)cRow).ExNode = exNode;
        }

        public void Remove(IRowItem cRow)
        {
            // A row that was never added has no node, so removal is skipped.
            if (null == ((CRowItem)cRow).ExNode)
                return;
            m_exNodeS.Remove(((CRowItem)cRow).ExNode);
        }
        public void RemoveAt(int iIndex)
        {
            m_exNodeS.RemoveAt(iIndex);
        }
        public void Clear()
        {
            m_exNodeS.Clear();
        }

        #endregion

        #region Utilities

        public List<IRowItem> ToList()
        {
            // Walks TreeList.Nodes, the tree list's root collection, not m_exNodeS. Nodes whose
            // Tag is not an IRowItem are dropped by OfType.
            return TreeList.Nodes.OfType<TreeListNode>().Select(n => n.Tag).OfType<IRowItem>().ToList();
        }

        protected IRowItem GetRow(int iIndex)
        {
            // A null node gives null. Otherwise Tag is cast, so a Tag of another type raises
            // InvalidCastException.
            TreeListNode exNode = m_exNodeS[iIndex];
            if (null != exNode)
                return (IRowItem)exNode.Tag;
            return null;
        }

        #endregion
    }
}
