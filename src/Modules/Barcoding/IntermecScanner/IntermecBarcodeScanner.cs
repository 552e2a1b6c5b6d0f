/*
 * Wraps the Intermec BarcodeReader so the app's scanner abstraction can start, stop and release
 * it. Initialize creates the reader and subscribes to its read event. Start and Stop switch
 * threaded reading on and off, and m_started keeps either one from running twice. Each read is
 * passed on through OnBarcodeScan. Terminate stops first, then unsubscribes and disposes the
 * reader; after that, Start and Stop do nothing until Initialize runs again.
 */
using Intermec.DataCollection;

namespace SICRET_PDA.Modules.Barcoding.IntermecScanner
{
    /// <summary>
    /// Intermec implementation of BarcodeScanner: reads continuously while started.
    /// </summary>
    public class IntermecBarcodeScanner : BarcodeScanner
    {
        private BarcodeReader m_reader;
        private bool m_started;

        public override bool Initialize()
        {
            try
            {
                m_reader = new BarcodeReader();
                m_reader.BarcodeRead += new BarcodeReadEventHandler(Reader_BarcodeRead);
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
            m_reader.ThreadedRead(true);
            m_started = true;
        }

        public override void Stop()
        {
            if (m_reader == null || !m_started)
                return;
            m_reader.CancelRead(true);
            m_started = false;
        }

        public override void Terminate()
        {
            Stop();
            if (m_reader != null)
            {
                // A new delegate removes the old subscription because delegates compare equal by
                // target and method.
                m_reader.BarcodeRead -= new BarcodeReadEventHandler(Reader_BarcodeRead);
                m_reader.Dispose();
                m_reader = null;
            }
        }

        public override bool IsStarted
        {
            get
            {
                return m_started;
            }
        }

        private void Reader_BarcodeRead(object sender, BarcodeReadEventArgs bre)
        {
            OnBarcodeScan(new BarcodeScannerEventArgs(bre.strDataBuffer, bre.Symbology));
        }
    }
}
