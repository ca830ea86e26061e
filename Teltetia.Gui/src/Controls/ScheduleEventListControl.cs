/*
 * Backs a user control that lists schedule events in a grid, one row per event not marked deleted.
 * Each row's Tag holds its UpdatableScheduleEvent, so edits, deletes and copies reach the event
 * object rather than a row index. Initialise hands in the world, its property dialog and the event
 * list; this control then adds to that list and marks its events deleted in place, and until
 * Initialise runs mWorld is null and CanCreate stays false. Menu handlers check the world for
 * zones, channels, paging capacity or control handles before creating an event, and
 * AddNewEventToList is the one path that appends an event and its row. Handlers on zone,
 * audio-file and control-handle notifications strip references to removed items from the events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public partial class ScheduleEventListControl : UserControl, IControlWithExternalEventHandlers, ISecuredControl
    {
        #region ScheduleEventDeleted Event

        /// <summary>
        /// Raised by Delete once for each removed row that carries an event, passing that event's
        /// type.
        /// </summary>
        public delegate void ScheduleEventDeletedHandler(ScheduleEventType eventType);

        public event ScheduleEventDeletedHandler ScheduleEventDeleted;
        
        #endregion

        #region Events

        /// <summary>
        /// Raised through OnScheduleEventSelectionChanged, so it stays silent while
        /// mMaskProgramChanges is set.
        /// </summary>
        public event EventHandler SelectedScheduleEventChanged;
        /// <summary>
        /// Raised by Copy, and so also by Cut and the Duplicate button, before the copy list is
        /// refilled.
        /// </summary>
        public event EventHandler SaveRequired;
        /// <summary>
        /// Raised with null arguments after a grid edit or an added event, so handlers must not
        /// rely on the EventArgs.
        /// </summary>
        public event EventHandler Modified;
        /// <summary>
        /// Raised only when the SchedulerState setter receives a value different from the current
        /// one.
        /// </summary>
        public event EventHandler SchedulerStateChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the event tagged on the first entry of SelectedRows, or null when no row is
        /// selected or the tag isn't an UpdatableScheduleEvent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UpdatableScheduleEvent SelectedScheduleEvent
        {
            get
            {
                if (uxpScheduleEventList.SelectedRows.Count > 0)
                {
                    return uxpScheduleEventList.SelectedRows[0].Tag as UpdatableScheduleEvent;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns null rather than an empty list when nothing is selected, so callers must check
        /// for null before iterating. Otherwise it holds one entry per selected row, and an entry
        /// can itself be null for an untagged row.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableScheduleEvent> SelectedScheduleEvents
        {
            get
            {
                if (uxpScheduleEventList.SelectedRows.Count > 0)
                {
                    List<UpdatableScheduleEvent> listOfScheduleEvents = new List<UpdatableScheduleEvent>();
                    foreach (DataGridViewRow row in uxpScheduleEventList.SelectedRows)
                    {
                        listOfScheduleEvents.Add(row.Tag as UpdatableScheduleEvent);
                    }
                    return listOfScheduleEvents;
                }
                return null;
            }
        }

        /// <summary>
        /// The private setter ignores null, so once a world is set it can't be cleared through
        /// World. Initialise writes mWorld directly and does not pass through this rule.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get { return mWorld; }
            private set
            {
                if (value != null)
                {
                    mWorld = value;
                }
            }
        }

        /// <summary>
        /// The setter updates the button's text, image and enabled state on every assignment, even
        /// when the value is unchanged. It then raises SchedulerStateChanged only on a real change.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SchedulerStates SchedulerState
        {
            get { return mSchedulerState; }
            set
            {
                SchedulerStates oldState = mSchedulerState;
                mSchedulerState = value;
                switch (mSchedulerState)
                {
                    case SchedulerStates.Disabled:
                        enableDisableSchedulerToolStripButton.Text = Resources.IdSchedulerIsDisabled;
                        enableDisableSchedulerToolStripButton.Image = ImageService.GetBitmap(@"stop.bmp");
                        enableDisableSchedulerToolStripButton.Enabled = true;
                        break;
                    case SchedulerStates.Enabled:
                        enableDisableSchedulerToolStripButton.Text = Resources.IdSchedulerIsEnabled;
                        enableDisableSchedulerToolStripButton.Image = ImageService.GetBitmap(@"play.bmp");
                        enableDisableSchedulerToolStripButton.Enabled = true;
                        break;
                    case SchedulerStates.Unknown:
                        enableDisableSchedulerToolStripButton.Text = Resources.IdStateOfSchedulerIsUnknown;
                        enableDisableSchedulerToolStripButton.Image = null;
                        enableDisableSchedulerToolStripButton.Enabled = false;
                        break;
                }
                if (oldState != value)
                {
                    OnSchedulerStateChanged();
                }
            }
        }

        /// <summary>
        /// Creation needs an unrestricted control, an initialised world, and room under
        /// SystemLimits.MaxScheduleEvents counted on grid rows. Events marked deleted have no row
        /// and don't count. With a limit of 100, 99 rows allow creation and 100 rows block it.
        /// </summary>
        public bool CanCreate
        {
            get
            {
                return
                    (!Restricted &&
                    mWorld != null &&
                    uxpScheduleEventList.Rows.Count < SystemLimits.MaxScheduleEvents);
            }
        }

        public bool CanDelete
        {
            get { return !Restricted && uxpScheduleEventList.SelectedRows.Count > 0; }
        }

        /// <summary>
        /// Duplicating creates events, so it needs everything CanCreate needs plus a selected row
        /// to copy.
        /// </summary>
        public bool CanDuplicate
        {
            get { return CanCreate && uxpScheduleEventList.SelectedRows.Count > 0; }
        }
        public bool CanSelectAll
        {
            get { return uxpScheduleEventList != null && uxpScheduleEventList.Rows.Count > 0; }
        }
        
        #endregion

        #region Private Members

        /// <summary>
        /// Set by Initialise. New events are built against it, and zone lookups use it as the key
        /// into mWorldDialog.Zones and ZoneCategories.
        /// </summary>
        private World mWorld;
        private WorldPropertyDialog mWorldDialog;
        /// <summary>
        /// The caller's list passed to Initialise, held by reference. New events are appended to it
        /// and deleted ones stay in it with IsDeleted set, so it can hold more items than the grid
        /// has rows.
        /// </summary>
        private List<UpdatableScheduleEvent> mScheduleEventList;
        /// <summary>
        /// Holds references to the events selected at the last Copy, not copies of them. Paste
        /// makes the real copies with CreateCopy, so edits made to an original after Copy show up
        /// in what is pasted.
        /// </summary>
        private List<UpdatableScheduleEvent> mScheduleEventCopyList = new List<UpdatableScheduleEvent>();
        /// <summary>
        /// While true, grid cell changes are not written back to events and selection changes raise
        /// nothing. LoadControlFromList sets it around filling the rows.
        /// </summary>
        private bool mMaskProgramChanges = false;
        /// <summary>
        /// While true, the grid's SelectionChanged is ignored. AddNewEventToList sets it only while
        /// adding and tagging a row.
        /// </summary>
        private bool mIgnoreSelectionChanged = false;
        private SchedulerStates mSchedulerState;
        private bool restricted;

        #endregion

        /// <summary>
        /// Replaces the designer's embedded images with bitmaps from ImageService and sets the
        /// scheduler to Unknown, which disables the scheduler button until Initialise sets Enabled
        /// or Disabled. No handler can be attached yet, so no state-change event reaches anyone.
        /// </summary>
        public ScheduleEventListControl()
        {
            InitializeComponent();

            newEventToolStripDropDownButton.Image = ImageService.GetBitmap(@"new.bmp");
            deleteToolStripButton.Image = ImageService.GetBitmap(@"delete.bmp");
            duplicateToolStripButton.Image = ImageService.GetBitmap(@"paste.bmp");
            SchedulerState = SchedulerStates.Unknown;
        }    

        #region Initialisation

        /// <summary>
        /// Must run before the create handlers are used, since they read mWorld and mWorldDialog.
        /// It sets the scheduler state from world.SchedulerEnabled, so a change here raises
        /// SchedulerStateChanged. It then subscribes to zone and audio-file deletions and builds
        /// the rows.
        /// </summary>
        public void Initialise( WorldPropertyDialog worldDialog, World world, List<UpdatableScheduleEvent> scheduleEvents)
        {
            mWorld = world;
            mWorldDialog = worldDialog;
            mScheduleEventList = scheduleEvents;

            if (world.SchedulerEnabled)
            {
                SchedulerState = SchedulerStates.Enabled;
            }
            else
            {
                SchedulerState = SchedulerStates.Disabled;
            }
            // ZoneDeleted belongs to the dialog instance, while AudioFileDeleted is a static
            // service event that ReleaseEventHandlers later detaches.
            mWorldDialog.ZoneDeleted += WorldDialog_ZoneDeleted;
            AudioFileService.AudioFileDeleted += AudioFileService_AudioFileDeleted;

            LoadControlFromList();
        }

        #endregion

        #region Load 

        /// <summary>
        /// Rebuilds every row from mScheduleEventList, skipping events marked deleted. A row's
        /// position therefore need not match its event's index in the list, which is why the rest
        /// of the code finds events through row Tags.
        /// </summary>
        private void LoadControlFromList()
        {
            // Masking keeps the row fills from writing values back into the events or raising
            // selection events part way through the load.
            mMaskProgramChanges = true;
            uxpScheduleEventList.Rows.Clear();

            foreach (UpdatableScheduleEvent scheduleEvent in mScheduleEventList)
            {
                if (scheduleEvent.IsDeleted == false)
                {
                    uxpScheduleEventList.Rows.Add(new object[] { scheduleEvent.Description, GetDisplayStringForEventType(scheduleEvent.EventType), scheduleEvent.Enabled });
                    uxpScheduleEventList.Rows[uxpScheduleEventList.Rows.Count - 1].Tag = scheduleEvent;
                }
            }
            mMaskProgramChanges = false;

            ObserverService.ControlHandleAdded += OnControlHandleAdded;
            ObserverService.ControlHandleUpdated += OnControlHandleUpdated;
            ObserverService.ControlHandleDeleted += OnControlHandleDeleted;
            ObserverService.ControlHandleInputSourceChanged += OnControlHandleInputSourceChanged;

            // Rows.Count is checked as well because a non-empty list may hold only deleted events,
            // leaving no row to select.
            if (mScheduleEventList.Count > 0 && uxpScheduleEventList.Rows.Count > 0)
            {
                uxpScheduleEventList.Rows[0].Selected = true;
            }

            UpdateToolstripButtonState();

            // Called explicitly so that listeners and buttons are refreshed even when no row was
            // selected above.
            OnScheduleEventSelectionChanged();
        }

        /// <summary>
        /// Matches on the underlying Core.ScheduleEvent reference held by each row's event and
        /// selects only the first match. If no row matches, the selection is left untouched.
        /// </summary>
        public void SelectScheduleEvent(Core.ScheduleEvent scheduleEvent)
        {
            foreach (DataGridViewRow dataGridViewRow in uxpScheduleEventList.Rows)
            {
                if ((dataGridViewRow.Tag as UpdatableScheduleEvent).ScheduleEvent == scheduleEvent)
                {
                    uxpScheduleEventList.ClearSelection();
                    dataGridViewRow.Selected = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Maps an event type to its localised grid label. Any type not listed gets the
        /// invalid-event label instead of throwing.
        /// </summary>
        private string GetDisplayStringForEventType(ScheduleEventType scheduleEventType)
        {
            switch (scheduleEventType)
            {
                case ScheduleEventType.Background:
                    return Resources.IdBackground;
                case ScheduleEventType.ControlHandle:
                    return Resources.IdControlOutput;
                case ScheduleEventType.RecordedAnnouncement:
                    return Resources.IdRecordedAnnouncement;
                case ScheduleEventType.UserAudioInput:
                    return Resources.IdUserAudioInput;
                case ScheduleEventType.DigitalSignage:
                    return Resources.IdDigitalSignageEvent;
                default:
                    return Resources.IdInvalidScheduleEvent;
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Recomputes New, Delete and Duplicate from the Can properties. It is called after changes
        /// to rows, selection, the copy list or restriction.
        /// </summary>
        private void UpdateToolstripButtonState()
        {
            newEventToolStripDropDownButton.Enabled = CanCreate;
            deleteToolStripButton.Enabled = CanDelete;
            duplicateToolStripButton.Enabled = CanDuplicate;
        }

        /// <summary>
        /// Removes every entry that refers to the deleted zone from user-audio-input,
        /// recorded-announcement and background events, comparing zones by reference. Other event
        /// types are left alone.
        /// </summary>
        private void WorldDialog_ZoneDeleted(IUpdatableZone zone)
        {
            foreach (UpdatableScheduleEvent scheduleEvent in mScheduleEventList)
            {
                if (scheduleEvent is UpdatableUserAudioInputEvent)
                {
                    UpdatableUserAudioInputEvent audioInputScheduleEvent = scheduleEvent as UpdatableUserAudioInputEvent;

                    if (audioInputScheduleEvent != null)
                    {
                        int index = 0;

                        // The index only advances when nothing is removed, so adjacent matches are
                        // all caught. For [A, Z, Z, B] with Z deleted, index 1 removes Z twice
                        // while staying at 1, then B moves it to 2 and the loop ends with [A, B].
                        while (index < audioInputScheduleEvent.ZoneList.Count)
                        {
                            if (audioInputScheduleEvent.ZoneList[index].Zone == zone)
                            {
                                audioInputScheduleEvent.ZoneList.RemoveAt(index);
                            }
                            else
                            {
                                index++;
                            }
                        }
                    }
                }
                else if (scheduleEvent is UpdatableRecordedAnnouncementEvent)
                {
                    UpdatableRecordedAnnouncementEvent recordedAnnouncementEvent = scheduleEvent as UpdatableRecordedAnnouncementEvent;
                    if (recordedAnnouncementEvent != null)
                    {
                        int index = 0;

                        while (index < recordedAnnouncementEvent.ZoneList.Count)
                        {
                            if (recordedAnnouncementEvent.ZoneList[index].Zone == zone)
                            {
                                recordedAnnouncementEvent.ZoneList.RemoveAt(index);
                            }
                            else
                            {
                                index++;
                            }
                        }
                    }
                }
                else if (scheduleEvent is UpdatableBackgroundEvent)
                {
                    UpdatableBackgroundEvent backgroundEvent = scheduleEvent as UpdatableBackgroundEvent;
                    if (backgroundEvent != null)
                    {
                        int index = 0;

                        while (index < backgroundEvent.BackgroundZoneList.Count)
                        {
                            if (backgroundEvent.BackgroundZoneList[index].Zone == zone)
                            {
                                backgroundEvent.BackgroundZoneList.RemoveAt(index);
                            }
                            else
                            {
                                index++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// May be called from a non-UI thread. In that case it re-posts itself to the UI thread
        /// with BeginInvoke and returns at once, so the removal happens later and asynchronously.
        /// </summary>
        private void AudioFileService_AudioFileDeleted(AudioFileStatus audioFileStatus)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AudioFileEventHandler(AudioFileService_AudioFileDeleted), new object[] { audioFileStatus });
                return;
            }

            foreach (UpdatableScheduleEvent scheduleEvent in mScheduleEventList)
            {
                UpdatableRecordedAnnouncementEvent recordedAnnouncementEvent = scheduleEvent as UpdatableRecordedAnnouncementEvent;
                if (recordedAnnouncementEvent != null)
                {
                    int index = 0;
                    while (index < recordedAnnouncementEvent.AudioFileList.Count)
                    {
                        RecordedAnnouncementAudioFile recordedAnnouncementAudioFile = recordedAnnouncementEvent.AudioFileList[index];
                        // Files are matched by exact string equality on FilenameAndRelativePath,
                        // so any difference in letter case or path form leaves the entry in place.
                        if (recordedAnnouncementAudioFile.AudioFile.FilenameAndRelativePath == audioFileStatus.FilenameAndRelativePath)
                        {
                            recordedAnnouncementEvent.AudioFileList.Remove(recordedAnnouncementAudioFile);
                        }
                        else
                        {
                            index++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Grid selection changes reach listeners only when AddNewEventToList isn't in the middle
        /// of adding a row.
        /// </summary>
        private void OnDataGridSelectionChanged(object sender, EventArgs e)
        {
            if (mIgnoreSelectionChanged == false)
            {
                OnScheduleEventSelectionChanged();
            }
        }

        /// <summary>
        /// Shared by grid selection changes, loading and adding events. It refreshes buttons before
        /// raising SelectedScheduleEventChanged, so listeners see current Can values.
        /// </summary>
        private void OnScheduleEventSelectionChanged()
        {
            if (mMaskProgramChanges == false)
            {
                UpdateToolstripButtonState();

                if (SelectedScheduleEventChanged != null)
                {
                    SelectedScheduleEventChanged(this, EventArgs.Empty);
                }
            }
        }

        private void OnSchedulerStateChanged()
        {
            if (SchedulerStateChanged != null)
            {
                SchedulerStateChanged(this, EventArgs.Empty);
            }
        }

        private void OnClipboardDataCopied(object sender, EventArgs e)
        {
            UpdateToolstripButtonState();
        }

        /// <summary>
        /// A checkbox edit stays pending until the cell loses focus, so CellValueChanged would not
        /// fire on the click itself. Committing here makes toggling Enabled take effect straight
        /// away.
        /// </summary>
        private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (uxpScheduleEventList.CurrentCell is DataGridViewCheckBoxCell)
            {
                uxpScheduleEventList.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Writes grid edits back into the row's tagged event and raises Modified for any change
        /// made while not masked.
        /// </summary>
        private void OnDataGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (mMaskProgramChanges == false && uxpScheduleEventList.RowCount > 0)
            {
                UpdatableScheduleEvent scheduleEvent = (uxpScheduleEventList.Rows[e.RowIndex].Tag as UpdatableScheduleEvent);

                if (scheduleEvent != null)
                {
                    // These indexes follow the designer's column order: description, type,
                    // enabled. The type column is read-only, so its index needs no case.
                    const int ColumnIndex_Description = 0;
                    const int ColumnIndex_Enabled = 2;
                    switch (e.ColumnIndex)
                    {
                        case ColumnIndex_Description:
                            // Convert.ToString turns a cleared cell's null value into an empty
                            // string, so Description is never set to null here.
                            scheduleEvent.Description = Convert.ToString(uxpScheduleEventList.Rows[e.RowIndex].Cells[0].Value);
                            break;
                        case ColumnIndex_Enabled:
                            // Convert.ToBoolean yields false for a null cell value. Ticking
                            // Enabled while the scheduler is disabled offers to enable it;
                            // unticking never changes the scheduler.
                            scheduleEvent.Enabled = Convert.ToBoolean(uxpScheduleEventList.Rows[e.RowIndex].Cells[2].Value);
                            if (scheduleEvent.Enabled && SchedulerState == SchedulerStates.Disabled)
                            {
                                PromptUserToEnableScheduler();
                            }
                            break;
                    }
                    OnModified();
                }
            }
        }

        /// <summary>
        /// Runs the wizard with the world's zones and zone categories taken from the dialog. When
        /// the command produces no event, nothing is added and no event is raised.
        /// </summary>
        private void OnNewScheduleEventWizardClicked(object sender, EventArgs e)
        {
            ScheduleEventWizardCommand command = new ScheduleEventWizardCommand(this, mWorldDialog, mWorld, mWorldDialog.Zones[mWorld], mWorldDialog.ZoneCategories[mWorld]);
            command.Execute();

            if (command.UpdateableScheduleEvent != null)
            {
                AddNewEventToList(command.UpdateableScheduleEvent, true);
            }
        }

        /// <summary>
        /// The single path for every new event, whether from the menus, the wizard or Paste. It
        /// clears IsDeleted, appends to the shared list, adds and tags a row, and selects it. It
        /// then offers to enable the scheduler if needed, raises Modified, and refreshes selection
        /// listeners and buttons.
        /// </summary>
        private void AddNewEventToList(UpdatableScheduleEvent updatableScheduleEvent, bool selectOnlyAddedRow)
        {
            updatableScheduleEvent.IsDeleted = false;
            mScheduleEventList.Add(updatableScheduleEvent);
       
            // The row is added and tagged while grid SelectionChanged is ignored, so no handler
            // sees the new row before its Tag is set.
            mIgnoreSelectionChanged = true;
            
            uxpScheduleEventList.Rows.Add(new object[] { updatableScheduleEvent.Description, GetDisplayStringForEventType(updatableScheduleEvent.EventType), updatableScheduleEvent.Enabled });
            uxpScheduleEventList.Rows[uxpScheduleEventList.Rows.Count - 1].Tag = updatableScheduleEvent;

            mIgnoreSelectionChanged = false;
            
            DataGridViewRow dataGridViewRow = uxpScheduleEventList.Rows[uxpScheduleEventList.Rows.Count - 1];
            // True makes the new row the only selected row. False adds it to the existing
            // selection, which Paste uses so every pasted row ends up selected.
            if (selectOnlyAddedRow)
            {
                dataGridViewRow.Selected = true;
                foreach (DataGridViewRow dgRow in uxpScheduleEventList.SelectedRows)
                {
                    if (dgRow != dataGridViewRow)
                    {
                        dgRow.Selected = false;
                    }
                }
            }
            else
            {
                dataGridViewRow.Selected = true;
            }

            // A new event that starts enabled while the scheduler is disabled triggers the same
            // prompt as ticking Enabled in the grid.
            if (updatableScheduleEvent.Enabled && SchedulerState == SchedulerStates.Disabled)
            {
                PromptUserToEnableScheduler();
            }

            OnModified();

            OnScheduleEventSelectionChanged();
            UpdateToolstripButtonState();
        }

        /// <summary>
        /// With AutoEnableScheduler set, the scheduler is enabled without asking; otherwise the
        /// user is asked, and a No leaves it disabled. Either way, an actual change raises
        /// SchedulerStateChanged through the setter.
        /// </summary>
        private void PromptUserToEnableScheduler()
        {
            if (SettingsService.ApplicationSettings.Environment.AutoEnableScheduler)
            {
                SchedulerState = SchedulerStates.Enabled;
            }
            else
            {
                if (MessageService.AskQuestion(Resources.IdConfirmEnableScheduler, Resources.IdEnableScheduler))
                {
                    SchedulerState = SchedulerStates.Enabled;
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one zone for the current world is not marked deleted. It returns
        /// false for an empty zone list or one holding only deleted zones.
        /// </summary>
        private bool ZonesAvailable()
        {
            foreach (UpdatableZone zone in mWorldDialog.Zones[mWorld])
            {
                if (zone.IsDeleted == false)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts the world's background input channels plus the dialog's AudiaBackgroundInputs.
        /// For example, 0 world channels and 2 from the dialog still gives true.
        /// </summary>
        private bool BackgroundChannelsAvailable()
        {
            return
                (mWorld.GetListOfBackgroundInputChannels().Count +
                mWorldDialog.AudiaBackgroundInputs.Count) > 0;
        }

        private bool UserChannelsAvailable()
        {
            return mWorld.GetListOfUserAudioInputChannels().Count > 0;
        }

        #region Drop Down Menu Handlers
        /// <summary>
        /// Zones are checked before channels, so with neither available only the zone message is
        /// shown.
        /// </summary>
        private void OnNewBackgroundEventClicked(object sender, EventArgs e)
        {
            bool zonesAreAvailable = ZonesAvailable();
            bool backgroundChannelsAreAvailable = BackgroundChannelsAvailable();
            if (zonesAreAvailable && backgroundChannelsAreAvailable)
            {
                UpdatableBackgroundEvent updatableBackgroundEvent = new UpdatableBackgroundEvent(World);
                AddNewEventToList(updatableBackgroundEvent, true);
            }
            else
            {
                if (zonesAreAvailable == false)
                {
                    MessageBox.Show(Resources.IdBackgroundEventMustHaveZoneAvailable, "",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (backgroundChannelsAreAvailable == false)
                {
                    MessageBox.Show(Resources.IdBackgroundEventMustHaveBackgroundChannelAvailable, "",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void OnNewRecordedAnnouncementEventClicked(object sender, EventArgs e)
        {
            bool zonesAreAvailable = ZonesAvailable();
            int countOfAudioFiles = AudioFileService.GetCountOfAvailableAudioFilesOfType(AudioFileTypes.RecordedAnnouncements);
            bool hasRegularPageAvailable = true;

            // Paging capacity is only judged in these two config states; in any other state it is
            // assumed available. For example, with the state Compiled and a computed page count of
            // 0, the event is refused even if zones and audio files exist.
            if (ConfigServerService.State == ConfigState.ConfigUpdateInProgress || ConfigServerService.State == ConfigState.Compiled)
            {
                if (World.NumberOfSimultaneousRegularPagesComputedAtLastCompile == 0)
                {
                    hasRegularPageAvailable = false;
                }
            }
            
            // Messages follow a fixed priority of zones, then paging capacity, then audio files,
            // so the user sees one reason at a time.
            if (zonesAreAvailable && hasRegularPageAvailable && countOfAudioFiles > 0)
            {
                UpdatableRecordedAnnouncementEvent recordedAnnouncementEvent = new UpdatableRecordedAnnouncementEvent(World);
                AddNewEventToList(recordedAnnouncementEvent, true);
            }
            else
            {
                if (zonesAreAvailable == false)
                {
                    MessageBox.Show(Resources.IdRecordedAnnouncementEventMustHaveZoneAvailable, "",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);   
                }
                else if (hasRegularPageAvailable == false)
                {
                    MessageBox.Show(Resources.IdRecordedAnnouncementEventMustHavePagingCapacityAvailable, "",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);      
                }
                else if (countOfAudioFiles <= 0)
                {
                    MessageBox.Show(Resources.IdRecordedAnnouncementEventMustHaveAudioFileAvailable, "",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// A control-handle event needs only that the world has at least one control handle; zones
        /// are not checked.
        /// </summary>
        private void OnNewControlHandleOutputEventClicked(object sender, EventArgs e)
        {
            if (mWorld.ControlHandles.Count > 0)
            {
                UpdatableControlHandleEvent updatableControlHandleOutputEvent =
                    new UpdatableControlHandleEvent(World);

                AddNewEventToList(updatableControlHandleOutputEvent, true);
            }
            else
            {
                MessageBox.Show(Resources.IdControlHandleEventMustHaveControlHandleAvailable, "",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void OnNewAudioInputEventClicked(object sender, EventArgs e)
        {
            bool zonesAreAvailable = ZonesAvailable();
            bool userChannelsAreAvailable = UserChannelsAvailable();

            bool hasRegularPageAvailable = true;

            // Same paging-capacity rule as recorded announcements: it is checked only while a
            // config update is in progress or the config is compiled.
            if (ConfigServerService.State == ConfigState.ConfigUpdateInProgress || ConfigServerService.State == ConfigState.Compiled)
            {
                if (World.NumberOfSimultaneousRegularPagesComputedAtLastCompile == 0)
                {
                    hasRegularPageAvailable = false;
                }
            }

            if (zonesAreAvailable && hasRegularPageAvailable && userChannelsAreAvailable)
            {
                UpdatableUserAudioInputEvent updatableAudioInputEvent = new UpdatableUserAudioInputEvent(mWorld);

                AddNewEventToList(updatableAudioInputEvent, true);
            }
            else
            {
                if (zonesAreAvailable == false)
                {
                    MessageBox.Show(Resources.IdUserAudioInputEventMustHaveZoneAvailable, "",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);   
                }
                else if (hasRegularPageAvailable == false)
                {
                    MessageBox.Show(Resources.IdUserAudioInputEventMustHavePagingCapacityAvailable, "",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);      
                }
                else if (userChannelsAreAvailable == false)
                {
                    MessageBox.Show(Resources.IdUserAudioInputEventMustHaveUserChannelAvailable, "",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Needs only an available zone. The designer hides its menu item, so this runs only if
        /// that item is made visible.
        /// </summary>
        private void OnNewDigitalSignageEventClicked(object sender, EventArgs e)
        {
            if (ZonesAvailable())
            {
                UpdatableDigitalSignageEvent newEventCommand = new UpdatableDigitalSignageEvent(mWorld);

                AddNewEventToList(newEventCommand, true);
            }
            else
            {
                MessageBox.Show(Resources.IdDigitalSignageEventMustHaveZoneAvailable, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Raises SaveRequired with a new EventArgs; Copy is its only caller here.
        /// </summary>
        private void OnSaveRequired()
        {
            if (SaveRequired != null)
            {
                SaveRequired(this, new EventArgs());
            }
        }
        #endregion

        #region Toolstrip Button Handlers

        private void OnDeleteClicked(object sender, EventArgs e)
        {
            Delete();
        }

        private void OnCutClicked(object sender, EventArgs e)
        {
            Cut();
        }

        private void OnCopyClicked(object sender, EventArgs e)
        {
            Copy();
        }

        /// <summary>
        /// The Duplicate button is wired here. It copies the current selection into the copy list
        /// and pastes it at once, so anything copied earlier is replaced.
        /// </summary>
        private void OnPasteClicked(object sender, EventArgs e)
        {
            Copy();
            Paste();
        }
        #endregion

        #endregion

        #region Delete, Cut, Copy and Paste

        /// <summary>
        /// Marks each selected event deleted rather than removing it from mScheduleEventList,
        /// raises ScheduleEventDeleted with its type, then removes the row. A row without an event
        /// is removed without raising anything.
        /// </summary>
        private void Delete()
        {
            foreach (DataGridViewRow row in uxpScheduleEventList.SelectedRows)
            {
                UpdatableScheduleEvent scheduleEvent = row.Tag as UpdatableScheduleEvent;
                if (scheduleEvent != null)
                {
                    scheduleEvent.IsDeleted = true;
                    if (ScheduleEventDeleted != null)
                    {
                        ScheduleEventDeleted(scheduleEvent.ScheduleEvent.EventType);
                    }
                }
                uxpScheduleEventList.Rows.Remove(row);
            }

            UpdateToolstripButtonState();
        }

        /// <summary>
        /// Copy runs first so the copy list holds the events before their rows disappear. Because
        /// Paste copies through CreateCopy and AddNewEventToList clears IsDeleted, cut events can
        /// still be pasted even though the originals are marked deleted.
        /// </summary>
        public void Cut()
        {
            Copy();
            Delete();
            UpdateToolstripButtonState();
        }

        /// <summary>
        /// Clears the copy list first, so copying with nothing selected leaves it empty and a later
        /// Paste adds nothing.
        /// </summary>
        public void Copy()
        {
            OnSaveRequired();

            mScheduleEventCopyList.Clear();
            foreach (DataGridViewRow dataGridViewRow in uxpScheduleEventList.SelectedRows)
            {
                mScheduleEventCopyList.Add(dataGridViewRow.Tag as UpdatableScheduleEvent);
            }

            UpdateToolstripButtonState();
        }

        public void SelectAll()
        {
            foreach (DataGridViewRow dataGridViewRow in uxpScheduleEventList.Rows)
            {
                dataGridViewRow.Selected = true;
            }
        }

        private void OnModified()
        {
            if (Modified != null)
            {
                Modified(this, null);
            }
        }

        /// <summary>
        /// CanCreate is checked once before the loop. Each entry is copied with its type's
        /// CreateCopy and added through AddNewEventToList, and types without a case are skipped.
        /// Only the first added event clears other selections: with three copied events, the first
        /// becomes the only selected row and the next two join it, leaving three selected.
        /// </summary>
        public void Paste()
        {
            if (CanCreate)
            {
                bool selectOnlyLastAdded = true;
                foreach (UpdatableScheduleEvent updatableScheduleEvent in mScheduleEventCopyList)
                {
                    switch (updatableScheduleEvent.EventType)
                    {
                        case ScheduleEventType.Background:
                            UpdatableBackgroundEvent updatableBackgroundEvent = (updatableScheduleEvent as UpdatableBackgroundEvent).CreateCopy();
                            AddNewEventToList(updatableBackgroundEvent, selectOnlyLastAdded);
                            break;
                        case ScheduleEventType.ControlHandle:
                            UpdatableControlHandleEvent updatableControlHandleOutputEvent = (updatableScheduleEvent as UpdatableControlHandleEvent).CreateCopy();
                            AddNewEventToList(updatableControlHandleOutputEvent, selectOnlyLastAdded);
                            break;
                        case ScheduleEventType.UserAudioInput:
                            UpdatableUserAudioInputEvent updatableUserAudioInputEvent = (updatableScheduleEvent as UpdatableUserAudioInputEvent).CreateCopy();
                            AddNewEventToList(updatableUserAudioInputEvent, selectOnlyLastAdded);
                            break;
                        case ScheduleEventType.RecordedAnnouncement:
                            UpdatableRecordedAnnouncementEvent updatableRecordedAnnouncementEvent = (updatableScheduleEvent as UpdatableRecordedAnnouncementEvent).CreateCopy();
                            AddNewEventToList(updatableRecordedAnnouncementEvent, selectOnlyLastAdded);
                            break;
                        case ScheduleEventType.DigitalSignage:
                            UpdatableDigitalSignageEvent updatableDigitalSignageEvent = (updatableScheduleEvent as UpdatableDigitalSignageEvent).CreateCopy();
                            AddNewEventToList(updatableDigitalSignageEvent, selectOnlyLastAdded);
                            break;
                    }
                    selectOnlyLastAdded = false;
                }
            }
            UpdateToolstripButtonState();
        }
        #endregion

        #region Save

        /// <summary>
        /// Builds one XML proxy per event in mScheduleEventList, including events marked deleted.
        /// It picks the proxy class from EventType and passes the underlying ScheduleEvent cast to
        /// the matching Core type; types without a case get no proxy.
        /// </summary>
        private void OnSaveToXmlClick(object sender, EventArgs e)
        {
            List<ScheduleEventXmlProxy> xmlProxies = new List<ScheduleEventXmlProxy>();
            foreach (UpdatableScheduleEvent updatebleScheduleEvent in mScheduleEventList)
            {
                switch (updatebleScheduleEvent.EventType)
                {
                    case ScheduleEventType.Background:
                        ScheduleEventXmlProxy xmlProxyBackgroundEvent = new BackgroundEventXmlProxy(updatebleScheduleEvent.ScheduleEvent as BackgroundEvent);
                        xmlProxies.Add(xmlProxyBackgroundEvent);
                        break;
                    case ScheduleEventType.ControlHandle:
                        ScheduleEventXmlProxy xmlProxyControlOutputEvent = new ControlHandleEventXmlProxy(updatebleScheduleEvent.ScheduleEvent as ControlHandleEvent);
                        xmlProxies.Add(xmlProxyControlOutputEvent);
                        break;
                    case ScheduleEventType.RecordedAnnouncement:
                        ScheduleEventXmlProxy xmlProxyRecordedAnnouncementEvent = new RecordedAnnouncementEventXmlProxy1Point6(updatebleScheduleEvent.ScheduleEvent as RecordedAnnouncementEvent);
                        xmlProxies.Add(xmlProxyRecordedAnnouncementEvent);
                        break;
                    case ScheduleEventType.UserAudioInput:
                        ScheduleEventXmlProxy xmlProxyUserAudioInputEvent = new UserAudioInputEventXmlProxy1Point6(updatebleScheduleEvent.ScheduleEvent as UserAudioInputEvent);
                        xmlProxies.Add(xmlProxyUserAudioInputEvent);
                        break;
                    case ScheduleEventType.DigitalSignage:
                        ScheduleEventXmlProxy xmlProxyDigitalSignageEvent = new DigitalSignageEventXmlProxy(updatebleScheduleEvent.ScheduleEvent as DigitalSignageEvent);
                        xmlProxies.Add(xmlProxyDigitalSignageEvent);
                        break;
                }
            }
        }

        private void OnLoadFromXmlClick(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Toggles between Enabled and Disabled through the setter, so the button and
        /// SchedulerStateChanged follow. In Unknown, nothing changes.
        /// </summary>
        private void OnEnableDisableSchedulerButtonClicked(object sender, EventArgs e)
        {
            switch (SchedulerState)
            {
                case SchedulerStates.Enabled:
                    SchedulerState = SchedulerStates.Disabled;
                    break;
                case SchedulerStates.Disabled:
                    SchedulerState = SchedulerStates.Enabled;
                    break;
            }
        }

        private void OnControlHandleAdded(object sender, UniverseEntityEventArgs e)
        {

        }

        private void OnControlHandleUpdated(object sender, UniverseEntityEventArgs e)
        {

        }

        /// <summary>
        /// For each control-handle event, removes the first entry referring to the handle (matched
        /// by reference) and stops scanning that event. At most one entry per event is removed per
        /// call.
        /// </summary>
        private void OnControlHandleDeleted(object sender, UniverseEntityEventArgs e)
        {
            ControlHandle controlHandle = e.UniverseEntity as ControlHandle;

            foreach (UpdatableScheduleEvent updatableScheduleEvent in mScheduleEventList)
            {
                if (updatableScheduleEvent is UpdatableControlHandleEvent)
                {
                    UpdatableControlHandleEvent updatableControlHandleOutputEvent = updatableScheduleEvent as UpdatableControlHandleEvent;
                    for (int index = 0; index < updatableControlHandleOutputEvent.ControlHandleList.Count; index++)
                    {
                        ControlHandleEventControlHandle outputEventSource = updatableControlHandleOutputEvent.ControlHandleList[index];
                        if (outputEventSource.ControlHandle == controlHandle)
                        {
                            updatableControlHandleOutputEvent.ControlHandleList.Remove(outputEventSource);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A handle whose input source changes to anything other than SchedulerVTP is treated like
        /// a deleted handle: its entries are removed from control-handle events by reusing
        /// OnControlHandleDeleted.
        /// </summary>
        private void OnControlHandleInputSourceChanged(object sender, ControlHandleInputSourceEventArgs e)
        {
            if (e.InputSource != ControlHandleInputSource.SchedulerVTP)
            {
                OnControlHandleDeleted(this, new UniverseEntityEventArgs(e.ControlHandle));
            }
        }

        #region IControlWithExternalEventHandlers Implementation
        
        public void AttachEventHandlers()
        {
        }

        /// <summary>
        /// Detaches the static AudioFileService handler and the three ObserverService handlers
        /// added in Initialise and LoadControlFromList.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            AudioFileService.AudioFileDeleted -= AudioFileService_AudioFileDeleted;

            ObserverService.ControlHandleAdded -= OnControlHandleAdded;
            ObserverService.ControlHandleUpdated -= OnControlHandleUpdated;
            ObserverService.ControlHandleDeleted -= OnControlHandleDeleted;
        }
        
        #endregion

        /// <summary>
        /// The grid is Fill-docked. Bringing it to the front makes layout dock it last, so it takes
        /// only the space the bottom panel and menu strips leave.
        /// </summary>
        public void ShowSchedulerRequiresRecompileLabel()
        {
            bottomPanel.Visible = true;
            uxpScheduleEventList.BringToFront();
        }

        /// <summary>
        /// Repeats the same reordering after hiding, so the grid grows into the freed strip.
        /// </summary>
        public void HideScheduleRequiresRecompileLabel()
        {
            bottomPanel.Visible = false;
            uxpScheduleEventList.BringToFront();
        }

        public string SchedulerRequiresRecompileLabelText
        {
            get { return schedulerRequiresRecompileLabel.Text; }
            set { schedulerRequiresRecompileLabel.Text = value; }
        }

        #region ISecuredControl

        /// <summary>
        /// Every assignment reapplies the security state, even when the value doesn't change.
        /// </summary>
        public bool Restricted
        {
            get { return restricted; }
            set
            {
                restricted = value;

                UpdateStateOfControlToReflectSecurityLevel();
            }
        }

        /// <summary>
        /// Restricted makes the grid read-only and disables creation and the scheduler button. The
        /// closing UpdateToolstripButtonState recomputes New from CanCreate, so even when
        /// unrestricted, New stays disabled while no world is loaded or the event limit is reached.
        /// </summary>
        private void UpdateStateOfControlToReflectSecurityLevel()
        {
            if (Restricted)
            {
                newEventToolStripDropDownButton.Enabled = false;
                uxpScheduleEventList.ReadOnly = true;
                enableDisableSchedulerToolStripButton.Enabled = false;
                enableDisableSchedulerToolStripButton.Restricted = true;
            }
            else
            {
                newEventToolStripDropDownButton.Enabled = true;
                uxpScheduleEventList.ReadOnly = false;
                enableDisableSchedulerToolStripButton.Restricted = false;
                enableDisableSchedulerToolStripButton.Enabled = true;
            }

            UpdateToolstripButtonState();
        }

        #endregion
    }    
}
