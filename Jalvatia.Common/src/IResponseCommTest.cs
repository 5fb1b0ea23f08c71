/*
 * Callback for a communication test: receives log record updates and a stop request.
 */
using Jalvatia.PLC.DataModel;
using System.Collections.Generic;

namespace Jalvatia.Common
{
    public interface IResponseCommTest
    {
        void UpdateCommunicationInfo(List<LogSaveModel> saveModels);
        void StopCommunicationTest();
    }
}
