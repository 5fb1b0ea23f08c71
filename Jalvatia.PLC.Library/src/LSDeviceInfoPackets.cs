/*
 * Splits LSDeviceInfo entries across as many LSDeviceInfoPacket instances as their limits require,
 * then joins the packets' read buffers into one array. Initialize starts with one packet that
 * shares the owner and connection type. CreatePackets fills packets in input order, opens a new
 * one whenever the current one refuses an entry, then allocates every buffer. TotalBufRead joins
 * those buffers in packet order. MoveNext, Reset and Current walk the packets through the shared
 * position, while GetEnumerator returns a separate list enumerator that ignores it.
 */
using Jalvatia.Common;
using System.Collections;
using System.Collections.Generic;

namespace Jalvatia.PLC.Library
{
    public class LSDeviceInfoPackets : IPackets, IEnumerator, IEnumerable
    {
        private LSManager _owner;
        private List<IPacket> _items;
        private byte[] _bufRead;
       
        public int position{ get; set; }
        public CONNECT_TYPE _connectionType { get; set; }

        public List<IPacket> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        public IPacket this[int index]
        {
            get { return _items[index]; }
            set { _items[index] = value; }
        }

        public int Count
        {
            get
            {
                return _items.Count;
            }
        }

        /// <summary>
        /// Read from the first packet. Initialize always leaves at least one, so this holds unless
        /// Items is replaced with an empty list.
        /// </summary>
        public int MaxBlockCount
        {
            get
            {
                return _items[0].MaxBlockCount;
            }
        }
        public int MaxDataSize
        {
            get
            {
                return _items[0].MaxDataSize;
            }
        }
        public int TotalBlockCount
        {
            get
            {
                int _blockCount = 0;
                foreach (IPacket packet in _items)
                    _blockCount += packet.BlockCount;

                return _blockCount;
            }
        }
        public int TotalDataSize
        {
            get
            {
                int _dataSize = 0;
                foreach (IPacket packet in _items)
                    _dataSize += packet.DataSize;

                return _dataSize;
            }
        }
        public byte[] TotalBufRead
        {
            get
            {
                // With a single packet its BufRead is returned as the same array, not a copy.
                // Otherwise each packet adds DataSize bytes at the running offset: packets of 300
                // and 200 bytes fill positions 0 to 299 and 300 to 499 of a 500-byte array.
                if (_items.Count == 1)
                {
                    _bufRead = _items[0].BufRead;
                }
                else
                {
                    _bufRead = new byte[TotalDataSize];
                    int totSize = 0;
                    foreach (IPacket packet in _items)
                    {
                        System.Array.Copy(packet.BufRead, 0, _bufRead, totSize, packet.DataSize);
                        totSize += packet.DataSize;
                    }
                }
                return _bufRead;
            }
        }

        public LSDeviceInfoPackets(LSManager owner, CONNECT_TYPE conType = CONNECT_TYPE.SERIAL)
        {
            _owner = owner;
            this._connectionType = conType;
            Initialize(_connectionType);
        }

        public void Initialize(CONNECT_TYPE conType)
        {
            // -1 means before the first packet, so MoveNext must be called before Current.
            position = -1;
            this._connectionType = conType;
            if (_items != null && _items.Count > 0)
                foreach (IPacket packet in _items)
                    packet.Initialize(_connectionType);

            _items = new List<IPacket>()
            {
                new LSDeviceInfoPacket(_connectionType){ _owner = _owner }
            };
        }

        public void CreatePackets(List<LSDeviceInfo> infos)
        {
            if (infos != null)
            {
                int packetIndex = 0;
                foreach (LSDeviceInfo info in infos)
                {
                    // Entries only go to the newest packet. An earlier packet that still has room
                    // is never revisited, so entries keep their input order across packets.
                    if (_items[packetIndex].AddDevice(info.DevcInfo) != 0)
                    {
                        packetIndex++;
                        _items.Add(new LSDeviceInfoPacket(_connectionType) { _owner = _owner });
                        _items[packetIndex].AddDevice(info.DevcInfo);
                    }
                }

                foreach (IPacket packet in _items)
                    (packet as LSDeviceInfoPacket).CreatBufRead();
            }
        }

        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable)_items).GetEnumerator();
        }

        public bool MoveNext()
        {
            // Passing the last item resets to -1, so the next pass starts over. All direct callers
            // of MoveNext share this one position.
            if (position == _items.Count - 1)
            {
                Reset();
                return false;
            }

            position++;
            return (position < _items.Count);
        }

        public void Reset() { position = -1; }

        public object Current
        {
            get
            {
                // Before the first MoveNext, or once a pass has ended, position is -1 and the list
                // indexer throws ArgumentOutOfRangeException.
                return _items[position];
            }
        }
    }
}
