/*
 * Kinds of diagnostic value a device can report, numbered 0 to 19 in a byte.
 */
namespace Teltetia.Devices
{
    public enum DiagnosticType : byte
    {
        None = 0,
        InputLevel = 1,
        OutputLevel = 2,
        D2ProtectChannel = 3,
        D2CompressionLevel = 4,
        TotalChannelDerating = 5,
        ChassisDerating = 6,
        ChannelTemperature = 7,
        ZynqTemperature = 8,
        ChannelPower = 9,
        ChassisPower = 10,
        EnergyReserveChassis = 11,
        EnergyReserveChannel = 12,
        FanSpeed = 13,
        AbletecLimit = 14,   //This is the overall off/passive/active selector
        /// <summary>
        /// Each pair of bit members follows its selector; two bits give four codes, enough for the
        /// three states.
        /// </summary>
        AbletecLimit_Bit0 = 15,
        AbletecLimit_Bit1 = 16,
        AbletecThermal = 17,   //This is the overall off/passive/active selector
        AbletecThermal_Bit0 = 18,
        AbletecThermal_Bit1 = 19

    }
}
