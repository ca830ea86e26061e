/*
 * A tabbed editor that shows one scheduled event and writes the user's edits back into it. The
 * control is prepared with a world through SetControlDetail, and each zone or world change is
 * passed on to the panels that list zones. ShowScheduleEvent shows the tabs for the event's type
 * and fills the panels while their change tracking is set aside, then clears every dirty flag.
 * SaveToScheduleEvent copies back only the panels that changed, or all of them when forced, and
 * returns null when nothing was written. AttachEventHandlers must be called before panel edits are
 * raised as AfterModified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// One tab page per editing panel is kept in a single tab control, and the shared Restricted
    /// flag is passed down to all seven panels.
    /// </summary>
    public class ScheduleEventDetailControl : UserControl, IControlWithExternalEventHandlers, Teltetia.Gui.Security.ISecuredControl
    {
        /// <summary>
        /// Stays null until the World setter or SetControlDetail is used; a null value is stored,
        /// but the panels are then left holding whatever world they had before.
        /// </summary>
        private World mWorld = null;
        /// <summary>
        /// Set only by SetControlDetail and exposed through WorldDialog; the zone and background
        /// panels receive the same dialog directly.
        /// </summary>
        private WorldPropertyDialog mWorldDialog = null;
        /// <summary>
        /// Recorded by SaveToScheduleEvent and used by ShowScheduleEvent, so the next event opens
        /// on the tab the user was last on; reset to null when a null event is shown.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage mLastSelectedTabPage = null;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get { return mWorld; }
            // The field is always assigned, but the panels are updated only for a non-null world.
            set
            {
                mWorld = value;
                if (null != mWorld)
                {
                    // Change tracking is set aside while the world is pushed in, so filling the
                    // panels is not reported as user edits.
                    IgnoreChanges = true;
                    controlHandlePanel.World = value;
                    userAudioInputPanel.World = value;
                    backgroundSourceSelectionPanel.World = value;
                    // The audio list gets its files from the audio file service, not from the
                    // world, so the list of recorded announcements is fetched again each time a
                    // non-null world is assigned.
                    audioFileListCreationPanel.SheduleAudioFileListCreationPanel.SetControlDetail(Gui.Services.AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.RecordedAnnouncements), AudioFileTypes.RecordedAnnouncements);
                    digitalSignagePanel.World = value;
                    
                    IgnoreChanges = false;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorldPropertyDialog WorldDialog
        {
            get { return mWorldDialog; }
        }



        /// <summary>
        /// Backing field for Restricted; false matches the Restricted = false the designer sets on
        /// every panel.
        /// </summary>
        private bool restricted = false;

        /// <summary>
        /// All tabs are hidden after the designer builds them, so nothing shows until
        /// ShowScheduleEvent picks the tabs for an event type.
        /// </summary>
        public ScheduleEventDetailControl()
        {
            InitializeComponent();
            HideAllTabs();

            Gui.Services.ResourceService.SetResourceStrings(this);
        }

        /// <summary>
        /// The world goes through the World setter, so the panels get it with change tracking set
        /// aside; only the zone and background panels also receive the dialog.
        /// </summary>
        public void SetControlDetail(World world, WorldPropertyDialog worldDialog)
        {
            World = world;
            mWorldDialog = worldDialog;
            zoneSelectionPanel.SetControlDetail(world, worldDialog);
            backgroundSourceSelectionPanel.SetControlDetail(world, worldDialog);

            // Each call adds one more subscription to the timing panel's repeat-mode event.
            timingPanel.ScheduleEventRepeatModeChanged += new EventHandler(timingPanel_ScheduleEventRepeatModeChanged);
        }

        /// <summary>
        /// The event args are cast directly, so args of any other type throw InvalidCastException
        /// here.
        /// </summary>
        private void timingPanel_ScheduleEventRepeatModeChanged(object sender, EventArgs e)
        {
            // When one message is played every interval, the audio list works out a length for
            // each file. In every other mode that calculation is turned off.
            this.audioFileListCreationPanel.CalculateLengthPerAudioFile = ((TimingPanel.ScheduleEventRepeatModeEventArgs)e).newRepeatMode == ScheduleEventRepeatMode.PlayOneMessageEveryXMins;
        }

        /// <summary>
        /// Hides the timing page too; used at construction and when a null event is shown.
        /// </summary>
        private void HideAllTabs()
        {
            foreach (DevExpress.XtraTab.XtraTabPage tabPage in tabControl.TabPages)
                tabPage.PageVisible = false;
        }

        /// <summary>
        /// Each case sets all six non-timing pages, so no tab is left visible from the previous
        /// event type. A type outside these five cases shows only the timing page and leaves the
        /// other pages as they were.
        /// </summary>
        private void HideorShowTabPages(ScheduleEventType type)
        {
            // Timing is the first tab displayed by default
            timingTabPage.PageVisible = true;

            // From there work out which one should be the last visible tab base on the event type
            switch (type)
            {
                // Background events use their own source panel for zones, so the zone tab stays
                // hidden for them.
                case ScheduleEventType.Background:
                    {
                        controlHandleTabPage.PageVisible = false;
                        zoneAssignmentTabPage.PageVisible = false;
                        sequenceTabPage.PageVisible = false;
                        signageTabPage.PageVisible = false;
                        userAudioInputTabPage.PageVisible = false;
                        backgroundSelectionTabPage.PageVisible = true;
                    }
                    break;
                case ScheduleEventType.ControlHandle:
                    {
                        backgroundSelectionTabPage.PageVisible = false;
                        zoneAssignmentTabPage.PageVisible = false;
                        sequenceTabPage.PageVisible = false;
                        signageTabPage.PageVisible = false;
                        userAudioInputTabPage.PageVisible = false;
                        controlHandleTabPage.PageVisible = true;
                    }
                    break;
                // Recorded announcements show three tabs: timing, zones and the sequence page that
                // holds the audio file list.
                case ScheduleEventType.RecordedAnnouncement:
                    {
                        backgroundSelectionTabPage.PageVisible = false;
                        controlHandleTabPage.PageVisible = false;
                        userAudioInputTabPage.PageVisible = false;
                        signageTabPage.PageVisible = false;
                        zoneAssignmentTabPage.PageVisible = true;
                        sequenceTabPage.PageVisible = true;
                    }
                    break;
                // User audio input shows timing, zones and the user audio input page.
                case ScheduleEventType.UserAudioInput:
                    {
                        backgroundSelectionTabPage.PageVisible = false;
                        controlHandleTabPage.PageVisible = false;
                        sequenceTabPage.PageVisible = false;
                        signageTabPage.PageVisible = false;
                        zoneAssignmentTabPage.PageVisible = true;
                        userAudioInputTabPage.PageVisible = true;
                    }
                    break;
                case ScheduleEventType.DigitalSignage:
                    {
                        backgroundSelectionTabPage.PageVisible = false;
                        controlHandleTabPage.PageVisible = false;
                        sequenceTabPage.PageVisible = false;
                        userAudioInputTabPage.PageVisible = false;
                        zoneAssignmentTabPage.PageVisible = true;
                        signageTabPage.PageVisible = true;
                    }
                    break;
            }

            // Resource strings are applied again after the visible pages change.
            Gui.Services.ResourceService.SetResourceStrings(this);
        }


        /// <summary>
        /// All three background-input callbacks only tell the background panel that its channels
        /// changed; the input passed in is not handed on, and the args are null.
        /// </summary>
        public void AudiaBackgroundInputAdded(UpdatableCobraNetBackgroundInput audia)
        {
            backgroundSourceSelectionPanel.OnAudioInputChannelsChanged(this, null);
        }

        public void AudiaBackgroundInputUpdated(UpdatableCobraNetBackgroundInput audia)
        {
            backgroundSourceSelectionPanel.OnAudioInputChannelsChanged(this, null);
        }

        public void AudiaBackgroundInputDeleted(UpdatableCobraNetBackgroundInput audia)
        {
            backgroundSourceSelectionPanel.OnAudioInputChannelsChanged(this, null);
        }

        /// <summary>
        /// Zone changes reach only the background and zone panels; the other panels are not told.
        /// </summary>
        public void AddZone(IUpdatableZone zone)
        {
            backgroundSourceSelectionPanel.AddZone(zone);
            zoneSelectionPanel.AddZone(zone);
        }

        public void UpdateZone(IUpdatableZone zone)
        {
            backgroundSourceSelectionPanel.UpdateZone(zone);
            zoneSelectionPanel.UpdateZone(zone);
        }

        public void DeleteZone(IUpdatableZone zone)
        {
            backgroundSourceSelectionPanel.DeleteZone(zone);
            zoneSelectionPanel.DeleteZone(zone);
        }

        /// <summary>
        /// World updates and deletions reach the same two panels, while renames below also reach
        /// the control handle panel.
        /// </summary>
        public void UpdateWorld(World world)
        {
            backgroundSourceSelectionPanel.UpdateWorld(world);
            zoneSelectionPanel.UpdateWorld(world);
        }
        public void DeleteWorld(World world)
        {
            backgroundSourceSelectionPanel.DeleteWorld(world);
            zoneSelectionPanel.DeleteWorld(world);
        }

        public void UpdateWorldName(World world, string name)
        {
            zoneSelectionPanel.UpdateWorldName(world, name);
            backgroundSourceSelectionPanel.UpdateWorldName(world, name);
            controlHandlePanel.UpdateWorldName(world, name);
        }

        /// <summary>
        /// Passes straight through to the timing panel, which holds the setting.
        /// </summary>
        public bool SecondAccurateSchedulingEnabled
        {
            get { return timingPanel.SecondAccuracySchedulingEnabled; }
            set { timingPanel.SecondAccuracySchedulingEnabled = value; }
        }

        /// <summary>
        /// Write-only, and it sets all seven panels to the same value, so nesting is not counted:
        /// any false ends the suspension for every panel at once.
        /// </summary>
        public bool IgnoreChanges
        {
            set
            {
                timingPanel.IgnoreChanges = value;
                zoneSelectionPanel.IgnoreChanges = value;
                userAudioInputPanel.IgnoreChanges = value;
                backgroundSourceSelectionPanel.IgnoreChanges = value;
                controlHandlePanel.IgnoreChanges = value;
                audioFileListCreationPanel.IgnoreChanges = value;
                digitalSignagePanel.IgnoreChanges = value;
            }
        }
        
        /// <summary>
        /// Shows an event, or hides everything for null. Tabs are chosen first, then the shared
        /// timing fields are loaded, then the fields for the event's type, and the dirty flags are
        /// cleared last.
        /// </summary>
        public void ShowScheduleEvent(UpdatableScheduleEvent use)
        {
            // With no event there is nothing to return to, so the remembered tab is cleared along
            // with the pages.
            if (null == use)
            {
                HideAllTabs();
                // Remove this in case ScheduleEvent has NEVER been displayed
                mLastSelectedTabPage = null;
                return;
            }

            // Layout is held from the tab visibility changes until after the saved tab is selected
            // again, so the tabs are laid out once at ResumeLayout.
            tabControl.SuspendLayout();
            HideorShowTabPages(use.EventType);

            IgnoreChanges = true;
            timingPanel.EventType = use.EventType;
            timingPanel.DaysInWeekMode = use.UsingDaysOfWeek;
            // Only one of the two day sets is loaded, matching the event's mode; the other
            // timing-panel value keeps whatever the previous event left there.
            if (timingPanel.DaysInWeekMode)
                timingPanel.ActiveDaysofWeek = use.ActiveDaysOfWeek;
            else
                timingPanel.ActiveDaysofMonth = use.ActiveDaysOfMonth;
            timingPanel.ActiveMonths = use.ActiveMonthsOfYear;
            timingPanel.ActiveWeeks = use.ActiveWeeksOfMonth;
            timingPanel.StartDateTime = use.StartDate;
            timingPanel.FinishDateTime = use.FinishDate;

            // Each case casts with as; if the object is not of the class that its EventType names,
            // the tabs still switch but that type's panels keep their previous contents.
            switch (use.EventType)
            {
                case ScheduleEventType.Background:
                    {
                        UpdatableBackgroundEvent backgroundEvent = use as UpdatableBackgroundEvent;
                        if (null != backgroundEvent)
                            backgroundSourceSelectionPanel.AssignedZones = backgroundEvent.BackgroundZoneList;
                        break;
                    }
                case ScheduleEventType.ControlHandle:
                    {
                        UpdatableControlHandleEvent peripheralEvent = use as UpdatableControlHandleEvent;
                        if (null != peripheralEvent)
                        {
                            // Only control handle and recorded announcement events load a repeat
                            // mode and rate; for other types the timing panel keeps the values of
                            // the last such event.
                            timingPanel.RepeatMode = peripheralEvent.RepeatMode;
                            timingPanel.RepetitionRate = peripheralEvent.RepetitionRate;
                            controlHandlePanel.SelectedControlOutputs = peripheralEvent.ControlHandleList;
                            controlHandlePanel.OutputEventType = peripheralEvent.DigitalOutputType;
                        }
                        break;
                    }

                case ScheduleEventType.RecordedAnnouncement:
                    {
                        UpdatableRecordedAnnouncementEvent sequenceEvent = use as UpdatableRecordedAnnouncementEvent;
                        if (null != sequenceEvent)
                        {
                            timingPanel.RepeatMode = sequenceEvent.RepeatMode;
                            timingPanel.RepetitionRate = sequenceEvent.RepetitionRate;
                            // The zone panel keeps a separate assignment property per event type,
                            // so the same panel serves announcements, user audio input and
                            // signage.
                            zoneSelectionPanel.AssignedRecordedAnnouncementZones = sequenceEvent.ZoneList;

                            audioFileListCreationPanel.WaveFiles = sequenceEvent.AudioFileList;
                            audioFileListCreationPanel.Priority = sequenceEvent.Priority;
                            audioFileListCreationPanel.PlayPreamble = sequenceEvent.PreambleFlag;

                        }
                        break;
                    }
                case ScheduleEventType.UserAudioInput:
                    {
                        UpdatableUserAudioInputEvent userInputEvent = use as UpdatableUserAudioInputEvent;
                        if (null != userInputEvent)
                        {
                            userAudioInputPanel.Priority = userInputEvent.Priority;
                            userAudioInputPanel.BGMMode = userInputEvent.BGMMode;
                            userAudioInputPanel.DuckLevel = userInputEvent.DuckLevel;
                            userAudioInputPanel.InputChannel = userInputEvent.InputChannel;
                            userAudioInputPanel.Duration = userInputEvent.Duration;
                            userAudioInputPanel.SignageEnabled = userInputEvent.SignageEnabled;
                            userAudioInputPanel.SignageText = userInputEvent.SignageText;
                            zoneSelectionPanel.AssignedUserAudioInputZones = userInputEvent.ZoneList;
                        }

                        break;
                    }
                case ScheduleEventType.DigitalSignage:
                    {
                        UpdatableDigitalSignageEvent digitalEvent = use as UpdatableDigitalSignageEvent;
                        if (null != digitalEvent)
                        {
                            digitalSignagePanel.Duration = digitalEvent.Duration;
                            digitalSignagePanel.SignageText = digitalEvent.SignageText;
                            zoneSelectionPanel.AssignedDigitalSignageZones = digitalEvent.ZoneList;
                        }

                        break;
                    }
            }
            // Attempt to go back to the last tab page displayed (if it's valid on the current page - visible)
            if (null != mLastSelectedTabPage)
            {
                // Recover the tabpage equivelent of the object in the new list
                foreach (DevExpress.XtraTab.XtraTabPage page in tabControl.TabPages)
                {
                    if (page == mLastSelectedTabPage)
                    {
                        tabControl.SelectedTabPage = page;
                    }
                }
            }

            tabControl.ResumeLayout();

            // Every flag is cleared after loading, so a save straight after a show writes nothing
            // and returns null unless forceSaveAll is set. This happens while tracking is still
            // set aside.
            timingPanel.Dirty = false;
            userAudioInputPanel.Dirty = false;
            zoneSelectionPanel.Modified = false;
            audioFileListCreationPanel.Dirty = false;
            controlHandlePanel.Dirty = false;
            backgroundSourceSelectionPanel.Modified = false;
            digitalSignagePanel.Dirty = false;

            // Change tracking resumes only after the flags are cleared, so later edits by the user
            // start from a clean state.
            IgnoreChanges = false;
        }

        /// <summary>
        /// Returns use when any field was written and null when nothing was. The dirty flags are
        /// not cleared here, so a second save without a new ShowScheduleEvent writes the same
        /// fields again. Example: a background event with no dirty panel returns null; with
        /// forceSaveAll it writes BackgroundZoneList and returns use.
        /// </summary>
        public UpdatableScheduleEvent SaveToScheduleEvent(UpdatableScheduleEvent use, bool forceSaveAll)
        {
            bool anythingModified = false;
            // The current tab is recorded on every save, even one that writes nothing.
            mLastSelectedTabPage = tabControl.SelectedTabPage;
            // forceSaveAll does not reach this block: the shared dates, months, weeks and days are
            // written only when the timing panel is dirty. use must not be null, because it is
            // read here and below.
            if (timingPanel.Dirty)
            {
                use.UsingDaysOfWeek = timingPanel.DaysInWeekMode;
                if (timingPanel.DaysInWeekMode)
                    use.ActiveDaysOfWeek = timingPanel.ActiveDaysofWeek;
                else
                    use.ActiveDaysOfMonth = timingPanel.ActiveDaysofMonth;
                use.ActiveMonthsOfYear = timingPanel.ActiveMonths;
                use.ActiveWeeksOfMonth = timingPanel.ActiveWeeks;
                use.StartDate = timingPanel.StartDateTime;
                use.FinishDate = timingPanel.FinishDateTime;
                anythingModified = true;
            }
            switch (use.EventType)
            {
                case ScheduleEventType.Background:
                    {
                        if (backgroundSourceSelectionPanel.Modified || forceSaveAll)
                        {
                            UpdatableBackgroundEvent backgroundEvent = use as UpdatableBackgroundEvent;
                            if (null != backgroundEvent)
                                backgroundEvent.BackgroundZoneList = backgroundSourceSelectionPanel.AssignedZones;
                            anythingModified = true;
                        }
                        break;
                    }
                case ScheduleEventType.ControlHandle:
                    {
                        // The timing panel is checked here too, because the repeat mode and rate
                        // of a control handle event live on the timing tab.
                        if (timingPanel.Dirty || controlHandlePanel.Dirty || forceSaveAll)
                        {
                            UpdatableControlHandleEvent peripheralEvent = use as UpdatableControlHandleEvent;
                            if (null != peripheralEvent)
                            {
                                if (timingPanel.Dirty || forceSaveAll)
                                {
                                    peripheralEvent.RepeatMode = timingPanel.RepeatMode;
                                    peripheralEvent.RepetitionRate = timingPanel.RepetitionRate;
                                }
                                if (controlHandlePanel.Dirty || forceSaveAll)
                                {
                                    peripheralEvent.ControlHandleList = controlHandlePanel.SelectedControlOutputs;
                                    peripheralEvent.DigitalOutputType = controlHandlePanel.OutputEventType;
                                }
                            }
                            anythingModified = true;
                        }
                        break;
                    }

                // For announcements, anythingModified is set only inside the cast check, so an
                // object that fails the cast gives null.
                case ScheduleEventType.RecordedAnnouncement:
                    {
                        // Validation runs on the audio panel's child controls before Dirty is
                        // read, so their validation events have run before the check.
                        this.audioFileListCreationPanel.ValidateChildren();

                        if (timingPanel.Dirty || audioFileListCreationPanel.Dirty || zoneSelectionPanel.Modified || forceSaveAll)
                        {
                            UpdatableRecordedAnnouncementEvent sequenceEvent = use as UpdatableRecordedAnnouncementEvent;

                            if (null != sequenceEvent)
                            {
                                if (timingPanel.Dirty || forceSaveAll)
                                {
                                    sequenceEvent.RepeatMode = timingPanel.RepeatMode;
                                    sequenceEvent.RepetitionRate = timingPanel.RepetitionRate;
                                }
                                if (zoneSelectionPanel.Modified || forceSaveAll)
                                {
                                    sequenceEvent.ZoneList = zoneSelectionPanel.AssignedRecordedAnnouncementZones;
                                }

                                if (audioFileListCreationPanel.Dirty || forceSaveAll)
                                {
                                    sequenceEvent.AudioFileList = audioFileListCreationPanel.WaveFiles;
                                    sequenceEvent.Priority = audioFileListCreationPanel.Priority;
                                    sequenceEvent.PreambleFlag = audioFileListCreationPanel.PlayPreamble;
                                    // Writing the audio list also clears the event's signage text.
                                    sequenceEvent.SignageText = string.Empty;
                                }
                                anythingModified = true;
                            }
                        }
                        break;
                    }
                case ScheduleEventType.UserAudioInput:
                    {
                        // The user audio panel's child controls are validated before its Dirty
                        // flag is read, as with the audio list above.
                        this.userAudioInputPanel.ValidateChildren();

                        // The timing panel's repeat mode is not written for user audio input
                        // events, only the shared timing fields above.
                        if (userAudioInputPanel.Dirty || zoneSelectionPanel.Modified || forceSaveAll)
                        {
                            UpdatableUserAudioInputEvent userAudioInputEvent = use as UpdatableUserAudioInputEvent;

                            if (null != userAudioInputEvent)
                            {
                                if (userAudioInputPanel.Dirty || forceSaveAll)
                                {
                                    userAudioInputEvent.Duration = userAudioInputPanel.Duration;
                                    userAudioInputEvent.Priority = userAudioInputPanel.Priority;
                                    userAudioInputEvent.BGMMode = userAudioInputPanel.BGMMode;
                                    userAudioInputEvent.DuckLevel = userAudioInputPanel.DuckLevel;
                                    userAudioInputEvent.InputChannel = userAudioInputPanel.InputChannel;
                                    userAudioInputEvent.SignageEnabled = userAudioInputPanel.SignageEnabled;
                                    userAudioInputEvent.SignageText = userAudioInputPanel.SignageText;
                                }
                                if (zoneSelectionPanel.Modified || forceSaveAll)
                                {
                                    userAudioInputEvent.ZoneList = zoneSelectionPanel.AssignedUserAudioInputZones;
                                }
                            }
                            anythingModified = true;
                        }
                        break;
                    }
                case ScheduleEventType.DigitalSignage:
                    {
                        // Signage text and duration come from the signage panel and the zones from
                        // the zone panel, so each part is written only when its own panel changed
                        // or the save is forced.
                        if (zoneSelectionPanel.Modified || digitalSignagePanel.Dirty || forceSaveAll)
                        {
                            UpdatableDigitalSignageEvent digitalSignageEvent = use as UpdatableDigitalSignageEvent;

                            if (null != digitalSignageEvent)
                            {
                                if (digitalSignagePanel.Dirty || forceSaveAll)
                                {
                                    digitalSignageEvent.Duration = digitalSignagePanel.Duration;
                                    digitalSignageEvent.SignageText = digitalSignagePanel.SignageText;
                                }

                                if (zoneSelectionPanel.Modified || forceSaveAll)
                                {
                                    digitalSignageEvent.ZoneList = zoneSelectionPanel.AssignedDigitalSignageZones;
                                }
                            }
                            anythingModified = true;
                        }
                        break;
                    }
            }

            // A null result tells the caller that no field of use was changed.
            return (anythingModified ? use : null);
        }

        #region IControlWithExternalEventHandlers Members
        /// <summary>
        /// Raised with this control as sender and null args whenever any panel reports a change.
        /// </summary>
        public event EventHandler AfterModified;

        void OnPanelModified(object sender, EventArgs e)
        {
            if (null != AfterModified)
                AfterModified(this, null);
        }


        /// <summary>
        /// AfterModified is not raised until this is called. The zone and background panels are
        /// hooked through their AfterModified events and the rest through Modified, and each call
        /// adds another subscription to each.
        /// </summary>
        public void AttachEventHandlers()
        {
            timingPanel.Modified += new EventHandler(OnPanelModified);
            userAudioInputPanel.Modified += new EventHandler(OnPanelModified);
            zoneSelectionPanel.AfterModified +=new EventHandler(OnPanelModified);
            audioFileListCreationPanel.Modified += new EventHandler(OnPanelModified);
            controlHandlePanel.Modified += new EventHandler(OnPanelModified);
            backgroundSourceSelectionPanel.AfterModified +=new EventHandler(OnPanelModified);
            digitalSignagePanel.Modified += new EventHandler(OnPanelModified);
        }

        /// <summary>
        /// Each panel releases its own handlers through its ReleaseEventHandlers method.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            timingPanel.ReleaseEventHandlers();
            userAudioInputPanel.ReleaseEventHandlers();
            zoneSelectionPanel.ReleaseEventHandlers();
            audioFileListCreationPanel.ReleaseEventHandlers();
            controlHandlePanel.ReleaseEventHandlers();
            backgroundSourceSelectionPanel.ReleaseEventHandlers();
            digitalSignagePanel.ReleaseEventHandlers();
        }

        #endregion

        #region ISecuredControl Members

        /// <summary>
        /// The setter applies the value to the panels at once, not on the next show.
        /// </summary>
        public bool Restricted
        {
            get { return (this.restricted); }
            set
            {
                this.restricted = value;
                this.UpdateStateOfControlToReflectSecurityLevel();
            }
        }

        /// <summary>
        /// Both branches set all seven panels to the same value as Restricted.
        /// </summary>
        private void UpdateStateOfControlToReflectSecurityLevel()
        {
            if (this.Restricted)
            {
                zoneSelectionPanel.Restricted = true;
                controlHandlePanel.Restricted = true;
                userAudioInputPanel.Restricted = true;
                timingPanel.Restricted = true;
                audioFileListCreationPanel.Restricted = true;
                backgroundSourceSelectionPanel.Restricted = true;
                digitalSignagePanel.Restricted = true;
            }
            else
            {
                zoneSelectionPanel.Restricted = false;
                controlHandlePanel.Restricted = false;
                userAudioInputPanel.Restricted = false;
                timingPanel.Restricted = false;
                audioFileListCreationPanel.Restricted = false;
                backgroundSourceSelectionPanel.Restricted = false;
                digitalSignagePanel.Restricted = false;
            }
        }

        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        /// <summary>
        /// Holds the seven pages in the order timing, zone, user audio input, control handle,
        /// background, sequence, signage; each page holds one docked panel.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage timingTabPage;
        private DevExpress.XtraTab.XtraTabPage zoneAssignmentTabPage;
        private DevExpress.XtraTab.XtraTabPage userAudioInputTabPage;
        private DevExpress.XtraTab.XtraTabPage controlHandleTabPage;
        private DevExpress.XtraTab.XtraTabPage sequenceTabPage;
        /// <summary>
        /// Shared by announcement, user audio input and signage events through separate properties
        /// for each type.
        /// </summary>
        private ZoneSelectionPanel zoneSelectionPanel;
        private ControlHandlePanel controlHandlePanel;
        private UserAudioInputPanel userAudioInputPanel;
        /// <summary>
        /// Shared by every event type and holds the dates and day sets used for all of them, plus
        /// repeat mode and rate for control handle and announcement events.
        /// </summary>
        private TimingPanel timingPanel;
        private DevExpress.XtraTab.XtraTabPage backgroundSelectionTabPage;
        /// <summary>
        /// Sits on the sequence tab. CalculateLengthPerAudioFile starts false and is set only by
        /// the repeat-mode handler.
        /// </summary>
        private ScheduleRecordedAnnouncementAudioListCreationPanel audioFileListCreationPanel;
        private SimpleBackgroundSourceSelectionPanel backgroundSourceSelectionPanel;
        private DevExpress.XtraTab.XtraTabPage signageTabPage;
        private DigitalSignagePanel digitalSignagePanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tab control filling the 399 by 491 control, with the timing page selected and
        /// every page visible until the constructor hides them all. The tab texts set here are
        /// identifiers that the resource service calls are then applied over.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.timingTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.timingPanel = new TimingPanel();
            this.zoneAssignmentTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.zoneSelectionPanel = new ZoneSelectionPanel();
            this.userAudioInputTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.userAudioInputPanel = new UserAudioInputPanel();
            this.controlHandleTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.controlHandlePanel = new ControlHandlePanel();
            this.backgroundSelectionTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.backgroundSourceSelectionPanel = new SimpleBackgroundSourceSelectionPanel();
            this.sequenceTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.audioFileListCreationPanel = new ScheduleRecordedAnnouncementAudioListCreationPanel();
            this.signageTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.digitalSignagePanel = new DigitalSignagePanel();
            ((ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.timingTabPage.SuspendLayout();
            this.zoneAssignmentTabPage.SuspendLayout();
            this.userAudioInputTabPage.SuspendLayout();
            this.controlHandleTabPage.SuspendLayout();
            this.backgroundSelectionTabPage.SuspendLayout();
            this.sequenceTabPage.SuspendLayout();
            this.signageTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Appearance.BackColor = SystemColors.Control;
            this.tabControl.Appearance.Options.UseBackColor = true;
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.timingTabPage;
            this.tabControl.Size = new Size(399, 491);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.timingTabPage,
            this.zoneAssignmentTabPage,
            this.userAudioInputTabPage,
            this.controlHandleTabPage,
            this.backgroundSelectionTabPage,
            this.sequenceTabPage,
            this.signageTabPage});
            // 
            // timingTabPage
            // 
            this.timingTabPage.Appearance.PageClient.BackColor = SystemColors.Window;
            this.timingTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.timingTabPage.Controls.Add(this.timingPanel);
            this.timingTabPage.Name = "timingTabPage";
            this.timingTabPage.Padding = new Padding(3);
            this.timingTabPage.Size = new Size(391, 463);
            this.timingTabPage.Text = "IdTiming";
            // 
            // timingPanel
            // 
            this.timingPanel.BackColor = SystemColors.Window;
            this.timingPanel.Dock = DockStyle.Fill;
            this.timingPanel.Location = new Point(3, 3);
            this.timingPanel.MinimumSize = new Size(379, 448);
            this.timingPanel.Name = "timingPanel";
            this.timingPanel.Padding = new Padding(3);
            this.timingPanel.Restricted = false;
            this.timingPanel.Size = new Size(385, 457);
            this.timingPanel.TabIndex = 0;
            // 
            // zoneAssignmentTabPage
            // 
            this.zoneAssignmentTabPage.Appearance.PageClient.BackColor = SystemColors.Window;
            this.zoneAssignmentTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.zoneAssignmentTabPage.Controls.Add(this.zoneSelectionPanel);
            this.zoneAssignmentTabPage.Name = "zoneAssignmentTabPage";
            this.zoneAssignmentTabPage.Size = new Size(391, 463);
            this.zoneAssignmentTabPage.Text = "IdZone";
            // 
            // zoneSelectionPanel
            // 
            this.zoneSelectionPanel.BackColor = SystemColors.Window;
            this.zoneSelectionPanel.Dock = DockStyle.Fill;
            this.zoneSelectionPanel.Location = new Point(0, 0);
            this.zoneSelectionPanel.Name = "zoneSelectionPanel";
            this.zoneSelectionPanel.Restricted = false;
            this.zoneSelectionPanel.Size = new Size(391, 463);
            this.zoneSelectionPanel.TabIndex = 0;
            // 
            // userAudioInputTabPage
            // 
            this.userAudioInputTabPage.Controls.Add(this.userAudioInputPanel);
            this.userAudioInputTabPage.Name = "userAudioInputTabPage";
            this.userAudioInputTabPage.Padding = new Padding(3);
            this.userAudioInputTabPage.Size = new Size(391, 463);
            this.userAudioInputTabPage.Text = "IdUserAudioInput";
            // 
            // userAudioInputPanel
            // 
            this.userAudioInputPanel.BackColor = SystemColors.Window;
            this.userAudioInputPanel.Dock = DockStyle.Fill;
            this.userAudioInputPanel.Location = new Point(3, 3);
            this.userAudioInputPanel.Name = "userAudioInputPanel";
            this.userAudioInputPanel.Restricted = false;
            this.userAudioInputPanel.Size = new Size(385, 457);
            this.userAudioInputPanel.TabIndex = 0;
            // 
            // controlHandleTabPage
            // 
            this.controlHandleTabPage.Controls.Add(this.controlHandlePanel);
            this.controlHandleTabPage.Name = "controlHandleTabPage";
            this.controlHandleTabPage.Padding = new Padding(3);
            this.controlHandleTabPage.Size = new Size(391, 463);
            this.controlHandleTabPage.Text = "IdControlHandle";
            // 
            // controlHandlePanel
            // 
            this.controlHandlePanel.BackColor = SystemColors.Window;
            this.controlHandlePanel.Dock = DockStyle.Fill;
            this.controlHandlePanel.Location = new Point(3, 3);
            this.controlHandlePanel.Name = "controlHandlePanel";
            this.controlHandlePanel.Restricted = false;
            this.controlHandlePanel.Size = new Size(385, 457);
            this.controlHandlePanel.TabIndex = 0;
            // 
            // backgroundSelectionTabPage
            // 
            this.backgroundSelectionTabPage.Controls.Add(this.backgroundSourceSelectionPanel);
            this.backgroundSelectionTabPage.Name = "backgroundSelectionTabPage";
            this.backgroundSelectionTabPage.Size = new Size(391, 463);
            this.backgroundSelectionTabPage.Text = "IdBackground";
            // 
            // backgroundSourceSelectionPanel
            // 
            this.backgroundSourceSelectionPanel.BackColor = SystemColors.Window;
            this.backgroundSourceSelectionPanel.Dock = DockStyle.Fill;
            this.backgroundSourceSelectionPanel.Location = new Point(0, 0);
            this.backgroundSourceSelectionPanel.Name = "backgroundSourceSelectionPanel";
            this.backgroundSourceSelectionPanel.Restricted = false;
            this.backgroundSourceSelectionPanel.Size = new Size(391, 463);
            this.backgroundSourceSelectionPanel.TabIndex = 0;
            // 
            // sequenceTabPage
            // 
            this.sequenceTabPage.Controls.Add(this.audioFileListCreationPanel);
            this.sequenceTabPage.Name = "sequenceTabPage";
            this.sequenceTabPage.Size = new Size(391, 463);
            this.sequenceTabPage.Text = "IdSequence";
            // 
            // audioFileListCreationPanel
            // 
            this.audioFileListCreationPanel.BackColor = Color.Transparent;
            this.audioFileListCreationPanel.CalculateLengthPerAudioFile = false;
            this.audioFileListCreationPanel.Dock = DockStyle.Fill;
            this.audioFileListCreationPanel.Location = new Point(0, 0);
            this.audioFileListCreationPanel.Name = "audioFileListCreationPanel";
            this.audioFileListCreationPanel.Restricted = false;
            this.audioFileListCreationPanel.Size = new Size(391, 463);
            this.audioFileListCreationPanel.TabIndex = 0;
            // 
            // signageTabPage
            // 
            this.signageTabPage.Controls.Add(this.digitalSignagePanel);
            this.signageTabPage.Name = "signageTabPage";
            this.signageTabPage.Size = new Size(391, 463);
            this.signageTabPage.Text = "IdSignage";
            // 
            // digitalSignagePanel
            // 
            this.digitalSignagePanel.BackColor = SystemColors.Window;
            this.digitalSignagePanel.Dock = DockStyle.Fill;
            this.digitalSignagePanel.Location = new Point(0, 0);
            this.digitalSignagePanel.Name = "digitalSignagePanel";
            this.digitalSignagePanel.Restricted = false;
            this.digitalSignagePanel.Size = new Size(391, 463);
            this.digitalSignagePanel.TabIndex = 0;
            // 
            // ScheduleEventDetailControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.DoubleBuffered = true;
            this.MinimumSize = new Size(395, 491);
            this.Name = "ScheduleEventDetailControl";
            this.Size = new Size(399, 491);
            ((ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.timingTabPage.ResumeLayout(false);
            this.zoneAssignmentTabPage.ResumeLayout(false);
            this.userAudioInputTabPage.ResumeLayout(false);
            this.controlHandleTabPage.ResumeLayout(false);
            this.backgroundSelectionTabPage.ResumeLayout(false);
            this.sequenceTabPage.ResumeLayout(false);
            this.signageTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
