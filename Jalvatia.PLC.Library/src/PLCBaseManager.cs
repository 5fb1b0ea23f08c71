using Jalvatia.Common;
using Jalvatia.PLC.DataModel;
using Jalvatia.PLC.Library;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;

namespace Jalvatia.PLC.Library
{
    /// <summary>
    /// Holds the machine settings shared by every PLC manager. Subclasses supply the connect, read
    /// and processing steps through the abstract members.
    /// </summary>
    public abstract class PLCBaseManager : IPlcManager
    {
        #region [Abstract Methods]
        public abstract void InitPLC(CONNECT_TYPE conType, string conStr, ETHERNET_TYPE ethType);

        public abstract bool ConnectPLC(CONNECT_TYPE conType, string conStr);
        public abstract bool DisConnectPLC();

        public abstract void ClearData();

        public abstract bool PreProcessingAlgorithm(List<ContactModel> contactList, List<ContactModel> blockContactList = null, bool onlyCheck = false);
        public abstract bool ReadPLC_Data(int retryCount=0);
        public abstract void PostProcessingAlgorithm(List<ContactModel> lstModels, DateTime now, List<ContactModel> lstBlockModels = null);
        #endregion

        #region Read Retry, Target Part split
        public abstract void CheckAddressMaxValue(List<ContactModel> lstContacts, List<ContactModel> lstBatchContacts);
        #endregion
        #region Packet 추가
        protected IPackets _packets;
        protected IPackets _batchPackets;
        public IPackets Packets
        {
            get { return _packets; }
            set { _packets = value; }
        }
        public IPackets BatchPackets
        {
            get { return _batchPackets; }
            set { _batchPackets = value; }
        }
        #endregion

        protected bool _isConnected;
        protected IPlc _plcDriver;
        protected IResponseCollector m_collector;
        protected PLC_TYPE m_plcType;
        public IResponseCollector Collector
        {
            get { return m_collector; }
        }
        public bool IsConnected
        {
            get
            {
                return this._isConnected;
            }
            set
            {
                this._isConnected = value;
            }
        }

        public PLC_TYPE PlcType
        {
            get { return m_plcType; }
        }

        #region [GPRO-1174] 장비 IP Ping 테스트후 응답없는 IP 추가
        public List<string> AbnormalAddress
        {
            get { return abnormalAddress; }
            set { abnormalAddress = value; }
        }
        /// <summary>
        /// Starts as an empty list rather than null, though the setter can replace it with any
        /// value, null included.
        /// </summary>
        protected List<string> abnormalAddress = new List<string>();
        #endregion

        #region added to check connection and update a UI information
        /// <summary>
        /// Builds a throwaway machine with a fresh GUID on each call, whose contacts are scan-time
        /// system WORD addresses for checking a connection. The maker match is exact and
        /// case-sensitive: only "LS" and "MITSUBISHI" add contacts. Any other value returns a model
        /// with no contacts, and a null maker throws.
        /// </summary>
        public static MachineModel MakeAliveCheckModel(string ip, string portNo, string connectType, string plcMaker)
        {
            MachineModel model = new MachineModel();
            model.Name = "Virtual for connection test (" + ip + ")";
            model.GUID = Guid.NewGuid().ToString();
            model.IPAddress = ip;
            model.PortNo = portNo;
            model.ConnectType = connectType;
            model.Maker = plcMaker;

            if (plcMaker.Equals("LS"))
            {
                ContactModel catMaxScanTime = new ContactModel("Tag", "Flag\\System", "F0050", "WORD", "R", "Maximum scan time");
                ContactModel catMinScanTime = new ContactModel("Tag", "Flag\\System", "F0051", "WORD", "R", "Minimum scan time");
                ContactModel catCurrScanTime = new ContactModel("Tag", "Flag\\System", "F0052", "WORD", "R", "Current scan time");

                catMaxScanTime.State = CONTACT_STATE.ON;
                catMinScanTime.State = CONTACT_STATE.ON;
                catCurrScanTime.State = CONTACT_STATE.ON;

                model.AddContactModel(catMaxScanTime);
                model.AddContactModel(catMinScanTime);
                model.AddContactModel(catCurrScanTime);
            }
            else if (plcMaker.Equals("MITSUBISHI"))
            {   //Q-CPU 전용
                #region # Description 
                //SD527
                //Maximum value of the execution 1 time of program of CPU module (MULTI CPU system: CPU No.1)
                //결과 : 00AE
                //SD526
                //Maximum value of the execution 0 time of program of CPU module (MULTI CPU system: CPU No.1)
                //결과 : 00AD - 174 - 17.4ms
                //SD525
                //Minimum value of the execution 1 time of program of CPU module (MULTI CPU system: Minimum scan time used in CPU No.1)
                //결과 : 011A
                //SD524
                //Minimum value of the execution 0 time of program of CPU module (MULTI CPU system: Minimum scan time used in CPU No.1)
                //결과 : 0108 - 262 - 26.2ms
                //SD523
                //Minimum value of the execution time (normal scan time excluding scan time of initial execution/refresh processing/link communications processing, etc.)
                //of program of CPU module (MULTI CPU system: Minimum scan time used in CPU No.1)
                //결과 : 0002 - Normal Scan Time - 2ms
                //SD522
                //Minimum value of the execution time (normal scan time excluding scan time of initial execution)
                //of program of CPU module (MULTI CPU system: Minimum scan time used in CPU No.1)
                //결과 : 0000 - Execute
                //SD521
                //Execution time of program of CPU module (MULTI CPU system: Current scan time of CPU No.1)
                //결과 : 000B - Current Scan Time - 11ms
                //SD520
                //Execution time of program of CPU module (MULTI CPU system: Current scan time of program of CPU No.1
                //결과 : 0110 - 272 - 27.2ms
                #endregion
                ContactModel catSystemMaxScanTime1ForQ = new ContactModel("Tag", "Flag\\System", "SD527", "WORD", "R", "Maximum scan time1ForQ");
                ContactModel catSystemMaxScanTime0ForQ = new ContactModel("Tag", "Flag\\System", "SD526", "WORD", "R", "Maximum scan time0ForQ");
                ContactModel catSystemMinScanTime1ForQ = new ContactModel("Tag", "Flag\\System", "SD525", "WORD", "R", "Minimum scan time1ForQ / Maximum scan time1ForR");
                ContactModel catSystemMinScanTime0ForQ = new ContactModel("Tag", "Flag\\System", "SD524", "WORD", "R", "Minimum scan time0ForQ / Maximum scan time0ForR");
                ContactModel catSystemMinScanTime1ForR = new ContactModel("Tag", "Flag\\System", "SD523", "WORD", "R", "Minimum scan time1ForR");
                ContactModel catSystemMinScanTime0ForR = new ContactModel("Tag", "Flag\\System", "SD522", "WORD", "R", "Minimum scan time0ForR");
                ContactModel catSystemCurrScanTime1ForQR = new ContactModel("Tag", "Flag\\System", "SD521", "WORD", "R", "Current scan time1ForQR");
                ContactModel catSystemCurrScanTime0ForQR = new ContactModel("Tag", "Flag\\System", "SD520", "WORD", "R", "Current scan time0ForQR");

                catSystemMaxScanTime1ForQ.State = CONTACT_STATE.ON;
                catSystemMaxScanTime0ForQ.State = CONTACT_STATE.ON;
                catSystemMinScanTime1ForQ.State = CONTACT_STATE.ON;
                catSystemMinScanTime0ForQ.State = CONTACT_STATE.ON;
                catSystemMinScanTime1ForR.State = CONTACT_STATE.ON;
                catSystemMinScanTime0ForR.State = CONTACT_STATE.ON;
                catSystemCurrScanTime1ForQR.State = CONTACT_STATE.ON;
                catSystemCurrScanTime0ForQR.State = CONTACT_STATE.ON;

                model.AddContactModel(catSystemMaxScanTime1ForQ);
                model.AddContactModel(catSystemMaxScanTime0ForQ);
                model.AddContactModel(catSystemMinScanTime1ForQ);
                model.AddContactModel(catSystemMinScanTime0ForQ);
                model.AddContactModel(catSystemMinScanTime1ForR);
                model.AddContactModel(catSystemMinScanTime0ForR);
                model.AddContactModel(catSystemCurrScanTime1ForQR);
                model.AddContactModel(catSystemCurrScanTime0ForQR);
            }
            return model;
        }

        #endregion

        public PLCBaseManager(MachineModel mchModel, IResponseCollector collector)
        {
            m_collector = collector;
            _mchModel = mchModel;
            // A null mchModel throws here, after only the collector has been stored.
            _mchName = _mchModel.Name;

            m_plcType = CommonUtils.GetPLCTypefromMakerStr(mchModel.Maker);
            // Enum.Parse is case-sensitive and throws if ConnectType names no CONNECT_TYPE member
            // or is null, so construction fails rather than falling back to a default.
            _connectionType = (CONNECT_TYPE)Enum.Parse(typeof(CONNECT_TYPE), _mchModel.ConnectType);
            // A plain join with a colon: PortNo "5000" ends the string with ":5000", and an empty
            // PortNo leaves a trailing colon.
            _connectionString = _mchModel.IPAddress + ":" + _mchModel.PortNo;    // LS PLC용...
        }

        /// <summary>
        /// Tests one bit of u16Value, 0 being the lowest: 0x0005 gives "1" at index 2 and "0" at
        /// index 1. Index 16 to 31 gives a zero mask and always "0". The int shift count is masked
        /// to five bits, so index 32 tests bit 0 and -20 tests bit 12.
        /// </summary>
        public string CalcBitMask(UInt16 u16Value, int index)
        {
            UInt16 mask = (UInt16)(1 << index);

            return (((UInt16)(u16Value & mask)) > 0)? "1": "0";
        }

        protected DateTime _oldTimeStamp = DateTime.MinValue;

        protected MachineModel _mchModel;

        protected string _mchName;
        protected string[] arrAddress;
        protected string[] arrAddress4USB; //46G67 - USB방식 32bit 데이터 처리 지원하지 않아 W 디바이스를 32개씩 처리할 수 있도록 재정렬함.(D0-D4096 : 0,32,2,34,4,36,6,38...) 
        protected int[] arrOffset; //46G67 - DWORD를 WORD로 계산한 오프셋 재 계산 처리(2바이트씩 처리하도록 재계산, D000-DFFF = 4096개)
        protected int[] arrSize;
        protected string[] arrValue;
        protected int deviceCount = 0;

        /// <summary>
        /// Packet 내의 Total Byte Size(key), Address의  Size (index)
        /// </summary>
        protected int _totalLength = 0;

        /// <summary>
        /// Batch Work
        /// </summary>
        protected string[] arrBatchAddress;
        protected string[] arrAddress4RandomRead; //46G67 - USB방식 32bit 데이터 처리 지원하지 않아 W 디바이스를 32개씩 처리할 수 있도록 재정렬함.(D0-D4096 : 0,32,2,34,4,36,6,38...)  
        protected int[] arrBatchOffset; //46G67 - DWORD를 WORD로 계산한 오프셋 재 계산 처리(2바이트씩 처리하도록 재계산, D000-DFFF = 4096개)
        protected int[] arrBatchSize;
        protected string[] arrBatchValue;
        protected int deviceBatchCount = 0;

        protected int _totalBatchLength = 0;

        protected string _connectionString;
        protected CONNECT_TYPE _connectionType;

        protected int _MaxRetryforRead = 3;
    }
}
