/*
 * Defines the contract that storage adapters for contact logs implement, plus the row counters
 * they share. InitDataAdapter picks the target and opens it through LoadDataAdaper or
 * CreateDataAdapter. SaveContactLog then writes batches, and CloseDataAdapter finishes;
 * SWDataAdapter follows this sequence. IsOverMaxDataCount compares CurrentCount plus a new batch
 * with MaxCount.
 */
using System;
using System.Collections.Generic;
using Jalvatia.PLC.DataModel;

namespace Jalvatia.Common
{
    public abstract class BaseDataAdapter : ILogDataAdapter
    {
        public int CurrentCount { get; set; }
        public int MaxCount { get; set; }
        public LOG_ADAPTER_TYPE AdapterType { get; private set; }

        public BaseDataAdapter(LOG_ADAPTER_TYPE adapterType)
        {
            this.AdapterType = adapterType;
            // With int.MaxValue there is in effect no cap until a subclass or caller lowers it, as
            // SWDataAdapter does in its constructor.
            this.MaxCount = int.MaxValue;
        }

        public abstract bool IsAvailable();
        public abstract bool IsOverMaxDataCount(int newLogCount);
        public abstract void InitDataAdapter(string mchName, string mchGuid, string path, DateTime startDate, bool isBlock = false);
        public abstract void LoadDataAdaper(string mchGuid, string path);
        public abstract void CreateDataAdapter(string mchGuid, string path);
        public abstract void SaveContactLog(string mchGuid, List<LogSaveModel> lstLogs);
        public abstract void CloseDataAdapter(MachineModel mchModel, List<LogSaveModel> lstLogs, bool isBatch = false);
    }
}
