/*
 * An immutable record of one sub-alarm: its id, alarm state and fault serial, all fixed by the
 * constructor because every setter is private.
 */
using Teltetia.Devices;

namespace Teltetia.Network.Alarms
{
    public class SubAlarmSummary
    {
        /// <summary>
        /// Sums to 4 bytes: two single-byte values plus a two-byte ushort.
        /// </summary>
        public const int SUB_ALARM_SUMMARY_SIZE_IN_BYTES = sizeof(byte) + sizeof(byte) + sizeof(ushort);

        public SubAlarmSummary(byte subId, AlarmStates state, ushort faultSerial)
        {
            SubId = subId;
            State = state;
            FaultSerial = faultSerial;
        }

        public AlarmStates State
        {
            get { return _state; }
            private set { _state = value; }
        }

        public byte SubId
        {
            get { return _subId; }
            private set { _subId = value; }
        }

        public ushort FaultSerial
        {
            get { return _faultSerial; }
            private set { _faultSerial = value; }
        }

        private byte _subId;
        private AlarmStates _state;
        private ushort _faultSerial;
    }
}
