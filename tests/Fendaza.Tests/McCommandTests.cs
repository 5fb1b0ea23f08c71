/*
 * Checks the MC protocol command class and the Mitsubishi driver without a PLC. One test compares
 * a built 3E frame with its expected bytes, one feeds whole, cut and error replies to the response
 * check, and one runs a loopback TCP listener that sends a reply in two writes to see that the
 * driver joins them.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Jalvatia.Common;
using Jalvatia.PLC.Library;
using Xunit;

namespace Fendaza.Tests
{
    public class McCommandTests
    {
        [Fact]
        public void Frame3EHoldsHeaderLengthCommandAndData()
        {
            // The six data bytes come out unchanged at the end of the frame.
            byte[] frame = new McCommand(McFrame.MC3E).SetCommandMC3E(0x0403u, 0, new byte[] { 0x00, 0x01, 0x08, 0x02, 0x00, 0xA9 });

            // The command value 0x0403 appears low byte first, as 0x03, 0x04.
            Assert.Equal(new byte[] { 0x50, 0x00, 0x00, 0xFF, 0xFF, 0x03, 0x00, 12, 0x00, 0x10, 0x00, 0x03, 0x04, 0x00, 0x00,
                0x00, 0x01, 0x08, 0x02, 0x00, 0xA9 }, frame);
        }

        [Fact]
        public void ResponseIsIncorrectOnlyWhenAnOkReplyIsShortOfItsLength()
        {
            var command = new McCommand(McFrame.MC3E);
            // 15 bytes; cut is the same reply ended two bytes early at 13, and error is a shorter
            // 11-byte reply.
            byte[] whole = { 0xD0, 0, 0, 0xFF, 0xFF, 0x03, 0, 0x06, 0, 0, 0, 1, 2, 3, 4 };
            byte[] cut = { 0xD0, 0, 0, 0xFF, 0xFF, 0x03, 0, 0x06, 0, 0, 0, 1, 2 };
            byte[] error = { 0xD0, 0, 0, 0xFF, 0xFF, 0x03, 0, 0x02, 0, 0x51, 0xC0 };

            // Only the cut reply is flagged; the whole reply and the error reply both pass.
            Assert.False(command.IsIncorrectResponse(whole, 11));
            Assert.True(command.IsIncorrectResponse(cut, 11));
            Assert.False(command.IsIncorrectResponse(error, 11));
        }

        [Fact]
        public void ReplyArrivingInTwoPartsIsReadWhole()
        {
            // Port 0 lets the system choose a free port, which is then read back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task plc = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    // Consumes one request before replying.
                    stream.Read(new byte[256], 0, 256);
                    byte[] reply = { 0xD0, 0, 0, 0xFF, 0xFF, 0x03, 0, 0x04, 0, 0, 0, 0x34, 0x12 };
                    // 11 bytes first, then after 100 ms the last two, so a single read cannot get
                    // the whole reply.
                    stream.Write(reply, 0, 11);
                    Thread.Sleep(100);
                    stream.Write(reply, 11, 2);
                    Thread.Sleep(100);
                }
            });
            MitsubishiPlc driver = new MitsubishiPlc(CONNECT_TYPE.ETHERNET, "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, ETHERNET_TYPE.Tcp);
            Assert.True(driver.Connect());

            byte[] data = null;
            // A return of 0 with exactly the two trailing bytes shows the parts were joined.
            Assert.Equal(0, driver.ReadData(ref data));
            Assert.Equal(new byte[] { 0x34, 0x12 }, data);
            // Waits for the server task to finish before stopping the listener.
            plc.Wait();
            listener.Stop();
        }
    }
}
