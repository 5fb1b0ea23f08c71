/*
 * Orders series lists for display. Non-empty lists come before empty ones, and lists with a
 * non-zero node before those without. Boolean lists come before non-boolean ones, and ties go to
 * the earliest Start of each list's first non-zero node.
 */
using System.Collections.Generic;
using Jalvatia.PLC.DataModel;

namespace Jalvatia.Common
{
	public class CTimeNodeSComparer : IComparer<CTimeNodeS>
	{
		public int Compare(CTimeNodeS x, CTimeNodeS y)
		{
			if (x.Count == 0 && y.Count == 0)
			{
				return 0;
			}

			if (y.Count == 0)
			{
				return -1;
			}

			if (x.Count == 0)
			{
				return 1;
			}

			CTimeNode cXActiveNode = GetAcitveNode(x);
			CTimeNode cYActiveNode = GetAcitveNode(y);

			if (cXActiveNode == null && cYActiveNode == null)
			{
				return 0;
			}

			if (cXActiveNode == null)
			{
				return 1;
			}

			if (cYActiveNode == null || (x.IsBoolType && !y.IsBoolType))
			{
				return -1;
			}

			if (!x.IsBoolType && y.IsBoolType)
			{
				return 1;
			}

			if (cXActiveNode.Start == cYActiveNode.Start)
			{
				return 0;
			}

			return cXActiveNode.Start > cYActiveNode.Start ? 1 : -1;
		}

		/// <summary>
		/// Returns the first node in list order with a non-zero value, or null; a null value
		/// throws.
		/// </summary>
		private CTimeNode GetAcitveNode(CTimeNodeS cNodeS)
		{
			CTimeNode cNode = null;
			for (int i = 0; i < cNodeS.Count; i++)
			{
				if (cNodeS[i].Value.Value != 0)
				{
					cNode = cNodeS[i];
					break;
				}
			}

			return cNode;
		}

	}
}
