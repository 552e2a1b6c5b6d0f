/*
 * Runs a blocking TCP listener on port 13 of the device's IPv4 address and hands each incoming
 * message to SocketHelper. The constructor starts a timer and then enters CreateListener, which
 * publishes the address in Validador.socketURL and registers the device with the web service when
 * the link allows. It then loops accepting clients. Each timer tick compares the published address
 * with the current one and rebuilds the listener on the shared Validador.SocketServer when the
 * address changed or the listener is missing or unbound.
 */
using System;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using SICRET_PDA.Logic;

namespace SICRET_PDA
{
    public class SocketServer
    {
        private static Object lockerSync = new Object();

        private Timer timer;
        private TimerCallback timerDelegate;
        private delegate void ExecuteTimer(Object value);

        public TcpListener tcpListener = null;

        public SocketServer()
        {
            // Create mandatory parameters for Threading Timer
            timerDelegate = new TimerCallback(DelegateInvoke);

            // First tick after 20 seconds, then every 100 seconds; the timer is created before
            // CreateListener because that call blocks the constructor while the accept loop runs.
            timer = new Timer(timerDelegate, null, 20000, 1000 * 100);

            CreateListener();
        }

        /// <summary>
        /// Returns the last IPv4 address in the host entry, or an empty string when there is none.
        /// </summary>
        private string GetIpAddress()
        {
            System.Net.IPHostEntry ipHostEntry = Dns.GetHostEntry((Dns.GetHostName()));
            string ipString = "";

            foreach (IPAddress ipAddress in ipHostEntry.AddressList)
            {
                if (ipAddress.AddressFamily.ToString() == "InterNetwork")
                {
                    ipString = ipAddress.ToString();
                }
            }
            return ipString;
        }

        public void CreateListener()
        {
            try
            {
                Validador.socketURL = GetIpAddress();

                if (!string.IsNullOrEmpty(Validador.socketURL))
                {
                    // Addresses starting with "169" get no listener, so socketURL keeps the bare
                    // address without a port.
                    if (!Validador.socketURL.StartsWith("169"))
                    {
                        tcpListener = new TcpListener(IPAddress.Parse(Validador.socketURL), 13);
                        Validador.socketURL += ":13";
                        if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                        {
                            NetHelper.WebService.RegisterPDA(DeviceInfo.GetInstance(), Validador.internationalization.TranslateString("Main_Version"), Validador.CurrentPlant.Id, Validador.socketURL);
                        }
                        
                        tcpListener.Start();
                        while (true)
                        {
                            try
                            {
                                if (!tcpListener.Server.IsBound)
                                {
                                    break;
                                }

                                Thread.Sleep(1000);
                                // AcceptTcpClient blocks until a client connects; the message is
                                // taken from a single Read of at most 2048 bytes and passed with
                                // the open client and stream to SocketHelper.
                                TcpClient clientSocket = tcpListener.AcceptTcpClient();
                                Byte[] bytesFrom = new Byte[2048];
                                NetworkStream networkStream = clientSocket.GetStream();
                                networkStream.Read(bytesFrom, 0, bytesFrom.Length);
                                SocketHelper sockHelp = new SocketHelper();
                                sockHelp.processMsg(clientSocket, networkStream, bytesFrom);

                            }
                            catch (ThreadAbortException)
                            {
                                // Stops the listener after any error; the loop keeps accepting
                                // only while the listener's socket still reports itself bound.
                                closeSocket();
                            }
                            catch (Exception)
                            {
                                closeSocket();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                closeSocket();
            }
        }

        public void closeSocket()
        {
            try
            {
                tcpListener.Stop();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Timer callback; exceptions are swallowed so a failing reconnect attempt does not escape
        /// on the timer thread.
        /// </summary>
        public void DelegateInvoke(Object obj)
        {
            try
            {
                TryToReconnectSocket();
            }
            catch (Exception)
            {
            }
        }

        private void TryToReconnectSocket()
        {
            try
            {
                if (Validador.socketURL.Split(':')[0] != GetIpAddress())
                {
                    closeSocket();
                    System.Threading.Thread.Sleep(2000);
                    Validador.SocketServer.CreateListener();
                }
                else
                {
                    if (Validador.SocketServer != null && Validador.SocketServer.tcpListener == null)
                    {
                        Validador.SocketServer.CreateListener();
                    }
                    else if (Validador.SocketServer != null && Validador.SocketServer.tcpListener != null && Validador.SocketServer.tcpListener.Server == null)
                    {
                        Validador.SocketServer.CreateListener();
                    }
                    else if (Validador.SocketServer != null && Validador.SocketServer.tcpListener != null && Validador.SocketServer.tcpListener.Server != null && !Validador.SocketServer.tcpListener.Server.IsBound)
                    {
                        Validador.SocketServer.CreateListener();
                    }
                }
            }catch(Exception){
            }
        }
    }
}
