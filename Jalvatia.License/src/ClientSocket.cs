/*
 * Asks a license server over TCP whether this machine is registered and reports the expiry and
 * licence kind the server answers with. The machine is identified by a MAC string. Connect opens a
 * socket with a one-second connect wait, sends the MAC followed by '=', and reads one reply of the
 * form expireDate/appType/status. Any failure returns false with an explanatory message.
 * JalvatiaServerAuth.LicenseCheck supplies the address and port and copies the outputs into shared
 * static state.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Jalvatia.Common;

namespace Jalvatia.License {
    public class ClientSocket {
        /// <summary>
        /// Returns true only when the reply's third field is Already or Confirm. The out values
        /// start as empty string, -1 and empty, so every early return leaves them defined.
        /// </summary>
        public static bool Connect(string serverIP, string serverPort, string macAddress, out string expireDate, out int appType, out string resultMsg) {
            bool result = false;
            expireDate = string.Empty;
            appType = -1;
            resultMsg = string.Empty;

            byte[] readBuf = new byte[1024];
            try {
                IPHostEntry ipHost = Dns.GetHostEntry(Dns.GetHostName());
                IPAddress ipAddr = IPAddress.Parse(serverIP);
                IPEndPoint ipEndPoint = new IPEndPoint(ipAddr, Convert.ToInt32(serverPort));

                //Create TCP/IP Socket using Socket Class Costructor 
                Socket sender = new Socket(ipAddr.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                try {
                    //try to connect
                    IAsyncResult async = sender.BeginConnect(ipEndPoint, null, null);
                    // Waits at most one second and ignores the wait result, checking Connected
                    // instead, so a slow server and a refused connection both take the failure
                    // branch.
                    async.AsyncWaitHandle.WaitOne(1 * 1000, true);

                    if (!sender.Connected) {
                        resultMsg = "Unable to connect to the server.";
                        result = false;
                        return result;
                    } else {
                        sender.EndConnect(async);

                        Console.WriteLine("Socket connected to {0}", sender.RemoteEndPoint.ToString());
                        // The trailing '=' is the terminator that ServerSocket.Start reads until
                        // and strips before looking up the MAC.
                        string msgStr = macAddress + "=";
                        byte[] msg_data = Encoding.Default.GetBytes(msgStr);
                        sender.Send(msg_data);

                        // One Receive into the 1024-byte buffer is taken as the whole reply; the
                        // server sends it in a single Send and then shuts the connection.
                        int bytesRec = sender.Receive(readBuf);
                        var recvMsg = Encoding.Default.GetString(readBuf, 0, bytesRec);
                        // A reply with fewer than three '/'-separated fields is an error text from
                        // the server, such as an expiry or capacity message, and is passed back as
                        // resultMsg.
                        if (recvMsg.Split('/').Length < 3) {
                            resultMsg = recvMsg;
                            result = false;
                            return result;
                        }

                        if (recvMsg.Split('/')[2].Equals("Already")) {
                            result = true;
                        } else if (recvMsg.Split('/')[2].Equals("Confirm")) {
                            result = true;
                        } else {
                            resultMsg = recvMsg;
                            result = false;
                        }

                        // Expiry and type are parsed even when the status is neither Already nor
                        // Confirm. A non-numeric second field throws FormatException and ends in
                        // the general catch with false. Example: fields of an eight-digit date, 1
                        // and Confirm give that date, appType 1 and true.
                        expireDate = recvMsg.Split('/')[0];
                        appType = Convert.ToInt32(recvMsg.Split('/')[1]);
                        resultMsg = recvMsg;
                        return result;
                    }
                } catch (ArgumentNullException ae) {
                    ExceptionManager.Instance.Add(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "ClientSocket", "ArgumentNullException : " + ae.ToString(), true);
                    resultMsg = ae.Message;
                    result = false;
                    return result;
                } catch (SocketException se) {
                    ExceptionManager.Instance.Add(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "ClientSocket", "SocketException : " + se.ToString(), true);
                    resultMsg = se.Message;
                    result = false;
                    return result;
                } catch (Exception e) {
                    ExceptionManager.Instance.Add(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "ClientSocket", "Unexpected exception : " + e.ToString(), true);
                    resultMsg = e.Message;
                    result = false;
                    return result;
                } finally {
                    // Runs after every return above; only a connected socket is shut down and
                    // closed.
                    if (sender != null) {
                        if (sender.Connected) {
                            sender.Shutdown(SocketShutdown.Both);
                            sender.Close();
                        }
                    }
                }
            } catch (Exception e) {
                // Catches failures that happen before the socket exists, such as an unparsable IP
                // address or a non-numeric port.
                ExceptionManager.Instance.Add(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "ClientSocket", e.ToString(), true);
                resultMsg = e.Message;
                result = false;
                return result;
            }
        }
    }
}
