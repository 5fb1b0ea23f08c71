/*
 * A base keyed object whose Key setter rewrites every "[CH_DV]" to "[CH.DV]", so keys compare in
 * one spelling.
 */
using System;
using MsgPack.Serialization;

namespace Jalvatia.Common
{
	[Serializable]
	public class CObject : IObject
    {
		[MessagePackMember(0, Name = "Key")]
		public string Key
		{
			get { return m_sKey; }
			set { m_sKey = value.Replace("[CH_DV]", "[CH.DV]"); }
		}
		protected string m_sKey = "";
	}
}
