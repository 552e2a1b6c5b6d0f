using System;
using Symbol;
using Symbol.Barcode;

namespace SICRET_PDA.Modules.Barcoding.SymbolScanner
{
    /// <summary>
    /// Symbol implementation of BarcodeScanner: keeps one read queued on the reader while started
    /// and queues the next one after each scan.
    /// </summary>
    public class SymbolBarcodeScanner : BarcodeScanner
    {
        private Reader m_reader;
        private ReaderData m_readerData;
        private bool m_started;

        public override bool Initialize()
        {
            try
            {
                m_reader = new Reader();
                m_readerData = new ReaderData(ReaderDataTypes.Text, ReaderDataLengths.DefaultText);
                m_reader.Actions.Enable();
                m_reader.Parameters.Feedback.Success.BeepTime = 400;
                m_reader.Parameters.Feedback.Success.WaveFile = "\\windows\\decode.wav";
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override void Start()
        {
            if (m_reader == null || m_started)
                return;
            m_reader.ReadNotify += Reader_ReadNotify;
            m_reader.Actions.Read(m_readerData);
            m_started = true;
        }

        public override void Stop()
        {
            if (m_reader == null || !m_started)
                return;
            m_reader.ReadNotify -= Reader_ReadNotify;
            // Flush cancels the queued read, so no scan arrives while stopped.
            m_reader.Actions.Flush();
            m_started = false;
        }

        public override void Terminate()
        {
            Stop();
            if (m_reader != null)
            {
                m_reader.Actions.Disable();
                m_reader.Dispose();
                m_reader = null;
            }
            if (m_readerData != null)
            {
                m_readerData.Dispose();
                m_readerData = null;
            }
        }

        public override bool IsStarted
        {
            get
            {
                return m_started;
            }
        }

        private void Reader_ReadNotify(object sender, EventArgs e)
        {
            ReaderData data = m_reader.GetNextReaderData();
            // The next read is queued before the handlers run, so a handler may Stop or Terminate.
            m_reader.Actions.Read(m_readerData);
            if (data.Result == Results.SUCCESS)
                OnBarcodeScan(new BarcodeScannerEventArgs(data.Text, data.Source));
        }
    }
}
