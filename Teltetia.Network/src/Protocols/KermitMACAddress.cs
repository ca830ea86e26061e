namespace Teltetia.Network.Protocols
{
    /// <summary>
    /// Kermit multicast group addresses: 01-60-2B-FF-85-xx, where KermitPacketReceiver accepts
    /// group bytes 0x10 to 0x2B. Each property returns a new array, so callers may keep it.
    /// </summary>
    public static class KermitMACAddress
    {
        private const byte ControlGroup = 0x10;
        private const byte LoggingAndAlarmsGroup = 0x11;
        private const byte FirstEmergencySubsystemGroup = 0x12;

        public static byte[] ControlMulticastMACAddress
        {
            get { return GroupAddress(ControlGroup); }
        }

        public static byte[] LoggingAndAlarmsMulticastMACAddress
        {
            get { return GroupAddress(LoggingAndAlarmsGroup); }
        }

        /// <summary>
        /// One group per emergency subsystem, following the control and logging groups.
        /// </summary>
        public static byte[] GenerateEmergencySubsystemMACAddress(byte emergencySubsystemIndex)
        {
            return GroupAddress((byte)(FirstEmergencySubsystemGroup + emergencySubsystemIndex));
        }

        private static byte[] GroupAddress(byte group)
        {
            return new byte[] { 0x01, 0x60, 0x2B, 0xFF, 0x85, group };
        }
    }
}
