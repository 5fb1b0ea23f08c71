/*
 * Collection of IPacket that is also its own enumerator. It has a write-only position and
 * connection type, per-packet limits, and totals of blocks, data size and a read buffer.
 */
using System.Collections.Generic;
using System.Collections;

namespace Jalvatia.Common
{
    public interface IPackets : IEnumerator, IEnumerable
    {
        int position { set; }
        CONNECT_TYPE _connectionType { set; }
        List<IPacket> Items { get; set; }
        IPacket this[int index] { get; set; }
        int Count { get; }
        int MaxBlockCount { get; }
        int MaxDataSize { get; }
        int TotalBlockCount { get; }
        int TotalDataSize { get; }
        byte[] TotalBufRead { get; }
        void Initialize(CONNECT_TYPE conType);

    }
}
