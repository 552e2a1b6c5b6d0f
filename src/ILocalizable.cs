/*
 * Internal contract with one method, reachable only within this assembly.
 */
namespace SICRET_PDA
{
    internal interface ILocalizable
    {
        void ApplyLocation();
    }
}
