/*
 * UI callbacks for a machine's collection: stop, retry and retry success, speed and state text, a
 * packet block data refresh, and a flyout message with a title and content.
 */
using Jalvatia.PLC.DataModel;

namespace Jalvatia.Common
{
    public interface IResponseUI
    {
        void DoStop(MachineModel mchModel);
        void DoRetry(MachineModel mchModel);
        void RetrySuccess(MachineModel mchModel);
        void ShowFlyoutDialog(string title, string content);
        void UpdateCurrentSpeed(MachineModel mchModel, string avgSpeed);
        void UpdateCurrentState(MachineModel mchModel, string state);
        void UpdataCurrentPacketBlockData(MachineModel mchModel);
    }
}
