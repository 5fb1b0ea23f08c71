using System;
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// A row of an item tree view. The row keeps its cells in Values and is linked to its tree
    /// node through ExNode; the node's Tag points back at the row.
    /// </summary>
    public class CRowItem : IRowItem, IDisposable
    {
        #region Fields

        protected TreeListNode m_exNode = null;

        /// <summary>
        /// Null until a cell is written; the indexer grows it to the written index.
        /// </summary>
        protected object[] m_oaValues = null;

        protected int m_iAbsoluteRowOrder = 0;

        /// <summary>
        /// Transparent leaves the row to the tree's own drawing.
        /// </summary>
        protected Color m_clrBackColor = Color.Transparent;

        protected object m_oData = null;

        protected bool m_bBoolType = false;

        #endregion

        #region Constructors

        public CRowItem()
        {
        }

        public CRowItem(object[] oaValue)
        {
            m_oaValues = oaValue;
        }

        #endregion

        #region Variables

        /// <summary>
        /// Setting a node also makes the node's Tag this row, so the tree finds the row again.
        /// </summary>
        public TreeListNode ExNode
        {
            get { return m_exNode; }
            set
            {
                m_exNode = value;
                if (m_exNode != null)
                {
                    m_exNode.Tag = this;
                }
            }
        }

        public object[] Values
        {
            get { return m_oaValues; }
            set { m_oaValues = value; }
        }

        /// <summary>
        /// A cell by column index. Reading past the cells gives null; writing grows the cells and
        /// also writes the node's cell.
        /// </summary>
        public object this[int iIndex]
        {
            get
            {
                if (m_oaValues == null || iIndex >= m_oaValues.Length)
                {
                    return null;
                }
                return m_oaValues[iIndex];
            }
            set
            {
                if (m_oaValues == null)
                {
                    m_oaValues = new object[iIndex + 1];
                }
                else if (iIndex >= m_oaValues.Length)
                {
                    Array.Resize(ref m_oaValues, iIndex + 1);
                }
                m_oaValues[iIndex] = value;

                if (m_exNode != null)
                {
                    m_exNode.SetValue(iIndex, value);
                }
            }
        }

        /// <summary>
        /// Order in which the row was added; comparers restore the original order with it.
        /// </summary>
        public int AbsoluteRowOrder
        {
            get { return m_iAbsoluteRowOrder; }
            set { m_iAbsoluteRowOrder = value; }
        }

        public Color BackColor
        {
            get { return m_clrBackColor; }
            set { m_clrBackColor = value; }
        }

        /// <summary>
        /// What the row shows, usually a CTag.
        /// </summary>
        public object Data
        {
            get { return m_oData; }
            set { m_oData = value; }
        }

        public bool IsBoolType
        {
            get { return m_bBoolType; }
            set { m_bBoolType = value; }
        }

        public bool IsVisible
        {
            get { return m_exNode == null || m_exNode.Visible; }
            set
            {
                if (m_exNode != null)
                {
                    m_exNode.Visible = value;
                }
            }
        }

        public bool CheckedState
        {
            get { return m_exNode != null && m_exNode.Checked; }
            set
            {
                if (m_exNode != null)
                {
                    m_exNode.Checked = value;
                }
            }
        }

        public string Facility { get; set; }

        /// <summary>
        /// The row above this one in the tree, or null for a root row.
        /// </summary>
        public CRowItem Parent
        {
            get
            {
                if (m_exNode == null || m_exNode.ParentNode == null)
                {
                    return null;
                }
                return m_exNode.ParentNode.Tag as CRowItem;
            }
        }

        /// <summary>
        /// The rows under this one.
        /// </summary>
        public CRowItemS ItemS
        {
            get { return new CRowItemS(m_exNode == null ? null : m_exNode.Nodes); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens this row and every row under it.
        /// </summary>
        public void ExpandAll()
        {
            ExpandAll(m_exNode);
        }

        public void Dispose()
        {
            m_exNode = null;
            m_oaValues = null;
            m_oData = null;
        }

        protected static void ExpandAll(TreeListNode exNode)
        {
            if (exNode == null)
            {
                return;
            }
            exNode.Expanded = true;
            foreach (TreeListNode exChild in exNode.Nodes)
            {
                ExpandAll(exChild);
            }
        }

        #endregion
    }
}
