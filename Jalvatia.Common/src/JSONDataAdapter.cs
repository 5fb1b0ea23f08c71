/*
 * Provides a BaseDataAdapter subclass with no state beyond the base counters and adapter type.
 * Each override of the adapter operations throws NotImplementedException, so even the availability
 * check raises an exception instead of returning false. Code that picks an adapter by
 * LOG_ADAPTER_TYPE gets that exception on the first call. MaxCount keeps the base default of
 * int.MaxValue.
 */
using System;
using System.Collections.Generic;
using Jalvatia.PLC.DataModel;

namespace Jalvatia.Common
{
    public class JSONDataAdapter : BaseDataAdapter
    {
        public JSONDataAdapter(LOG_ADAPTER_TYPE adapterType) : base(adapterType) 
        {
            
        }

        public override void CloseDataAdapter(MachineModel mchModel, List<LogSaveModel> lstLogs, bool isBatch = false)
        {
            throw new NotImplementedException();
        }

        public override void CreateDataAdapter(string mchGuid, string path)
        {
            throw new NotImplementedException();
        }

        public override void InitDataAdapter(string mchName, string mchGuid, string path, DateTime startDate, bool isBlock = false)
        {
            throw new NotImplementedException();
        }

        public override bool IsAvailable()
        {
            throw new NotImplementedException();
        }

        public override bool IsOverMaxDataCount(int newLogCount)
        {
            throw new NotImplementedException();
        }

        public override void LoadDataAdaper(string mchGuid, string path)
        {
            throw new NotImplementedException();
        }

        public override void SaveContactLog(string mchGuid, List<LogSaveModel> lstLogs)
        {
            throw new NotImplementedException();
        }
    }
    
}
