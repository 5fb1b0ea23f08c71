// STAND-IN: this program is not the licence server. It stands in for it so that
// JalvatiaServerAuth.LicenseCheck -> ClientSocket.Connect (Jalvatia.License) has a server to
// talk to on this machine, and it ALWAYS REFUSES: it issues no licence, keeps no client list and
// never answers "Already" or "Confirm". For each client it accepts, reads until '=' (the client sends
// "<MAC>="), answers "Expired Date" at once (no '/', so the client sees a refusal) and closes.
// It listens on 127.0.0.1 only.
//
// Start: mono LicenseServer.exe PORT   (PORT 0 picks a free port; the port is printed on stdout)
// The client finds it through ./fendaza_server_info.config holding "127.0.0.1/PORT".
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace LicenseServer
{
    public static class Program
    {
        // The refusal sent to every client; it holds no '/', so ClientSocket.Connect returns false.
        private const string REFUSAL = "Expired Date";

        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono LicenseServer.exe PORT");
                return 2;
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("LicenseServer (licence server stand-in, always refuses) listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            Console.Out.Flush();

            while (true)
            {
                using (Socket handler = listener.AcceptSocket())
                {
                    try
                    {
                        handler.ReceiveTimeout = 5000;
                        byte[] buffer = new byte[1024];
                        string data = string.Empty;
                        // Reads until '=' as the client's protocol ends its key with it; a closed
                        // connection (0 bytes) ends the read as well.
                        while (data.IndexOf('=') < 0)
                        {
                            int bytesRec = handler.Receive(buffer);
                            if (bytesRec == 0) break;
                            data += Encoding.Default.GetString(buffer, 0, bytesRec);
                        }
                        Console.WriteLine("Refused : {0}", data.TrimEnd('='));
                        handler.Send(Encoding.Default.GetBytes(REFUSAL));
                        handler.Shutdown(SocketShutdown.Both);
                    }
                    catch (SocketException e)
                    {
                        Console.WriteLine("Client dropped : " + e.Message);
                    }
                }
            }
        }
    }
}
