/*
 * Semaphore states held in a byte and numbered 0 to 3, followed by NETSEM_LAST_STATE at 4.
 */
namespace Teltetia.Network.NetworkSemaphores
{
    public enum NetworkSemaphoreStates : byte
    {
        Idle,
        Pending,
        Granted,
        Released,
        NETSEM_LAST_STATE
    }
}
