/*
 * Builds a new SymbolBarcodeScanner on every call for code that holds the base factory.
 */
namespace SICRET_PDA.Modules.Barcoding.SymbolScanner
{
    public class SymbolBarcodeScannerFactory : BarcodeScannerFactory   
    {
        public override BarcodeScanner GetBarcodeScanner() 
        {
            return new SymbolBarcodeScanner();
        }
    }
}
