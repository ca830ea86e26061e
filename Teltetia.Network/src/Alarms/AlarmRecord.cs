/*
 * Holds one alarm state change as a code, sub id, state and time, plus a reference to an
 * AlarmInventory that tallies transitions. After State is set, UpdateAlarmInventory calls the
 * inventory's increment method for that state. ToString includes the inventory's text. The static
 * GetAlarmSeverity forwards a code to AlarmUtilites.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Network.Alarms
{
    /// <summary>
    /// A single alarm state change. Its serialised form is 14 bytes.
    /// </summary>
    public class AlarmRecord
    {
        public const int ALARM_RECORD_SIZE_IN_BYTES = 14;

        /// <summary>
        /// AlarmInventory stays null here, so it must be assigned before UpdateAlarmInventory or
        /// ToString is called.
        /// </summary>
        public AlarmRecord()
        {
        }

        public AlarmRecord(ushort code, byte subID, AlarmStates state, DateTime time, AlarmInventory inventory)
        {
            Code = code;
            SubID = subID;
            State = state;
            Time = time;
            AlarmInventory = inventory;
        }

        /// <summary>
        /// The copy shares the same AlarmInventory instance, so updating either record changes both
        /// counts.
        /// </summary>
        public AlarmRecord(AlarmRecord alarmRecordToDuplicate) : 
            this(alarmRecordToDuplicate.Code, alarmRecordToDuplicate.SubID, alarmRecordToDuplicate.State, alarmRecordToDuplicate.Time, alarmRecordToDuplicate.AlarmInventory)
       {
       }

       public ushort Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public byte SubID
        {
            get { return _subID; }
            set { _subID = value; }
        }

        public AlarmStates State
        {
            get { return _state; }
            set { _state = value; }
        }

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        public AlarmInventory AlarmInventory
        {
            get { return _alarmInventory; }
            set { _alarmInventory = value; }
        }

        /// <summary>
        /// Throws if AlarmInventory is null. States other than bad, good and unknown are ignored.
        /// </summary>
        public void UpdateAlarmInventory()
        {
            // State is read at call time, so each call increments the counter for whatever state
            // the record holds then.
            switch (State)
            {
                case AlarmStates.ALARM_BAD:
                    AlarmInventory.IncrementBadTransitionCount();
                    break;
                case AlarmStates.ALARM_GOOD:
                    AlarmInventory.IncrementGoodTransitionCount();
                    break;
                case AlarmStates.ALARM_UNKNOWN:
                    AlarmInventory.IncrementUnknownTransitionCount();
                    break;
                default:
                    break;
            }
        }

        public override string ToString()
        {
            // ToLongTimeString drops the date and follows the current culture, so records from
            // different days at the same time print alike.
            return Code.ToString() + ":" + SubID.ToString() + " " + State.ToString() + " @ " + Time.ToLongTimeString() + " " + this.AlarmInventory.ToString();
        }

        public static AlarmSeverities GetAlarmSeverity(AlarmCodes code)
        {
            // Takes AlarmCodes rather than ushort, so a record's Code must be converted to
            // AlarmCodes before it can be passed here.
            return AlarmUtilites.MapAlarmCodeToSeverity(code);
        }

        private ushort _code;
        private byte _subID;
        private AlarmStates _state;
        private DateTime _time;
        private AlarmInventory _alarmInventory;
    }
}
