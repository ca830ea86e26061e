/*
 * Defines a uint bit-flag set of emergency system conditions, one bit per condition, so several
 * can be held together; for example, 0x0000000A means GeneralAlarm and SystemFault at once.
 */
using System;

namespace Teltetia.Network.Emergency
{
    [Flags]
    public enum EmergencyStatus : uint
    {
        None =                  0x0,           // 0000 0000b
        MasterReady =           0x00000001,    // 0000 0001b
        GeneralAlarm =          0x00000002,    // 0000 0010b
        SystemAvailable =       0x00000004,    // 0000 0100b
        SystemFault =           0x00000008,    // 0000 1000b
        GeneralFault =          0x00000010,    // 0001 0000b
        SystemSounder =         0x00000020,    // 0010 0000b
        PSUFault =              0x00000040,    // 0100 0000b
        EDSInput =              0x00000080,    // 1000 0000b
        /// <summary>
        /// The binary comments stop at eight bits; from here each value keeps doubling, up to
        /// DeviceOffline at bit 14.
        /// </summary>
        ProtectionFault =       0x00000100,
        TransmissionPathFault = 0x00000200,
        AudioFault =            0x00000400,
        ConfigFault =           0x00000800,
        MemoryFault =           0x00001000,
        DeviceRestart =         0x00002000,
        DeviceOffline =         0x00004000,
    }
}
