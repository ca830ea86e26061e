using System;
using System.Linq;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.AlarmProtocol
{
    /// <summary>
    /// Asks one device for its alarms. It carries the requester's identity and a time stamp.
    /// </summary>
    public class AlarmRequestPacket : BaseKermitPacket, ISourceDeviceSection
    {
        private SourceDeviceSection _deviceSection;
        private TimeStampSection _timeStampSection;

        public AlarmRequestPacket(DeviceTypeId sourceDevice, DeviceTypeId destinationDevice,
                                 DateTime time)
            : base()
        {
            _deviceSection = new SourceDeviceSection(sourceDevice);
            // The second argument of the time stamp is fixed at 0 for queries.
            _timeStampSection = new TimeStampSection(time, 0);
            
            // The request is addressed to a single device, unlike the alarm packets, which go to
            // the multicast address.
            DestinationDevice = destinationDevice;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.AlarmQuery);
        }

        public AlarmRequestPacket(Byte[] packet)
            : base(packet)
        {
            _packet = packet;
            DecodePacket();
            // Unknown sections are ignored. If a section is missing, its property stays null and
            // ToString throws.
            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                    _deviceSection = section as SourceDeviceSection; 
                else if (section is TimeStampSection)
                    _timeStampSection = section as TimeStampSection;
            }

        }

        public SourceDeviceSection DeviceSection { get { return _deviceSection; } }
        public TimeStampSection TimeStampSection { get { return _timeStampSection; } }

        public static AlarmRequestPacket GenerateTestPacket()
        {

            // The request is sent from device 21 to device 18. DateTime.Today gives a midnight
            // time stamp, so the value is stable within a day.
            AlarmRequestPacket p = new AlarmRequestPacket(new DeviceTypeId(DeviceType.MS1, 21),
                                                          new DeviceTypeId(DeviceType.MS1, 18),
                                                          DateTime.Today);
            p.GenerateTestMACHeader();
            return p;
        }


        #region BaseKermitPacket
        /// <summary>
        /// This method encodes the contents of the class into a byte array which is the exact
        /// representation of what is sent onto the network....
        /// </summary>
        protected override byte[] GetBytes()
        {
            //Check to see if there is already a packet to return...
            if (!_createdEmptyPacket)
                return _packet;
            //check the sections are all coded...

            if (_deviceSection == null || _timeStampSection == null)
                throw new NullReferenceException("Badly constructed Alarm protocol packet. One of the sections is null..");

            EndMarkSection endMarkSection = new EndMarkSection();
            
            // Lengths are in 16-bit words. The byte size is the header plus twice the word total,
            // including the unwritten end mark.
            int packetSize = HEADER_LENGTH + 2 * (_deviceSection.SectionLength + 
                _timeStampSection.SectionLength + endMarkSection.SectionLength);

            byte[] packet = AllocateByteArrayForPacket(packetSize);

            ConvertHeaderToBytes(packet);

            int pointer = HEADER_LENGTH;

            _deviceSection.ConvertSectionToBytes(packet, pointer);
            pointer += _deviceSection.SectionLength * 2;

            _timeStampSection.ConvertSectionToBytes(packet, pointer);
            pointer += _timeStampSection.SectionLength * 2;

            
            //end marksection is not copied over as we don't need it...

            return packet;
        }
        #endregion

        #region ToString
        /// <summary>
        /// This overridden method allow the alarm packet to be displayed on a textbox or 
        /// output stream (such as the console)....
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("Alarm Rquest Packet: \r\n");

            builder.Append(_deviceSection.ToString() + "\r\n");
            builder.Append(_timeStampSection.ToString() + "\r\n");

            return builder.ToString();
        }
        #endregion
    }




    
}
