using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.SystemMuteProtocol
{
    /// <summary>
    /// System mute command from a device: its source device section and a flag section, whose
    /// flag is non-zero while the system is muted. Only received.
    /// </summary>
    public class SystemMuteCommandPacket : BaseKermitPacket
    {
        private SourceDeviceSection _sourceDeviceSection;
        private FlagSection _flagSection;

        public SystemMuteCommandPacket(byte[] packet) : base(packet)
        {
            _packet = packet;
            DecodePacket();

            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                    _sourceDeviceSection = section as SourceDeviceSection;
                else if (section is FlagSection)
                    _flagSection = section as FlagSection;
            }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _sourceDeviceSection; }
        }

        public bool SystemIsMuted
        {
            get { return _flagSection != null && _flagSection.Flag != 0; }
        }
    }
}
