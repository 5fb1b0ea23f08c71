/*
 * Wraps an LS PLC link around a list of XGCommLib CommObject drivers, each made by one shared
 * CommObjectFactory. InitPLC stores the connection type and string, creates the factory and leaves
 * a single disconnected driver. InitCommObjects then replaces it with one driver per packet,
 * attaching that packet's device blocks and connecting. Reads and the single-driver Connect always
 * go through the first driver, so the list must not be empty when they run.
 */
using System;
using System.Collections.Generic;
using Jalvatia.Common;
using System.Reflection;
using XGCommLib;

namespace Jalvatia.PLC.Library
{
    public class LSPlc : IPlc, IDisposable
    {
        /// <summary>
        /// Machine name passed to ExceptionManager with every logged disconnect exception.
        /// </summary>
        string _mchName;
        public LSPlc(string mchName)
        {
            this._mchName = mchName;
            _lstDevice = new List<LSDeviceInfo>();
            ConnectionType = CONNECT_TYPE.PLC_TYPE_ETHERNET;
        }

        /// <summary>
        /// Index 0 is the driver used by Connect, TestReadData and SetCommDriverPacket when no
        /// object is given.
        /// </summary>
        private List<CommObject> oCommDrivers = new List<CommObject>(); // 명령구조체를 모아 놓은 리스트.

        /// <summary>
        /// Created by InitPLC or lazily by CreateDevice; InitCommObjects uses it without checking,
        /// so InitPLC must run first.
        /// </summary>
        CommObjectFactory factory;
        private List<LSDeviceInfo> _lstDevice;
        public List<LSDeviceInfo> LSDeviceList {  get { return _lstDevice;  } }


        #region IPlc Members

        public bool Connected { get; private set; }
        public string ConnectionString { get; set; }
        public int DeviceCount
        {
            get { return _lstDevice.Count; }
        }

        public CONNECT_TYPE ConnectionType { get; set; }


        public void InitPLC(CONNECT_TYPE conType, string conStr)
        {
            this.ConnectionType = conType;
            ConnectionString = conStr;
            factory = new CommObjectFactory();

            CommObject pCommObject = null;

            // For any other connection type pCommObject stays null, and that null is added to the
            // list.
            if (conType.Equals(CONNECT_TYPE.PLC_TYPE_ETHERNET))
            {
                pCommObject = factory.GetMLDPCommObject(conStr);
            }
            else if (conType.Equals(CONNECT_TYPE.PLC_TYPE_USB))
            {                
                pCommObject = factory.GetUSBCommObject("");
            }

            // Disconnects and drops the previous drivers, so afterwards the list holds only the
            // new one.
            ClearCommObjects();
            this.oCommDrivers.Add(pCommObject);

            // Leaves the new driver disconnected; Connect or ConnectCommObjects must be called
            // afterwards.
            DisConnect();
        }

        #region PCS 시스템 슈퍼클래스에 있는것들 정리본
        /// <summary>
        /// 갖고 있는 모든 CommObject들의 연결을 끊고 목록을 비운다.
        /// </summary>
        /// <returns>통신 결과</returns>
        public bool ClearCommObjects()
        {
            bool result = this.DisConnect();
            this.oCommDrivers.Clear();

            return result;
        }

        public bool ConnectCommObjects()
        {
            bool result = true;
            foreach (CommObject pCommObject in oCommDrivers)
            {
                // Any non-zero return counts as success; every driver is still tried after a
                // failure, and an empty list yields true.
                result &= pCommObject.Connect("") != 0;
            }
            return result;
        }

        public void InitCommObjects(IPackets packets)
        {

            ClearCommObjects(); // 모든 CommObject 들의 연결을 끊고 목록을 비운다.

            CommObject obj;
            if (ConnectionType.Equals(CONNECT_TYPE.PLC_TYPE_ETHERNET))
            {
                // One driver per packet, so packet i's blocks end up on driver i.
                for (int i = 0; i < packets.Count; i++)
                {
                    obj = null;
                    obj = factory.GetMLDPCommObject(ConnectionString);

                    SetCommDriverPacket(packets[i], obj);

                    this.oCommDrivers.Add(obj);
                }

                ConnectCommObjects();
            }
            else
            {
                for (int i = 0; i < packets.Count; i++)
                {
                    obj = null;
                    obj = factory.GetUSBCommObject(ConnectionString);

                    SetCommDriverPacket(packets[i], obj);

                    this.oCommDrivers.Add(obj);
                }

                // USB drivers are connected here only when exactly one packet was given; with
                // more, they stay disconnected.
                if (packets.Count == 1)
                {
                    ConnectCommObjects();
                }
            }
        }

        /// <summary>
        /// CommObject 변수명 oCommDrivers에 패킷(LSDeviceInfoPacket 으로 캐스팅해야함) 안의 디바이스 블록을 각각 붙여준다.
        /// </summary>        
        public void SetCommDriverPacket(IPacket packet, object obj)
        {
            CommObject commObj;
            // A null object means the first driver, which requires the list to be non-empty.
            if (obj == null)
            {
                commObj = this.oCommDrivers[0];
            }
            else
            {
                commObj = (CommObject)obj; 
            }

            // Clearing first makes the packet's blocks replace, not extend, the driver's earlier
            // blocks.
            commObj.RemoveAll();
            foreach (DeviceInfo block in ((LSDeviceInfoPacket)packet).DeviceBlocks)
            {
                commObj.AddDeviceInfo(block);
            }
        }

        /// <summary>
        /// OnLS PLC가 지원하는 CommObject들 중 정해진 index의 commObject를 리턴해줌
        /// </summary>
        public CommObject GetCommObjectByIndex(int index)
        {
            // Out-of-range or negative indexes give null instead of throwing.
            if (oCommDrivers.Count != 0 && index >= 0 && oCommDrivers.Count > index)
            {
                return oCommDrivers[index];
            }
            else
            {
                return null;
            }
        }
        public bool DisConnectPLC_Real(CommObject commObject)
        {
            bool retValue = false;

            try
            {
                // Only a return of exactly 1 counts as success; an exception is logged and yields
                // false, so DisConnect still reaches the remaining drivers.
                retValue = commObject.Disconnect() == 1;
            }
            catch (Exception ex)
            {

                string className = this.ToString();
                string methodName = MethodInfo.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(className, methodName, this._mchName, ex, true);
            }

            return retValue;
        }

        #endregion

        public bool Connect(string bstrConnection = "")
        {
            // Uses only the first driver and throws if InitPLC has not filled the list.
            return this.oCommDrivers[0].Connect("") != 0;
        }

        public bool DisConnect()
        {
            bool result = true;
            foreach (CommObject commObject in this.oCommDrivers)
            {
                result &= DisConnectPLC_Real(commObject);
            }

            return result;
        }



        public int ReadData(ref byte[] newResponse, byte[] list = null)
        {
            return -1;
        }


        /// <returns>읽기 결과</returns>
        public int TestReadData(ref byte[] bufRead, byte[] commandFrame = null)
        {
            CommObject commObject = this.oCommDrivers[0];
            // Fills bufRead from the device blocks attached to the first driver and returns the
            // library's status code.
            return commObject.ReadRandomDevice(bufRead);
        }

        //물리적 통신 위해 생성된 데이터 블록
        public DeviceInfo CreateDevice(string deviceName, int offSet, int nSize)
        {
            if (factory == null)
            {
                factory = new CommObjectFactory();
            }

            DeviceInfo devInfo = factory.CreateDevice();
            devInfo.ucDataType = DATA_TYPE.Bytes;
            // The name must be a single character, otherwise char.Parse throws; for example "D"
            // becomes 68.
            devInfo.ucDeviceType = (byte)char.Parse(deviceName);
            devInfo.lOffset = offSet;
            devInfo.lSize = 8;

            return devInfo;
        }

        public void Dispose()
        {
            // Only disconnects the drivers; both lists keep their contents.
            DisConnect();
        }

        public void RemoveAll()
        {
            // Empties only the device info list; the comm drivers are left as they are.
            _lstDevice.Clear();
        }


        #endregion
    }
}
