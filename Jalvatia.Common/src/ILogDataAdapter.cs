/*
 * Log storage contract. It checks availability, initializes, loads or creates a store per machine
 * GUID and path, saves contact log records, and closes with the machine and a list of logs.
 */
using Jalvatia.PLC.DataModel;
using System;
using System.Collections.Generic;

namespace Jalvatia.Common
{
    public interface ILogDataAdapter
    {
        bool IsAvailable();
        void InitDataAdapter(string mchName, string mchGuid, string path, DateTime startDate, bool isBlock = false);
        void LoadDataAdaper(string mchGuid, string path);
        void CreateDataAdapter(string mchGuid, string path);
        void SaveContactLog(string mchGuid, List<LogSaveModel> lstLogs);
        void CloseDataAdapter(MachineModel mchModel, List<LogSaveModel> lstLogs, bool isBatch = false);

    }
}
