/*
 * Each call creates a new IntermecBarcodeScanner, which starts scanning if its initialization
 * succeeds.
 */
namespace SICRET_PDA.Modules.Barcoding.IntermecScanner
{
    public class IntermecBarcodeScannerFactory: BarcodeScannerFactory
    {
        public override BarcodeScanner GetBarcodeScanner()
        {
            return new IntermecBarcodeScanner();
        }
    }
}
