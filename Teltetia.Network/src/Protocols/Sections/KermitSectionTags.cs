namespace Teltetia.Network.Protocols.Sections
{
    public enum KermitSectionTags : byte
    {
        /// <summary>
        /// Values are implicit and the hex comments record them; they go on the wire as a byte, so
        /// only append new tags, never insert. EndMarkSection is 0 and ends the list of sections.
        /// The SectionV2 and PartialSectionV2 tags sit next to the older tags, and those older tags
        /// keep their values.
        /// </summary>
        EndMarkSection = 0,             // 0x00
        ConfigIdSection,                // 0x01
        DeviceListSection,              // 0x02
        SystemPasswordSection,          // 0x03
        BundleIDSection,                // 0x04
        EventHandleSection,             // 0x05
        TimeStampSection,               // 0x06
        LogEventSection,                // 0x07
        RemoteSection,                  // 0x08
        MessageFileListSection,         // 0x09
        LiveControlSection,             // 0x0A
        ArrayIndexSection,              // 0x0B
        LargeHeaderSection,             // 0x0C
        LargeBlockSection,              // 0x0D
        ZoneListSection,                // 0x0E
        MuteModeSection,                // 0x0F
        LevelSection,                   // 0x10
        SequenceNumberSection,          // 0x11
        ConfigBlockSection,             // 0x12
        PageCodeSection,                // 0x13
        ProtocolSubtypeSection,         // 0x14
        SourceDeviceSection,            // 0x15
        PageOwner,                      // 0x16
        TimesyncSection,                // 0x17
        AlarmSection,                   // 0x18
        ScalarSection,                  // 0x19
        AcknowledgeSection,             // 0x1A
        StringSection,                  // 0x1B
        LegacyEmergencyCommandSection,  // 0x1C
        EmergencyResponseSection,       // 0x1D
        SemaphoreSection,               // 0x1E
        IpAddressSection,               // 0x1F
        ControlHandleSection,           // 0x20
        EmergencyAlarmsSection,         // 0x21
        MeteringSection,                // 0x22
        RegressionSection,              // 0x23
        LargeSectionAck,                // 0x24
        UserInputSection,               // 0x25
        CountSection,                   // 0x26
        FlagSection,                    // 0x27
        EldSection,                     // 0x28
        EmergencyCommandSection,        // 0x29
        CRC32Section,                   // 0x2A
        CobraNetCRCsSection,            // 0x2B
        ImpedanceMonitoringSection,     // 0x2C
        PLDMeteringSection,             // 0x2D
        ImpedanceMonitoringSectionV2,   // 0x2E
        DiagnosticSection,              // 0x2F
        EmergencySlaveLSICommandSection,// 0x30
        ImpedanceMonitoringPartialSectionV2,    // 0x31
        QuantumPLDMeteringSection,      // 0x32
    }
}
