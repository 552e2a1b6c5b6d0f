/*
 * An abstract factory whose subclasses each return one concrete BarcodeScanner.
 */
namespace SICRET_PDA.Modules.Barcoding
{
	public abstract class BarcodeScannerFactory
	{
	    public abstract BarcodeScanner GetBarcodeScanner();
	}
}
