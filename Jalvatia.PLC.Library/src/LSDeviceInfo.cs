/*
 * Holds one device entry: the XGCommLib.DeviceInfo that LSDeviceInfoPackets.CreatePackets puts
 * into packets, plus the address, offset and size given to the constructor.
 */
namespace Jalvatia.PLC.Library
{
    public class LSDeviceInfo
    {
        public XGCommLib.DeviceInfo DevcInfo { set; get; }

        public string Address { set; get; }

        public int nOffSet { set; get; }

        public int nSize { set; get; }

        public LSDeviceInfo(XGCommLib.DeviceInfo deviceInfo, string address, int offset, int size)
        {
            this.Address = address;
            this.DevcInfo = deviceInfo;
            this.nOffSet = offset;
            this.nSize = size;
        }
    }
}
