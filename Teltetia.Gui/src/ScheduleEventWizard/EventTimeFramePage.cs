/*
 * Wizard page that collects when a scheduled event starts and stops, each either an open choice
 * (today, forever) or a calendar day, exposed as StartDate and FinishDate. DateTime(1,1,1) marks
 * the open choice in both directions: the getters return it while the open button is checked, and
 * the setters read it as a request to check that button. The radio buttons have AutoCheck off, so
 * only the click handlers and setters change their Checked state and the matching picker's Enabled
 * flag. This keeps one button of each pair checked.
 */
#region Imports
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Teltetia;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;
#endregion

namespace Teltetia.Gui.ScheduleEventWizard
{
    public partial class EventTimeFramePage : BaseWizardPage
    {

        #region Ctor
        public EventTimeFramePage( )
            : base( Resources.IdEventTimeFramePageHeading, Resources.IdEventTimeFramePageDescription )
        {
            // Builds the controls and wires the Click handlers; the property setters and handlers
            // all need these controls to exist.
            InitializeComponent( );
            SetHandlers( );
            SetDefaults( );
        }

        #endregion

        void SetDefaults( )
        {
            
        }


        void SetHandlers( )
        {
        }

        #region Properties

        public override bool CanMoveNext
        {
            get { return true; }
        }


        public override bool CanMovePrevious
        {
            get { return true; }
        }

        #region StartDate

        /// <summary>
        /// Returns the date 1/1/1 when "today" is checked. Otherwise it returns the picked day at
        /// midnight, like FinishDate.
        /// </summary>
        [Browsable ( false )]
        [ReadOnly ( true )]
        [DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
        public DateTime StartDate
        {
            get
            {
                // Only the date part is kept: a picked day D at 14:30 comes back as D at 00:00.
                if ( nowRadioButton.Checked == true )
                    return new DateTime ( 1, 1, 1 );
                else
                    return new DateTime ( startDateTimePicker.Value.Year, startDateTimePicker.Value.Month, startDateTimePicker.Value.Day );
            }
            set
            {
                // Only year, month and day are compared, so 1/1/1 with any time counts as the
                // sentinel. It is never written into the picker, whose default MinDate of 1/1/1753
                // would reject it. The picker gets the current moment instead, so switching to the
                // calendar starts there.
                if ( value.Year == 1 && value.Month == 1 && value.Day == 1 )
                {
                    startDateTimePicker.Value = DateTime.Now;
                    startDateTimePicker.Enabled = false;
                    nowRadioButton.Checked = true;
                    fromCalendarRadioButton.Checked = false;
                }
                else
                {
                    // The time is dropped; a day before the picker's MinDate throws
                    // ArgumentOutOfRangeException.
                    startDateTimePicker.Value = new DateTime ( value.Year, value.Month, value.Day );
                    startDateTimePicker.Enabled = true;
                    nowRadioButton.Checked = false;
                    fromCalendarRadioButton.Checked = true;
                }
            }
        }

        #endregion

        #region FinishDate

        [Browsable ( false )]
        [ReadOnly ( true )]
        [DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
        public DateTime FinishDate
        {
            get
            {
                if ( foreverRadioButton.Checked == true )
                    return new DateTime ( 1, 1, 1 );
                else
                    return new DateTime ( finishDateTimePicker.Value.Year, finishDateTimePicker.Value.Month, finishDateTimePicker.Value.Day );
            }
            set
            {
                // Same sentinel rule as StartDate, with foreverRadioButton as the open choice.
                if ( value.Year == 1 && value.Month == 1 && value.Day == 1 )
                {
                    finishDateTimePicker.Value = DateTime.Now;
                    finishDateTimePicker.Enabled = false;
                    foreverRadioButton.Checked = true;
                    untilCalendarRadioButton.Checked = false;
                }
                else
                {
                    finishDateTimePicker.Value = new DateTime ( value.Year, value.Month, value.Day );
                    finishDateTimePicker.Enabled = true;
                    foreverRadioButton.Checked = false;
                    untilCalendarRadioButton.Checked = true;
                }
            }
        }

        #endregion
        #endregion
        /// <summary>
        /// Shared by both start buttons; any sender other than fromCalendarRadioButton is treated
        /// as the today button. With AutoCheck off a click changes nothing by itself, so both
        /// buttons and the picker are set here.
        /// </summary>
        private void OnFromDateRadioButtonClicked ( object sender, System.EventArgs e )
        {
            if ( sender == fromCalendarRadioButton )
            {
                fromCalendarRadioButton.Checked = true;
                nowRadioButton.Checked = false;
                startDateTimePicker.Enabled = true;
            }
            else
            {
                fromCalendarRadioButton.Checked = false;
                nowRadioButton.Checked = true;
                startDateTimePicker.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern for the finish pair: the calendar button enables finishDateTimePicker, and
        /// any other sender selects forever and disables it.
        /// </summary>
        private void OnUntilDateRadioButtonClicked ( object sender, System.EventArgs e )
        {
            if ( sender == untilCalendarRadioButton )
            {
                untilCalendarRadioButton.Checked = true;
                foreverRadioButton.Checked = false;
                finishDateTimePicker.Enabled = true;
            }
            else
            {
                untilCalendarRadioButton.Checked = false;
                foreverRadioButton.Checked = true;
                finishDateTimePicker.Enabled = false;
            }
        }
    }
}
