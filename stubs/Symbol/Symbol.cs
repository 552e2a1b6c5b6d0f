// Stands in for the Symbol mobility SDK (Symbol.dll, Symbol.Barcode.dll,
// Symbol.ResourceCoordination): a barcode Reader whose scans are the lines appended to scans.txt
// (see Scanner/ScanFile.cs). Called members only.
using System;
using System.Collections.Generic;
using Stubs.Scanner;

namespace Symbol
{
    public enum Results { SUCCESS }
}

namespace Symbol.ResourceCoordination
{
    // The code imports this namespace and uses nothing from it.
    internal class TerminalInfo { }
}

namespace Symbol.Barcode
{
    public enum ReaderDataTypes { Text }

    public enum ReaderDataLengths { DefaultText }

    /// <summary>One read: queued with Actions.Read, filled when a scan arrives.</summary>
    public class ReaderData : IDisposable
    {
        public ReaderData(ReaderDataTypes type, ReaderDataLengths length) { }
        public Results Result { get; internal set; }
        public string Text { get; internal set; }
        public string Source { get; internal set; }
        public void Dispose() { }
    }

    public class Reader : IDisposable
    {
        private readonly Queue<ReaderData> queued = new Queue<ReaderData>();
        private readonly Queue<ReaderData> done = new Queue<ReaderData>();
        private ScanFile scans;

        public Reader()
        {
            Actions = new ReaderActions(this);
            Parameters = new ReaderParameters();
        }

        public ReaderActions Actions { get; private set; }
        public ReaderParameters Parameters { get; private set; }

        /// <summary>Raised on the UI thread when a queued read completes.</summary>
        public event EventHandler ReadNotify;

        public ReaderData GetNextReaderData() { return done.Dequeue(); }

        public void Dispose() { Actions.Disable(); }

        private void Scan(string text)
        {
            // A scan with no read queued is lost, as on the device.
            if (queued.Count == 0) return;
            ReaderData data = queued.Dequeue();
            data.Text = text;
            data.Source = "CODE128";
            data.Result = Results.SUCCESS;
            done.Enqueue(data);
            if (ReadNotify != null) ReadNotify(this, EventArgs.Empty);
        }

        public class ReaderActions
        {
            private readonly Reader reader;
            internal ReaderActions(Reader reader) { this.reader = reader; }

            /// <summary>Opens the scanner; the stand-in device is always ready, and reads take the scans.</summary>
            public void Enable() { }

            public void Disable() { Flush(); }

            /// <summary>Queues one read; it completes with the next scan while this reader is the newest one reading.</summary>
            public void Read(ReaderData data)
            {
                reader.queued.Enqueue(data);
                if (reader.scans == null) reader.scans = ScanFile.Listen(reader.Scan);
            }

            /// <summary>Cancels the queued reads: this reader takes no scan until the next Read.</summary>
            public void Flush()
            {
                reader.queued.Clear();
                if (reader.scans != null) reader.scans.Close();
                reader.scans = null;
            }
        }

        public class ReaderParameters
        {
            public readonly FeedbackParameters Feedback = new FeedbackParameters();
        }

        public class FeedbackParameters
        {
            public readonly SuccessFeedback Success = new SuccessFeedback();
        }

        /// <summary>Beep and sound of a good read; the stand-in device is silent.</summary>
        public class SuccessFeedback
        {
            public int BeepTime { get; set; }
            public string WaveFile { get; set; }
        }
    }
}
