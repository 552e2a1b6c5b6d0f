/*
 * Picks a scanner implementation for the current device: a built-in reader gets the Intermec
 * factory, and any other device gets the Symbol factory. The chosen factory then creates the
 * BarcodeScanner that callers use. A private helper reads the device's OEM string through the
 * coredll SystemParametersInfo call.
 */
using System;
using System.Runtime.InteropServices;
using SICRET_PDA.Modules.Barcoding.IntermecScanner;
using SICRET_PDA.Modules.Barcoding.SymbolScanner;

namespace SICRET_PDA.Modules.Barcoding
{
    /// <summary>
    /// Represents a factory for objects implementing the kind of barcode scanner supported by the current PDA.
    /// </summary>
    public class BarcodeScannerFacade
    {
        #region Private API Declarations

        [DllImport("coredll.dll", EntryPoint = "SystemParametersInfo")]
        private static extern int SystemParametersInfo(int uiAction, int uiParam, string pvParam, int fWinIni);
        private const int SPI_GETOEMINFO = 258;

        #endregion
       
        #region Public Methods

        /// <summary>
        /// Creates a new factory on every call and returns whatever scanner that factory produces.
        /// </summary>
        public static BarcodeScanner GetBarcodeScanner()
        {
            BarcodeScannerFactory factory = null;
            BarcodeScanner barcodeScanner = null;

            if(Control.CurrentPDAHasBuiltInCodeReader()) 
              factory = new IntermecBarcodeScannerFactory();
            else
              factory = new SymbolBarcodeScannerFactory();
            
            if(factory != null) 
              barcodeScanner = factory.GetBarcodeScanner();

            return barcodeScanner;
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Passes a 50-character buffer to SystemParametersInfo and keeps the text before the first
        /// null character.
        /// </summary>
        private static string GetOemInfo()
        {
            string buffer = new string(' ', 50);
            int result = SystemParametersInfo(SPI_GETOEMINFO, buffer.Length, buffer, 0);
            buffer = buffer.Substring(0, buffer.IndexOf('\0'));
            return buffer;
        }
        #endregion
    }
}
