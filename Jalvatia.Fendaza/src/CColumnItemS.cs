/*
 * Wraps a DevExpress tree list column collection and exposes its columns as IColumnItem objects,
 * found through each column's Tag. Adding an item creates a new tree list column and hands it to
 * the item, which must be a CColumnItem.
 */
using DevExpress.XtraTreeList.Columns;

namespace Jalvatia.Fendaza
{
	public class CColumnItemS : IColumnItemS
	{
		protected TreeListColumnCollection		m_exColumnS;

		/// <summary>
		/// Leaves m_exColumnS unset, so it must be assigned before any member that reads it is
		/// called.
		/// </summary>
		public CColumnItemS()
		{
		}
		internal CColumnItemS(TreeListColumnCollection exColumnS)
		{
			m_exColumnS = exColumnS;
		}
		/// <summary>
		/// Empties the wrapped column collection itself, not only this wrapper.
		/// </summary>
		public void Dispose()
		{
			this.Clear();
		}
		public IColumnItem this[int iIndex]
		{
			get { return this.GetColumn(iIndex); }
		}
		public IColumnItem this[string sName]
		{
			get { return this.GetColumn(sName); }
		}
		public int Count
		{
			get { return m_exColumnS.Count; }
		}
		public TreeListColumn Add()
		{ 
			return m_exColumnS.Add();
		}
		/// <summary>
		/// The cast throws InvalidCastException for any IColumnItem that is not a CColumnItem.
		/// </summary>
		public void Add(IColumnItem cColumn)
		{ 
			TreeListColumn exColumn = m_exColumnS.Add();
			((CColumnItem)cColumn).ExColumn = exColumn;
		}
		public void Remove(IColumnItem cColumn)
		{ 
			// An item that never received a column is ignored rather than passed to the
			// collection.
			if (((CColumnItem)cColumn).ExColumn == null)
			{
				return;
			}
			m_exColumnS.Remove(((CColumnItem)cColumn).ExColumn);
		}
		public void RemoveAt(int iIndex)
		{ 
			m_exColumnS.RemoveAt(iIndex);
		}
		public void Clear()
		{ 
			m_exColumnS.Clear();
		}
		
		protected IColumnItem GetColumn(int iIndex)
		{
			// Returns the object stored in the column's Tag, or null when the lookup yields no
			// column.
			TreeListColumn exColumn = m_exColumnS[iIndex];
			if (exColumn != null)
			{
				return (IColumnItem)exColumn.Tag;
			}
			return null;
		}
		protected IColumnItem GetColumn(string sName)
		{
			TreeListColumn exColumn = m_exColumnS[sName];
			if (exColumn != null)
			{
				return (IColumnItem)exColumn.Tag;
			}
			return null;
		}
	}
}
