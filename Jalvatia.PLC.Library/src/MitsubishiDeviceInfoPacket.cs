/*
 * Collects MitsubishiDeviceInfo entries into one packet limited by a block count and a byte total,
 * then allocates a read buffer of that total. Initialize clears the entries and sets the limits
 * from the connection type and from CPUTypeNumber. The constructor stores CPUTypeNumber before
 * calling Initialize so that the limits use it. AddDevice always checks the ordinary byte limit,
 * while AddBatchDevice can check the separate MaxDataSize4Batch limit instead. Both return 0 when
 * the entry was added, 1 when the blocks are full and 2 when the bytes would not fit.
 */
using Jalvatia.Common;
using System.Collections.Generic;

namespace Jalvatia.PLC.Library
{
    class MitsubishiDeviceInfoPacket : IPacket
    {
        private List<MitsubishiDeviceInfo> _deviceBlocks;

        /// <summary>
        /// Command Packet Frame
        /// </summary>
        public byte[] CommandPacketFrame { get; set; }

        /// <summary>
        /// Device Infomation
        /// </summary>
        public List<MitsubishiDeviceInfo> DeviceBlocks
        {
            get { return _deviceBlocks; }
            set { _deviceBlocks = value; }
        }

        public MitsubishiDeviceInfo this[int index]
        {
            get { return _deviceBlocks[index]; }
            set { _deviceBlocks[index] = value; }
        }

        public int BlockCount
        {
            get
            {
                return _deviceBlocks.Count;
            }
        }
        public int DataSize { get; set; }
        public byte[] BufRead { get; set; }
        public int MaxBlockCount { get; set; }
        public int MaxDataSize { get; set; }
        public int MaxDataSize4Batch { get; set; }

        /// <summary>
        /// CPU Type number(Melseq Q, L : 4 , F940 : 8)
        /// </summary>
        public int CPUTypeNumber { get; set; }

        public CONNECT_TYPE _connectionType { get; set; }

        public MitsubishiDeviceInfoPacket(CONNECT_TYPE conType, int CPUTypeNumber = 0)
        {
            this._connectionType = conType;
            this.CPUTypeNumber = CPUTypeNumber;
            Initialize(_connectionType);
        }

        public void Initialize(CONNECT_TYPE conType)
        {
            BufRead = null;

            if (_deviceBlocks != null && _deviceBlocks.Count > 0)
                _deviceBlocks.Clear();
            else
                _deviceBlocks = new List<MitsubishiDeviceInfo>();

            // For any other connection type the limits keep their previous values, which are zero
            // on a new packet, so AddDevice then returns 1.
            if (conType.Equals(CONNECT_TYPE.SERIAL))
            {
                // F940 MaxBlockCount 120
                if (CPUTypeNumber == 8)
                {
                    this.MaxBlockCount = 120;
                    this.MaxDataSize = 960;
                    this.MaxDataSize4Batch = 1300;
                }
                else
                {
                    this.MaxBlockCount = 192;
                    this.MaxDataSize = 768;
                    this.MaxDataSize4Batch = 1300;
                }
                
            }
            else if (conType.Equals(CONNECT_TYPE.ETHERNET))
            {
                // Ethernet ignores the CPU type, and the batch limit equals MaxDataSize, so
                // AddBatchDevice acts like AddDevice here.
                this.MaxBlockCount = 32767;
                this.MaxDataSize = 65534;
                this.MaxDataSize4Batch = this.MaxDataSize;
            }
        }

        public int AddDevice(object obj)
        {
            MitsubishiDeviceInfo deviceInfo = (MitsubishiDeviceInfo)obj;
            int returnValue = 0;

            bool hasFreeBlock = (_deviceBlocks.Count < MaxBlockCount);
            // Unlike the LS packet this test allows equality, so a serial packet for a CPU type
            // other than 8 can reach exactly 768 bytes.
            bool fitsDataSize = (DataSize + deviceInfo.nSize <= MaxDataSize);

            if (!hasFreeBlock) returnValue = 1;
            else if (!fitsDataSize) returnValue = 2;
            else
            {
                _deviceBlocks.Add(deviceInfo);
                DataSize += deviceInfo.nSize;
            }
            return returnValue;
        }

        public int AddBatchDevice(object obj, bool isRandomCase = true)
        {
            MitsubishiDeviceInfo deviceInfo = (MitsubishiDeviceInfo)obj;
            int returnValue = 0;

            bool hasFreeBlock = (_deviceBlocks.Count < MaxBlockCount);
            // isRandomCase true applies MaxDataSize and false applies MaxDataSize4Batch. On
            // serial, a single 1000-byte entry fits a batch packet (limit 1300) but not a random
            // one (limit 768).
            bool fitsDataSize = isRandomCase ? DataSize + deviceInfo.nSize <= MaxDataSize : DataSize + deviceInfo.nSize <= MaxDataSize4Batch;

            if (!hasFreeBlock) returnValue = 1;
            else if (!fitsDataSize) returnValue = 2;
            else
            {
                _deviceBlocks.Add(deviceInfo);
                DataSize += deviceInfo.nSize;
            }
            return returnValue;
        }

        public void CreatBufRead()
        {
            BufRead = new byte[DataSize];
        }
        public void CreatBlockBufRead()
        {
            BufRead = new byte[DataSize];
        }
    }
}
