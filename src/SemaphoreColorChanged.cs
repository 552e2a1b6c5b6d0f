/*
 * Callback signature that takes a SemaphoreStatus and returns nothing.
 */
namespace SICRET_PDA
{
    public delegate void SemaphoreColorChanged(SemaphoreStatus i);
}
