using System;
using System.Net.Sockets;
using System.Windows.Forms;
using SICRET_PDA.DB;
using System.Collections.Specialized;
using SICRET_PDA.Logic;


namespace SICRET_PDA
{
    /// <summary>
    /// Answers one text request read from a TCP client, either reporting whether the device is
    /// synchronized or uploading the error log, and always writes an ASCII reply back to the same
    /// stream.
    /// </summary>
    public class SocketHelper
    {
        private TcpClient mscClient;
        private string mstrMessage;
        private string mstrResponse;
        private Byte[] bytesSent;

        public void processMsg(TcpClient client, NetworkStream stream, Byte[] bytesReceived)
        {
            try
            {
                // The whole buffer is decoded, so any unused trailing bytes become part of the
                // message.
                mstrMessage = System.Text.Encoding.ASCII.GetString(bytesReceived, 0, bytesReceived.Length);
                mscClient = client;

                try
                {
                    // The match ignores case and leading whitespace, and this check wins over any
                    // type= field.
                    if (mstrMessage.ToUpper().Trim().StartsWith("ISPDASYNCHRONIZED"))
                    {
                        // Only a GREEN semaphore counts as synchronized; every other status
                        // answers FALSE.
                        SemaphoreStatus status = DBManager.GetInstance().GetSemaphoreStatus();
                        if (status == SemaphoreStatus.GREEN)
                        {
                            mstrResponse = "TRUE";
                        }
                        else
                        {
                            mstrResponse = "FALSE";
                        }
                    }
                    else
                    {
                        // This default is sent when there is no type= field, the type is not 6, or
                        // the host check rejects the path.
                        mstrResponse = "UNKNOWMETHOD";

                        int index = mstrMessage.IndexOf("type=");
                        if (index != -1)
                        {
                            // One character is read six places after the start of "type=", e.g.
                            // type="6" yields 6.
                            string messageType = mstrMessage.Substring(index + 6, 1);
                            switch (messageType)
                            {
                                case "6":
                                    int indexBeginPath = mstrMessage.IndexOf("<body>");
                                    int indexEndPath = mstrMessage.IndexOf("</body>");
                                    // A missing <body> or </body> gives a negative index, and
                                    // Substring then throws into the handler below.
                                    string path = mstrMessage.Substring(indexBeginPath + 6, indexEndPath - (indexBeginPath + 6));
                                    // The log goes only to the back-end host this terminal is configured for.
                                    if (new Uri(path).Host != new Uri(Config.url_webService).Host)
                                        break;

                                    NameValueCollection parameters = new NameValueCollection();
                                    parameters.Add("deviceid", DeviceID.GetDeviceID());
                                    parameters.Add("devicename",DeviceInfo.GetInstance().Name);

                                    // The upload's result text becomes the reply.
                                    mstrResponse = Validador.UploadFilesToRemoteUrl(path, new string[] { "log_errores.txt" }, parameters);
                                    break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // The error text is still sent to the client as the reply.
                    mstrResponse = "EXCEPTION: " + e.Message;
                }

                // send a response back
                bytesSent = System.Text.Encoding.ASCII.GetBytes(mstrResponse);
                // Write failures and decoding errors skip the reply and are only logged.
                stream.Write(bytesSent, 0, bytesSent.Length);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "SocketServer-->processMsg");
            }
        }
    }
}
