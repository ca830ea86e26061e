using System;
using System.Linq;
using System.Text;
using Teltetia.Network;
using Teltetia.Network.Alarms;
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Protocols.Sections
{
    public class EmergencySlaveLSICommandSection : BaseSection
    {
        private const byte EMERGENCY_SLAVE_LSI_SECTION_LENGTH = 2;
        
        private LSISlaveCommands _command;

        /// <summary>
        /// Constructor for generating a section.
        /// </summary>
        /// <param name="command">Command for the slave</param>
        public EmergencySlaveLSICommandSection(LSISlaveCommands command)
            : base(Convert.ToByte(KermitSectionTags.EmergencySlaveLSICommandSection), Convert.ToUInt16(EMERGENCY_SLAVE_LSI_SECTION_LENGTH))
        {
            _command = command;
        }

        /// <summary>
        /// Constructor for receiving a section
        /// </summary>
        /// <param name="bytes">Packet</param>
        /// <param name="offsetToSection">Offset of the section in the packet</param>
        public EmergencySlaveLSICommandSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            int offsetToField = offsetToSection + 2;    // Move past the id and length fields

            _command = (LSISlaveCommands) (byte)BigEndian.ExtractUInt16(bytes, offsetToField);
            offsetToField += 2;
        }

        public LSISlaveCommands Command { get { return _command; } }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            int offsetToField = offsetToSection + 2;    // Move past the id and length fields

            BigEndian.InsertBytes ((UInt16)Command, bytes, offsetToField);
            offsetToField += 2;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Emergency Slave LSI Command Section: \r\n");
            sb.Append("\tCommand: " + _command.ToString());
          
            return sb.ToString();
        }
    }
}
