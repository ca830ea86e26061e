/*
 * Byte codes for semaphore protocol types; NETSEM_LASTP (5) closes the range 0–4, and 6 stands for
 * all types.
 */
namespace Teltetia.Network.NetworkSemaphores
{
    public enum NetworkSemaphoreTypes : byte
    {
        ZoneProtocol = 0,
        LiveControlProtocl = 1, // misspelled to match firmware for consistency.
        ControlHandleProtocol = 2,
        ScheduleEvent = 3,
        DeviceConfigProtocol = 4,
        NETSEM_LASTP = 5,
        NetworkSemaphoreAllProtocolTypes = 6,
    }
}
