/*
 * Defines the data carried by each scan and an abstract scanner that device-specific subclasses
 * implement. Creating a scanner calls Initialize and, if that returns true, calls Start.
 * Subscribers attach to BarcodeScan, and subclasses raise it through OnBarcodeScan. Dispose calls
 * Terminate.
 */
using System;
using System.Runtime.CompilerServices;

namespace SICRET_PDA.Modules.Barcoding
{
    public class BarcodeScannerEventArgs : System.EventArgs
    {
        private string m_data;
        private string m_symbology;

        public BarcodeScannerEventArgs(string data, string symbology)
        {
            m_data = data;
            m_symbology = symbology;
        }

        public string Data
        {
            get
            {
                return m_data;
            }
        }

        public string Symbology
        {
            get
            {
                return m_symbology;
            }
        }
    }

    public abstract class BarcodeScanner : IDisposable
    {
        public delegate void BarcodeScanEventHandler(object sender, BarcodeScannerEventArgs e);

        private BarcodeScanEventHandler m_barcodeScan;

        public BarcodeScanner()
        {
            // Initialize and Start are virtual calls made from the base constructor, so they run
            // before any subclass constructor body. A subclass can only rely on its field
            // initializers at this point.
            if (Initialize())
                Start();
        }

        public abstract bool Initialize();
        public abstract void Start();
        public abstract void Stop();
        public abstract void Terminate();
        public abstract bool IsStarted
        {
            get;
        }

        public event BarcodeScanEventHandler BarcodeScan
        {
            // Synchronized locks on the instance, so concurrent adds and removes cannot lose a
            // handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_barcodeScan += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_barcodeScan -= value;
            }
        }

        protected virtual void OnBarcodeScan(BarcodeScannerEventArgs e)
        {
            // With no subscribers the scan is silently dropped.
            if (m_barcodeScan != null)
                m_barcodeScan(this, e);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Terminate();
            // Terminate has already released the device.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
