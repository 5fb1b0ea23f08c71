/*
 * Declares the contract for a disposable PLC connection: it holds a connection type and string,
 * connects and disconnects, takes communication packets, and reads raw bytes into a caller's
 * buffer.
 */
using Jalvatia.Common;
using System;

namespace Jalvatia.PLC.Library
{
    public interface IPlc : IDisposable
    {
        // Propeties -----------------------------------------------------------------------------------------------------
        bool Connected { get; }
        CONNECT_TYPE ConnectionType { get; set; }
        string ConnectionString { get; set; }

        // Functions -----------------------------------------------------------------------------------------------------
        void InitPLC(CONNECT_TYPE conType, string conStr);
        void InitCommObjects(IPackets packets);
        bool Connect(string bstrConnection = "");
        bool DisConnect();
        void SetCommDriverPacket(IPacket packet, object obj = null);
        /// <summary>
        /// The response buffer is passed by ref, so an implementation may replace the caller's
        /// array itself, not only fill it.
        /// </summary>
        int ReadData(ref byte[] newResponse, byte[] list = null);
        int TestReadData(ref byte[] bufRead, byte[] commandFrame = null);
        void RemoveAll();
    }
}
