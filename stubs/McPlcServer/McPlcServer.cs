// STAND-IN: this program is not a PLC. It stands in for a Mitsubishi PLC on Ethernet so that
// MitsubishiPlc/MitsubishiManager (Jalvatia.PLC.Library) have something to talk to on this
// machine. It listens on 127.0.0.1 only and answers MC protocol 3E binary frames from its own
// in-memory device image:
// batch read 0x0401 (word units), random read 0x0403 (Q series) and block read 0x0406 (R series).
// SD260-SD307 hold non-zero device limits, and a counter advances
// X0-XF, Y0-YF, M0-M15 and D0-D9 every 100 ms so that a collection sees values change.
// It stands for a CPU that is not an R series: its scan time varies, SD520/521 hold the current,
// SD524/525 the minimum and SD526/527 the maximum so far (ms, then us), so min <= current <= max.
//
// Start: mono McPlcServer.exe PORT   (PORT 0 picks a free port; the port is printed on stdout)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace McPlcServer
{
    public class McServer
    {
        #region Constants
        // End codes sent back on a refused request.
        private const ushort END_OK              = 0x0000;
        private const ushort END_BAD_DEVICE      = 0xC056;
        private const ushort END_BAD_COMMAND     = 0xC059;
        private const ushort END_BAD_LENGTH      = 0xC061;

        // Device codes stored as bits (bit n is bit n % 16 of word n / 16). All others are words.
        private static readonly HashSet<byte> BitCodes = new HashSet<byte>
        {
            0x90, 0x91, 0x92, 0x93, 0x94, 0x98, 0x9C, 0x9D, 0xA0, 0xA1, 0xA2, 0xA3, 0xC0, 0xC1, 0xC3, 0xC4, 0xC6, 0xC7
        };
        private static readonly HashSet<byte> WordCodes = new HashSet<byte>
        {
            0xA8, 0xA9, 0xAF, 0xB0, 0xB4, 0xB5, 0xC2, 0xC5, 0xC8, 0xCC
        };
        private const byte X = 0x9C, Y = 0x9D, M = 0x90, D = 0xA8, SD = 0xA9;
        #endregion

        #region Members
        // Device code -> word index -> value. Missing words read as 0.
        private readonly Dictionary<byte, Dictionary<int, ushort>> _memory = new Dictionary<byte, Dictionary<int, ushort>>();
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private TcpListener _listener;
        private Timer _ticker;
        private int _tick;
        private int _minScan = int.MaxValue, _maxScan;

        public int Port { get; private set; }
        #endregion

        public McServer()
        {
            // Limits as MitsubishiManager.SetAddressMaxValue maps them: index i is SD(260 + i).
            // The R mapping adds word i + 1 * 256 to each even word; the Q mapping reads single
            // words at 30, 31, 33 ... 45 and pairs at 22 ... 29, 46. Even words and the Q single
            // words get 32768, so every limit is large on both series.
            for (int i = 0; i < 48; i++)
            {
                SetWord(SD, 260 + i, (ushort)((i % 2 == 0 || (i >= 31 && i <= 45)) ? 32768 : 0));
            }
            Advance(null);
        }

        #region Start / Stop
        public void Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _ticker = new Timer(Advance, null, 100, 100);
            new Thread(AcceptLoop) { IsBackground = true, Name = "McPlcServer accept" }.Start();
        }

        public void Stop()
        {
            if (_ticker != null) _ticker.Dispose();
            if (_listener != null) _listener.Stop();
            lock (_clients)
            {
                foreach (TcpClient client in _clients) client.Close();
                _clients.Clear();
            }
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    client.NoDelay = true;
                    lock (_clients) _clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true, Name = "McPlcServer client" }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }
        #endregion

        #region Device memory
        public ushort GetWord(byte code, int index)
        {
            lock (_memory)
            {
                Dictionary<int, ushort> area;
                ushort value;
                return _memory.TryGetValue(code, out area) && area.TryGetValue(index, out value) ? value : (ushort)0;
            }
        }

        public void SetWord(byte code, int index, ushort value)
        {
            lock (_memory)
            {
                Dictionary<int, ushort> area;
                if (!_memory.TryGetValue(code, out area)) _memory[code] = area = new Dictionary<int, ushort>();
                area[index] = value;
            }
        }

        // One 16-bit unit of a read: word device -> word start + k; bit device -> the 16 bits
        // from bit start + 16 * k (a whole stored word when the start is aligned to 16).
        private ushort ReadUnit(byte code, int start, int k)
        {
            if (!BitCodes.Contains(code)) return GetWord(code, start + k);

            int bit = start + 16 * k;
            if (bit % 16 == 0) return GetWord(code, bit / 16);

            int value = 0;
            for (int i = 0; i < 16; i++)
            {
                int n = bit + i;
                if ((GetWord(code, n / 16) >> (n % 16) & 1) != 0) value |= 1 << i;
            }
            return (ushort)value;
        }

        // Every 100 ms: X0-XF, Y0-YF and M0-M15 count (X0/Y0/M0 toggle fastest), D0 counts
        // ticks, D1 seconds, D2-D9 saw-tooth at different rates, the scan time varies.
        private void Advance(object state)
        {
            lock (_memory)
            {
                int t = _tick++;
                SetWord(M, 0, (ushort)t);
                SetWord(X, 0, (ushort)(t >> 1));
                SetWord(Y, 0, (ushort)(t >> 2));
                SetWord(D, 0, (ushort)t);
                SetWord(D, 1, (ushort)(t / 10));
                for (int i = 2; i < 10; i++) SetWord(D, i, (ushort)((t * i) % 1000));
                int scan = 900 + t % 7 * 100;
                _minScan = Math.Min(_minScan, scan);
                _maxScan = Math.Max(_maxScan, scan);
                SetWord(SD, 520, (ushort)(scan / 1000)); SetWord(SD, 521, (ushort)(scan % 1000));
                SetWord(SD, 524, (ushort)(_minScan / 1000)); SetWord(SD, 525, (ushort)(_minScan % 1000));
                SetWord(SD, 526, (ushort)(_maxScan / 1000)); SetWord(SD, 527, (ushort)(_maxScan % 1000));
            }
        }
        #endregion

        #region Frames
        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] header = new byte[9];
                while (ReadExact(stream, header, 9))
                {
                    // 50 00 | net | pc | io(2) | station | length(2) = bytes after the header.
                    if (header[0] != 0x50 || header[1] != 0x00) break;
                    int length = header[7] | header[8] << 8;
                    byte[] body = new byte[length];
                    if (!ReadExact(stream, body, length)) break;

                    List<byte> data = new List<byte>();
                    ushort endCode = length < 6 ? END_BAD_LENGTH : Execute(body, data);
                    if (endCode != END_OK) data.Clear();

                    // D0 00 | net | pc | io(2) | station | length(2) = 2 + data | end code(2) | data
                    byte[] reply = new byte[11 + data.Count];
                    reply[0] = 0xD0;
                    Array.Copy(header, 2, reply, 2, 5);
                    reply[7] = (byte)(2 + data.Count);
                    reply[8] = (byte)((2 + data.Count) >> 8);
                    reply[9] = (byte)endCode;
                    reply[10] = (byte)(endCode >> 8);
                    data.CopyTo(reply, 11);
                    stream.Write(reply, 0, reply.Length);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
            finally
            {
                lock (_clients) _clients.Remove(client);
                client.Close();
            }
        }

        // body: monitor timer(2) | command(2) | subcommand(2) | request data
        private ushort Execute(byte[] body, List<byte> data)
        {
            int command = body[2] | body[3] << 8;
            int subcommand = body[4] | body[5] << 8;
            int p = 6;
            int rest = body.Length - p;
            if (subcommand != 0) return END_BAD_COMMAND;

            lock (_memory)
            {
                switch (command)
                {
                    case 0x0401:
                        // devno(3) code(1) points(2) -> points words
                        if (rest != 6) return END_BAD_LENGTH;
                        return ReadBlock(body, p, body[p + 4] | body[p + 5] << 8, data);

                    case 0x0403:
                        // word points(1) dword points(1) + each devno(3) code(1) -> 2 or 4 bytes
                        if (rest < 2) return END_BAD_LENGTH;
                        int words = body[p], dwords = body[p + 1];
                        if (rest != 2 + 4 * (words + dwords)) return END_BAD_LENGTH;
                        for (int i = 0; i < words + dwords; i++)
                        {
                            ushort code = ReadBlock(body, p + 2 + 4 * i, i < words ? 1 : 2, data);
                            if (code != END_OK) return code;
                        }
                        return END_OK;

                    case 0x0406:
                        // word blocks(1) bit blocks(1) + each devno(3) code(1) points(2) -> points words
                        if (rest < 2) return END_BAD_LENGTH;
                        int blocks = body[p] + body[p + 1];
                        if (rest != 2 + 6 * blocks) return END_BAD_LENGTH;
                        for (int i = 0; i < blocks; i++)
                        {
                            int at = p + 2 + 6 * i;
                            ushort code = ReadBlock(body, at, body[at + 4] | body[at + 5] << 8, data);
                            if (code != END_OK) return code;
                        }
                        return END_OK;

                    default:
                        return END_BAD_COMMAND;
                }
            }
        }

        // Appends `points` 16-bit units, low byte first, from the device named at body[at].
        private ushort ReadBlock(byte[] body, int at, int points, List<byte> data)
        {
            int start = body[at] | body[at + 1] << 8 | body[at + 2] << 16;
            byte code = body[at + 3];
            if (!BitCodes.Contains(code) && !WordCodes.Contains(code)) return END_BAD_DEVICE;

            for (int k = 0; k < points; k++)
            {
                ushort value = ReadUnit(code, start, k);
                data.Add((byte)value);
                data.Add((byte)(value >> 8));
            }
            return END_OK;
        }

        private static bool ReadExact(Stream stream, byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n == 0) return false;
                done += n;
            }
            return true;
        }
        #endregion
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono McPlcServer.exe PORT");
                return 2;
            }

            McServer server = new McServer();
            server.Start(port);
            Console.WriteLine("McPlcServer (PLC stand-in) listening on 127.0.0.1:" + server.Port);
            Console.Out.Flush();

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
