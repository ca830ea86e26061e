namespace Teltetia.Network.Protocols.Sections
{
    /// <summary>
    /// The Ethernet header in front of every Kermit packet: destination, source and protocol
    /// identifier, in bytes.
    /// </summary>
    public static class MACHeaderSection
    {
        public const int SectionLength = 14;
    }

    /// <summary>
    /// The Kermit header after the Ethernet header, in bytes: packet type and protocol number,
    /// then protocol version and subtype.
    /// </summary>
    public static class KermitHeaderSection
    {
        public const int SectionLengthEnter = 2;
        public const int SectionLengthExit = 2;
    }
}
