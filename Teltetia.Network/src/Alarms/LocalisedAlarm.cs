/*
 * Holds one alarm for display: its code, sub id, severity, state and times, each paired with a
 * display string that is rebuilt in the setter and announced through PropertyChanged. The Code,
 * State and Severity setters rebuild their strings when the value changes or the string is still
 * empty, which is what fills them on construction. UpdateLocalisedAlarm refreshes only state,
 * remote time and inventory from a later record; code, sub id and severity stay as first built.
 * Every State assignment also stamps the local update time.
 */
using System.ComponentModel;
using Teltetia.Devices;
using Teltetia.Network.Time;

namespace Teltetia.Network.Alarms
    {
    public class LocalisedAlarm : INotifyPropertyChanged
        {
        #region Private variables
        private AlarmInventory _alarmInventory;
        /// <summary>
        /// The setter fills the strings when the value changes or CodeAsString is still empty.
        /// </summary>
        private AlarmCodes _code = default(AlarmCodes);
        /// <summary>
        /// Has no initialiser, so it holds the enum's zero value until the constructor sets it; the
        /// empty string still makes that first set build SeverityAsString.
        /// </summary>
        private AlarmSeverities _severity;
        /// <summary>
        /// Same rule: the setter also fills StateAsString while it is still empty.
        /// </summary>
        private AlarmStates _state = AlarmStates.ALARM_GOOD;
        /// <summary>
        /// The setter fills SubIDAsString only when the value changes, so a SubID of 255 at
        /// construction leaves it empty.
        /// </summary>
        private byte _subID = 255;
        /// <summary>
        /// Both times start at KermitTime.TheEpoch, but the constructor overwrites them, and their
        /// strings stay empty until then.
        /// </summary>
        private System.DateTime _timeLastUpdatedLocal = KermitTime.TheEpoch;
        private System.DateTime _timeLastUpdatedRemote = KermitTime.TheEpoch;

        private string _timeLastUpdatedLocalAsString = string.Empty;
        private string _timeLastUpdatedRemoteAsString = string.Empty;
        private string _codeAsString = string.Empty;
        private string _codeAsVerboseString = string.Empty;
        private string _stateAsString = string.Empty;
        private string _subIdAsString = string.Empty;
        private string _alarmTransitionCountAsString = string.Empty;
        private string _severityAsString = string.Empty;
        #endregion

        #region Constructor(s)
        public LocalisedAlarm(AlarmCodes code, byte subid, AlarmSeverities severity, AlarmStates state, System.DateTime timeRemote)
            {
            // Code is set before SubID because the SubID setter uses Code to choose between a
            // localised sub id and a plain number. The Code setter builds the verbose string with
            // the default sub id of 255, and the SubID setter rebuilds it when the real sub id
            // differs.
            Code = code;
            SubID = subid;
            State = state;
            Severity = severity;
            TimeLastUpdatedRemote = timeRemote;
            // The State setter has already stamped the local time; this overwrites it with a fresh
            // clock reading.
            TimeLastUpdatedLocal = System.DateTime.Now;
            // The transition count shows 0 until an AlarmInventory is assigned; the field is
            // written directly because there is no inventory yet.
            _alarmTransitionCountAsString = "0";
            OnPropertyChanged("TransitionCountAsString");
            }

        /// <summary>
        /// Severity comes from a lookup on the code through AlarmRecord.GetAlarmSeverity, not from
        /// the record, and the record's numeric code is cast to AlarmCodes.
        /// </summary>
        public LocalisedAlarm(AlarmRecord alarmRecord)
            : this((AlarmCodes)alarmRecord.Code, alarmRecord.SubID, AlarmRecord.GetAlarmSeverity((AlarmCodes)alarmRecord.Code), alarmRecord.State, alarmRecord.Time)
            {
            }
        #endregion

        #region Public properties
        public AlarmCodes Code
            {
            get
                {
                return _code;
                }
            set
                {
                // Changing Code does not touch SubIDAsString, which keeps the form chosen with the
                // earlier code.
                if (_code != value || string.IsNullOrEmpty(_codeAsString))
                    {
                    _code = value;
                    _codeAsString = AlarmUtilites.LocaliseAlarmCode(_code);
                    OnPropertyChanged("CodeAsString");
                    _codeAsVerboseString = AlarmUtilites.LocalisedAlarmCodeVerbose(_code, _subID);
                    OnPropertyChanged("CodeAsVerboseString");
                    }
                }
            }

        public string CodeAsString
            {
            get { return _codeAsString; }
            }

        public string CodeAsVerboseString
            {
            get { return _codeAsVerboseString; }
            }

        public byte SubID
            {
            get
                {
                return _subID;
                }
            set
                {
                // Unlike Code, State and Severity, this rebuilds only on a real change, so setting
                // the current value again raises no event.
                if (_subID != value)
                    {
                    _subID = value;
                    if (AlarmUtilites.CodeSupportsLocalisedSubIds(Code))
                        {
                        _subIdAsString = AlarmUtilites.LocaliseSubId(Code, _subID);
                        }
                    else
                        {
                        // Without localised sub ids the number is shown one-based and computed as
                        // an int: SubID 0 shows 1, and SubID 255 shows 256.
                        _subIdAsString = (_subID + 1).ToString();
                        }
                    OnPropertyChanged("SubIDAsString");
                    _codeAsVerboseString = AlarmUtilites.LocalisedAlarmCodeVerbose(_code, _subID);
                    OnPropertyChanged("CodeAsVerboseString");
                    }
                }
            }

        public string SubIDAsString
            {
            get { return _subIdAsString; }
            }

        public AlarmSeverities Severity
            {
            get
                {
                return _severity;
                }
            set
                {
                if (_severity != value || string.IsNullOrEmpty(_severityAsString))
                    {
                    _severity = value;
                    _severityAsString = AlarmUtilites.LocaliseAlarmSeverity(_severity);
                    OnPropertyChanged("SeverityAsString");
                    }
                }
            }

        public System.DateTime TimeLastUpdatedRemote
            {
            get
                {
                return _timeLastUpdatedRemote;
                }
            set
                {
                _timeLastUpdatedRemote = value;
                // There is no change check, so every assignment reformats the time with the
                // current culture's general date and long time pattern and raises
                // TimeRemoteAsString.
                _timeLastUpdatedRemoteAsString = _timeLastUpdatedRemote.ToString("G");
                OnPropertyChanged("TimeRemoteAsString");
                }
            }

        public string TimeRemoteAsString
            {
            get { return _timeLastUpdatedRemoteAsString; }
            }

        /// <summary>
        /// Private, so only the constructor and the State setter set the local time.
        /// </summary>
        private System.DateTime TimeLastUpdatedLocal
            {
            get
                {
                return _timeLastUpdatedLocal;
                }
            set
                {
                _timeLastUpdatedLocal = value;
                _timeLastUpdatedLocalAsString = _timeLastUpdatedLocal.ToString("G");
                OnPropertyChanged("TimeLocalAsString");
                }
            }

        public string TimeLocalAsString
            {
            get { return _timeLastUpdatedLocalAsString; }
            }

        public AlarmStates State
            {
            get
                {
                return _state;
                }
            set
                {
                if (_state != value || string.IsNullOrEmpty(_stateAsString))
                    {
                    _state = value;
                    _stateAsString = AlarmUtilites.LocaliseAlarmState(_state);
                    OnPropertyChanged("StateAsString");
                    }

                // Runs even when the state is unchanged, so every UpdateLocalisedAlarm call moves
                // the local time to now.
                TimeLastUpdatedLocal = System.DateTime.Now;
                }
            }

        public string StateAsString
            {
            get { return _stateAsString; }
            }

        public AlarmInventory AlarmInventory
            {
            get
                {
                return _alarmInventory;
                }
            set
                {
                // Compared by reference: a different inventory object refreshes the count string
                // even if its counts are equal, while reassigning the same object does not, so a
                // count changed inside that object is not picked up.
                if (!object.ReferenceEquals(_alarmInventory, value))
                    {
                    _alarmInventory = value;
                    _alarmTransitionCountAsString = _alarmInventory.BadTransitionCount.ToString();
                    OnPropertyChanged("TransitionCountAsString");
                    }
                }
            }

        public string TransitionCountAsString
            {
            get { return _alarmTransitionCountAsString; }
            }

        public string SeverityAsString
            {
            get { return _severityAsString; }
            }
        #endregion

        #region Public functions
        /// <summary>
        /// Takes only state, remote time and inventory from the record and does not compare its
        /// Code or SubID, so callers must pass a record for this alarm, as UpdateAlarms does after
        /// matching both.
        /// </summary>
        public void UpdateLocalisedAlarm(AlarmRecord alarmRecord)
            {
            this.State = alarmRecord.State;
            this.TimeLastUpdatedRemote = alarmRecord.Time;
            this.AlarmInventory = alarmRecord.AlarmInventory;
            }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raising does nothing when no handlers are attached, so the events fired during
        /// construction reach no one.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
            {
            if (this.PropertyChanged != null)
                {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        #endregion
        }
    }
