/*
 * Edits when a scheduled event runs: start and finish pickers, checked lists for days of the week,
 * weeks, days of the month and months, and a repeat mode with an interval in minutes. The owner
 * fills the panel through its properties and reads them back later; IgnoreChanges lets it fill the
 * panel without raising Modified. The check properties turn each list into a bool array by item
 * index and back. UpdateControlsVisibility uses the weekly/monthly buttons, the event type and the
 * repeat mode to choose which lists and repeat controls are visible. A repeat mode change raises
 * ScheduleEventRepeatModeChanged before Modified.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Gui.Security;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// When a scheduled event runs: its start and finish, the days (of the week, in given weeks,
    /// or of the month) and months it occurs on, and for recorded announcement and control handle
    /// events how it repeats. The arrays follow the schedule event's layout: months [0] every month
    /// then January..December; weeks [0] every week, first..fifth, then last..fourth last; days of
    /// week [0] every day, [1] every weekend, then Sunday..Saturday; days of month the 1st..31st.
    /// Any edit sets Dirty and raises Modified, unless IgnoreChanges is set.
    /// </summary>
    public class TimingPanel : UserControl, ISecuredControl
    {
        /// <summary>
        /// Carries the repeat mode just chosen.
        /// </summary>
        public class ScheduleEventRepeatModeEventArgs : EventArgs
        {
            /// <summary>
            /// The event is declared as a plain EventHandler, so handlers cast the EventArgs to
            /// this class to read the mode.
            /// </summary>
            public ScheduleEventRepeatMode newRepeatMode;

            public ScheduleEventRepeatModeEventArgs(ScheduleEventRepeatMode newRepeatMode)
            {
                this.newRepeatMode = newRepeatMode;
            }
        }

        /// <summary>
        /// Resource names for the list items; their order must match the schedule event's arrays
        /// because checks are read and written by index.
        /// </summary>
        private static readonly string[] dayOfWeekNames = { "IdEveryDay", "IdEveryWeekend", "IdSunday", "IdMonday", "IdTuesday", "IdWednesday", "IdThursday", "IdFriday", "IdSaturday" };
        private static readonly string[] weekNames = { "IdEveryWeek", "IdFirstWeek", "IdSecondWeek", "IdThirdWeek", "IdFourthWeek", "IdFifthWeek", "IdLastWeek", "IdSecondLastWeek", "IdThirdLastWeek", "IdFourthLastWeek" };
        private static readonly string[] monthNames = { "IdEveryMonth", "IdJanuary", "IdFebruary", "IdMarch", "IdApril", "IdMay", "IdJune", "IdJuly", "IdAugust", "IdSeptember", "IdOctober", "IdNovember", "IdDecember" };
        /// <summary>
        /// Always 31 items; months with fewer days still show all of them.
        /// </summary>
        private const int DaysInMonth = 31;

        /// <summary>
        /// Set by any edit while changes are not ignored, and cleared only through the Dirty
        /// property.
        /// </summary>
        private bool dirty;
        private bool ignoreChanges;
        private bool restricted;
        private bool secondAccuracySchedulingEnabled;
        private ScheduleEventType eventType;

        private DateTimePicker startDateTimePicker;
        private DateTimePicker finishDateTimePicker;
        private RadioButton daysOfWeekRadioButton;
        private RadioButton daysOfMonthRadioButton;
        private CheckedListBox daysOfWeekList;
        private CheckedListBox weeksList;
        private CheckedListBox daysOfMonthList;
        private CheckedListBox monthsList;
        private ComboBox repeatModeComboBox;
        private NumericUpDown repetitionRateSpinEdit;
        private Label repeatLabel;

        public event EventHandler Modified;
        public event EventHandler ScheduleEventRepeatModeChanged;

        public TimingPanel()
        {
            InitializeComponent();
            // Applied once with the defaults, so the panel starts with minute format in
            // days-of-week mode.
            UpdateDateFormat();
            UpdateControlsVisibility();
        }

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScheduleEventType EventType
        {
            get { return eventType; }
            set
            {
                eventType = value;
                UpdateControlsVisibility();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DaysInWeekMode
        {
            get { return daysOfWeekRadioButton.Checked; }
            set
            {
                // Only the week button's CheckedChanged is hooked, so a real change here raises
                // Modified through OnModeChanged unless IgnoreChanges is set; the visibility call
                // below also covers a value that is already set, when no event fires.
                daysOfWeekRadioButton.Checked = value;
                daysOfMonthRadioButton.Checked = !value;
                UpdateControlsVisibility();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool[] ActiveDaysofWeek
        {
            // Arrays have one entry per list item: 9 days of week, 10 weeks, 31 days of month and
            // 13 months.
            get { return GetChecks(daysOfWeekList); }
            set { SetChecks(daysOfWeekList, value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool[] ActiveDaysofMonth
        {
            get { return GetChecks(daysOfMonthList); }
            set { SetChecks(daysOfMonthList, value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool[] ActiveWeeks
        {
            get { return GetChecks(weeksList); }
            set { SetChecks(weeksList, value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool[] ActiveMonths
        {
            get { return GetChecks(monthsList); }
            set { SetChecks(monthsList, value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime StartDateTime
        {
            get { return startDateTimePicker.Value; }
            // Clamped to the picker's range, so DateTime.MinValue becomes
            // DateTimePicker.MinimumDateTime instead of throwing.
            set { startDateTimePicker.Value = Clamp(value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime FinishDateTime
        {
            get { return finishDateTimePicker.Value; }
            set { finishDateTimePicker.Value = Clamp(value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScheduleEventRepeatMode RepeatMode
        {
            // The enum value is the item index, so the combo box items and the enum must stay in
            // the same order; no selection (-1) reads as value 0.
            get { return (ScheduleEventRepeatMode)Math.Max(0, repeatModeComboBox.SelectedIndex); }
            set { repeatModeComboBox.SelectedIndex = (int)value; }
        }

        /// <summary>
        /// The repeat interval in minutes.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RepetitionRate
        {
            get { return (int)repetitionRateSpinEdit.Value; }
            // Clamped to 1..1440, so 0 becomes 1 and 2000 becomes 1440.
            set { repetitionRateSpinEdit.Value = Math.Max(repetitionRateSpinEdit.Minimum, Math.Min(repetitionRateSpinEdit.Maximum, value)); }
        }

        /// <summary>
        /// With second-accurate scheduling the times are shown and set to the second.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SecondAccuracySchedulingEnabled
        {
            get { return secondAccuracySchedulingEnabled; }
            set
            {
                secondAccuracySchedulingEnabled = value;
                // Only the display format of both pickers changes; their stored values are not
                // rounded.
                UpdateDateFormat();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Dirty
        {
            get { return dirty; }
            set { dirty = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IgnoreChanges
        {
            get { return ignoreChanges; }
            set { ignoreChanges = value; }
        }

        public bool Restricted
        {
            get { return restricted; }
            set
            {
                restricted = value;
                // Sets each direct child alike, labels included; the interval box's mode-based
                // enabling is only applied again the next time UpdateControlsVisibility runs.
                foreach (Control control in Controls)
                {
                    control.Enabled = !restricted;
                }
            }
        }

        #endregion

        public void ReleaseEventHandlers()
        {
            // Drops every subscriber of both events at once, not just one owner's handlers.
            Modified = null;
            ScheduleEventRepeatModeChanged = null;
        }

        #region Implementation

        private static DateTime Clamp(DateTime value)
        {
            if (value < DateTimePicker.MinimumDateTime) return DateTimePicker.MinimumDateTime;
            if (value > DateTimePicker.MaximumDateTime) return DateTimePicker.MaximumDateTime;
            return value;
        }

        private void UpdateDateFormat()
        {
            // The day/month/year order is fixed here, whatever the system culture.
            string format = secondAccuracySchedulingEnabled ? "dd/MM/yyyy HH:mm:ss" : "dd/MM/yyyy HH:mm";
            startDateTimePicker.CustomFormat = format;
            finishDateTimePicker.CustomFormat = format;
        }

        private void UpdateControlsVisibility()
        {
            // In weekly mode the days of week and weeks are shown; in monthly mode the days of
            // month take their place, and the months list shows in both.
            daysOfWeekList.Visible = DaysInWeekMode;
            weeksList.Visible = DaysInWeekMode;
            daysOfMonthList.Visible = !DaysInWeekMode;

            // Only recorded announcement and control handle events show the repeat controls; for
            // other types they are hidden but keep their values.
            bool repeats = eventType == ScheduleEventType.RecordedAnnouncement || eventType == ScheduleEventType.ControlHandle;
            repeatLabel.Visible = repeats;
            repeatModeComboBox.Visible = repeats;
            repetitionRateSpinEdit.Visible = repeats;
            // The interval can be edited only when the panel is unrestricted and the mode is not
            // Once.
            repetitionRateSpinEdit.Enabled = !restricted && RepeatMode != ScheduleEventRepeatMode.Once;
        }

        private void OnChanged(object sender, EventArgs e)
        {
            // With IgnoreChanges set, edits neither set Dirty nor raise Modified.
            if (ignoreChanges)
            {
                return;
            }
            dirty = true;
            if (Modified != null)
            {
                Modified(this, EventArgs.Empty);
            }
        }

        private void OnModeChanged(object sender, EventArgs e)
        {
            // Visibility is updated before Modified is raised, so handlers already see the new
            // layout.
            UpdateControlsVisibility();
            OnChanged(sender, e);
        }

        private void OnRepeatModeChanged(object sender, EventArgs e)
        {
            UpdateControlsVisibility();
            if (ScheduleEventRepeatModeChanged != null)
            {
                // Raised even while IgnoreChanges is set, unlike Modified.
                ScheduleEventRepeatModeChanged(this, new ScheduleEventRepeatModeEventArgs(RepeatMode));
            }
            OnChanged(sender, e);
        }

        private static bool[] GetChecks(CheckedListBox list)
        {
            bool[] values = new bool[list.Items.Count];
            for (int index = 0; index < values.Length; index++)
            {
                values[index] = list.GetItemChecked(index);
            }
            return values;
        }

        private static void SetChecks(CheckedListBox list, bool[] values)
        {
            for (int index = 0; index < list.Items.Count; index++)
            {
                // A null or short array unchecks the remaining items, so 7 entries for the 9
                // day-of-week items leave the last two unchecked; extra entries are ignored.
                list.SetItemChecked(index, values != null && index < values.Length && values[index]);
            }
        }

        private static string Ordinal(int day)
        {
            // The teens take "th": 1 gives 1st, 11 gives 11th, 21 gives 21st, 22 gives 22nd and 13
            // gives 13th.
            if (day % 10 == 1 && day != 11) return day + "st";
            if (day % 10 == 2 && day != 12) return day + "nd";
            if (day % 10 == 3 && day != 13) return day + "rd";
            return day + "th";
        }

        private static CheckedListBox CreateList(Point location, Size size)
        {
            CheckedListBox list = new CheckedListBox();
            // One click toggles an item, and with IntegralHeight off the list keeps exactly the
            // size given.
            list.CheckOnClick = true;
            list.IntegralHeight = false;
            list.Location = location;
            list.Size = size;
            return list;
        }

        private static void AddItems(CheckedListBox list, string[] resourceNames)
        {
            foreach (string name in resourceNames)
            {
                // When no resource string is found, the resource name itself is shown.
                list.Items.Add(Resources.ResourceManager.GetString(name, Resources.Culture) ?? name);
            }
        }

        private static Label CreateLabel(string text, Point location)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = location;
            label.Text = text;
            return label;
        }

        /// <summary>
        /// Builds every control in code and hooks its handler as it is created, so values the owner
        /// sets later raise Modified unless IgnoreChanges is set. ItemCheck fires before the item's
        /// state changes, so a Modified handler that reads the check arrays sees the state from
        /// before the click. The month button has no handler of its own; its partner's
        /// CheckedChanged covers both.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.startDateTimePicker = new DateTimePicker();
            this.startDateTimePicker.Format = DateTimePickerFormat.Custom;
            this.startDateTimePicker.Location = new Point(110, 8);
            this.startDateTimePicker.Width = 160;
            this.startDateTimePicker.ValueChanged += OnChanged;
            this.finishDateTimePicker = new DateTimePicker();
            this.finishDateTimePicker.Format = DateTimePickerFormat.Custom;
            this.finishDateTimePicker.Location = new Point(110, 36);
            this.finishDateTimePicker.Width = 160;
            this.finishDateTimePicker.ValueChanged += OnChanged;

            this.daysOfWeekRadioButton = new RadioButton();
            this.daysOfWeekRadioButton.AutoSize = true;
            this.daysOfWeekRadioButton.Checked = true;
            this.daysOfWeekRadioButton.Location = new Point(8, 68);
            this.daysOfWeekRadioButton.Text = Resources.IdWeekly;
            this.daysOfWeekRadioButton.CheckedChanged += OnModeChanged;
            this.daysOfMonthRadioButton = new RadioButton();
            this.daysOfMonthRadioButton.AutoSize = true;
            this.daysOfMonthRadioButton.Location = new Point(150, 68);
            this.daysOfMonthRadioButton.Text = Resources.IdMonthly;

            this.daysOfWeekList = CreateList(new Point(8, 94), new Size(120, 180));
            AddItems(this.daysOfWeekList, dayOfWeekNames);
            this.daysOfWeekList.ItemCheck += delegate { OnChanged(this, EventArgs.Empty); };
            this.weeksList = CreateList(new Point(134, 94), new Size(120, 180));
            AddItems(this.weeksList, weekNames);
            this.weeksList.ItemCheck += delegate { OnChanged(this, EventArgs.Empty); };
            this.daysOfMonthList = CreateList(new Point(8, 94), new Size(246, 180));
            for (int day = 1; day <= DaysInMonth; day++)
            {
                this.daysOfMonthList.Items.Add(Resources.ResourceManager.GetString("Id" + Ordinal(day) + "Day", Resources.Culture) ?? day.ToString());
            }
            this.daysOfMonthList.MultiColumn = true;
            this.daysOfMonthList.ColumnWidth = 60;
            this.daysOfMonthList.ItemCheck += delegate { OnChanged(this, EventArgs.Empty); };
            this.monthsList = CreateList(new Point(260, 94), new Size(120, 180));
            AddItems(this.monthsList, monthNames);
            this.monthsList.ItemCheck += delegate { OnChanged(this, EventArgs.Empty); };

            this.repeatLabel = CreateLabel(Resources.IdRepeatInterval, new Point(8, 290));
            this.repeatModeComboBox = new ComboBox();
            this.repeatModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.repeatModeComboBox.Location = new Point(110, 286);
            this.repeatModeComboBox.Width = 200;
            this.repeatModeComboBox.Items.AddRange(new object[] { Resources.IdNoRepetition, Resources.IdRepeatEvery, Resources.IdPlayOneMessageEveryRepeatInterval });
            this.repeatModeComboBox.SelectedIndex = 0;
            this.repeatModeComboBox.SelectedIndexChanged += OnRepeatModeChanged;
            this.repetitionRateSpinEdit = new NumericUpDown();
            this.repetitionRateSpinEdit.Location = new Point(316, 286);
            this.repetitionRateSpinEdit.Minimum = 1;
            this.repetitionRateSpinEdit.Maximum = 1440;
            this.repetitionRateSpinEdit.Width = 64;
            this.repetitionRateSpinEdit.ValueChanged += OnChanged;

            this.Controls.AddRange(new Control[] {
                CreateLabel(Resources.IdStartDate, new Point(8, 12)), this.startDateTimePicker,
                CreateLabel(Resources.IdFinishDate, new Point(8, 40)), this.finishDateTimePicker,
                this.daysOfWeekRadioButton, this.daysOfMonthRadioButton,
                this.daysOfWeekList, this.weeksList, this.daysOfMonthList, this.monthsList,
                this.repeatLabel, this.repeatModeComboBox, this.repetitionRateSpinEdit });
            this.Name = "TimingPanel";
            this.Size = new Size(385, 457);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
