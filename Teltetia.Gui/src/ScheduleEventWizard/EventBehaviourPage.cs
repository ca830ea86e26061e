/*
 * Drives the wizard page where the user picks when a scheduled event runs: once at a start time,
 * or repeating between a start and finish time at an interval of hours, minutes and optional
 * seconds. Setting ScheduleEventType rebuilds the repeat-mode combo and reselects its first entry,
 * which fires OnEventOccurComboChanged to show or hide the finish time and enable or disable the
 * interval boxes. SetDefaults and SetHandlers are empty. Set ScheduleEventType before RepeatMode,
 * because the type setter resets the selection to the first entry. SecondAccuracySchedulingEnabled
 * switches the time pickers between the culture's short and long time patterns and shows or hides
 * the seconds controls.
 */
namespace Teltetia.Gui.ScheduleEventWizard
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Globalization;

    using Services;
    using Teltetia.Devices;
    using Teltetia.Gui.Wizards;
    using Teltetia.Resource;

    public partial class EventBehaviourPage : BaseWizardPage
    {
        private ScheduleEventType _scheduleEventType;
        private bool _secondAccuracySchedulingEnabled;

        public EventBehaviourPage()
            : base(Resources.IdEventBehaviourPageHeading, Resources.IdEventBehaviourPageDescription)
        {
            // The designer sets a fixed "hh:mm tt" format; the two lines after this replace it
            // with the current culture's short time pattern.
            InitializeComponent();

            _startTimePicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            _finishTimePicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            SetHandlers();
            SetDefaults();
        }

        private void SetDefaults()
        {

        }

        private void SetHandlers()
        {
            
        }

        /// <summary>
        /// Reading this property has a side effect: when it fails, it shows a message to the user.
        /// </summary>
        public override bool CanMoveNext
        {
            get
            {
                bool returnValue = true;
                // The finish picker is visible only in a repeating mode, so a single event is
                // never checked. When both values come from the StartTime and FinishTime setters,
                // they share the picker's MinDate date, so this compares times of day.
                if (_finishTimePicker.Visible && _finishTimePicker.Value < _startTimePicker.Value)
                {
                    MessageService.ShowInformation(Resources.IdErrScheduleEventFinishBeforeStart);
                    returnValue = false;
                }
                return returnValue;
            }
        }

        public override bool CanMovePrevious
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Item order here must match the index mapping in RepeatMode: 0 is once, 1 is repeat
        /// every, 2 is one message every interval. Background does not touch the items list; it
        /// only disables the combo.
        /// </summary>
        void RefreshGUI()
        {
            switch (ScheduleEventType)
            {
                case ScheduleEventType.Background:
                    occurDescLabel.Text = Resources.IdSelectOccurenceDescBackgroundEvent;
                    _repeatType.Enabled = false;
                    break;
                case ScheduleEventType.UserAudioInput:
                    occurDescLabel.Text = Resources.IdSelectOccurenceDescUserAudioInputEvent;
                    _repeatType.Items.Clear();
                    _repeatType.Items.Add(Resources.IdOccurOnce);
                    _repeatType.Enabled = false;
                    break;
                case ScheduleEventType.ControlHandle:
                    occurDescLabel.Text = Resources.IdSelectOccurenceDescDigitalOutputEvent;
                    _repeatType.Items.Clear();
                    _repeatType.Items.Add(Resources.IdOccurOnce);
                    _repeatType.Items.Add(Resources.IdRepeatEvery);
                    _repeatType.Enabled = true;
                    break;
                case ScheduleEventType.RecordedAnnouncement:
                    occurDescLabel.Text = Resources.IdSelectOccurenceDescRecordedEvent;
                    _repeatType.Items.Clear();
                    _repeatType.Items.Add(Resources.IdOccurOnce);
                    _repeatType.Items.Add(Resources.IdRepeatEvery);
                    _repeatType.Items.Add(Resources.IdPlayOneMessageEveryRepeatInterval);
                    _repeatType.Enabled = true;
                    break;
            }

            // always start with once.
            _repeatType.SelectedIndex = 0;
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScheduleEventType ScheduleEventType
        {
            get { return _scheduleEventType; }
            // Setting the type also resets the repeat selection to index 0 through RefreshGUI.
            set { _scheduleEventType = value; RefreshGUI(); }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SecondAccuracySchedulingEnabled
        {
            get { return _secondAccuracySchedulingEnabled; }
            set
            {
                _secondAccuracySchedulingEnabled = value;

                // The seconds label and box are visible only in this mode; when it is off, the
                // seconds are dropped from StartTime and FinishTime.
                if (SecondAccuracySchedulingEnabled)
                {
                    _startTimePicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                    _finishTimePicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                    _seconds.Show();
                    _secondsUpDown.Show();
                }
                else
                {
                    _startTimePicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
                    _finishTimePicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
                    _seconds.Hide();
                    _secondsUpDown.Hide();
                }
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime StartTime
        {
            // Only the time of day is returned, placed on 1 January of year 1, so callers get
            // a time of day with no date; seconds are zero unless second accuracy is on.
            get { return new DateTime(1, 1, 1, _startTimePicker.Value.Hour, _startTimePicker.Value.Minute, SecondAccuracySchedulingEnabled ? _startTimePicker.Value.Second : 0); }
            // Only the hour, minute and second of the value are kept; the date comes from the
            // picker's MinDate.
            set { _startTimePicker.Value = new DateTime(_startTimePicker.MinDate.Year, _startTimePicker.MinDate.Month, _startTimePicker.MinDate.Day, value.Hour, value.Minute, value.Second); }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime FinishTime
        {
            // Same shape as StartTime: a time of day on 1 January of year 1, with seconds zeroed
            // unless second accuracy is on.
            get { return new DateTime(1, 1, 1, _finishTimePicker.Value.Hour, _finishTimePicker.Value.Minute, SecondAccuracySchedulingEnabled ? _finishTimePicker.Value.Second : 0); }
            set { _finishTimePicker.Value = new DateTime(_finishTimePicker.MinDate.Year, _finishTimePicker.MinDate.Month, _finishTimePicker.MinDate.Day, value.Hour, value.Minute, value.Second); }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RepetitionRate
        {
            // Total interval in seconds. For example, 1 h 30 m 15 s gives 3600 + 1800 + 15 = 5415.
            // The seconds box counts even while it is hidden.
            get { return (int)((_hoursUpDown.Value * 60 * 60) + (_minutesUpDown.Value * 60) + _secondsUpDown.Value); }
            set
            {
                // Integer division splits the total. For example, 3725 gives 1 hour, then (3725 -
                // 3600) / 60 = 2 minutes, then 3725 - 3600 - 120 = 5 seconds. The hours box allows
                // at most 12, so 43200 is the largest total it can hold. Each assignment raises
                // the matching ValueChanged handler; at 12 hours that handler zeroes minutes and
                // seconds.
                _hoursUpDown.Value = value / 3600;
                _minutesUpDown.Value = (value - (int)(_hoursUpDown.Value*60*60))/60;
                _secondsUpDown.Value = value - (_hoursUpDown.Value*60*60) - (_minutesUpDown.Value*60); 
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScheduleEventRepeatMode RepeatMode
        {
            get 
            {
                // Any index other than 1 or 2, including -1 when nothing is selected, falls
                // through to Once.
                switch (_repeatType.SelectedIndex)
                {
                    default:
                    case 0: return ScheduleEventRepeatMode.Once;
                    case 1: return ScheduleEventRepeatMode.RepeatEveryXMins;
                    case 2: return ScheduleEventRepeatMode.PlayOneMessageEveryXMins;
                }
            }
            set
            {
                // With an empty items list there is nothing to select, so the value is ignored.
                if (_repeatType.Items.Count > 0)
                {
                    switch (value)
                    {
                        default:
                            break;
                        case ScheduleEventRepeatMode.Once:
                            _repeatType.SelectedIndex = 0;
                            break;
                        case ScheduleEventRepeatMode.RepeatEveryXMins:
                            _repeatType.SelectedIndex = 1;
                            break;
                        case ScheduleEventRepeatMode.PlayOneMessageEveryXMins:
                            _repeatType.SelectedIndex = 2;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Compares the selected text with the once resource string, so both repeating modes take
        /// the else branch.
        /// </summary>
        private void OnEventOccurComboChanged(object sender, EventArgs e)
        {
            if (_repeatType.SelectedItem.ToString() == Resources.IdOccurOnce)
            {
                _startingAt.Text = Resources.IdAt;
                _selectTheTimeDescLabel.Text = Resources.IdSelectTheStartTime;
                repeatTimeDescLabel.Text = Resources.IdAsThisEventOnlyOccursOnce;

                // hide every, to and finish at.
                _finishingAt.Visible = false;
                // The finish picker's visibility also decides whether CanMoveNext checks that the
                // finish time is after the start time.
                _finishTimePicker.Visible = false;

                _hours.Enabled = false;
                _hoursUpDown.Enabled = false;
                _minutes.Enabled = false;
                _minutesUpDown.Enabled = false;
                // The seconds controls are changed only under second accuracy, so their enabled
                // state is left as it was while they are hidden.
                if (SecondAccuracySchedulingEnabled)
                {
                    _seconds.Enabled = false;
                    _secondsUpDown.Enabled = false;
                }
            }
            else
            {
                _startingAt.Text = Resources.IdStartingTime;
                _selectTheTimeDescLabel.Text = Resources.IdSelectTheTimeDescription;
                repeatTimeDescLabel.Text = Resources.IdSelectHowOftenItWillRepeatDescription;
                _finishingAt.Visible = true;
                _finishTimePicker.Visible = true;
                _hours.Enabled = true;
                _hoursUpDown.Enabled = true;
                _minutes.Enabled = true;
                _minutesUpDown.Enabled = true;
                if (SecondAccuracySchedulingEnabled)
                {
                    _seconds.Enabled = true;
                    _secondsUpDown.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The seconds box maximum is 60, so it can briefly hold 60 before this handler carries it
        /// into the minutes.
        /// </summary>
        private void OnSecondsValueChanged(object sender, EventArgs e)
        {
            /*
             * Ensure that users cannot select 12 hours and any other increment, and cause an overflow. i.e
             * Since a schedule is actually scheduled at 1 hour 0 min 0 secs. To the end of the day.
             * Any value in the seconds/minutes/hours box other than 0 will cause this overflow.
             */
            if (_hoursUpDown.Value == _hoursUpDown.Maximum)
                _secondsUpDown.Value = 0;


            // auto update the minutes when seconds hits the max value.
            if (_secondsUpDown.Value == 60)
            {
                // For example, at 4 m 59 s, stepping seconds up to 60 sets minutes to 5 and
                // seconds to 0. Raising the minutes fires OnMinutesValueChanged, which may carry
                // on into the hours.
                if (_minutesUpDown.Value + 1 <= _minutesUpDown.Maximum)
                {
                    _minutesUpDown.Value += 1;
                    _secondsUpDown.Value = 0;
                }
                else
                {
                    // roll back.
                    _secondsUpDown.Value = 59;
                }
            }
        }

        /// <summary>
        /// Like the seconds handler, the minutes box maximum is 60 so that 60 can be caught and
        /// carried into the hours here.
        /// </summary>
        private void OnMinutesValueChanged(object sender, EventArgs e)
        {
            /*
             * Ensure that users cannot select 12 hours and any other increment, and cause an overflow. i.e
             * Since a schedule is actually scheduled at 1 hour 0 min 0 secs. To the end of the day.
             * Any value in the seconds/minutes/hours box other than 0 will cause this overflow.
             */
            if (_hoursUpDown.Value == _hoursUpDown.Maximum)
                _minutesUpDown.Value = 0;

            // auto update the hours when minutes hits the max value.
            if (_minutesUpDown.Value == 60)
            {
                // For example, 2 h 59 m stepped up to 60 minutes becomes 3 h 0 m. At 12 hours the
                // first check has already forced minutes to 0, so the carry cannot push the hours
                // past their maximum.
                if (_hoursUpDown.Value + 1 <= _hoursUpDown.Maximum)
                {
                    _hoursUpDown.Value += 1;
                    _minutesUpDown.Value = 0;
                }
                else
                {
                    // roll back.
                    _minutesUpDown.Value = 59;
                }
            }
        }

        /// <summary>
        /// Zeroing minutes and seconds at the 12-hour maximum caps the interval at 12 hours. These
        /// assignments also fire the minutes and seconds handlers, which see the hours at maximum
        /// and keep their box at 0.
        /// </summary>
        private void OnHoursValueChanged(object sender, EventArgs e)
        {
            /*
             * Ensure that users cannot select 12 hours and any other increment, and cause an overflow. i.e
             * Since a schedule is actually scheduled at 1 hour 0 min 0 secs. To the end of the day.
             * Any value in the seconds/minutes/hours box other than 0 will cause this overflow.
             */
            if (_hoursUpDown.Value == _hoursUpDown.Maximum)
            {
                _minutesUpDown.Value = 0;
                _secondsUpDown.Value = 0;
            }
        }
    }
}
