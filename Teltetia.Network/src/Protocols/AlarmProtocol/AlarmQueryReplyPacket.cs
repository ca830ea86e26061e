using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Alarms;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.AlarmProtocol
{
    /// <summary>
    /// A reply to an alarm query, carrying the sender's alarm records.
    /// </summary>
    public class AlarmQueryReplyPacket : BaseKermitPacket, ISourceDeviceSection
    {
        private SourceDeviceSection _deviceSection;
        private AlarmSection _alarmSection;

        public AlarmQueryReplyPacket(DeviceTypeId device,
                                      List<AlarmRecord> alarmList)
            : base()
        {
            _deviceSection = new SourceDeviceSection(device);
            _alarmSection = new AlarmSection(alarmList);
           
            // The reply goes to the logging and alarms multicast address rather than back to one
            // device.
            Destination = KermitMACAddress.LoggingAndAlarmsMulticastMACAddress;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.AlarmQueryReply);
        }

        public AlarmQueryReplyPacket(Byte[] packet)
            : base(packet)
        {
            _packet = packet;
            DecodePacket();
            // Sections other than device and alarm are skipped. A repeated section keeps the last
            // one.
            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                    _deviceSection = section as SourceDeviceSection; 
                else if (section is AlarmSection)
                    _alarmSection = section as AlarmSection;
            }

        }

        public SourceDeviceSection DeviceSection { get { return _deviceSection; } }
        public AlarmSection AlarmSection { get { return _alarmSection; } }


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

            if (_deviceSection == null || _alarmSection == null)
                throw new NullReferenceException("Badly constructed Alarm protocol packet. One of the sections is null..");

            EndMarkSection endMarkSection = new EndMarkSection();
            
            // Lengths are in 16-bit words, doubled to get bytes. The size grows with the number of
            // alarm records in the list.
            int packetSize = HEADER_LENGTH + 2 * (_deviceSection.SectionLength + 
                _alarmSection.SectionLength + endMarkSection.SectionLength);

            byte[] packet = AllocateByteArrayForPacket(packetSize);

            ConvertHeaderToBytes(packet);

            int pointer = HEADER_LENGTH;

            _deviceSection.ConvertSectionToBytes(packet, pointer);
            pointer += _deviceSection.SectionLength * 2;

            _alarmSection.ConvertSectionToBytes(packet, pointer);
            pointer += _alarmSection.SectionLength * 2;

            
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

            builder.Append("Alarm Query Reply Packet: \r\n");

            // This line throws if a decoded reply lacked either section.
            builder.Append(_deviceSection.ToString() + "\r\n");
            builder.Append(_alarmSection.ToString() + "\r\n");

            return builder.ToString();
        }
        #endregion

        public static AlarmQueryReplyPacket GenerateTestPacket()
        {
            List<AlarmRecord> records = new List<AlarmRecord>();
            // A single record with fixed values gives a test reply. DateTime.Now makes the
            // timestamp differ on each call.
            records.Add(new AlarmRecord(0xABCD, 0xEF, AlarmStates.ALARM_GOOD, DateTime.Now, new AlarmInventory(1, 2, 3)));
            AlarmQueryReplyPacket p = new AlarmQueryReplyPacket(new DeviceTypeId(DeviceType.MS1, 18), records);
            p.GenerateTestMACHeader();
            return p;
        }

   
    }



    
}
