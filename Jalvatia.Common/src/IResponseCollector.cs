/*
 * Receiver for collected log records, with separate single and batch calls.
 */
using Jalvatia.PLC.DataModel;

namespace Jalvatia.Common
{
    public interface IResponseCollector
    {
        void AddLogSaveModel(LogSaveModel log);
        void AddLogBatchSaveModel(LogSaveModel log);
    }
}
