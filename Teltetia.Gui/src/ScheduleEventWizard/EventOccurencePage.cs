/*
 * Wizard page where the user chooses when an event recurs. Two radio buttons switch between a
 * weekly view, with day-of-week and week lists, and a monthly view, with a day-of-month list; the
 * month list shows in both. Each list is a CheckedListBox whose check states are read and written
 * as bool arrays in list order, so index i of an array is item i of its list. SetDefaults sets
 * every list and the mode, and CanMoveNext checks the lists that count in the current mode before
 * the wizard moves on.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Gui.Services;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
    /// <summary>
    /// On which days, weeks and months the event occurs. The arrays follow the schedule event's
    /// layout: months [0] every month then January..December; weeks [0] every week, first..fifth,
    /// then last, second last, third last, fourth last; days of week [0] every day, [1] every
    /// weekend, then Sunday..Saturday; days of month the 1st..31st.
    /// </summary>
    public class EventOccurencePage : BaseWizardPage
    {
        /// <summary>
        /// These are resource names rather than display text. AddItems looks each one up for the
        /// current culture, and the order here is the array layout the properties use.
        /// </summary>
        private static readonly string[] dayOfWeekNames = { "IdEveryDay", "IdEveryWeekend", "IdSunday", "IdMonday", "IdTuesday", "IdWednesday", "IdThursday", "IdFriday", "IdSaturday" };
        private static readonly string[] weekNames = { "IdEveryWeek", "IdFirstWeek", "IdSecondWeek", "IdThirdWeek", "IdFourthWeek", "IdFifthWeek", "IdLastWeek", "IdSecondLastWeek", "IdThirdLastWeek", "IdFourthLastWeek" };
        private static readonly string[] monthNames = { "IdEveryMonth", "IdJanuary", "IdFebruary", "IdMarch", "IdApril", "IdMay", "IdJune", "IdJuly", "IdAugust", "IdSeptember", "IdOctober", "IdNovember", "IdDecember" };
        /// <summary>
        /// The day-of-month list always has 31 items, even for months with fewer days.
        /// </summary>
        private const int DaysInMonth = 31;

        private RadioButton daysOfWeekRadioButton;
        private RadioButton daysOfMonthRadioButton;
        private CheckedListBox daysOfWeekList;
        private CheckedListBox daysOfMonthList;
        private CheckedListBox weeksList;
        private CheckedListBox monthsList;

        public EventOccurencePage()
            : base(Resources.IdEventOccurencePageHeading, Resources.IdEventOccurencePageDescription)
        {
            AddControl(new Label(), "IdSelectHowTheEventWillOccur", 42, 10, 600, 20);
            daysOfWeekRadioButton = AddControl(new RadioButton(), "IdWeekly", 42, 35, 150, 20);
            daysOfMonthRadioButton = AddControl(new RadioButton(), "IdMonthly", 200, 35, 150, 20);
            daysOfWeekList = AddControl(new CheckedListBox(), string.Empty, 42, 65, 140, 300);
            weeksList = AddControl(new CheckedListBox(), string.Empty, 192, 65, 150, 300);
            // The day-of-month list shares the weekly lists' position; OnModeChanged shows only
            // one view at a time.
            daysOfMonthList = AddControl(new CheckedListBox(), string.Empty, 42, 65, 300, 300);
            monthsList = AddControl(new CheckedListBox(), string.Empty, 352, 65, 150, 300);

            AddItems(daysOfWeekList, dayOfWeekNames);
            AddItems(weeksList, weekNames);
            AddItems(monthsList, monthNames);
            for (int day = 1; day <= DaysInMonth; day++)
            {
                // Resource names are built from the ordinal: day 1 gives "Id1stDay", day 22 gives
                // "Id22ndDay", and day 13 gives "Id13thDay".
                daysOfMonthList.Items.Add(Resources.ResourceManager.GetString("Id" + Ordinal(day) + "Day", Resources.Culture));
            }
            // Multiple 70-pixel columns lay the 31 days out across the 300-pixel-wide list instead
            // of one tall column.
            daysOfMonthList.MultiColumn = true;
            daysOfMonthList.ColumnWidth = 70;

            // One handler on the weekly button is enough, because the two buttons change together;
            // the DaysInWeekMode setter sets both of them.
            daysOfWeekRadioButton.CheckedChanged += OnModeChanged;
            // SetDefaults runs last, after every list has its items, because SetChecks touches
            // only items that already exist.
            SetDefaults();
        }

        /// <summary>
        /// Every day of every week of every month, counted by days of the week; the 1st of the
        /// month is preselected for when the user changes to days of the month.
        /// </summary>
        public void SetDefaults()
        {
            // Days of the month have no "every" entry, so index 0 here is the 1st. It stays
            // checked as the preselection for monthly mode.
            bool[] first = new bool[DaysInMonth];
            first[0] = true;
            ActiveDaysofMonth = first;
            // FirstOnly checks index 0, which in these three lists is the "every" item.
            ActiveDaysofWeek = FirstOnly(dayOfWeekNames.Length);
            ActiveWeeks = FirstOnly(weekNames.Length);
            ActiveMonths = FirstOnly(monthNames.Length);
            // The mode is set last so that the lists' visibility matches weekly mode.
            DaysInWeekMode = true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DaysInWeekMode
        {
            get { return daysOfWeekRadioButton.Checked; }
            set
            {
                daysOfWeekRadioButton.Checked = value;
                daysOfMonthRadioButton.Checked = !value;
                // This is called directly because assigning Checked the value it already has
                // raises no CheckedChanged. When the value does change, OnModeChanged runs twice,
                // which only sets visibility again.
                OnModeChanged(this, System.EventArgs.Empty);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool[] ActiveDaysofWeek
        {
            // Returns a fresh array as long as the list (9 items here); changing the array does
            // not change the checks until it is assigned back.
            get { return GetChecks(daysOfWeekList); }
            set { SetChecks(daysOfWeekList, value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool[] ActiveDaysofMonth
        {
            get { return GetChecks(daysOfMonthList); }
            set { SetChecks(daysOfMonthList, value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool[] ActiveWeeks
        {
            get { return GetChecks(weeksList); }
            set { SetChecks(weeksList, value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool[] ActiveMonths
        {
            get { return GetChecks(monthsList); }
            set { SetChecks(monthsList, value); }
        }

        /// <summary>
        /// At least one month, and one day (plus, by days of the week, one week) must be chosen.
        /// </summary>
        public override bool CanMoveNext
        {
            // Reading this property shows a message each time a check fails. The checks run in
            // order (months, then days, then weeks), and only the first failure is reported.
            get
            {
                if (monthsList.CheckedIndices.Count == 0)
                {
                    MessageService.ShowInformation(Resources.IdErrScheduleEventInvalidMonthSettings);
                    return false;
                }

                // In monthly mode only the day-of-month list counts; checks left in the weekly
                // lists are ignored.
                if ((DaysInWeekMode ? daysOfWeekList : daysOfMonthList).CheckedIndices.Count == 0)
                {
                    MessageService.ShowInformation(Resources.IdErrScheduleEventInvalidDaySettings);
                    return false;
                }

                if (DaysInWeekMode && weeksList.CheckedIndices.Count == 0)
                {
                    MessageService.ShowInformation(Resources.IdErrScheduleEventInvalidWeekSettings);
                    return false;
                }

                return true;
            }
        }

        private void OnModeChanged(object sender, System.EventArgs e)
        {
            // Weeks apply only when counting by day of the week, so the week list hides with the
            // day-of-week list. The month list stays visible in both modes.
            daysOfWeekList.Visible = DaysInWeekMode;
            weeksList.Visible = DaysInWeekMode;
            daysOfMonthList.Visible = !DaysInWeekMode;
        }

        private static string Ordinal(int day)
        {
            // The teens are excluded, so 11, 12 and 13 take "th", while 21, 22, 23 and 31 take
            // "st", "nd", "rd" and "st".
            if (day % 10 == 1 && day != 11) return day + "st";
            if (day % 10 == 2 && day != 12) return day + "nd";
            if (day % 10 == 3 && day != 13) return day + "rd";
            return day + "th";
        }

        /// <summary>
        /// length must be at least 1, or values[0] throws IndexOutOfRangeException; every caller
        /// passes the length of a non-empty name table.
        /// </summary>
        private static bool[] FirstOnly(int length)
        {
            bool[] values = new bool[length];
            values[0] = true;
            return values;
        }

        private static void AddItems(CheckedListBox list, string[] resourceNames)
        {
            foreach (string name in resourceNames)
            {
                list.Items.Add(Resources.ResourceManager.GetString(name, Resources.Culture));
            }
        }

        private static bool[] GetChecks(CheckedListBox list)
        {
            // The array length follows the list, so the day-of-week array has 9 entries, the week
            // array 10, the month array 13 and the day-of-month array 31.
            bool[] values = new bool[list.Items.Count];
            for (int index = 0; index < values.Length; index++)
            {
                values[index] = list.GetItemChecked(index);
            }
            return values;
        }

        private static void SetChecks(CheckedListBox list, bool[] values)
        {
            // Only the overlap is copied. A shorter array leaves the remaining items as they were,
            // and a longer one has its extra entries ignored: a 9-item list given 12 values sets 9
            // checks.
            for (int index = 0; index < list.Items.Count && index < values.Length; index++)
            {
                list.SetItemChecked(index, values[index]);
            }
        }
    }
}
