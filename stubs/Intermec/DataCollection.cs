// Stands in for the Intermec data collection SDK (Intermec.DataCollection.dll): a BarcodeReader
// whose scans are the lines appended to scans.txt (see Scanner/ScanFile.cs).
using System;
using Stubs.Scanner;

namespace Intermec.DataCollection
{
    public delegate void BarcodeReadEventHandler(object sender, BarcodeReadEventArgs bre);

    public class BarcodeReadEventArgs : EventArgs
    {
        public readonly string strDataBuffer;
        public readonly string Symbology;

        internal BarcodeReadEventArgs(string data, string symbology)
        {
            strDataBuffer = data;
            Symbology = symbology;
        }
    }

    public class BarcodeReader : IDisposable
    {
        private ScanFile scans;

        /// <summary>Raised on the UI thread for each scan while reading.</summary>
        public event BarcodeReadEventHandler BarcodeRead;

        /// <summary>Starts reading every scan until CancelRead (the program reads continuously).</summary>
        public void ThreadedRead(bool continuous)
        {
            if (scans == null) scans = ScanFile.Listen(Scan);
        }

        public void CancelRead(bool flush)
        {
            if (scans != null) scans.Close();
            scans = null;
        }

        public void Dispose() { CancelRead(true); }

        private void Scan(string text)
        {
            if (BarcodeRead != null) BarcodeRead(this, new BarcodeReadEventArgs(text, "CODE128"));
        }
    }
}
