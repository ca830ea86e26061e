/*
 * Runs a multi-page wizard that builds one new scheduled event of a chosen type. The constructor
 * installs the pages common to every type. When the type-choice page raises StateChanged,
 * OnScheduleEventChoicePageDone creates a fresh event object for that type and reshapes the page
 * list: it drops other types' pages, adds its own and moves the finish page to the end. The caller
 * feeds the pages through WorldDialog, World, Zones, ZoneCategories and SetControlDetail. Reading
 * UpdateableScheduleEvent copies each page's current values into the event object and returns it,
 * so it needs a type to have been chosen first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Gui.Wizards;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Services;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
    public class ScheduleEventWizardDialog : WizardDialog
    {
        #region Member data

        #region Wizard pages

        /// <summary>
        /// Each page is created once per dialog and kept for its lifetime. Choosing another type
        /// only removes or re-adds these same instances, so values entered on a page survive when
        /// it is removed and later added back.
        /// </summary>
        private ScheduleEventPage _scheduleEventChoicePage = new ScheduleEventPage();
        private EventBehaviourPage _eventBehaviourPage = new EventBehaviourPage();
        private EventOccurencePage _eventOccurencePage = new EventOccurencePage();
        private EventTimeFramePage _eventTimeFramePage = new EventTimeFramePage();
        private DescriptionPage _descriptionPage = new DescriptionPage();
        private BackgroundSourcePage _bkgndSrcPage = new BackgroundSourcePage();
        private BackgroundSourcePageSimple _backgroundSourcePageSimple = new BackgroundSourcePageSimple();
        private ControlHandleEventPage _controlHandlePage = new ControlHandleEventPage();
        private ControlHandleEventChannelPage _controlHandleChannelPage = new ControlHandleEventChannelPage();
        private UserAudioInputPage _userAudioInputPage = new UserAudioInputPage();
        private UserAudioInputChannelPage _userAudioInputChannelPage = new UserAudioInputChannelPage();
        private DigitalSignagePage _digitalSignagePage = new DigitalSignagePage();
        private RecordedAnnouncementPriorityPage _raPriorityPage = new RecordedAnnouncementPriorityPage();
        private ZonePage _zonePage = new ZonePage();
        private WaveListCreationPage _waveListPage = new WaveListCreationPage();
        private SignagePage _signagePage = new SignagePage();

        // Must be the last page
        private FinishPage _finshPage = new FinishPage();
        #endregion

        /// <summary>
        /// Null until the choice page first raises StateChanged. Each later choice replaces it with
        /// a new object of the chosen type, discarding whatever was built before.
        /// </summary>
        private UpdatableScheduleEvent mUpdatableScheduleEvent;
        /// <summary>
        /// Kept so OnScheduleEventChoicePageDone can pass it to each new event object's
        /// constructor.
        /// </summary>
        private World mWorld;

        #endregion

        #region Ctor & initialisation

        /// <summary>
        /// Menu-Constructor for adding a new Schdedule Event
        /// </summary>
        public ScheduleEventWizardDialog()
        {
            InitializeComponent();

            this.Text = Resources.IdNewScheduleEvent;


            // Subscribed so that a type choice reshapes the pages after it. These five pages stay
            // first in this order, and type-specific pages and the finish page are appended after
            // them.
            _scheduleEventChoicePage.StateChanged += OnScheduleEventChoicePageDone;
            AddWizardPage(_scheduleEventChoicePage);
            AddWizardPage(_descriptionPage);
            AddWizardPage(_eventBehaviourPage);
            AddWizardPage(_eventOccurencePage);
            AddWizardPage(_eventTimeFramePage);

            // Hook up various events
            HandleSpecificControlEvents(_raPriorityPage.Controls);
            HandleSpecificControlEvents(_userAudioInputPage.Controls);
        }


        /// <summary>
        /// Must be assigned before World, because the World setter copies this field into the
        /// choice page at that moment; assigning it afterwards does not reach the page.
        /// </summary>
        private WorldPropertyDialog worldDialog = null;
        public WorldPropertyDialog WorldDialog
        {
            get { return worldDialog; }
            set { worldDialog = value; }
        }
        public World World
        {
            // Hands the world to each page that uses it, including pages not yet in the wizard, so
            // they are ready whenever a type adds them.
            set
            {
                mWorld = value;

                _scheduleEventChoicePage.World = mWorld;
                _scheduleEventChoicePage.WorldDialog = worldDialog;
                // This flag is read from the project universe rather than from the world being
                // set, and only when World is assigned.
                _eventBehaviourPage.SecondAccuracySchedulingEnabled = Teltetia.BusinessLayer.Project.Universe.SecondAccurateSchedulingEnabled;
                _bkgndSrcPage.World = mWorld;
                _backgroundSourcePageSimple.World = mWorld;
                _controlHandleChannelPage.World = mWorld;
                _zonePage.World = mWorld;
                _userAudioInputChannelPage.World = mWorld;
                // Loads the recorded-announcement audio files available at the moment World is set
                // into the wave list page.
                _waveListPage.ScheduleAudioListCreationPanel.SetControlDetail(Teltetia.Gui.Services.AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.RecordedAnnouncements), AudioFileTypes.RecordedAnnouncements);
            }
        }

        public List<UpdatableZone> Zones
        {
            set
            {
                // The same list instance goes to both background pages and the zone page.
                _bkgndSrcPage.Zones = value;
                _backgroundSourcePageSimple.Zones = value;
                _zonePage.Zones = value;
            }
        }

        public List<UpdatableZoneCategory> ZoneCategories
        {
            set
            {
                _zonePage.Categories = value;
            }
        }

        #endregion

        public ScheduleEventType ScheduleEventType
        {
            get
            {
                return _scheduleEventChoicePage.ScheduleEventType;
            }
        }


        /// <summary>
        /// Each read re-runs SaveScheduleEventFromWizard, overwriting the event's fields with the
        /// pages' current values, and returns the same object. The object exists only after
        /// OnScheduleEventChoicePageDone has run.
        /// </summary>
        public UpdatableScheduleEvent UpdateableScheduleEvent
        {
            get
            {
                SaveScheduleEventFromWizard();
                return mUpdatableScheduleEvent;
            }
        }

        /// <summary>
        /// The worldDialog parameter is only passed on to these pages and does not change the
        /// WorldDialog property. The occurrence page is reset to its defaults, replacing any
        /// occurrence choices made before this call.
        /// </summary>
        public void SetControlDetail(WorldPropertyDialog worldDialog, Teltetia.Core.World world)
        {
            _zonePage.SetControlDetail(worldDialog, world);
            _backgroundSourcePageSimple.SetControlDetail(worldDialog, world);
            _eventOccurencePage.SetDefaults();
        }
        
        #region Protected implementation

        /// <summary>
        /// Writes the fields shared by all types first (description, enabled flag, occurrence
        /// pattern, start and finish), then the fields of the event's own type.
        /// </summary>
        private void SaveScheduleEventFromWizard()
        {
            mUpdatableScheduleEvent.Description = _descriptionPage.Description;
            mUpdatableScheduleEvent.Enabled = _descriptionPage.ScheduleEventEnabled;

            // Only one of the day-of-week or day-of-month sets is written, chosen by the
            // occurrence page's mode; the other keeps the value the event object already had.
            // Months and weeks are always written.
            mUpdatableScheduleEvent.UsingDaysOfWeek = _eventOccurencePage.DaysInWeekMode;
            if (mUpdatableScheduleEvent.UsingDaysOfWeek) mUpdatableScheduleEvent.ActiveDaysOfWeek = _eventOccurencePage.ActiveDaysofWeek;
            else mUpdatableScheduleEvent.ActiveDaysOfMonth = _eventOccurencePage.ActiveDaysofMonth;
            mUpdatableScheduleEvent.ActiveMonthsOfYear = _eventOccurencePage.ActiveMonths;
            mUpdatableScheduleEvent.ActiveWeeksOfMonth = _eventOccurencePage.ActiveWeeks;

            // The day comes from the time frame page and the time of day from the behaviour page.
            // Milliseconds are not carried over, so a start time of 08:30:15.500 becomes 08:30:15
            // on the chosen day.
            mUpdatableScheduleEvent.StartDate = new System.DateTime(
                _eventTimeFramePage.StartDate.Year,
                _eventTimeFramePage.StartDate.Month,
                _eventTimeFramePage.StartDate.Day,
                _eventBehaviourPage.StartTime.Hour,
                _eventBehaviourPage.StartTime.Minute,
                _eventBehaviourPage.StartTime.Second);


            mUpdatableScheduleEvent.FinishDate = new System.DateTime(
                _eventTimeFramePage.FinishDate.Year,
                _eventTimeFramePage.FinishDate.Month,
                _eventTimeFramePage.FinishDate.Day,
                _eventBehaviourPage.FinishTime.Hour,
                _eventBehaviourPage.FinishTime.Minute,
                _eventBehaviourPage.FinishTime.Second);

            // Each branch casts with 'as' and writes nothing if the object is not the matching
            // class. A type with no branch here gets only the common fields.
            switch (mUpdatableScheduleEvent.EventType)
            {
                case ScheduleEventType.Background:
                    UpdatableBackgroundEvent bkgndEvent = mUpdatableScheduleEvent as UpdatableBackgroundEvent;
                    if (bkgndEvent != null)
                    {
                        // Read from the simple background source page, the one
                        // OnScheduleEventChoicePageDone adds for this type.
                        bkgndEvent.BackgroundZoneList = _backgroundSourcePageSimple.AssignedBackgroundZones;
                    }
                    break;
                case ScheduleEventType.ControlHandle:
                    UpdatableControlHandleEvent chEvent = mUpdatableScheduleEvent as UpdatableControlHandleEvent;
                    if (chEvent != null)
                    {
                        chEvent.RepeatMode = _eventBehaviourPage.RepeatMode;
                        chEvent.RepetitionRate = _eventBehaviourPage.RepetitionRate;
                        chEvent.ControlHandleList = _controlHandleChannelPage.SelectedControlHandles;
                        chEvent.DigitalOutputType = _controlHandlePage.OutputEventType;
                        // This wizard always writes a set value of 0.
                        chEvent.SetValue = 0;
                    }
                    break;

                case ScheduleEventType.RecordedAnnouncement:
                    UpdatableRecordedAnnouncementEvent raEvent = mUpdatableScheduleEvent as UpdatableRecordedAnnouncementEvent;
                    if (raEvent != null)
                    {
                        raEvent.RepeatMode = _eventBehaviourPage.RepeatMode;
                        raEvent.RepetitionRate = _eventBehaviourPage.RepetitionRate;
                        // The zone page serves three types and exposes a separate assigned-zone
                        // list for each. Each branch reads the list for its own type.
                        raEvent.ZoneList = _zonePage.AssignedRecordedAnnouncementZones;
                        raEvent.AudioFileList = _waveListPage.AudioFiles;
                        raEvent.Priority = _raPriorityPage.Priority;
                    }
                    break;

                case ScheduleEventType.UserAudioInput:
                    UpdatableUserAudioInputEvent uiEvent = mUpdatableScheduleEvent as UpdatableUserAudioInputEvent;
                    if (uiEvent != null)
                    {
                        uiEvent.Priority = _userAudioInputPage.Priority;
                        uiEvent.BGMMode = _userAudioInputPage.BGMMode;
                        uiEvent.DuckLevel = _userAudioInputPage.DuckLevel;
                        uiEvent.Duration = _userAudioInputPage.Duration;
                        uiEvent.InputChannel = _userAudioInputChannelPage.InputChannel;
                        uiEvent.ZoneList = _zonePage.AssignedUserAudioInputZones;
                    }
                    break;
                case ScheduleEventType.DigitalSignage:
                    UpdatableDigitalSignageEvent dsEvent = mUpdatableScheduleEvent as UpdatableDigitalSignageEvent;
                    if (dsEvent != null)
                    {
                        dsEvent.Duration = _digitalSignagePage.Duration;
                        dsEvent.SignageText = _digitalSignagePage.SignageText;
                        dsEvent.ZoneList = _zonePage.AssignedDigitalSignageZones;
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs each time the choice page raises StateChanged, including when the user goes back
        /// and picks another type. Each branch first removes the other types' pages and the finish
        /// page. It then adds its own pages only if one of them is absent, and finally appends the
        /// finish page. Choosing the same type again leaves its pages in place but still replaces
        /// the event object.
        /// </summary>
        private void OnScheduleEventChoicePageDone(object sender, EventArgs e)
        {
            switch (_scheduleEventChoicePage.ScheduleEventType)
            {
                case ScheduleEventType.Background:

                    // Create a new scheduled event
                    mUpdatableScheduleEvent = new Teltetia.Gui.Commands.UpdatableBackgroundEvent(mWorld);

                    // Remove all the stuff we don't want in the wizard Background does have its
                    // own style of zone selection page but not at the moment
                    RemoveWizardPage(_controlHandlePage);
                    RemoveWizardPage(_controlHandleChannelPage);
                    RemoveWizardPage(_userAudioInputPage);
                    RemoveWizardPage(_userAudioInputChannelPage);
                    RemoveWizardPage(_zonePage);
                    RemoveWizardPage(_waveListPage);
                    RemoveWizardPage(_signagePage);
                    RemoveWizardPage(_raPriorityPage);
                    RemoveWizardPage(_digitalSignagePage);
                    RemoveWizardPage(_finshPage);
                    // Guarded so a repeated Background choice does not add the page twice.
                    if (!_pages.Contains(_backgroundSourcePageSimple))
                    {
                        AddWizardPage(_backgroundSourcePageSimple);
                    }


                    // Add finishing page at end
                    AddWizardPage(_finshPage);

                    break;

                case ScheduleEventType.ControlHandle:

                    // Create a new scheduled event
                    mUpdatableScheduleEvent = new Teltetia.Gui.Commands.UpdatableControlHandleEvent(mWorld);

                    // Remove all the stuff we don't want in the wizard which is bkgnd sources
                    RemoveWizardPage(_backgroundSourcePageSimple);
                    RemoveWizardPage(_userAudioInputPage);
                    RemoveWizardPage(_userAudioInputChannelPage);
                    RemoveWizardPage(_zonePage);
                    RemoveWizardPage(_waveListPage);
                    RemoveWizardPage(_signagePage);
                    RemoveWizardPage(_raPriorityPage);
                    RemoveWizardPage(_digitalSignagePage);
                    RemoveWizardPage(_finshPage);

                    // Add the stuff we want
                    if (!_pages.Contains(_controlHandlePage))
                    {
                        // The two control handle pages are always added together, so checking one
                        // shows whether the pair is present.
                        AddWizardPage(_controlHandlePage);
                        AddWizardPage(_controlHandleChannelPage);
                    }

                    // Add finishing page at end
                    AddWizardPage(_finshPage);

                    break;

                case ScheduleEventType.RecordedAnnouncement:
                    // Create a new scheduled event
                    mUpdatableScheduleEvent = new Teltetia.Gui.Commands.UpdatableRecordedAnnouncementEvent(mWorld);

                    // Remove all the stuff we don't want in the wizard which is bkgnd sources
                    RemoveWizardPage(_backgroundSourcePageSimple);
                    RemoveWizardPage(_controlHandlePage);
                    RemoveWizardPage(_controlHandleChannelPage);
                    RemoveWizardPage(_userAudioInputPage);
                    RemoveWizardPage(_userAudioInputChannelPage);
                    RemoveWizardPage(_digitalSignagePage);
                    RemoveWizardPage(_finshPage);

                    // Add the stuff we want - Zones, audio files, priority
                    if (!_pages.Contains(_waveListPage))
                    {
                        // The zone page may still be present from another type. Removing and
                        // re-adding it places it before the wave list and priority pages.
                        RemoveWizardPage(_zonePage);
                        AddWizardPage(_zonePage);
                        AddWizardPage(_waveListPage);
                        AddWizardPage(_raPriorityPage);
                    }


                    // Add finishing page at end
                    AddWizardPage(_finshPage);

                    break;

                case ScheduleEventType.UserAudioInput:
                    // Create a new scheduled event
                    mUpdatableScheduleEvent = new Teltetia.Gui.Commands.UpdatableUserAudioInputEvent(mWorld);

                    // Remove all the stuff we don't want in the wizard which is bkgnd sources
                    RemoveWizardPage(_backgroundSourcePageSimple);
                    RemoveWizardPage(_controlHandlePage);
                    RemoveWizardPage(_controlHandleChannelPage);
                    RemoveWizardPage(_waveListPage);
                    RemoveWizardPage(_signagePage);
                    RemoveWizardPage(_raPriorityPage);
                    RemoveWizardPage(_digitalSignagePage);
                    RemoveWizardPage(_finshPage);

                    // Add the stuff we want
                    if (!_pages.Contains(_userAudioInputPage))
                    {
                        // Removing the zone page first lets it be appended after the two user
                        // audio input pages, so zones come after the input channel.
                        RemoveWizardPage(_zonePage);
                        AddWizardPage(_userAudioInputPage);
                        AddWizardPage(_userAudioInputChannelPage);
                        AddWizardPage(_zonePage);
                    }


                    // Add finishing page at end
                    AddWizardPage(_finshPage);

                    break;
                case ScheduleEventType.DigitalSignage:
                    // Create a new scheduled event
                    mUpdatableScheduleEvent = new Teltetia.Gui.Commands.UpdatableDigitalSignageEvent(mWorld);

                    // Remove all the stuff we don't want in the wizard which is bkgnd sources
                    RemoveWizardPage(_backgroundSourcePageSimple);
                    RemoveWizardPage(_controlHandlePage);
                    RemoveWizardPage(_controlHandleChannelPage);
                    RemoveWizardPage(_userAudioInputPage);
                    RemoveWizardPage(_userAudioInputChannelPage);
                    RemoveWizardPage(_waveListPage);
                    RemoveWizardPage(_signagePage);
                    RemoveWizardPage(_raPriorityPage);
                    RemoveWizardPage(_finshPage);

                    // Add the stuff we want
                    if (!_pages.Contains(_digitalSignagePage))
                    {
                        // Re-adding the zone page places it after the digital signage page.
                        RemoveWizardPage(_zonePage);
                        AddWizardPage(_digitalSignagePage);
                        AddWizardPage(_zonePage);
                    }


                    // Add finishing page at end
                    AddWizardPage(_finshPage);

                    break;

            }
            // Runs after every choice, including a type with no branch above, so the behaviour
            // page always has the choice page's current type.
            _eventBehaviourPage.ScheduleEventType = _scheduleEventChoicePage.ScheduleEventType;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // The base handler runs first; the zone page's handlers are then released each time
            // the form closes.
            _zonePage.ReleaseEventHandlers();
        }

        #endregion
        
        /// <summary>
        /// Runs first in the constructor, before any page is added, and sets the client size to 694
        /// by 568.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScheduleEventWizardDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(694, 568);
            this.Name = "ScheduleEventWizardDialog";
            this.ResumeLayout(false);
        }
    }
}
