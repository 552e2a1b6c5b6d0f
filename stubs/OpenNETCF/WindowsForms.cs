// Stands in for OpenNETCF Smart Device Framework, OpenNETCF.Windows.Forms.
namespace OpenNETCF.Windows.Forms
{
    // The code imports this namespace and uses nothing from it.
    internal class ApplicationEx { }
}
