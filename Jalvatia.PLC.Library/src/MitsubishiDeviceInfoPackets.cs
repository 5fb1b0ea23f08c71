/*
 * Spreads MitsubishiDeviceInfo entries over as many MitsubishiDeviceInfoPacket instances as their
 * limits require, then joins the packets' read buffers into one array. CreatePackets packs entries
 * in input order under the ordinary limit. CreateBatchPackets first gives each of the leading
 * batchReadCount entries a packet of its own, checked against the batch limit, then packs the
 * remaining entries the same way CreatePackets does. Both allocate every packet's buffer at the
 * end, and TotalBufRead relies on those buffers. The CPU type number set through SetCPUTypeNumber
 * reaches only packets created after that call.
 */
using Jalvatia.Common;
using System.Collections;
using System.Collections.Generic;

namespace Jalvatia.PLC.Library
{
    public class MitsubishiDeviceInfoPackets : IPackets, IEnumerator, IEnumerable
    {
        private List<IPacket> _items;
        private byte[] _bufRead;

        public int position { get; set; }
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
        /// <summary>
        /// The constructor's Initialize runs while this is still 0. Call SetCPUTypeNumber and then
        /// Initialize to give the first packet the limits for that type.
        /// </summary>
        public int CPUTypeNumber { get; set; }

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
                if(_items.Count == 1)
                {
                    _bufRead = _items[0].BufRead;
                }
                else
                {
                    _bufRead = new byte[TotalDataSize];
                    int totSize = 0;
                    try
                    {
                        // A failed copy makes the whole result null rather than partial, for
                        // example when a packet's BufRead is still null because no Create call has
                        // run.
                        foreach (IPacket packet in _items)
                        {
                            System.Array.Copy(packet.BufRead, 0, _bufRead, totSize, packet.DataSize);
                            totSize += packet.DataSize;
                        }
                    }
                    catch
                    {
                        _bufRead = null;
                    }
                }
                return _bufRead;
            }
        }

        public MitsubishiDeviceInfoPackets(CONNECT_TYPE conType = CONNECT_TYPE.SERIAL)
        {
            this._connectionType = conType;
            Initialize(_connectionType);
        }

        public void Initialize(CONNECT_TYPE conType)
        {
            position = -1;
            this._connectionType = conType;
            if (_items != null && _items.Count > 0)
                foreach (IPacket packet in _items)
                    packet.Initialize(_connectionType);

            _items = new List<IPacket>()
            {
                new MitsubishiDeviceInfoPacket(_connectionType, CPUTypeNumber)
            };
        }


        public void SetCPUTypeNumber(int CPUTypeNumber)
        {
            this.CPUTypeNumber = CPUTypeNumber;
        }

        public void CreatePackets(List<MitsubishiDeviceInfo> infos, int batchReadCount= 0)
        {
            if (infos != null)
            {
                int i = 0;
                foreach (MitsubishiDeviceInfo info in infos)
                {
                    // A refused entry starts a new packet, and earlier packets are not revisited,
                    // so entries keep their input order.
                    if (_items[i].AddDevice(info) != 0)
                    {
                        i++;
                        _items.Add(new MitsubishiDeviceInfoPacket(_connectionType, CPUTypeNumber));
                        _items[i].AddDevice(info);
                    }
                }
                
                foreach (IPacket packet in _items)
                    (packet as MitsubishiDeviceInfoPacket).CreatBufRead();
            }
        }

        public void CreateBatchPackets(List<MitsubishiDeviceInfo> infos, int batchReadCount = 0)
        {
            if (infos != null)
            {
                int pkIdx = 0;
                // batchReadCount must not exceed infos.Count, or infos[i] throws. With 0 this loop
                // is skipped and the second loop packs everything.
                for (int i = 0; i < batchReadCount; i++)
                {
                    MitsubishiDeviceInfo info = infos[i];
                    // Each batch entry goes into an otherwise empty packet and is checked against
                    // MaxDataSize4Batch.
                    _items[pkIdx].AddBatchDevice(info, false);

                    // A new packet follows every batch entry except the last, and follows the last
                    // one too when other entries remain. Example: 5 entries with batchReadCount 2
                    // put the batch entries in packets 0 and 1 and entries 2 to 4 from packet 2
                    // onward. 2 entries with batchReadCount 2 give two packets.
                    if (i < batchReadCount - 1 || batchReadCount < infos.Count)
                    {
                        _items.Add(new MitsubishiDeviceInfoPacket(_connectionType, CPUTypeNumber));
                        pkIdx++;
                    }
                }

                for (int i = batchReadCount; i < infos.Count; i++)
                {
                    MitsubishiDeviceInfo info = infos[i];
                    // The remaining entries share packets under the ordinary MaxDataSize limit,
                    // starting in the packet opened after the last batch entry.
                    if (_items[pkIdx].AddBatchDevice(info, true) != 0)
                    {
                        pkIdx++;
                        _items.Add(new MitsubishiDeviceInfoPacket(_connectionType, CPUTypeNumber));
                        _items[pkIdx].AddBatchDevice(info, true);
                    }
                }

                foreach (IPacket packet in _items)
                {
                    (packet as MitsubishiDeviceInfoPacket).CreatBufRead();
                }
            }
        }



        public IEnumerator GetEnumerator()
        {
            // Returns the list's own enumerator, which is independent of position, so a foreach
            // over this object neither moves nor resets it.
            return ((IEnumerable)_items).GetEnumerator();
        }

        /// <summary>
        /// Passing the last item resets to -1, so the next pass starts again. All direct callers of
        /// MoveNext share this one position.
        /// </summary>
        public bool MoveNext()
        {
            // With an empty list, Count - 1 is -1 and equals the starting position, so the first
            // call returns false.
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
                return _items[position];
            }
        }
    }
}
