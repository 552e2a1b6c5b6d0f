// Stands in for Microsoft.WindowsCE.Forms (.NET Compact Framework): the on-screen keyboard, a
// plain device stand-in that only keeps its Enabled state.
namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : System.ComponentModel.Component
    {
        /// <summary>Whether the on-screen keyboard is shown.</summary>
        public bool Enabled { get; set; }
    }
}
