/*
 * Serves license requests in a single blocking loop that accepts one TCP client at a time on port
 * 11000. For each client it reads a MAC terminated by '=', asks JalvatiaServerAuth.IsValidClient,
 * sends one reply and closes the connection. Newly confirmed clients are announced through
 * UEventAddClient. Start blocks until the listener fails or Close is called.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Linq;
using Jalvatia.Common;

namespace Jalvatia.License {
    /// <summary>
    /// Raised with the expiry, licence kind and MAC of a client registered for the first time.
    /// </summary>
    public delegate void UEventHandlerAddClient(string expireDate, int appType, string clientKey);

    public class ServerSocket {
        public static event UEventHandlerAddClient UEventAddClient;
        /// <summary>
        /// Reset for each connection; it holds first the request and then the reply.
        /// </summary>
        private static string data = null;
        private static Socket listener;

        public static void Start() {
            byte[] bytes = new byte[1024];
            IPHostEntry ipHost = Dns.GetHostEntry(Dns.GetHostName());
            IPAddress ipAddr = ipHost.AddressList.Last();
            // Binds every local IPv4 address on a fixed port; Listen allows a queue of 10.
            IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Any, 11000);
            listener = new Socket(ipAddr.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

            try {
                listener.Bind(localEndPoint);
                listener.Listen(10);

                while (true) {
                    Console.WriteLine("<-- Server Listen Ready -->");
                    Console.WriteLine("Waiting for a connection...");
                    Socket handler = listener.Accept();
                    data = null;

                    // Keeps receiving until an '=' has arrived, since TCP may deliver the request
                    // in pieces.
                    do {
                        int bytesRec = handler.Receive(bytes);
                        data += Encoding.Default.GetString(bytes, 0, bytesRec);
                    } while (data.IndexOf("=") <= -1);

                    Console.WriteLine("Text received : {0}", data);
                    // Drops the last character, the '=' terminator, leaving the MAC; this relies
                    // on '=' being the final character received.
                    data = data.Substring(0, data.Length - 1);

                    string expireDate = string.Empty;
                    int appType = -1;
                    string resultMsg = string.Empty;

                    if (JalvatiaServerAuth.IsValidClient(data, out expireDate, out appType, out resultMsg)) {
                        // Confirm and Already get the reply expireDate/appType/status, the shape
                        // ClientSocket.Connect accepts; other outcomes send the bare message.
                        if (resultMsg.Equals("Confirm") && UEventAddClient != null) {
                            UEventAddClient?.Invoke(expireDate, appType, data);
                            data = expireDate + "/" + appType.ToString() + "/" + resultMsg;
                        } else if (resultMsg.Equals("Already")) {
                            data = expireDate + "/" + appType.ToString() + "/" + resultMsg;
                        } else {
                            data = resultMsg;
                        }
                    } else {
                        data = resultMsg;
                    }

                    byte[] msg = Encoding.Default.GetBytes(data);
                    handler.Send(msg);
                    handler.Shutdown(SocketShutdown.Both);
                    handler.Close();
                }
            } catch (Exception e) {
                // Any exception, including the one Accept throws after Close, ends the loop and
                // returns from Start.
                ExceptionManager.Instance.Add(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "ServerSocket", e.ToString(), true);
            }
        }

        /// <summary>
        /// Closing the listening socket makes a pending Accept in Start throw.
        /// </summary>
        public static void Close() {
            listener.Close();
        }
    }
}
