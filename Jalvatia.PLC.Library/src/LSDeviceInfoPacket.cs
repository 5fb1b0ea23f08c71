/*
 * Packs XGCommLib.DeviceInfo records into one packet limited by a block count and a byte total,
 * then allocates a read buffer of that total. Initialize clears the records and sets the limits
 * from the connection type. AddDevice adds a record, and its lSize, only while both limits hold.
 * CreatBufRead then allocates DataSize bytes.
 */
using Jalvatia.Common;
using System.Collections.Generic;

namespace Jalvatia.PLC.Library
{
    public class LSDeviceInfoPacket : IPacket
    {
        /// <summary>
        /// MaxBlockCount reads this, and the constructor leaves it null, so it must be set before
        /// MaxBlockCount or AddDevice is used.
        /// </summary>
        public LSManager _owner;
        private List<XGCommLib.DeviceInfo> _deviceBlocks;
        private int _maxBlockCount;

        public List<XGCommLib.DeviceInfo> DeviceBlocks
        {
            get { return _deviceBlocks; }
            set { _deviceBlocks = value; }
        }

        public XGCommLib.DeviceInfo this[int index]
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

        public int MaxBlockCount
        {
            get
            {
                // An older CPU replaces the connection-type limit with 20 and also stores 20 in
                // _maxBlockCount.
                if (_owner.IsOldVerCPU)
                    return _maxBlockCount = 20;
                else
                    return _maxBlockCount;
            }
        }


        public int MaxDataSize { get; set; }
        public CONNECT_TYPE _connectionType { get; set; }

        public LSDeviceInfoPacket(CONNECT_TYPE conType)
        {
            this._connectionType = conType;
            Initialize(_connectionType);
        }

        public void Initialize(CONNECT_TYPE conType)
        {
            BufRead = null;

            if (_deviceBlocks != null && _deviceBlocks.Count > 0)
                _deviceBlocks.Clear();
            else
                _deviceBlocks = new List<XGCommLib.DeviceInfo>();


            if (conType.Equals(CONNECT_TYPE.SERIAL))
            {
                this._maxBlockCount = 64;
                this.MaxDataSize = 1024;
            }
            else if (conType.Equals(CONNECT_TYPE.ETHERNET))
            {
                this._maxBlockCount = 50;
                this.MaxDataSize = 1020;
            }
        }

        /// <summary>
        /// Returns 0 when the record was added, 1 when every block is used and 2 when the bytes
        /// would not fit. The block check wins when both fail.
        /// </summary>
        public int AddDevice(object obj)
        {
            XGCommLib.DeviceInfo deviceInfo = (XGCommLib.DeviceInfo)obj;
            int returnValue = 0;

            bool hasFreeBlock = (_deviceBlocks.Count < MaxBlockCount);
            // The test is strict, so on Ethernet, where MaxDataSize is 1020, a packet's total
            // stays at or below 1019 bytes.
            bool fitsDataSize = (DataSize + deviceInfo.lSize < MaxDataSize);

            if (!hasFreeBlock) returnValue = 1;
            else if (!fitsDataSize) returnValue = 2;
            else
            {
                _deviceBlocks.Add(deviceInfo);
                DataSize += deviceInfo.lSize;
            }
            return returnValue;
        }

        public int AddBatchDevice(object obj, bool isRandomCase = true)
        {
            return 0;
        }

        public void CreatBufRead()
        {
            BufRead = new byte[DataSize];
        }
    }
}
