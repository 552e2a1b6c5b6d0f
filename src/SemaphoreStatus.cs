/*
 * Four semaphore colors numbered from 1; ORANGE takes 4 even though it is listed after RED.
 */
namespace SICRET_PDA
{
    public enum SemaphoreStatus
    {
        GREEN = 1,
        YELLOW = 2,
        RED = 3,
        ORANGE = 4
    }
}
