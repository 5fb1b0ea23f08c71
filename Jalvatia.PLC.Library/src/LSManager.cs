/*
 * Polls a PLC through the XGCommLib-based LSPlc driver. PreProcessingAlgorithm turns contact
 * addresses into 8-byte device blocks, packets and the parallel slot arrays arrAddress, arrOffset,
 * arrSize and arrValue. ReadPLC_Data fills the packet buffers from the PLC, retrying after a
 * reconnect. PostProcessingAlgorithm decodes each slot's word or bit from the combined buffer and
 * sends changed values to the collector. ConnectPLC runs an alive-check read that rebuilds this
 * state, so the real contacts must be preprocessed after connecting and before reading and
 * decoding. oldConnectionStatus carries the last connection outcome between calls so that log
 * entries repeating it can be flagged.
 */
using log4net;
using Microsoft.Win32;
using Jalvatia.Common;
using Jalvatia.PLC.DataModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using XGCommLib;

namespace Jalvatia.PLC.Library
{
    public class LSManager : PLCBaseManager
    {
        /// <summary>
        /// Logger named after the declaring type; in this class it writes only the start banner in
        /// the constructor.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set only by CheckMaxBlockCount: false before its 200-word probe read, then true if that
        /// read fails.
        /// </summary>
        public bool IsOldVerCPU { get => isOldVerCPU; set => isOldVerCPU = value; }

        /// <summary>
        /// Outcome of the last connection check: 0 before any connect or after a read exhausts its
        /// retries, 1 after a connect whose data access also worked, 2 after a failed one. Log
        /// calls pass true as their last argument when the new outcome repeats the stored one.
        /// </summary>
        private int oldConnectionStatus = 0;
        private bool isOldVerCPU;

        private Stopwatch _sw;        

		/// <summary>
		/// Reset at the start of every ReadPLC_Data call and set by the innermost call of a retry
		/// chain that succeeds, so the outer recursive calls do not log the recovery a second time.
		/// </summary>
		private bool recovered;

        public LSManager(MachineModel mchModel, IResponseCollector collector)
            : base(mchModel, collector)
        {
            // The packet set is created with whatever _connectionType holds at construction;
            // InitPLC overwrites the type later, and PreProcessingAlgorithm re-initialises the
            // packets with it.
            _plcDriver = new LSPlc(mchModel.Name);
            _packets = new LSDeviceInfoPackets(this, _connectionType);

            _sw = new Stopwatch();

            if (!string.IsNullOrEmpty(mchModel.Name))
            {
                log.Info(string.Format("================== Equipment Start ({0}) ===================", _mchName));
            }

            // 1000 ms is written to the driver's registry setting; SetCommTimeout writes nothing
            // when the key is absent, and its result is ignored here.
            uint timeOut = 1000;

            SetCommTimeout(timeOut);
        }

        /// <summary>
        /// Stores the connection settings and resets _totalLength before the driver is initialised
        /// with the same type and string.
        /// </summary>
        public override void InitPLC(CONNECT_TYPE conType, string conStr, ETHERNET_TYPE ethType = ETHERNET_TYPE.CF)
        {
            _connectionType = conType;
            _connectionString = conStr;
            _totalLength = 0;

            (_plcDriver as LSPlc).InitPLC(conType, conStr);
        }

        /// <summary>
        /// Connects through the driver and then proves the link with a real read via
        /// CheckDataAccess; IsConnected is true only when both steps succeed. CheckDataAccess runs
        /// PreProcessingAlgorithm on the alive-check contacts, so afterwards the packets and slot
        /// arrays describe that check, not the caller's contacts.
        /// </summary>
        public override bool ConnectPLC(CONNECT_TYPE conType, string conStr)
        {
            try
            {
                bool isConnected = false;
                bool isDataAccess = false;

                string className = ToString();
                string methodName = MethodBase.GetCurrentMethod().Name;

                InitPLC(conType, conStr, ETHERNET_TYPE.CF);

                isConnected = _plcDriver.Connect("");

                if (!isConnected)
                {
                    string logMessage = "Connection failed.";
                    // The last argument is true only when the previous attempt also ended in
                    // failure (status 2).
                    ExceptionManager.Instance.Add(className, methodName, _mchName, logMessage, oldConnectionStatus == 2);
                }
                else
                {
                    string logMessage = "Connected.";
                    // The last argument is true only when the previous attempt also succeeded
                    // (status 1).
                    ExceptionManager.Instance.Add(className, methodName, _mchName, logMessage, oldConnectionStatus == 1);

                    isDataAccess = CheckDataAccess();
                }

                IsConnected = isConnected && isDataAccess;

                // Stored so that the next attempt can tell whether its log entry repeats this
                // outcome.
                oldConnectionStatus = IsConnected ? 1 : 2;

                return IsConnected;
            }
            catch (Exception ex)
            {
                string className = ToString();
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(className, methodName, _mchName, ex, true);

                // On an exception, IsConnected and oldConnectionStatus keep their earlier values.
                return false;
            }
        }

        public bool ClearCommObjects()
        {
            return (_plcDriver as LSPlc).ClearCommObjects();
        }

        public override bool DisConnectPLC()
        {
            // Returns false both when the driver reports failure and when it throws.
            bool isDisConnected = false;

            try
            {
                isDisConnected = _plcDriver.DisConnect();
            }
            catch (Exception ex)
            {
                string className = ToString();
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(className, methodName, _mchName, ex, true);
            }

            return isDisConnected;
        }

        public override void ClearData()
        {
            // PreProcessingAlgorithm calls this first because each block's base offset is derived
            // from the driver's device count, and _totalLength is summed afresh.
            _plcDriver.RemoveAll();
            _totalLength = 0;
        }

        /// <summary>
        /// Turns contact addresses into device blocks, packets and the per-slot arrays read by
        /// PostProcessingAlgorithm. It returns true only when no step threw and abnormalAddress
        /// stayed empty. With onlyCheck the packets are built, but the driver's communication
        /// objects are not initialised from them.
        /// </summary>
        public override bool PreProcessingAlgorithm(List<ContactModel> contactList, List<ContactModel> blockContactList = null, bool onlyCheck = false)
        {
            bool agreed = false;

            try
            {
                ClearData();

                // One slot per contact. The index runs across all groups, so slots follow group
                // order and then address order inside each group, not the caller's list order.
                arrAddress = new string[contactList.Count];
                arrOffset = new int[contactList.Count];
                arrSize = new int[contactList.Count];
                arrValue = new string[contactList.Count];
                deviceCount = contactList.Count;

                int index = 0;

                // Addresses that FindSerialAddressOffSetNSize cannot parse are collected here and
                // make the final result false.
                abnormalAddress.Clear();

                // Grouping uses the first character only, so addresses whose second character is a
                // letter share a group with their first letter; the key picks the handler below.
                var groupList = (from x in contactList
                                 group x by x.Address.Substring(0, 1) into grp
                                 select grp).ToList();

                foreach (var group in groupList)
                {
                    // String sorting puts bits of one word and nearby words next to each other so
                    // they can share a block; it matches numeric order only when the addresses
                    // have the same width.
                    var dataGrpList = (from val in @group
                                       orderby val.Address
                                       select val).ToList();

                    // M, P and K groups go to the bit handler; any letter not listed here, such as
                    // D, R, T or C, goes to the word handler.
                    if (group.Key.Equals(LS_MEMORY_TYPE.M.ToString()) ||
                        group.Key.Equals(LS_MEMORY_TYPE.P.ToString()) ||
                        group.Key.Equals(LS_MEMORY_TYPE.K.ToString()))
                    {
                        PreProcess4BitType(dataGrpList, ref arrAddress, ref arrOffset, ref arrSize, ref arrValue, ref index);

                    }
                    else if (group.Key.Equals(LS_MEMORY_TYPE.S.ToString()))
                    {
                        PreProcessSType(dataGrpList, ref arrAddress, ref arrOffset, ref arrSize, ref arrValue, ref index);
                    }
                    else if (group.Key.Equals(LS_MEMORY_TYPE.F.ToString()))
                    {
                        PreProcess4FType(dataGrpList, ref arrAddress, ref arrOffset, ref arrSize, ref arrValue, ref index);
                    }
                    else if (group.Key.Equals(LS_MEMORY_TYPE.U.ToString()))
                    {
                        PreProcess4UType(dataGrpList, ref arrAddress, ref arrOffset, ref arrSize, ref arrValue, ref index);
                    }
                    else if (group.Key.Equals(LS_MEMORY_TYPE.Z.ToString()))
                    {
                        PreProcess4ZType(dataGrpList, ref arrAddress, ref arrOffset, ref arrSize, ref arrValue, ref index);
                    }
                    else
                    {
                        PreProcess4WordType(dataGrpList, ref arrAddress, ref arrOffset, ref arrSize, ref arrValue, ref index);
                    }
                }

                // Packets are rebuilt from the driver's device list only after every group has
                // added its blocks.
                _packets.Initialize(_connectionType);

                (_packets as LSDeviceInfoPackets).CreatePackets((_plcDriver as LSPlc).LSDeviceList);

                if (!onlyCheck)
                {
                    _plcDriver.InitCommObjects(_packets);
                }

                agreed = true;
            }
            catch (Exception ex)
            {
                string className = ToString();
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(className, methodName, _mchName, ex, true);
            }
            finally
            {
                // Applied in finally, so a rejected address makes the result false even when every
                // step returned normally.
                agreed &= abnormalAddress.Count == 0;
            }

            return agreed;
        }

        /// <summary>
        /// Fills each packet's BufRead from the PLC. After a failure it reconnects and calls itself
        /// with retryCount + 1 until _MaxRetryforRead is reached. Example with a limit of 3: the
        /// calls with retryCount 0, 1 and 2 read, and the call with 3 returns false and resets
        /// oldConnectionStatus to 0.
        /// </summary>
        public override bool ReadPLC_Data(int retryCount = 0)
        {
			// Data Read
            string className = ToString();
            string methodName = MethodBase.GetCurrentMethod().Name;
            bool readOk = false;
            recovered = false;

            try
            {
                if (retryCount >= _MaxRetryforRead)
                {
                    oldConnectionStatus = 0;
                    return false;
                }

                readOk = true;

                // A single packet is read through the driver's TestReadData into a fresh buffer,
                // which is then stored back on the packet.
                if (_packets.Count == 1)
                {
                    byte[] readBuf = new byte[_packets[0].BufRead.Length];

                    readOk &= _plcDriver.TestReadData(ref readBuf) == 1;
                   
                    _packets[0].BufRead = readBuf;
                }
                else if (_connectionType.Equals(CONNECT_TYPE.CF))
                {
                    // For CF connections with several packets, each packet is read on its own
                    // communication object in parallel. The shared readOk flag is only ever
                    // cleared inside the loop, so concurrent writes can never turn a failure back
                    // into success.
                    Parallel.For(0, _packets.Count, (index) =>
                    {
                        IPacket packet = _packets[index];
                        CommObject commObj = (_plcDriver as LSPlc).GetCommObjectByIndex(index);

                        if (commObj.ReadRandomDevice(packet.BufRead) != 1)
                        {
                            readOk = false;
                        }
                    });
                }
                else
                {
                    // Other connection types read packets one at a time, connecting and
                    // disconnecting the communication object around each read; a missing object is
                    // skipped and does not count as a failure.
                    for (int index = 0; index < _packets.Count; index++)
                    {
                        CommObject commObj = (_plcDriver as LSPlc).GetCommObjectByIndex(index);

                        if (commObj != null)
                        {
                            commObj.Connect("");

                            IPacket packet = _packets[index];

                            readOk &= commObj.ReadRandomDevice(packet.BufRead) == 1;

                            commObj.Disconnect();
                        }
                    }
                }

                if (!readOk)
                {
                    // A modem link with no first communication object returns the failure without
                    // logging or retrying.
                    if (_connectionType.Equals(CONNECT_TYPE.Modem) && (_plcDriver as LSPlc).GetCommObjectByIndex(0) == null)
                    {
                        return readOk;
                    }

                    string logMessage = string.Format("Read Failed. : Retry({0})", retryCount);
                    // The last argument is true only when the previous connect attempt failed.
                    ExceptionManager.Instance.Add(className, methodName, _mchName, logMessage, oldConnectionStatus == 2);

                    // Every communication object is reset before the retry; on Modem connections
                    // it is only disconnected.
                    for (int index = 0; index < _packets.Count; index++)
                    {
                        (_plcDriver as LSPlc).GetCommObjectByIndex(index).Disconnect();
                        if(!_connectionType.Equals(CONNECT_TYPE.Modem))
                            (_plcDriver as LSPlc).GetCommObjectByIndex(index).Connect("");
                    }
                    
                    // Short pause before the next attempt, so each retry adds 50 ms plus the
                    // reconnect time.
                    Thread.Sleep(50);

                    readOk = ReadPLC_Data(retryCount + 1);
                }

                // Only the innermost successful call logs the recovery. Example: retries 0 and 1
                // fail and retry 2 succeeds; the retry-2 call logs and sets recovered, and the
                // calls at 1 and 0 see the flag and stay silent.
                if (readOk && retryCount > 0 && !recovered)
                {
                    recovered = true;

                    string logMessage = string.Format("Read Succeed. : Retry({0})", retryCount);
                    ExceptionManager.Instance.Add(className, methodName, _mchName, logMessage, false);
                }
            }
            catch (Exception ex)
            {
                // Same modem case as above: an exception with no first communication object is
                // returned without being logged.
                if (_connectionType.Equals(CONNECT_TYPE.Modem) && (_plcDriver as LSPlc).GetCommObjectByIndex(0) == null)
                {
                    return readOk;
                }

                ExceptionManager.Instance.Add(className, methodName, _mchName, ex, true);
            }

            return readOk;
        }

        /// <summary>
        /// Decodes every slot from the combined read buffer and stamps all of them with one
        /// timestamp. Each slot reads two bytes at its offset as an unsigned 16-bit word in the
        /// machine's byte order. Bit addresses then pick one binary digit of that word, and AddLog
        /// forwards only values that changed.
        /// </summary>
        public override void PostProcessingAlgorithm(List<ContactModel> lstModels, DateTime now, List<ContactModel> lstBlockModels = null)
        {
            try
            {
                string value = string.Empty;
                ushort decimalValue = 0;
                int offSet = 0;

                string dateStr = CreateDataStr(now);

                byte[] BufRead = this.Packets.TotalBufRead;

                for (int i = 0; i < deviceCount; i++)
                {
                    // A null slot was never filled by preprocessing and is skipped.
                    if (arrAddress[i] != null)
                    {
                        offSet = arrOffset[i];

                        // Example: bytes 0x05 0x00 at the slot's offset on a little-endian machine
                        // give 5, whose binary text is "101".
                        decimalValue = BitConverter.ToUInt16(BufRead, offSet);
                        value = decimalValue.ToString();

                        // The binary text has no leading zeros, so the bit helpers return "0" for
                        // any bit above the highest set bit.
                        value = GetValueFromBufRead(arrAddress[i], Convert.ToString(decimalValue, 2), value);

                        AddLog(lstModels, i, value, dateStr, false);
                    }
                }
            }
            catch (Exception ex)
            {
                string className = ToString();
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(className, methodName, _mchName, ex, true);
            }
        }

        /// <summary>
        /// Formats the poll time to the millisecond. When that text equals the previous stamp, it
        /// logs the duplicate and adds one millisecond; for example, a second poll at .123 is
        /// stamped .124.
        /// </summary>
        private string CreateDataStr(DateTime now)
        {
            string strDate = now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            string strOld = _oldTimeStamp.ToString("yyyy-MM-dd HH:mm:ss.fff");

            if (strDate == strOld)
            {
                string className = ToString();
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(className, methodName, _mchName, "DateTime duplicted : " + strDate, true);

                now = now.AddMilliseconds(1);
                strDate = now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }

            // The bumped time is stored, so the next comparison is made against the stamp actually
            // returned.
            _oldTimeStamp = now;

            return strDate;
        }

        /// <summary>
        /// Sends a value only when it differs from the last one cached for the slot. arrValue
        /// starts as an empty string, so the first decoded value is always sent. The cache is
        /// updated before the contact lookup, so an address with no matching contact is not tried
        /// again until its value changes.
        /// </summary>
        private void AddLog(List<ContactModel> lstModels, int i, string value, string dateStr, bool isBlock)
        {
            if (!arrValue[i].Equals(value))
            {
                arrValue[i] = value;

                ContactModel cModel = lstModels.Find(x => x.Address.Equals(arrAddress[i]));

                if (cModel == null)
                {
                    return;
                }

                LogSaveModel model = new LogSaveModel(dateStr, "[CH." + "DV" + "]" + cModel.Address + "[1]", value, "-1", "-1");

                // The batch path is chosen by isBlock, which PostProcessingAlgorithm always passes
                // as false.
                if (isBlock)
                {
                    Collector.AddLogBatchSaveModel(model);
                }
                else
                {
                    Collector.AddLogSaveModel(model);
                }

                // CurValue changes only when a change is actually sent.
                cModel.CurValue = value;
            }
        }

        /// <summary>
        /// Chooses how a slot's word becomes its final value by the address's first letter. M, P
        /// and K, and F addresses longer than five characters, are always treated as bits; D, R and
        /// Z only when they carry a '.' suffix. U always goes to its helper, which yields "0"
        /// without two dots. Any other address keeps the decimal word passed in as value.
        /// </summary>
        private string GetValueFromBufRead(string address, string strBinary, string value)
        {
            string key = address.Substring(0, 1);

            if (key.Equals(LS_MEMORY_TYPE.M.ToString()) ||
               key.Equals(LS_MEMORY_TYPE.P.ToString()) ||
               key.Equals(LS_MEMORY_TYPE.K.ToString()))
            {
                value = CalcAddressName(address, strBinary);
            }
            else if (key.Equals(LS_MEMORY_TYPE.D.ToString()) &&
                     address.Split('.').Length > 1)
            {
                value = CalcAddressNameD(address, strBinary);
            }
            else if (key.Equals(LS_MEMORY_TYPE.R.ToString()) &&
                     address.Split('.').Length > 1)
            {
                value = CalcAddressNameR(address, strBinary);
            }
            else if (key.Equals(LS_MEMORY_TYPE.Z.ToString()) &&
                     address.Split('.').Length > 1)
            {
                value = CalcAddressNameZR(address, strBinary);
            }
            else if (key.Equals(LS_MEMORY_TYPE.F.ToString()))
            {
                if (address.Length > 5)
                {
                    value = CalcAddressName(address, strBinary);
                }
            }
            else if (key.Equals(LS_MEMORY_TYPE.U.ToString()))
            {
                value = CalcAddressNameU(address, strBinary);
            }

            return value;
        }

        /// <summary>
        /// Builds the alive-check contact set for this machine, preprocesses it and reads it once
        /// through packet 0. It returns false without logging when preprocessing fails. The
        /// packets, driver device list and slot arrays are replaced, so real contacts must be
        /// preprocessed again afterwards.
        /// </summary>
        public bool CheckDataAccess()
        {
            string className = ToString();
            string methodName = MethodBase.GetCurrentMethod().Name;

            MachineModel aliveModel = MakeAliveCheckModel(_mchModel.IPAddress, _mchModel.PortNo, _mchModel.ConnectType, _mchModel.Maker);

            List<ContactModel> lstModel = aliveModel.GetContactList(CONTACT_STATE.ACTIVATION).Values.ToList();

            bool isSuccess = false;

            if (PreProcessingAlgorithm(lstModel))
            {
                _plcDriver.SetCommDriverPacket(_packets[0]);

                // The buffer is sized from packet 0 and stored back on it after the read.
                byte[] readBuf = new byte[_packets[0].BufRead.Length];

                isSuccess = _plcDriver.TestReadData(ref readBuf) == 1;
              
                _packets[0].BufRead = readBuf;

                if (!isSuccess)
                {
                    string logMessage = "Data accese failed.";
                    ExceptionManager.Instance.Add(className, methodName, _mchName, logMessage, oldConnectionStatus == 2);
                }
                else
                {
                    string logMessage = "Data access success.";
                    ExceptionManager.Instance.Add(className, methodName, _mchName, logMessage, oldConnectionStatus == 1);
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Reads the driver's timeout from HKCU\SOFTWARE\XGLibConfig and returns false, leaving
        /// timeout_msec unchanged, when the key is absent. The stored text is converted to a 16-bit
        /// unsigned number, so it must lie in the range 0 to 65535.
        /// </summary>
        public bool GetCommTimeout(ref uint timeout_msec)
        {
            RegistryKey xgRegKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\XGLibConfig");
            String value;
            Boolean ret = false;

            if (xgRegKey != null)
            {
                value = xgRegKey.GetValue("timeout").ToString();
                timeout_msec = Convert.ToUInt16(value);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Writes the timeout as a DWORD into the same key, opened for writing. The key is not
        /// created, so the call returns false when it does not exist.
        /// </summary>
        public bool SetCommTimeout(uint timeout_msec)
        {
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\XGLibConfig", true);
            bool res = false;

            if (regKey != null)
            {
                regKey.SetValue("timeout", timeout_msec, RegistryValueKind.DWord);
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Splits the F group by length: addresses longer than five characters carry a trailing bit
        /// digit and are handled as bits, shorter ones as whole words. Bits are handled first, so
        /// their slots come before the word slots whatever the sort order.
        /// </summary>
        private void PreProcess4FType(List<ContactModel> dataGrpList, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            var fBitList = dataGrpList.FindAll(x => x.Address.Length > 5).ToList();
            var fWordList = dataGrpList.FindAll(x => x.Address.Length <= 5).ToList();

            if (fBitList.Count != 0)
            {
                PreProcess4BitType(fBitList, ref arrAddress, ref arrOffset, ref arrSize, ref arrValue, ref index);
            }

            if (fWordList.Count != 0)
            {
                PreProcess4WordType(fWordList, ref arrAddress, ref arrOffset, ref arrSize, ref arrValue, ref index);
            }
        }

        /// <summary>
        /// Packs sorted bit addresses into 8-byte device blocks. A new block starts at the first
        /// address, or when an offset is more than 7 from the block's first offset. Offsets are
        /// word number times 2, so bits of one word share an offset and one block spans four
        /// consecutive words. Bit groups leave _totalLength unchanged.
        /// </summary>
        private void PreProcess4BitType(List<ContactModel> dataGrpList, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int checkAddress = 0;
            int oldAddress = int.MinValue;
            int newSize = 0;
            int serialOffSet = 0;
            int checkOffSet = 0;

            foreach (ContactModel cModel in dataGrpList)
            {
                FindSerialAddressOffSetNSize(cModel.Address, ref checkAddress, ref newSize);

                if (oldAddress == int.MinValue || Math.Abs(checkAddress - oldAddress) > 7)
                {
                    // The block base is the number of blocks already registered times 8, matching
                    // AddDevice's fixed size: the first block starts at byte 0, the second at byte
                    // 8.
                    serialOffSet = (_plcDriver as LSPlc).LSDeviceList.Count * 8;
                    DeviceInfo device = (_plcDriver as LSPlc).CreateDevice(cModel.Address.Substring(0, 1), checkAddress, newSize);
                    AddDevice(device, cModel.Address, checkAddress, newSize);
                    oldAddress = checkAddress;
                    checkOffSet = checkAddress;
                }
                else
                {
                    // Example: a block starts at M00100 (offset 20); M00125 has offset 24, so its
                    // slot offset is base + 4, the third word of the block.
                    serialOffSet += Math.Abs(checkAddress - checkOffSet);
                    checkOffSet = checkAddress;
                }

                arrAddress[index] = cModel.Address;
                arrOffset[index] = serialOffSet;
                arrSize[index] = newSize;
                arrValue[index] = string.Empty;
                index++;
            }
        }

        /// <summary>
        /// Same block packing as the bit handler, for word addresses. It also adds to _totalLength,
        /// which counts the size of each distinct word once.
        /// </summary>
        private void PreProcess4WordType(List<ContactModel> dataGrpList, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int checkAddress = 0;
            int oldAddress = int.MinValue;
            int newSize = 0;
            int serialOffSet = 0;
            int checkOffSet = 0;

            string deviceLetter = string.Empty;

            // The device letter comes from the group's first address; on Modem connections, T and
            // C groups are registered under the letters A and B instead.
            if (!_connectionType.Equals(CONNECT_TYPE.Modem))
            {
                deviceLetter = dataGrpList[0].Address.Substring(0, 1);
            }
            else if (dataGrpList[0].Address.StartsWith("T"))
            {
                deviceLetter = "A";
            }
            else if (dataGrpList[0].Address.StartsWith("C"))
            {
                deviceLetter = "B";
            }
            else
            {
                deviceLetter = dataGrpList[0].Address.Substring(0, 1);
            }

            for (int i = 0; i < dataGrpList.Count; i++)
            {
                ContactModel cModel = dataGrpList[i];

                FindSerialAddressOffSetNSize(cModel.Address, ref checkAddress, ref newSize);

                if (oldAddress == int.MinValue || Math.Abs(checkAddress - oldAddress) > 7)
                {
                    serialOffSet = (_plcDriver as LSPlc).LSDeviceList.Count * 8;
                    DeviceInfo device = (_plcDriver as LSPlc).CreateDevice(deviceLetter, checkAddress, newSize);
                    AddDevice(device, cModel.Address, checkAddress, newSize);
                    oldAddress = checkAddress;
                    checkOffSet = checkAddress;
                }
                else
                {
                    serialOffSet += Math.Abs(checkAddress - checkOffSet);
                    checkOffSet = checkAddress;
                }

                arrAddress[index] = cModel.Address;
                arrOffset[index] = serialOffSet;
                arrSize[index] = newSize;
                arrValue[index] = string.Empty;

                // _totalLength grows by newSize for each distinct word. The last entry always
                // counts. A dotted address followed by another dotted address counts only when the
                // next offset is more than 1 away, that is a different word. Every other entry
                // counts. Example: D000100.3, D000100.5 and D000101 add 0, 2 and 2, giving 4.
                if (i + 1 == dataGrpList.Count)
                {
                    _totalLength += newSize;
                }
                else if (cModel.Address.Split('.').Length > 1 && i < dataGrpList.Count)
                {
                    ContactModel nextModel = dataGrpList[i + 1];

                    if (nextModel.Address.Split('.').Length > 1)
                    {
                        int nextAddress = 0;
                        // This call also overwrites newSize with the next address's size; this
                        // slot's arrSize has already been stored.
                        FindSerialAddressOffSetNSize(nextModel.Address, ref nextAddress, ref newSize);

                        if ((nextAddress - checkAddress) > 1)
                        {
                            _totalLength += newSize;
                        }
                    }
                    else
                    {
                        _totalLength += newSize;
                    }
                }
                else
                {
                    _totalLength += newSize;
                }

                index++;
            }
        }

        /// <summary>
        /// Block packing as in the word handler, but whether an entry counts toward _totalLength
        /// depends only on the next entry. If the next address is dotted and its offset is within 1
        /// of this one, this entry is not counted; the last entry always counts.
        /// </summary>
        private void PreProcessSType(List<ContactModel> dataGrpList, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int checkAddress = 0;
            int oldAddress = int.MinValue;
            int newSize = 0;
            int serialOffSet = 0;
            int checkOffSet = 0;

            for (int i = 0; i < dataGrpList.Count; i++)
            {
                ContactModel cModel = dataGrpList[i];

                FindSerialAddressOffSetNSize(cModel.Address, ref checkAddress, ref newSize);

                if (oldAddress == int.MinValue || Math.Abs(checkAddress - oldAddress) > 7)
                {
                    serialOffSet = (_plcDriver as LSPlc).LSDeviceList.Count * 8;
                    DeviceInfo device = (_plcDriver as LSPlc).CreateDevice(cModel.Address.Substring(0, 1), checkAddress, newSize);
                    AddDevice(device, cModel.Address, checkAddress, newSize);
                    oldAddress = checkAddress;
                    checkOffSet = checkAddress;
                }
                else
                {
                    serialOffSet += Math.Abs(checkAddress - checkOffSet);
                    checkOffSet = checkAddress;
                }

                arrAddress[index] = cModel.Address;
                arrOffset[index] = serialOffSet;
                arrSize[index] = newSize;
                arrValue[index] = string.Empty;

                if (i < dataGrpList.Count - 1)
                {
                    ContactModel nextModel = dataGrpList[i + 1];

                    if (nextModel.Address.Split('.').Length > 1)
                    {
                        int nextAddress = 0;
                        FindSerialAddressOffSetNSize(nextModel.Address, ref nextAddress, ref newSize);

                        if ((nextAddress - checkAddress) > 1)
                        {
                            _totalLength += newSize;
                        }
                    }
                    else
                    {
                        _totalLength += newSize;
                    }
                }
                else
                {
                    _totalLength += newSize;
                }

                index++;
            }
        }

        /// <summary>
        /// Same packing and _totalLength rules as the word handler, with each block registered
        /// under its address's first character.
        /// </summary>
        private void PreProcess4UType(List<ContactModel> dataGrpList, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int checkAddress = 0;
            int oldAddress = int.MinValue;
            int newSize = 0;
            int serialOffSet = 0;
            int checkOffSet = 0;

            for (int i = 0; i < dataGrpList.Count; i++)
            {
                ContactModel cModel = dataGrpList[i];

                FindSerialAddressOffSetNSize(cModel.Address, ref checkAddress, ref newSize);

                if (oldAddress == int.MinValue || Math.Abs(checkAddress - oldAddress) > 7)
                {
                    serialOffSet = (_plcDriver as LSPlc).LSDeviceList.Count * 8;
                    DeviceInfo device = (_plcDriver as LSPlc).CreateDevice(cModel.Address.Substring(0, 1), checkAddress, newSize);
                    AddDevice(device, cModel.Address, checkAddress, newSize);
                    oldAddress = checkAddress;
                    checkOffSet = checkAddress;
                }
                else
                {
                    serialOffSet += Math.Abs(checkAddress - checkOffSet);
                    checkOffSet = checkAddress;
                }

                arrAddress[index] = cModel.Address;
                arrOffset[index] = serialOffSet;
                arrSize[index] = newSize;
                arrValue[index] = string.Empty;

                if (i + 1 == dataGrpList.Count)
                {
                    _totalLength += newSize;
                }
                else if (cModel.Address.Split('.').Length > 1 && i < dataGrpList.Count)
                {
                    ContactModel nextModel = dataGrpList[i + 1];

                    if (nextModel.Address.Split('.').Length > 1)
                    {
                        int nextAddress = 0;
                        FindSerialAddressOffSetNSize(nextModel.Address, ref nextAddress, ref newSize);

                        if ((nextAddress - checkAddress) > 1)
                        {
                            _totalLength += newSize;
                        }
                    }
                    else
                    {
                        _totalLength += newSize;
                    }
                }
                else
                {
                    _totalLength += newSize;
                }

                index++;
            }
        }

        /// <summary>
        /// Word-style packing for Z addresses. When the second character is a digit, the block is
        /// registered under the address's first letter; otherwise it is registered under the letter
        /// "H". The _totalLength rules match the word handler.
        /// </summary>
        private void PreProcess4ZType(List<ContactModel> dataGrpList, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int checkAddress = 0;
            int oldAddress = int.MinValue;
            int newSize = 0;
            int serialOffSet = 0;
            int checkOffSet = 0;

            for (int i = 0; i < dataGrpList.Count; i++)
            {
                ContactModel cModel = dataGrpList[i];

                FindSerialAddressOffSetNSize(cModel.Address, ref checkAddress, ref newSize);

                int number;

                if (int.TryParse(cModel.Address.Substring(1, 1), out number))
                {
                    string key = cModel.Address.Substring(0, 1);

                    if (oldAddress == int.MinValue || Math.Abs(checkAddress - oldAddress) > 7)
                    {
                        serialOffSet = (_plcDriver as LSPlc).LSDeviceList.Count * 8;
                        DeviceInfo device = (_plcDriver as LSPlc).CreateDevice(key, checkAddress, newSize);
                        AddDevice(device, cModel.Address, checkAddress, newSize);
                        oldAddress = checkAddress;
                        checkOffSet = checkAddress;
                    }
                    else
                    {
                        serialOffSet += Math.Abs(checkAddress - checkOffSet);
                        checkOffSet = checkAddress;
                    }
                }
                else
                {
                    string key = "H";

                    if (oldAddress == int.MinValue || Math.Abs(checkAddress - oldAddress) > 7)
                    {
                        serialOffSet = (_plcDriver as LSPlc).LSDeviceList.Count * 8;
                        DeviceInfo device = (_plcDriver as LSPlc).CreateDevice(key, checkAddress, newSize);
                        AddDevice(device, cModel.Address, checkAddress, newSize);
                        oldAddress = checkAddress;
                        checkOffSet = checkAddress;
                    }
                    else
                    {
                        serialOffSet += Math.Abs(checkAddress - checkOffSet);
                        checkOffSet = checkAddress;
                    }
                }

                arrAddress[index] = cModel.Address;
                arrOffset[index] = serialOffSet;
                arrSize[index] = newSize;
                arrValue[index] = string.Empty;

                if (i + 1 == dataGrpList.Count)
                {
                    _totalLength += newSize;
                }
                else if (cModel.Address.Split('.').Length > 1 && i < dataGrpList.Count)
                {
                    ContactModel nextModel = dataGrpList[i + 1];

                    if (nextModel.Address.Split('.').Length > 1)
                    {
                        int nextAddress = 0;
                        FindSerialAddressOffSetNSize(nextModel.Address, ref nextAddress, ref newSize);

                        if ((nextAddress - checkAddress) > 1)
                        {
                            _totalLength += newSize;
                        }
                    }
                    else
                    {
                        _totalLength += newSize;
                    }
                }
                else
                {
                    _totalLength += newSize;
                }

                index++;
            }
        }

        /// <summary>
        /// Parses an address into a byte offset, which is its word number times 2, and a size,
        /// returning both through ref parameters. Each branch except U sets nSize to 2, because the
        /// number is subtracted from itself, 1 is added and the result is doubled. A letter with no
        /// branch leaves both values as the caller passed them. A parse failure adds the address to
        /// abnormalAddress instead of throwing.
        /// </summary>
        private void FindSerialAddressOffSetNSize(string address, ref int offSet, ref int nSize)
        {
            try
            {
                string key = address.Substring(0, 1);

                if (key.Equals(LS_MEMORY_TYPE.P.ToString()) ||
                    key.Equals(LS_MEMORY_TYPE.M.ToString()) ||
                    key.Equals(LS_MEMORY_TYPE.K.ToString())
                    )
                {
                    // Bit form: both the letter and the final bit digit are dropped; for example,
                    // M00105 gives "0010", word 10 and offset 20.
                    offSet = Convert.ToInt32(address.Substring(1, address.Length - 2)) * 2;
                    nSize = Convert.ToInt32(address.Substring(1, address.Length - 2)) - Convert.ToInt32(address.Substring(1, address.Length - 2)) + 1;
                    nSize = nSize == 0 ? 2 : nSize * 2;
                }
                else if (key.Equals(LS_MEMORY_TYPE.F.ToString()))
                {
                    if (address.Length > 5)
                    {
                        offSet = Convert.ToInt32(address.Substring(1, address.Length - 2)) * 2;
                        nSize = Convert.ToInt32(address.Substring(1, address.Length - 2)) - Convert.ToInt32(address.Substring(1, address.Length - 2)) + 1;
                        nSize = nSize == 0 ? 2 : nSize * 2;
                    }
                    else
                    {
                        // Word form: everything after the letter is the word number; for example,
                        // F0012 gives 12 and offset 24.
                        offSet = Convert.ToInt32(address.Substring(1, address.Length - 1)) * 2;
                        nSize = Convert.ToInt32(address.Substring(1, address.Length - 1)) - Convert.ToInt32(address.Substring(1, address.Length - 1)) + 1;
                        nSize = nSize == 0 ? 2 : nSize * 2;
                    }
                }
                else if (key.Equals(LS_MEMORY_TYPE.Z.ToString()))
                {
                    int number;

                    // A digit in the second position means the plain numbered form follows the
                    // letter.
                    if (int.TryParse(address.Substring(1, 1), out number))
                    {
                        offSet = Convert.ToInt32(address.Substring(1, address.Length - 1)) * 2;
                        nSize = Convert.ToInt32(address.Substring(1, address.Length - 1)) - Convert.ToInt32(address.Substring(1, address.Length - 1)) + 1;
                        nSize = nSize == 0 ? 2 : nSize * 2;
                    }
                    else
                    {
                        // Prefix of two letters: the dotted suffix is removed, and zeros are
                        // inserted after the prefix up to 8 characters. For example, ZR12.3
                        // becomes ZR000012, giving 12 and offset 24.
                        address = address.Split('.')[0];

                        if (address.Length < 8)
                        {
                            string zStr = address.Substring(0, 2);

                            int margin = 8 - address.Length;

                            for (int i = 0; i < margin; i++)
                            {
                                zStr += "0";
                            }

                            zStr += address.Substring(2, address.Length - 2);

                            address = zStr;
                        }

                        offSet = Convert.ToInt32(address.Substring(2, address.Length - 2)) * 2;
                        nSize = Convert.ToInt32(address.Substring(2, address.Length - 2)) - Convert.ToInt32(address.Substring(2, address.Length - 2)) + 1;
                        nSize = nSize == 0 ? 2 : nSize * 2;
                    }
                }
                else if (key.Equals(LS_MEMORY_TYPE.R.ToString()))
                {
                    // R: the suffix is removed and zeros are inserted after the letter up to 6
                    // characters; for example, R12.3 becomes R00012 and offset 24.
                    address = address.Split('.')[0];

                    if (address.Length < 6)
                    {
                        string zStr = address.Substring(0, 1);

                        int margin = 6 - address.Length;

                        for (int i = 0; i < margin; i++)
                        {
                            zStr += "0";
                        }

                        zStr += address.Substring(1, address.Length - 1);

                        address = zStr;
                    }

                    offSet = Convert.ToInt32(address.Substring(1, address.Length - 1)) * 2;
                    nSize = Convert.ToInt32(address.Substring(1, address.Length - 1)) - Convert.ToInt32(address.Substring(1, address.Length - 1)) + 1;
                    nSize = nSize == 0 ? 2 : nSize * 2;
                }
                else if (key.Equals(LS_MEMORY_TYPE.C.ToString()))
                {
                    // C reads exactly three digits after the letter and ignores anything after
                    // them; for example, C012 gives 12 and offset 24.
                    offSet = Convert.ToInt32(address.Substring(1, 3)) * 2;

                    nSize = Convert.ToInt32(address.Substring(1, 3)) - Convert.ToInt32(address.Substring(1, 3)) + 1;
                    nSize = nSize == 0 ? 2 : nSize * 2;
                }
                else if (key.Equals(LS_MEMORY_TYPE.T.ToString()) || key.Equals(LS_MEMORY_TYPE.CR.ToString()))
                {
                    // T: the whole remainder after the letter is the number; for example, T0010
                    // gives offset 20.
                    offSet = Convert.ToInt32(address.Substring(1, address.Length - 1)) * 2;

                    nSize = Convert.ToInt32(address.Substring(1, address.Length - 1)) - Convert.ToInt32(address.Substring(1, address.Length - 1)) + 1;
                    nSize = nSize == 0 ? 2 : nSize * 2;
                }
                else if (key.Equals(LS_MEMORY_TYPE.D.ToString()))
                {
                    // D pads to 7 characters; for example, D100.A becomes D000100 and offset 200.
                    address = address.Split('.')[0];

                    if (address.Length < 7)
                    {
                        string zStr = address.Substring(0, 1);

                        for (int i = 0, margin = 7 - address.Length; i < margin; i++)
                        {
                            zStr += "0";
                        }

                        zStr += address.Substring(1, address.Length - 1);

                        address = zStr;
                    }

                    offSet = Convert.ToInt32(address.Substring(1, address.Length - 1)) * 2;

                    nSize = Convert.ToInt32(address.Substring(1, address.Length - 1)) - Convert.ToInt32(address.Substring(1, address.Length - 1)) + 1;
                    nSize = nSize == 0 ? 2 : nSize * 2;
                }
                else if (key.Equals(LS_MEMORY_TYPE.U.ToString()))
                {
                    // Only the three-part form <hex>.<decimal>.<bit> after the U sets an offset:
                    // the hex part times 32, plus the middle part, times 2. For example, U0A.05.3
                    // gives 10*32 + 5 = 325 and offset 650. A nonzero incoming nSize is kept.
                    if (address.Split('.').Length > 2)
                    {
                        string uStr = address.Split('.')[0].Substring(1, address.Split('.')[0].Length - 1);
                        string hexStr = address.Split('.')[1];

                        int uBit = (int)long.Parse(uStr, System.Globalization.NumberStyles.HexNumber) * 32;
                        int hexNumber = int.Parse(hexStr);

                        offSet = ((uBit + hexNumber) * 2);
                        nSize = nSize == 0 ? 2 : nSize;
                    }
                }
            }
            catch (Exception ex)
            {
                // The recorded address makes PreProcessingAlgorithm return false.
                abnormalAddress.Add(address);

                string className = ToString();
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(className, methodName, _mchName, ex, true);
            }
        }

        /// <summary>
        /// Probes the PLC with 200 consecutive D words, D000000 to D000199, which pack into 50
        /// four-word blocks. IsOldVerCPU becomes true when that read fails, after ReadPLC_Data's
        /// full retry chain. The packets and slot arrays are left describing the probe list.
        /// </summary>
        private void CheckMaxBlockCount()
        {
            List<ContactModel> pSetList = new List<ContactModel>();

            for (int i = 0; i < 200; i++)
            {
                string pAddress = "D" + i.ToString().PadLeft(6, '0');
                pSetList.Add(new ContactModel("Tag", "", pAddress, "WORD", "", ""));
            }


            IsOldVerCPU = false;
            PreProcessingAlgorithm(pSetList, null);

            bool isSuc = ReadPLC_Data(0);
            IsOldVerCPU = !isSuc;
        }

        /// <summary>
        /// Runs the probe, then rebuilds state for the real contacts and reads once. A failed read
        /// while connected adds a message to abnormalAddress.
        /// </summary>
        public override void CheckAddressMaxValue(List<ContactModel> contactList, List<ContactModel> batchContactList)
        {
            CheckMaxBlockCount();

            PreProcessingAlgorithm(contactList, batchContactList);

            bool isOk = ReadPLC_Data(0);

            if (IsConnected && !isOk)
            {
                abnormalAddress.Add("수집선택한 Address가 유효하지 않습니다.");
            }
        }

        /// <summary>
        /// Returns the binary digit at the position given by the address's sixth character, read as
        /// hex. The digits are reversed so that index 0 is the least significant bit. Example:
        /// M0010A with word 1024, binary 10000000000, returns "1"; bit B returns "0" because the
        /// text is only 11 digits long.
        /// </summary>
        public string CalcAddressName(string address, string binaryDigits)
        {
            string bitDigit = address.Substring(5, 1);

            char[] chars = binaryDigits.ToCharArray().Reverse().ToArray();

            int num = (int)long.Parse(bitDigit, System.Globalization.NumberStyles.HexNumber);

            if ((chars.Length - 1) < num)
            {
                return "0";
            }

            return chars[num].ToString();
        }

        /// <summary>
        /// Finds the bit by rebuilding the padded address with each hex label 0 to F in turn and
        /// comparing it to the requested address. The suffix must therefore be a single uppercase
        /// hex digit; anything else, or a bit beyond the binary text, yields "0". Example: D100.A
        /// pads to D000100.A and, for word 1024, matches at index 10, returning "1".
        /// </summary>
        public string CalcAddressNameD(string address, string binaryDigits)
        {
            string dStr = address.Split('.')[1];
            address = address.Split('.')[0];

            if (address.Length < 7)
            {
                string strTemp = address.Substring(0, 1);

                for (int i = 0, margin = 7 - address.Length; i < margin; i++)
                {
                    strTemp += "0";

                }
                strTemp += address.Substring(1, address.Length - 1);

                address = strTemp;
            }

            string refAddress = address + "." + dStr;

            char[] chars = binaryDigits.ToCharArray().Reverse().ToArray();

            string addressName = string.Empty;

            for (int idx = 0; idx < chars.Length; idx++)
            {
                // The loop runs over the binary text, which has at most 16 digits for a 16-bit
                // word, so labels 0 to F cover every index.
                if (idx < 10)
                {
                    addressName = idx.ToString();
                }
                else if (idx == 10)
                {
                    addressName = "A";
                }
                else if (idx == 11)
                {
                    addressName = "B";
                }
                else if (idx == 12)
                {
                    addressName = "C";
                }
                else if (idx == 13)
                {
                    addressName = "D";
                }
                else if (idx == 14)
                {
                    addressName = "E";
                }
                else if (idx == 15)
                {
                    addressName = "F";
                }

                string findAddress = address + "." + addressName;

                if (refAddress.Equals(findAddress))
                {
                    return chars[idx].ToString();
                }
            }

            return "0";
        }

        /// <summary>
        /// Reads the third dot-separated part as a hex bit index; for example, U0A.05.3 gives bit
        /// 3. Addresses with fewer parts return "0".
        /// </summary>
        public string CalcAddressNameU(string address, string binaryDigits)
        {
            char[] chars = binaryDigits.ToCharArray().Reverse().ToArray();

            if (address.Split('.').Length > 2)
            {
                int num = (int)long.Parse(address.Split('.')[2], System.Globalization.NumberStyles.HexNumber);

                if ((chars.Length - 1) < num)
                {
                    return "0";
                }

                return chars[num].ToString();
            }

            return "0";
        }

        /// <summary>
        /// The bit index is the part after the first dot, read as hex; for example, R12.F gives bit
        /// 15. Bits beyond the binary text return "0".
        /// </summary>
        public string CalcAddressNameR(string address, string binaryDigits)
        {
            string dStr = address.Split('.')[1];

            char[] chars = binaryDigits.ToCharArray().Reverse().ToArray();

            int num = (int)long.Parse(dStr, System.Globalization.NumberStyles.HexNumber);

            if ((chars.Length - 1) < num)
            {
                return "0";
            }

            return chars[num].ToString();
        }

        /// <summary>
        /// Same rule as CalcAddressNameR, applied to dotted Z addresses.
        /// </summary>
        public string CalcAddressNameZR(string address, string binaryDigits)
        {
            string dStr = address.Split('.')[1];

            char[] chars = binaryDigits.ToCharArray().Reverse().ToArray();

            int num = (int)long.Parse(dStr, System.Globalization.NumberStyles.HexNumber);

            if ((chars.Length - 1) < num)
            {
                return "0";
            }

            return chars[num].ToString();
        }

        private void AddDevice(DeviceInfo device, string address, int offset, int size)
        {
            // Every block is registered with a fixed size of 8 at its starting offset, which the
            // preprocessors' base offset of device count times 8 relies on.
            LSDeviceInfo deviceInfo = new LSDeviceInfo(device, address, offset, 8);

            (_plcDriver as LSPlc).LSDeviceList.Add(deviceInfo);
        }

    }
}
