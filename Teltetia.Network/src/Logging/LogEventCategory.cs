/*
 * Sixteen single-bit log event categories packed into a ushort; [Flags] lets several be ORed into
 * one value, and all sixteen bits are used.
 */
using System;

namespace Teltetia.Network.Logging
{
    [Flags]
    public enum LogEventCategory : ushort
    {
        Start = 0x0001,
        Emergency = 0x0002,
        Page = 0x0004,
        Config = 0x0008,
        Control = 0x0010,
        Zone = 0x0020,
        Software = 0x0040,
        Hardware = 0x0080,
        Conflict = 0x0100,
        Operator = 0x0200,
        Debug = 0x0400,
        Communications = 0x0800,
        System = 0x1000,
        Scheduled = 0x2000,
        Network = 0x4000,
        Alarm = 0x8000,
    }
}
