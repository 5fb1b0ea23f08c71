/*
 * Holds an ordered list of CTimeLog records and answers queries over it. It finds the first or
 * last match by key, value and time bound, and picks subsets by key, time window, packet and
 * cycle. It also removes, time-shifts and sorts logs in place. Scans run in list order, so "first"
 * and "last" mean position, not time, unless Sort has run; GetTimeLogS(dtFrom, dtTo) and
 * GetPlusPacketLogS stop early and rely on order. Subset methods return a new CTimeLogS that
 * shares the same CTimeLog objects, while GetNormalize and Clone build copies. Adding logs does
 * not update FirstTime or LastTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvatia.Common
{
    public class CTimeLogS : List<CTimeLog>, IDisposable, ICloneable
    {
        /// <summary>
        /// 키의 일부분을 변경. addr(bit)를 편의를 위해 포함했는데 로직이 변경됨 
        /// </summary>
        public void UpdateKeyRuleCompatible(String sPreString, String sChangeString)
        {
            // Rewrites keys in place on the shared log objects. sPreString must be non-empty,
            // because String.Replace rejects an empty old value; replacing "A" with "B" turns
            // "[A]1" into "[B]1".
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                timelog.Key = timelog.Key.Replace(sPreString, sChangeString);
            }
        }

        /// <summary>
        /// -1 until set by a constructor or the property; the GetPacketLogS and GetPlusPacketLogS
        /// results carry the indices they filtered on.
        /// </summary>
        protected int m_iPacketIndex = -1;
        protected int m_iCycleIndex = -1;

        /// <summary>
        /// Stay MinValue until UpdateTimeRange or the setters change them.
        /// </summary>
        protected DateTime m_dtFirst = DateTime.MinValue;
        protected DateTime m_dtLast = DateTime.MinValue;

        #region 생성자
        public CTimeLogS()
        {

        }

        public CTimeLogS(List<CTimeLog> lstTimeLog)
        {
            // Adds the same CTimeLog references rather than copies, so later edits to a log show
            // in both lists.
            for (int i = 0; i < lstTimeLog.Count; i++)
            {
                this.Add(lstTimeLog[i]);
            }
        }

        public CTimeLogS(int iPacketIndex, int iCycleIndex)
        {
            this.m_iPacketIndex = iPacketIndex;
            this.m_iCycleIndex = iCycleIndex;
        }
        #endregion

        public void Dispose()
        {
            // Only empties the list; the CTimeLog objects themselves are not disposed.
            this.Clear();
        }

        #region 프로퍼티
        public int PacketIndex
        {
            get { return this.m_iPacketIndex; }
            set { this.m_iPacketIndex = value; }
        }

        public int CycleIndex
        {
            get { return this.m_iCycleIndex; }
            set { this.m_iCycleIndex = value; }
        }

        public DateTime FirstTime
        {
            get { return this.m_dtFirst; }
            set { this.m_dtFirst = value; }
        }

        public DateTime LastTime
        {
            get { return this.m_dtLast; }
            set { this.m_dtLast = value; }
        }
        #endregion


        public void UpdateTimeRange()
        {
            // An empty list, or one where no log has a time, resets both ends to MinValue rather
            // than failing in Min/Max.
            if (this.Count == 0 || !this.Any(x => x.Time != DateTime.MinValue))
            {
                m_dtFirst = DateTime.MinValue;
                m_dtLast = DateTime.MinValue;
                return;
            }
            

            // Logs with no time are ignored.
            m_dtFirst = this.Where(x => x.Time != DateTime.MinValue).Min(m => m.Time);
            m_dtLast = this.Where(x => x.Time != DateTime.MinValue).Max(m => m.Time);
            
        }

        #region First 
        public CTimeLog GetFirstTimeLog()
        {
            // Returns the log at position 0, which is the earliest only when the list has been
            // sorted by time.
            if (this.Count == 0)
            {
                return null;
            }
            else
            {
                return this.First();
            }
        }

        public CTimeLog GetFirstLog(string sKey)
        {
            // Linear scan with ordinal string equality on the key; returns null when no log
            // matches.
            CTimeLog timelog = null;
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelogTemp = this[i];
                if (timelogTemp.Key == sKey)
                {
                    timelog = timelogTemp;
                    break;
                }
            }

            return timelog;
        }

        public CTimeLog GetFirstLog(string sKey, int iValue)
        {
            CTimeLog timelog = null;
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelogTemp = this[i];
                if (timelogTemp.Key == sKey)
                {
                    // The int iValue is widened to float before comparing, so 3 matches a stored
                    // 3.0 but not 3.0001.
                    if (timelogTemp.Value.Value == iValue)
                    {
                        timelog = timelogTemp;
                        break;
                    }
                }
            }

            return timelog;
        }

        /// <summary>
        /// 지정된 날짜 사이의 log를 반환 ㅣ yyyy-MM-dd 형태이고 start end 날짜에 표함 ㅣ
        /// </summary>
        public CTimeLogS GetDateRangeLog(string sKey, DateTime dtStart, DateTime dtEnd)
        {
            // Compares calendar dates only, so both ends count as whole days. With dtEnd at 00:00,
            // a log at 23:59 on that same day is still returned.
            CTimeLogS lstKeyLog = GetTimeLogS(sKey);
            CTimeLogS lstTimeLog = new CTimeLogS();

            for (int i = 0; i < lstKeyLog.Count; i++)
            {
                CTimeLog log = lstKeyLog[i];
                if (dtStart.Date <= log.Time.Date && dtEnd.Date >= log.Time.Date)
                {
                    lstTimeLog.Add(log);
                }
            }
            return lstTimeLog;
        }

        public CTimeLog GetFirstLog(string sKey, DateTime dtFrom)
        {
            CTimeLog timelog = null;
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelogTemp = this[i];
                if (timelogTemp.Key == sKey)
                {
                    // Strictly after dtFrom: a log stamped exactly at dtFrom is skipped.
                    if (timelogTemp.Time > dtFrom)
                    {
                        timelog = timelogTemp;
                        break;
                    }
                }
            }

            return timelog;
        }

        public CTimeLog GetFirstLog(string sKey, DateTime dtFrom, int iValue)
        {
            CTimeLog timelog = null;
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelogTemp = this[i];
                if (timelogTemp.Key == sKey)
                {
                    if (timelogTemp.Value.Value == iValue)
                    {
                        if (timelogTemp.Time > dtFrom)
                        {
                            timelog = timelogTemp;
                            break;
                        }
                    }
                }
            }

            return timelog;
        }
        #endregion

        #region Last
        public CTimeLog GetLastLog()
        {
            if (this.Count == 0)
            {
                return null;
            }
            else
            {
                // Position-based like GetFirstTimeLog; this is the latest time only when the list
                // is sorted.
                return this.Last();
            }
        }

        public CTimeLog GetLastLog(string sKey)
        {
            CTimeLog timelog = null;
            // Scans backwards, so the first hit is the match nearest the end of the list.
            for (int i = this.Count - 1; i > -1; i--)
            {
                CTimeLog timelogTemp = this[i];
                if (timelogTemp.Key == sKey)
                {
                    timelog = timelogTemp;
                    break;
                }
            }

            return timelog;
        }

        public CTimeLog GetLastLog(string sKey, int iValue)
        {
            CTimeLog timelog = null;
            for (int i = this.Count - 1; i >= 0; i--)
            {
                CTimeLog timelogTemp = this[i];
                if (timelogTemp.Key == sKey)
                {
                    if (timelogTemp.Value.Value == iValue)
                    {
                        timelog = timelogTemp;
                        break;
                    }
                }
            }

            return timelog;
        }

        public CTimeLog GetLastLog(string sKey, DateTime dtTo)
        {
            CTimeLog timelog = null;
            for (int i = this.Count - 1; i > -1; i--)
            {
                CTimeLog timelogTemp = this[i];
                if (timelogTemp.Key == sKey)
                {
                    // Strictly before dtTo: a log stamped exactly at dtTo is skipped.
                    if (timelogTemp.Time < dtTo)
                    {
                        timelog = timelogTemp;
                        break;
                    }
                }
            }

            return timelog;
        }

        public CTimeLog GetLastLog(string sKey, DateTime dtTo, int iValue)
        {
            CTimeLog timelog = null;
            for (int i = this.Count - 1; i > -1; i--)
            {
                CTimeLog timelogTemp = this[i];
                if (timelogTemp.Key == sKey)
                {
                    if (timelogTemp.Value.Value == iValue)
                    {
                        if (timelogTemp.Time < dtTo)
                        {
                            timelog = timelogTemp;
                            break;
                        }
                    }
                }
            }

            return timelog;
        }

        // LoadSType 주소 타입 확인 후 찾은 주소만 리스트로 저장해서 반환
        public CTimeLogS GetLSSTagTimeLogS(string sKey)
        {
            // Keeps logs whose key equals "[CH_DV]"+sKey+"[1]" or "[CH.DV]"+sKey+"[1]", with the
            // separator form taken from each log's own key. For sKey "A1", "[CH.DV]A1[1]" matches
            // but "[CH.DV]A10[1]" does not. For a key with neither marker, searchString keeps the
            // value from the previous iteration.
            string searchString = "";
            CTimeLogS ret = new CTimeLogS();

            for (int i = 0; i < this.Count; i++)
            {
                var _log = this[i];

                // [CH_DV][1] or [CH.DV][1]
                if (_log.Key.Contains("CH_DV"))
                {
                    searchString = "[CH_DV]" + sKey + "[1]";
                }
                else if (_log.Key.Contains("CH.DV"))
                {
                    searchString = "[CH.DV]" + sKey + "[1]";
                }

                if (_log.Key == searchString)
                {
                    ret.Add(_log);
                }
            }

            return ret;
        }
        #endregion

        public CTimeLogS GetTimeLogS(string sKey)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (timelog.Key == sKey)
                {
                    lstTimeLog.Add(timelog);
                }
            }

            return lstTimeLog;
        }

        public CTimeLogS GetTimeLogS(string sKey, float iValue)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (timelog.Key == sKey)
                {
                    // Exact float equality: a value must equal iValue bit for bit after
                    // conversion, with no tolerance.
                    if (timelog.Value.Value == iValue)
                    {
                        lstTimeLog.Add(timelog);
                    }
                }
            }

            return lstTimeLog;
        }

        public CTimeLogS GetNTimeLogS(string sKey, int iValue)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (timelog.Key == sKey)
                {
                    // Keeps logs with this key whose value differs from iValue; as in the other
                    // value filters, a null Value on such a log throws.
                    if (timelog.Value.Value != iValue)
                    {
                        lstTimeLog.Add(timelog);
                    }
                }
            }

            return lstTimeLog;
        }

        public CTimeLogS GetTimeLogS(List<string> lstKey)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                // List.Contains is a linear search, so the cost grows with both this list and
                // lstKey; duplicate keys in lstKey do not duplicate results.
                if (lstKey.Contains(timelog.Key))
                {
                    lstTimeLog.Add(timelog);
                }
            }

            return lstTimeLog;
        }

        /// <summary>
        /// 중복된 키의 Log를 받기 위해 만들어진 Method
        /// 예를 들어 OED, FS isControl을 동시에 받아야 할 경우 사용
        /// </summary>
        /// <param name="sKey">원하는 키</param>
        /// <param name="lstIndex">전체 Log중 인덱스 저장용</param>
        public CTimeLogS GetTimeLogS(string sKey, out List<int> lstIndex)
        {
            // lstIndex gets each match's position in this list, in the same order as the returned
            // logs, so callers can reach the originals by index.
            lstIndex = new List<int>();

            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (timelog.Key == sKey)
                {
                    lstTimeLog.Add(timelog);
                    lstIndex.Add(i);
                }
            }
            return lstTimeLog;
        }       

        public CTimeLogS GetTimeLogS(DateTime dtFrom, DateTime dtTo)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                // Both ends are inclusive.
                if (timelog.Time >= dtFrom && timelog.Time <= dtTo)
                {
                    lstTimeLog.Add(timelog);
                }

                // Stops at the first log later than dtTo, so the list must be sorted ascending by
                // Time; otherwise in-range logs after that point are missed.
                if (timelog.Time > dtTo)
                {
                    break;
                }
            }

            return lstTimeLog;
        }

        public CTimeLogS GetTimeLogS(string sKey, DateTime dtFrom, DateTime dtTo)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                // Unlike the overload without a key, this scans the whole list, so it also works
                // on unsorted lists.
                if (timelog.Key == sKey && timelog.Time >= dtFrom && timelog.Time <= dtTo)
                {
                    lstTimeLog.Add(timelog);
                }
            }

            return lstTimeLog;
        }

        public CTimeLogS GetTimeLogS(List<string> lstKey, DateTime dtFrom, DateTime dtTo)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (lstKey.Contains(timelog.Key) && timelog.Time >= dtFrom && timelog.Time <= dtTo)
                {
                    lstTimeLog.Add(timelog);
                }
            }

            return lstTimeLog;
        }

        public CTimeLogS GetPacketLogS(int iPacketIndex)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (timelog.PacketIndex == iPacketIndex)
                {
                    lstTimeLog.Add(timelog);
                }
            }
            // The result records the packet index even when it is empty.
            lstTimeLog.PacketIndex = iPacketIndex;

            return lstTimeLog;
        }

        public CTimeLogS GetPacketLogS(int iPacketIndex, string sKey)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (timelog.Key == sKey && timelog.PacketIndex == iPacketIndex)
                {
                    lstTimeLog.Add(timelog);
                }
            }
            lstTimeLog.PacketIndex = iPacketIndex;

            return lstTimeLog;
        }

        public CTimeLogS GetPacketLogS(int iPacketIndex, List<string> lstKey)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (timelog.PacketIndex == iPacketIndex && lstKey.Contains(timelog.Key))
                {
                    lstTimeLog.Add(timelog);
                }
            }
            lstTimeLog.PacketIndex = iPacketIndex;

            return lstTimeLog;
        }

        public CTimeLogS GetPacketLogS(int iPacketIndex, int iCycleIndex, string sKey)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (timelog.PacketIndex == iPacketIndex && timelog.CycleIndex == iCycleIndex && timelog.Key == sKey)
                {
                    lstTimeLog.Add(timelog);
                }
            }
            lstTimeLog.PacketIndex = iPacketIndex;
            lstTimeLog.CycleIndex = iCycleIndex;
            return lstTimeLog;
        }

        public CTimeLogS GetPacketLogS(int iPacketIndex, int iCycleIndex, List<string> lstKey)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (timelog.PacketIndex == iPacketIndex && timelog.CycleIndex == iCycleIndex && lstKey.Contains(timelog.Key))
                {
                    lstTimeLog.Add(timelog);
                }
            }
            lstTimeLog.PacketIndex = iPacketIndex;
            lstTimeLog.CycleIndex = iCycleIndex;
            return lstTimeLog;
        }

        public CTimeLogS GetPacketLogS(int iPacketIndex, int iCycleIndex, string sKey, int iValue)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (timelog.PacketIndex == iPacketIndex && timelog.CycleIndex == iCycleIndex && timelog.Key == sKey)
                {
                    if (timelog.Value.Value == iValue)
                    {
                        lstTimeLog.Add(timelog);
                    }
                }
            }
            lstTimeLog.PacketIndex = iPacketIndex;
            lstTimeLog.CycleIndex = iCycleIndex;
            return lstTimeLog;
        }

        public CTimeLogS GetPacketLogS(int iPacketIndex, int iCycleIndex, string sKey, bool bOn)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (timelog.PacketIndex == iPacketIndex && timelog.CycleIndex == iCycleIndex && timelog.Key == sKey)
                {
                    // bOn true keeps non-zero values and bOn false keeps zero values. With bOn
                    // true and value 0, the first clause fails and the log is dropped; with bOn
                    // false and value 1, the second clause fails.
                    if (!(bOn && timelog.Value.Value == 0) && !(!bOn && timelog.Value.Value != 0))
                    {
                        lstTimeLog.Add(timelog);

                    }
                }
            }
            lstTimeLog.PacketIndex = iPacketIndex;
            lstTimeLog.CycleIndex = iCycleIndex;
            return lstTimeLog;
        }

        public CTimeLogS GetPlusPacketLogS(int iPacketIndex, int iCycleIndex, string sKey, bool bOn)
        {
            // Returns the requested cycle's logs for this packet, key and state, preceded by the
            // last matching log from an earlier cycle, if one exists. Matching logs in cycles 1,
            // 1, 2, 2, 3 with iCycleIndex 2 give the second cycle-1 log, then both cycle-2 logs.
            CTimeLogS lstTimeLog = new CTimeLogS();
            CTimeLog timelogPrev = null;
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];

                if (timelog.PacketIndex == iPacketIndex && timelog.Key == sKey)
                {
                    if ((!(bOn && timelog.Value.Value == 0) && !(!bOn && timelog.Value.Value != 0)))
                    {
                        if (timelog.CycleIndex < iCycleIndex)
                        {
                            timelogPrev = timelog;
                        }
                        else if (timelog.CycleIndex == iCycleIndex)
                        {
                            lstTimeLog.Add(timelog);
                        }
                        else
                        {
                            // Stops at the first later cycle, so matching logs must appear in
                            // ascending cycle order. Logs dropped by the packet, key or state test
                            // never trigger the stop.
                            break;
                        }

                    }
                }
            }

            if (timelogPrev != null)
            {
                // Inserted after the loop so that it sits at index 0, ahead of the cycle's own
                // logs.
                lstTimeLog.Insert(0,timelogPrev);
            }
            
            lstTimeLog.PacketIndex = iPacketIndex;
            lstTimeLog.CycleIndex = iCycleIndex;
            return lstTimeLog;
        }




        public void RemoveAllKey(string sKey)
        {
            // Removes from this list only; other CTimeLogS instances holding the same logs keep
            // them.
            this.RemoveAll(x => x.Key == sKey);
        }

        public void RemoveAllCycle(int iCycleIndex)
        {
            this.RemoveAll(x => x.CycleIndex == iCycleIndex);
        }
        public void RemoveAllPacket(int iPacket)
        {
            this.RemoveAll(x => x.PacketIndex == iPacket);
        }

        public CTimeLogS GetNormalize(TimeSpan tsOffSet)
        {
            CTimeLogS lstTimeLog = new CTimeLogS();

            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                // Logs without a time are left out of the result entirely, while Normalize keeps
                // them unchanged.
                if (timelog.Time != DateTime.MinValue)
                {
                    // Cloning first keeps the shift off the original logs, which other lists may
                    // share.
                    lstTimeLog.Add((CTimeLog)timelog.Clone());
                    lstTimeLog.Last().Time = timelog.Time.Add(tsOffSet);
                }
            }

            return lstTimeLog;
        }

        public void Normalize(TimeSpan tsOffset)
        {
            for (int i = 0; i < this.Count; i++)
            {
                CTimeLog timelog = this[i];
                if (timelog.Time != DateTime.MinValue)
                {
                    // Shifts in place; any CTimeLogS returned earlier by a filter shares these
                    // objects and sees the new times.
                    timelog.Time = timelog.Time.Add(tsOffset);
                }
            }
        }

        public void Normalize(DateTime dtStartTime)
        {
            if (this.Count > 0)
            {
                if (this[0].Time != DateTime.MinValue)
                {
                    // The offset is dtStartTime minus this[0].Time, so the log at position 0 lands
                    // on dtStartTime and the spacing is kept. With the first log at 10:00:05 and a
                    // start of 10:00:00, the offset is −5 s, so 10:00:07 becomes 10:00:02. Nothing
                    // changes if position 0 has no time.
                    this.Normalize(dtStartTime.Subtract(this[0].Time));
                }
            }
        }

        public void Sort()
        {
            // List.Sort is not stable, so logs with equal times may swap relative order.
            this.Sort(new CTimeLogComparer());
        }

        public Object Clone()
        {
            var cloneLgs = new CTimeLogS();
            for (int i = 0; i < this.Count; i++)
            {
                // Each log is cloned, so edits to the copy's logs leave this list alone, though
                // their Data payloads stay shared. FirstTime and LastTime are copied as stored,
                // not recomputed.
                var newLog = (CTimeLog)this[i].Clone();
                cloneLgs.Add(newLog);
            }

            cloneLgs.FirstTime = this.m_dtFirst;
            cloneLgs.LastTime = this.m_dtLast;
            cloneLgs.PacketIndex = this.m_iPacketIndex;
            cloneLgs.CycleIndex = this.m_iCycleIndex;
            return cloneLgs;
        }
    }
}
