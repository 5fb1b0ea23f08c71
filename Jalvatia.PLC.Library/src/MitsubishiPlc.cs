/*
 * Reads data from a Mitsubishi PLC in one of two ways: raw MC-protocol frames over TCP or UDP, or
 * the ActProgType driver for the GXDEV connection type. The constructor picks the transport, and
 * Connect must run before any read, because the TCP stream and the driver connection are only
 * opened there. On the Ethernet path, ReadData builds a frame through McCommand and hands it to
 * TryExecutionMultiBlock, which resends through ExecuteMultiBlock until McCommand accepts the
 * reply. SetResponse then strips the 11-byte header and returns the end code. The GXDEV reads call
 * the driver directly and copy its 16-bit words into the byte buffer.
 */
using Jalvatia.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

using ActProgTypeLib; //46G67
using System.Linq;

namespace Jalvatia.PLC.Library
{
    /// <summary>
    /// Mitsubishi PLC 
    ///  - ReadData 함수는 int형을 반환하는데 정상인 경우 1이 아니라 0을 읽어옵니다.
    ///    첫번째 정수는 Header 길이를 의미하는데 0번째에서 10번째까지는 Header, 11번째부터 실제 순차적으로 bit가 쌓여있습니다.
    /// 
    /// # MC Protocol(MELSEC)
    /// 
    /// ## Configuration
    /// 
    /// -- MITSUBISHI 공식 사이트
    /// http://www.mitsubishielectric.com/fa/products/drv/plc/notice/mcprotocoltoolfx.html
    /// 
    /// -- Protocol Tool Configuration(MELSOFT) 참고 문서
    /// http://www.mitsubishielectric.com/fa/products/drv/plc/notice/pr_comm_plc_tool_k.html
    /// 
    /// # MX Component Technical data
    /// 
    /// ## 사용설명서(영문)
    /// http://www.mitsubishielectric.com/fa/products/drv/plc/softwaretools/dl/e@mxcomponent_manual.pdf
    /// 
    /// </summary>
    public class MitsubishiPlc : IPlc, IDisposable
    {
        #region Public Properties - IPlc member
        /// <summary>
        /// Connect recomputes this from the live socket state each time it is called, and
        /// DisConnect clears it on the TCP path. On GXDEV it becomes true only when Open returns 0.
        /// </summary>
        public bool Connected { get; private set; }
        public CONNECT_TYPE ConnectionType { get; set; }
        public string CPUType { get; set; }
        public string ConnectionString { get; set; }
        public byte[] CommandPacket { get; set; }

        /// <summary>
        /// Created empty by the constructor; RemoveAll clears the list but keeps the same instance.
        /// </summary>
        private List<MitsubishiDeviceInfo> _lstDevice;
        public List<MitsubishiDeviceInfo> MitsubishiDeviceList { get { return _lstDevice; } }

        private List<MitsubishiDeviceInfo> _lstBatchDevice;
        public List<MitsubishiDeviceInfo> MitsubishiBatchDeviceList { get { return _lstBatchDevice; } }

        #endregion

        #region Members
        public McFrame CommandFrame { get; set; }
        public ETHERNET_TYPE EthType { get; set; }
        public string HostName { get; set; }
        public int PortNumber { get; set; }
        /// <summary>
        /// Only one of the two clients is created, chosen by EthType. After a timed-out connect or
        /// a disconnect, TCPClient is replaced with a new instance, because a closed TcpClient
        /// cannot connect again.
        /// </summary>
        private TcpClient TCPClient { get; set; }
        private UdpClient UDPClient { get; set; }
        /// <summary>
        /// Set only when a TCP connect completes; ExecuteMultiBlock writes to it, so Connect has to
        /// succeed before any TCP read.
        /// </summary>
        private NetworkStream Stream { get; set; }
        /// <summary>
        /// Created only for Ethernet connections; ReadData with a byte list and SetCommandPacket
        /// both build their frames through it.
        /// </summary>
        private McCommand Command { get; set; }
        #endregion

        #region Constructor & Destructor

        // 생성자(Ethernet 변수)
        public MitsubishiPlc(CONNECT_TYPE conType, string iHostName, int iPortNumber, ETHERNET_TYPE ethType, McFrame frame = McFrame.MC3E, string CPUType = "")
        {
            this.ConnectionType = conType;
            this.CPUType = CPUType;
            _lstDevice = new List<MitsubishiDeviceInfo>();
            _lstBatchDevice = new List<MitsubishiDeviceInfo>();

            // Any other connection type leaves both the sockets and the driver unset, so Connect
            // then just reports false.
            if (conType.Equals(CONNECT_TYPE.ETHERNET))
            {
                CreateEthernetDriver(iHostName, iPortNumber, ethType, frame);
            }
            else if (conType.Equals(CONNECT_TYPE.GXDEV))
            {
                CreateUSBDriver();
            }
        }

        private void CreateEthernetDriver(string iHostName, int iPortNumber, ETHERNET_TYPE ethType, McFrame frame)
        {
            this.CommandFrame = frame;
            this.Command = new McCommand(this.CommandFrame);
            this.EthType = ethType;
            this.HostName = iHostName;
            this.PortNumber = iPortNumber;

            if (ethType == ETHERNET_TYPE.Tcp)
            {
                this.TCPClient = new TcpClient();
            }
            else if (ethType == ETHERNET_TYPE.Udp)
            {
                // The local UDP socket is bound to the same port number that is later used as the
                // PLC's remote port.
                this.UDPClient = new UdpClient(iPortNumber);
            }
        }
        #region ActiveX Support
        /// <summary>
        /// Created only for GXDEV; the string-array ReadData and ReadBatchData call it directly.
        /// </summary>
        ActProgType _plcUSBDriver;
        private void CreateUSBDriver()
        {
            this._plcUSBDriver = new ActProgType();
        }
        #endregion
        #endregion

        #region IPlc 인터페이스 구현체 (Read,Write)
        /// <summary>
        /// PLC 접속
        /// </summary>
        /// <returns>Success:true Fail:false</returns>
        public bool Connect(string bstrConnection = "")
        {
            // Because this is taken from the existing socket state, calling Connect on a link that
            // is already open returns true without reconnecting.
            this.Connected = (this.TCPClient != null && this.TCPClient.Client != null && this.TCPClient.Connected)
                || (this.UDPClient != null && this.UDPClient.Client != null && this.UDPClient.Client.Connected);
            if (this.ConnectionType == CONNECT_TYPE.GXDEV)
            {
                if (_plcUSBDriver != null)
                {
                    // Any CPU type string containing "_R" selects the R-series codes here and in
                    // ActUnitType; every other string gets the Q-series codes.
                    _plcUSBDriver.ActCpuType = (this.CPUType.Contains("_R")) ? 0x1002 : 0xd4;          //Q_CPU = 0xd4, R_CPU = 0x1002
                    _plcUSBDriver.ActProtocolType = 0x0d;      //Any(USB/RS232C/Ethernet/CC-Link) = 0x0d
                    _plcUSBDriver.ActUnitType = (this.CPUType.Contains("_R")) ? 0x1004 : 0x16;           //Q_CPU = 0x16, R_CPU = 0x1004
                    // A nonzero Open result returns false at once; Connected keeps the false value
                    // it got from the socket check above.
                    if (this._plcUSBDriver.Open() == 0) Connected = true; else return false;
                }
            }
            else if (this.ConnectionType == CONNECT_TYPE.ETHERNET)
            {
                if (this.TCPClient != null)
                {
                    if (this.TCPClient.Connected == false)
                    {
                        #region KeepAlive 옵션 추가
                        //keep Alive
                        List<byte> lstInput = new List<byte>(12);
                        // The three 32-bit values form the keep-alive structure: on flag, idle
                        // time before the first probe, and interval between probes.
                        lstInput.AddRange(BitConverter.GetBytes(1u)); // 'On'
                        lstInput.AddRange(BitConverter.GetBytes(45000u)); // Time mill sec
                        lstInput.AddRange(BitConverter.GetBytes(5000u)); // interval mill sec
                        this.TCPClient.Client.IOControl(IOControlCode.KeepAliveValues, lstInput.ToArray(), null);
                        #endregion

                        #region PLC 접속 Timeout 핸들링 추가
                        // Starting the connect asynchronously and waiting on its handle lets the
                        // attempt give up after Timeout seconds, instead of blocking for the
                        // system connect timeout.
                        IAsyncResult result = TCPClient.BeginConnect(this.HostName, this.PortNumber, null, null); // TCP를 이용한 PLC 연결 소스

                        // Given in seconds; the wait multiplies it by 1000, so 1 means a 1000 ms
                        // wait.
                        int Timeout = 1;
                        try
                        {

                            if (!result.AsyncWaitHandle.WaitOne(Timeout * 1000, true))
                            {
                                // When the wait times out, the client is closed and replaced,
                                // Connected stays false, and the method returns false.
                                TCPClient.Close();
                                TCPClient.Dispose();
                                TCPClient = new TcpClient();
                            }
                            else
                            {
                                // EndConnect throws if the connect failed; the catch logs the
                                // error and Connected keeps its earlier value.
                                TCPClient.EndConnect(result);
                                Stream = TCPClient.GetStream();
                                this.Connected = TCPClient.Connected;
                            }
                        }
                        catch (Exception ex1)
                        {
                            #region Exception Handling
                            Jalvatia.Common.ExceptionManager.Instance.Add(this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, this.HostName, ex1, true);
                            #endregion
                        }
                        finally
                        {
                            // Runs on timeout, success and exception alike, so the wait handle is
                            // released whatever the outcome.
                            result.AsyncWaitHandle.Close();
                        }
                        #endregion
                    }
                }
                else if (this.UDPClient != null)
                {
                    if (!this.UDPClient.Client.Connected)
                    {
                        // For UDP, Connect only fixes the default remote host; no packet is
                        // exchanged, so Connected becomes true without the PLC answering.
                        this.UDPClient.Connect(this.HostName, this.PortNumber);
                        this.Connected = true;
                    }
                }
            }

            return this.Connected;
        }

        /// <summary>
        /// PLC 접속 끊기
        /// </summary>
        /// <returns></returns>
        public bool DisConnect()
        {
            if (this.ConnectionType == CONNECT_TYPE.GXDEV)
            {
                if (_plcUSBDriver != null)
                {
                    // The GXDEV disconnect reports success only when the driver's Close returns 0.
                    return this._plcUSBDriver.Close() == 0;
                }
                else
                {
                    return false;
                }
            }
            else if (this.ConnectionType == CONNECT_TYPE.ETHERNET)
            {
                if (TCPClient != null)
                {
                    // All three branches end with a new TcpClient, so the next Connect starts from
                    // an unused socket. Stream keeps referring to the old stream until a later
                    // connect replaces it.
                    if ((TCPClient.Client != null) && TCPClient.Connected == true)
                    {
                        TCPClient.Close();
                        TCPClient = new TcpClient();
                    }
                    else if ((TCPClient.Client != null))
                    {
                        TCPClient.Close();
                        TCPClient.Dispose();
                        TCPClient = new TcpClient();
                    }
                    else
                    {
                        //TCPClient 연결하면 처음에 mclient.Client == null 
                        //실제 연결 시도 안한거니까 다시 TCPClient로 시작함
                        TCPClient = new TcpClient();
                    }
                    this.Connected = false;
                    return true;
                }
            }

            // UDP links and unknown connection types land here; the UDP client itself is closed
            // only in Dispose.
            return false;
        }

        public int ReadData(ref byte[] newResponse, byte[] list = null)
        {
            try
            {
                int frameHeaderLength = 11;
                // Set before the send, so if any later step throws, the caller still holds an
                // 11-byte zeroed buffer along with the -1 result.
                newResponse = new byte[frameHeaderLength];

                // Wraps the caller's device bytes in a frame with command 0x0403 and subcommand 0.
                byte[] iCommand = this.Command.SetCommandMC3E(0x0403u, 0, list);
                byte[] iResponse = TryExecutionMultiBlock(iCommand, frameHeaderLength);
                // Returns the 16-bit end code taken from the header, which the class note says is
                // 0 for a normal reply. Any exception, including the retry limit being reached,
                // becomes -1.
                return SetResponse(ref newResponse, iResponse);
            }
            catch (Exception e)
            {
                return -1;
            }
        }
      


        #region Perfomance Improvement
        public int ReadData(ref byte[] newResponse, string[] arrDevice)
        {
            try
            {
                // Holds one 16-bit word per device. Passing ary[0] as the out argument lets the
                // driver fill the whole array starting at its first element.
                short[] ary = new short[arrDevice.Length];
                // The device names reach the driver as a single newline-separated string, with the
                // count passed alongside.
                string deviceNames = string.Join("\n", arrDevice);
                int iRes = _plcUSBDriver.ReadDeviceRandom2(deviceNames, arrDevice.Length, out ary[0]);
                // Every word becomes two bytes in memory order; for example, three devices give a
                // 6-byte response.
                newResponse = new byte[ary.Length * 2];
                Buffer.BlockCopy(ary, 0, newResponse, 0, newResponse.Length);
                return iRes;
            }
            catch (Exception e)
            {
                return -1;
            }
        }
        public int ReadBatchData(ref byte[] newResponse, KeyValuePair<string, int> dicBatchRead)
        {
            try
            {
                // Key names the first device and Value is the word count. A count of 0 makes ary
                // empty, so ary[0] throws and the method returns -1.
                short[] ary = new short[dicBatchRead.Value];
                int iRes = _plcUSBDriver.ReadDeviceBlock2(dicBatchRead.Key, dicBatchRead.Value, out ary[0]);
                newResponse = new byte[ary.Length * 2];
                Buffer.BlockCopy(ary, 0, newResponse, 0, newResponse.Length);
                return iRes;
                
            }
            catch (Exception e)
            {
                return -1;
            }
        }
        #endregion

        #endregion

        // Command Packet에 문제가 있으면 다시 전송하는 로직
        private byte[] TryExecutionMultiBlock(byte[] iCommand, int frameHeaderLength)
        {
            // The first ten replies are checked. If all ten are rejected, an eleventh send is
            // made, and the exception is thrown before that reply is checked.
            int retryCount = 10; //46G65
            byte[] response;
            do
            {
                // Each attempt resends the identical frame; a reply counts as accepted only when
                // IsIncorrectResponse returns false for the 11-byte header length.
                response = ExecuteMultiBlock(iCommand);
                retryCount--;   //46G65
                if (retryCount < 0)  //46G65
                {
                    throw new Exception("PLC Error.");
                }
            }
            while (Command.IsIncorrectResponse(response, frameHeaderLength));

            return response;
        }

        #region byte[] command -> byte[] response
        private byte[] ExecuteMultiBlock(byte[] iCommand)
        {
            byte[] iResponse;
            if (this.EthType == ETHERNET_TYPE.Tcp)
            {
                // Uses the stream opened by Connect; it stays null until a TCP connect has
                // succeeded.
                NetworkStream networkStream = Stream;

                networkStream.Write(iCommand, 0, iCommand.Length);
                networkStream.Flush();

                using (MemoryStream ms = new MemoryStream())
                {
                    #region 46G67 수정 -  30240bytes 만큼 받아야 하는데 들어오는 만큼만 받으므로 반복 처리하도록 처리함.
                    byte[] buffer = new byte[256];
                    int bytesRead;
                    // The loop ends once nothing more is buffered and the 9-byte header and the
                    // length it gives have arrived. Replies over 256 bytes are gathered across
                    // several reads.
                    do
                    {
                        // Each read waits at most 1000 ms. A timeout throws, and the public read
                        // methods turn that into -1.
                        networkStream.ReadTimeout = 1000;
                        bytesRead = networkStream.Read(buffer, 0, buffer.Length);
                        // A read of 0 bytes means the remote side closed the connection.
                        if (bytesRead == 0)
                        {
                            throw new Exception("disconnected");
                        }

                        // The loop reads header bytes 7 and 8 as the length of the data that
                        // follows the 9-byte header. If those bytes give 6, for example, reading
                        // continues until at least 15 bytes are collected.
                        ms.Write(buffer, 0, bytesRead);
                    } while (networkStream.DataAvailable || ms.Length < 9 || ms.Length < 9 + BitConverter.ToUInt16(ms.GetBuffer(), 7));
                    #endregion
                    iResponse = ms.ToArray();
                }
            }
            else if (this.EthType == ETHERNET_TYPE.Udp)
            {
                UdpClient client = UDPClient;
                client.Send(iCommand, iCommand.Length);

                using (MemoryStream ms = new MemoryStream())
                {
                    // Receive blocks for the first datagram and overwrites udpEndPoint with the
                    // sender. Datagrams that are already queued are appended to the same reply.
                    IPEndPoint udpEndPoint = new IPEndPoint(IPAddress.Parse(HostName), PortNumber);
                    do
                    {
                        byte[] buffer = client.Receive(ref udpEndPoint);
                        ms.Write(buffer, 0, buffer.Length);
                    }
                    while (client.Available > 0);

                    iResponse = ms.ToArray();
                }
            }
            else { return null; }

            return iResponse;
        }
        #endregion

        /// <summary>
        /// Copies everything after the 11-byte header into newResponse and returns header bytes 9
        /// and 10 as the end code. A 13-byte reply, for example, yields 2 data bytes. A reply
        /// shorter than 11 bytes throws, and the callers turn that into -1.
        /// </summary>
        private int SetResponse(ref byte[] newResponse, byte[] iResponse)
        {
            int frameHeaderLength = 11;

            newResponse = new byte[iResponse.Length - frameHeaderLength];
            Array.Copy(iResponse, frameHeaderLength, newResponse, 0, newResponse.Length);

            byte[] responseState = { iResponse[frameHeaderLength - 2], iResponse[frameHeaderLength - 1] };
            return BitConverter.ToUInt16(responseState, 0);
        }

        public void Dispose()
        {
            // On TCP, DisConnect leaves a new, unconnected TcpClient behind, while the UDP client
            // is closed here.
            this.DisConnect();
            if (this.UDPClient != null) this.UDPClient.Close();
        }

        /// <summary>
        /// Sends a frame the caller has already built, such as one from SetCommandPacket,
        /// unchanged. It gets the same retry, header stripping and -1 on failure as ReadData.
        /// </summary>
        public int TestReadData(ref byte[] bufRead, byte[] commandFrame)
        {
            int frameHeaderLength = 11;

            try
            {
                byte[] iResponse = TryExecutionMultiBlock(commandFrame, frameHeaderLength);

                return SetResponse(ref bufRead, iResponse);
            }
            catch (Exception e)
            {
                return -1;
            }
        }

        /// <summary>
        /// Builds a frame for any command number with subcommand 0, using the Ethernet-only Command
        /// object.
        /// </summary>
        public byte[] SetCommandPacket(byte[] iData, uint commandNum)
        {
            return this.Command.SetCommandMC3E(commandNum, 0, iData);
        }

        #region IPlc members the MC protocol link does not need
        // The driver is made by the constructor and each packet carries its own command frame,
        // so there are no comm objects to prepare here.
        public void InitPLC(CONNECT_TYPE conType, string conStr)
        {
            // Records the values only; the sockets or driver stay as the constructor created them.
            this.ConnectionType = conType;
            this.ConnectionString = conStr;
        }

        public void InitCommObjects(IPackets packets) { }

        public void SetCommDriverPacket(IPacket packet, object obj = null) { }

        /// <summary>
        /// Both lists are cleared in place, so any reference obtained earlier through the list
        /// properties sees the now-empty list.
        /// </summary>
        public void RemoveAll()
        {
            _lstDevice.Clear();
            _lstBatchDevice.Clear();
        }
        #endregion
    }
}
