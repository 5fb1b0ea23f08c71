/*
 * Collects data from one machine's PLC on background threads and passes the samples to log writers
 * for storage. Setup picks a PLC manager and two data adapters from the machine model: one adapter
 * for regular contacts and one for batch contacts. RunCollectData_Thread runs pre-processing and
 * adapter setup in InitCollectData, then starts a high-priority scan loop. Each scan reads the PLC
 * and post-processes the result; log models arrive through AddLogSaveModel and
 * AddLogBatchSaveModel. Every five seconds the loop hands the buffered lists to a separate save
 * thread. The loops watch the shared _state field, which ChangeState and StopThread set; a failed
 * read ends the loop and asks the parent UI to retry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using log4net;
using Jalvatia.Common;
using Jalvatia.PLC.DataModel;
using Jalvatia.PLC.Library;

namespace Jalvatia.PLC.Collector
{
    #region Thread Class

    /// <summary>  
    /// Thread Class
    /// </summary>  
    public class CollectThreadClass : IResponseCollector
    {
        /// <summary>
        /// Identifies this instance; ChangeState and the state-change handler only apply a state
        /// whose guid matches this value.
        /// </summary>
        public string GUID;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared by the caller thread, the collect loop and the retry loop. The collect loop runs
        /// only while this is RUN and the retry loop only while it is READY, so any other value
        /// ends them at their next check.
        /// </summary>
        private COLLECT_STATE _state;
        /// <summary>
        /// Set only by the automatic-collection constructor; a virtual instance leaves it null,
        /// which is why most calls on it are null-checked.
        /// </summary>
        private IResponseUI _parent;
        /// <summary>
        /// Set only by the virtual-collection constructor and used only when isVirtual is true.
        /// </summary>
        private IResponseCommTest _virtualUI;
        private MachineModel _mchModel;

        /// <summary>
        /// Minutes after which the next save starts a new log file; replaced by the machine's
        /// LogSaveCycle in RunCollectData_Thread.
        /// </summary>
        private double cycleTime = 60;//min
        /// <summary>
        /// While true, the next adapter init stamps a fresh lastLogDate and clears the flag;
        /// otherwise the adapter keeps receiving the previous date.
        /// </summary>
        private bool isNewFileSave = true;
        private bool isNewBatchFileSave = true;

        /// <summary>
        /// Used by RetryConnection; conStr holds the address and port joined by a colon.
        /// </summary>
        private CONNECT_TYPE conType;
        public PLC_TYPE PlcType;
        private string conStr;

        /// <summary>
        /// Only contacts in the USE state; the batch list comes separately from
        /// Convert2ContactList.
        /// </summary>
        private List<ContactModel> lstContacts;
        private List<ContactModel> lstBatchContacts;

        /// <summary>
        /// Stays null when the maker matches neither PLC type handled in CreateThreadClass.
        /// </summary>
        private PLCBaseManager m_PLCMng;
        private BaseDataAdapter m_Adapter;
        private BaseDataAdapter m_BatchAdapter;
        /// <summary>
        /// Pending logs added between saves; the scan loop and CloseDataAdapter snapshot and clear
        /// them.
        /// </summary>
        private List<LogSaveModel> m_lstLogSaveModels = null;
        public List<LogSaveModel> LstLogSaveModels { get { return m_lstLogSaveModels; } }
        private List<LogSaveModel> m_lstLogBatchSaveModels = null;
        public List<LogSaveModel> LstLogBatchSaveModels { get { return m_lstLogBatchSaveModels; } }
        public PLCBaseManager PLCMng { get { return m_PLCMng; } }

        /// <summary>
        /// threadCollect being non-null is what tells StopThread that a collect loop was started.
        /// </summary>
        private Thread threadCollect = null;
        private Thread threadRetry = null;
        private Thread threadSave = null;
        private bool isVirtual;

        //확인 시간 검증용

        private MicroStopwatch swSleep = new MicroStopwatch();
        /// <summary>
        /// Timing counters for the 10-second performance report; the loop resets all of them at the
        /// end of each window.
        /// </summary>
        private Stopwatch swEvalCyle = new Stopwatch();
        private Stopwatch swCycle = new Stopwatch();
        private Stopwatch swTest = new Stopwatch();
        private Stopwatch swSave = new Stopwatch();
        private Stopwatch swSaveNewFile = new Stopwatch();
        private Stopwatch swSaveBatchNewFile = new Stopwatch();
        private Stopwatch swViewCollect = new Stopwatch();
        private MicroStopwatch swPostProcess = new MicroStopwatch();
        /// <summary>
        /// dataScanTime and FuncCycleTime add milliseconds, while ParcingTime, SleepTime and
        /// SaveTime add microseconds and are divided by 1000 when logged.
        /// </summary>
        private double dataScanTime = 0;
        private double ParcingTime = 0;
        private double FuncCycleTime = 0;
        private double SleepTime = 0;
        private double SaveTime = 0;
        private double scanCount = 0;
        private double saveCount = 0;

        /// <summary>
        /// Counts evaluation windows since the last day change; only windows 1 to 5 are written to
        /// the log.
        /// </summary>
        private int testCount = 1;

        /// <summary>
        /// Holds the sample time of the last day reset; only its Day field is compared.
        /// </summary>
        private DateTime oldDatetime = DateTime.Now;

        //실제 timestamp 기록
        private DateTime lastLogDate = DateTime.Now;
        /// <summary>
        /// Creation date handed to the batch adapter; it changes only when isNewBatchFileSave is
        /// set.
        /// </summary>
        private DateTime lastBatchLogDate = DateTime.Now;
        /// <summary>
        /// Together these build each sample's time: the loop start time plus the elapsed stopwatch
        /// time.
        /// </summary>
        private DateTime timeStamp = DateTime.Now;
        private Stopwatch swTimeStamp = new Stopwatch();

        /// <summary>
        /// Guards the batch log list and the whole of CloseDataAdapter.
        /// </summary>
        private object batchLogKey = new object();

        /// <summary>
        /// 가상 수집
        /// </summary>
        /// <param name="mchModel"></param>
        /// <param name="ucMch"></param>
        public CollectThreadClass(MachineModel mchModel, IResponseCommTest ucMch)
        {
            // Shared setup; the two constructors differ only in which UI they keep and in the
            // virtual flag.
            CreateThreadClass(mchModel);
            this._virtualUI = ucMch;

            // Turns on the 5-second collection limit and the communication-info updates in the
            // scan loop.
            isVirtual = true;
        }

        /// <summary>
        /// 자동 수집 
        /// </summary>
        /// <param name="mchModel"></param>
        /// <param name="ucCollectSche"></param>
        public CollectThreadClass(MachineModel mchModel, IResponseUI ucCollectSche)
        {
            // Automatic collection keeps the schedule UI for stop, retry, speed and dialog
            // callbacks.
            CreateThreadClass(mchModel);
            this._parent = ucCollectSche;
        }

        /// <summary>
        /// 클래스 생성자
        /// </summary>
        /// <param name="mchModel"></param>
        private void CreateThreadClass(MachineModel mchModel)
        {
            // Each instance gets a new GUID, so state messages for other instances are ignored.
            GUID = Guid.NewGuid().ToString();
            _state = COLLECT_STATE.STOP;
            _mchModel = mchModel;

            // Enum.Parse is case-sensitive here and throws if ConnectType is not a CONNECT_TYPE
            // name.
            conType = (CONNECT_TYPE)Enum.Parse(typeof(CONNECT_TYPE), _mchModel.ConnectType);
            conStr = _mchModel.IPAddress + ":" + _mchModel.PortNo;

            //Contact Data
            lstContacts = _mchModel.GetContactList(CONTACT_STATE.USE).Values.ToList();

            // Batch contacts are built with a null argument, so this list is separate from the
            // USE-filtered list above.
            lstBatchContacts = _mchModel.Convert2ContactList(null);

            //PLC 생성
            PlcType = CommonUtils.GetPLCTypefromMakerStr(_mchModel.Maker);

            // The maker string picks the manager; both managers receive this instance so they can
            // call back into the collector.
            if (PlcType == PLC_TYPE.LS)
                m_PLCMng = new LSManager(_mchModel, this);
            else if (PlcType == PLC_TYPE.MITSUBISHI)
                m_PLCMng = new MitsubishiManager(_mchModel, this);

            // Both adapters use the same adapter string and connection string but are separate
            // instances, so regular and batch logs keep their own writer state.
            m_Adapter = CreateDataAdapter(_mchModel.Adapter, _mchModel.ConnStr);
            m_lstLogSaveModels = new List<LogSaveModel>();

            m_BatchAdapter = CreateDataAdapter(_mchModel.Adapter, _mchModel.ConnStr);    // Batch Address를 위해서
            m_lstLogBatchSaveModels = new List<LogSaveModel>();
        }

        /// <summary>
        /// 어뎁터 타입에 따라 DataAdapter 생성
        /// </summary>
        /// <param name="adapterStr"></param>
        /// <param name="connStr"></param>
        /// <returns></returns>
        private BaseDataAdapter CreateDataAdapter(string adapterStr, string connStr)
        {
            // Matches adapterStr exactly against the enum names; any other value, including a
            // different case or null, falls back to Space. For example, "json" gives an
            // SWDataAdapter.
            BaseDataAdapter retAdapter = null;

            if (LOG_ADAPTER_TYPE.Space.ToString().Equals(adapterStr))
                retAdapter = new SWDataAdapter(LOG_ADAPTER_TYPE.Space);
            else if (LOG_ADAPTER_TYPE.XML.ToString().Equals(adapterStr))
                retAdapter = new XMLDataAdapter(LOG_ADAPTER_TYPE.XML);
            else if (LOG_ADAPTER_TYPE.JSON.ToString().Equals(adapterStr))
                retAdapter = new JSONDataAdapter(LOG_ADAPTER_TYPE.JSON);
            else if (LOG_ADAPTER_TYPE.DB.ToString().Equals(adapterStr))
                retAdapter = new DBDataAdapter(LOG_ADAPTER_TYPE.DB, connStr);
            else
                retAdapter = new SWDataAdapter(LOG_ADAPTER_TYPE.Space);

            return retAdapter;
        }

        /// <summary>
        /// Flushes both buffers into their adapters' close calls; the last argument is false for
        /// the regular adapter and true for the batch adapter.
        /// </summary>
        public void CloseDataAdapter(MachineModel mchModel)
        {
            // The caller's stop and the collect loop's own stop (when it sees REQUEST_STOP) can
            // both close at once; one at a time, the second finds the writers already closed.
            // Both adapters are created together in CreateThreadClass, so checking m_Adapter
            // covers m_BatchAdapter too.
            lock (batchLogKey)
            if (m_Adapter != null)
            {
                // The buffer is copied before it is cleared, so the adapter gets its own list
                // while later adds start from an empty buffer.
                LogSaveModel[] pendingLogs = new LogSaveModel[LstLogSaveModels.Count];
                LstLogSaveModels.CopyTo(pendingLogs);
                LstLogSaveModels.Clear();
                m_Adapter.CloseDataAdapter(mchModel, pendingLogs.ToList<LogSaveModel>(), false);

                LogSaveModel[] pendingBatchLogs = new LogSaveModel[LstLogBatchSaveModels.Count];
                LstLogBatchSaveModels.CopyTo(pendingBatchLogs);
                LstLogBatchSaveModels.Clear();
                m_BatchAdapter.CloseDataAdapter(mchModel, pendingBatchLogs.ToList<LogSaveModel>(), true);
            }
        }

        /// <summary>
        /// Forwards to the manager; onlyCheck is passed straight through.
        /// </summary>
        public void PreProcessingOnlyCheck(List<ContactModel> contacts, List<ContactModel> batchContacts = null, bool onlyCheck = false)
        {
            PLCMng.PreProcessingAlgorithm(contacts, batchContacts, onlyCheck);
        }

        public IPackets GetPackets()
        {
            return PLCMng.Packets;
        }

        public IPackets GetBatchPackets()
        {
            return PLCMng.BatchPackets;
        }

        /// <summary>
        /// 수집유무를 체크하는 이벤트
        /// </summary>
        /// <param name="state"></param>
        /// <param name="guid"></param>
        private void UcCollectSche_CollectStateChangeEvent(COLLECT_STATE state, string guid)
        {
            // Messages meant for another instance's GUID are ignored.
            if (GUID.Equals(guid))
            {
                _state = state;
            }
        }
        /// <summary>
        /// 수집유무를 체크하는 이벤트
        /// </summary>
        /// <param name="state"></param>
        /// <param name="guid"></param>
        public void ChangeState(COLLECT_STATE state, string guid)
        {
            // Public form of the handler above, with the same GUID filter.
            if (GUID.Equals(guid))
            {
                _state = state;
            }
        }
        /// <summary>
        /// 스레드를 정지 시킴
        /// </summary>
        public void StopThread()
        {
            // Setting REQUEST_STOP ends the collect loop at its next state check. The 200 ms pause
            // gives that loop time to notice before the adapters are closed.
            if (threadCollect != null)
            {
                _state = COLLECT_STATE.REQUEST_STOP;
                Thread.Sleep(200);
            }

            // The adapters are closed even if no collect thread was ever started.
            CloseDataAdapter(_mchModel);
        }

        /// <summary>
        /// 데이터 수집 쓰레드 실행
        /// </summary>
        public void RunCollectData_Thread()
        {
            if (_mchModel == null)
                return;

            // A stop requested before start keeps the thread from being created.
            if (_state == COLLECT_STATE.REQUEST_STOP)
                return;

            // The cycle is in minutes and is compared with TotalMinutes in SaveCollectData.
            cycleTime = Convert.ToDouble(_mchModel.LogSaveCycle/*설정값*/);

            //데이터 초기화
            if (!InitCollectData())
                return;

            threadCollect = new Thread(RunCollectData);
            threadCollect.IsBackground = true;
            // Highest priority, because the loop spins on a 50 µs stopwatch check instead of
            // sleeping.
            threadCollect.Priority = ThreadPriority.Highest;
            threadCollect.Start();
        }

        /// <summary>
        /// 단순히 수집 정보만 확인하는 쓰레드(쓰레드로 돌릴 필요는 없음)
        /// </summary>
        /// <returns></returns>
        public List<string> CheckCollectData()
        {
            PLCMng.CheckAddressMaxValue(lstContacts, lstBatchContacts);

            return PLCMng.AbnormalAddress;
        }

        /// <summary>
        /// 수집 재연결 쓰레드 실행
        /// </summary>
        public void RetryConnection_Thread()
        {
            // Runs RetryConnection in the background, so the caller is not blocked by the 3-second
            // retry waits.
            threadRetry = new Thread(RetryConnection);
            threadRetry.IsBackground = true;
            threadRetry.Priority = ThreadPriority.Normal;
            threadRetry.Start();
        }

        /// <summary>
        /// 재연결 함수
        /// </summary>
        private void RetryConnection()
        {
            // Sets READY so the loop below runs until a connection succeeds or another thread
            // changes the state.
            _state = COLLECT_STATE.READY;

            while (_state == COLLECT_STATE.READY)
            {
                // A successful connect is only a test. The link is closed at once, and the parent
                // is told so it can restart collection.
                if (PLCMng.ConnectPLC(conType, conStr))
                {
                    PLCMng.DisConnectPLC();
                    _parent.RetrySuccess(_mchModel);
                    return;
                }
                else
                {
                    // Another thread can switch the state to REQUEST_STOP during the attempt; any
                    // other change just ends the while loop without a callback.
                    if (_state == COLLECT_STATE.REQUEST_STOP)
                    {
                        _parent.DoStop(_mchModel);

                        string type = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
                        string name = MethodBase.GetCurrentMethod().Name;
                        ExceptionManager.Instance.Add(type, name, "ClientSocket", "Unexpected exception : 사용자가 임의로 직접 정지할 경우에는 모든걸 종료", true);

                        StopThread();
                        break;
                    }
                    // Waits 3 seconds between connection attempts.
                    Thread.Sleep(3000);
                }
            }
        }

        /// <summary>
        /// 데이터 저장
        /// </summary>
        /// <param name="logs"></param>
        /// <param name="batchLogs"></param>
        private void SaveCollectData(List<LogSaveModel> logs, List<LogSaveModel> batchLogs)
        {
            // Runs on threadSave with lists the scan loop already removed from the buffers.
            MicroStopwatch swDataSave = new MicroStopwatch();
            swDataSave.Start();

            // Outside RUN the method returns early, and the lists passed in are not written.
            if (_state != COLLECT_STATE.RUN)
                return;

            // 저장 주기가 지나면 새로운 파일을 생성해야함
            if (swSaveNewFile.Elapsed.TotalMinutes >= cycleTime)
            {
                isNewFileSave = true;
                swSaveNewFile.Restart();
            }

            if (m_Adapter.IsOverMaxDataCount(logs.Count))
            {
                isNewFileSave = true;
                swSaveNewFile.Restart();
            }

            // Batch logs follow the same two rules with their own stopwatch and flag.
            if (swSaveBatchNewFile.Elapsed.TotalMinutes >= cycleTime)
            {
                isNewBatchFileSave = true;
                swSaveBatchNewFile.Restart();
            }
            if (m_BatchAdapter.IsOverMaxDataCount(batchLogs.Count))
            {
                isNewBatchFileSave = true;
                swSaveBatchNewFile.Restart();
            }

            // With the "LS" maker, CollectLogs sits next to the folder that holds the ladder path:
            // "D:\P\L\x" gives "D:\P\CollectLogs". With "MITSUBISHI" it goes inside that folder:
            // "D:\P\L\CollectLogs". Other makers get an empty path.
            if (!string.IsNullOrEmpty(_mchModel.PathLadder) && lstContacts != null && lstContacts.Count > 0)
            {
                // 데이터 저장할 경로
                string logSavePath = string.Empty;

                if (_mchModel.Maker.Equals("LS"))
                    logSavePath = Path.Combine(Directory.GetParent(Directory.GetParent(_mchModel.PathLadder).FullName).FullName, "CollectLogs");
                else if (_mchModel.Maker.Equals("MITSUBISHI"))
                    logSavePath = Path.Combine(Directory.GetParent(_mchModel.PathLadder).FullName, "CollectLogs");

                // InitDataAdapter runs on every save; only a new-file flag changes the date it
                // receives.
                if (isNewFileSave)
                {
                    lastLogDate = DateTime.Now;
                    isNewFileSave = false;
                }
                m_Adapter.InitDataAdapter(_mchModel.Name, _mchModel.GUID, logSavePath, lastLogDate);
            }

            if (!string.IsNullOrEmpty(_mchModel.PathLadder) && lstBatchContacts != null && lstBatchContacts.Count > 0)
            {
                // 데이터 저장할 경로
                string logSavePath = string.Empty;
                if (_mchModel.Maker.Equals("LS"))
                    logSavePath = Path.Combine(Directory.GetParent(Directory.GetParent(_mchModel.PathLadder).FullName).FullName, "CollectLogs");
                else if (_mchModel.Maker.Equals("MITSUBISHI"))
                    logSavePath = Path.Combine(Directory.GetParent(_mchModel.PathLadder).FullName, "CollectLogs");

                if (isNewBatchFileSave)
                {
                    lastBatchLogDate = DateTime.Now;
                    isNewBatchFileSave = false;
                }
                // The trailing true marks the adapter as the batch writer.
                m_BatchAdapter.InitDataAdapter(_mchModel.Name, _mchModel.GUID, logSavePath, lastBatchLogDate, true);
            }

            // 저장할 포멧에 데이터를 전달(이후 포멧이 파일 이든, 서버이든 판단하여 처리)
            if (logs != null && logs.Count > 0)
                m_Adapter.SaveContactLog(_mchModel.GUID, logs);

            // 저장할 포멧에 데이터를 전달(이후 포멧이 파일 이든, 서버이든 판단하여 처리)
            if (batchLogs != null && batchLogs.Count > 0)
                m_BatchAdapter.SaveContactLog(_mchModel.GUID, batchLogs);

            // SaveTime and saveCount are read and reset by the scan loop's 10-second report on
            // another thread.
            swDataSave.Stop();
            SaveTime += swDataSave.ElapsedMicroseconds;
            saveCount++;

        }

        /// <summary>
        /// PLC 데이터 수집
        /// </summary>
        private void RunCollectData()
        {
            // Resets every stopwatch and counter, so each run's statistics and save timing start
            // from zero.
            swSleep.Restart();
            swEvalCyle.Restart();

            swSave.Restart();

            swSaveNewFile.Restart();
            swSaveBatchNewFile.Restart();
            swViewCollect.Restart();

            scanCount = 0;
            saveCount = 0;
            testCount = 1;
            dataScanTime = 0;
            ParcingTime = 0;
            FuncCycleTime = 0;
            SaveTime = 0;
            SleepTime = 0;

            // 가상 수집 제한 설정용
            Stopwatch swVirtual = new Stopwatch();
            if (isVirtual)
                swVirtual.Restart();

            // Captured once per run; every sample time is derived from these two values.
            timeStamp = DateTime.Now;
            swTimeStamp.Restart();

            // Any state other than RUN ends the loop at the next while check.
            _state = COLLECT_STATE.RUN;
            while (_state == COLLECT_STATE.RUN)
            {
                // A scan runs only after at least 50 µs have passed since the last scan ended;
                // otherwise the loop spins. That wait is added to SleepTime.
                if (swSleep.ElapsedMicroseconds >= 50)
                {
                    swSleep.Stop();

                    SleepTime += swSleep.ElapsedMicroseconds;

                    try
                    {
                        // The state can change after the while check, so a stop request is handled
                        // here with a callback to the parent.
                        if (_state == COLLECT_STATE.REQUEST_STOP)
                        {
                            _parent.DoStop(_mchModel);

                            string type = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
                            string name = MethodBase.GetCurrentMethod().Name;
                            ExceptionManager.Instance.Add(type, name, "RunCollectData", "Unexpected exception : 사용자가 임의로 직접 정지할 경우에는 모든걸 종료", true);

                            // StopThread runs on this thread: it sets REQUEST_STOP, waits 200 ms,
                            // then closes both adapters.
                            StopThread();
                            break;
                        }

                        swTest.Restart();

                        // 1. 관리하는 Thread마다 다른 PLCMng를 들고 있다.
                        // 2. PLCMng에 패킷 객체가 있리에 스캔마다 어떤 주소블럭을 읽을지만 자기 패킷 객체에서 얻으면 된다.
                        if (!PLCMng.ReadPLC_Data(0))
                        {
                            PLCMng.DisConnectPLC();

                            scanCount = 0;
                            saveCount = 0;
                            FuncCycleTime = 0;
                            swCycle.Reset();

                            if (_parent != null && _state == COLLECT_STATE.RUN)
                                _parent.DoRetry(_mchModel);

                            break;
                        }
                        swTest.Stop();

                        // Milliseconds from the start of the read to its end.
                        dataScanTime += swTest.ElapsedMilliseconds;

                        // Sample time is the loop's start time plus the stopwatch's elapsed time,
                        // so every sample in a run is stamped from one clock reading taken at
                        // start rather than from DateTime.Now per scan.
                        DateTime curTime = timeStamp.Add(swTimeStamp.Elapsed);

                        swPostProcess.Restart();
                        // Turns the raw scan into per-contact values stamped with curTime.
                        PLCMng.PostProcessingAlgorithm(lstContacts, curTime, lstBatchContacts);

                        swPostProcess.Stop();
                        ParcingTime += swPostProcess.ElapsedMicroseconds;

                        //저장 시간 계산법 조건 : 5초 주기
                        if ((swSave.ElapsedMilliseconds / 1000) >= 5)
                        {
                            // Only one save thread runs at a time. If it is still busy, the
                            // buffers keep growing and swSave is not restarted, so the next scan
                            // checks again.
                            if (threadSave == null || !threadSave.IsAlive)
                            {
                                // ToList followed by Clear gives the save thread an exact snapshot
                                // and empties the buffer for the next five seconds.
                                var logs = LstLogSaveModels.ToList<LogSaveModel>();
                                LstLogSaveModels.Clear();

                                var BatchLogs = LstLogBatchSaveModels.ToList<LogSaveModel>();
                                LstLogBatchSaveModels.Clear();
                                threadSave = new Thread(() => SaveCollectData(logs, BatchLogs));
                                threadSave.IsBackground = true;
                                threadSave.Start();
                                swSave.Restart();
                            }
                        }

                        scanCount++;
                        // Roughly every 300 ms, the UI gets the average cycle: for example, 600 ms
                        // over 200 scans shows "3ms".
                        if (swViewCollect.ElapsedMilliseconds > 300)
                        {
                            if (_parent != null)
                                //퍼포먼스 평균 속도 표시-2019.09.27
                                _parent.UpdateCurrentSpeed(_mchModel, (Math.Round(FuncCycleTime / scanCount, 2)).ToString() + "ms");

                            // Virtual runs send a copy of the pending logs. After 5 seconds they
                            // stop the test once, and stopping swVirtual skips this block
                            // afterwards.
                            if ((isVirtual) && swVirtual.IsRunning)
                            {
                                if (LstLogSaveModels != null)
                                    _virtualUI.UpdateCommunicationInfo(LstLogSaveModels.ToList<LogSaveModel>());

                                if (swVirtual.Elapsed.TotalSeconds >= 5)//가상 수집 시간 제한 설정
                                {
                                    swVirtual.Stop();
                                    _virtualUI.StopCommunicationTest();
                                }
                            }

                            swViewCollect.Restart();
                        }

                        // Every 10 seconds the averages are logged and all counters restart. For
                        // example, 2,000,000 µs of post-processing over 1000 scans logs 2 ms.
                        if (swEvalCyle.ElapsedMilliseconds / 1000 >= 10)
                        {
                            // 일단위 테스트 갯수 초기화
                            if (curTime.Day != oldDatetime.Day)
                            {
                                testCount = 1;
                                oldDatetime = curTime;
                            }

                            // Only the first five windows of a day are logged, but the counters
                            // below are reset every window.
                            if (testCount <= 5)
                            {
                                string type = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
                                string name = MethodBase.GetCurrentMethod().Name;
                                log.Info($"==========={testCount}회 테스트 완료=============");
                                log.Info($"설비 : {_mchModel.Name}");

                                log.Info($"Data Scan 평균 : {Math.Round(dataScanTime / scanCount, 3)}ms");
                                log.Info($"PostProcess 평균 : {Math.Round(ParcingTime / scanCount / 1000, 3)}ms");
                                log.Info($"Sleep 시간 : {Math.Round(SleepTime / scanCount / 1000, 3)}ms");
                                log.Info($"Save 평균 : {Math.Round(SaveTime / saveCount / 1000, 3)}ms");
                                log.Info($"Cycle 평균 : {Math.Round(FuncCycleTime / scanCount, 3)}ms");
                            }
                            swEvalCyle.Restart();

                            dataScanTime = 0;
                            ParcingTime = 0;
                            FuncCycleTime = 0;
                            SaveTime = 0;
                            SleepTime = 0;
                            testCount++;
                            scanCount = 0;
                            saveCount = 0;
                        }

                        // The time since the previous scan's end, which covers a full cycle
                        // including the wait.
                        FuncCycleTime += swCycle.ElapsedMilliseconds;
                        swCycle.Restart();

                        swSleep.Restart();
                    }
                    catch (Exception ex)
                    {
                        // Errors are recorded and the loop keeps going; restarting swSleep makes
                        // it wait another 50 µs first.
                        string type = ToString();
                        string name = MethodBase.GetCurrentMethod().Name;
                        ExceptionManager.Instance.Add(type, name, _mchModel.Name, ex, true);

                        SleepTime = 0;
                        swSleep.Restart();
                    }
                }
            }
        }

        /// <summary>
        /// 데이터 초기화
        /// </summary>
        /// <returns></returns>
        private bool InitCollectData()
        {
            string type = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
            string name = MethodBase.GetCurrentMethod().Name;
            log.Info($"InitCollectData 설비 Name : {_mchModel.Name}");
            log.Info($"InitCollectData 설비 Address : {_mchModel.IPAddress}");

            swTest.Restart();
            //BaseAlgorithm 체크
            if (!PLCMng.PreProcessingAlgorithm(lstContacts, lstBatchContacts))
            {
                swTest.Stop();

                if (_parent != null)
                    _parent.DoStop(_mchModel);

                string msg = "Pre-Processing Error";
                if (PLCMng.AbnormalAddress.Count > 0)
                {
                    string addMsg = " : Wrong Address type!\n" + _mchModel.Name + " : ";
                    foreach (var item in PLCMng.AbnormalAddress)
                    {
                        addMsg += item + " ";
                    }
                    addMsg = addMsg.TrimEnd(' ');
                    msg += addMsg;
                }

                if (_parent != null)
                    _parent.ShowFlyoutDialog("경고", msg);

                return false;
            }
            swTest.Stop();
            log.Info($"PreProcess 시간 : {swTest.ElapsedMilliseconds}ms");

            // After pre-processing succeeds, the UI is given the packet blocks that the manager
            // built.
            if (_parent != null)
                _parent.UpdataCurrentPacketBlockData(_mchModel);

            // swSleep is borrowed to time adapter setup; RunCollectData restarts it before any
            // scan.
            swSleep.Restart();
            if (!string.IsNullOrEmpty(_mchModel.PathLadder))
            {
                //ContactModel 체크
                if (lstContacts != null && lstContacts.Count > 0 && isNewFileSave)
                {
                    isNewFileSave = false;

                    //자동 시작 시 InitDataAdapter
                    string logSavePath = string.Empty;
                    if (_mchModel.Maker.Equals("LS"))
                        logSavePath = Path.Combine(Directory.GetParent(Directory.GetParent(_mchModel.PathLadder).FullName).FullName, "CollectLogs");
                    else if (_mchModel.Maker.Equals("MITSUBISHI"))
                        logSavePath = Path.Combine(Directory.GetParent(_mchModel.PathLadder).FullName, "CollectLogs");

                    lastLogDate = DateTime.Now;
                    m_Adapter.InitDataAdapter(_mchModel.Name, _mchModel.GUID, logSavePath, lastLogDate);
                }

                //BatchContactModel 체크
                if (lstBatchContacts != null && lstBatchContacts.Count > 0 && isNewBatchFileSave)
                {
                    isNewBatchFileSave = false;

                    //자동 시작 시 InitDataAdapter
                    string logSavePath = string.Empty;
                    if (_mchModel.Maker.Equals("LS"))
                        logSavePath = Path.Combine(Directory.GetParent(Directory.GetParent(_mchModel.PathLadder).FullName).FullName, "CollectLogs");
                    else if (_mchModel.Maker.Equals("MITSUBISHI"))
                        logSavePath = Path.Combine(Directory.GetParent(_mchModel.PathLadder).FullName, "CollectLogs");

                    lastBatchLogDate = DateTime.Now;
                    m_BatchAdapter.InitDataAdapter(_mchModel.Name, _mchModel.GUID, logSavePath, lastBatchLogDate, true);
                }
            }
            swSleep.Stop();
            // The elapsed microseconds are divided by 1000 and logged as milliseconds.
            log.Info($"InitSaveContactLog 시간 : {Math.Round((double)swSleep.ElapsedMicroseconds / 1000, 3)}ms");

            return true;
        }

        /// <summary>
        /// PLC 연결
        /// </summary>
        /// <returns></returns>
        public bool ConnectPLC(CONNECT_TYPE conType, string conStr)
        {
            //PLC 연결
            return PLCMng.ConnectPLC(conType, conStr);
        }

        /// <summary>
        /// 수집 중단
        /// </summary>
        /// <returns></returns>
        public bool DisConnectPLC()
        {
            //PLC 연결종료-2020.05.07(LS Xmg)통신 종료시마다 에러로그 발생
            if(_mchModel.Maker.Equals("LS"))
            {
                return ((LSManager)PLCMng).ClearCommObjects();
            }
            else
            {
                return PLCMng.DisConnectPLC();
            }
        }

        /// <summary>
        /// Adds to the regular buffer that the scan loop's five-second save and CloseDataAdapter
        /// take and empty.
        /// </summary>
        public void AddLogSaveModel(LogSaveModel log)
        {
            LstLogSaveModels.Add(log);
        }

        public void AddLogBatchSaveModel(LogSaveModel log)
        {
            // Uses the same lock as CloseDataAdapter, so a batch add waits while the buffer is
            // being copied and cleared.
            lock (batchLogKey)
            {
                LstLogBatchSaveModels.Add(log);
            }
        }

        /// <summary>
        /// 통신 상태 확인용 임시 정보가 저장된 설비 정보 생성
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="portNo"></param>
        /// <param name="connectType"></param>
        /// <param name="plcMaker"></param>
        /// <returns></returns>
        public static MachineModel MakeAliveCheckModel(string ip, string portNo, string connectType, string plcMaker)
        {
            // Delegates to the base manager to build a temporary machine model that holds only
            // connection details.
            return PLCBaseManager.MakeAliveCheckModel(ip, portNo, connectType, plcMaker);
        }
    }

    #endregion
}
