using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

using Teltetia.Network;

using Teltetia.Network.Alarms;


namespace Teltetia.Network.Protocols.Sections
{
    /// <summary>
    /// 
    /// Sent when the overall state of an emergency alarm code has changed e.g. some sub alarms removed and one added.
    /// When all sub alarms are remove then this message will reflect that the overall state is RESTORAL + 0 sub alarms.
    /// 
    /// </summary>
    public class EmergencyAlarmsSection : BaseSection
    {
        private const byte EMERGENCY_ALARM_SECTION_LENGTH = 3;

        private AlarmCodes _alarmCode;
        private byte _subAlarmCount;
        private List<SubAlarmSummary> _subAlarms;

        /// <summary>
        /// Constructor for generating a section.
        /// </summary>
        public EmergencyAlarmsSection(AlarmCodes alarmCode,List<SubAlarmSummary> subAlarmList)
            : base(Convert.ToByte(KermitSectionTags.EmergencyAlarmsSection), Convert.ToUInt16(EMERGENCY_ALARM_SECTION_LENGTH + ((subAlarmList.Count * 4) / 2)))
        {
            _alarmCode = alarmCode;
            _subAlarmCount = (byte) subAlarmList.Count;
            _subAlarms = subAlarmList;
        }

        /// <summary>
        /// Constructor for receiving a section
        /// </summary>
        /// <param name="bytes">Packet</param>
        /// <param name="offsetToSection">Offset of the section in the packet</param>
        public EmergencyAlarmsSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            int offsetToField = offsetToSection + 2;    // Move past the id and length fields

             _alarmCode = (AlarmCodes)BigEndian.ExtractUInt16(bytes,offsetToField);
            offsetToField += 2;

            _subAlarmCount = Convert.ToByte(bytes[offsetToField]);
            _subAlarms = new List<SubAlarmSummary>(_subAlarmCount);
            offsetToField ++;

            for(int i=0;i< _subAlarmCount;i++)
            {
                 SubAlarmSummary subAlarmSummary = new SubAlarmSummary(bytes[offsetToField++],(AlarmStates) bytes[offsetToField++], BigEndian.ExtractUInt16(bytes,offsetToField));
                offsetToField+=2;
                _subAlarms.Add(subAlarmSummary);
            }            
        }

        public AlarmCodes AlarmCode { get { return _alarmCode; } }

        public List<SubAlarmSummary> SubAlarmList { get { return _subAlarms; } }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            
            int offsetToField = offsetToSection + 2;    // Move past the id and length fields
            
            offsetToField += BigEndian.InsertBytes(Convert.ToUInt16(_alarmCode), bytes, offsetToField);

            bytes[offsetToField++] = Convert.ToByte(_subAlarmCount);

            foreach(SubAlarmSummary sub in this.SubAlarmList)
            {
                bytes[offsetToField++] = Convert.ToByte(sub.SubId);
                bytes[offsetToField++] = Convert.ToByte(sub.State);
                offsetToField += BigEndian.InsertBytes(sub.FaultSerial, bytes, offsetToField);                
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Emergency Alarm Section: \r\n");
            sb.Append("\t Alarm code: " + _alarmCode.ToString() + "\r\n");
            sb.Append("\t No. of sub alarms: " + _subAlarmCount.ToString() + "\r\n");

            foreach (SubAlarmSummary subAlarmSummary in this.SubAlarmList)
            {
                sb.Append("\t Subid: " + subAlarmSummary.SubId.ToString() + "\tCondition: " + subAlarmSummary.State.ToString());
                sb.Append("\t FaultSerial: " + subAlarmSummary.FaultSerial.ToString() + "\r\n");
            }

            return sb.ToString();
        }
    }
}
