/*
 * Packs a zone's four flags, level, background bundle and background channel into one 32-bit
 * control word, and unpacks them again. GenerateZoneControlState converts the 0-100 level to 0-255
 * before storing it, and ExtractZoneLevel converts it back. Each Extract method masks only its own
 * field, so they can be called in any order on the same word.
 */
namespace Teltetia.Network.Protocols
{
    using System;

    /// <summary>
    /// Packs a zone's state into the control handle word the devices share, with the layout of
    /// ConfigBlockZoneStateInputEvent: bit 31 zone mute, 30 allow page inhibit, 29 background
    /// mute, 28 page inhibit, 27-20 level (0-255), 19-4 background bundle, 3-0 background channel.
    /// Levels are given and returned on the 0-100 scale.
    /// </summary>
    public static class ZoneProtocol
    {
        private const uint ZoneMutedBit = 0x80000000;
        private const uint AllowPageInhibitBit = 0x40000000;
        private const uint BackgroundMutedBit = 0x20000000;
        private const uint PageInhibitedBit = 0x10000000;

        public static uint GenerateZoneControlState(bool backgroundMuted, bool zoneMuted, bool pageInhibited, bool allowPageInhibit,
                                                    byte level, ushort backgroundBundle, byte backgroundChannel)
        {
            uint state = 0;
            if (zoneMuted) state |= ZoneMutedBit;
            if (allowPageInhibit) state |= AllowPageInhibitBit;
            if (backgroundMuted) state |= BackgroundMutedBit;
            if (pageInhibited) state |= PageInhibitedBit;
            // The scaled level uses 8 bits, so shifting by 20 fills bits 27-20; for example, level
            // 100 becomes 255, which is 0x0FF00000.
            state |= (uint)ConvertFrom0To100ScaleInto0To255Scale(level) << 20;
            // A ushort has 16 bits, so a shift of 4 fills bits 19-4 exactly and reaches no flag
            // bit.
            state |= (uint)backgroundBundle << 4;
            // Only the low 4 bits are kept, so a channel above 15 does not spill into the bundle;
            // for example, 18 is stored as 2.
            state |= (uint)(backgroundChannel & 0x0F);
            return state;
        }

        public static bool ExtractZoneMuted(uint state) { return (state & ZoneMutedBit) != 0; }

        public static bool ExtractAllowPageInhibit(uint state) { return (state & AllowPageInhibitBit) != 0; }

        public static bool ExtractBackgroundMuted(uint state) { return (state & BackgroundMutedBit) != 0; }

        public static bool ExtractPageInhibited(uint state) { return (state & PageInhibitedBit) != 0; }

        public static byte ExtractZoneLevel(uint state)
        {
            return ConvertFrom0To255ScaleInto0To100Scale((byte)((state & 0x0FF00000) >> 20));
        }

        public static ushort ExtractBackgroundBundleFromControlHandle(uint state)
        {
            return (ushort)((state & 0x000FFFF0) >> 4);
        }

        public static byte ExtractBackgroundChannelFromControlHandle(uint state)
        {
            return (byte)(state & 0x0000000F);
        }

        public static byte ConvertFrom0To100ScaleInto0To255Scale(byte level)
        {
            // Levels above 100 are clamped, so they come back as 100. For example, 50 gives 127.5,
            // and Math.Round's default round-half-to-even makes it 128.
            return (byte)Math.Round(Math.Min((int)level, 100) * 255 / 100.0);
        }

        public static byte ConvertFrom0To255ScaleInto0To100Scale(byte level)
        {
            // The inverse of the line above: 128 gives 50.196, which rounds to 50, so levels 0-100
            // survive a round trip.
            return (byte)Math.Round(level * 100 / 255.0);
        }
    }
}
