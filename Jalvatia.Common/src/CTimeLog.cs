/*
 * Models one timestamped log record and a comparer that orders records by time. Each record
 * carries the key inherited from CObject, text context fields, a nullable numeric value, packet
 * and cycle indices, two times and an untyped payload. All of these are plain get/set properties
 * with no checks. CTimeLogS stores these records, filters them by key, value, time, packet and
 * cycle, and sorts them with CTimeLogComparer. Clone lets a collection copy records before
 * changing them, as CTimeLogS.GetNormalize does when it shifts times.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Common
{
    public class CTimeLog : CLogBase
    {
        protected String m_sParent = "";
        protected String m_sRecipe = "";
        protected String m_sNote = "";
        protected String m_sGlassID = "";
        protected String m_sProcessID = "";
        protected String m_sModel = "";
        protected String m_sLot = "";
        protected String m_sProcess = "";
        /// <summary>
        /// Starts at -1 rather than null. CTimeLogS value filters read Value.Value on every log
        /// with a matching key, so a null here makes those lookups throw InvalidOperationException.
        /// </summary>
        protected float? m_iValue = -1;
        protected object m_oData;
        /// <summary>
        /// -1 until assigned; the CTimeLogS packet and cycle filters compare these indices for
        /// exact equality.
        /// </summary>
        protected int m_iPacketIndex = -1;
        protected int m_iCycleIndex = -1;
        /// <summary>
        /// MinValue is read as "no time": CTimeLogS.UpdateTimeRange, Normalize and GetNormalize
        /// skip logs that still hold it.
        /// </summary>
        protected DateTime m_dtTime = DateTime.MinValue;
        protected DateTime m_dtRisingTime = DateTime.MinValue;
        protected String m_sMCode = "";
        
        #region LoadSType 주소 값 :  현재 이 로그가 기록된 고정 비트 주소

        private string m_sLsStypeAddress = String.Empty;

        public string LsStypeAddress
        {
            get { return m_sLsStypeAddress; }
            set { m_sLsStypeAddress = value; }
        }

        #endregion

        public CTimeLog()
        {
        }


        public CTimeLog(string sKey)
        {
            // Stores the key in the field inherited from CObject; the CTimeLogS lookups match logs
            // on this key.
            this.m_sKey = sKey;
        }

        public string Parent
        {
            get { return m_sParent; }
            set { m_sParent = value; }
        }

        public string Recipe
        {
            get { return m_sRecipe; }
            set { this.m_sRecipe = value; }
        }

        public string GlassID
        {
            get { return m_sGlassID; }
            set { this.m_sGlassID = value; }
        }

        public string ProcessID
        {
            get { return this.m_sProcessID; }
            set { this.m_sProcessID = value; }
        }

        public string Model
        {
            get { return m_sModel; }
            set { m_sModel = value; }
        }

        public string Lot
        {
            get { return m_sLot; }
            set { m_sLot = value; }
        }

        public string Process
        {
            get { return m_sProcess; }
            set { m_sProcess = value; }
        }

        public string Note
        {
            get { return this.m_sNote; }
            set { this.m_sNote = value; }
        }

        public float? Value
        {
            get { return m_iValue; }
            set { m_iValue = value; }
        }

        public int PacketIndex
        {
            get { return this.m_iPacketIndex; }
            set { this.m_iPacketIndex = value; }
        }

        public int CycleIndex
        {
            get { return m_iCycleIndex; }
            set { m_iCycleIndex = value; }
        }

        public DateTime Time
        {
            get { return m_dtTime; }
            set { m_dtTime = value; }
        }
        public DateTime RisingTime
        {
            get { return m_dtRisingTime; }
            set { m_dtRisingTime = value; }
        }

        public object Data
        {
            get { return m_oData; }
            set { m_oData = value; }
        }

        public String MCode
        {
            get { return m_sMCode; }
            set { this.m_sMCode = value; }
        }

        public override Object Clone()
        {
            // Builds a new CTimeLog with the same key and copies the listed fields. Data is copied
            // as a reference, so the clone and the original share one payload object.
            CTimeLog newLog = new CTimeLog(this.m_sKey);
            newLog.Parent = this.m_sParent;
            newLog.Time = this.m_dtTime;
            newLog.RisingTime = this.m_dtRisingTime;
            newLog.Value = this.m_iValue;
            newLog.PacketIndex = this.m_iPacketIndex;
            newLog.CycleIndex = this.m_iCycleIndex;
            newLog.Note = this.m_sNote;
            newLog.Recipe = this.m_sRecipe;
            newLog.Model = this.m_sModel;
            newLog.GlassID = this.m_sGlassID;
            newLog.Lot = this.m_sLot;
            newLog.Process = this.m_sProcess;
            newLog.ProcessID = this.m_sProcessID;
            newLog.Data = this.m_oData;
            newLog.LsStypeAddress = this.LsStypeAddress;
            return newLog;
        }

    }

    public class CTimeLogComparer : IComparer<CTimeLog>
    {
        public int Compare(CTimeLog x, CTimeLog y)
        {
            // Orders by Time, earliest first; both arguments must be non-null. Equal times compare
            // as 0, and List.Sort is not stable, so such logs may change order.
            return x.Time.CompareTo(y.Time);
        }

    }

}
