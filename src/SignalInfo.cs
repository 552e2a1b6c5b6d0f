/*
 * Declares an empty SignalInfo class with only a default constructor.
 */
namespace SICRET_PDA
{
	public class SignalInfo
	{
		public SignalInfo()
		{
		}
	}
}
