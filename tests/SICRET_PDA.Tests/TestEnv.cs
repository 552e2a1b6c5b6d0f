using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SICRET_PDA.DB;
using SICRET_PDA.Logic;
using SICRET_PDA.SicretPDAWS;

namespace SICRET_PDA.Tests
{
    /// <summary>
    /// What every test shares, as the program sets it up at its start: config.txt beside the exe,
    /// a database made from the schema, the Spanish texts, and one UI thread on which the forms
    /// live. Message boxes (FMensaje) are answered and recorded in Messages.
    /// </summary>
    public static class TestEnv
    {
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult Answer = DialogResult.OK;
        private static Form host;

        /// <summary>Runs the action on the UI thread, after the one-time start-up.</summary>
        public static void UI(Action action)
        {
            lock (Messages)
            {
                if (host == null)
                    Start();
            }
            Exception error = null;
            host.Invoke((MethodInvoker)delegate
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
            });
            if (error != null)
                throw new Exception("On the UI thread: " + error.Message, error);
        }

        private static void Start()
        {
            // The background sync runs only when a test asks for it (as the menu's manual sync
            // does): its period in this folder's config.txt is an hour, and its first tick is
            // cancelled below.
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.txt");
            string[] lines = File.ReadAllLines(config);
            lines[8] = "3600000";
            File.WriteAllLines(config, lines);
            Config.Initialize();
            // FLogin's constructor starts the inactivity count; without it the first sync cycle
            // finds the user idle since forever and closes the program (WindowControl.ExitApp).
            ActivityMonitor.NotifyAction();
            ((System.Threading.Timer)typeof(SemaphoreThread).GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SemaphoreThread.GetInstance())).Change(Timeout.Infinite, Timeout.Infinite);
            if (File.Exists(Config.nombre_BD_local))
                File.Delete(Config.nombre_BD_local);
            Process p = Process.Start(new ProcessStartInfo("sh", "-c \"sqlite3 '" + Config.nombre_BD_local + "' < '" + Path.Combine(Config.AppDir, "DB/schema.sql") + "'\"") { UseShellExecute = false });
            p.WaitForExit();
            Validador.internationalization = new UT_Internationalization(AvailableLanguages.es_ES);
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scans.txt"), "");

            ManualResetEvent ready = new ManualResetEvent(false);
            Thread ui = new Thread(delegate ()
            {
                host = new Form();
                host.ShowInTaskbar = false;
                IntPtr handle = host.Handle;
                System.Windows.Forms.Timer catcher = new System.Windows.Forms.Timer();
                catcher.Interval = 50;
                catcher.Tick += delegate { AnswerMessages(); };
                catcher.Start();
                ready.Set();
                Application.Run();
            });
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();
            // Ends the UI thread's loop (closing its forms) before the runner unloads the domain.
            AppDomain.CurrentDomain.DomainUnload += delegate { if (ui.IsAlive) host.BeginInvoke((MethodInvoker)Application.ExitThread); ui.Join(5000); };
        }

        private static void AnswerMessages()
        {
            foreach (Form f in new List<Form>(OpenForms()))
            {
                FMensaje box = f as FMensaje;
                if (box != null && box.Visible)
                {
                    Messages.Add(((TextBox)typeof(FMensaje).GetField("txtMensaje", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)).Text);
                    box.DialogResult = Answer;
                    box.Close();
                }
            }
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms)
                yield return f;
        }

        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>The object's field, or the static field of the type given in its place.</summary>
        public static T Field<T>(object o, string name)
        {
            return (T)(o as Type ?? o.GetType()).GetField(name, Any).GetValue(o is Type ? null : o);
        }

        /// <summary>Runs the form's method; without arguments, an event handler as a click runs it.</summary>
        public static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, Any).Invoke(form, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });
        }

        /// <summary>Pumps the UI thread until the condition holds, for at most 15 seconds; tells whether it does.</summary>
        public static bool Until(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 15000)
                Pump(50);
            return condition();
        }

        public static string Text(string key)
        {
            return Validador.internationalization.TranslateString(key);
        }

        /// <summary>Lets the UI thread's messages run for the given time (call it on the UI thread).</summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Logs the user in as FLogin does (Validador.ValidateLogin), on the UI thread, after
        /// hiding the screens an earlier test left open, as a fresh start has none.
        /// </summary>
        public static int Login(string plate, string password)
        {
            int result = -1;
            UI(delegate
            {
                foreach (Form f in new List<Form>(OpenForms()))
                    if (f != host && f.Visible) f.Hide();
                result = Validador.ValidateLogin(plate, password);
            });
            // A login into another view than the last one returns the cards on Control.ReturnThread,
            // which ends with a sync cycle: the test goes on once it is over, as the screens wait
            // for it (WindowControl.WaitForDownloadOrReturn).
            if (Control.ReturnThread != null)
                Control.ReturnThread.Join(30000);
            return result;
        }

        /// <summary>One scan, as the reader gives it: a line appended to scans.txt.</summary>
        public static void Scan(string code)
        {
            // A screen shown just before takes its reader when it activates: let that happen.
            Pump(300);
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scans.txt"), code + "\n");
            Pump(600);
        }

        /// <summary>Downloads one card to this terminal as FFiltrosDescarga's download thread saves it.</summary>
        public static void DownloadCard(string code)
        {
            PDACutPointCardDownload download = NetHelper.WebService.DownloadCardsToPDA(false, false, false, null, false, null, null, null, new string[] { code }, null, null, DeviceInfo.GetInstance(), Validador.CurrentStaff.Id, Validador.CurrentPlant.Id, true, true, null, false, false);
            NetHelper.WebService.ConfirmCards(new long[] { download.Cards[0].Id });
            DBManager.GetInstance().InsertCutPointCardDownload(download);
        }
    }
}
