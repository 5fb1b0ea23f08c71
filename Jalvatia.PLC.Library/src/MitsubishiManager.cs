/*
 * Plans, sends and decodes reads of Mitsubishi PLC devices over Ethernet or, on the other branch,
 * USB. PreProcessingAlgorithm turns contact lists into device entries in the driver's two device
 * lists, plus parallel slot arrays that give each contact's byte offset and size in the read
 * buffer. Block contacts are cut into contiguous batch runs, and CheckBatchReadCollection moves
 * groups of small runs to random reads. Packets and command frames are then built from those
 * lists. ReadPLC_Data reads every packet with reconnect-and-retry, and PostProcessingAlgorithm
 * decodes 16-bit words at the stored offsets and logs changed values. ConnectPLC preprocesses its
 * own check contacts, so the real layout must be built after connecting.
 */
using Jalvatia.Common;
using Jalvatia.PLC.DataModel;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvatia.PLC.Library
{
    /// <summary>
    /// Shares the driver, the two packet collections, the slot arrays (arrAddress, arrBatchAddress
    /// and their offset, size and value companions) and abnormalAddress with its base class; the
    /// methods here fill or read those, so their contents belong to the most recent
    /// PreProcessingAlgorithm call.
    /// </summary>
    public class MitsubishiManager : PLCBaseManager
    {
        /// <summary>
        /// One logger per class type; in this class it logs only the start banner.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Outcome of the last connect attempt: 1 after success, 2 after failure, and 0 after
        /// ReadPLC_Data runs out of retries. Comparing it with 1 on success messages and with 2 on
        /// failure messages supplies the final flag passed to ExceptionManager.Add.
        /// </summary>
        private int oldConnectionStatus = 0;
        /// <summary>
        /// Set once in the constructor: 8 when the CPU type string contains "_R", otherwise 4. It
        /// is the byte size of each random-read device entry, scales the gap limits that decide
        /// when a new entry starts, picks the random frame layout and picks the batch-versus-random
        /// thresholds.
        /// </summary>
        private int CPUTypeNumber;
        /// <summary>
        /// Reset at the start of every ReadPLC_Data call, including its recursive retries; being a
        /// field, it lets the innermost successful retry log the recovery once while the outer
        /// calls of the recursion see it already set.
        /// </summary>
        private bool recovered;

        // Batch Read Part
        private int batchReadMaxSize = 650; // WORD size

        /// <summary>
        /// Pause in microseconds between consecutive Ethernet packet reads, applied after every
        /// packet including the last.
        /// </summary>
        private int waitTimeForNextRead = 50;
        /// <summary>
        /// Its WaitMicroseconds provides that pause.
        /// </summary>
        private MicroStopwatch swRead = new MicroStopwatch();

        /// <summary>
        /// Batch runs: key is the run's first contact address, value its span in address units
        /// (bits for bit devices, words for word devices). ConvertBatchFrame2USBFrame rewrites bit
        /// entries to a word-aligned key and a word count. Its entry order matches the order of the
        /// batch device entries and packets, which InitCOmmObjects and ReadPLC_USB_Batch depend on.
        /// </summary>
        private Dictionary<string, int> dicBatchRead = new Dictionary<string, int>();
        /// <summary>
        /// Runs taken out of dicBatchRead to be read address by address instead; same key and value
        /// meaning as batch runs before conversion.
        /// </summary>
        private Dictionary<string, int> dicRandomRead = new Dictionary<string, int>();

        /// <summary>
        /// CPUTypeNumber is fixed here for the object's lifetime; nothing else in this class writes
        /// it. PortNo must be numeric text, or Convert.ToInt32 throws out of the constructor. Both
        /// packet collections are created here and filled later by PreProcessingAlgorithm.
        /// </summary>
        public MitsubishiManager(MachineModel mchModel, IResponseCollector collector) : base(mchModel, collector)
        {
            SetCpuTypeNumber();

            // The driver is built with TCP and the MC3E frame type, with the machine's address,
            // port and CPU type.
            _plcDriver = new MitsubishiPlc(_connectionType, _mchModel.IPAddress, Convert.ToInt32(_mchModel.PortNo), ETHERNET_TYPE.TCP, McFrame.MC3E, _mchModel.CPUType);

            _packets = new MitsubishiDeviceInfoPackets(_connectionType);
            _batchPackets = new MitsubishiDeviceInfoPackets(_connectionType);

            // The start banner is logged only for named machines.
            if (String.IsNullOrEmpty(mchModel.Name) == false)
            {
                log.Info($"================== Equipment Start ({_mchName}) ===================");
            }
        }

        #region Find Address Index

        /// <summary>
        /// Maps an address prefix to the device code written into command frames. The first
        /// matching test wins, so "ZR" must be tested before "Z"; the two-letter S codes never
        /// collide with the one-letter tests, because StartsWith compares from the first character.
        /// Any address starting with a letter tested earlier, such as "L", gets that code, and
        /// unknown prefixes return Max. Example: "ZR100" gives ZR, "Z5" gives Z, "ST3" gives SN and
        /// "T3" gives TN.
        /// </summary>
        PlcDeviceType GetDeviceType(string address)
        {
            if (address.StartsWith("SM")) { return PlcDeviceType.SM; }
            else if (address.StartsWith("M")) { return PlcDeviceType.M; }
            else if (address.StartsWith("L")) { return PlcDeviceType.L; }
            else if (address.StartsWith("B")) { return PlcDeviceType.B; }
            else if (address.StartsWith("D")) { return PlcDeviceType.D; }
            else if (address.StartsWith("W")) { return PlcDeviceType.W; }
            else if (address.StartsWith("T")) { return PlcDeviceType.TN; }
            else if (address.StartsWith("C")) { return PlcDeviceType.CN; }
            else if (address.StartsWith("X")) { return PlcDeviceType.X; }
            else if (address.StartsWith("Y")) { return PlcDeviceType.Y; }
            else if (address.StartsWith("F")) { return PlcDeviceType.F; }
            else if (address.StartsWith("R")) { return PlcDeviceType.R; }
            else if (address.StartsWith("SB")) { return PlcDeviceType.SB; }
            else if (address.StartsWith("ST")) { return PlcDeviceType.SN; }
            else if (address.StartsWith("SW")) { return PlcDeviceType.SW; }
            else if (address.StartsWith("ZR")) { return PlcDeviceType.ZR; }
            else if (address.StartsWith("Z") && address.StartsWith("ZR") == false) { return PlcDeviceType.Z; }
            else if (address.StartsWith("SD")) { return PlcDeviceType.SD; }
            else                                { return PlcDeviceType.Max; }
        }

        /// <summary>
        /// The prefixes listed here are bit devices; everything else, including D, W, T, C, R, Z,
        /// ZR, SD, SW and ST, is treated as a word device. The answer decides bit-to-word alignment
        /// in layout, word-first ordering and how a read word is decoded.
        /// </summary>
        private bool IsBitDevice(string address)
        { 
            if (address.StartsWith("SM") || 
                address.StartsWith("M") ||
                address.StartsWith("L") ||
                address.StartsWith("B") ||
                address.StartsWith("F") ||
                address.StartsWith("SB") ||
                address.StartsWith("X") ||
                address.StartsWith("Y")) return true;

            return false;
        }

        /// <summary>
        /// Devices whose index is written in hexadecimal. Parsing and formatting of the index
        /// follow this, so "W1A" is index 26 and GetAddress("W", 26) gives "W1A".
        /// </summary>
        private bool IsHexDevice(string address)
        {
            if (address.StartsWith("W") ||
                address.StartsWith("B") ||
                address.StartsWith("X") ||
                address.StartsWith("Y") ||
                address.StartsWith("SB") ||
                address.StartsWith("SW")) return true;

            return false;
        }

        /// <summary>
        /// Devices with a two-letter header; all others have one letter. It decides where the index
        /// digits start, e.g. "SD260" splits into "SD" and 260 while "D260" splits into "D" and
        /// 260.
        /// </summary>
        private bool IsHeaderLengthLong(string address)
        {
            if (address.StartsWith("SM") ||
                address.StartsWith("ST") ||
                address.StartsWith("SB") ||
                address.StartsWith("SW") ||
                address.StartsWith("ZR") ||
                address.StartsWith("SD")) return true;

            return false;
        }

        /// <summary>
        /// Position of a bit inside its 16-bit word. For hexadecimal devices the last hex digit is
        /// that position, since each digit step is 16 bits; for decimal devices it is the index
        /// modulo 16. Example: "X1F" gives 15 and "M35" gives 35 % 16 = 3.
        /// </summary>
        private int GetBitNumber(string address)
        {
            if (IsHexDevice(address))
            {
                return Int32.Parse(address.Substring(address.Length - 1), System.Globalization.NumberStyles.HexNumber);
            }
            else
            {
                return GetAddressIndex(address) % 16;
            }
            
        }

        /// <summary>
        /// Header part of an address, one or two characters as IsHeaderLengthLong decides; it is
        /// the grouping key throughout the layout.
        /// </summary>
        private string GetAddressName(string address)
        {            
            return IsHeaderLengthLong(address) ? address.Substring(0, 2) : address.Substring(0, 1);
        }

        /// <summary>
        /// Numeric index of an address, ignoring anything after a dot and parsing in hex or decimal
        /// by device. Example: "D100.3" gives 100, "W1A" gives 26, "SD260" gives 260. A non-numeric
        /// index throws FormatException, which FindSerialAddressOffSetNSize catches and other
        /// callers pass up.
        /// </summary>
        private int GetAddressIndex(string address)
        {
            // Only the part before a dot names the word.
            string devName = address.Contains(".")? address.Split('.')[0] : address;
            string indexStr = IsHeaderLengthLong(devName)? devName.Substring(2) : devName.Substring(1);

            if (IsHexDevice(devName))
                return Int32.Parse(indexStr, System.Globalization.NumberStyles.HexNumber);
            else
                return Int32.Parse(indexStr);
        }

        /// <summary>
        /// Same parse in 64 bits; the frame builders use it and keep only its low three bytes.
        /// </summary>
        private Int64 GetAddressIndex64(string address)
        {
            string devName = address.Contains(".") ? address.Split('.')[0] : address;
            string indexStr = IsHeaderLengthLong(devName) ? devName.Substring(2) : devName.Substring(1);

            if (IsHexDevice(devName))
                return Int64.Parse(indexStr, System.Globalization.NumberStyles.HexNumber);
            else
                return Int64.Parse(indexStr);
        }

        /// <summary>
        /// Rebuilds an address from header and index, in upper-case hex without padding for hex
        /// devices. Example: ("X", 31) gives "X1F" and ("M", 31) gives "M31"; GetAddressIndex on
        /// the result returns the same index.
        /// </summary>
        private string GetAddress(string addressName, int index) { return addressName + (IsHexDevice(addressName) ? index.ToString("X") : index.ToString()); }

        /// <summary>
        /// Index text alone, in the device's notation; used for the limit shown in warning
        /// messages.
        /// </summary>
        private string GetAddressIndexStr(string addressName, int index) { return IsHexDevice(addressName) ? index.ToString("X") : index.ToString(); }

        #endregion

        #region Initialize

        /// <summary>
        /// Resets the accumulated length and closes any open link, so ConnectPLC starts from a
        /// closed connection.
        /// </summary>
        public override void InitPLC(CONNECT_TYPE conType, string conStr, ETHERNET_TYPE ethType = ETHERNET_TYPE.TCP)
        {
            _totalLength = 0;
            DisConnectPLC();
        }

        /// <summary>
        /// Connects, then proves the link by reading check contacts, then reads the device limits.
        /// IsConnected is true only when both the connect and the check read succeed; the limit
        /// read only affects the limits stored in the machine model. Both reads run
        /// PreProcessingAlgorithm, which clears the driver lists and slot arrays, so any earlier
        /// layout is gone afterwards and must be rebuilt. An exception is logged and gives false
        /// without changing IsConnected or oldConnectionStatus.
        /// </summary>
        public override bool ConnectPLC(CONNECT_TYPE conType, string conStr)
        {
            bool connected        = false;
            bool bAccessTest      = false;

            try
            {
                string memberName = ToString();
                string methodName = MethodBase.GetCurrentMethod().Name;
            
                // InitPLC disconnects first, so a reconnect does not stack on an open link.
                InitPLC(conType, conStr);
                connected = _plcDriver.Connect("");

                if (connected == false)
                {
                    string message = "Connection failed.";
                    // The last argument is true when the previous attempt had also failed.
                    ExceptionManager.Instance.Add(memberName, methodName, _mchName, message, oldConnectionStatus == 2);
                }
                else
                {
                    string message = "Connected.";
                    // The last argument is true when the previous attempt had also succeeded.
                    ExceptionManager.Instance.Add(memberName, methodName, _mchName, message, oldConnectionStatus == 1);

                    bAccessTest = true;
                    bAccessTest = CheckDataAccess();                    
                    // Reads SD260 to SD307 and stores device limits, which the layout uses to
                    // place contacts near the end of a device range.
                    SetAddressMaxValue();
                }

                // A connect without a working check read counts as not connected.
                IsConnected = connected & bAccessTest;
                // Recorded for the message flags of the next attempt.
                oldConnectionStatus = IsConnected ? 1 : 2;

                return IsConnected;
            }
            catch (Exception e)
            {
                string MemberName = ToString();
                string methodName = MethodInfo.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(MemberName, methodName, _mchName, e, true);
                return false;
            }
        } // ConnectPLC

        /// <summary>
        /// Returns what the driver reports; an exception is logged and gives false.
        /// </summary>
        public override bool DisConnectPLC()
        {
            bool result = false;

            try
            {
                result = _plcDriver.DisConnect();

            } catch (Exception e) {
                string MemberName = ToString();
                string methodName = MethodInfo.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(MemberName, methodName, _mchName, e, true);
            }

            return result;
        }

        /// <summary>
        /// Empties everything a layout run appends to. It must come first in every
        /// PreProcessingAlgorithm call, since AddDevice and AddBatchDevice append and byte
        /// positions are computed from the current list counts; leftover entries would shift every
        /// offset.
        /// </summary>
        public override void ClearData()
        {
            ((MitsubishiPlc)_plcDriver).MitsubishiDeviceList.Clear();
            ((MitsubishiPlc)_plcDriver).MitsubishiBatchDeviceList.Clear();
            dicBatchRead.Clear();
            dicRandomRead.Clear();
            
            _totalLength = 0;
        }

        /// <summary>
        /// Puts word contacts before bit contacts, keeping the input order within each kind, and
        /// sizes the random slot arrays to the contact count. Duplicates are kept, each with its
        /// own slot. A null list throws in the loop, which PreProcessingAlgorithm logs before
        /// returning false. The caller must use the returned list, because only it has the
        /// word-first order that the slot indexes follow.
        /// </summary>
        public List<ContactModel> InitVariables(List<ContactModel> contactList)
        {
            List<ContactModel> orderedList = new List<ContactModel>();
            List<ContactModel> bitList     = new List<ContactModel>();

            foreach (var contact in contactList)
            {
                if (IsBitDevice(contact.Address) == false)
                    orderedList.Add(contact);
                else
                    bitList.Add(contact);
            }

            // Bits go last so that the header groups built from this list come out word groups
            // first.
            orderedList.AddRange(bitList);

            contactList = orderedList;

            // All four arrays share one index per contact, filled densely by the layout methods.
            arrAddress  = new string[contactList.Count];
            arrOffset   = new int[contactList.Count];
            arrSize     = new int[contactList.Count];
            arrValue    = new string[contactList.Count];

            // PostRandomContactList walks this many slots.
            deviceCount = contactList.Count;
            // The error list starts empty for this run.
            abnormalAddress.Clear();

            return contactList;
        }

        /// <summary>
        /// Batch counterpart of InitVariables. A null list returns an empty list and leaves the
        /// batch arrays and count as they were. Duplicate addresses are dropped, keeping the first,
        /// so every batch address is unique; ClassifyReadMethod and ClassifyReadMethod4USB use
        /// addresses as dictionary keys and depend on this. GroupBy keeps groups in order of first
        /// appearance, so the word-first order survives.
        /// </summary>
        public List<ContactModel> InitBatchVariables(List<ContactModel> blockContactList)
        {
            List<ContactModel> orderedBatchList = new List<ContactModel>();
            List<ContactModel> bitList          = new List<ContactModel>();

            if (blockContactList == null)
                return orderedBatchList;

            foreach (var contact in blockContactList)
            {
                if (IsBitDevice(contact.Address) == false)                
                    orderedBatchList.Add(contact);
                else
                    bitList.Add(contact);
            }

            orderedBatchList.AddRange(bitList);

            //중복제거
            orderedBatchList = orderedBatchList.GroupBy(x => x.Address     ).Select(x => x.First()).ToList();

            // Sized to the unique contact count; each contact gets one slot from either the batch
            // or the random layout.
            arrBatchAddress = new string[orderedBatchList.Count];
            arrBatchOffset  = new int[orderedBatchList.Count];
            arrBatchSize    = new int[orderedBatchList.Count];
            arrBatchValue   = new string[orderedBatchList.Count];

            // PostBatchContactList walks this many slots.
            deviceBatchCount = orderedBatchList.Count;
            abnormalAddress.Clear();

            return orderedBatchList;
        }

        /// <summary>
        /// Turns the driver's device list into packets. The batch branch also passes
        /// dicBatchRead.Count, the number of batch-run entries at the head of the batch device
        /// list; the random branch passes 0. It must run after the layout for the matching list is
        /// complete, and InitCOmmObjects after it.
        /// </summary>
        private void InitNCreatePackets(bool isBatch)
        {
            if (isBatch == true)
            {
                ((MitsubishiDeviceInfoPackets)_batchPackets).SetCPUTypeNumber(CPUTypeNumber);
                // In both branches the CPU type is set before Initialize and before packets are
                // created.
                _batchPackets.Initialize(_connectionType);

                ((MitsubishiDeviceInfoPackets)_batchPackets).CreateBatchPackets(((MitsubishiPlc)_plcDriver).MitsubishiBatchDeviceList, dicBatchRead.Count);
            }
            else
            {
                ((MitsubishiDeviceInfoPackets)_packets).SetCPUTypeNumber(CPUTypeNumber);
                _packets.Initialize(_connectionType);

                ((MitsubishiDeviceInfoPackets)_packets).CreatePackets(((MitsubishiPlc)_plcDriver).MitsubishiDeviceList, 0);
            }
        }

        /// <summary>
        /// Rewrites bit runs into the word terms the USB batch read uses: the key moves back to the
        /// first bit of its word, and the value becomes the words spanned, ceil((start + length) /
        /// 16) − floor(start / 16). Example: "M35" with 20 bits becomes "M32" with ceil(55/16) −
        /// floor(35/16) = 4 − 2 = 2 words. Word runs pass through. Two bit runs starting in the
        /// same word would collide on the new key and throw, which is why the USB path moves such
        /// runs to random reads first.
        /// </summary>
        public void ConvertBatchFrame2USBFrame()
        {
            Dictionary<string, int> dicUSBBatchRead = new Dictionary<string, int>();
            
            foreach (var item in dicBatchRead)
            {
                if (IsBitDevice(item.Key) == false)
                {
                    dicUSBBatchRead.Add(item.Key, item.Value);
                }
                else
                {
                    // Word-aligned start: index minus bit position, e.g. X1A (26) minus 10 gives
                    // X10.
                    string targetAddress = GetAddress(GetAddressName(item.Key), GetAddressIndex(item.Key) - GetBitNumber(item.Key));
                    dicUSBBatchRead.Add(targetAddress, (int)(Math.Ceiling((double)(GetAddressIndex(item.Key) + item.Value) / 16) - Math.Truncate((double)GetAddressIndex(item.Key) / 16)));
                }
            }

            // The dictionary is replaced, not merged; its entry order still matches the batch
            // device entries added before.
            dicBatchRead.Clear();
            dicBatchRead = dicUSBBatchRead;
        }

        /// <summary>
        /// Rebuilds the whole layout from scratch on each call. With onlyCheck the Ethernet layout
        /// is built but no command frames are made; the USB branch builds address lists instead of
        /// frames. The result is true only when no exception escaped and abnormalAddress is empty
        /// at the end.
        /// </summary>
        public override bool PreProcessingAlgorithm(List<ContactModel> contactList, List<ContactModel> blockContactList = null, bool onlyCheck = false)
        {
            ClearData();

            bool result = false;

            try
            {
                // Any other connection type takes the USB path.
                if (_connectionType.Equals(CONNECT_TYPE.ENTHENET))
                {
                    PreProcessingAlgorithmEthernet(contactList, blockContactList);

                    // Command frames need both packet collections filled, so they are built after
                    // the whole Ethernet layout.
                    if(onlyCheck == false)
                        InitCOmmObjects(_packets, _batchPackets);                    
                }
                else
                {
                    PreProcessingAlgorithmUSB(contactList, blockContactList);
                }

                result = true;
            }
            catch (Exception e)
            {
                string MemberName = ToString();
                string methodName = MethodInfo.GetCurrentMethod().Name;

                ExceptionManager.Instance.Add(MemberName, methodName, _mchName, e, true);
            }
            finally
            {
                // Runs after the catch as well, so any entry left in abnormalAddress fails the
                // call even when its exception was caught and logged elsewhere.
                result &= (abnormalAddress.Count == 0);
            }

            return result;
        }

        /// <summary>
        /// Lays out the random contacts and builds their packets, then lays out the block contacts
        /// into batch runs and random leftovers and builds the batch packets. Random slot offsets
        /// are byte offsets into the random read data; batch slot offsets are byte offsets into the
        /// batch read data, with every batch run placed before every random leftover.
        /// </summary>
        private void PreProcessingAlgorithmEthernet(List<ContactModel> contactList, List<ContactModel> blockContactList = null)
        {
            int index = 0;

            // 앞단에서 Bit/Word를 분리해두므로서 greedy algorithm의 단순화가 가능함(1pass)
            contactList = InitVariables(contactList);

            // GroupBy keeps first-appearance order, so word headers come before bit headers and
            // the shared index fills word slots first.
            List<IGrouping<String, ContactModel>> groupList = contactList.GroupBy(x => GetAddressName(x.Address)).ToList();

            if (contactList != null && contactList.Count != 0)
            {
                foreach (var dataGrp in groupList)
                {
                    // Sorting by index lets the layout walk each header once, starting a new
                    // device entry only when the gap from the current entry grows too large.
                    List<ContactModel> orderedList = dataGrp.OrderBy(x => GetAddressIndex(x.Address)).ToList();

                    if (IsBitDevice(dataGrp.Key))
                    {
                        // index is passed by reference across groups, so each group continues
                        // where the previous one stopped.
                        PreProcess4BitType(orderedList, ref arrAddress, ref arrOffset, ref arrSize, ref arrValue, ref index);
                    }
                    else
                    {
                        PreProcess4WordType(orderedList, ref arrAddress, ref arrOffset, ref arrSize, ref arrValue, ref index);
                    }
                }
            }

            // packet만들기
            InitNCreatePackets(false);

            // Batch slots are numbered from zero in their own arrays.
            index = 0;

            ////////////////////////// Batch Read 관련 부분 //////////////////////////

            int wordOffset = 0;

            // Deduplicated, word-first block contacts; the original list is only tested for null
            // or empty below.
            List<ContactModel > orderedBatchList = InitBatchVariables(blockContactList);

            if (blockContactList != null && blockContactList.Count != 0)
            {
                // Per batch run, its first address mapped to its section edges: the addresses
                // where contiguous stretches start and end, so gaps inside a run can be skipped in
                // slot numbering.
                Dictionary<string, List<string>> dicBatchSection = new Dictionary<string, List<string>>();                
                
                foreach (var dataGrp in orderedBatchList.GroupBy(x => GetAddressName(x.Address)).ToList())
                {
                    // Fills dicBatchRead with one entry per run and dicBatchSection with that
                    // run's edges.
                    ClassifyReadMethod(dataGrp.OrderBy(x => GetAddressIndex(x.Address)).ToList(), ref dicBatchSection);
                }

                if (dicBatchRead.Count != 0)
                {
                    // Moves groups of small runs to dicRandomRead; it must run before slot layout,
                    // since batch runs are laid out first and random leftovers after them.
                    CheckBatchReadCollection();                    
                }

                // 1.Batch Packet Generation
                foreach (var pair in dicBatchRead)
                {
                    // wordOffset carries across runs, so each run's slots follow the previous
                    // run's.
                    PreProcess4BatchRead(pair, dicBatchSection, ref wordOffset, ref arrBatchAddress, ref arrBatchOffset, ref arrBatchSize, ref arrBatchValue, ref index);
                }

                // Random leftovers start two bytes after the last batch slot. Example: a last
                // batch slot at byte 38 gives 40; no batch slot gives 0.
                wordOffset = (index == 0) ? 0 : arrBatchOffset[index-1] + 2;

                // 2.Random Packet Generation
                foreach (var pair in dicRandomRead)
                {
                    // dicBatchSection is passed too, because a moved run keeps its section edges.
                    PreProcess4RandomRead(pair, dicBatchSection, ref wordOffset, ref arrBatchAddress, ref arrBatchOffset, ref arrBatchSize, ref arrBatchValue, ref index);
                }
            }

            // packet만들기
            InitNCreatePackets(true);
        }

        /// <summary>
        /// USB variant of the layout. Instead of command frames it collects plain address lists for
        /// the driver: one entry per word contact and per distinct bit word for random contacts,
        /// and a separate list for block contacts read at random. Batch runs are laid out, then
        /// converted to word terms, and random leftovers follow them in the same read data.
        /// </summary>
        private void PreProcessingAlgorithmUSB(List<ContactModel> contactList, List<ContactModel> blockContactList = null)
        {
            int index = 0;
            // Addresses handed to the driver for the random read, appended in the same order as
            // their device entries.
            List<string> lstAddress4USB = new List<string>();

            // 앞단에서 Bit/Word를 분리해두므로서 greedy algorithm의 단순화가 가능함(1pass)
            contactList = InitVariables(contactList);

            List<IGrouping<String, ContactModel>> groupList = contactList.GroupBy(x=>GetAddressName(x.Address)).ToList();

            if (contactList != null && contactList.Count != 0)
            {
                foreach (var dataGrp in groupList)
                {
                    List<ContactModel> orderedList = dataGrp.OrderBy(x => GetAddressIndex(x.Address)).ToList();

                    if (IsBitDevice(dataGrp.Key))
                    {
                        // Bit contacts are read one word per distinct word, 2 bytes each.
                        PreProcess4BitTypeUSB(orderedList, ref lstAddress4USB, ref arrAddress, ref arrOffset, ref arrSize, ref arrValue, ref index);
                    }
                    else
                    {
                        // Each word contact is its own 2-byte entry.
                        PreProcess4WordTypeUSB(orderedList, ref lstAddress4USB, ref arrAddress, ref arrOffset, ref arrSize, ref arrValue, ref index);
                    }
                }

                // Only the driver's lists get the "K4" prefix, and only for bit addresses, which
                // are word-aligned by now; slot addresses stay unprefixed.
                for (int i = 0; i < lstAddress4USB.Count; i++)
                {
                    if (IsBitDevice(lstAddress4USB[i]))
                    {
                        lstAddress4USB[i] = "K4" + lstAddress4USB[i];
                    }
                }
            }

            // Read할 접점들을 USB Packet에 만들지 않고 따로 array에 담아서 보낼 계획
            arrAddress4USB = lstAddress4USB.ToArray();

            // packet만들기
            InitNCreatePackets(false);

            // Batch slot numbering restarts at zero.
            index = 0;

            ////////////////////////// Batch Read 관련 부분 //////////////////////////

            int wordOffset = 0;
            // Addresses of block contacts read at random; prefixed like lstAddress4USB and stored
            // in arrAddress4RandomRead.
            List<string> lstAddress4RandomRead = new List<string>();

            List<ContactModel> orderedBatchList = InitBatchVariables(blockContactList);

            if (blockContactList != null && blockContactList.Count != 0)
            {
                // Groups by header in the deduplicated word-first order.
                foreach (var dataGrp in blockContactList == null ? new List<IGrouping<String, ContactModel>>() : orderedBatchList.GroupBy(x => GetAddressName(x.Address)).ToList())
                {
                    // USB runs split only at gaps, so every run is contiguous and no section edges
                    // are kept.
                    ClassifyReadMethod4USB(dataGrp.OrderBy(x => GetAddressIndex(x.Address)).ToList());
                }

                if (dicBatchRead.Count != 0)
                {
                    // For USB, SetStandard sets a sum cap that the count test will always reach
                    // first in practice.
                    CheckBatchReadCollection();                                        
                }

                // USB reads bit runs from the start of their first word, so a bit run that starts
                // in the same word as an earlier batch run is read at random instead.
                foreach (var pair in dicBatchRead.Where(x => IsBitDevice(x.Key)).GroupBy(x => GetAddress(GetAddressName(x.Key), GetAddressIndex(x.Key) - GetBitNumber(x.Key))).SelectMany(x => x.Skip(1)).ToList())
                {
                    // ToList has already copied the selection, so changing both dictionaries here
                    // does not disturb an enumeration. Within each word group the first run in
                    // dictionary order stays a batch run.
                    dicRandomRead.Add(pair.Key, pair.Value);
                    dicBatchRead.Remove(pair.Key);
                }

                foreach (var pair in dicBatchRead)
                {
                    // Runs still carry their original bit keys and lengths here, so this layout
                    // must run before the conversion below.
                    PreProcess4BatchReadUSB(pair, ref wordOffset, ref arrBatchAddress, ref arrBatchOffset, ref arrBatchSize, ref arrBatchValue, ref index);
                }

                // After this, each dicBatchRead entry is the word-aligned start and word count
                // that ReadPLC_USB_Batch sends.
                ConvertBatchFrame2USBFrame();

                foreach (var pair in dicRandomRead)
                {                    
                    // wordOffset continues from the last batch slot, so random leftovers follow
                    // batch data.
                    PreProcess4RandomReadUSB(pair, ref wordOffset, ref lstAddress4RandomRead, ref arrBatchAddress, ref arrBatchOffset, ref arrBatchSize, ref arrBatchValue, ref index);
                }

                // Same prefix rule as for lstAddress4USB.
                for (int i = 0; i < lstAddress4RandomRead.Count; i++)
                {
                    if (IsBitDevice(lstAddress4RandomRead[i]))
                    {
                        lstAddress4RandomRead[i] = "K4" + lstAddress4RandomRead[i];
                    }
                }
            }

            // Read할 접점들을 USB Packet에 만들지 않고 따로 array에 담아서 보낼 계획
            arrAddress4RandomRead = lstAddress4RandomRead.ToArray();

            // packet만들기
            InitNCreatePackets(true);
        }

        /// <summary>
        /// Lays out one header's sorted bit contacts for the random read. Offsets are twice the bit
        /// index, aligned down to the first bit of the word, so a word spans 32 units. A new device
        /// entry of CPUTypeNumber bytes starts at the first contact or when the aligned offset is
        /// more than CPUTypeNumber × 16 − 1 past the entry's start; otherwise the slot moves two
        /// bytes per word. Trace with CPUTypeNumber 4 and an empty list: M3 → entry "M0", slot 0;
        /// M20 → word 16, 32 − 0 &gt; 31, slot 2; M40 → 64 &gt; 63, new entry "M32", slot 4.
        /// </summary>
        private void PreProcess4BitType(List<ContactModel> dataGrpList, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int targetOffset = 0;
            int oldOffset = -1;
            int nSize = 0;
            int writeWordOffset = 0;
            int oldWordOffset = 0;
            int tempOffset = 0;
            // 0 means no limit is known for this header, and then no contacts are split off.
            int targetMaxNum = _mchModel.GetMaxAddress(GetAddressName(dataGrpList[0].Address));

            // Contacts near the device's end are removed from dataGrpList and laid out last, in an
            // entry anchored at the limit.
            List<ContactModel> exceedMaxContacts
                = targetMaxNum.Equals(0) ? new List<ContactModel>()
                : CompareMaxAddress(GetAddressName(dataGrpList[0].Address), ref dataGrpList, targetMaxNum);

            foreach (var contact in dataGrpList.OrderBy(x => GetAddressIndex(x.Address)).ToList())
            {
                // nSize always comes back as 2; the offset is aligned on the next step.
                FindSerialAddressOffSetNSize(contact.Address, ref targetOffset, ref nSize);

                // bit를 word로 변경(PLC인식 offset)
                targetOffset -= ((targetOffset / 2) % 16) * 2;

                // oldOffset is the start of the current entry, so the test measures distance from
                // that entry's first word.
                if (oldOffset == -1 || Math.Abs(targetOffset - oldOffset) > ((CPUTypeNumber * 16) - 1)) // 기준 분기점 설정
                {
                    // Each earlier entry takes CPUTypeNumber bytes, so the list count gives this
                    // entry's byte position.
                    writeWordOffset = ((MitsubishiPlc)_plcDriver).MitsubishiDeviceList.Count * CPUTypeNumber;

                    // The entry is addressed by the word-aligned bit, e.g. M35 becomes M32.
                    string targetAddress = GetAddress(GetAddressName(contact.Address), (targetOffset / 2));

                    AddDevice(targetAddress, targetOffset, CPUTypeNumber);

                    oldOffset = targetOffset;
                    tempOffset = targetOffset;
                    oldWordOffset = writeWordOffset;

                }
                else if (Math.Abs(targetOffset - oldOffset) > 31)
                {
                    // A contact in the same word as the previous one keeps the same slot.
                    if (targetOffset != tempOffset)
                    {
                        // 32 offset units are one word, which is 2 bytes, hence the division by
                        // 16.
                        int standardValue = targetOffset - tempOffset;
                        tempOffset = targetOffset;

                        writeWordOffset += standardValue / 16;
                        oldWordOffset = writeWordOffset;
                    }
                }

                arrAddress[index] = contact.Address;
                // 사이즈 지정

                arrOffset[index] = writeWordOffset;
                // Always 2 in this layout.
                arrSize[index] = nSize;
                // Starts empty, so the first decoded value always counts as a change and gets
                // logged.
                arrValue[index] = string.Empty;
                index++;
            }

            // Overflow contacts go last, into their own entry, after all regular contacts have
            // slots.
            PutContactsExceedMax2NewFrame(exceedMaxContacts, targetOffset, oldOffset, writeWordOffset, targetMaxNum, nSize, ref index, true, oldWordOffset);
        }

        /// <summary>
        /// Word version of the layout: offsets are twice the word index, and a new entry starts
        /// when a contact is more than CPUTypeNumber − 1 units past the entry's start (one word
        /// further for 4, three for 8). Inside an entry the slot advances by the offset step, 2
        /// bytes per word. Trace with CPUTypeNumber 4: D100 → new entry, slot 0; D101 → 202 − 200 =
        /// 2 ≤ 3, slot 2; D103 → 206 − 200 = 6 &gt; 3, new entry "D103", slot 4. A repeated address
        /// gets the same slot.
        /// </summary>
        private void PreProcess4WordType(List<ContactModel> dataGrpList, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int targetOffset = 0;
            int oldOffset = -1;
            int nSize = 0;
            int writeWordOffset = 0;
            int tempOffset = 0;
            int targetMaxNum = _mchModel.GetMaxAddress(GetAddressName(dataGrpList[0].Address));
            List<ContactModel> exceedMaxContacts 
                = targetMaxNum.Equals(0) ? new List<ContactModel>()
                : CompareMaxAddress(GetAddressName(dataGrpList[0].Address), ref dataGrpList, targetMaxNum);

            List<ContactModel> orderedList = dataGrpList.OrderBy(x => GetAddressIndex(x.Address)).ToList();
                        
            for (int i = 0; i < orderedList.Count; i++)
            {
                var contact = orderedList[i];
                FindSerialAddressOffSetNSize(contact.Address, ref targetOffset, ref nSize);
                
                if (oldOffset == -1 || Math.Abs(targetOffset - oldOffset) > (CPUTypeNumber - 1)) // 기준 분기점 설정
                {
                    // Byte position of the new entry, as in the bit layout.
                    writeWordOffset = ((MitsubishiPlc)_plcDriver).MitsubishiDeviceList.Count * CPUTypeNumber;

                    // Word entries are addressed by the contact itself, with no alignment.
                    AddDevice(contact.Address, targetOffset, CPUTypeNumber);

                    oldOffset = targetOffset;
                    tempOffset = targetOffset;
                }
                else
                {
                    // tempOffset is the previous contact's offset, so the slot advances by the
                    // step from it.
                    writeWordOffset += Math.Abs(targetOffset - tempOffset);
                    tempOffset = targetOffset;
                }
                
                arrAddress[index] = contact.Address;
                // 사이즈 지정
                
                arrOffset[index] = writeWordOffset;
                arrSize[index] = nSize;
                arrValue[index] = string.Empty;
                index++;
            }

            // Overflow contacts go last, into their own entry.
            PutContactsExceedMax2NewFrame(exceedMaxContacts, targetOffset, oldOffset, writeWordOffset, targetMaxNum, nSize, ref index, false, tempOffset);
        }

        /// <summary>
        /// Places contacts near the device limit in one extra entry whose span ends at the limit,
        /// so the read never reaches past the device's range. Words: the entry starts at maxNum −
        /// CPUTypeNumber / 2, e.g. max 1000 with 4 gives D998, covering D998 and D999. Bits: it
        /// starts at maxNum − 8 × CPUTypeNumber, e.g. max 8192 gives M8160. An empty list adds
        /// nothing. offSet, oldOffSet and bufOffset are recomputed here, so the caller's values for
        /// them do not matter.
        /// </summary>
        private void PutContactsExceedMax2NewFrame(List<ContactModel> exceedMaxContacts, int offSet, int oldOffSet, int bufOffset, int maxNum, int nSize, ref int index, bool isBitDevice, int bufOldOffset = -1)
        {
            if (exceedMaxContacts.Count == 0)
                return;

            if (isBitDevice)
            {
                // bufOldOffset keeps the entry's byte start for the word steps below.
                bufOffset = bufOldOffset = ((MitsubishiPlc)_plcDriver).MitsubishiDeviceList.Count * CPUTypeNumber;
                offSet    = oldOffSet    = maxNum * 2 - (16 * CPUTypeNumber);
            }
            else
            {
                bufOffset = ((MitsubishiPlc)_plcDriver).MitsubishiDeviceList.Count * CPUTypeNumber;
                offSet    = oldOffSet    = maxNum * 2 - CPUTypeNumber;
            }

            // Address from the anchor offset, e.g. 1996 / 2 gives D998.
            string address = GetAddress(GetAddressName(exceedMaxContacts[0].Address), offSet / 2);

            AddDevice(address, offSet, CPUTypeNumber);

            // One word apart is 32 units for bits and 2 for words, so these limits mean a
            // different word.
            int gapLimit = isBitDevice ? 31 : 1;
            
            foreach (var contact in exceedMaxContacts)
            {
                FindSerialAddressOffSetNSize(contact.Address, ref offSet, ref nSize);

                if (isBitDevice)
                {
                    // Aligned to its word, as in the regular bit layout.
                    offSet -= ((offSet / 2) % 16) * 2;

                    // Bits are placed by word distance from the anchor, e.g. M8180 aligns to
                    // M8176, 32 units past M8160, slot base + 2.
                    if (Math.Abs(offSet - oldOffSet) > gapLimit)
                        bufOffset = bufOldOffset + (Math.Abs(offSet - oldOffSet) / 16);
                }
                else
                {
                    // Words advance by the step from the last placed word, e.g. D998 stays at the
                    // base and D999 gets base + 2.
                    if (Math.Abs(offSet - oldOffSet) > gapLimit)
                    {
                        bufOffset += Math.Abs(offSet - oldOffSet);
                        oldOffSet = offSet;
                    }
                }

                arrAddress[index] = contact.Address;
                // 사이즈 지정

                arrOffset[index] = bufOffset;
                arrSize[index] = nSize;
                arrValue[index] = string.Empty;

                index += 1;
            }
        }

        /// <summary>
        /// Cuts one header's sorted block contacts into batch runs. A run ends before a contact
        /// that is batchSize or more index units from the run's first contact, or, for bits, more
        /// than 512 past the previous contact. Each run becomes a dicBatchRead entry whose length
        /// covers its whole span, gaps included, and a dicBatchSection entry listing its edges.
        /// Example: D100, D101, D105, D106 form one run of length 7 with edges D100, D101, D105,
        /// D106.
        /// </summary>
        private void ClassifyReadMethod(List<ContactModel > dataGrpList, ref Dictionary<string, List<string>> dicBatchSection)
        {
            int startAddressIndex = 0;
            int tgtAddressIndex = 0;
            bool isBitDevice = IsBitDevice(dataGrpList[0].Address);
            // 650 words, or the same number of words counted in bits for bit devices.
            int batchSize = isBitDevice ? (batchReadMaxSize * 16) : batchReadMaxSize;
            List<List<ContactModel>> targetDataGrpList = new List<List<ContactModel>>();
            List<ContactModel> tempDataGrpList = new List<ContactModel>();

            List<string> sectionEdges = new List<string>();

            if(dataGrpList.Count > 0)
            {
                startAddressIndex = GetAddressIndex(dataGrpList[0].Address);
                tgtAddressIndex = startAddressIndex;
            }
            
            for (int i = 0; i < dataGrpList.Count; ++i)
            {
                // The previous contact's index, for the bit gap test.
                int oldTgtAddr = tgtAddressIndex;
                tgtAddressIndex = GetAddressIndex(dataGrpList[i].Address);

                // batchSize까지는 batch read방식으로 하고 그 다음 batch read 건을 생성
                if (Math.Abs(tgtAddressIndex - startAddressIndex) >= batchSize
                    || isBitDevice && tgtAddressIndex - oldTgtAddr > 512)
                {                     
                    // A copy, because tempDataGrpList is cleared and reused.
                    targetDataGrpList.Add(tempDataGrpList.ToList());
                    tempDataGrpList.Clear();
                    // The contact that broke the run starts the next one.
                    startAddressIndex = tgtAddressIndex;
                }

                tempDataGrpList.Add(dataGrpList[i]);

                // 끝
                if (i + 1 == dataGrpList.Count)
                {
                    // The last contact closes the open run, so every contact lands in exactly one
                    // run.
                    targetDataGrpList.Add(tempDataGrpList.ToList());
                }
            }

            for (int j = 0; j < targetDataGrpList.Count; ++j)
            {
                startAddressIndex = GetAddressIndex(targetDataGrpList[j][0].Address);
                int endAddressIndex = GetAddressIndex(targetDataGrpList[j][targetDataGrpList[j].Count - 1].Address);
                // Span in index units, e.g. D100 to D106 is 7 even if some addresses between are
                // not contacts.
                int batchLength = endAddressIndex - startAddressIndex + 1;

                // Keys are unique because batch addresses are deduplicated and each run starts at
                // a different contact.
                dicBatchRead.Add(targetDataGrpList[j][0].Address, batchLength);

                int idx = 0;
                foreach (var dataGrp in targetDataGrpList[j])
                {
                    int oldAddr = tgtAddressIndex;
                    tgtAddressIndex = GetAddressIndex(dataGrp.Address);

                    if (idx.Equals(0))
                    {
                        // The run's first address opens the first stretch.
                        sectionEdges.Add(dataGrp.Address);
                    }
                    else
                    {
                        // A gap closes the stretch at the previous contact and opens a new one at
                        // this contact.
                        if (tgtAddressIndex - oldAddr > 1)
                        {
                            sectionEdges.Add(targetDataGrpList[j][idx - 1].Address);
                            sectionEdges.Add(dataGrp.Address);                            
                        }
                    }

                    ++idx;

                    // 마지막 인덱스
                    if (targetDataGrpList[j].Count.Equals(idx))
                    {
                        // The last address closes the final stretch; a run without gaps has just
                        // its first and last address.
                        sectionEdges.Add(dataGrp.Address);

                        // Keyed by the first edge, the same address as the dicBatchRead key;
                        // ToList copies the edges before the list is cleared.
                        dicBatchSection.Add(sectionEdges[0], sectionEdges.ToList<string>());
                        sectionEdges.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Decides which batch runs are read at random instead. Runs are taken by size in words,
        /// largest first (bits rounded up to whole words), and grouped greedily: a group grows
        /// while its total stays under standardSum and its count exceeds ceil(total /
        /// standardSize). Each group of two or more moves from dicBatchRead to dicRandomRead.
        /// Example with 130 and 384: sizes 500, 3, 2 — 500 stays alone as a batch run, 3 and 2 form
        /// a group and move. Callers call it only with dicBatchRead non-empty, as Last() throws on
        /// an empty sequence.
        /// </summary>
        private void CheckBatchReadCollection()
        {
            Dictionary<string, int> dicBatchLongList = 
            (from entry in dicBatchRead orderby (IsBitDevice(entry.Key) ? (Int32)Math.Ceiling((double)entry.Value / 16) : entry.Value) 
                                         descending select entry).ToDictionary(pair => pair.Key, pair => (IsBitDevice(pair.Key) ? (Int32)Math.Ceiling((double)pair.Value / 16) : pair.Value));
            // Random leftovers are rebuilt from scratch on each call.
            dicRandomRead.Clear();

            Dictionary<string, int> tempDic = new Dictionary<string, int>();
            // Marks the final iteration, where the open group must be flushed.
            KeyValuePair<string, int> lastPair = dicBatchLongList.Last();
            
            int sum = 0;
            int index = 0;
            int standardSize = 0;
            int standardSum = 0;

            // Thresholds depend on connection and CPU type; see SetStandard.
            SetStandard(ref standardSize, ref standardSum);

            foreach (var pair in dicBatchLongList)
            {
                sum += pair.Value;
                index += 1;

                bool lastPairExist  = pair.Key.Equals(lastPair.Key);            // while문 마지막 iteration 여부
                bool meetSumStandard = sum < standardSum;                       // sum 전제 조건
                // More runs than the standardSize-word reads their total would need; a single run
                // never passes, since 1 > ceil(sum / standardSize) is false for any positive sum.
                bool meetSizeStandard = index > (int)Math.Ceiling((double)sum / standardSize);

                // The first run of a group is always taken.
                if (index == 1 || meetSumStandard && meetSizeStandard)
                {
                    tempDic.Add(pair.Key, pair.Value);
                }

                // The group closes at the last run or when this run broke a threshold.
                if (lastPairExist || !meetSumStandard || !meetSizeStandard)
                {
                    // A group of one stays a batch read.
                    if(tempDic.Count >= 2)
                    {
                        foreach (var tempPair in tempDic)
                        {
                            // The original value moves, so bit runs keep their bit length, not the
                            // rounded word count.
                            dicRandomRead.Add(tempPair.Key, dicBatchRead[tempPair.Key]);
                            dicBatchRead.Remove(tempPair.Key);
                        }
                    }

                    // The run that broke the group opens the next one, counted alone.
                    if (lastPairExist == false)
                    {
                        tempDic.Clear();

                        tempDic.Add(pair.Key, pair.Value);
                        sum   = pair.Value;
                        index = 1;
                    }
                }
            }

            // Reorders the leftovers so word runs are laid out before bit runs.
            SortWordBit();
        }

        /// <summary>
        /// Turns a run's edge list into alternating lengths: at even positions the length of a
        /// contiguous stretch (end − start + 1), at odd positions the gap after it (next start −
        /// end − 1). Example: edges D100, D101, D105, D106 give [2, 3, 2], meaning 2 read, 3
        /// skipped, 2 read. Callers use it only when the list has more than two edges, that is,
        /// when the run has a gap.
        /// </summary>
        private List<int> SetSectionIndex(string Address, Dictionary<string, List<string>> dicBatchSection)
        {            
            List<int> sections = new List<int>();

            for (int j = 0; j < dicBatchSection[Address].Count - 1; ++j)
            {
                int first = GetAddressIndex(dicBatchSection[Address][j]);
                int second = GetAddressIndex(dicBatchSection[Address][j + 1]);

                if(j%2 == 0)
                    sections.Add(second - first + 1);
                else
                    sections.Add(second - first - 1);
            }

            return sections;
        }

        /// <summary>
        /// Called when the slot loop reaches the end of a stretch; the caller jumps over the gap,
        /// and for batch reads this moves wordIndex past the gap's words so the next slot matches
        /// the batch data. It then folds the next stretch's length into a run-relative end, so
        /// sectionIndex[0] again names where the loop must stop. Trace with [2, 3, 2] on
        /// D100..D106: at i = 2 the caller jumps to 5, wordIndex grows by 3 for D102 to D104, and
        /// the list becomes [7], which ends the skipping.
        /// </summary>
        private void ApplySectionIndex(bool isBitDevice, string header, int startIndex, bool isBatchRead, ref int offSet, ref int oldOffSet, ref List<int> sectionIndex, ref int wordIndex)
        {
            // startIndex is a copy; this sum only places the skipped addresses checked below.
            startIndex  += sectionIndex[0];
            int sizeSection = sectionIndex[1];

            // Only a batch read holds the gap's data in its buffer; for a random read the gap is
            // simply not read and no slot space is reserved.
            if (isBatchRead)
            {       
                for (int i = 0; i < sizeSection; ++i)
                {
                    // Each skipped word takes one word in the batch data.
                    if (isBitDevice == false)
                        wordIndex += 1;
                    else
                    {
                        // For bits a word is counted when a skipped bit starts a new word; the
                        // last skipped bit is not checked.
                        if (sizeSection.Equals(i + 1) == false)
                        {                            
                            string skippedAddress = GetAddress(header, startIndex + i);
                            FindStandardPriorOffset(skippedAddress, ref offSet);

                            if (IsNextOffsetWord(offSet, oldOffSet))
                            {
                                if (oldOffSet.Equals(-1) == false)
                                {
                                    wordIndex += 1;
                                }

                                oldOffSet = offSet;
                            }
                        }
                    }
                }
            }
            
            // The next stretch's end becomes relative to the run's start, e.g. 2 + 3 + 2 = 7.
            sectionIndex[2] += (sectionIndex[1]+ sectionIndex[0]);
            sectionIndex.RemoveRange(0, 2);
        }

        /// <summary>
        /// Lays out one batch run for Ethernet: one batch device entry for the whole run, then one
        /// slot per contact at byte offset wordIndex × 2 in the batch data. wordIndex comes in at
        /// the run's first word and leaves just past its last, so runs follow each other. Word
        /// contacts take one word each; bit contacts share the word they are in, and the slot moves
        /// on when a bit falls in a later word.
        /// </summary>
        private void PreProcess4BatchRead(KeyValuePair<string, int> pair, Dictionary<string, List<string>> dicBatchSection, ref int wordIndex, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int writeOffset = 0;
            int sizeWord = 0;
            int oldOffSet = -1;
            string pairKey = pair.Key;
            int pairValue = pair.Value;
            string headerAddress = GetAddressName(pairKey);
            int startAddressIndex = GetAddressIndex(pairKey);
            bool isBitDevice = IsBitDevice(pairKey);            
            List<int> sections = new List<int>();

            // Section lengths only when the run has a gap; otherwise every address in the span is
            // a contact.
            if(dicBatchSection.ContainsKey(pair.Key) && dicBatchSection[pair.Key].Count > 2)
            {
                sections = SetSectionIndex(pair.Key, dicBatchSection);
            }

            if (isBitDevice == false)
            {
                // Word run: the size is in bytes, two per word of span.
                AddBatchDevice(pairKey, writeOffset, pairValue * 2);
            }
            else
            {
                int nonAdjustedStartIndex   = GetAddressIndex(pairKey);
                int nonAdjustedEndIndex     = GetAddressIndex(GetAddress(headerAddress, (nonAdjustedStartIndex + pairValue)));

                string startAddress = GetAddress(headerAddress, (nonAdjustedStartIndex - GetBitNumber(pairKey)));
                // Words spanned, e.g. M35 with 20 bits: end 55, ceil(55/16) − floor(35/16) = 4 − 2
                // = 2 words, read from M32 as 4 bytes.
                int blockSize = (int)(Math.Ceiling((double)nonAdjustedEndIndex / 16) - Math.Truncate((double)nonAdjustedStartIndex / 16));

                AddBatchDevice(startAddress, writeOffset, blockSize * 2);
            }

            // i counts address units from the run's start; gaps are jumped over.
            for (int i = 0; i < pairValue; ++i)
            {
                if(sections.Count > 2)
                {
                    // At the end of a stretch, jump past the gap; i then lands on the next
                    // stretch's first contact.
                    if (i == sections[0])
                    {
                        i += sections[1];
                        ApplySectionIndex(isBitDevice, headerAddress, startAddressIndex, true, ref writeOffset, ref oldOffSet, ref sections, ref wordIndex);
                    }
                }

                if (isBitDevice == false)
                {
                    pairKey = GetAddress(headerAddress, startAddressIndex + i);
                    
                    FindSerialAddressOffSetNSize(pairKey, ref writeOffset, ref sizeWord);
                    
                    arrAddress[index] = pairKey;
                    // Slot at the current word, then one word on.
                    arrOffset[index] = wordIndex * 2;
                    arrSize[index] = sizeWord;
                    arrValue[index] = string.Empty;
                    
                    index += 1;
                    wordIndex += 1;
                }
                else
                {
                    pairKey = GetAddress(headerAddress, startAddressIndex + i);
                    // Word-aligned offset of this bit, compared with the word last counted.
                    FindStandardPriorOffset(pairKey, ref writeOffset);
                    if (IsNextOffsetWord(writeOffset, oldOffSet))
                    {
                        // The run's first word does not advance wordIndex; it already points where
                        // the run starts.
                        if (oldOffSet.Equals(-1) == false)
                        {
                            wordIndex += 1;
                        }

                        oldOffSet = writeOffset;
                    }

                    arrAddress[index] = pairKey;
                    arrOffset[index] = wordIndex * 2;
                    // Each bit slot reads the 2-byte word holding it.
                    arrSize[index] = 2;
                    arrValue[index] = string.Empty;
                    
                    index += 1;

                    // After the last bit, move past its word so the next run starts on a new word.
                    // Trace: M35, M36, M50 form one run of length 16; M35 and M36 share one word,
                    // the skipped M48 advances to the next word, M50 shares it, and the run ends
                    // one word later.
                    if (i + 1 == pairValue)
                    {
                        wordIndex += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Lays out a run that was moved to random reading, address by address, in the entry style
        /// of PreProcess4WordType and PreProcess4BitType, but into the batch device list after the
        /// batch entries. Addresses in the run's gaps are skipped and not read. Contacts near the
        /// device limit are set aside and placed at the end in an entry anchored at the limit, as
        /// PutContactsExceedMax2NewFrame does for random contacts.
        /// </summary>
        private void PreProcess4RandomRead(KeyValuePair<string, int> pair, Dictionary<string, List<string>> dicBatchSection, ref int wordIndex, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int offSet      = 0;
            int oldOffSet   = -1;
            int tempOffset  = 0;

            int writeOffset     = wordIndex * 2;
            int writeWordOffset = 0;
            int sizeWord        = 0;

            string pairKey      = pair.Key;
            int pairValue       = pair.Value;
            string name         = GetAddressName(pairKey);
            int startAddressIndex   = GetAddressIndex(pairKey);
            bool isBitDevice        = IsBitDevice(pairKey);
            // 0 turns off the limit handling below.
            int targetMaxNum        = _mchModel.GetMaxAddress(name);

            List<string> exceedMaxContacts = new List<string>();            

            List<int> sections = new List<int>();

            // Section lengths only when the run has a gap.
            if (dicBatchSection.ContainsKey(pair.Key) && dicBatchSection[pair.Key].Count > 2)
            {
                sections = SetSectionIndex(pair.Key, dicBatchSection);
            }
            for (int i = 0; i < pairValue; ++i)
            {
                if (sections.Count > 2)
                {
                    if (i == sections[0])
                    {
                        i += sections[1];
                        // Random reads pass false, so wordIndex stays; only the loop position and
                        // the section list move.
                        ApplySectionIndex(isBitDevice, name, startAddressIndex, false, ref offSet, ref oldOffSet, ref sections, ref wordIndex);
                    }
                }

                pairKey = GetAddress(name, startAddressIndex + i);
                FindSerialAddressOffSetNSize(pairKey, ref offSet, ref sizeWord);

                // Bits are aligned to their word's first bit, as in the bit layout.
                offSet = (isBitDevice) ? offSet - ((offSet / 2) % 16)*2 : offSet;
                // Same entry span limits as the random layouts: CPUTypeNumber × 16 − 1 for bits,
                // CPUTypeNumber − 1 for words.
                int gapLimit = isBitDevice ? ((CPUTypeNumber * 16) - 1) : CPUTypeNumber - 1;
                // A contact is an overflow when it would start a new block whose fixed span would
                // pass the device maximum. Example for words with CPUTypeNumber 4 and max 1000:
                // offset greater than 1000 * 2 - 4 = 1996, where the overflow block starts.
                int exceedMaxConfirm = isBitDevice ? ((targetMaxNum - (CPUTypeNumber * 8)) * 2) : (targetMaxNum * 2 - CPUTypeNumber);
                // A new bit entry is addressed by its word's first bit.
                var tempAddress = (isBitDevice) ? GetAddress(name, (offSet / 2)) : pairKey;

                // A contact past the overflow point that would start a new entry, including the
                // first contact, is set aside; one that fits an entry already open stays.
                if (targetMaxNum != 0 && Math.Abs(offSet - oldOffSet) > gapLimit && offSet > exceedMaxConfirm)
                {
                    exceedMaxContacts.Add(pairKey);
                }
                else
                {
                    if (oldOffSet == -1 || Math.Abs(offSet - oldOffSet) > gapLimit)
                    {
                        // Byte position of the new entry: the incoming wordIndex, which holds the
                        // byte offset past the batch data, plus CPUTypeNumber bytes for each
                        // random entry already in the batch list, that is, the list count minus
                        // the batch-run entries.
                        writeOffset = wordIndex + ((((MitsubishiPlc)_plcDriver).MitsubishiBatchDeviceList.Count - dicBatchRead.Count) * CPUTypeNumber);
                        AddBatchDevice(tempAddress, offSet, CPUTypeNumber);

                        oldOffSet = offSet;

                        // Bits also remember the entry's first word for word steps.
                        if (isBitDevice)
                            tempOffset = offSet;
                    }
                    else if (isBitDevice)
                    {
                        // Same word keeps the slot; a later word moves 2 bytes per word from the
                        // last word seen.
                        if (Math.Abs(offSet - oldOffSet) > 31)
                        {
                            if (tempOffset != offSet)
                            {
                                int standardValue = offSet - tempOffset;
                                tempOffset = offSet;

                                writeOffset += standardValue / 16;
                                writeWordOffset = writeOffset;
                            }
                        }
                    }
                    else
                    {
                        // Words inside an open entry move 2 bytes per contact.
                        writeOffset += 2;
                    }

                    arrAddress[index] = pairKey;
                    // 사이즈 지정
                    arrOffset[index] = writeOffset;
                    arrSize[index] = sizeWord;
                    arrValue[index] = string.Empty;

                    index += 1;
                }
            }

            // Without overflow contacts no anchored entry is added.
            if (exceedMaxContacts.Count.Equals(0))
                return;

            if (isBitDevice)
            {
                // Byte position computed as for any new entry above.
                writeWordOffset = writeOffset = wordIndex + ((((MitsubishiPlc)_plcDriver).MitsubishiBatchDeviceList.Count - dicBatchRead.Count) * CPUTypeNumber);
                
                // Bit anchor: maxNum × 2 − 16 × CPUTypeNumber, e.g. max 8192 with 4 gives offset
                // 16320, address M8160.
                var bitOffset   = targetMaxNum*2 - (16 * CPUTypeNumber);
                tempOffset      = bitOffset;
                oldOffSet       = bitOffset;
                offSet          = bitOffset;
            }
            else
            {
                writeWordOffset = writeOffset = wordIndex + ((((MitsubishiPlc)_plcDriver).MitsubishiBatchDeviceList.Count - dicBatchRead.Count) * CPUTypeNumber);

                // Word anchor, e.g. max 1000 with 4 gives 1996, address D998.
                offSet = oldOffSet = targetMaxNum*2 - CPUTypeNumber;
            }

            string address = GetAddress(name, offSet / 2);

            AddBatchDevice(address, offSet, CPUTypeNumber);

            foreach (var contact in exceedMaxContacts)
            {
                FindSerialAddressOffSetNSize(contact, ref offSet, ref sizeWord);

                // A bit is aligned to its word. A word lies as far into the block as it is past
                // the block's start.
                if (isBitDevice)
                    offSet -= ((offSet / 2) % 16) * 2;
                else
                    writeOffset = writeWordOffset + offSet - oldOffSet;

                // Moves bits by whole words from the anchor, e.g. M8180 aligns to 16352, 32 units
                // past the anchor, slot base + 2.
                if (Math.Abs(offSet - oldOffSet) > 31 && tempOffset != offSet)
                {
                    writeOffset = writeWordOffset + Math.Abs(offSet - oldOffSet) / 16;
                    tempOffset = offSet;

                }

                arrAddress[index] = contact;
                // 사이즈 지정

                arrOffset[index] = writeOffset;
                arrSize[index] = sizeWord;
                arrValue[index] = string.Empty;

                index += 1;
            }
        }

        /// <summary>
        /// USB bit layout: one 2-byte device entry and one driver address per distinct word, and
        /// each bit's slot is the byte position of its word's entry. Entries from word groups come
        /// first in the same list, so the count-based position includes them. Trace with an empty
        /// list: M3 → entry and address "M0", slot 0; M5 → same word, slot 0; M20 → "M16", slot 2.
        /// </summary>
        private void PreProcess4BitTypeUSB(List<ContactModel> dataGrpList, ref List<string> lstAddress4USB, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int targetOffset  = 0;
            int oldOffset     = -1;
            int writeWordOffset = 0;

            foreach (var contact in dataGrpList.OrderBy(x => GetAddressIndex(x.Address)).ToList())
            {
                FindStandardPriorOffset(contact.Address, ref targetOffset);
                
                // Input is sorted, so a different word is always at least 32 units further.
                if (IsNextOffsetWord(targetOffset, oldOffset))
                {
                    writeWordOffset = ((MitsubishiPlc)_plcDriver).MitsubishiDeviceList.Count * 2;

                    string tempAddress = GetAddress(GetAddressName(contact.Address), targetOffset / 2);

                    AddDevice(tempAddress, targetOffset, 2);
                    // Appended alongside the entry, keeping the address list in entry order.
                    lstAddress4USB.Add(tempAddress);

                    oldOffset = targetOffset;
                }

                arrAddress[index] = contact.Address;
                arrOffset [index] = writeWordOffset;
                arrSize   [index] = 2;
                arrValue  [index] = string.Empty;

                index += 1;
            }
        }

        /// <summary>
        /// USB word layout: every contact gets its own 2-byte entry, its own driver address and the
        /// next byte position. Repeated addresses get repeated entries.
        /// </summary>
        private void PreProcess4WordTypeUSB(List<ContactModel> dataGrpList, ref List<string> lstAddress4USB, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int targetOffset = 0;

            foreach (var contact in dataGrpList.OrderBy(x => GetAddressIndex(x.Address)).ToList())
            {
                targetOffset = ((MitsubishiPlc)_plcDriver).MitsubishiDeviceList.Count * 2;

                AddDevice(contact.Address, targetOffset, 2);
                lstAddress4USB.Add(contact.Address);

                arrAddress[index] = contact.Address;
                arrOffset[index] = targetOffset;
                arrSize[index] = 2;
                arrValue[index] = string.Empty;

                index += 1;
            }
        }

        /// <summary>
        /// Cuts one header's sorted, unique block contacts into runs of consecutive indexes and
        /// records each as start address and contact count in dicBatchRead. Example: M10, M11, M12,
        /// M20 gives M10 → 3 and M20 → 1; M10, M11 gives M10 → 2; a lone M10 gives M10 → 1.
        /// </summary>
        private void ClassifyReadMethod4USB(List<ContactModel> dataGrpList)
        {
            string headerAddress    = GetAddressName(dataGrpList[0].Address);
            int adjustedStartIndex  = GetAddressIndex(dataGrpList[0].Address);
            int runStartIndex       = 0;

            for (int i = 0; i < dataGrpList.Count; ++i)
            {
                int adjustedEndIndex = GetAddressIndex(dataGrpList[i].Address);
                int adjustedPreIndex = (i > 0) ? GetAddressIndex(dataGrpList[i-1].Address) : adjustedEndIndex;

                // A run ends at a gap in indexes or at the last contact. Its length counts the
                // contacts since the previous break; the final run adds one to include the last
                // contact, unless a gap parts that contact, which is then a run of its own.
                if (Math.Abs(adjustedEndIndex - adjustedPreIndex) > 1 
                    || i + 1 == dataGrpList.Count) // 초과 분기점 설정
                {
                    int batchSize = Math.Abs(i-runStartIndex);
                    // Trace for M10, M11, M20, M21: at i = 2 the gap gives 2 − 0 = 2 for M10; at i
                    // = 3 the end gives 3 − 2 + 1 = 2 for M20.
                    batchSize = (batchSize > 0 && (i < dataGrpList.Count - 1 || Math.Abs(adjustedEndIndex - adjustedPreIndex) > 1)) ? batchSize : (batchSize + 1);

                    // The run's start is rebuilt in the device's notation.
                    string pairAddress = GetAddress(headerAddress, adjustedStartIndex);

                    dicBatchRead.Add(pairAddress, batchSize);

                    // The contact at the break opens the next run.
                    adjustedStartIndex = adjustedEndIndex;
                    runStartIndex = i;

                    if (Math.Abs(adjustedEndIndex - adjustedPreIndex) > 1 && i + 1 == dataGrpList.Count)
                    {
                        dicBatchRead.Add(GetAddress(headerAddress, adjustedEndIndex), 1);
                    }
                }
            }
        }

        /// <summary>
        /// Lays out one USB batch run: one batch device entry sized in bytes (word count × 2 for
        /// bits, length × 2 for words), and one slot per contact. Bit slots share the byte position
        /// of their word, and wordIndex advances once per new word; word slots take one word each.
        /// Runs here have no gaps, so every address in the span is a contact. Example: M35 with 3
        /// bits spans one word, and all three slots get wordIndex × 2.
        /// </summary>
        private void PreProcess4BatchReadUSB(KeyValuePair<string, int> pair, ref int wordIndex, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int writeOffset         = 0;
            int sizeWord            = 0;
            int oldOffSet           = -1;
            int writeWordOffset     = 0;
            string pairKey          = pair.Key;
            int pairValue           = pair.Value;
            string pairAddressName  = GetAddressName(pair.Key);
            int pairAddressIndex    = GetAddressIndex(pairKey);
            bool isBitDevice        = IsBitDevice(pair.Key);
            // Same word-span formula as ConvertBatchFrame2USBFrame.
            int wordCount           = (int)(Math.Ceiling((double)(GetAddressIndex(pair.Key) + pair.Value) / 16) - Math.Truncate((double)GetAddressIndex(pair.Key) / 16));
            
            // The entry uses the unconverted key; only the dictionary is converted to a
            // word-aligned key afterwards.
            AddBatchDevice(pairKey, pairAddressIndex*2, isBitDevice ? wordCount * 2 : pairValue * 2);
            
            for (int i = 0; i < pairValue; i++)
            {
                if (isBitDevice)
                {
                    pairKey = GetAddress(pairAddressName, pairAddressIndex + i);

                    FindStandardPriorOffset(pairKey, ref writeOffset);

                    // The first bit of each new word claims the next word.
                    if (IsNextOffsetWord(writeOffset, oldOffSet))
                    {
                        writeWordOffset = wordIndex * 2;
                        
                        oldOffSet = writeOffset;
                        wordIndex += 1;
                    }

                    arrAddress[index] = pairKey;
                    arrOffset[index]  = writeWordOffset;
                    arrSize[index] = 2;
                    arrValue[index] = string.Empty;
                    
                    index += 1;
                }
                else
                {
                    pairKey = GetAddress(pairAddressName, pairAddressIndex + i);
                    
                    FindSerialAddressOffSetNSize(pairKey, ref writeOffset, ref sizeWord);
                    
                    arrAddress[index] = pairKey;
                    arrOffset[index]  = wordIndex * 2;
                    arrSize[index]    = sizeWord;
                    arrValue[index]   = string.Empty;
                    
                    index += 1;
                    wordIndex += 1;
                }
            }
        }

        /// <summary>
        /// Lays out one random leftover for USB: for bits, one 2-byte batch entry and one driver
        /// address per distinct word, shared by the bits in it; for words, one entry and address
        /// per address in the run. wordIndex continues from the batch slots, so these words follow
        /// the batch data.
        /// </summary>
        private void PreProcess4RandomReadUSB(KeyValuePair<string, int> pair, ref int wordIndex, ref List<string> lstRandomRead, ref string[] arrAddress, ref int[] arrOffset, ref int[] arrSize, ref string[] arrValue, ref int index)
        {
            int offSet = 0;
            int oldMixedOffSet = -1;
            int writeMixedOffset = 0;
            
            string pairKey = pair.Key;
            int pairValue = pair.Value;
            string name = GetAddressName(pairKey);
            int startAddressIndex = GetAddressIndex(pairKey);
            bool isBitDevice = IsBitDevice(pairKey);

            for (int i = 0; i < pairValue; ++i)
            {
                if (isBitDevice)
                {
                    pairKey = GetAddress(name, startAddressIndex + i);
                    FindStandardPriorOffset(pairKey, ref offSet);

                    if (IsNextOffsetWord(offSet, oldMixedOffSet))
                    {
                        writeMixedOffset = wordIndex * 2;
                        // Entry and driver address use the word's first bit.
                        string tempAddress = GetAddress(name, (offSet / 2));

                        AddBatchDevice(tempAddress, offSet, 2);

                        lstRandomRead.Add(tempAddress);

                        wordIndex += 1;

                        oldMixedOffSet = offSet;
                    }

                    arrAddress[index] = pairKey;
                    arrOffset[index] = writeMixedOffset;
                    arrSize[index] = 2;
                    arrValue[index] = string.Empty;

                    index += 1;
                }
                else
                {
                    pairKey = GetAddress(name, startAddressIndex + i);                    
                    FindStandardPriorOffset(pairKey, ref offSet);

                    // Next word in the read data for this word contact.
                    writeMixedOffset = wordIndex * 2;
                    AddBatchDevice(pairKey, writeMixedOffset, 2);
                    
                    lstRandomRead.Add(pairKey);

                    arrAddress[index] = pairKey;
                    arrOffset[index] = writeMixedOffset;
                    arrSize[index] = 2;
                    arrValue[index] = string.Empty;

                    index += 1;
                    wordIndex += 1;
                }
            }
        }

        /// <summary>
        /// Gives twice the index as the offset (D100 → 200, M35 → 70) and 2 as the size; the size
        /// always works out to 2. On a parse failure the address goes to abnormalAddress, the error
        /// is logged, and offSet and nSize keep the values they had before the call.
        /// </summary>
        private void FindSerialAddressOffSetNSize(string address, ref int offSet, ref int nSize)
        {
            try
            {
                string adjustedName;

                if (address.Contains('.'))
                    adjustedName = address.Split('.')[0];
                else
                    adjustedName = address;

                int targetIndex = GetAddressIndex(adjustedName);

                offSet = targetIndex * 2;
                nSize = targetIndex - targetIndex + 1; // Bit단위 우선

                if (nSize == 0)
                    nSize = 2;
                else
                    nSize = nSize * 2;
            }
            catch (Exception e)
            {
                abnormalAddress.Add(address);

                string MemberName = ToString();
                string methodName = MethodInfo.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(MemberName, methodName, _mchName, e, true);
            }
        }

        /// <summary>
        /// Offset of the first bit of the word holding this address: (index − index % 16) × 2, e.g.
        /// M35 → M32 → 64. Unlike FindSerialAddressOffSetNSize, parse errors are not caught here.
        /// </summary>
        private void FindStandardPriorOffset(string address, ref int offSet)
        {
            int devIndex        = GetAddressIndex(address);
            int devIndexStdVal  = devIndex % 16;
            int standardValue   = devIndex - devIndexStdVal;
            offSet              = standardValue * 2;
        }
        
        /// <summary>
        /// Builds the command frame of every packet. Random packets with an empty BufRead are
        /// skipped. In the batch collection the first dicBatchRead.Count packets get batch frames
        /// and the rest random frames, matching the order in which batch runs and then random
        /// leftovers were added.
        /// </summary>
        private void InitCOmmObjects(IPackets packets, IPackets blockPackets)
        {
            foreach (IPacket packet in packets)
            {
                if (packet.BufRead.Length != 0)
                {
                    ((MitsubishiDeviceInfoPacket)packet).CommandPacketFrame = SetCommDriverPacket(packet, false);
                }
            }

            int batchCount = dicBatchRead.Count;

            foreach (IPacket packet in blockPackets)
            {
                if (batchCount == 0)
                {
                    ((MitsubishiDeviceInfoPacket)packet).CommandPacketFrame = SetCommDriverPacket(packet, false);
                }
                else
                {
                    ((MitsubishiDeviceInfoPacket)packet).CommandPacketFrame = SetCommDriverPacket(packet, true);
                    // Counts down the batch-run packets still to be framed.
                    batchCount--;
                }
            }
        }

        /// <summary>
        /// Batch packets get a single-block frame sized in words (DataSize / 2); random packets get
        /// CreateRCpuFrame when CPUTypeNumber is 8 and CreateQCpuFrame otherwise. The packet also
        /// records the CPU type.
        /// </summary>
        private byte[] SetCommDriverPacket(IPacket packet, bool isBatch)
        {
            MitsubishiDeviceInfoPacket temppacket = ((MitsubishiDeviceInfoPacket)packet);

            temppacket.CPUTypeNumber = CPUTypeNumber;

            if (isBatch)
            {
                return CreateCpuBatchFrame(temppacket.DeviceBlocks, temppacket.DataSize / 2);
            }
            else
            {
                if (CPUTypeNumber.Equals(8))
                {
                    return CreateRCpuFrame(temppacket.DeviceBlocks);
                }
                else
                {
                    return CreateQCpuFrame(temppacket.DeviceBlocks);
                }
            }
        }

        /// <summary>
        /// Per device entry: the index as three little-endian bytes, the device code from
        /// GetDeviceType, then bytes 0x04 and 0x00. Two count bytes go in front. Indexes past 24
        /// bits and counts over 255 are cut to their low bytes. Example: D100 adds 0x64 0x00 0x00,
        /// D's code, 0x04 0x00.
        /// </summary>
        private byte[] CreateRCpuFrame(List<MitsubishiDeviceInfo> infos)
        {
            List<byte> commandFrame = new List<byte>();

            int bitDeviceCount = 0;
            int wordDeviceCount = 0;

            foreach (MitsubishiDeviceInfo info in infos)
            {
                string address = info.Address;
                Int64 devNum = GetAddressIndex64(address);
                
                commandFrame.Add((byte)devNum);
                commandFrame.Add((byte)(devNum >> 8));
                commandFrame.Add((byte)(devNum >> 16));
                commandFrame.Add((byte)GetDeviceType(address));
                commandFrame.Add((byte)0x04);
                commandFrame.Add((byte)0x00);

                if (IsBitDevice(address))
                {
                    bitDeviceCount += 1;
                }
                else
                {
                    wordDeviceCount += 1;
                }
            }

            // Inserted bit count first, so the word count inserted after it ends up as the first
            // byte.
            commandFrame.Insert(0, (byte)bitDeviceCount);
            commandFrame.Insert(0, (byte)wordDeviceCount);
            // The body goes to the driver's SetCommandPacket with command code 0x0406.
            return ((MitsubishiPlc)_plcDriver).SetCommandPacket(commandFrame.ToArray(), 0x0406);
        }

        /// <summary>
        /// Body: a 0x00 byte, the entry count as one byte, then per entry three little-endian index
        /// bytes and the device code, 4 bytes each. Bit and word entries are not counted apart
        /// here.
        /// </summary>
        private byte[] CreateQCpuFrame(List<MitsubishiDeviceInfo> infos)
        {
            List<byte> commandFrame = new List<byte>();

            commandFrame.Add((byte)0x00);
            commandFrame.Add((byte)infos.Count);

            foreach (MitsubishiDeviceInfo info in infos)
            {
                string address = info.Address;
                Int64 devNum = GetAddressIndex64(address);
                
                commandFrame.Add((byte)devNum);
                commandFrame.Add((byte)(devNum >> 8));
                commandFrame.Add((byte)(devNum >> 16));
                commandFrame.Add((byte)GetDeviceType(address));
            }
            
            return ((MitsubishiPlc)_plcDriver).SetCommandPacket(commandFrame.ToArray(), 0x0403);
        }

        /// <summary>
        /// Batch body for one block: only the first device entry's address is used, as three
        /// little-endian index bytes and its device code, then the word count as two little-endian
        /// bytes. Example: D100 for 5 words gives 0x64 0x00 0x00, D's code, 0x05 0x00.
        /// </summary>
        private byte[] CreateCpuBatchFrame(List<MitsubishiDeviceInfo> infos, int size)
        {
            List<byte> commandFrame = new List<byte>();
            
            string address  = infos[0].Address;
            Int64 devNum    = GetAddressIndex64(address);

            commandFrame.Add((byte)devNum);
            commandFrame.Add((byte)(devNum >> 8));
            commandFrame.Add((byte)(devNum >> 16));
            commandFrame.Add((byte)GetDeviceType(address));

            commandFrame.Add((byte)size);
            commandFrame.Add((byte)(size >> 8));

            return ((MitsubishiPlc)_plcDriver).SetCommandPacket(commandFrame.ToArray(), 0x0401);
        }

        #endregion

        #region PLC Command
        #region Read Command

        /// <summary>
        /// Reads all packets once and, on any failure, reconnects, waits 50 ms and calls itself
        /// with retryCount + 1 until _MaxRetryforRead is reached, where it returns false and sets
        /// oldConnectionStatus to 0. The deepest call decides the outcome, since its result
        /// overwrites both flags on the way back. A recovery is logged once, by the call that
        /// succeeded after at least one retry.
        /// </summary>
        public override bool ReadPLC_Data(int retryCount = 0)
        {
            string MemberName = ToString();
            string methodName = MethodInfo.GetCurrentMethod().Name;
            bool result = false;
            bool batchResult = false;
            recovered = false;

            try
            {
                if (retryCount >= _MaxRetryforRead)
                {
                    oldConnectionStatus = 0;
                    return false;
                }

                // Both start true, so a collection skipped for having nothing to read does not
                // count as a failure.
                result = batchResult = true;
                
                if (_plcDriver.ConnectionType.Equals(CONNECT_TYPE.ENTHENET))
                {
                    // A collection is read only when its first packet's BufRead is non-empty.
                    if (_packets[0].BufRead.Length != 0)
                        result = result & ReadPLC_Ethernet(ref _packets);
                    if (_batchPackets[0].BufRead.Length != 0)
                        batchResult = batchResult & ReadPLC_Ethernet(ref _batchPackets);
                }
                else
                {
                    // USB: random contacts by address list, batch runs one by one, then block
                    // leftovers by address list into the batch collection.
                    if (arrAddress4USB.Length != 0)
                        result = result & ReadPLC_USB_Random(ref _packets, arrAddress4USB);
                    if (dicBatchRead.Count != 0)
                        batchResult = batchResult & ReadPLC_USB_Batch(ref _batchPackets, dicBatchRead);
                    if (arrAddress4RandomRead.Length != 0)
                        batchResult = batchResult & ReadPLC_USB_Random(ref _batchPackets, arrAddress4RandomRead);
                }

                // retry 부분
                if (result == false || batchResult == false)
                {
                    // retry
                    string message = string.Format("Read Failed. : Retry({0})", retryCount);
                    ExceptionManager.Instance.Add(MemberName, methodName, _mchName, message, oldConnectionStatus == 2);

                    _plcDriver.DisConnect();
                    _plcDriver.Connect("");

                    // Waits 50 ms after reconnecting before the next attempt.
                    Thread.Sleep(50);

                    // The retry's combined result replaces both flags.
                    result = batchResult = ReadPLC_Data(retryCount + 1);
                }

                if (result == true && batchResult == true && retryCount > 0 && recovered == false)
                {// 복구되면, 이력을 기록한다.
                    // Set before returning, so the outer calls of the recursion do not log the
                    // same recovery.
                    recovered = true;
                    string message = string.Format("Read Succeed. : Retry({0})", retryCount);
                    ExceptionManager.Instance.Add(MemberName, methodName, _mchName, message, false);
                }
            }
            catch (Exception e)
            {                
                ExceptionManager.Instance.Add(MemberName, methodName, _mchName, e, true);
            }

            return result & batchResult;
        } // ReadPLC_Data

        /// <summary>
        /// Sends each packet's prebuilt frame in order. A packet counts as read when the driver
        /// returns 0 and the returned length equals the packet's DataSize. result is cumulative, so
        /// after the first failure later packets are still sent but their data is not stored, and
        /// they keep their previous BufRead.
        /// </summary>
        private bool ReadPLC_Ethernet(ref IPackets packets)
        {
            bool result = true;
            byte[] bufRead = new byte[1];

            for (int i = 0; i < packets.Count; ++i)
            {
                IPacket packet = packets[i];
                result &= (((MitsubishiPlc)_plcDriver).TestReadData(ref bufRead, ((MitsubishiDeviceInfoPacket)packets[i]).CommandPacketFrame)).Equals(0);

                result &= CheckReadOK(bufRead.Length, packet.DataSize);

                if (result)
                {
                    packet.BufRead = bufRead;
                }

                // Pause after every packet, including the last.
                swRead.WaitMicroseconds(waitTimeForNextRead);
            }

            return result;
        } // ReadPLC_Ethernet

        /// <summary>
        /// Reads all listed addresses in one driver call and stores the data in the collection's
        /// last packet when the call returns 0 and the length matches that packet's DataSize.
        /// </summary>
        private bool ReadPLC_USB_Random(ref IPackets packets, string[] arrAddresss)
        {
            int result = 1;
            byte[] bufRead = new byte[1];

            IPacket packet = packets[packets.Count - 1];
            result &= ((((MitsubishiPlc)_plcDriver).ReadData(ref bufRead, arrAddresss)).Equals(0)) ? 1 : 0;
            result &= CheckReadOK(bufRead.Length, packet.DataSize) ? 1 : 0;

            if (true == Convert.ToBoolean(result))
            {
                packet.BufRead = bufRead;
            }

            return Convert.ToBoolean(result);
        } // ReadPLC_USB
        
        /// <summary>
        /// One driver call per batch run, in dictionary order, each into the packet at the same
        /// position. As in ReadPLC_Ethernet, after a failure later calls still run but their data
        /// is not stored.
        /// </summary>
        private bool ReadPLC_USB_Batch(ref IPackets packets, Dictionary<String, Int32> dicBatch)
        {
            bool result = true;
            byte[] bufRead = new byte[1];

            int idx = 0;

            foreach (var pair in dicBatch)
            {// 일반/Block통신이 혼합된 패킷 읽기
                IPacket packet = packets[idx];

                result &= (((MitsubishiPlc)_plcDriver).ReadBatchData(ref bufRead, pair)).Equals(0);
                result &= CheckReadOK(bufRead.Length, packet.DataSize);

                if (result)
                {
                    packet.BufRead = bufRead;
                }

                idx++;
            }

            return result;
        }

        #endregion

        #region Post Command

        /// <summary>
        /// Decodes one read cycle: a single timestamp string, then random slots and batch slots
        /// from the collections' TotalBufRead. An exception, such as an offset past the end of a
        /// short buffer, is logged and ends that cycle's decoding.
        /// </summary>
        public override void PostProcessingAlgorithm(List<ContactModel> lstModels, DateTime now, List<ContactModel> lstBatchModels = null)
        {
            try
            {
                string date_Str = CreateDataStr(now);

                PostRandomContactList(lstModels, Packets.TotalBufRead, date_Str);
                PostBatchContactList(lstBatchModels, BatchPackets.TotalBufRead, date_Str);
            }
            catch (Exception e)
            {
                string MemberName = ToString();
                string methodName = MethodInfo.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(MemberName, methodName, _mchName, e, true);
            }
        } // PostProcessingAlgorithm

        /// <summary>
        /// Decodes each random slot from the 16-bit word at its byte offset; AddLog records it only
        /// if it changed. A null buffer means nothing to decode, and null slots are skipped.
        /// </summary>
        private void PostRandomContactList(List<ContactModel> lstModels, byte[] bufRead, string dateStr)
        {
            if (bufRead == null)
                return;

            string value    = string.Empty;
            ushort u16Value = 0;
            int offset      = 0;

            for (int i = 0; i < deviceCount; i++)
            {
                if (arrAddress[i] == null)
                    continue;

                offset      = arrOffset[i];
                // The word holding the slot's value; for bits, the word holding the bit.
                u16Value    = BitConverter.ToUInt16(bufRead, offset);

                value = GetValueFromBufRead(arrAddress[i], u16Value);                
                AddLog(lstModels, i, value, dateStr);
            }
        }

        /// <summary>
        /// Same decoding for batch slots. With 150 slots or more it runs in parallel; each
        /// iteration writes only its own arrBatchValue slot, and the order in which changed values
        /// reach the collector is then not fixed.
        /// </summary>
        private void PostBatchContactList(List<ContactModel> lstBatchModels, byte[] bufRead, string dateStr)
        {
            if (lstBatchModels == null || lstBatchModels.Count == 0)
                return;
            
            string value    = string.Empty;
            ushort u16Value = 0;
            int offset      = 0;

            bool beMultiThreaded = (deviceBatchCount >= 150);

            if (bufRead == null)
                return;

            if (beMultiThreaded)
            {
                Parallel.For(0, deviceBatchCount, index =>
                {
                    if (arrBatchAddress[index] == null)
                        return;

                    int localOffset = arrBatchOffset[index];
                    ushort localU16Value = BitConverter.ToUInt16(bufRead, localOffset);
                    string localValue = GetValueFromBufRead(arrBatchAddress[index], localU16Value);

                    AddBatchLog(lstBatchModels, index, localValue, dateStr);
                });
            }
            else
            {
                for (int i = 0; i < deviceBatchCount; i++)
                {
                    if (arrBatchAddress[i] == null)
                        continue;

                    offset = arrBatchOffset[i];
                    u16Value = BitConverter.ToUInt16(bufRead, offset);
                    value = GetValueFromBufRead(arrBatchAddress[i], u16Value);

                    AddBatchLog(lstBatchModels, i, value, dateStr);
                }
            }
        }

        /// <summary>
        /// Millisecond timestamp for one cycle. When it equals the previous cycle's text, the
        /// duplicate is logged and 1 ms is added, so two consecutive cycles never share a timestamp
        /// string. Example: previous 12:00:00.123 and now 12:00:00.123 give 12:00:00.124, which
        /// becomes the new previous.
        /// </summary>
        private string CreateDataStr(DateTime now)
        {
            string curTimeStamp = now.ToString(@"yyyy-MM-dd HH:mm:ss.fff");
            string olcTimeStamp = _oldTimeStamp.ToString(@"yyyy-MM-dd HH:mm:ss.fff");

            if (curTimeStamp == olcTimeStamp)
            {
                string MemberName = ToString();
                string methodName = MethodInfo.GetCurrentMethod().Name;

                ExceptionManager.Instance.Add(MemberName, methodName, _mchName, "DateTime duplicted : " + curTimeStamp, true);

                now = now.AddMilliseconds(1);
                curTimeStamp = now.ToString(@"yyyy-MM-dd HH:mm:ss.fff");
            }

            _oldTimeStamp = now;

            return curTimeStamp;
        }

        /// <summary>
        /// Records a slot's value only when it differs from the cached one. The cache is updated
        /// before the model lookup, so a slot whose address has no model keeps its new value but
        /// logs nothing. Otherwise a log entry tagged with the address goes to the collector and
        /// the model's CurValue is set.
        /// </summary>
        private void AddLog(List<ContactModel> lstModels, int index, string value, string dateStr)
        {            
            if (arrValue[index].Equals(value) == false)
            {
                arrValue[index] = value;

                // The first model with this exact address text.
                ContactModel model = lstModels.Find(x => x.Address.Equals(arrAddress[index]));
                if (model == null) { return; }

                string tag = "[CH.DV]" + model.Address + "[1]";
                LogSaveModel data = new LogSaveModel(dateStr, tag, value, "-1", "-1");
                Collector.AddLogSaveModel(data);

                model.CurValue = value;
            }
        }

        /// <summary>
        /// Batch version of AddLog: no model lookup, the tag comes from the slot address, and
        /// entries go to the batch log.
        /// </summary>
        private void AddBatchLog(List<ContactModel> lstBatchModels, int index, string value, string dateStr)
        {
            if (arrBatchValue[index].Equals(value) == false)
            {
                arrBatchValue[index] = value;

                string tag = "[CH.DV]" + arrBatchAddress[index] + "[1]";
                LogSaveModel data = new LogSaveModel(dateStr, tag, value, "-1", "-1");
                Collector.AddLogBatchSaveModel(data);
            }
        }

        /// <summary>
        /// Bit contacts give the bit at their GetBitNumber position; dotted word addresses give the
        /// bit named after the dot; any other address gives the word as an unsigned decimal.
        /// </summary>
        private string GetValueFromBufRead(string address, ushort u16Value)
        {
            string realValue;

            if (IsBitDevice(address))
            {
                realValue = CalcAddressName(address, u16Value);
            }
            else if (address.Contains("."))
            {
                realValue = CalcDotAddressName(address, u16Value);
            }
            else
            {
                realValue = u16Value.ToString();
            }

            return realValue;
        }

        /// <summary>
        /// Example: M35 selects bit 3 of its word.
        /// </summary>
        public string CalcAddressName(string address, ushort u16Value)
        {
            int bitIdx = GetBitNumber(address);

            return CalcBitMask(u16Value, bitIdx);
        }

        /// <summary>
        /// D000.1, W100A.1 과 같이 Bit Mask Address Data 읽기
        /// </summary>
        public string CalcDotAddressName(string address, ushort u16Value)
        {
            // A zero word gives "0" directly for any bit.
            if (u16Value == 0)
                return "0";

            // The bit after the dot is hexadecimal, e.g. D100.A selects bit 10.
            int bitIdx = Convert.ToInt32(address.Split('.')[1], 16);

            return CalcBitMask(u16Value, bitIdx);
        }

        #endregion
        #endregion

        #region Work Functions

        /// <summary>
        /// Checks the link by laying out the contacts from MakeAliveCheckModel and reading once,
        /// through the first random packet on Ethernet or an address list on USB. This replaces the
        /// whole current layout. A failed layout gives false with no message.
        /// </summary>
        public bool CheckDataAccess()
        {            
            string MemberName = ToString();
            string methodName = MethodInfo.GetCurrentMethod().Name;
            byte[] bufRead    = new byte[11];

            List<ContactModel> aliveCheckContacts = MakeAliveCheckModel(_mchModel.IPAddress, _mchModel.PortNo, _mchModel.ConnectType, _mchModel.Maker)
                .GetContactList(CONTACT_STATE.MONITORING)
                .Values
                .ToList();

            bool result = false;

            if (PreProcessingAlgorithm(aliveCheckContacts))
            {
                if (_plcDriver.ConnectionType.Equals(CONNECT_TYPE.ENTHENET))
                {
                    result = (((MitsubishiPlc)_plcDriver).TestReadData(ref bufRead, ((MitsubishiDeviceInfoPacket)_packets[0]).CommandPacketFrame)).Equals(0);
                    // The read data is stored in the first random packet.
                    _packets[0].BufRead = bufRead;
                }
                else
                {
                    // USB reads the slot addresses in arrAddress.
                    result = (((MitsubishiPlc)_plcDriver).ReadData(ref bufRead, arrAddress)).Equals(0);
                    _packets[0].BufRead = bufRead;
                }                

                if (!result)
                {
                    string message = "Data accese failed." ;
                    ExceptionManager.Instance.Add(MemberName, methodName, _mchName, message, oldConnectionStatus == 2);
                }
                else
                {
                    string message = "Data access success.";
                    ExceptionManager.Instance.Add(MemberName, methodName, _mchName, message, oldConnectionStatus == 1);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the 48 words SD260 to SD307 as random word contacts and turns them into per-header
        /// limits stored with SetDeviceLimitation. Most R-type limits combine two words as low +
        /// high × 256; the other CPU types use other fixed positions, some as single words. Like
        /// CheckDataAccess, this replaces the current layout.
        /// </summary>
        public void SetAddressMaxValue()
        {
            string MemberName   = ToString();
            string methodName   = MethodInfo.GetCurrentMethod().Name;
            byte[] bufRead      = new byte[11];
            
            // SD260~SD307 MaxValue 요청
            MachineModel newMachine = new MachineModel();
            // 48 word contacts, SD260 through SD307.
            for (int i = 260; i < 308; i++) { newMachine.AddContactModel(new ContactModel("Tag", "Flag\\System", "SD" + i.ToString(), "WORD", "", "")); }
            newMachine.ChangeContactState(CONTACT_STATE.MONITORING, newMachine.DicContact.Values.ToArray());
            List<ContactModel> limitContacts = newMachine.GetContactList(CONTACT_STATE.MONITORING).Values.ToList();

            bool result = false;

            if (PreProcessingAlgorithm(limitContacts))
            {
                if(_plcDriver.ConnectionType.Equals(CONNECT_TYPE.ENTHENET))
                {
                    result = (((MitsubishiPlc)_plcDriver).TestReadData(ref bufRead, ((MitsubishiDeviceInfoPacket)_packets[0]).CommandPacketFrame)).Equals(0);
                    _packets[0].BufRead = bufRead;
                }
                else
                {
                    result = (((MitsubishiPlc)_plcDriver).ReadData(ref bufRead, arrAddress)).Equals(0);
                    _packets[0].BufRead = bufRead;
                }

                if (!result)
                {
                    string message = "Device Max Value Read failed." ;
                    ExceptionManager.Instance.Add(MemberName, methodName, _mchName, message, oldConnectionStatus == 2);
                }
                else
                {
                    string message = "Device Max Value Read success.";
                    ExceptionManager.Instance.Add(MemberName, methodName, _mchName, message, oldConnectionStatus == 1);

                    Dictionary<string, int> dicLimit = new Dictionary<string, int>();

                    List<int> dataList = new List<int>();
                    // Splits the returned data into consecutive 16-bit words; data shorter than 96
                    // bytes makes the indexing below throw, which ConnectPLC's catch logs.
                    for (int i = 0; i < bufRead.Count() / 2; i++)
                    {
                        dataList.Add((int)(BitConverter.ToUInt16(bufRead, (i * 2))));
                    }

                    // Same test on the CPU type string as SetCpuTypeNumber.
                    if (_mchModel.CPUType.Contains("_R"))
                    {
                        dicLimit.Add("X", dataList[0] + dataList[1] * 256);
                        dicLimit.Add("Y", dataList[2] + dataList[3] * 256);
                        dicLimit.Add("M", dataList[4] + dataList[5] * 256);
                        dicLimit.Add("B", dataList[6] + dataList[7] * 256);
                        dicLimit.Add("SB", dataList[8] + dataList[9] * 256);
                        dicLimit.Add("F", dataList[10] + dataList[11] * 256);
                        dicLimit.Add("V", dataList[12] + dataList[13] * 256);
                        dicLimit.Add("L", dataList[14] + dataList[15] * 256);
                        dicLimit.Add("D", dataList[20] + dataList[21] * 256);
                        dicLimit.Add("W", dataList[22] + dataList[23] * 256);
                        dicLimit.Add("SW", dataList[24] + dataList[25] * 256);
                        dicLimit.Add("T", dataList[28] + dataList[29] * 256);
                        dicLimit.Add("ST", dataList[30] + dataList[31] * 256);
                        dicLimit.Add("C", dataList[32] + dataList[33] * 256);
                        dicLimit.Add("LT", dataList[34] + dataList[35] * 256);
                        dicLimit.Add("LST", dataList[36] + dataList[37] * 256);
                        dicLimit.Add("LC", dataList[38] + dataList[39] * 256);
                        dicLimit.Add("Z", dataList[40]);
                        dicLimit.Add("LZ", dataList[42]);
                        dicLimit.Add("ZR", dataList[46] + dataList[47] * 256);
                    }
                    else
                    {
                        dicLimit.Add("D", dataList[22] + dataList[23] * 256);
                        dicLimit.Add("W", dataList[24] + dataList[25] * 256);
                        dicLimit.Add("M", dataList[26] + dataList[27] * 256);
                        dicLimit.Add("B", dataList[28] + dataList[29] * 256);
                        dicLimit.Add("X", dataList[30]);
                        dicLimit.Add("Y", dataList[31]);
                        dicLimit.Add("L", dataList[33]);
                        dicLimit.Add("F", dataList[35]);
                        dicLimit.Add("SB", dataList[36]);
                        dicLimit.Add("V", dataList[37]);
                        dicLimit.Add("S", dataList[38]);
                        dicLimit.Add("T", dataList[39]);
                        dicLimit.Add("ST", dataList[40]);
                        dicLimit.Add("C", dataList[41]);
                        dicLimit.Add("SW", dataList[44]);
                        dicLimit.Add("Z", dataList[45]);
                        dicLimit.Add("ZR", dataList[46] + dataList[47] * 256);
                    }
                    
                    _mchModel.SetDeviceLimitation(dicLimit);
                }
            }
        }

        /// <summary>
        /// Checks each header's highest used index against its limit, random contacts first, then
        /// block contacts whose headers were not already reported. Each header over its limit adds
        /// one warning to abnormalAddress, which is cleared first.
        /// </summary>
        public override void CheckAddressMaxValue(List<ContactModel> contactList, List<ContactModel> batchContactList)
        {
            abnormalAddress.Clear();
            List<string> exceedMaxContactList = new List<string>();

            CheckAddressMaxOfRandomContacts(contactList, ref exceedMaxContactList);
            CheckAddressMaxOfBatchContacts(batchContactList, ref exceedMaxContactList);
        }

        private void CheckAddressMaxOfRandomContacts(List<ContactModel> contactList, ref List<string> exceedMaxContactList)
        {
            if (contactList != null && contactList.Count != 0)
            {
                List<IGrouping<string, ContactModel>> groupList = contactList.GroupBy(x => GetAddressName(x.Address)).ToList();

                foreach (var dataGrp in groupList)
                {
                    // An SD group returns from the method, so groups after it in this list are not
                    // checked.
                    if (dataGrp.Key.Equals("SD")) { return; }

                    var tempValuesList = dataGrp.OrderBy(x => GetAddressIndex(x.Address)).ToList();
                    int contactValue = tempValuesList.Max(x => GetAddressIndex(x.Address));

                    // The limit is a count: valid indexes are 0 to limit − 1, shown in the
                    // device's notation, e.g. limit 8192 on W gives "1FFF".
                    int targetValue = _mchModel.GetMaxAddress(dataGrp.Key);
                    string targetValueString = GetAddressIndexStr(dataGrp.Key, targetValue-1);

                    // The check is skipped only when the limit is 0.
                    if (!targetValue.Equals(0) && contactValue >= targetValue)
                    {
                        SetWaringMessege(dataGrp.Key, targetValueString);
                        exceedMaxContactList.Add(dataGrp.Key);
                    }
                }
            }
        }

        private void CheckAddressMaxOfBatchContacts(List<ContactModel> batchContactList, ref List<string> exceedMaxContactList)
        {
            if (batchContactList != null && batchContactList.Count != 0)
            {
                List<IGrouping<string, ContactModel>> groupList = batchContactList.GroupBy(x => GetAddressName(x.Address)).ToList();

                foreach (var dataGrp in groupList)
                {
                    if(exceedMaxContactList.Contains(dataGrp.Key) == false)
                    {
                        var tempValuesList = dataGrp.OrderBy(x => GetAddressIndex(x.Address)).ToList();
                        int contactValue = tempValuesList.Max(x => GetAddressIndex(x.Address));

                        int targetValue = _mchModel.GetMaxAddress(dataGrp.Key);
                        string targetValueString = GetAddressIndexStr(dataGrp.Key, targetValue - 1);

                        // Same rule as for random contacts; a limit of 0 skips the check.
                        if (!targetValue.Equals(0) && contactValue >= targetValue)
                        {
                            SetWaringMessege(dataGrp.Key, targetValueString);
                            exceedMaxContactList.Add(dataGrp.Key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thresholds for CheckBatchReadCollection: standardSize divides a group's total word count
        /// to give the reads it would need, and standardSum caps a group's total. USB uses
        /// Int16.MaxValue as the cap, so there only the count test closes a group in practice.
        /// </summary>
        private void SetStandard(ref int standardSize, ref int standardSum)
        {
            if (_plcDriver.ConnectionType.Equals(CONNECT_TYPE.ENTHENET))
            {
                if (CPUTypeNumber.Equals(8))
                {
                    standardSize = 480;
                    standardSum = 480;
                }
                else
                {
                    standardSize = 130;
                    standardSum = 384;
                }
            }
            else
            {
                if (CPUTypeNumber.Equals(8))
                {
                    standardSize = 30;
                    standardSum = Int16.MaxValue;
                }
                else
                {
                    standardSize = 60;
                    standardSum = Int16.MaxValue;
                }
            }
        }

        /// <summary>
        /// Successive OrderBy calls are each stable, so the last key is the main one: words before
        /// bits, then header name, then index. Example: M5, D10, D2 becomes D2, D10, M5.
        /// </summary>
        private void SortWordBit()
        {
            Dictionary<string, int> finalDicRandomList = new Dictionary<string, int>();
            finalDicRandomList = dicRandomRead
                .OrderBy(x => GetAddressIndex(x.Key))
                .OrderBy(x => GetAddressName(x.Key))
                .OrderBy(x => IsBitDevice(x.Key))
                .ToDictionary(x => x.Key, x => x.Value);

            dicRandomRead.Clear();
            dicRandomRead = finalDicRandomList;            
        }

        /// <summary>
        /// Each warning names the header and its last valid index.
        /// </summary>
        private void SetWaringMessege(string limitHeader, string limitValue)
        {
            string message = limitHeader + " 접점의 최대값 : " + limitValue;
            abnormalAddress.Add(message);
        }

        /// <summary>
        /// Removes from contactList every contact at or past maxNum − wordSize × (CPUTypeNumber / 2
        /// − 1) and returns them in list order. With CPUTypeNumber 4 that is the last word (max
        /// 1000 → D999) or the last 16 bits (max 8192 → M8176 and up); with 8, the last three words
        /// or the last 48 bits.
        /// </summary>
        private List<ContactModel> CompareMaxAddress(string header, ref List<ContactModel> contactList, int maxNum)
        {
            List<ContactModel> targetList = new List<ContactModel>();
            int wordSize = IsBitDevice(header) ? 16 : 1;

            targetList = contactList.FindAll(x => GetAddressIndex(x.Address) >= maxNum - (wordSize * ((CPUTypeNumber / 2) - 1))).ToList();

            foreach (var target in targetList)
            {
                contactList.Remove(target);
            }

            return targetList;
        }

        /// <summary>
        /// Any CPU type string containing "_R" counts as the 8 case.
        /// </summary>
        private void SetCpuTypeNumber()
        {
            if (_mchModel.CPUType.Contains("_R"))
                CPUTypeNumber = 8;
            else
                CPUTypeNumber = 4;
        }

        private bool CheckReadOK(int bufReadLength, int targetLength)
        { // Read를 통해 가져온 Data Length와 토트값을 비교(일반/Batch 사용)
            return (bufReadLength == targetLength);
        }

        /// <summary>
        /// Appends to the random device list; positions computed from the list count assume each
        /// layout step appends in order.
        /// </summary>
        private void AddDevice(string address, int offset, int size)
        {
            MitsubishiDeviceInfo device = new MitsubishiDeviceInfo(address, offset, size);
            ((MitsubishiPlc)_plcDriver).MitsubishiDeviceList.Add(device);
        }

        /// <summary>
        /// Same for the batch list, where batch runs are added before any random leftover.
        /// </summary>
        private void AddBatchDevice(string address, int offset, int size)
        {
            MitsubishiDeviceInfo device = new MitsubishiDeviceInfo(address, offset, size);
            ((MitsubishiPlc)_plcDriver).MitsubishiBatchDeviceList.Add(device);
        }

        /// <summary>
        /// Offsets are bit index × 2, so one word spans 32 units and, after alignment, a difference
        /// over 31 means another word. −1 stands for no word seen yet.
        /// </summary>
        private bool IsNextOffsetWord(int offSet, int oldOffSet)
        {
            return (oldOffSet == -1 || Math.Abs(offSet - oldOffSet) > 31);
        }

        #endregion
    }
}
