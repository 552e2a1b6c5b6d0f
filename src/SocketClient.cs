/*
 * Static TCP client that sends and receives UTF-16 text and ends each outgoing message with '$'.
 * Connect replaces the socket and decoder, connects, and starts a thread running ReceiveMessage.
 * That loop decodes each read, appends it to m_readData, and lets Message.GetMessages extract
 * messages before dispatching each to ManageReceivedMessage. A failed or closed read calls
 * Connect, which starts a new read thread, and the old loop returns. The static fields are shared
 * between the reading thread and callers of SendMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using SICRET_PDA.Logic;

namespace SICRET_PDA
{
    public static class SocketClient
    {

        private static TcpClient m_clientSocket = new TcpClient();
        private static NetworkStream m_serverStream = null; 
        /// <summary>
        /// Holds decoded text across reads; it is passed by ref so Message.GetMessages can rewrite
        /// it.
        /// </summary>
        private static string m_readData = "";
        /// <summary>
        /// The decoder is stateful: it keeps an odd trailing byte between reads, so Connect
        /// replaces it to avoid joining bytes from different connections.
        /// </summary>
        private static Decoder m_decoder = ASCIIEncoding.Unicode.GetDecoder();

        public static void SendMessage(string message)
        {
            // UTF-16 uses two bytes per char, so "ab" becomes "ab$", which is 6 bytes. This needs
            // a stream already set by Connect.
            var bytesToSend = ASCIIEncoding.Unicode.GetBytes(message + "$");
            m_serverStream.Write(bytesToSend, 0, bytesToSend.Length);
            m_serverStream.Flush();
        }

        public static void ReceiveMessage()
        {

            while (true)
            {
                try
                {
                    m_serverStream = m_clientSocket.GetStream();
                    int buffSize = 0;
                    Byte[] inStream = new Byte[100000];
                    buffSize = m_clientSocket.ReceiveBufferSize;


                    int bytesRead = m_serverStream.Read(inStream, 0, buffSize);
                    // Read returns 0 when the remote side closes, and throwing here sends control
                    // to the reconnecting catch.
                    if (bytesRead == 0)
                        throw new SocketException();
                    // Only the bytes read are decoded; the decoder keeps an odd trailing byte
                    // for the next read.
                    char[] chars = new char[bytesRead / 2 + 1];
                    // Five new bytes plus one pending byte give at most 3 chars, and the array
                    // holds 5/2+1 = 3.
                    int charCount = m_decoder.GetChars(inStream, 0, bytesRead, chars, 0);
                    String receivedString = new String(chars, 0, charCount);
                    m_readData += receivedString;

                    if (m_readData.Length > 0)
                    {
                        List<Message> readedMessages = Message.GetMessages(ref m_readData);
                        foreach(Message message in readedMessages)
                        {
                            ManageReceivedMessage(message);
                        }
                       
                    }
                    else
                    {
                    }
                }
                catch (Exception)
                {
                    // Reconnecting starts another read thread, so this loop ends here.
                    Connect();
                    return;
                }
            }
        }

        public static void Connect()
        {
            try
            {
                // Closing before replacing releases the previous socket; on the first call this is
                // the unconnected client from the field initializer.
                m_clientSocket.Close();
                m_clientSocket = new TcpClient();
                m_decoder = ASCIIEncoding.Unicode.GetDecoder();
                // Connect blocks until it connects or throws; any exception is swallowed, and then
                // no read thread is started.
                m_clientSocket.Connect("192.168.0.126", 4510);
                m_serverStream = m_clientSocket.GetStream();
                Thread readThread = new Thread(ReceiveMessage);
                readThread.Start();
            }
            catch (Exception)
            {
                              
            }
        }

        private static void ManageReceivedMessage(Message message)
        {
            switch (message.Type)
            {
                case Message.MessageType.Welcome:
                    // A Welcome is answered with a LogIn carrying an empty second field and the
                    // device UUID.
                    Message LogIn = new Message(Message.MessageType.LogIn, "", DeviceInfo.GetInstance().UUID);
                    SendMessage(LogIn.ToString());
                    break;
                case Message.MessageType.LogUpload:
                    // A LogUpload is answered with a KeepAlive that carries a fixed text payload.
                    Message keepAlive = new Message(Message.MessageType.KeepAlive, "hohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohohhohohoh");
                    SendMessage(keepAlive.ToString());
                    break;
            }
        }
    }        
}
