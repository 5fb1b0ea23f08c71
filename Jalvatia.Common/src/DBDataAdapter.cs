/*
 * Provides a BaseDataAdapter subclass that stores a connection string given at construction in a
 * private field. Each override of the adapter operations throws NotImplementedException, including
 * IsAvailable and IsOverMaxDataCount. A caller running the usual InitDataAdapter, SaveContactLog
 * and CloseDataAdapter sequence therefore gets that exception on the first call. MaxCount keeps
 * the base default of int.MaxValue, because the constructor does not change it.
 */
using System;
using System.Collections.Generic;
using Jalvatia.PLC.DataModel;

namespace Jalvatia.Common
{
    public class DBDataAdapter : BaseDataAdapter
    {
        private string _connStr;
        public DBDataAdapter(LOG_ADAPTER_TYPE adapterType, string connStr) : base(adapterType) 
        {
            this._connStr = connStr;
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
