/*
 * Single-bit flags in a UInt32, one for each protocol that may pass between worlds, so one mask
 * can list several. Bit n lines up with KermitProtocolNumbers value 16 + n; for example,
 * LiveControl 0x1000 is bit 12 and protocol 28. Bits 10 and 11 are the exception: they hold VTP
 * and TTSRequest where ANC and SchedulerArbitration sit.
 */
using System;

namespace Teltetia.Network.Services
{
    [Flags]
    public enum InterworldTunnelableProtocols : UInt32
    {
        Paging = 0x00000001,
        Zone = 0x00000002, 
        UserInput = 0x00000004,
        Logging = 0x00000008,
        Discovery = 0x00000010,
        Signage = 0x00000020,
        Timesync = 0x00000040,
        DeviceConfig = 0x00000080,
        Remote = 0x00000100,
        IPConfig = 0x00000200,
        VTP = 0x00000400,
        TTSRequest = 0x00000800,
        LiveControl = 0x00001000,
        LogMonitor = 0x00002000,
        Alarm = 0x00004000,
        CodeUpdate = 0x00008000,
        Emergency = 0x00010000,
        NetworkSemaphore = 0x00020000,
        ControlHandle = 0x00040000,
        Metering = 0x00080000,
        Regression = 0x00100000,
        InterworldPage = 0x00200000,
        ELD = 0x00400000,
        Failover = 0x00800000,
        SystemMute = 0x01000000,
        DeviceInterrogation = 0x02000000
    }
}
