/*
 * One request packet with block and data-size limits, a read buffer built by CreatBufRead, and
 * calls that add single or batch devices.
 */
namespace Jalvatia.Common
{
    public interface IPacket
    {
        int BlockCount { get; }
        int MaxBlockCount { get; }
        int MaxDataSize { get; set; }
        int DataSize { get; set; }
        byte[] BufRead { get; set; }

        CONNECT_TYPE _connectionType { set; }

        void Initialize(CONNECT_TYPE conType);
        void CreatBufRead();
        int AddDevice(object obj);
        int AddBatchDevice(object obj, bool isRandomCase = true);
    }
}
