// Stands in for the barcode scanner hardware behind the Symbol and Intermec reader stand-ins:
// each line appended to scans.txt in the program's folder is one scan. One Windows Forms timer,
// polling on the UI thread, hands every new line to one reader: the one started most recently, as
// on the terminal one trigger press is one read, taken by the screen in front (every screen starts
// its reader when it comes to the front). Each line is posted to the UI thread (a Windows Forms
// timer does not tick while its own Tick runs a modal form) and goes to the reader in front then.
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
        private static long offset;
        private readonly Action<string> deliver;

        private ScanFile(Action<string> deliver)
        {
            this.deliver = deliver;
        }

        /// <summary>Takes the scans while this is the newest listener, until Close.</summary>
        internal static ScanFile Listen(Action<string> deliver)
        {
            ScanFile scans = new ScanFile(deliver);
            listening.Add(scans);
            if (timer == null)
            {
                offset = File.Exists(FilePath) ? new FileInfo(FilePath).Length : 0;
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
            foreach (string line in ReadNewLines())
            {
                string text = line;
                SendOrPostCallback send = delegate { if (listening.Count > 0) listening[listening.Count - 1].deliver(text); };
                ui.Post(send, null);
            }
        }

        private static List<string> ReadNewLines()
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
