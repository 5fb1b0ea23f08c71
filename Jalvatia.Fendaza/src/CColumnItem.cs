using System;
using DevExpress.XtraTreeList.Columns;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// A column of an item tree view, linked to its tree column through ExColumn. The tree
    /// column's caption and field name both follow Caption, so columns can be looked up and
    /// filtered by their caption.
    /// </summary>
    public class CColumnItem : IColumnItem
    {
        protected TreeListColumn m_exColumn = null;

        protected string m_sCaption = string.Empty;

        protected int m_iWidth = 75;

        protected bool m_bEditable = false;

        public CColumnItem()
        {
        }

        public TreeListColumn ExColumn
        {
            get { return m_exColumn; }
            set
            {
                m_exColumn = value;
                if (m_exColumn == null)
                {
                    return;
                }
                m_exColumn.Tag = this;
                m_exColumn.Caption = m_sCaption;
                m_exColumn.FieldName = m_sCaption;
            }
        }

        public string Caption
        {
            get { return m_sCaption; }
            set
            {
                m_sCaption = value;
                if (m_exColumn == null)
                {
                    return;
                }
                m_exColumn.Caption = m_sCaption;
                m_exColumn.FieldName = m_sCaption;
            }
        }

        /// <summary>
        /// The name the column is known by, its field name.
        /// </summary>
        public string Name
        {
            get { return m_exColumn == null ? m_sCaption : m_exColumn.FieldName; }
        }

        public int Width
        {
            get { return m_iWidth; }
            set { m_iWidth = value; }
        }

        public bool IsEditable
        {
            get { return m_bEditable; }
            set { m_bEditable = value; }
        }
    }
}
