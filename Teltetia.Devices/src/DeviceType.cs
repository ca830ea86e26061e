using System.ComponentModel;

namespace Teltetia.Devices
{
    /// <summary>
    /// Registered Device Types
    /// </summary>
    public enum DeviceType : byte
    {
        /// <summary>
        /// Values are written as a byte. The Description strings are the model names shown to
        /// users.
        /// </summary>
        NONE = 0,                           // Uninitialised

        [Description("DS-4")]
        DS4 = 1,                            // Deskset

        [Description("WS-4")]
        WS4 = 2,                            // Wallset

        [Description("DS-10")]
        DS10 = 3,                            // Deskset (no 1K display)

        [Description("WS-10")]
        WS10 = 4,                            // Wallset (no 1K display)

        [Description("ANC-1")]
        ANC = 5,                            // Announcement Controller

        [Description("VI-6")]
        VI6 = 6,                            // Audio Input Module

        [Description("VO-4")]
        VO4 = 7,                            // Audio Output Module

        [Description("LS1-16")]
        LSI = 8,                            // Life Safety Interface

        [Description("MS-1")]
        MS1 = 9,                            // Mixer Switch Processing Module

        [Description("VO-4e")]
        VO4e = 10,                            // Audio Output Module

        [Description("WR-1")]
        WR1 = 11,                           // WiFi Router

        [Description("VA-8600")]
        VA8600 = 12,                        // D2 Class Amplifier, 8x 600W channels

        [Description("GUI")]
        GUI = 13,                           // GUI PC

        [Description("GPIO-1")]
        GPIO1 = 14,                           // GPIO-1

        [Description("ELD-1")]
        ELD = 15,                             // Emergency Live Directory

        [Description("TTS-1")]
        TTS1 = 16,

        [Description("VA-4030")]
        VA4030 = 17,                          // Voice Amplifier, 4 Channels x 30 Watts

        [Description("VA-2060")]
        VA2060 = 18,                          // Voice Amplifier, 2 Channels x 60 Watts

        /// <summary>
        /// The numbering jumps to 32 here. VoIP1 and POTS1 take the implicit values 33 and 34, just
        /// below the explicit 35.
        /// </summary>
        [Description("VI-8")]
        VI8 = 32,                           // VI-8

        [Description("VoIP-1")]
        VoIP1,                              // VoIP-1

        [Description("POTS-1")]
        POTS1,                              // POTS-1

        [Description("VA-8150CV")]
        VA8150CV = 35,

        [Description("VA-4300CV")]
        VA4300CV = 36,

        /// <summary>
        /// Types that the program names but no part defines (discovery pseudo-types the main
        /// window's tree leaves out, and types with their own folder or firmware rules). The first
        /// commit gives them no values; these lie outside the device range, so no device has them.
        /// </summary>
        ConfidenceTone = 250,
        ProductVariant = 251,
        NotShown = 252,
        HybridWallAmplifier = 240,
        HybridDeskAmplifier = 241,
        LevelMeter = 242,
        QIAmplifierProcessor = 243,
        Cs5000 = 244,
        D1404Av2 = 245,
        IPN1001 = 246,
        CiNet = 247,
        VIP = 248,
        Hum = 237,
        DL104 = 238,
        DL108 = 239,
    }
}
