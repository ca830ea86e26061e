/*
 * Byte protocol numbers carried by Kermit packets; numbering is implicit after
 * FIRST_PROTOCOL_NUMBER (15), so member order fixes every value.
 */
namespace Teltetia.Network.Protocols
{
    public enum KermitProtocolNumbers : byte
    {
        FIRST_PROTOCOL_NUMBER = 15,
        Paging,             // 16
        Zone,
        UserInput,
        Logging,
        Discovery,
        Signage,
        Timesync,
        DeviceConfig,
        Remote,
        IPConfig,
        ANC,
        SchedulerArbitration,
        LiveControl,
        LogMonitor,
        Alarm,
        CodeUpdate,
        Emergency,
        NetworkSemaphore,
        ControlHandle,
        Metering,
        Regression,
        IWorldPage,
        ELD,
        Failover,
        SysteMute,
        DeviceInterrogation,
        RemoteVTP,
        LiveInterworldPaging,
        /// <summary>
        /// Sentinel with value 44; inserting a member anywhere above it shifts every number that
        /// follows.
        /// </summary>
        LAST_PROTOCOL_NUMBER
    }
}
