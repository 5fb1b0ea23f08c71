/*
 * Turns a time-ordered sequence of logged values into a list of spans for charting. A Create
 * overload walks the logs in order and keeps the most recently opened node, so a later log can set
 * its End. Boolean series open a node on a non-zero value and close it on zero; other series close
 * the previous node and open a new one at each log. The m_dtFirst and m_dtLast bounds must be set
 * beforehand, because they limit the ends left open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvatia.PLC.DataModel;

namespace Jalvatia.Common
{
	[Serializable]
	public class CTimeNodeS : List<CTimeNode>, IDisposable, ICloneable
	{
		protected int m_iPacketIndex = -1;
		protected int m_iCycleIndex = -1;

		protected DateTime m_dtFirst = DateTime.MinValue;
		protected DateTime m_dtLast = DateTime.MinValue;
		/// <summary>
		/// This flag picks the on/off edge logic in Create. Create(CTag, ...) sets it from the tag,
		/// while the other overloads rely on IsBoolType being set before they are called.
		/// </summary>
		protected bool m_bBoolType = false;

		// custom data for user purpose
		protected object m_oData = null;

		public CTimeNodeS() { }

		public CTimeNodeS(CTag cTag, CTimeLogS cTotalLogS, DateTime dtFirst, DateTime dtLast)
		{
			m_dtFirst = dtFirst;
			m_dtLast = dtLast;
			Create(cTag, cTotalLogS);
		}

		public CTimeNodeS(CTimeLogS cOneLogS, DateTime dtFirst, DateTime dtLast)
		{
			m_dtFirst = dtFirst;
			m_dtLast = dtLast;
			Create(cOneLogS);
		}

		public void Dispose()
		{
			Clear();
		}
		public int PacketIndex
		{
			get { return m_iPacketIndex; }
			set { m_iPacketIndex = value; }
		}

		public int CycleIndex
		{
			get { return m_iCycleIndex; }
			set { m_iCycleIndex = value; }
		}

		public int VisiblePointCount
		{
			get { return GetPointCount(); }
		}

		public DateTime FirstTime
		{
			get { return m_dtFirst; }
			set { m_dtFirst = value; }
		}

		public bool IsBoolType
		{
			get { return m_bBoolType; }
			set { m_bBoolType = value; }
		}
		public DateTime LastTime
		{
			get { return m_dtLast; }
			set { m_dtLast = value; }
		}

		public object Data
		{
			get { return m_oData; }
			set { m_oData = value; }
		}

		/// <summary>
		/// Takes the first node's Start and the last node's End in list order, not the earliest and
		/// latest, so Sort first. An empty list resets both bounds to MinValue.
		/// </summary>
		public void UpdateTimeRange()
		{
			if (Count == 0)
			{
				m_dtFirst = DateTime.MinValue;
				m_dtLast = DateTime.MinValue;
				return;
			}
			m_dtFirst = this.First().Start;
			m_dtLast = this.Last().End;
		}

		/// <summary>
		/// Returns the first node in list order with a non-zero value, or null. A node with a null
		/// Value reached before a match throws.
		/// </summary>
		public CTimeNode GetFirstActiveNode()
		{
			CTimeNode cNode = null;
			for (int i = 0; i < Count; i++)
			{
				CTimeNode cTimeNode = this[i];
				if (cTimeNode.IsActive)
				{
					cNode = cTimeNode;
					break;
				}
			}
			return cNode;
		}

		public void Create(CTimeLogS timeLogS, EMPLCMaker emPlcMaker)
		{
			// Null or empty input leaves the list unchanged. Nodes are appended without clearing.
			if (timeLogS == null || timeLogS.Count == 0) return;

			m_dtFirst = timeLogS.FirstTime;

			m_dtLast = timeLogS.LastTime;

			// The header comes from the second bracket-delimited token of the first key. For
			// example, key "A[D100]" splits into "A" and "D100", so the header is "D". A key with
			// fewer than two tokens throws.
			string sAddHeader = GetAddressHeader(timeLogS[0].Key.Split(new char[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries)[1]);

			if (timeLogS.Count == 1)
			{
				if (timeLogS[0].Value.HasValue == false) return;

				CTimeNode cTimeNode = new CTimeNode();
				cTimeNode.Key = timeLogS[0].Key;
				cTimeNode.Start = timeLogS[0].Time;
				cTimeNode.Value = timeLogS[0].Value;
				cTimeNode.Text = timeLogS[0].Value.ToString();
				// A lone log becomes one open node ending at m_dtLast. If m_dtLast is unset or
				// equals m_dtFirst, it ends ten hours after the log instead, so a log at 08:00
				// ends at 18:00.
				cTimeNode.End = m_dtLast == DateTime.MinValue || m_dtFirst == m_dtLast ? cTimeNode.Start.AddHours(10.0) : m_dtLast;

				Add(cTimeNode);
				return;
			}

			// Trace for boolean values 0,1,1,0 at t0..t3: t0 adds a closed node from m_dtFirst to
			// t0, t1 opens nothing because t2 repeats its value, t2 opens a node, and t3 ends that
			// node at t3 with IsEnd true.
			bool bFirst = true;
			bool bWasOn = false;

			CTimeNode cLastNode = null;
			for (int i = 0; i < timeLogS.Count; i++)
			{
				CTimeLog cLog = timeLogS[i];
				if (m_bBoolType)
				{
					if (cLog.Value.HasValue)
					{
						// While the series is on, each further non-zero log ends the current node
						// at its time and opens a new one, so changing non-zero values become
						// adjacent nodes.
						if (bWasOn)
						{
							if (cLog.Value.Value != 0)
							{
								if (cLastNode != null)
								{
									cLastNode.End = cLog.Time;
									cLastNode.IsEnd = false;
								}
								cLastNode = CreateNode(cLog, true, m_dtLast, null);
								Add(cLastNode);
								bWasOn = true;
							}
							else
							{
								if (cLastNode != null)
								{
									cLastNode.End = cLog.Time;
									cLastNode.IsEnd = true;
								}
								cLastNode = null;
								bWasOn = false;
							}
						}
						else
						{
							if (cLog.Value.Value != 0)
							{
								// A rising edge opens a node only when it is the last log or the next
								// value differs from this one.
								if (i + 1 == timeLogS.Count || !timeLogS[i + 1].Value.Equals(cLog.Value))
								{
									cLastNode = CreateNode(cLog, true, m_dtLast, null);
									Add(cLastNode);
									bWasOn = true;
								}
							}
							else
							{
								if (cLastNode != null)
								{
									cLastNode.End = cLog.Time;
									cLastNode.IsStart = false;
								}
								else
								{
									// A zero while off adds a closed node with IsStart false,
									// running from the earlier of m_dtFirst and the log time up to
									// this log.
									Add(CreateNode(cLog, false, m_dtFirst, null));
								}
								cLastNode = null;
								bWasOn = false;
							}
						}
					}
					else
					{
						if (cLastNode != null)
						{
							cLastNode.End = cLog.Time;
							cLastNode.IsEnd = true;
						}
						cLastNode = null;
						bWasOn = false;
					}
				}
				else
				{
					// For non-boolean series, every log ends the previous node at its own time, so
					// the nodes form a back-to-back step series.
					if (cLastNode != null)
					{
						cLastNode.End = cLog.Time;
					}
					if (cLog.Value.HasValue == false)
					{
						// A missing value on the first log adds a closed node from m_dtFirst to
						// that log. Later missing values open a node like any other log.
						if (bFirst)
						{
							Add(CreateNode(cLog, false, m_dtFirst, null));
							bFirst = false;
							cLastNode = null;
						}
						else
						{
							if (sAddHeader.ToUpper().Equals("D"))
							{

								if (cLog.Key.Split('.').Length < 2)
								{
									cLastNode = CreateNode(cLog, true, m_dtLast, null);
									Add(cLastNode);
								}
								else
								{
									cLastNode = CreateNode(cLog, true, m_dtLast, null);
									Add(cLastNode);
								}
							}
							else
							{
								cLastNode = CreateNode(cLog, true, m_dtLast, null);
								Add(cLastNode);
							}
						}
					}
					else
					{
						if (bFirst)
						{
							bFirst = false;
						}
						cLastNode = CreateNode(cLog, true, m_dtLast, null);
						Add(cLastNode);
					}
				}
			}
		}


		/// <summary>
		/// Walks the logs like the overload above, but keys on zero instead of missing values.
		/// Every log's Value must be non-null, or .Value throws.
		/// </summary>
		public void Create(CTimeLogS timeLogS)
		{
			if (timeLogS == null || timeLogS.Count == 0) return;

			string sAddHeader = GetAddressHeader(timeLogS[0].Key.Split(new char[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries)[1]);

			if (timeLogS.Count == 1)
			{
				if (timeLogS[0].Value.HasValue == false || timeLogS[0].Value.Value == 0) return;

				CTimeNode cTimeNode = new CTimeNode();
				cTimeNode.Key = timeLogS[0].Key;
				cTimeNode.Start = timeLogS[0].Time;
				cTimeNode.Value = timeLogS[0].Value;
				cTimeNode.Text = timeLogS[0].Value.ToString();
				cTimeNode.End = m_dtLast == DateTime.MinValue || m_dtFirst == m_dtLast ? cTimeNode.Start.AddHours(10.0) : m_dtLast;

				Add(cTimeNode);
				return;
			}

			bool bFirst = true; // for Real type
			bool bWasOn = false; // for boolean type

			CTimeNode cLastNode = null;
			for (int i = 0; i < timeLogS.Count; i++)
			{
				CTimeLog cLog = timeLogS[i];
				if (m_bBoolType)
				{
					// A -1 log is passed over entirely: any open node stays open and bWasOn is
					// unchanged.
					if (cLog.Value.Value != -1)
					{
						if (bWasOn)
						{
							if (cLog.Value.Value != 0)
							{
								if (cLastNode != null)
								{
									cLastNode.End = cLog.Time;
									cLastNode.IsEnd = false;
								}
								cLastNode = CreateNode(cLog, true, m_dtLast, null);
								Add(cLastNode);
								bWasOn = true;
							}
							else
							{
								if (cLastNode != null)
								{
									cLastNode.End = cLog.Time;
									cLastNode.IsEnd = true;
								}
								cLastNode = null;
								bWasOn = false;
							}
						}
						else
						{
							// Unlike the first overload, a non-zero value while off always opens a
							// node, even when the next log repeats it.
							if (cLog.Value.Value != 0)
							{
								cLastNode = CreateNode(cLog, true, m_dtLast, null);
								Add(cLastNode);
								bWasOn = true;
							}
							else
							{
								if (cLastNode != null)
								{
									cLastNode.End = cLog.Time;
									cLastNode.IsStart = false;
								}
								else
								{
									Add(CreateNode(cLog, false, m_dtFirst, null));
								}
								cLastNode = null;
								bWasOn = false;
							}
						}
					}
				}
				else
				{
					if (cLastNode != null)
					{
						cLastNode.End = cLog.Time;
					}
					// A zero on the first log adds a closed node from m_dtFirst. A later zero ends
					// the previous node but opens a new one only for "T" or "D" headers, so
					// otherwise no node covers the time until the next non-zero log.
					if (cLog.Value.Value == 0)
					{
						if (bFirst)
						{
							Add(CreateNode(cLog, false, m_dtFirst, null));
							bFirst = false;
							cLastNode = null;
						}
						else
						{
							cLastNode = null;
							if (sAddHeader.ToUpper().Equals("T") || sAddHeader.ToUpper().Equals("D"))
							{
								cLastNode = CreateNode(cLog, true, m_dtLast, null);
								Add(cLastNode);
							}
						} // end of else
					}
					else
					{
						if (bFirst)
						{
							bFirst = false;
						}
						cLastNode = CreateNode(cLog, true, m_dtLast, null);
						Add(cLastNode);
					}
				}
			} // end of for loop
		}

		/// <summary>
		/// Rebuilds the list for one tag from a combined log set, replacing existing nodes.
		/// FirstTime and LastTime must already be set, because they bound the open nodes.
		/// </summary>
		public void Create(CTag cTag, CTimeLogS cTotalLogS)
		{
			m_bBoolType = cTag.DataType == EMDataType.Bool;

			Clear();

			// LS tags whose monitoring-address header is "S" use the whole cTotalLogS and are
			// forced to non-boolean handling. Other tags take only the logs for cTag.Key.
			CTimeLogS timeLogS;
			// C.110[CH.DV].[U]1358211, J0029061_EXT1_CO_CNT
			if (cTag.PLCMaker == EMPLCMaker.LS
					&& GetAddressHeader(cTag.LSMonitoringAddress).Equals("S"))
			{
				m_bBoolType = false;
				timeLogS = new CTimeLogS(cTotalLogS);
			}
			else
			{
				timeLogS = cTotalLogS.GetTimeLogS(cTag.Key);
			}

			if (timeLogS == null || timeLogS.Count == 0)
			{
				return;
			}

			// Here the header comes from the tag's own Address rather than from a log key.
			string sAddHeader = GetAddressHeader(cTag.Address);

			if (timeLogS.Count == 1)
			{
				// A single zero log gives no node, and a null value throws here.
				if (timeLogS[0].Value.Value == 0) return;

				CTimeNode cTimeNode = new CTimeNode();
				cTimeNode.Key = timeLogS[0].Key;
				cTimeNode.Start = timeLogS[0].Time;
				cTimeNode.Value = timeLogS[0].Value;
				cTimeNode.Text = timeLogS[0].Value.ToString();
				cTimeNode.End = m_dtLast == DateTime.MinValue || m_dtFirst == m_dtLast ? cTimeNode.Start.AddHours(10.0) : m_dtLast;

				Add(cTimeNode);
				return;
			}

			bool bFirst = true; // for Real type
			bool bWasOn = false; // for boolean type

			CTimeNode cLastNode = null;

			for (int i = 0; i < timeLogS.Count; i++)
			{
				CTimeLog cLog = timeLogS[i];

				if (m_bBoolType)
				{
					if (cLog.Value.Value != -1)
					{
						if (bWasOn)
						{
							if (cLog.Value.Value != 0)
							{
								if (cLastNode != null)
								{
									cLastNode.End = cLog.Time;
									cLastNode.IsEnd = false;
								}
								cLastNode = CreateNode(cLog, true, m_dtLast, null);
								Add(cLastNode);
								bWasOn = true;
							}
							else
							{
								if (cLastNode != null)
								{
									cLastNode.End = cLog.Time;
									cLastNode.IsEnd = true;
								}
								cLastNode = null;
								bWasOn = false;
							}
						}
						else
						{
							if (cLog.Value.Value != 0)
							{
								cLastNode = CreateNode(cLog, true, m_dtLast, null);
								Add(cLastNode);
								bWasOn = true;
							}
							else
							{
								if (cLastNode != null)
								{
									cLastNode.End = cLog.Time;
									cLastNode.IsStart = false;
								}
								else
								{
									Add(CreateNode(cLog, false, m_dtFirst, null));
								}
								cLastNode = null;
								bWasOn = false;
							}
						}
					}
				}
				else
				{
					if (cLastNode != null)
					{
						cLastNode.End = cLog.Time;
					}
					if (cLog.Value.Value == 0)
					{
						if (bFirst)
						{
							Add(CreateNode(cLog, false, m_dtFirst, null));
							bFirst = false;
							cLastNode = null;
						}
						else
						{
							// The previous node ends here; only the branches below open a node
							// for the 0, otherwise the gap stays empty.
							cLastNode = null;
							if (sAddHeader.ToUpper().Equals("T") || sAddHeader.ToUpper().Equals("D"))
							{
								cLastNode = CreateNode(cLog, true, m_dtLast, null);
								Add(cLastNode);
							}
							// PLC Address either timer or Counter, the H-T-H-C-H-T returned value is 0. but, for LS it should be appear Because scan of PLC is long time then L-C PLC
							else if (cTag.PLCMaker == EMPLCMaker.LS && CommonUtils.GetAddressHeader(cLog.Key.Replace("[CH.DV]", "")).Equals("S"))
							{
								// if timer or Counter and On status only. 
								cLastNode = CreateNode(cLog, true, m_dtLast, null);
								Add(cLastNode);
							}
							else if (cTag.PLCMaker == EMPLCMaker.TiaPortal && cTag.DataType == EMDataType.Real)
							{
								// if Tia / Real and On status only. 
								cLastNode = CreateNode(cLog, true, m_dtLast, null);
								Add(cLastNode);
							}
						} // end of else
					}
					else
					{
						if (bFirst)
						{
							bFirst = false;
						}
						cLastNode = CreateNode(cLog, true, m_dtLast, null);
						Add(cLastNode);
					}
				}
			} // end of for loop

			// The working log set is cleared once the nodes are built; the early returns above
			// skip this.
			timeLogS?.Clear();
		}

		/// <summary>
		/// Builds one node per log, lasting the log's value in seconds. For example, 2.5 logged at
		/// 10:00:00 ends at 10:00:02.5. Nodes are appended without clearing.
		/// </summary>
		public void CreateByTag(CTimeLogS timeLogS, EMPLCMaker emPlcMaker)
		{
			if (timeLogS.Count == 1)
			{
				if (timeLogS[0].Value.HasValue == false) return;

				CTimeNode cTimeNode = new CTimeNode();
				cTimeNode.Key = timeLogS[0].Key;
				cTimeNode.Value = timeLogS[0].Value;
				cTimeNode.Text = timeLogS[0].Value.ToString();

				// The single-log node keeps Start at DateTime.MinValue, so End is that value plus
				// the log value in seconds.
				cTimeNode.End = cTimeNode.Start.AddSeconds(cTimeNode.Value.Value);

				Add(cTimeNode);
				return;
			}

			for (int i = 0; i < timeLogS.Count; i++)
			{
				CTimeLog cLog = timeLogS[i];

				Add(CreateTagNode(cLog));
			}
		}

		/// <summary>
		/// Returns the first node whose key and Start both match exactly, or null.
		/// </summary>
		public CTimeNode GetTimeNode(string sKey, DateTime dtStart)
		{
			CTimeNode cNode = null;
			for (int i = 0; i < Count; i++)
			{
				CTimeNode cTimeNode = this[i];
				if (cTimeNode.Key == sKey && cTimeNode.Start == dtStart)
				{
					cNode = cTimeNode;
					break;
				}
			}
			return cNode;
		}

		/// <summary>
		/// This hides List.Clear with new, so a call through a List&lt;CTimeNode&gt; reference runs
		/// the base method directly; Dispose uses this one.
		/// </summary>
		public new void Clear()
		{

			base.Clear();
		}

		/// <summary>
		/// Shifts every set Start and End by tsOffset. DateTime.MinValue is left as is, so unset
		/// times keep their meaning.
		/// </summary>
		public void Normalize(TimeSpan tsOffset)
		{
			for (int i = 0; i < Count; i++)
			{
				CTimeNode cTimeNode = this[i];
				if (cTimeNode.Start != DateTime.MinValue)
				{
					cTimeNode.Start = cTimeNode.Start.Add(tsOffset);
				}
				if (cTimeNode.End != DateTime.MinValue)
				{
					cTimeNode.End = cTimeNode.End.Add(tsOffset);
				}
			}
		}

		public void Normalize(DateTime dtTime)
		{
			// The anchor is this[0] in list order, so Sort first if the earliest node should land
			// on dtTime. An empty list is left alone.
			if (Count == 0) return;

			// Moves every node by the same offset so that the first node's Start lands on dtTime.
			Normalize(dtTime.Subtract(this[0].Start));
		}

		/// <summary>
		/// This hides List.Sort to order nodes by Start. List.Sort is not stable, so nodes with
		/// equal Start may swap.
		/// </summary>
		public new void Sort()
		{
			base.Sort(new CTimeNodeComparer());
		}

		/// <summary>
		/// Each node is cloned. Data is assigned directly, so both lists share that object, while
		/// FirstTime, LastTime and IsBoolType keep their defaults in the clone.
		/// </summary>
		public object Clone()
		{
			CTimeNodeS timeNodeS = new CTimeNodeS();
			for (int i = 0; i < Count; i++)
			{
				CTimeNode cTimeNode = (CTimeNode)this[i].Clone();
				timeNodeS.Add(cTimeNode);
			}
			timeNodeS.PacketIndex = m_iPacketIndex;
			timeNodeS.CycleIndex = m_iCycleIndex;
			timeNodeS.Data = m_oData;
			return timeNodeS;
		}

		/// <summary>
		/// With bStart true, a node opens at the log time and ends at the later of the log time and
		/// dtTimeLimit; a log at 10:05 with limit 10:00 ends at 10:05. With bStart false, a node
		/// closes at the log time and starts at the earlier of dtTimeLimit and the log time.
		/// </summary>
		protected CTimeNode CreateNode(CTimeLog cLog, bool bStart, DateTime dtTimeLimit, object oData)
		{
			CTimeNode cTimeNode = new CTimeNode();
			cTimeNode.Key = cLog.Key;
			if (bStart)
			{
				cTimeNode.Start = cLog.Time;
				cTimeNode.IsStart = true;
				cTimeNode.End = cLog.Time > dtTimeLimit ? cLog.Time : dtTimeLimit;
				cTimeNode.IsEnd = false;
			}
			else
			{
				cTimeNode.End = cLog.Time;
				cTimeNode.IsEnd = true;
				cTimeNode.Start = dtTimeLimit > cLog.Time ? cLog.Time : dtTimeLimit;
				cTimeNode.IsStart = false;
			}

			string sNote = cLog.Note.Trim();
			if (sNote != "")
			{
				// The words are removed even inside longer words, so "Cycle Start A" becomes "A"
				// and value 1 reads "1(A)".
				sNote = sNote.Replace("Standard", "").Replace("Cycle", "").Replace("Start", "").Replace("End", "").Trim();
			}

			cTimeNode.Text = (sNote == "") ? cLog.Value.ToString() : cLog.Value.ToString() + "(" + sNote + ")";
			cTimeNode.Value = cLog.Value;

			return cTimeNode;
		}

		/// <summary>
		/// Like CreateNode with bStart true, except that End is the log time plus the value in
		/// seconds.
		/// </summary>
		protected CTimeNode CreateTagNode(CTimeLog cLog)
		{
			CTimeNode cTimeNode = new CTimeNode();
			cTimeNode.Key = cLog.Key;
			cTimeNode.Start = cLog.Time;
			cTimeNode.IsStart = true;
			cTimeNode.End = cTimeNode.Start.AddSeconds(cLog.Value.Value);
			cTimeNode.IsEnd = false;

			string sNote = cLog.Note.Trim();
			if (sNote != "")
			{
				sNote = sNote.Replace("Standard", "").Replace("Cycle", "").Replace("Start", "").Replace("End", "").Trim();
			}

			cTimeNode.Text = (sNote == "") ? cLog.Value.ToString() : cLog.Value.ToString() + "(" + sNote + ")";
			cTimeNode.Value = cLog.Value;

			return cTimeNode;
		}

		/// <summary>
		/// Returns the earliest Start, treating MinValue as unset, or MinValue for an empty list.
		/// </summary>
		protected DateTime GetFirstTime()
		{
			DateTime dtRes = DateTime.MinValue;
			for (int i = 0; i < Count; i++)
			{
				CTimeNode cTimeNode = this[i];
				if (dtRes == DateTime.MinValue)
				{
					dtRes = cTimeNode.Start;
				}
				else if (dtRes > cTimeNode.Start)
				{
					dtRes = cTimeNode.Start;
				}
			}
			return dtRes;
		}

		protected DateTime GetLastTime()
		{
			DateTime dtRes = DateTime.MinValue;
			for (int i = 0; i < Count; i++)
			{
				CTimeNode cTimeNode = this[i];
				if (dtRes == DateTime.MinValue)
				{
					dtRes = cTimeNode.End;
				}
				else if (cTimeNode.End > dtRes)
				{
					dtRes = cTimeNode.End;
				}
			}
			return dtRes;
		}
		/// <summary>
		/// 리스트의 각 노드가 start 와 end로 이루어진 경우 start와 end의 갯수를 의미한다.
		/// 시작점이 TimeLimit보다 바깥쪽으로 있거나 마지막 노드의 종료시각(End) 시간이 TimeLimit(LastTime) 보다 
		/// 크거나 같으면 각각 카운터 하나씩 감소하여 리스트의 전체노드 카운터의 2배에서 2개, 3개 감소시켜 표시의 카운터(갯수)로 한 것임.
		/// </summary>
		protected int GetPointCount()
		{
			// Example: three nodes where the first has IsStart false and the last has IsEnd false
			// give 3 × 2 − 2 = 4 points.
			if (Count == 0) return 0;
			int iCount = Count * 2;
			if (this[0].IsStart == false) iCount--;
			if (this[Count - 1].IsEnd == false) iCount--;
			return iCount;
		}

		/// <summary>
		/// Returns the characters before the first digit. "D100" gives "D", "T5" gives "T", and a
		/// string with no digits comes back whole; null throws.
		/// </summary>
		protected static string GetAddressHeader(string sAddress)
		{
			string sHeader = string.Empty;
			char[] cAddr = sAddress.ToCharArray();
			for (int i = 0; i < cAddr.Length; i++)
			{
				if (char.IsNumber(cAddr[i])) break;

				sHeader += cAddr[i].ToString();
			}

			return sHeader;
		}
	}
}
