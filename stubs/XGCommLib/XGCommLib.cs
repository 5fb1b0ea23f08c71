// Stand-in for LS's XGCommLib PLC driver (a device library that is not available here).
// Each connection string gets an in-memory LS device image (P, M, K, F, D, ... areas of words);
// a counter advances some of its words every 100 ms so that a collection sees values change.
// Return codes follow what the caller (LSPlc/LSManager) tests: Connect != 0, Disconnect == 1
// and ReadRandomDevice == 1 mean success.
using System;
using System.Collections.Generic;

namespace XGCommLib
{
    public class DeviceInfo
    {
        public byte ucDataType;
        public byte ucDeviceType;
        public int lOffset;
        public int lSize;
    }

    public class CommObjectFactory
    {
        public CommObject GetMLDPCommObject(string connectionString) { return new CommObject(DeviceImage.Get(connectionString)); }

        public CommObject GetUSBCommObject(string connectionString) { return new CommObject(DeviceImage.Get("USB")); }

        public DeviceInfo CreateDevice() { return new DeviceInfo(); }
    }

    public class CommObject
    {
        private readonly DeviceImage _image;
        private readonly List<DeviceInfo> _devices = new List<DeviceInfo>();
        private bool _connected;

        internal CommObject(DeviceImage image) { _image = image; }

        public int Connect(string option) { _connected = true; return 1; }

        public int Disconnect() { _connected = false; return 1; }

        public void RemoveAll() { _devices.Clear(); }

        public void AddDeviceInfo(DeviceInfo device) { _devices.Add(device); }

        /// <summary>Fills buf with the blocks in the order they were added; 1 = read, 0 = failed.</summary>
        public int ReadRandomDevice(byte[] buf)
        {
            if (!_connected || buf == null) return 0;
            int pos = 0;
            foreach (DeviceInfo device in _devices)
            {
                if (pos + device.lSize > buf.Length) return 0;
                _image.Read(device.ucDeviceType, device.lOffset, buf, pos, device.lSize);
                pos += device.lSize;
            }
            return 1;
        }
    }

    /// <summary>Word memory per device letter, shared by every CommObject of one connection string.</summary>
    internal class DeviceImage
    {
        private const int Words = 65536;
        private static readonly Dictionary<string, DeviceImage> Images = new Dictionary<string, DeviceImage>();
        private readonly Dictionary<byte, ushort[]> _areas = new Dictionary<byte, ushort[]>();
        private readonly DateTime _start = DateTime.Now;
        private long _ticks;

        public static DeviceImage Get(string connectionString)
        {
            lock (Images)
            {
                DeviceImage image;
                if (!Images.TryGetValue(connectionString ?? "", out image))
                {
                    image = new DeviceImage();
                    Images[connectionString ?? ""] = image;
                }
                return image;
            }
        }

        private DeviceImage()
        {
            // F0050-F0052: scan times (max, min, current) in 0.1 ms.
            Area((byte)'F')[50] = 120;
            Area((byte)'F')[51] = 40;
            Area((byte)'F')[52] = 80;
        }

        private ushort[] Area(byte device)
        {
            ushort[] area;
            if (!_areas.TryGetValue(device, out area))
            {
                area = new ushort[Words];
                _areas[device] = area;
            }
            return area;
        }

        /// <summary>Every 100 ms: M0000-M000F and P0000-P000F count up, D0000-D0009 step by their index + 1.</summary>
        private void Advance()
        {
            long now = (long)(DateTime.Now - _start).TotalMilliseconds / 100;
            for (; _ticks < now; _ticks++)
            {
                Area((byte)'M')[0]++;
                Area((byte)'P')[0] = (ushort)(Area((byte)'P')[0] ^ 0x5);
                for (int i = 0; i < 10; i++) Area((byte)'D')[i] += (ushort)(i + 1);
            }
        }

        public void Read(byte device, int byteOffset, byte[] buf, int pos, int size)
        {
            lock (this)
            {
                Advance();
                ushort[] area = Area(device);
                for (int i = 0; i < size; i++)
                {
                    int b = byteOffset + i;
                    int word = (b / 2) % Words;
                    buf[pos + i] = (byte)(b % 2 == 0 ? area[word] & 0xFF : area[word] >> 8);
                }
            }
        }
    }
}
