/*
 * Keeps one device's alarm list in step with batches of incoming alarm records and folds that list
 * into a single summary state. UpdateAlarms refreshes or adds each non-good record in the
 * inherited Alarms list, then drops entries cancelled by good records, then picks the summary by
 * priority and reports whether it changed. ClearAlarms and MarkDeviceAsOffline empty the list and
 * reset the summary. When a call comes from another thread, they post themselves onto the
 * synchronisation object's thread. The request and update times start at KermitTime.TheEpoch and
 * return to it when the device is marked offline.
 */
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Services;
using Teltetia.Network.Time;

namespace Teltetia.Network.Alarms
    {
    public class DeviceAlarmListing : SimpleDeviceAlarmListing
        {      
        #region Private variables
        /// <summary>
        /// Starts at ALARM_DEVICE_INITIALISED, the same value UpdateAlarms gives when no alarm sets
        /// any flag, so a new listing and an emptied one report alike.
        /// </summary>
        private AlarmStates _alarmSummaryState = AlarmStates.ALARM_DEVICE_INITIALISED;
        private System.DateTime _timeOfLastUpdate = KermitTime.TheEpoch;
        /// <summary>
        /// UpdateAlarms never writes this; only the public setter and MarkDeviceAsOffline change
        /// it.
        /// </summary>
        private System.DateTime _timeOfLastRequest = KermitTime.TheEpoch;
        #endregion

        #region Constructor(s)
        public DeviceAlarmListing(byte world, DeviceTypeId device)
            : base(world,device)
            {
            }
        #endregion

        #region Public properties
        public System.DateTime TimeOfLastRequest
            {
            get { return _timeOfLastRequest; }
            set { _timeOfLastRequest = value; }
            }

        public AlarmStates AlarmSummaryState
            {
            get
                {
                return _alarmSummaryState;
                }
            private set
                {
                _alarmSummaryState = value;
                }
            }

        /// <summary>
        /// Set to the local clock at the start of every UpdateAlarms call, even for an empty batch,
        /// so it marks the last batch seen rather than the last change.
        /// </summary>
        public System.DateTime TimeOfLastUpdate
            {
            get { return _timeOfLastUpdate; }
            private set { _timeOfLastUpdate = value; }
            }

        #endregion

        #region Public functions
        /// <summary>
        /// Returns true only when the summary after this batch differs from the one before it; the
        /// alarm list itself may change while the result is false. Records match list entries by
        /// Code, compared as an int, and SubID together.
        /// </summary>
        public bool UpdateAlarms(List<AlarmRecord> newAlarms)
            {
            AlarmStates tempSummaryState = AlarmSummaryState;
            bool contains_FaultSourceA_Or_ACSFail_Or_ConnectionFailed = false;
            bool contains_FaultSourceB_Or_DCSFail_Or_SystemError = false;
            bool contains_None = false;
            bool contains_FaultSourceA = false;
            bool containsCommunicationsFaultTotalLossInDevice = false;
            TimeOfLastUpdate = System.DateTime.Now;

            // Records in state ALARM_GOOD are cancellations: they are never added, only used to
            // remove a matching entry once all other records are applied.
            List<AlarmRecord> cancelledAlarms = new List<AlarmRecord>();

            // update alarms that we already know and note new ones
            foreach (AlarmRecord alarmRecord in newAlarms)
                {
                if (alarmRecord.State == AlarmStates.ALARM_GOOD)
                    {
                    cancelledAlarms.Add(alarmRecord);
                    continue;
                    }

                // A record matching an existing entry updates it in place (state, remote time,
                // inventory); otherwise a new entry is appended. Two records with the same Code
                // and SubID in one batch therefore leave one entry holding the later state.
                bool found = false;
                foreach (LocalisedAlarm alarm in Alarms)
                    {
                    if ((int)alarm.Code == alarmRecord.Code && alarm.SubID == alarmRecord.SubID)
                        {
                        //existing so update
                        alarm.UpdateLocalisedAlarm(alarmRecord);                        
                        found = true;
                        break;
                        }
                    }
                if (!found)
                    {
                    // not known so add to list
                    Alarms.Add(new LocalisedAlarm(alarmRecord));
                    }
                }

            // remove cancelled alarms
            foreach (AlarmRecord alarmRecord in cancelledAlarms)
                {
                // Only the first matching entry is removed per cancellation, and a cancellation
                // with no match is ignored. Because removal runs after the update loop, a batch
                // holding both a non-good and a good record for the same alarm ends with that
                // alarm removed, whatever their order.
                for (int i = 0; i < Alarms.Count; i++)
                    {
                    if (((int)Alarms[i].Code == alarmRecord.Code) && (Alarms[i].SubID == alarmRecord.SubID))
                        {
                        Alarms.RemoveAt(i);
                        break;
                        }
                    }
                }

            // Each entry sets at most one flag from its state; states outside the five cases set
            // none and cannot affect the summary.
            foreach (LocalisedAlarm alarm in Alarms)
                {
                switch (alarm.State)
                    {
                    case AlarmStates.ALARM_UNKNOWN:
                        contains_FaultSourceA = true;
                        break;
                    case AlarmStates.ALARM_BAD:
                        contains_FaultSourceB_Or_DCSFail_Or_SystemError = true;
                        break;
                    case AlarmStates.ALARM_GOOD:
                        contains_FaultSourceA_Or_ACSFail_Or_ConnectionFailed = true;
                        break;
                    case AlarmStates.ALARM_DEVICE_DISABLED:
                        contains_None = true;
                        break;
                    case AlarmStates.ALARM_DEVICE_OFFLINE:                        
                        containsCommunicationsFaultTotalLossInDevice = true;
                        break;
                    default:
                        break;
                    };
                }

            // Deal with all the comm loss alarms
            if (containsCommunicationsFaultTotalLossInDevice)
                {
                // Priority runs ALARM_DEVICE_OFFLINE, then ALARM_DEVICE_DISABLED, ALARM_BAD,
                // ALARM_GOOD, then ALARM_UNKNOWN, and the first flag set wins. For example, one
                // offline alarm plus one disabled alarm gives ALARM_DEVICE_OFFLINE.
                AlarmSummaryState = AlarmStates.ALARM_DEVICE_OFFLINE;
                }
            else if (contains_None)
                {
                AlarmSummaryState = AlarmStates.ALARM_DEVICE_DISABLED;
                }
            else if (contains_FaultSourceB_Or_DCSFail_Or_SystemError)
                {
                AlarmSummaryState = AlarmStates.ALARM_BAD;
                }
            else if (contains_FaultSourceA_Or_ACSFail_Or_ConnectionFailed)
                {
                AlarmSummaryState = AlarmStates.ALARM_GOOD;
                }
            else if (contains_FaultSourceA)
                {
                AlarmSummaryState = AlarmStates.ALARM_UNKNOWN;
                }            
            else
                {
                // Reached when the list is empty or no entry set a flag; for example, an empty
                // batch against an empty list gives ALARM_DEVICE_INITIALISED and returns false if
                // that was already the summary.
                AlarmSummaryState = AlarmStates.ALARM_DEVICE_INITIALISED;
                }

            if (tempSummaryState != AlarmSummaryState)
                {
                return true;
                }

            return false;
            }

        public void ClearAlarms()
            {
            // When the synchronisation object says a call is needed, the method posts itself with
            // BeginInvoke and returns at once, so the list is cleared later on that object's
            // thread and may not be empty yet when the caller continues; with no synchronisation
            // object it clears on the calling thread.
            var synchronizationObject = AlarmService.SynchronizationObject;            
            if (synchronizationObject != null && synchronizationObject.InvokeRequired)
                {
                synchronizationObject.BeginInvoke(new System.Action(ClearAlarms), new object[] {});
                return;
                }

            Alarms.Clear();
            // Neither time is reset here, and unlike UpdateAlarms nothing reports whether the
            // summary changed.
            AlarmSummaryState = AlarmStates.ALARM_DEVICE_INITIALISED;
            }

       
        /// <summary>
        /// Like ClearAlarms, but it also returns both times to the epoch, so the device looks as if
        /// it was never contacted. It is also marshalled onto the sync object's thread.
        /// </summary>
        public virtual void MarkDeviceAsOffline()
            {
            var synchronizationObject = AlarmService.SynchronizationObject;            
            if (synchronizationObject != null && synchronizationObject.InvokeRequired)
                {
                synchronizationObject.BeginInvoke(new System.Action(MarkDeviceAsOffline), new object[] {});
                return;
                }

            Alarms.Clear();
            AlarmSummaryState = AlarmStates.ALARM_DEVICE_INITIALISED;
            TimeOfLastUpdate = KermitTime.TheEpoch;
            TimeOfLastRequest = KermitTime.TheEpoch;
            }


        #endregion

        }
    }
