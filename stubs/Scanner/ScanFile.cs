// Stands in for the barcode scanner hardware behind the Symbol and Intermec reader stand-ins:
// each line appended to scans.txt in the program's folder is one scan. One Windows Forms timer,
// polling on the UI thread, hands every new line once to each listening reader, posted to the UI
// thread (a Windows Forms timer does not tick while its own Tick runs a modal form).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace Stubs.Scanner
{
    internal class ScanFile
    {
        internal static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scans.txt");
        private static readonly List<ScanFile> listening = new List<ScanFile>();
        private static System.Windows.Forms.Timer timer;
        private readonly Action<string> deliver;
        private long offset;

        private ScanFile(Action<string> deliver)
        {
            this.deliver = deliver;
            offset = File.Exists(FilePath) ? new FileInfo(FilePath).Length : 0;
        }

        /// <summary>Delivers each line appended from now on, until Close.</summary>
        internal static ScanFile Listen(Action<string> deliver)
        {
            ScanFile scans = new ScanFile(deliver);
            listening.Add(scans);
            if (timer == null)
            {
                timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += Poll;
                timer.Start();
            }
            return scans;
        }

        internal void Close()
        {
            listening.Remove(this);
            if (listening.Count == 0 && timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        private static void Poll(object sender, EventArgs e)
        {
            SynchronizationContext ui = SynchronizationContext.Current;
            foreach (ScanFile scans in listening.ToArray())
                foreach (string line in scans.ReadNewLines())
                {
                    ScanFile to = scans;
                    string text = line;
                    SendOrPostCallback send = delegate { if (listening.Contains(to)) to.deliver(text); };
                    ui.Post(send, null);
                }
        }

        private List<string> ReadNewLines()
        {
            List<string> lines = new List<string>();
            if (!File.Exists(FilePath)) return lines;
            using (FileStream file = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                if (file.Length < offset) offset = 0;
                byte[] bytes = new byte[file.Length - offset];
                file.Seek(offset, SeekOrigin.Begin);
                int read = 0, n;
                while (read < bytes.Length && (n = file.Read(bytes, read, bytes.Length - read)) > 0) read += n;
                int end = read == 0 ? 0 : Array.LastIndexOf(bytes, (byte)'\n', read - 1) + 1;
                offset += end;
                foreach (string line in Encoding.UTF8.GetString(bytes, 0, end).Split('\n'))
                    if (line.Trim().Length > 0) lines.Add(line.TrimEnd('\r'));
            }
            return lines;
        }
    }
}
