/*
 * These tests drive the terminal's background jobs directly. Each logs in through TestEnv, then
 * triggers the behaviour itself: it calls one sync cycle through SemaphoreThread's DelegateInvoke
 * on the UI thread instead of waiting for the timer, calls the update check, or starts the socket
 * server. It then checks the local database, the server, a downloaded file, a socket answer or the
 * messages recorded in TestEnv.Messages. TakeFromOtherTerminal and Ask act as outside parties:
 * another device on the web service, and a TCP client. Tests that change shared Config fields or
 * the text table restore them in finally blocks, since later tests run in the same process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using SICRET_PDA.DB;
using SICRET_PDA.Logic;
using SICRET_PDA.SicretPDAWS;
using Xunit;

namespace SICRET_PDA.Tests
{
    /// <summary>The jobs that run by themselves: the sync cycle, the update check, the socket server.</summary>
    public class SyncTests
    {
        /// <summary>What another terminal of the plant gets when it takes the card.</summary>
        private static PDACard TakeFromOtherTerminal(string code)
        {
            // Only the device differs from TestEnv.DownloadCard's request, so the server receives
            // the same download from a second terminal.
            PDADeviceInfo other = new PDADeviceInfo();
            other.Name = "OTHER";
            other.UUID = "OTHER-TERMINAL";
            return NetHelper.WebService.DownloadCardsToPDA(false, false, false, null, false, null, null, null, new string[] { code }, null, null, other, Validador.CurrentStaff.Id, Validador.CurrentPlant.Id, true, true, null, false, false).Cards[0];
        }

        [Fact]
        public void RecordedCardChangeReachesServerInOneCycleAndLeavesTheTerminal()
        {
            const string code = "C00000005111CPA00201";
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.DownloadCard(code);
            TestEnv.UI(delegate
            {
                // Writing the status straight into the local table leaves RegisterCardChanges as
                // the only record of the change.
                using (System.Data.SqlServerCe.SqlCeCommand update = DBManager.GetInstance().CreateCommand("UPDATE Card SET status=@status WHERE code=@code"))
                {
                    update.Parameters.Add("@status", System.Data.SqlDbType.Int).Value = PDACard.CardStatus.CUTTED;
                    update.Parameters.Add("@code", System.Data.SqlDbType.NVarChar).Value = code;
                    DBManager.GetInstance().Update(update);
                }
                Assert.True(DBManager.GetInstance().RegisterCardChanges(new string[] { code }, false));
                Assert.Equal(SemaphoreStatus.YELLOW, DBManager.GetInstance().GetSemaphoreStatus());

                // Runs one cycle synchronously, as a timer tick would; TestEnv's start-up has
                // stopped the real timer.
                SemaphoreThread.GetInstance().DelegateInvoke(null);

                // An empty CardChanges table shows the cycle both sent and dequeued the change.
                Assert.Equal(0, DBManager.GetInstance().ExecuteScalar("SELECT COUNT(*) FROM CardChanges"));
            });
            // Reading as another terminal checks the server's copy, not the local one.
            Assert.Equal(PDACard.CardStatus.CUTTED, TakeFromOtherTerminal(code).Status);
        }

        [Fact]
        public void CardTakenByAnotherTerminalIsDeletedInTheNextCycle()
        {
            const string code = "C00000005112CPA00201";
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.DownloadCard(code);
            TakeFromOtherTerminal(code);
            TestEnv.UI(delegate
            {
                Assert.NotNull(DBManager.GetInstance().GetCardByCode(code));
                SemaphoreThread.GetInstance().DelegateInvoke(null);
                // The cycle has removed the local copy of the card the other terminal took.
                Assert.Null(DBManager.GetInstance().GetCardByCode(code));
            });
        }

        [Fact]
        public void UpdateCheckFetchesTheInstallerWhenTheServerNamesANewerVersion()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            HttpListener listener = new HttpListener();
            int port = FreePort();
            // HttpListener prefixes must end with a slash.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/update/");
            listener.Start();
            // Answers a single request with "CAB " plus the requested path, so the saved file
            // shows which URL the check fetched.
            listener.BeginGetContext(delegate (IAsyncResult ar)
            {
                HttpListenerContext context = listener.EndGetContext(ar);
                byte[] body = Encoding.ASCII.GetBytes("CAB " + context.Request.Url.AbsolutePath);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }, null);
            Dictionary<string, string> texts = Texts();
            string version = texts["MAIN_VERSION"];
            string updateUrl = Config.url_Update;
            try
            {
                // The check reads this terminal's version from the MAIN_VERSION text; 0.9.0 is low
                // enough that the server's version counts as newer.
                texts["MAIN_VERSION"] = "0.9.0";
                Config.url_Update = "http://127.0.0.1:" + port + "/update/";
                // Clears any earlier download so the read below sees only this run's file.
                File.Delete("/Temp/SICRET-PDA.CAB");
                TestEnv.UI(delegate { Validador.UpdateVersionIfPosible(false); });
                Assert.Equal("CAB /update/SICRET-PDA.CAB", File.ReadAllText("/Temp/SICRET-PDA.CAB"));
            }
            finally
            {
                texts["MAIN_VERSION"] = version;
                Config.url_Update = updateUrl;
                listener.Close();
            }
        }

        [Fact]
        public void SocketServerAnswersWhetherTheTerminalIsSynchronized()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            PDAModels model = Config.pdaModel;
            try
            {
                // As FLogin.CreateSocketServer starts it after a login on the second model.
                Config.pdaModel = PDAModels.SECOND_MODEL;
                // The constructor runs on its own thread, so the loop below polls until it
                // publishes socketURL.
                Thread server = new Thread(delegate () { Validador.SocketServer = new SocketServer(); });
                server.IsBackground = true;
                server.Start();
                string answer = null;
                // Polls up to 50 times at 200 ms, about ten seconds. Ask returns null while the
                // port refuses connections, which keeps the loop going.
                for (int i = 0; i < 50 && answer == null; i++)
                {
                    Thread.Sleep(200);
                    if (Validador.socketURL != null && Validador.socketURL.EndsWith(":13"))
                        answer = Ask(Validador.socketURL, "ISPDASYNCHRONIZED");
                }
                // The expected answer follows the semaphore when it is read: TRUE only for GREEN.
                string expected = DBManager.GetInstance().GetSemaphoreStatus() == SemaphoreStatus.GREEN ? "TRUE" : "FALSE";
                Assert.Equal(expected, answer);
            }
            finally
            {
                Config.pdaModel = model;
            }
        }

        [Fact]
        public void OfflineWarningComesOnceTheTimeWithoutSyncReachesThePlantLimit()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            PDAModels model = Config.pdaModel;
            int minimum = Config.minSignalStrength;
            string url = Config.url_webService;
            try
            {
                // The second model's phone signal (-60 dBm) is under this minimum, and the server does not answer.
                Config.pdaModel = PDAModels.SECOND_MODEL;
                Config.minSignalStrength = -50;
                // Nothing listens on a freshly released loopback port, so web service calls fail
                // and each cycle runs offline.
                Config.url_webService = "http://127.0.0.1:" + FreePort() + "/SC_WCF_PDA.svc";
                TestEnv.UI(delegate
                {
                    TestEnv.Messages.Clear();
                    // Each offline cycle adds its period (an hour here) to the time without sync.
                    for (int minutes = 0; minutes <= Validador.maxTimeWithoutSync; minutes += 60)
                    {
                        Assert.Empty(TestEnv.Messages);
                        SemaphoreThread.GetInstance().DelegateInvoke(null);
                        // Gives TestEnv's 50 ms catcher time to record and close any message box
                        // the cycle opened.
                        TestEnv.Pump(200);
                    }
                    Assert.Contains(TestEnv.Messages, m => m.Contains("sin sincronizar"));
                });
            }
            finally
            {
                Config.pdaModel = model;
                Config.minSignalStrength = minimum;
                Config.url_webService = url;
            }
        }

        private static string Ask(string url, string message)
        {
            try
            {
                // The URL has the form host:port; the first two parts give the host and the port.
                string[] parts = url.Split(':');
                using (TcpClient client = new TcpClient(parts[0], int.Parse(parts[1])))
                {
                    NetworkStream stream = client.GetStream();
                    byte[] bytes = Encoding.ASCII.GetBytes(message);
                    stream.Write(bytes, 0, bytes.Length);
                    // A single Read of up to 64 bytes is taken as the whole answer.
                    stream.ReadTimeout = 5000;
                    byte[] answer = new byte[64];
                    return Encoding.ASCII.GetString(answer, 0, stream.Read(answer, 0, answer.Length));
                }
            }
            catch (SocketException)
            {
                // Null means the server is not reachable yet, so the caller retries.
                return null;
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is released again for the caller to
            // bind.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static Dictionary<string, string> Texts()
        {
            // Reads the private dictionary of the live instance, so the edits change the texts the
            // program itself uses.
            object all = typeof(UT_Internationalization).GetField("dicTranslates", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Validador.internationalization);
            return ((Dictionary<AvailableLanguages, Dictionary<string, string>>)all)[AvailableLanguages.es_ES];
        }
    }
}
