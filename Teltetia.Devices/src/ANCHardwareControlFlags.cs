/*
 * Bit flags packed into one unsigned 32-bit word: gain steps and phantom power for two channels,
 * plus six reserved bits from 0x010 to 0x200.
 */
using System;

namespace Teltetia.Devices
{
    [Flags]
    public enum ANCHardwareControlFlags : uint
    {
        Channel2Gain12dB = 0x001,
        Channel2Gain24dB = 0x002,
        Channel2Gain48dB = 0x004,
        Channel2PhantomPower = 0x008,
        Reserved1 = 0x010,
        Reserved2 = 0x020,
        Reserved3 = 0x040,
        Reserved4 = 0x080,
        Reserved5 = 0x100,
        Reserved6 = 0x200,
        Channel1Gain6dB = 0x400,
        Channel1Gain12dB = 0x800,
        Channel1Gain24dB = 0x1000,
        Channel1Gain48dB = 0x2000,
        Channel1PhantomPower = 0x4000,
        Channel2Gain6dB = 0x8000,
        /// <summary>
        /// ANCV2 covers two bits, 0x10000 and 0x20000, so HasFlag(ANCV2) is true only when both
        /// bits are set.
        /// </summary>
        ANCV2 = 0x30000
    }
}
