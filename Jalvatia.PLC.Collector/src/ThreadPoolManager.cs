/*
 * Keeps one CollectThreadClass per machine GUID and forwards connect, collect, retry, stop and
 * packet requests to it. A machine must first be registered with AddNewCollectThread. Until then,
 * calls for its GUID return false, null or an empty list, or do nothing. Every thread gets the
 * IResponseUI passed to the constructor. DoStopThread is the only method that removes an entry.
 */
using Jalvatia.Common;
using Jalvatia.PLC.DataModel;
using System.Collections.Generic;


namespace Jalvatia.PLC.Collector
{
    public class ThreadPoolManager
    {
        private Dictionary<string, CollectThreadClass> dicCollectThread;
        private IResponseUI _responseUI;

        public int CollectThreadCount { get { return dicCollectThread.Count; } }

        public ThreadPoolManager(IResponseUI responseUI)
        {
            dicCollectThread = new Dictionary<string, CollectThreadClass>();
            _responseUI = responseUI;
        }

        public void AddNewCollectThread(MachineModel mchModel)
        {
            CollectThreadClass collectThread = null;

            // Adding a GUID that is already registered reuses its existing thread instead of
            // creating a second one.
            if (!dicCollectThread.ContainsKey(mchModel.GUID))
            {
                collectThread = new CollectThreadClass(mchModel, _responseUI);
                dicCollectThread.Add(mchModel.GUID, collectThread);
            }
            else
            {
                collectThread = dicCollectThread[mchModel.GUID];
            }

            // These clears run for new and reused threads alike, so calling AddNewCollectThread
            // again resets both pending log lists.
            collectThread.LstLogSaveModels.Clear();
            collectThread.LstLogBatchSaveModels.Clear();
        }


        public List<string> CheckNewCollectThread(MachineModel mchModel)
        {
            List<string> lstCollectData = new List<string>();
            if (dicCollectThread.ContainsKey(mchModel.GUID))
            {
                // For a registered GUID the thread's own list is returned, and the empty list
                // above is not used.
                return dicCollectThread[mchModel.GUID].CheckCollectData();
            }
            return lstCollectData;
        }

        public IPackets GetPacketsFromMachineGuid(string mchGuid)
        {
            if (dicCollectThread.ContainsKey(mchGuid))
            {
                return dicCollectThread[mchGuid].GetPackets();
            }

            // Null means the GUID has no thread, so callers must check for it.
            return null;
        }

        public IPackets GetBatchPacketsFromMachineGuid(string mchGuid)
        {
            if (dicCollectThread.ContainsKey(mchGuid))
            {
                return dicCollectThread[mchGuid].GetBatchPackets();
            }

            return null;
        }

        public bool ConnectPLC(string mchGuid, CONNECT_TYPE conType, string conStr)
        {
            CollectThreadClass collectThread;

            if (dicCollectThread.TryGetValue(mchGuid, out collectThread))
            {
                return collectThread.ConnectPLC(conType, conStr);
            }

            return false;
        }

        public void DoRetry(MachineModel mchModel)
        {
            if (dicCollectThread.TryGetValue(mchModel.GUID, out CollectThreadClass collecThread))
            {
                // The state is set to READY first, then the adapter is closed, and only then is
                // the reconnection thread started.
                collecThread.ChangeState(COLLECT_STATE.READY, collecThread.GUID);
                collecThread.CloseDataAdapter(mchModel);
                collecThread.RetryConnection_Thread();
            }
        }

        public void DoStopThread(string mchGuid)
        {
            if (dicCollectThread.TryGetValue(mchGuid, out CollectThreadClass collecThread))
            {
                // The thread is stopped before the PLC is disconnected. The entry is then removed,
                // so later calls with this GUID hit their not-found results.
                collecThread.StopThread();
                collecThread.DisConnectPLC();
                dicCollectThread.Remove(mchGuid);
            }
        }

        public void RunCollectDataThread(string mchGuid)
        {
            if (dicCollectThread.TryGetValue(mchGuid, out CollectThreadClass collectThread))
            {
                collectThread.RunCollectData_Thread();
            }
        }

        public bool HasCollectThreadByKey(string mchGuid)
        {
            return dicCollectThread.ContainsKey(mchGuid);
        }
    }
}
