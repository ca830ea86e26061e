/*
 * Backs the world properties dialog, which is used to edit one World and keep its schedule in step
 * with the network. SetFormDetail copies the world into child controls and Updatable wrappers.
 * ValidateFormDetails gathers every rule failure into one window. SetEntityDetail writes edits
 * back in a fixed order: categories are created before the items that use them and are deleted
 * only after those items. Zone and world changes, whether made here or reported by ObserverService
 * for other worlds, are mirrored into the per-world dictionaries and passed to the child controls
 * through the Raise methods. The schedule is fetched once when its page is shown, compared with
 * the world, and resolved through overlay panels; shared flags carry that state from the event
 * handlers to Apply.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Base;

using Teltetia.Gui.Commands;
using Teltetia.Gui.Config;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using Teltetia.Network.Config;
using Teltetia.Resource;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Network.Services;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Network.TimeZones;
using Teltetia.BinaryUtils;
using Teltetia.Network;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// World dialog.
    /// </summary>
    public partial class WorldPropertyDialog : BasePropertyViewDualWithZoneControl
    {
        /// <summary>
        /// Keyed by every world in the universe, not only the edited one, because SetFormDetail
        /// calls AddWorld for each world; page codes can then use zone categories of other worlds.
        /// Dictionary.Add is used, so adding the same world twice throws ArgumentException.
        /// </summary>
        private Dictionary<World, List<UpdatableZoneCategory>> zoneCategories = new Dictionary<World, List<UpdatableZoneCategory>>();
        /// <summary>
        /// Zone wrappers per world, filled alongside zoneCategories. The edited world's list
        /// changes through AddZone and DeleteZone; the other worlds' lists follow ObserverService
        /// notifications. SetEntityDetail executes only the list for mWorld.
        /// </summary>
        private Dictionary<World, List<UpdatableZone>> zones = new Dictionary<World, List<UpdatableZone>>();

        // Retain a reference back to the actual world
        private World mWorld;

        // The updatable world
        private UpdatableWorld mUpdatableWorld;

        // The current schedule event list
        private List<UpdatableScheduleEvent> mLoadedScheduleEventList;

        // The current retrieved schedule event list (xml proxy)
        private ScheduleXMLProxy mRetrievedNetworkSchedule;

        // Live control panels
        // The WorldNotConfiguredZonePanel
        WorldNotConfiguredZoneLiveControlPanel mWorldNotConfiguredZonePanel;

        // The No MB1s LiceControlPanel for a world.
        NoMB1sInWorldSchedulerLiveControlPanel mNoMB1sInWorldSchedulerLiveControlPanel;
        
        // The NetworkNotRespondingLivecontrolPanel
        NetworkNotRespondingLiveControlPanel mNetworkNotRespondingLiveControlPanel;

        // The NetworkORLocalLiveControlPanel
        NetworkOrLocalLiveControlPanel mNetworkOrLocalLiveControlPanel;

        // The SetGetNetworkPanel
        SetGetNetworkPanel mSetGetNetworkPanel;

        // The Interrogating Network Panel
        InterrogatingNetworkPanel mInterrogatingNetworkPanel;

        // The Live Control Unavailable Part
        LiveControlUnavailableControlPanel mLiveControlUnavailbleControlPanel;

        // Has the schedule been retrieved from the Network?
        bool mScheduleHasBeenRetrieved;

        // Has the scheduler state changed?
        bool mSchedulerStateChanged;

        // Has the schedule been changed?
        bool mScheduleHasBeenChanged;

        // Ignore changes to scheduler state.
        bool mIgnoreScheduleStateChanges;

        // Is using the network schedule?
        bool mUsingNetworkSchedule;

        // Is schedule control allowed.
        bool mScheduleControlAllowed;

        // Allow world properties changed notification (different to general modified to stop to many notifications)
        bool mAllowWorldPropertiesChangedNotifications;

        // Has the page code been modified?
        private bool pageCodeModified;

        // Has the emergency page code been modified?
        private bool emergencyPageCodeModified;

        #region Public Properties

        /// <summary>
        /// Gets the updated world information.
        /// </summary>
        public UpdatableWorld UpdatableWorld
        {
            get
            {
                // Holds the name, description and id as typed in the dialog.
                // OnWorldPropertiesChanged refreshes it on each edit, before Apply has written
                // anything to mWorld.
                return mUpdatableWorld;
            }
        }

        /// <summary>
        /// Gets the list of zones.
        /// </summary>
        public Dictionary<World, List<UpdatableZone>> Zones
        {
            get
            {
                // Returns the dictionary itself, not a copy, so a caller that changes it changes
                // the dialog's own state.
                return zones;
            }
        }

        /// <summary>
        /// Gets the zone categories.
        /// </summary>
        public Dictionary<World, List<UpdatableZoneCategory>> ZoneCategories
        {
            get
            {
                return zoneCategories;
            }
        }

        /// <summary>
        /// Gets the page codes.
        /// </summary>
        public List<UpdatablePageCode> PageCodes
        {
            get
            {
                // Reads straight from the page code control, so the list holds whatever that
                // control has, deleted entries included; callers filter on IsDeleted.
                return uxpPageCodeCreationControl.PageCodes;
            }
        }

        /// <summary>
        /// Gets the page codes categories.
        /// </summary>
        public List<UpdatablePageCodeCategory> PageCodeCategories
        {
            get
            {
                return uxpPageCodeCreationControl.PageCodeCategories;
            }
        }

        /// <summary>
        /// Gets or sets whether the page code has been modified.
        /// </summary>
        public bool PageCodeModified
        {
            get
            {
                return pageCodeModified;
            }
            set
            {
                // While IgnoreModifiedFlags is set, the write is dropped entirely. Otherwise the
                // value goes to both flags, so writing false here also clears the dialog-wide
                // ConfigModified, not only the page code flag.
                if (!IgnoreModifiedFlags)
                {
                    pageCodeModified = value;
                    ConfigModified = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the emergency page code has been modified.
        /// </summary>
        public bool EmergencyPageCodeModified
        {
            get
            {
                return emergencyPageCodeModified;
            }
            set
            {
                // Same rule as PageCodeModified: ignored while IgnoreModifiedFlags is set, and
                // otherwise copied into ConfigModified, including a write of false.
                if (!IgnoreModifiedFlags)
                {
                    emergencyPageCodeModified = value;
                    ConfigModified = value;
                }
            }
        }

        /// <summary>
        /// Gets the emergency page codes.
        /// </summary>
        public List<UpdatableEmergencyPageCode> EmergencyPageCodes
        {
            get
            {
                return uxpEmergencyPageCodeCreationControl.PageCodes;
            }
        }

        /// <summary>
        /// Gets the emergency page codes categories.
        /// </summary>
        public List<UpdatableEmergencyPageCodeCategory> EmergencyPageCodeCategories
        {
            get
            {
                return uxpEmergencyPageCodeCreationControl.EmergencyPageCodeCategories;
            }
        }

        /// <summary>
        /// Gets the list of emergency zones.
        /// </summary>
        public List<UpdatableEmergencyZone> EmergencyZones
        {
            get
            {
                return uxpEmergencyZoneCreationControl.Zones;
            }
        }

        /// <summary>
        /// Gets the zone categories.
        /// </summary>
        public List<UpdatableEmergencyZoneCategory> EmergencyZoneCategories
        {
            get
            {
                return uxpEmergencyZoneCreationControl.ZoneCategories;
            }
        }

        /// <summary>
        /// Gets the emergency message.
        /// </summary>
        public List<UpdatableEmergencyMessage> EmergencyMessages
        {
            get
            {
                return uxpEmergencyMessageCreationControl.EmergencyMessages;
            }
        }

        /// <summary>
        /// Gets the TTS sequences.
        /// </summary>
        public List<UpdatableTTSSequence> Sequences
        {
            get
            {
                return uxpTtsConfigurationControl.Sequences;
            }
        }


        /// <summary>
        /// Gets the schedule list.
        /// </summary>
        public List<UpdatableScheduleEvent> ScheduleEventList
        {
            get
            {
                // Created on demand as an empty list, so validation and Apply can loop over it
                // when no schedule was loaded. SetFormDetail replaces it with the world's own
                // events.
                if (mLoadedScheduleEventList == null)
                {
                    mLoadedScheduleEventList = new List<UpdatableScheduleEvent>();
                }

                return mLoadedScheduleEventList;
            }
        }

        /// <summary>
        /// Gets the teltetia CN inputs list.
        /// </summary>
        public List<UpdatableCobraNetBackgroundInput> AudiaBackgroundInputs
        {
            get
            {
                // A new list is built on each read and holds only inputs not marked deleted.
                // Adding to or removing from the returned list does not change the inputs control.
                List<UpdatableCobraNetBackgroundInput> enabled = new List<UpdatableCobraNetBackgroundInput>();
                foreach (UpdatableCobraNetBackgroundInput bgInput in uxpAudiaInputSourceCreationControl.AudiaBackgroundInputs)
                {
                    if (!bgInput.IsDeleted)
                    {
                        enabled.Add(bgInput);
                    }
                }
                return enabled;
            }
        }

        #endregion
        #region Events

        /// <summary>
        /// Defines the zone added event.
        /// </summary>
        public event Action<IUpdatableZone> ZoneAdded;

        /// <summary>
        /// Defines the zone deleted event.
        /// </summary>
        public event Action<IUpdatableZone> ZoneDeleted;

        /// <summary>
        /// Defines the zone updated event.
        /// </summary>
        public event Action<IUpdatableZone> ZoneUpdated;

        /// <summary>
        /// Defines the emergency zone added event, so it can be forwarded to the emergency paging panel.
        /// </summary>
        public event Action<IUpdatableZone> EmergencyZoneAdded;

        /// <summary>
        /// Defines the emergency zone deleted event, so it can be forwarded to the emergency paging panel.
        /// </summary>
        public event Action<IUpdatableZone> EmergencyZoneDeleted;

        /// <summary>
        /// Defines the emergency zone updated event, so it can be forwarded to the emergency paging panel.
        /// </summary>
        public event Action<IUpdatableZone> EmergencyZoneUpdated;

        /// <summary>
        /// Defines the world added event.
        /// </summary>
        public event Action<World> WorldAdded;

        /// <summary>
        /// Defines the world updated event.
        /// </summary>
        public event Action<World> WorldUpdated;

        /// <summary>
        /// Defines the world deleted event.
        /// </summary>
        public event Action<World> WorldDeleted;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WorldPropertyDialog"/> class.
        /// </summary>
        public WorldPropertyDialog()
        {
            // The parameterless form only builds the controls; with mWorld left null,
            // SetFormDetail loads nothing.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorldPropertyDialog"/> class.
        /// </summary>
        /// <param name="world">The world to be used.</param>
        public WorldPropertyDialog(World world)
            : base(world)
        {
            // The designer controls are built first because every later line of the constructor
            // uses them.
            InitializeComponent();

            // Set through the fields, so the PageCodeModified and EmergencyPageCodeModified
            // setters, which also write ConfigModified, do not run here.
            pageCodeModified = false;
            emergencyPageCodeModified = false;

            mWorld = world;
            // mUpdatableWorld wraps the same World object. OnWorldUpdated compares incoming worlds
            // with its World to skip notifications about the world being edited.
            mUpdatableWorld = new UpdatableWorld("IdUpdateableWorld", world);

            cbId.ShowDecimalOnly = true;
            // Caps the system mute text at 30 characters, the same as the designer value; the
            // content itself is checked by ValidationRuleSystemMuteAssigment on Apply.
            txtSystemMute.MaxLength = 30;

            this.Icon = ImageService.GetIcon("world.ico", new Size(16, 16));
            helpProvider.SetHelpKeyword(this, "World");
            this.BackColor = SystemColors.Control;

            // move default paging page
            propertyTabControl1.RemovePage(ptpZones);
            // Removing the page and inserting it again at index 0 makes the zones page the first
            // page of propertyTabControl1, whatever order earlier additions left.
            propertyTabControl1.InsertPage(0, ptpZones);

            // Add the panel
            mWorldNotConfiguredZonePanel = new WorldNotConfiguredZoneLiveControlPanel();
            // Overlay panels follow one pattern: each is added to its page, docked to fill it,
            // hidden, and brought to the front, so that once it is made visible it covers the
            // working control beneath. This one covers the zone level control while
            // WorkOutWhetherToShowZoneControlDisabledPanel finds the world unable to take live
            // control.
            zoneLiveControlPropertyTabPage.Controls.Add(mWorldNotConfiguredZonePanel);
            mWorldNotConfiguredZonePanel.Dock = DockStyle.Fill;
            mWorldNotConfiguredZonePanel.Padding = new System.Windows.Forms.Padding(3);
            mWorldNotConfiguredZonePanel.Visible = false;
            mWorldNotConfiguredZonePanel.BringToFront();

            // Add the panel
            mNoMB1sInWorldSchedulerLiveControlPanel = new NoMB1sInWorldSchedulerLiveControlPanel();
            // The scheduler page gets six overlays. Z-order follows the order in which each is
            // brought to the front, so when several are visible the last one added, the set/get
            // panel, is on top. This first one is shown when the world has no MS1.
            schedulerPropertyTabPage.Controls.Add(mNoMB1sInWorldSchedulerLiveControlPanel);
            mNoMB1sInWorldSchedulerLiveControlPanel.Dock = DockStyle.Fill;
            mNoMB1sInWorldSchedulerLiveControlPanel.Padding = new System.Windows.Forms.Padding(3);
            mNoMB1sInWorldSchedulerLiveControlPanel.Visible = false;
            mNoMB1sInWorldSchedulerLiveControlPanel.BringToFront();

            // Add the panel
            mLiveControlUnavailbleControlPanel = new LiveControlUnavailableControlPanel();
            // Shown by ShowLiveControlUnavailable with either a general reason or a
            // release/version mismatch when the world cannot be schedule controlled.
            schedulerPropertyTabPage.Controls.Add(mLiveControlUnavailbleControlPanel);
            mLiveControlUnavailbleControlPanel.Dock = DockStyle.Fill;
            mLiveControlUnavailbleControlPanel.Padding = new System.Windows.Forms.Padding(3);
            mLiveControlUnavailbleControlPanel.Visible = false;
            mLiveControlUnavailbleControlPanel.BringToFront();

            // Add the panel
            mInterrogatingNetworkPanel = new InterrogatingNetworkPanel();
            // Made visible only for the duration of a synchronous schedule fetch, either the first
            // one or the one that follows security verification.
            schedulerPropertyTabPage.Controls.Add(mInterrogatingNetworkPanel);
            mInterrogatingNetworkPanel.Dock = DockStyle.Fill;
            mInterrogatingNetworkPanel.HeadingLabel = Resources.IdRetrievingLatestScheduleFromNetwork;
            mInterrogatingNetworkPanel.DescriptionLabel = Resources.IdRetrievingLatestScheduleFromNetworkDescription;
            mInterrogatingNetworkPanel.Visible = false;
            mInterrogatingNetworkPanel.BringToFront();

            // Add the panel
            mNetworkNotRespondingLiveControlPanel = new NetworkNotRespondingLiveControlPanel();
            // Shown by GetScheduleFromNetwork when the query fails. Its two links fetch again or
            // fall back to the schedule that was loaded from the world.
            schedulerPropertyTabPage.Controls.Add(mNetworkNotRespondingLiveControlPanel);
            mNetworkNotRespondingLiveControlPanel.Dock = DockStyle.Fill;
            mNetworkNotRespondingLiveControlPanel.RetryLink = Resources.IdRetryScheduleSynchronisation;
            mNetworkNotRespondingLiveControlPanel.Visible = false;
            mNetworkNotRespondingLiveControlPanel.BringToFront();
            mNetworkNotRespondingLiveControlPanel.UserRequestedRetryNetworkAcquire += OnUserRequestedRetryNetwork;
            mNetworkNotRespondingLiveControlPanel.UserRequestedUseLocalSettings += OnUserRequestedUseLocalScheduleAfterFailedRetrieval;

            // Add the panel
            mNetworkOrLocalLiveControlPanel = new NetworkOrLocalLiveControlPanel();
            // Shown when the network schedule differs from the world's. The user either keeps the
            // network copy, through LoadNetworkSchedule, or pushes the local one with a forced
            // send.
            schedulerPropertyTabPage.Controls.Add(mNetworkOrLocalLiveControlPanel);
            mNetworkOrLocalLiveControlPanel.NetworkHeading = Resources.IdScheduleConflict;
            mNetworkOrLocalLiveControlPanel.NetworkDescription = Resources.IdScheduleConflictDescription;
            mNetworkOrLocalLiveControlPanel.Dock = DockStyle.Fill;
            mNetworkOrLocalLiveControlPanel.Visible = false;
            mNetworkOrLocalLiveControlPanel.BringToFront();
            mNetworkOrLocalLiveControlPanel.UserRequestedUseLocal += OnUserRequestedUseLocalSchedule;
            mNetworkOrLocalLiveControlPanel.UserRequestedUseNetwork += OnUserRequestedUseNetworkSchedule;

            // Add the panel
            mSetGetNetworkPanel = new SetGetNetworkPanel();
            // Offers to send the dialog's schedule or to fetch the network's.
            // SetScheduleFromDialog hides it after a successful send.
            schedulerPropertyTabPage.Controls.Add(mSetGetNetworkPanel);
            mSetGetNetworkPanel.Dock = DockStyle.Fill;
            mSetGetNetworkPanel.Visible = false;
            mSetGetNetworkPanel.BringToFront();
            mSetGetNetworkPanel.SetNetworkLink = Resources.IdSetScheduleFromDialog;
            mSetGetNetworkPanel.GetNetworkLink = Resources.IdGetScheduleFromWorld;
            mSetGetNetworkPanel.StateChangedDescription = Resources.IdNetworkStateChangedScheduleDescription;
            mSetGetNetworkPanel.UserRequestedGetFromNetwork += OnUserRequestedGetSchedule;
            mSetGetNetworkPanel.UserRequestedSendToNetwork += OnUserRequestedSendSchedule;

            // Attach the common modified property handler.
            ConfigModifiedChanged += OnConfigModifiedChanged;

        }

        /// <summary>
        /// Shows the set or get schedule panel.
        /// </summary>
        private void ShowSetOrGetSchedulePanel()
        {
            mSetGetNetworkPanel.Visible = true;
        }

        /// <summary>
        /// Hides the set or get schedule panel.
        /// </summary>
        private void HideSetOrGetSchedulePanel()
        {
            mSetGetNetworkPanel.Visible = false;
        }

        /// <summary>
        /// Shows the Network Not COnnected Panel.
        /// </summary>
        private void ShowNetworkNotRespondingPanel()
        {
            mNetworkNotRespondingLiveControlPanel.Visible = true;
        }

        /// <summary>
        /// Hides the Network Not Connected Panel.
        /// </summary>
        private void HideNetworkNotRespondingPanel()
        {
            mNetworkNotRespondingLiveControlPanel.Visible = false;
        }

        /// <summary>
        /// Shows the network or local panel.
        /// </summary>
        private void ShowNetworkOrLocalPanel()
        {
            mNetworkOrLocalLiveControlPanel.Visible = true;
        }

        /// <summary>
        /// Hides the network or local panel.
        /// </summary>
        private void HideNetworkOrLocalPanel()
        {
            mNetworkOrLocalLiveControlPanel.Visible = false;
        }

        /// <summary>
        /// Shows the interrogating network panel.
        /// </summary>
        private void ShowInterrogatingNetworkPanel()
        {
            mInterrogatingNetworkPanel.Visible = true;
        }

        /// <summary>
        /// Hides the interrogating network panel.
        /// </summary>
        private void HideInterrogatingNetworkPanel()
        {
            mInterrogatingNetworkPanel.Visible = false;

        }

        #endregion

        #region Overrides

        /// <summary>
        /// Fires corresponding event when form loads.
        /// </summary>
        /// <param name="e">The parameter is not used.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Base loading runs first, so the controls hold the world's data before any overlay is
            // chosen.
            base.OnLoad(e);

            // The no-MS1 overlay depends only on the world's MS1 list, so it is decided even when
            // the network is offline or unverified.
            WorkOutWhetherToShowSchedulerDisabledPanel();

            if (NetworkService.IsSecurityVerified)
            {
                // These checks query device status and configuration state, so they run only after
                // the security check has passed; if it has not, OnNetworkSecurityVerified makes
                // the same checks later.
                WorkoutWhetherScheduleControlIsAvailable();
                WorkOutWhetherToShowZoneControlDisabledPanel();
            }

            if (!NetworkService.Online)
            {
                // When offline, the live-control-unavailable overlay is kept hidden. It is shown
                // only through WorkoutWhetherScheduleControlIsAvailable, which status callbacks
                // reach.
                HideLiveControlUnavailable();
            }
        }

        /// <summary>
        /// Fires corresponding event when user presses F1.
        /// </summary>
        protected override void Help()
        {

            // On the live control tab, the help keyword is read from the nav button of the
            // selected inner page, where LayoutForm registered it through SetHelpKeyword. Every
            // other tab uses the base help.
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                string keyword = helpProvider.GetHelpKeyword(propertyTabControl2.SelectedTabPage.NavFlatButton);
                System.Windows.Forms.Help.ShowHelp(this, helpProvider.HelpNamespace, HelpNavigator.KeywordIndex, keyword);
            }
            else
            {
                base.Help();
            }
        }

        /// <summary>
        /// Layout of the form.
        /// </summary>
        protected override void LayoutForm()
        {
            // We do not want the layout does not get called in the visual studio designer because if causes unnecessary 
            // errors
            if (!this.DesignMode)
            {
                // Set tab page text and images.
                propertyTabPage1.NavTextId = Resources.IdPageCodes;
                propertyTabPage1.NavIconId = ImageService.GetBitmap24x24("pagecodes24.bmp");

                // Set page text and icons for tab pages, must be done AFTER the controls are instantiated
                ptpZones.NavTextId = Resources.IdZones;
                ptpZones.NavIconId = ImageService.GetBitmap24x24("zones24.bmp");

                // Set page text and icons for tab pages, must be done AFTER the controls are instantiated
                zoneLiveControlPropertyTabPage.NavTextId = Resources.IdZones;
                zoneLiveControlPropertyTabPage.NavIconId = ImageService.GetBitmap24x24("zones24.bmp");

                schedulerPropertyTabPage.NavTextId = Resources.IdScheduler;
                schedulerPropertyTabPage.NavIconId = ImageService.GetBitmap24x24("scheduler24.bmp");

                ptpTtsTemplates.NavTextId = Resources.IdTTSSequences;
                ptpTtsTemplates.NavIconId = ImageService.GetBitmap24x24("TTSTemplates_24.png");

                ptpVtpAudioFiles.NavTextId = Resources.IdVTPAudioFiles;
                ptpVtpAudioFiles.NavIconId = ImageService.GetBitmap24x24("wav_24.png");

                ptpEmergencyPageCodes.NavIconId = ImageService.GetBitmap24x24("pagecodes24.bmp");
                ptpEmergencyZones.NavIconId = ImageService.GetBitmap24x24("EmergencyZones_24.png");
                ptpEmergencyMessages.NavIconId = ImageService.GetBitmap24x24("EmergencyMessage_24.png");
                ptpOptions.NavIconId = ImageService.GetBitmap24x24("general24.bmp");

                // Called without a colour, Bitmap.MakeTransparent treats the colour of the
                // lower-left pixel as transparent.
                Bitmap bmp = ImageService.GetBitmap24x24("Audia24.png");
                bmp.MakeTransparent();
                ptpAudiaBackground.NavIconId = bmp;

                cboTimeZone.DisplayMember = "DisplayName";
                // No ValueMember is set, so SelectedValue is the list item itself. SetEntityDetail
                // reads it as a TimeZoneInfo, and SetFormDetail selects the item matching the
                // world's stored zone.
                cboTimeZone.DataSource = WindowsToLinuxTimeZoneMapping.SupportedTimeZones;

                // The two controls get different list limits, 120 for emergency messages and 36000
                // for VTP audio files, although the designer sets 120 on both.
                uxpEmergencyMessageCreationControl.MaxAudioFileListLength = 120;
                uxpVTPAudioFileCreationControl.MaxAudioFileListLength = 36000;

                // With no MS1 in the world, the time sync group is disabled. Its values are still
                // loaded by SetFormDetail and written back by SetEntityDetail.
                if (mWorld.MS1s.Count == 0)
                {
                    timesyncGroupBox.Enabled = false;
                }

                // Each link-quality combo lists the LinkQuality values, showing Value and
                // returning Key. SetEntityDetail casts SelectedValue straight to LinkQuality, so
                // Key must carry the enum value; SetFormDetail selects entries by the world's
                // stored qualities.
                uplinkComboBox.DisplayMember = "Value";
                uplinkComboBox.ValueMember = "Key";
                uplinkComboBox.DataSource = EnumHelper.ToList(typeof(LinkQuality));

                downLinkComboBox.DisplayMember = "Value";
                downLinkComboBox.ValueMember = "Key";
                downLinkComboBox.DataSource = EnumHelper.ToList(typeof(LinkQuality));

                linkComboBox.DisplayMember = "Value";
                linkComboBox.ValueMember = "Key";
                linkComboBox.DataSource = EnumHelper.ToList(typeof(LinkQuality));

                // Initialise the help keywords
                InitialiseHelp("World");

                // With the designer texts, tabLiveControl reads "Audio && Live Control" and the
                // button reads "Scheduler". The key is then "World Audio && Live Control
                // Scheduler", and the Replace turns the doubled ampersand, which is a WinForms
                // escape, into "World Audio & Live Control Scheduler". Help() looks the key up
                // from the nav button.
                string helpKey = string.Format("World {0} {1}", tabLiveControl.Text, schedulerPropertyTabPage.NavFlatButton.Text);
                helpKey = helpKey.Replace("&&", "&");
                SetHelpKeyword(helpKey, schedulerPropertyTabPage);
                SetHelpKeyword(helpKey, schedulerPropertyTabPage.NavFlatButton);

                helpKey = string.Format("World {0} {1}", tabLiveControl.Text, zoneLiveControlPropertyTabPage.NavFlatButton.Text);
                helpKey = helpKey.Replace("&&", "&");
                SetHelpKeyword(helpKey, zoneLiveControlPropertyTabPage);
                SetHelpKeyword(helpKey, zoneLiveControlPropertyTabPage.NavFlatButton);

                // Hide Unused Items
                preamblePanel.DeviceRadioButton.Visible = false;
                // Only the universe and world preamble choices apply in this dialog, so the device
                // choice and its separator are hidden.
                preamblePanel.DeviceSeparator.Visible = false;

                uxpVTPAudioFileCreationControl.MaxAudioFileListLength = 36000;

            }
        }

        /// <summary>
        /// Attaches to relevant environment event handlers.
        /// </summary>
        protected override void AddEventHandlers()
        {
            // Each subscription to a long-lived service made here (ObserverService,
            // NetworkService, DeviceService, ConfigServerService, BundleAllocation) has a matching
            // removal in RemoveEventHandlers. A subscription left attached would keep delivering
            // events to this dialog.
            base.AddEventHandlers();

            // World config Modified
            deviceNameTextBox.TextChanged += OnWorldPropertiesChanged;
            descriptionTextBox.TextChanged += OnWorldPropertiesChanged;

            // Add ID Changing event handlers
            cbId.IdChanging += new EventHandler<IdSwitchChangingEventArgs>(cbId_ValueChanging);
            // IdChanging goes through cbId_ValueChanging, which can cancel an id edit before
            // IdChanged reaches OnWorldPropertiesChanged.
            cbId.IdChanged += OnWorldPropertiesChanged;

            // World and zone notifications keep the per-world dictionaries and the child controls
            // in step with changes made elsewhere in the universe.
            ObserverService.WorldAdded += OnWorldAdded;
            ObserverService.WorldUpdated += OnWorldUpdated;
            ObserverService.WorldDeleted += OnWorldDeleted;

            ObserverService.ZoneAdded += OnZoneAdded;
            ObserverService.ZoneUpdated += OnZoneUpdated;
            ObserverService.ZoneDeleted += OnZoneDeleted;

            // Register the zone controls
            zoneLiveControl.AfterModified += OnZoneChanged;

            // Handle the ScheduleControlHasBeenChange
            uxpScheduleEventControl.AfterModified += OnScheduleChanged;

            // Config Modified for schdule logic (schdule requires recompile)
            uxpScheduleEventControl.ConfigModified += OnConfigGeneralChanged;

            // Form modified change for paging page code
            uxpPageCodeCreationControl.AfterModified += OnPageCodeModified;

            // Form modified change for zones
            uxpZoneCreationControl.AfterModified += OnConfigGeneralChanged;

            // Form modified change for emergency zones
            uxpEmergencyZoneCreationControl.AfterModified += OnConfigGeneralChanged;

            // Form modified change for emergency page codes
            uxpEmergencyPageCodeCreationControl.AfterModified += OnEmergencyPageCodeModified;

            // Form modified change for emergency messages
            uxpEmergencyMessageCreationControl.AfterModified += OnConfigGeneralChanged;

            // Form modified change for emergency TTS
            uxpTtsConfigurationControl.AfterModified += OnConfigGeneralChanged;

            // Form modified change for VTP audio files
            uxpVTPAudioFileCreationControl.AfterModified += OnConfigGeneralChanged;

            // Form modified change for preambles
            preamblePanel.Modified += OnPreamblePanelModified;

            // Form modified change for split zone ids
            numericSpinZoneIDSplit.ValueChanged += OnConfigGeneralChanged;

            // Form modified change for inputs
            uxpAudiaInputSourceCreationControl.AfterModified += OnConfigGeneralChanged;

            // Register the backgroung input changes (and forward them to the zone and scheduler
            uxpAudiaInputSourceCreationControl.AudiaBackgroundInputAdded += uxpAudiaInputSourceCreationControl_AudiaBackgroundInputAdded;
            // Background input changes are forwarded by the uxpAudiaInputSourceCreationControl_
            // handlers to the zone and schedule controls, so both offer the same inputs as the
            // inputs page.
            uxpAudiaInputSourceCreationControl.AudiaBackgroundInputUpdated += uxpAudiaInputSourceCreationControl_AudiaBackgroundInputUpdated;
            uxpAudiaInputSourceCreationControl.AudiaBackgroundInputRemoved += uxpAudiaInputSourceCreationControl_AudiaBackgroundInputDeleted;

            // Form modified change for timezones
            cboTimeZone.SelectedIndexChanged += OnConfigGeneralChanged;

            // Form modified change for ntp
            txtNtpAddress.TextChanged += OnConfigGeneralChanged;

            // Form modified change for system mute text
            txtSystemMute.TextChanged += OnConfigGeneralChanged;

            // Attach liveControl eventhandlers
            zoneLiveControl.AttachEventHandlers();
            // Each live control attaches its own internal handlers; RemoveEventHandlers releases
            // them again.
            uxpScheduleEventControl.AttachEventHandlers();

            // Register NetworkInformationChanged event
            NetworkService.NetworkRestricted += OnNetworkRestricted;
            // Restriction and verification drive the overlays and the one-time schedule fetch.
            // Both handlers re-post themselves to the UI thread when called from another thread.
            NetworkService.NetworkSecurityVerified += OnNetworkSecurityVerified;

            ObserverService.CoreEntityAdded += OnCoreEntityAdded;
            // Only additions and removals of MS1s matter to these handlers, because the scheduler
            // overlay depends on the world's MS1 count.
            ObserverService.CoreEntityDeleted += OnCoreEntityDeleted;

            DeviceService.DeviceStatusUpdated += OnDeviceStatusUpdated;
            // Device and world status updates for this world re-run
            // WorkoutWhetherScheduleControlIsAvailable.
            DeviceService.WorldStatusUpdated += OnWorldStatusUpdated;

            // Config server state changes toggle the schedule control's recompile label and
            // re-check the zone overlay.
            ConfigServerService.ConfigServiceStateChanged += OnConfigServiceStateChanged;

            // Update the label used to display the highest split zone id possible.
            ObserverService.UniverseUpdated += OnUniverseUpdated;

            // Register BundleAllocator event so we can refresh world object so it displays the correct bundle and channel numbers
            // Disabled for now because we risk throwing away a user's unsaved changes
            BundleAllocation.AllocationAlgorithmChanged += OnCobraNetBundleAllocationAlgorithmChanged;
        }

        /// <summary>
        /// Detaches from relevant environment event handlers.
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            // Mirrors AddEventHandlers, detaching with the same method groups so the removed
            // delegates match the added ones; the child controls' own handlers are released here
            // as well.
            base.RemoveEventHandlers();

            // World config Modified
            deviceNameTextBox.TextChanged -= OnWorldPropertiesChanged;
            descriptionTextBox.TextChanged -= OnWorldPropertiesChanged;
            cbId.IdChanged -= OnWorldPropertiesChanged;

            ObserverService.WorldAdded -= OnWorldAdded;
            ObserverService.WorldUpdated -= OnWorldUpdated;
            ObserverService.WorldDeleted -= OnWorldDeleted;

            ObserverService.ZoneAdded -= OnZoneAdded;
            ObserverService.ZoneUpdated -= OnZoneUpdated;
            ObserverService.ZoneDeleted -= OnZoneDeleted;

            // Unregister the zone controls
            zoneLiveControl.AfterModified -= OnZoneChanged;

            // Release the event on the schedule event control
            uxpScheduleEventControl.AfterModified -= OnScheduleChanged;

            // Form modified change for paging page code
            uxpPageCodeCreationControl.AfterModified -= OnPageCodeModified;

            // Form modified change for zones
            uxpZoneCreationControl.AfterModified -= OnConfigGeneralChanged;

            // Form modified change for emergency zones
            uxpEmergencyZoneCreationControl.AfterModified -= OnConfigGeneralChanged;

            // Form modified change for emergency page codes
            uxpEmergencyPageCodeCreationControl.AfterModified -= OnEmergencyPageCodeModified;

            // Form modified change for emergency messages
            uxpEmergencyMessageCreationControl.AfterModified -= OnConfigGeneralChanged;

            // Form modified change for TTS sequences
            uxpTtsConfigurationControl.AfterModified -= OnConfigGeneralChanged;

            // Form modified change for VTP audio files
            uxpVTPAudioFileCreationControl.AfterModified -= OnConfigGeneralChanged;

            // Form modified change for audia inputs
            uxpAudiaInputSourceCreationControl.AfterModified -= OnConfigGeneralChanged;
            uxpAudiaInputSourceCreationControl.AudiaBackgroundInputAdded -= uxpAudiaInputSourceCreationControl_AudiaBackgroundInputAdded;
            uxpAudiaInputSourceCreationControl.AudiaBackgroundInputUpdated -= uxpAudiaInputSourceCreationControl_AudiaBackgroundInputUpdated;
            uxpAudiaInputSourceCreationControl.AudiaBackgroundInputRemoved -= uxpAudiaInputSourceCreationControl_AudiaBackgroundInputDeleted;

            // Form modified change for timezones
            cboTimeZone.SelectedIndexChanged -= OnConfigGeneralChanged;

            // Form modified change for ntp
            txtNtpAddress.TextChanged -= OnConfigGeneralChanged;

            // Form modified change for system mute text
            txtSystemMute.TextChanged -= OnConfigGeneralChanged;

            // Release liveControl eventhandlers
            zoneLiveControl.ReleaseEventHandlers();
            uxpScheduleEventControl.ReleaseEventHandlers();

            // Form modified change for configuration labels
            uxpPageCodeCreationControl.ReleaseEventHandlers();
            // The configuration controls also release their internal handlers; each of them was
            // set up in SetFormDetail.
            uxpZoneCreationControl.ReleaseEventHandlers();
            uxpEmergencyZoneCreationControl.ReleaseEventHandlers();
            uxpEmergencyPageCodeCreationControl.ReleaseEventHandlers();
            uxpEmergencyMessageCreationControl.ReleaseEventHandlers();
            uxpTtsConfigurationControl.ReleaseEventHandlers();
            uxpVTPAudioFileCreationControl.ReleaseEventHandlers();

            // Preamble panel                        
            preamblePanel.RemoveEventHandlers();

            // Unregister NetworkInformationChanged event            
            NetworkService.NetworkRestricted -= OnNetworkRestricted;
            // The same pair as in AddEventHandlers, detached with the same methods.
            NetworkService.NetworkSecurityVerified -= OnNetworkSecurityVerified;

            ObserverService.CoreEntityAdded -= OnCoreEntityAdded;
            ObserverService.CoreEntityDeleted -= OnCoreEntityDeleted;

            DeviceService.DeviceStatusUpdated -= OnDeviceStatusUpdated;
            DeviceService.WorldStatusUpdated -= OnWorldStatusUpdated;

            ConfigServerService.ConfigServiceStateChanged -= OnConfigServiceStateChanged;

            // Unregister the highest split zone id possible.
            ObserverService.UniverseUpdated -= OnUniverseUpdated;

            // Unregister BundleAllocator event so we can refresh world object so it displays the correct bundle and channel numbers
            // Disabled for now because we risk throwing away a user's unsaved changes
            BundleAllocation.AllocationAlgorithmChanged -= OnCobraNetBundleAllocationAlgorithmChanged;

        }

        /// <summary>
        /// Sets the world detail.
        /// </summary>
        public override void SetFormDetail()
        {
            if (mWorld != null)
            {
                // Base detail loads first, then the simple world fields, then the child controls.
                // The order of the controls matters: the inputs control comes before the zone
                // control, which is given its inputs, and every world is added before any control
                // that lists zones.
                base.SetFormDetail();

                // Set device name
                this.Text = string.Format("{0} - {1}", mWorld.Name, Resources.IdWorldConfigTitle);

                // Set device id
                cbId.HexID = mWorld.Id;
                descriptionTextBox.Text = mWorld.Description;

                // Set NtpServerAddress
                txtNtpAddress.Text = mWorld.NtpServerAddress;

                // Set TimeZone
                cboTimeZone.SelectedItem = WindowsToLinuxTimeZoneMapping.GetWindowsTimeZoneInfoThatMatches(mWorld.TimeZone);

                // Set System Mute text
                txtSystemMute.Text = mWorld.SystemMuteText;

                // Set Audia Input Details
                uxpAudiaInputSourceCreationControl.SetControlDetail(mWorld, this);

                // Update the world detail based on the dialog.
                foreach (World world in Project.Universe.Worlds)
                {
                    // Every world in the universe is registered, the edited one included. AddWorld
                    // raises WorldAdded for each, and the zone dictionaries are filled before the
                    // zone and page code controls are set up.
                    AddWorld(world);
                }

                // Set the control details for zones
                uxpZoneCreationControl.SetControlDetail(this, uxpAudiaInputSourceCreationControl.AudiaBackgroundInputs);
                // The zone control is handed the inputs loaded just above, which is why the inputs
                // control is set up first.
                uxpPageCodeCreationControl.SetControlDetail(mWorld, this);

                zoneLiveControl.SetZoneList(this, mWorld);

                // Set the control details for TTS sequences
                uxpTtsConfigurationControl.SetControlDetail(mWorld, this, Project.Universe.TTSVoices);

                // Set the control details for emergency messages
                uxpEmergencyMessageCreationControl.SetControlDetail(mWorld, this);

                // set the control details for emergency zones and page codes
                uxpEmergencyZoneCreationControl.SetControlDetail(mWorld, this);
                // Emergency zones and emergency page codes are loaded from the same world, with
                // this dialog passed so they can raise the emergency zone events.
                uxpEmergencyPageCodeCreationControl.SetControlDetail(mWorld, this);

                // Set the control details for VTP Audio Files
                uxpVTPAudioFileCreationControl.SetControlDetail(mWorld, this);

                // Copy the events and create the container
                mLoadedScheduleEventList = UpdatableScheduleEvent.GenerateUpdatableScheduleEventsForWorld(mWorld);

                // The schedule control is filled with state-change notifications suppressed, so
                // loading does not count as a user change.
                LoadScheduleEventControl();
                // Loaded detail can change whether the zone overlay applies, so it is checked
                // again.
                WorkOutWhetherToShowZoneControlDisabledPanel();

                // Before this point, OnWorldPropertiesChanged only updates mUpdatableWorld, so
                // text written while loading, such as the description, is not pushed into child
                // controls that were not yet set up. From here on, edits are forwarded.
                mAllowWorldPropertiesChangedNotifications = true;

                // SelectedValue matches against the combo's Key member, so each stored LinkQuality
                // selects its entry.
                uplinkComboBox.SelectedValue = mWorld.UplinkQuality;
                downLinkComboBox.SelectedValue = mWorld.DownlinkQuality;
                linkComboBox.SelectedValue = mWorld.LinkQuality;
                // The LAN4 link setting and its label are enabled only when the universe enables
                // live interworld streaming; OnUniverseUpdated keeps them in step later.
                linkComboBox.Enabled = Project.Universe.EnabledLiveStreamInterWorldPaging;
                ms1Lan4LinkQualityLabel.Enabled = Project.Universe.EnabledLiveStreamInterWorldPaging;

                // World preambles can be edited. With universe preambles the panel is read-only, a
                // rule that OnPreamblePanelModified applies again when the radio choice changes.
                if (mWorld.CustomPreambles)
                {
                    preamblePanel.WorldRadioButton.Checked = true;
                }
                else
                {
                    preamblePanel.UniverseRadioButton.Checked = true;
                    preamblePanel.AllowEditing = false;
                }

                preamblePanel.SetPreambleList(mWorld.Preambles);

                // The value must lie within the designer's range of 1 to 255, or the assignment
                // throws. Setting a new value raises ValueChanged, which also marks configuration
                // as modified; the explicit UpdateZoneSplitText call keeps the label right when
                // the value equals the current one and no event fires, for example a stored 200
                // against the designer default of 200.
                numericSpinZoneIDSplit.Value = mWorld.MaxZoneId;
                UpdateZoneSplitText();
            }
        }


        /// <summary>
        /// Loads the schedule event control
        /// </summary>
        private void LoadScheduleEventControl()
        {
            // The flag makes OnSchedulerStateChanged ignore state changes raised while Initialise
            // fills the control. It is cleared right after, so later user changes are counted.
            mIgnoreScheduleStateChanges = true;
            uxpScheduleEventControl.Initialise(this, mWorld, mLoadedScheduleEventList);
            mIgnoreScheduleStateChanges = false;
        }


        /// <summary>
        /// Sets the Schedule from the Dialog to the world.
        /// </summary>
        /// <param name="forceScheduleAndScheduleStateUpdate">Whether to force an update of both the schedule and the scheduler state.</param>
        private void SetScheduleFromDialog(bool forceScheduleAndScheduleStateUpdate)
        {
            // The default sends both the events and the state. Only a call that is not forced and
            // has no event edits narrows this to the state alone; for example, toggling only the
            // scheduler enable and applying sends SchedulerStateOnly.
            ScheduleUpdateTypes updateType = ScheduleUpdateTypes.ScheduleAndSchedulerState;
            bool enabled = false;
            // Unknown is sent as disabled, the same as Disabled.
            switch (uxpScheduleEventControl.SchedulerState)
            {
                case SchedulerStates.Unknown:
                case SchedulerStates.Disabled:
                    enabled = false;
                    break;
                case SchedulerStates.Enabled:
                    enabled = true;
                    break;
            }

            if (forceScheduleAndScheduleStateUpdate)
            {
                updateType = ScheduleUpdateTypes.ScheduleAndSchedulerState;
            }
            else if (!mScheduleHasBeenChanged)
            {
                updateType = ScheduleUpdateTypes.SchedulerStateOnly;
            }

            // The command receives the world, the target enable state, whether events changed, and
            // the update type. Devices that failed are listed afterwards in FailedDevices.
            UpdateScheduleInWorldCommand command = new UpdateScheduleInWorldCommand(mWorld, enabled, mScheduleHasBeenChanged, updateType);
            command.Execute();

            if (!command.WasSuccessful)
            {
                // On failure the user may retry. Yes re-runs the whole send with the same force
                // flag and returns, so only a successful attempt clears the flags below. No leaves
                // every schedule flag set and the set/get panel as it was.
                if (MessageBox.Show(string.Format(Resources.IdMS1sFailedDuringScheduleUpdate, command.FailedDevices.Count), Resources.IdScheduleUpdateFailed, MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    SetScheduleFromDialog(forceScheduleAndScheduleStateUpdate);
                    return;
                }
            }
            else
            {
                // The control is set to the state just sent, so an Unknown state becomes Disabled
                // here.
                if (enabled)
                { 
                    uxpScheduleEventControl.SchedulerState = SchedulerStates.Enabled;
                }
                else
                {
                    uxpScheduleEventControl.SchedulerState = SchedulerStates.Disabled;
                }

                // These flags are cleared after the control's state is written, so any change
                // notification raised by that write is overridden and the dialog no longer treats
                // the schedule as modified.
                mScheduleHasBeenChanged = false;
                mSchedulerStateChanged = false;
                ScheduleModified = false;

                // Scheduler has been applied, so we can hide this panel
                HideSetOrGetSchedulePanel();
            }
        }


        private void GetScheduleFromNetwork()
        {
            // Asks the world's devices for their schedule. Success needs both the query and the
            // retrieval to work; any other outcome brings up the not-responding overlay with its
            // retry and use-local links.
            RetrieveScheduleForWorldCommand command = new RetrieveScheduleForWorldCommand(mWorld);

            command.Execute();

            if (command.WasSuccessfullyQueriedAndRetrieved)
            {
                // Kept for LoadNetworkSchedule, which builds events from it if the user chooses
                // the network copy.
                mRetrievedNetworkSchedule = command.RetreivedSchedule;

                // The control shows the network's enable state without the change counting as a
                // user edit.
                mIgnoreScheduleStateChanges = true;
                if (command.SchedulerIsEnabled)
                {
                    uxpScheduleEventControl.SchedulerState = SchedulerStates.Enabled;
                }
                else
                {
                    uxpScheduleEventControl.SchedulerState = SchedulerStates.Disabled;
                }
                mIgnoreScheduleStateChanges = false;

                // A match needs both the events and the enable state to agree with the world. Any
                // difference hands the choice to the user through the conflict overlay and leaves
                // the schedule flags as they were.
                if (!mWorld.DoesScheduleMatchXmlProxy(command.RetreivedSchedule, command.SchedulerIsEnabled))
                {
                    ShowNetworkOrLocalPanel();
                }
                else
                {
                    // When network and world agree, nothing is waiting to be sent, so all three
                    // schedule flags are cleared.
                    mScheduleHasBeenChanged = false;
                    mSchedulerStateChanged = false;
                    ScheduleModified = false;
                }
            }
            else
            {
                ShowNetworkNotRespondingPanel();
            }
        }

        /// <summary>
        /// Loads the recently received schedule.
        /// </summary>
        private void LoadNetworkSchedule()
        {
            // The world's events are kept in the list but marked deleted, and the network events
            // are appended after them. Apply executes both groups, so the old events are removed
            // and the network ones added.
            foreach (UpdatableScheduleEvent scheduleEvent in mLoadedScheduleEventList)
            {
                scheduleEvent.IsDeleted = true;
            }

            mLoadedScheduleEventList.AddRange(UpdatableScheduleEvent.GenerateUpdatableScheduleEventsFromXMLProxy(mWorld, mRetrievedNetworkSchedule));

            // Loading the control shows the world's scheduler state; the network's, set by
            // GetScheduleFromNetwork, is put back so that Apply takes it.
            SchedulerStates networkSchedulerState = uxpScheduleEventControl.SchedulerState;
            LoadScheduleEventControl();
            uxpScheduleEventControl.SchedulerState = networkSchedulerState;
            // These flags make Apply write the loaded events and state into the world.
            // mUsingNetworkSchedule is set last, so a state-change notification from the
            // assignment above cannot leave it false; while true, it stops SetEntityDetail from
            // sending this schedule back to the network.
            mScheduleHasBeenChanged = true;
            mSchedulerStateChanged = true;
            ScheduleModified = true;
            mUsingNetworkSchedule = true;
        }

        /// <summary>
        /// Sets the backend Scheduler state to unknown, to make it "change" when set.
        /// </summary>
        private void SetSchedulerStateToUnknown()
        {
            uxpScheduleEventControl.SchedulerState = SchedulerStates.Unknown;
        }

        /// <summary>
        /// Should whenever a world is selected to display. If it does not have the current schedule loaded it 
        /// will load this. 
        /// </summary>
        private void RequestScheduleAndUpdateScheduleControlsForTheFirstTime()
        {
            // A fetch is attempted only when a configuration is present and no update is in
            // progress; otherwise the schedule control shows its recompile label and nothing is
            // fetched.
            if (LocalConfigurationIsPresentAndMatchesScheduler())
            {
                // Marked as retrieved before the fetch, whatever its outcome, so the tab-change
                // handlers do not start another. After a failure, retries go through the
                // not-responding overlay.
                mScheduleHasBeenRetrieved = true;
                // The interrogating overlay is visible only while this synchronous fetch runs.
                ShowInterrogatingNetworkPanel();
                GetScheduleFromNetwork();
                HideInterrogatingNetworkPanel();
            }
            else
            {
                // Present error message.
                uxpScheduleEventControl.ShowSchedulerRequiresRecompileLabel();
            }
        }

        private void ShowLiveControlUnavailable()
        {
            // Chooses what the unavailable overlay shows from the world's time sync master.
            // mustBeReleaseAll flags a disagreement between the config's release status and this
            // GUI's; mustBeReleaseNone flags a config from a build this GUI cannot match. If the
            // master information cannot be read, the overlay is left as it was.
            bool mustBeReleaseAll = false;
            bool mustBeReleaseNone = false;
            DeviceTypeId deviceTypeId = new DeviceTypeId();
            DateTime lastCommunicated = new DateTime();
            ConfigId controllerConfigId = new ConfigId();

            // The ref arguments are filled in by the service; when it returns false, nothing in
            // this block runs and the defaults above go unused.
            if (TimesyncService.GetTimeSyncMasterInformationForWorld(mWorld.Id, ref deviceTypeId, ref lastCommunicated, ref controllerConfigId))
            {
                if (deviceTypeId.DeviceType == DeviceType.MS1)
                {
                    // Release status must agree on both sides: a config created by a release build
                    // needs a release GUI, and one created otherwise needs a non-release GUI. For
                    // example, a release-built config opened in a non-release GUI sets
                    // mustBeReleaseAll.
                    if (controllerConfigId.WasCreatedWithAReleaseVersion)
                    {
                        if (!Project.IsTeltetiaReleaseVersion)
                        {
                            mustBeReleaseAll = true;
                        }
                    }
                    else
                    {
                        if (Project.IsTeltetiaReleaseVersion)
                        {
                            mustBeReleaseAll = true;
                        }
                    }

                    uint guiBuildNumber = controllerConfigId.GUIBuildNumber; // HS61 mb1 will be GUIBuildNumber = 0
                    // Set when a release GUI meets build number 0, or when the config records a
                    // GUI build number above this GUI's version number, such as a controller
                    // configured by a later GUI.
                    if ((guiBuildNumber == 0 && Project.IsTeltetiaReleaseVersion) ||
                        guiBuildNumber > AssemblyInfoService.VersionNumber)
                    {
                        mustBeReleaseNone = true;
                    }

                    // Check for matching version mismatches
                    if (!mustBeReleaseAll && !mustBeReleaseNone)
                    {
                        // Both checks pass, so the general message that the configuration version
                        // must match the GUI is shown.
                        mLiveControlUnavailbleControlPanel.SetUnavailableReason(Resources.IdScheduleControlIsUnavailableUnlessTheConfigurationVersionOfTheSystemMatchesTheGUI);
                    }
                    else
                    {
                        mLiveControlUnavailbleControlPanel.SetMismatchType(mustBeReleaseAll, mustBeReleaseNone);
                    }
                }
                else
                {
                    // The time sync master is not an MS1, so the reason given is that no MS1 is
                    // configured in this world.
                    mLiveControlUnavailbleControlPanel.SetUnavailableReason(Resources.IdScheduleControlIsUnavailableAsAnMS1IsNotConfiguredInThisWorld);
                }

                // Shown only when the master information was obtained.
                mLiveControlUnavailbleControlPanel.Visible = true;
            }

            // Ensure always brings to the front as an MB1 and MS1 can be in the universe
            mNoMB1sInWorldSchedulerLiveControlPanel.BringToFront();
        }

        private void HideLiveControlUnavailable()
        {
            mLiveControlUnavailbleControlPanel.Visible = false;
        }


        #endregion

        #region Internal methods

        /// <summary>
        /// Adds the world.
        /// </summary>
        /// <param name="world">The world to add.</param>
        private void AddWorld(World world)
        {
            // Dictionary.Add throws if the world is already a key, so each world must pass through
            // here once; SetFormDetail and OnWorldAdded are the callers.
            zoneCategories.Add(world, new List<UpdatableZoneCategory>());

            foreach (Category zoneCategory in world.ZoneCategories)
            {
                zoneCategories[world].Add(new UpdatableZoneCategory(zoneCategory, false));
            }

            zones.Add(world, new List<UpdatableZone>());

            foreach (Zone zone in world.Zones)
            {
                // Find with the delegate returns the first wrapper whose underlying category is
                // the zone's category, compared by reference.
                UpdatableZoneCategory category = zoneCategories[world].Find(
                    delegate(UpdatableZoneCategory match)
                    {
                        return match.ZoneCategory == zone.Category;
                    });

                if (category == null)
                {
                    // A zone whose category has no wrapper falls back to the world's first
                    // category. This indexing needs the world to have at least one zone category.
                    category = zoneCategories[world][0];
                }

                zones[world].Add(new UpdatableZone(zone, category, false));
            }

            // Raised after both lists are filled, so subscribers can already read the new world's
            // categories and zones.
            RaiseWorldAddedEvent(world);
        }

        /// <summary>
        /// Updates the world.
        /// </summary>
        /// <param name="world">The world update as a result of a worldUpdated event that is not the updatable world</param>
        private void UpdateWorld(World world)
        {
            // Only the event and the child controls are updated; the zone wrappers follow their
            // own zone notifications.
            RaiseWorldUpdatedEvent(world);
        }

        /// <summary>
        /// Deletes the world.
        /// </summary>
        /// <param name="world">The world to delete.</param>
        private void DeleteWorld(World world)
        {
            // Dictionary.Remove returns false for a missing key, so deleting a world that was
            // never added changes nothing in the dictionaries.
            zones.Remove(world);
            zoneCategories.Remove(world);
            RaiseWorldDeletedEvent(world);
            uxpPageCodeCreationControl.DeleteWorld(world);
            uxpScheduleEventControl.DeleteWorld(world);
        }

        /// <summary>
        /// Initializes the world zone categories.
        /// </summary>
        /// <param name="world">The world.</param>
        private void InitializeWorldZoneCategories(World world)
        {
            // Builds the category half of AddWorld's work under the same rule: the world must not
            // already be a key.
            zoneCategories.Add(world, new List<UpdatableZoneCategory>());

            foreach (Category zoneCategory in world.ZoneCategories)
            {
                zoneCategories[world].Add(new UpdatableZoneCategory(zoneCategory, false));
            }
        }

        private void UpdateZoneSplitText()
        {
            // The spinner holds the highest ordinary zone id, and the label reports how many ids
            // remain above it for emergency zones. With the designer default of 200 the text gets
            // 55 (255 − 200); the minimum of 1 gives 254, and at the maximum of 255 no emergency
            // range is left.
            if (numericSpinZoneIDSplit.Value < 255)
            {
                emergencyZoneIDRangeXto255Lable.Text = string.Format(Resources.IdEmergencyZoneIDRange1ToX, 255 - (int)numericSpinZoneIDSplit.Value);
            }
            else
            {
                emergencyZoneIDRangeXto255Lable.Text = Resources.IdNoEmergencyZoneIDRangeAvailable;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Adds the zone.
        /// </summary>
        /// <param name="zone">The zone to add.</param>
        public void AddZone(UpdatableZone zone)
        {
            // zone.World must already be a key, as it is for every world passed to AddWorld;
            // otherwise the indexer throws KeyNotFoundException.
            zones[zone.World].Add(zone);
            RaiseZoneAddedEvent(zone);
        }

        /// <summary>
        /// Deletes the zone.
        /// </summary>
        /// <param name="zone">The zone to delete.</param>
        public void DeleteZone(UpdatableZone zone)
        {
            // Only a zone that was never saved is taken out of the list. A zone that already
            // exists stays, and SetEntityDetail's last pass executes the entries whose IsDeleted
            // is set. The deletion is announced in both cases.
            if (zone.IsNew)
            {
                zones[zone.World].Remove(zone);
            }

            RaiseZoneDeletedEvent(zone);
        }

        /// <summary>
        /// Adds the zone categories.
        /// </summary>
        /// <param name="category">The zone category to add.</param>
        public void AddZoneCategory(UpdatableZoneCategory category)
        {
            // Categories added through this method always belong to the edited world.
            zoneCategories[mWorld].Add(category);
        }

        /// <summary>
        /// Removes the zone category.
        /// </summary>
        /// <param name="category">The zone category to remove.</param>
        public void RemoveZoneCategory(UpdatableZoneCategory category)
        {
            // Same rule as DeleteZone: a category that was never saved is dropped, and an existing
            // one stays for Apply's deletion pass.
            if (category.IsNew)
            {
                zoneCategories[mWorld].Remove(category);
            }
        }

        #endregion

        #region Zone callbacks

        /// <summary>
        /// Adds the zone category from another world.
        /// </summary>
        /// <param name="category">The category.</param>
        private void AddZoneCategoryFromAnotherWorld(Category category)
        {
            // The world's key is created the first time the world is seen. After that, a new
            // wrapper is appended on every call, whether or not one for the category is already
            // present.
            if (!zoneCategories.ContainsKey(category.World))
            {
                zoneCategories.Add(category.World, new List<UpdatableZoneCategory>());
            }

            zoneCategories[category.World].Add(new UpdatableZoneCategory(category, false));
        }

        /// <summary>
        /// Adds the zone from another world.
        /// </summary>
        /// <param name="zone">The zone.</param>
        private void AddZoneFromAnotherWorld(Zone zone)
        {
            AddZoneCategoryFromAnotherWorld(zone.Category);

            // Find returns the first wrapper for the category, so the zone is linked to the
            // earliest wrapper added for it.
            UpdatableZoneCategory zoneCategory = zoneCategories[zone.World].Find(
                delegate(UpdatableZoneCategory match)
                {
                    return match.ZoneCategory == zone.Category;
                });

            // Zones from other worlds already exist, so they are wrapped without the new flag.
            // Because their world is not mWorld, the raise passes them to the page code control
            // only.
            UpdatableZone updatableZone = new UpdatableZone(zone, zoneCategory, false);
            zones[zone.World].Add(updatableZone);

            RaiseZoneAddedEvent(updatableZone);
        }

        /// <summary>
        /// Updates the zone from another world.
        /// </summary>
        /// <param name="zone">The zone.</param>
        private void UpdateZoneFromAnotherWorld(Zone zone)
        {
            AddZoneCategoryFromAnotherWorld(zone.Category);

            // The zone must already have a wrapper from AddWorld or AddZoneFromAnotherWorld,
            // because the lines below use the result of Find without a null check.
            UpdatableZone updatableZone = zones[zone.World].Find(
                delegate(UpdatableZone match)
                {
                    return match.Zone == zone;
                });

            UpdatableZoneCategory zoneCategory = zoneCategories[zone.World].Find(
                delegate(UpdatableZoneCategory match)
                {
                    return match.ZoneCategory == zone.Category;
                });

            // Only the category, name, id and description are copied into the wrapper before the
            // change is announced.
            updatableZone.ZoneCategory = zoneCategory;
            updatableZone.Name = zone.Name;
            updatableZone.Id = zone.Id;
            updatableZone.Description = zone.Description;
            RaiseZoneUpdatedEvent(updatableZone);
        }

        /// <summary>
        /// Deletes the zone from another world.
        /// </summary>
        /// <param name="zone">The zone.</param>
        private void DeleteZoneFromAnotherWorld(Zone zone)
        {
            // Find gives null when the zone has no wrapper; List.Remove then returns false and
            // leaves the list unchanged.
            UpdatableZone updatableZone = zones[zone.World].Find(
                delegate(UpdatableZone match)
                {
                    return match.Zone == zone;
                });

            zones[zone.World].Remove(updatableZone);
            RaiseZoneDeletedEvent(updatableZone);
        }

        /// <summary>
        /// Stops the audio players (emergency or otherwise.
        /// </summary>
        private void StopAudioPlayers()
        {
            // Every control that plays audio is stopped. The tab-change handlers call this, so
            // playback does not continue behind a page that is no longer shown.
            uxpPageCodeCreationControl.StopAudio();
            uxpEmergencyMessageCreationControl.StopAudio();
            uxpTtsConfigurationControl.StopAudio();
            uxpVTPAudioFileCreationControl.StopAudio();
        }

        #endregion

        protected override void ApplySecuritySettings()
        {
            // Base settings apply first. The three configuration tiers are tested from widest to
            // narrowest and only the first match applies; a user with none of the three leaves the
            // controls as they were loaded.
            base.ApplySecuritySettings();

            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(Teltetia.Gui.Security.PropertyDialogsEditConfigurationFeature)))
            {
                // Full edit rights: every configuration control gets full functionality and the
                // options fields are enabled, while the LAN4 link stays tied to the universe's
                // live interworld setting.
                uxpPageCodeCreationControl.SecurityMode = PageCodeCreationControl.SecurityModes.FullFunctionality;
                uxpZoneCreationControl.SecurityMode = ZoneCreationControl.SecurityModes.FullFunctionality;

                uxpEmergencyMessageCreationControl.SecurityMode = EmergencyMessageCreationControl.SecurityModes.FullFunctionality;
                uxpEmergencyZoneCreationControl.SecurityMode = EmergencyZoneCreationControl.SecurityModes.FullFunctionality;
                uxpEmergencyPageCodeCreationControl.SecurityMode = EmergencyPageCodeCreationControl.SecurityModes.FullFunctionality;

                uxpTtsConfigurationControl.SecurityMode = TtsSequenceConfigurationControl.SecurityModes.FullFunctionality;
                uxpVTPAudioFileCreationControl.SecurityMode = VTPAudioFileCreationControl.SecurityModes.FullFunctionality;
                uxpAudiaInputSourceCreationControl.Restricted = false;

                txtNtpAddress.Enabled = true;
                cboTimeZone.Enabled = true;
                txtSystemMute.Enabled = true;

                // InterWorld Links settings
                uplinkComboBox.Enabled = true;
                downLinkComboBox.Enabled = true;
                linkComboBox.Enabled = Project.Universe.EnabledLiveStreamInterWorldPaging;

            }
            else if (SecurityService.CurrentUserHasPermissionForFeature(typeof(Teltetia.Gui.Security.WorldDialogEditConfigurationEN54AccessLevel3Feature)))
            {
                // EN54 access level 3: paging, zones, TTS and VTP are read-only, emergency
                // messages, zones and page codes get their limited emergency modes, and the
                // options fields, zone split and preambles are locked.
                uxpPageCodeCreationControl.SecurityMode = PageCodeCreationControl.SecurityModes.ReadOnly;
                uxpZoneCreationControl.SecurityMode = ZoneCreationControl.SecurityModes.ReadOnly;

                uxpEmergencyMessageCreationControl.SecurityMode = EmergencyMessageCreationControl.SecurityModes.EN54;
                uxpEmergencyZoneCreationControl.SecurityMode = EmergencyZoneCreationControl.SecurityModes.LimitedEmergencyFunctionality;
                uxpEmergencyPageCodeCreationControl.SecurityMode = EmergencyPageCodeCreationControl.SecurityModes.LimitedEmergencyFunctionality;

                uxpTtsConfigurationControl.SecurityMode = TtsSequenceConfigurationControl.SecurityModes.ReadOnly;
                uxpVTPAudioFileCreationControl.SecurityMode = VTPAudioFileCreationControl.SecurityModes.ReadOnly;
                uxpAudiaInputSourceCreationControl.Restricted = true;

                txtNtpAddress.Enabled = false;
                cboTimeZone.Enabled = false;
                txtSystemMute.Enabled = false;


                // InterWorld Links settings
                uplinkComboBox.Enabled = false;
                downLinkComboBox.Enabled = false;
                linkComboBox.Enabled = false;

                numericSpinZoneIDSplit.Enabled = false;
                preamblePanel.Enabled = false;
            }
            else if (SecurityService.CurrentUserHasPermissionForFeature(typeof(Teltetia.Gui.Security.PropertyDialogsViewConfigurationFeature)))
            {
                // View only: every configuration control is read-only and the whole options page
                // is locked, including the system mute reset button.
                uxpPageCodeCreationControl.SecurityMode = PageCodeCreationControl.SecurityModes.ReadOnly;
                uxpZoneCreationControl.SecurityMode = ZoneCreationControl.SecurityModes.ReadOnly;

                uxpEmergencyMessageCreationControl.SecurityMode = EmergencyMessageCreationControl.SecurityModes.ReadOnly;
                uxpEmergencyZoneCreationControl.SecurityMode = EmergencyZoneCreationControl.SecurityModes.ReadOnly;
                uxpEmergencyPageCodeCreationControl.SecurityMode = EmergencyPageCodeCreationControl.SecurityModes.ReadOnly;

                uxpTtsConfigurationControl.SecurityMode = TtsSequenceConfigurationControl.SecurityModes.ReadOnly;
                uxpVTPAudioFileCreationControl.SecurityMode = VTPAudioFileCreationControl.SecurityModes.ReadOnly;
                uxpAudiaInputSourceCreationControl.Restricted = true;

                txtNtpAddress.Enabled = false;
                cboTimeZone.Enabled = false;
                txtSystemMute.Enabled = false;

                // InterWorld Links settings
                uplinkComboBox.Enabled = false;
                downLinkComboBox.Enabled = false;
                linkComboBox.Enabled = false;

                btnResetToDefault.Enabled = false;
                numericSpinZoneIDSplit.Enabled = false;
                preamblePanel.Enabled = false;
            }

            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(Teltetia.Gui.Security.PropertyDialogsEditZoneLiveControlFeature)))
            {
                // Zone live control is editable or view-only according to the user's rights. With
                // neither right, the not-configured overlay is taken off the page.
                zoneLiveControl.Restricted = false;
            }
            else if (SecurityService.CurrentUserHasPermissionForFeature(typeof(Teltetia.Gui.Security.PropertyDialogsViewZoneLiveControlFeature)))
            {
                zoneLiveControl.Restricted = true;
            }
            else
            {
                zoneLiveControlPropertyTabPage.Controls.Remove(mWorldNotConfiguredZonePanel);
            }

            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(Teltetia.Gui.Security.WorldDialogEditScheduleFeature)))
            {
                // The scheduler is editable or view-only according to the user's rights. With
                // neither right, its page is removed from the live control tab.
                uxpScheduleEventControl.Restricted = false;
            }
            else if (SecurityService.CurrentUserHasPermissionForFeature(typeof(Teltetia.Gui.Security.WorldDialogViewScheduleFeature)))
            {
                uxpScheduleEventControl.Restricted = true;
            }
            else
            {
                propertyTabControl2.RemovePage(schedulerPropertyTabPage);
            }

            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(Teltetia.Gui.Security.WorldDialogEditConfigurationEN54AccessLevel3Feature)) ||
                SecurityService.CurrentUserHasPermissionForFeature(typeof(Teltetia.Gui.Security.PropertyDialogsEditZoneLiveControlFeature)) ||
                SecurityService.CurrentUserHasPermissionForFeature(typeof(Teltetia.Gui.Security.WorldDialogEditScheduleFeature)))
            {
                // Saving is enabled when the user may edit EN54 emergency configuration, zone live
                // control or the schedule; otherwise the indicator is left as the base settings
                // set it.
                deviceDialogStateIndicator.SaveEnabled = true;
                deviceDialogStateIndicator.SaveRestricted = false;
            }
        }

        /// <summary>
        /// Validates the form details.
        /// </summary>
        /// <returns>True if the details entered in the current dialog are valid else false.</returns>
        protected override bool ValidateFormDetails()
        {
            // validation code
            int eventCount = 0;
            // Every check below runs even after a failure, so the user sees all problems at once;
            // valid turns false at the first failure and stays false.
            bool valid = true;
            List<string> failureMessages = new List<string>();

            // Now Validate that the zone split id will work
            foreach (ValidationMessage validationMessage in ValidationRuleZoneSplitId.Validate(mWorld, (int)numericSpinZoneIDSplit.Value, uxpZoneCreationControl.HighestZoneId, uxpEmergencyZoneCreationControl.HighestZoneId))
            {
                // The rule compares the split value with the highest ids in use in the zone and
                // emergency zone controls; each message it yields counts as a failure.
                failureMessages.Add(validationMessage.Message);
                valid = false;
            }

            // Validate all page codes
            foreach (UpdatablePageCode page in uxpPageCodeCreationControl.PageCodes)
            {
                if (!page.IsDeleted)
                {
                    // Page numbers are shown with three digits in the messages, so page 7 reads
                    // "007".
                    string pageString = page.PageNo.ToString("000");
                    if (!ValidationToolCheckStringCharacters.Validate(page.Name, false))
                    {
                        failureMessages.Add(string.Format(Resources.IdPageCodeNameHasInvalidCharacters, pageString));
                        valid = false;
                    }

                    // Check the zone count
                    if (page.Zones.Count == 0)
                    {
                        // A text already in the list is not added again, although valid is still
                        // cleared for each offending page; the same Contains pattern recurs below.
                        string zoneMessage = string.Format(Resources.IdWorldValidationPageCodeHasNoZones, pageString);

                        // Checking by preventing duplicates
                        if (!failureMessages.Contains(zoneMessage))
                        {
                            failureMessages.Add(zoneMessage);
                        }

                        valid = false;
                    }

                    // Check Interworld PageCode Validation (if used)
                    Core.PageCode fakeCorePageCode = new Teltetia.Core.PageCode();
                    // A throwaway core PageCode is built only for the interworld rule. It carries
                    // the page's world, one bare Zone for each selected zone, recording that
                    // zone's world, and the live streaming and store-and-forward settings. It is
                    // never added to a world.
                    fakeCorePageCode.World = page.World;
                    foreach (UpdatableZone zone in page.Zones)
                    {
                        Core.Zone coreZone = new Teltetia.Core.Zone();
                        coreZone.World = zone.World;
                        fakeCorePageCode.Zones.Add(coreZone);
                    }
                    fakeCorePageCode.StreamLiveToRemoteWorlds = page.EnabledStreamLiveToRemoteWorlds;
                    fakeCorePageCode.StoreAndForward = page.StoreAndForward;

                    // Interworld Audio only supports one world at a time.
                    string interWorldValidation = ValidationRulePageCodeZoneAllocation.ValidatePageCodeInterworldPaging(fakeCorePageCode);
                    // A non-null result is the rule's failure message.
                    if (interWorldValidation != null)
                    {
                        failureMessages.Add(interWorldValidation);
                        valid = false;
                    }

                    // Check the audio file count
                    if (page.RecordedAnnouncement && page.PageCodeAudioFiles.Count == 0)
                    {
                        // Only recorded-announcement page codes are required to have audio files.
                        string fileMessage = string.Format(Resources.IdWorldValidationPageCodeHasNoAudioFiles, pageString);

                        // Checking by preventing duplicates
                        if (!failureMessages.Contains(fileMessage))
                        {
                            failureMessages.Add(fileMessage);
                        }

                        valid = false;
                    }

                }
            }

            // Validate world id
            if (mWorld.Id != cbId.HexID)
            {
                // A world id change is refused while a dialog for any hardware device in this
                // world is open. The open views are searched until the first such device is found.
                bool showDeviceIdMessage = false;

                foreach (UniverseEntity entity in DialogController.OpenViews.Keys)
                {
                    HardwareDevice device = entity as HardwareDevice;
                    if (device != null && device.World == mWorld)
                    {
                        showDeviceIdMessage = true;
                        break;
                    }
                }

                if (showDeviceIdMessage)
                {
                    failureMessages.Add(string.Format(Resources.IdWorldIdCannotBeChangedIfAnyDialogsForDevicesInThisWorldAreOpen));
                    valid = false;
                }
            }

            // validation for world schedule events
            foreach (UpdatableScheduleEvent scheduleEvent in ScheduleEventList)
            {
                if (!scheduleEvent.IsDeleted)
                {
                    // Only events not marked deleted are counted against
                    // SystemLimits.MaxScheduleEvents.
                    ++eventCount;
                    bool eventValid = false;

                    // The event needs a day
                    if (scheduleEvent.UsingDaysOfWeek)
                    {
                        // Day-of-week events need at least one active day and at least one active
                        // week of the month; day-of-month events need at least one active day of
                        // the month. eventValid is reused and reset between these checks.
                        for (int i = 0; i < scheduleEvent.ActiveDaysOfWeek.Length; ++i)
                        {
                            if (scheduleEvent.ActiveDaysOfWeek[i])
                            {
                                eventValid = true;
                            }
                        }

                        if (!eventValid)
                        {
                            failureMessages.Add(string.Format(Resources.IdWorldDialogScheduleEventMustHaveDayOfWeek, scheduleEvent.Description));
                            valid = false;
                        }

                        eventValid = false;

                        // The event needs a week
                        for (int i = 0; i < scheduleEvent.ActiveWeeksOfMonth.Length; ++i)
                        {
                            if (scheduleEvent.ActiveWeeksOfMonth[i])
                            {
                                eventValid = true;
                            }
                        }

                        if (!eventValid)
                        {
                            failureMessages.Add(string.Format(Resources.IdWorldDialogScheduleEventMustHaveWeekOfMonth, scheduleEvent.Description));
                            valid = false;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < scheduleEvent.ActiveDaysOfMonth.Length; ++i)
                        {
                            if (scheduleEvent.ActiveDaysOfMonth[i])
                            {
                                eventValid = true;
                            }
                        }

                        if (!eventValid)
                        {
                            failureMessages.Add(string.Format(Resources.IdWorldDialogScheduleEventMustHaveDayOfMonth, scheduleEvent.Description));
                            valid = false;
                        }
                    }

                    // Every event, in either mode, needs at least one active month.
                    eventValid = false;
                    // The event needs a month
                    for (int i = 0; i < scheduleEvent.ActiveMonthsOfYear.Length; ++i)
                    {
                        if (scheduleEvent.ActiveMonthsOfYear[i])
                        {
                            eventValid = true;
                        }
                    }

                    if (!eventValid)
                    {
                        failureMessages.Add(string.Format(Resources.IdWorldDialogScheduleEventMustHaveMonthOfYear, scheduleEvent.Description));
                        valid = false;
                    }

                    switch (scheduleEvent.EventType)
                    {
                        case ScheduleEventType.Background:
                            {
                                // The as-cast guards each case: an event whose EventType does not
                                // match its class skips that case's checks.
                                UpdatableBackgroundEvent backgroundEvent = scheduleEvent as UpdatableBackgroundEvent;
                                if (backgroundEvent == null)
                                {
                                    break;
                                }

                                // A background event needs at least one zone, and its first zone
                                // must have a source channel. Every zone must also have a channel,
                                // one of that zone's background channels.
                                if (backgroundEvent.BackgroundZoneList.Count == 0 || backgroundEvent.BackgroundZoneList[0].BackgroundSourceChannel == null)
                                {
                                    failureMessages.Add(string.Format(Resources.IdWorldDialogBackgroundEventMustHaveZoneAndBackgroundSourceAssigned, backgroundEvent.Description));
                                    valid = false;
                                }

                                // Each zone needs a source channel, and that channel must be one
                                // of the zone's own background channels. The missing-channel text
                                // is the same as the one above, so Contains keeps it from
                                // appearing twice for the same event.
                                if (backgroundEvent.BackgroundZoneList.Count > 0)
                                {
                                    // Verify all the background Zones
                                    foreach (UpdatableBackgroundEventSourceZone updatezone in backgroundEvent.BackgroundZoneList)
                                    {
                                        if (updatezone.BackgroundSourceChannel == null)
                                        {
                                            string sourceMessage = string.Format(Resources.IdWorldDialogBackgroundEventMustHaveZoneAndBackgroundSourceAssigned, backgroundEvent.Description);
                                            if (!failureMessages.Contains(sourceMessage))
                                            {
                                                failureMessages.Add(sourceMessage);
                                            }
                                            valid = false;
                                        }
                                        else if (!updatezone.Zone.BackgroundChannels.Contains(updatezone.BackgroundSourceChannel))
                                        {
                                            failureMessages.Add(string.Format(Resources.IdWorldDialogBackgroundEventBackgroundChannelNotAssignedToZone, updatezone.BackgroundSourceChannel.Name, updatezone.Zone.Name, backgroundEvent.Description));
                                            valid = false;
                                        }
                                    }
                                }
                            }
                            break;

                        case ScheduleEventType.ControlHandle:
                            {
                                UpdatableControlHandleEvent controlHandleEvent = scheduleEvent as UpdatableControlHandleEvent;
                                // The case passes when the list has entries; only an empty control
                                // handle list is reported.
                                if (controlHandleEvent == null || controlHandleEvent.ControlHandleList.Count > 0)
                                {
                                    break;
                                }

                                failureMessages.Add(string.Format(Resources.IdWorldDialogControlHandleEventMustHaveControlHandleAssigned, controlHandleEvent.Description));
                                valid = false;
                            }
                            break;

                        case ScheduleEventType.RecordedAnnouncement:
                            {
                                UpdatableRecordedAnnouncementEvent recordedAnnouncementEvent = scheduleEvent as UpdatableRecordedAnnouncementEvent;
                                if (recordedAnnouncementEvent == null)
                                {
                                    break;
                                }

                                // Scheduled announcements must stay below the emergency priority
                                // threshold. If the threshold were 100, the message would give the
                                // allowed range as 1 to 99, and a priority of 100 would fail.
                                if (recordedAnnouncementEvent.Priority >= Project.Universe.EmergencyPriorityThreshold)
                                {
                                    string message = string.Format(Resources.IdPagingPriorityIsOutsideTheRegularPagingPriorityRange, recordedAnnouncementEvent.Priority, 1, Project.Universe.EmergencyPriorityThreshold - 1);
                                    message = string.Format("{0} \"{1}\" {2}", Resources.IdRecordedAnnouncementEvent, recordedAnnouncementEvent.Description, message);
                                    failureMessages.Add(message);
                                    valid = false;
                                }

                                if (recordedAnnouncementEvent.ZoneList.Count == 0)
                                {
                                    failureMessages.Add(string.Format(Resources.IdWorldDialogRecordedAnnouncementEventMustHaveZoneAssigned, recordedAnnouncementEvent.Description));
                                    valid = false;
                                }

                                if (recordedAnnouncementEvent.AudioFileList.Count == 0)
                                {
                                    failureMessages.Add(string.Format(Resources.IdWorldDialogRecordedAnnouncementEventMustHaveAudioFileAssigned, recordedAnnouncementEvent.Description));
                                    valid = false;
                                }

                                // Events that repeat every X minutes skip the length check. The
                                // others sum the lengths of their files in seconds and fail above
                                // 1800, which is 30 minutes; three files of 700 seconds give 2100
                                // and fail.
                                if (recordedAnnouncementEvent.RepeatMode != ScheduleEventRepeatMode.RepeatEveryXMins)
                                {
                                    float totalAudioLength = 0;
                                    foreach (RecordedAnnouncementAudioFile audioFile in recordedAnnouncementEvent.AudioFileList)
                                    {
                                        totalAudioLength += AudioFileService.GetAudioFileStatus(audioFile.AudioFile).LengthInSeconds;
                                    }

                                    if (totalAudioLength > 1800)
                                    {
                                        failureMessages.Add(string.Format(Resources.IdWorldDialogRecordedAnnouncementEventExceedsMaxPageCodeLength, recordedAnnouncementEvent.Description, 1800));
                                        valid = false;
                                    }
                                }
                            }
                            break;

                        case ScheduleEventType.UserAudioInput:
                            {
                                UpdatableUserAudioInputEvent userAudioEvent = scheduleEvent as UpdatableUserAudioInputEvent;
                                if (userAudioEvent == null)
                                {
                                    break;
                                }

                                // Same priority rule as for recorded announcements, with the
                                // message prefixed by the user audio input event text and the
                                // event's description.
                                if (userAudioEvent.Priority >= Project.Universe.EmergencyPriorityThreshold)
                                {
                                    string message = string.Format(Resources.IdPagingPriorityIsOutsideTheRegularPagingPriorityRange, userAudioEvent.Priority, 1, Project.Universe.EmergencyPriorityThreshold - 1);
                                    message = string.Format("{0} \"{1}\" {2}", Resources.IdUserAudioInputEvent, userAudioEvent.Description, message);
                                    failureMessages.Add(message);
                                    valid = false;
                                }

                                if (userAudioEvent.ZoneList.Count == 0)
                                {
                                    failureMessages.Add(string.Format(Resources.IdWorldDialogUserAudioInputEventMustHaveZoneAssigned, userAudioEvent.Description));
                                    valid = false;
                                }

                                // A user audio input event needs an input channel as well as at
                                // least one zone.
                                if (userAudioEvent.InputChannel == null)
                                {
                                    failureMessages.Add(string.Format(Resources.IdWorldDialogUserAudioInputEventMustHaveInputChannelAssigned, userAudioEvent.Description));
                                    valid = false;
                                }
                            }
                            break;
                    }
                }
            }

            // schedule event count message
            if (eventCount > SystemLimits.MaxScheduleEvents)
            {
                // eventCount holds only non-deleted events; the message reports both the count and
                // the limit.
                failureMessages.Add(string.Format(Resources.IdWorldDialogScheduleEventsExceedMaxNumber, eventCount, SystemLimits.MaxScheduleEvents));
                valid = false;
            }

            // Validate the System Mute Text
            List<string> systemMuteFailureMessages = ValidationRuleSystemMuteAssigment.ValidateSystemMuteText(txtSystemMute.Text);
            // Every message returned by the system mute rule is added.
            if (systemMuteFailureMessages.Count > 0)
            {
                failureMessages.AddRange(systemMuteFailureMessages);
                valid = false;
            }

            // Each input not marked deleted needs at least one active channel. Only active channel
            // names are checked for invalid characters, and the channel key is named in the
            // message.
            foreach (UpdatableCobraNetBackgroundInput bgInput in uxpAudiaInputSourceCreationControl.AudiaBackgroundInputs)
            {
                if (!bgInput.IsDeleted)
                {
                    int activeChannels = 0;
                    foreach (KeyValuePair<byte, UpdatableCobraNetAudioInputBundleChannel> inputChannel in bgInput.InputChannels)
                    {
                        if (inputChannel.Value.Active)
                        {
                            activeChannels++;

                            if (!ValidationToolCheckStringCharacters.Validate(inputChannel.Value.Name, false))
                            {
                                failureMessages.Add(string.Format(Resources.IdContainsInvalidCharacters,string.Format("{0} '{1}' {2} {3}", Resources.IdTeltetiaCobraNetInput, bgInput.Name, Resources.IdChannel, inputChannel.Key)));
                                valid = false;
                            }
                        }
                    }

                    if (activeChannels == 0)
                    {
                        valid = false;
                        failureMessages.Add(string.Format(Resources.IdAudiaBackgroundInputHasNoActiveChannels, bgInput.Name, bgInput.Bundle));
                    }
                }
            }

            // PageCodes is the same list checked earlier; this pass adds the auto-repeat and live
            // page length rules.
            foreach (UpdatablePageCode page in PageCodes)
            {
                if (!page.IsDeleted)
                {
                    List<string> autoRepeatFailures = ValidationRulePageCodeHasValidAutoRepeatSettings.Validate(page.PageNo, page.AutoRepeat);
                    if (autoRepeatFailures.Count > 0)
                    {
                        failureMessages.AddRange(autoRepeatFailures);
                        valid = false;
                    }

                    // Recorded announcements use a different mechanism for max paging times.
                    if (!page.RecordedAnnouncement)
                    {
                        // The live length rule receives every setting that bears on an unbounded
                        // live page, including whether the page is interworld.
                        List<string> pageLengthFailures = ValidationRulePageCodeHasValidInfiniteLivePagingSettings.Validate(page.PageNo, page.LivePageLengthType, page.CustomLivePageLength, page.AutoRepeat.Enabled, page.DelayedRelease, page.StoreAndForward, page.IsInterworld(), page.EnabledStreamLiveToRemoteWorlds);
                        if (pageLengthFailures.Count > 0)
                        {
                            failureMessages.AddRange(pageLengthFailures);
                            valid = false;
                        }
                    }
                }
            }

            foreach (UpdatableTTSSequence page in Sequences)
            {
                if (!page.IsDeleted)
                {
                    // Auto-repeat failures for TTS sequences are identified by sequence name.
                    List<string> autoRepeatFailures = ValidationRuleTTSSequenceHasValidAutoRepeatSettings.Validate(page.Name, page.AutoRepeat);
                    if (autoRepeatFailures.Count > 0)
                    {
                        failureMessages.AddRange(autoRepeatFailures);
                        valid = false;
                    }
                }
            }

            // Validate all the emergency page codes
            foreach (UpdatableEmergencyPageCode page in EmergencyPageCodes)
            {
                if (!page.IsDeleted)
                {
                    // The emergency length rule takes the page code number, the length type, the
                    // custom length and store-and-forward.
                    List<string> pageLengthFailures = ValidationRuleEmergencyPageCodeHasValidInfiniteLivePagingSettings.Validate(page.PageCode, page.EmergencyPageLengthType, page.CustomPageLength, page.StoreAndForward);
                    if (pageLengthFailures.Count > 0)
                    {
                        failureMessages.AddRange(pageLengthFailures);
                        valid = false;
                    }
                }
            }

            // Validate all the emergency messages
            foreach (UpdatableEmergencyMessage page in uxpEmergencyMessageCreationControl.EmergencyMessages)
            {
                if (!page.IsDeleted)
                {
                    // check for unique emergency message names
                    foreach (UpdatableEmergencyMessage message2 in uxpEmergencyMessageCreationControl.EmergencyMessages)
                    {
                        // Each pair of live messages with equal names is found twice, once from
                        // each side; the Contains check leaves one message per name. The ==
                        // comparison is ordinal and case-sensitive.
                        if (!message2.IsDeleted && page != message2 && page.Name == message2.Name)
                        {
                            string message = string.Format(Resources.IdEmergencyMessageWithDuplicateNameFound, page.Name);

                            // Checking by preventing duplicates
                            if (!failureMessages.Contains(message))
                            {
                                failureMessages.Add(message);
                            }

                            valid = false;
                        }
                    }
                }
            }

            // Validate all the emergency page codes
            foreach (UpdatableEmergencyPageCode page in uxpEmergencyPageCodeCreationControl.PageCodes)
            {
                if (!page.IsDeleted)
                {
                    // Emergency page codes need at least one emergency zone; the number is padded
                    // to three digits, as for paging.
                    if (page.EmergencyZones.Count == 0)
                    {
                        string message = string.Format(Resources.IdWorldValidationEmergencyPageCodeHasNoZones, page.PageCode.ToString("000"));

                        // Checking by preventing duplicates
                        if (!failureMessages.Contains(message))
                        {
                            failureMessages.Add(message);
                        }

                        valid = false;
                    }

                    // Emergency page code names must pass the same character check as other names.
                    if (!ValidationToolCheckStringCharacters.Validate(page.Name, false))
                    {
                        failureMessages.Add(string.Format(Resources.IdContainsInvalidCharacters, string.Format("{0} '{1}'", Resources.IdEmergencyPageCode, page.Name)));
                        valid = false;
                    }
                }
            }

            // Validate all the tts sequences
            foreach (UpdatableTTSSequence sequence in uxpTtsConfigurationControl.Sequences)
            {
                if (!sequence.IsDeleted)
                {
                    // A live sequence needs at least one zone and at least one element; each
                    // message is added once.
                    if (sequence.Zones.Count == 0)
                    {
                        string message = string.Format(Resources.IdWorldValidationTTSSequenceHasNoZones, sequence.Name);

                        // Checking by preventing duplicates
                        if (!failureMessages.Contains(message))
                        {
                            failureMessages.Add(message);
                        }

                        valid = false;
                    }

                    if (sequence.Elements.Count == 0)
                    {
                        string message = string.Format(Resources.IdWorldValidationTTSSequenceHasNoElements, sequence.Name);

                        // Checking by preventing duplicates
                        if (!failureMessages.Contains(message))
                        {
                            failureMessages.Add(message);
                        }

                        valid = false;
                    }

                    // check for unique sequences
                    foreach (UpdatableTTSSequence checkSequence in uxpTtsConfigurationControl.Sequences)
                    {
                        // The duplicate-name check works as it does for emergency messages, so a
                        // pair of clashing names yields one message.
                        if (!checkSequence.IsDeleted && sequence != checkSequence && sequence.Name == checkSequence.Name)
                        {
                            string message = string.Format(Resources.IdTTSSequenceWithDuplicateNameFound, sequence.Name);

                            // Checking by preventing duplicates
                            if (!failureMessages.Contains(message))
                            {
                                failureMessages.Add(message);
                            }

                            valid = false;
                        }
                    }
                }
            }

            // Only the edited world's zones are checked, and the list is not filtered on
            // IsDeleted. The local input name is checked only when the zone uses a local input.
            foreach (UpdatableZone zone in zones[mWorld])
            {
                if (!ValidationToolCheckStringCharacters.Validate(zone.Name, false))
                {
                    failureMessages.Add(string.Format(Resources.IdContainsInvalidCharacters, string.Format("{0} {1} {2} '{3}'", Resources.IdZone, zone.Id, Resources.IdZoneName, zone.Name)));
                    valid = false;
                }

                if (zone.LocalInput && !ValidationToolCheckStringCharacters.Validate(zone.LocalInputName, false))
                {
                    failureMessages.Add(string.Format(Resources.IdContainsInvalidCharacters, string.Format("{0} {1} {2} '{3}'", Resources.IdZone, zone.Id, Resources.IdLocalInput, zone.LocalInputName)));
                    valid = false;
                }
            }

            // Verify only using world preambles if the radio button is checked!
            if (preamblePanel.WorldRadioButton.Checked)
            {
                // Preamble ranges are checked only when the world's own preambles are selected;
                // universe preambles are not checked here.
                if (!PreambleManager.ValidatePreambleRanges(preamblePanel.GetPreambleList()))
                {
                    failureMessages.Add(Resources.IdPreamblePrioritiesHaveConflictingRanges);
                    valid = false;
                }
            }

            if (failureMessages.Count > 0)
            {
                // One modal window lists every collected message; the caller acts on the returned
                // flag.
                FormValidationWindow failureWindow = new FormValidationWindow(failureMessages);
                failureWindow.ShowDialog();
            }

            return valid;
        }

        /// <summary>
        /// Updates the entity.
        /// </summary>
        public override void SetEntityDetail()
        {
            // Configuration is written only when ConfigModified is set, while schedule events and
            // the scheduler state are written either way. Order matters throughout: categories are
            // created before the items that use them, and deleted categories, zones and sequences
            // are executed only after the items that referred to them.
            if (ConfigModified)
            {
                base.SetEntityDetail();

                // Update world details.
                if (Project.Universe.GetWorldById(cbId.HexID) == null)
                {
                    // The id changes only when no world holds the new value. When the id is
                    // unchanged, GetWorldById finds mWorld itself and nothing happens.
                    IdManager.ChangeId(this, mWorld, cbId.HexID);
                }

                mWorld.Description = descriptionTextBox.Text;

                // set ntp address
                mWorld.NtpServerAddress = txtNtpAddress.Text;

                // set TimeZone
                mWorld.TimeZone = WindowsToLinuxTimeZoneMapping.GetUbuntuTimeZoneThatMatches(cboTimeZone.SelectedValue as TimeZoneInfo);

                // Set System Mute text
                mWorld.SystemMuteText = txtSystemMute.Text;

                // Set Interworld Link Qualities
                mWorld.UplinkQuality = (LinkQuality)uplinkComboBox.SelectedValue;
                // Each cast needs a selection in its combo. SelectedValue is the LinkQuality key
                // bound in LayoutForm.
                mWorld.DownlinkQuality = (LinkQuality)downLinkComboBox.SelectedValue;
                mWorld.LinkQuality = (LinkQuality)linkComboBox.SelectedValue;
            }

            // Need to store this now, as once we retrieve the schedule from the network it downgrades it to false
            bool forceScheduleUpdateToNetwork = false;
            // The schedule will be sent only if the world has an MS1, security is verified, the
            // schedule was modified, and the dialog's schedule is not the copy just taken from the
            // network.
            if (mWorld.MS1s.Count > 0 && NetworkService.IsSecurityVerified && ScheduleModified && !mUsingNetworkSchedule)
            {
                forceScheduleUpdateToNetwork = true;
            }

            // Both controls are told the form is closing before their lists are executed below.
            uxpPageCodeCreationControl.OnFormClosing();
            uxpTtsConfigurationControl.OnFormClosing();

            if (ConfigModified)
            {
                // Create preamble list
                mWorld.CustomPreambles = preamblePanel.WorldRadioButton.Checked;
                // The world's preamble list is replaced wholesale by the panel's list.
                mWorld.Preambles.Clear();
                mWorld.Preambles.AddRange(preamblePanel.GetPreambleList());

                // Update Inputs
                foreach (UpdatableCobraNetBackgroundInput input in uxpAudiaInputSourceCreationControl.AudiaBackgroundInputs)
                {
                    // Every input is executed, whether or not it is marked deleted.
                    input.Execute();
                }

                // process emergency messages
                foreach (UpdatableEmergencyMessage page in uxpEmergencyMessageCreationControl.EmergencyMessages)
                {
                    if (!page.IsDeleted)
                    {
                        page.Execute();
                    }
                }

                // empty out unused emergency zone categories
                foreach (UpdatableEmergencyZoneCategory category in uxpEmergencyZoneCreationControl.ZoneCategories)
                {
                    // A non-default emergency zone category that no zone points to is marked
                    // deleted; its deletion is executed later, after the zones.
                    if (uxpEmergencyZoneCreationControl.Zones.FindAll(
                        delegate(UpdatableEmergencyZone target)
                        {
                            return category == target.EmergencyZoneCategory;
                        }).Count == 0 && !category.IsDefaultCategory)
                    {
                        category.IsDeleted = true;
                    }
                }

                // add emergency zone categories
                foreach (UpdatableEmergencyZoneCategory zoneCategory in uxpEmergencyZoneCreationControl.ZoneCategories)
                {
                    // Surviving non-default categories are executed before the emergency zones
                    // that refer to them.
                    if (!zoneCategory.IsDeleted && !zoneCategory.IsDefaultCategory)
                    {
                        zoneCategory.Execute();
                    }
                }

                // empty out unused emergency page codes
                foreach (UpdatableEmergencyPageCodeCategory pageCategory in uxpEmergencyPageCodeCreationControl.EmergencyPageCodeCategories)
                {
                    // Unused non-default emergency page code categories are marked deleted by the
                    // same rule.
                    if (uxpEmergencyPageCodeCreationControl.PageCodes.FindAll(
                        delegate(UpdatableEmergencyPageCode target)
                        {
                            return pageCategory == target.EmergencyPageCodeCategory;
                        }).Count == 0 && !pageCategory.IsDefaultCategory)
                    {
                        pageCategory.IsDeleted = true;
                    }
                }

                // add emergency page code categories
                foreach (UpdatableEmergencyPageCodeCategory pageCategory in uxpEmergencyPageCodeCreationControl.EmergencyPageCodeCategories)
                {
                    if (!pageCategory.IsDeleted && !pageCategory.IsDefaultCategory)
                    {
                        pageCategory.Execute();
                    }
                }

                // process emergency zones
                foreach (UpdatableEmergencyZone zone in uxpEmergencyZoneCreationControl.Zones)
                {
                    // Emergency zones not marked deleted are added or updated here; deleted ones
                    // wait until after the emergency page codes.
                    if (!zone.IsDeleted)
                    {
                        zone.Execute();
                    }
                }

                // process emergency page codes
                foreach (UpdatableEmergencyPageCode page in uxpEmergencyPageCodeCreationControl.PageCodes)
                {
                    // Every emergency page code is executed here, deleted or not.
                    page.Execute();
                }

                // process VTP audio files
                mWorld.VTPAudioFiles.Clear();
                // The world's VTP audio files are replaced wholesale by the selection panel's
                // list.
                mWorld.VTPAudioFiles.AddRange(uxpVTPAudioFileCreationControl.SelectionPanel.VTPAudioFiles);

                // always remove unused world zone categories
                foreach (UpdatableEmergencyZoneCategory category in uxpEmergencyZoneCreationControl.ZoneCategories)
                {
                    if (category.IsDeleted)
                    {
                        // Deleted emergency zone categories are executed only after the zones and
                        // page codes that used them.
                        category.Execute();
                    }
                }

                // always remove unused world page categories
                foreach (UpdatableEmergencyPageCodeCategory pageCategory in uxpEmergencyPageCodeCreationControl.EmergencyPageCodeCategories)
                {
                    if (pageCategory.IsDeleted)
                    {
                        pageCategory.Execute();
                    }
                }

                // always remove unused emergency zones
                foreach (UpdatableEmergencyZone zone in uxpEmergencyZoneCreationControl.Zones)
                {
                    if (zone.IsDeleted)
                    {
                        zone.Execute();
                    }
                }

                // always remove emergency messages
                foreach (UpdatableEmergencyMessage page in uxpEmergencyMessageCreationControl.EmergencyMessages)
                {
                    if (page.IsDeleted)
                    {
                        page.Execute();
                    }
                }

                // empty out unused zone categories
                foreach (UpdatableZoneCategory category in zoneCategories[mWorld])
                {
                    // Zone categories of the edited world follow the same rule: a non-default
                    // category with no zone pointing to it is marked deleted. Zones marked deleted
                    // still count as users, since the list is not filtered.
                    if (!category.IsDefaultCategory && zones[mWorld].FindAll(
                        delegate(UpdatableZone match)
                        {
                            return category == match.ZoneCategory;
                        }).Count == 0)
                    {
                        category.IsDeleted = true;
                    }
                }

                // add zone categories early
                foreach (UpdatableZoneCategory category in zoneCategories[mWorld])
                {
                    // Created before the zone loop below, so new zones can refer to them.
                    if (!category.IsDeleted && !category.IsDefaultCategory)
                    {
                        category.Execute();
                    }
                }

                // manually force the pagecode categories
                if (PageCodeModified)
                {
                    // empty out unused page categories
                    foreach (UpdatablePageCodeCategory category in PageCodeCategories)
                    {
                        // Page code categories are handled only when the page code control
                        // reported a change; unused non-default ones are marked deleted.
                        if (!category.IsDefaultCategory && PageCodes.FindAll(
                            delegate(UpdatablePageCode target)
                            {
                                return category == target.PageCodeCategory;
                            }).Count == 0)
                        {
                            category.IsDeleted = true;
                        }
                    }

                    // add page code categories early
                    foreach (UpdatablePageCodeCategory category in PageCodeCategories)
                    {
                        if (!category.IsDeleted && !category.IsDefaultCategory)
                        {
                            // Surviving page code categories are created before the page codes
                            // that use them.
                            category.Execute();
                        }
                    }
                }

                // add or modify zones
                foreach (UpdatableZone zone in zones[mWorld])
                {
                    // Live zones are added or updated here; deleted ones wait until after the
                    // schedule events, which hold zone lists of their own.
                    if (!zone.IsDeleted)
                    {
                        zone.Execute();
                    }
                }

                // manually force the pagecodes
                if (PageCodeModified)
                {
                    // add or modify paging page codes
                    foreach (UpdatablePageCode page in PageCodes)
                    {
                        // Once PageCodeModified is set, every page code, deleted ones included, is
                        // executed.
                        page.Execute();
                    }
                }

                // manually force the eemergency pagecodes
                if (EmergencyPageCodeModified)
                {
                    foreach (UpdatableEmergencyPageCode page in EmergencyPageCodes)
                    {
                        // These run only when the emergency page code control reported a change.
                        page.Execute();
                    }
                }

                // The spinner is limited to 1–255 by the designer, so the byte cast keeps the
                // value.
                mWorld.MaxZoneId = (byte)numericSpinZoneIDSplit.Value;
            }

            // add or modify events
            foreach (UpdatableScheduleEvent scheduleEvent in ScheduleEventList)
            {
                // Every event is executed, including those marked deleted by LoadNetworkSchedule,
                // whether or not the configuration changed.
                scheduleEvent.Execute();
            }

            if (ScheduleModified && mSchedulerStateChanged)
            {
                // The world's flag changes only when the state itself changed and the schedule
                // counts as modified; an Unknown state leaves it as it was.
                if (uxpScheduleEventControl.SchedulerState == SchedulerStates.Enabled)
                {
                    mWorld.SchedulerEnabled = true;
                }
                else if (uxpScheduleEventControl.SchedulerState == SchedulerStates.Disabled)
                {
                    mWorld.SchedulerEnabled = false;
                }
            }

            if (ConfigModified)
            {
                // always remove unused zone categories
                foreach (UpdatableZoneCategory category in zoneCategories[mWorld])
                {
                    if (category.IsDeleted)
                    {
                        // Deleted zone categories are executed only after the zones, page codes
                        // and schedule events that used them have been written.
                        category.Execute();
                    }
                }

                // manually force the pagecode categories
                if (PageCodeModified)
                {
                    // always remove unused page categories
                    foreach (UpdatablePageCodeCategory category in PageCodeCategories)
                    {
                        if (category.IsDeleted && !category.IsDefaultCategory)
                        {
                            // Deleted page code categories are removed only after the page codes
                            // that used them.
                            category.Execute();
                        }
                    }
                }

                // always remove TTS sequences
                foreach (UpdatableTTSSequence page in Sequences)
                {
                    // Every TTS sequence is executed here, after the zones that sequences refer
                    // to.
                    page.Execute();
                }

                // always remove deleted zones
                foreach (UpdatableZone zone in zones[mWorld])
                {
                    if (zone.IsDeleted)
                    {
                        // Deleted zones are executed last, once nothing written above still refers
                        // to them.
                        zone.Execute();
                    }
                }
            }

            // The schedule is sent immediately only when the configuration itself did not change
            // and a usable local configuration exists. Passing false narrows the send to the
            // scheduler state when no events changed.
            if (forceScheduleUpdateToNetwork && !ConfigModified && LocalConfigurationIsPresentAndMatchesScheduler())
            {
                SetScheduleFromDialog(false);
            }
        }

        /// <summary>
        /// Local configuration is present and matches the scheduler.
        /// </summary>
        /// <returns>True if present and matching else false.</returns>
        private bool LocalConfigurationIsPresentAndMatchesScheduler()
        {
            // True for any state except NoConfigPresent and ConfigUpdateInProgress, so both
            // Compiled and NeedsCompileForLiveControlChange count.
            return ConfigServerService.State != ConfigState.NoConfigPresent && ConfigServerService.State != ConfigState.ConfigUpdateInProgress;
        }

        /// <summary>
        /// Jump to the configuration specified in the paramteter.
        /// </summary>
        /// <param name="jump">The configuration to jump to.</param>
        public void JumpToLocation(BaseLocationJumpTo jump)
        {
            // page code
            if (jump.Entity is Core.PageCode)
            {
                // The entity's type picks the page and the item to select. The first matching
                // branch wins, and a type with no branch leaves the dialog as it is.
                propertyTabControl1.ActivatePage(propertyTabPage1);
                uxpPageCodeCreationControl.SelectPageCodeById((jump.Entity as Core.PageCode).PageNo);
            }
            // zone
            else if (jump.Entity is Core.Zone)
            {
                propertyTabControl1.ActivatePage(ptpZones);
                uxpZoneCreationControl.SelectZoneById((jump.Entity as Core.Zone).Id);
            }

            // emergency message
            else if (jump.Entity is Core.EmergencyMessage)
            {
                propertyTabControl1.ActivatePage(ptpEmergencyMessages);
                uxpEmergencyMessageCreationControl.SelectEmergencyMessage(jump.Entity as Core.EmergencyMessage);
            }

            // emergency pagecode
            else if (jump.Entity is Core.EmergencyPageCode)
            {
                propertyTabControl1.ActivatePage(ptpEmergencyPageCodes);
                uxpEmergencyPageCodeCreationControl.SelectEmergencyPageCode(jump.Entity as Core.EmergencyPageCode);
            }

            // tts sequence
            else if (jump.Entity is Core.TTSSequence)
            {
                propertyTabControl1.ActivatePage(ptpTtsTemplates);
                uxpTtsConfigurationControl.SelectSequence(jump.Entity as Core.TTSSequence);
            }

            // schdeule event
            else if (jump.Entity is Core.ScheduleEvent)
            {
                // Schedule events are on the live control tab, so the outer tab is switched before
                // the inner page is activated.
                tabControl.SelectedTabPage = tabLiveControl;
                propertyTabControl2.ActivatePage(schedulerPropertyTabPage);
                uxpScheduleEventControl.SelectEvent(jump.Entity as Core.ScheduleEvent);
            }
        }

        ///<summary>
        ///Performs a task when the form is closing.
        ///</summary>
        ///<param name="e">The cancellation setting to use.</param>
        protected override void FormIsClosing(FormClosingEventArgs e)
        {
            // Closing without applying reverts the live zone changes made during the session;
            // after Apply they are kept.
            if (!ApplyingChanges)
            {
                if (ZoneModified)
                {
                    zoneLiveControl.RevertZoneChanges();
                }
            }
        }

        /// <summary>
        /// Works out whether to show the zone control/live interface disabled panel.
        /// </summary>
        private void WorkOutWhetherToShowZoneControlDisabledPanel()
        {
            // The overlay is hidden only when security is verified, the configuration state is
            // Compiled or NeedsCompileForLiveControlChange, and no configuration edit is pending;
            // in every other case it is shown.
            if (NetworkService.IsSecurityVerified)
            {
                if (ConfigServerService.State == ConfigState.Compiled || ConfigServerService.State == ConfigState.NeedsCompileForLiveControlChange)
                {
                    if (!ConfigModified)
                    {
                        // get its live values from the network
                        if (mWorldNotConfiguredZonePanel.Visible == true)
                        {
                            // Live values are fetched only when the overlay goes from visible to
                            // hidden, so repeated checks do not query the network again.
                            zoneLiveControl.GetLiveValuesFromNetwork();
                        }

                        mWorldNotConfiguredZonePanel.Visible = false;
                        return;
                    }
                }
            }

            mWorldNotConfiguredZonePanel.Visible = true;
        }

        /// <summary>
        /// UWorks out whether to show the schedeuler control Style Disabled panel.
        /// </summary>
        private void WorkOutWhetherToShowSchedulerDisabledPanel()
        {
            // With any MS1 in the world, the no-MS1 overlay is hidden, and the recompile label
            // appears if no usable configuration exists. With none, the overlay is shown and
            // raised above the other scheduler overlays.
            if (mWorld.MS1s.Count > 0)
            {
                mNoMB1sInWorldSchedulerLiveControlPanel.Visible = false;
                if (!LocalConfigurationIsPresentAndMatchesScheduler())
                {
                    // Present error message.
                    uxpScheduleEventControl.ShowSchedulerRequiresRecompileLabel();
                }
            }
            else
            {
                mNoMB1sInWorldSchedulerLiveControlPanel.Visible = true;
                mNoMB1sInWorldSchedulerLiveControlPanel.BringToFront();
            }
        }

        private void OnUserRequestedUseLocalScheduleAfterFailedRetrieval(object sender, EventArgs e)
        {
            // Falls back to the schedule loaded from the world after a failed fetch.
            LoadScheduleEventControl();
            HideNetworkNotRespondingPanel();
        }

        private void OnUserRequestedRetryNetwork(object sender, EventArgs e)
        {
            // Fetches again; the new result may bring up the conflict overlay.
            GetScheduleFromNetwork();
            HideNetworkNotRespondingPanel();
        }

        private void OnUserRequestedUseNetworkSchedule(object sender, EventArgs e)
        {
            // The network copy replaces the dialog's events, and Apply then writes them into the
            // world.
            LoadNetworkSchedule();
            HideNetworkOrLocalPanel();
        }

        private void OnUserRequestedUseLocalSchedule(object sender, EventArgs e)
        {
            // Sending the local schedule is forced, because the network copy differs. The local
            // view is reloaded first, so that the world's scheduler state, not the network's that
            // GetScheduleFromNetwork showed, is sent. Without a usable local configuration,
            // nothing is sent.
            LoadScheduleEventControl();
            if (LocalConfigurationIsPresentAndMatchesScheduler())
            {
                SetScheduleFromDialog(true);
            }

            HideNetworkOrLocalPanel();
        }


        private void OnUserRequestedSendSchedule(object sender, EventArgs e)
        {
            // The panel is hidden before the forced send; a failed send offers a retry through
            // SetScheduleFromDialog.
            HideSetOrGetSchedulePanel();
            SetScheduleFromDialog(true);
        }

        private void OnUserRequestedGetSchedule(object sender, EventArgs e)
        {

            // Fetching again may bring up the conflict or not-responding overlay.
            GetScheduleFromNetwork();
            HideSetOrGetSchedulePanel();
        }

        private void propertyTabControl1_ActiveTabPageChanged(object sender, EventArgs e)
        {
            // Moving to another configuration page stops any audio that is playing.
            StopAudioPlayers();
        }

        private void OnUplinkComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // The designer wires the uplink, downlink and LAN4 link combos to this one handler, so
            // a selection change in any of them marks configuration as modified.
            OnConfigGeneralChanged(sender, e);
        }

        private void OnWorldPropertiesChanged(object sender, EventArgs e)
        {
            // other device properties changed
            mUpdatableWorld.Name = deviceNameTextBox.Text;
            mUpdatableWorld.Description = descriptionTextBox.Text;
            mUpdatableWorld.Id = cbId.HexID;

            // Forwarding starts once SetFormDetail has loaded the child controls. The new name
            // then reaches every control that shows world names.
            if (mAllowWorldPropertiesChangedNotifications)
            {
                uxpZoneCreationControl.UpdateWorldName(mUpdatableWorld.World, mUpdatableWorld.Name);
                uxpPageCodeCreationControl.UpdateWorldName(mUpdatableWorld.World, mUpdatableWorld.Name);
                uxpEmergencyPageCodeCreationControl.UpdateWorldName(mUpdatableWorld.World, mUpdatableWorld.Name);
                uxpTtsConfigurationControl.UpdateWorldName(mUpdatableWorld.World, mUpdatableWorld.Name);
                uxpScheduleEventControl.UpdateWorldName(mUpdatableWorld.World, mUpdatableWorld.Name);
            }
        }

        private void OnConfigModifiedChanged(object sender, EventArgs e)
        {
            // While a configuration edit is pending, the schedule control shows its recompile
            // label, and clearing the flag hides it; the zone overlay is re-checked against the
            // same flag.
            if (ConfigModified)
            {
                uxpScheduleEventControl.ShowSchedulerRequiresRecompileLabel();
            }
            else
            {
                uxpScheduleEventControl.HideScheduleRequiresRecompileLabel();
            }

            WorkOutWhetherToShowZoneControlDisabledPanel();
        }

        protected override void OnScheduleChanged(object sender, EventArgs e)
        {
            // Edited events mean the dialog's schedule is no longer the copy taken from the
            // network, so Apply may send it.
            base.OnScheduleChanged(sender, e);
            mScheduleHasBeenChanged = true;
            mUsingNetworkSchedule = false;
        }

        private void OnAudioAndLiveControlTabPageChanged(object sender, EventArgs e)
        {
            // Attempt to get the schedule
            if (NetworkService.Online && NetworkService.IsSecurityVerified && mWorld.MS1s.Count > 0 && propertyTabControl2.SelectedTabPage == schedulerPropertyTabPage && !mScheduleHasBeenRetrieved && mScheduleControlAllowed)
            {
                // The first fetch happens when the scheduler page becomes active while online and
                // security verified, the world has an MS1, schedule control is allowed, and no
                // fetch has been made yet.
                RequestScheduleAndUpdateScheduleControlsForTheFirstTime();
            }

            StopAudioPlayers();
        }

        private void OnTabControlSelectedTabChanged(object sender, EventArgs e)
        {
            // Attempt to get the schedule
            if (NetworkService.IsSecurityVerified && mWorld.MS1s.Count > 0 && (tabControl.SelectedTabPage == tabLiveControl && propertyTabControl2.SelectedTabPage == schedulerPropertyTabPage && !mScheduleHasBeenRetrieved))
            {
                // The first fetch can also start when the outer tab switches to live control with
                // the scheduler page already selected, security verified, an MS1 in the world and
                // no fetch made yet.
                RequestScheduleAndUpdateScheduleControlsForTheFirstTime();
            }

            StopAudioPlayers();
        }

        private void OnResetSystemMuteTextButtonClicked(object sender, EventArgs e)
        {
            // The default text comes from Resources; the TextChanged handler then marks
            // configuration as modified.
            txtSystemMute.Text = Resources.IdDefaultSystemMuteText;
        }

        private void cbId_ValueChanging(object sender, IdSwitchChangingEventArgs e)
        {
            // World 1 cannot change
            if (e.OldValue == 1)
            {
                // World 1's id is fixed; the edit is cancelled and the user told why.
                e.Cancel = true;

                MessageBox.Show(Resources.IdWorldOneIdCannotBeChanged,
                                    Resources.IdInvalidWorldId, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Check if the id entered already exists in the system or is an invalid number.
            World world = Project.Universe.GetWorldById(e.NewValue);
            // An id already held by another world, or 0, is refused. A match with this world, from
            // re-entering its own id, is allowed.
            if (world != null || e.NewValue == 0)
            {
                if (world != mWorld)
                {
                    // Only valid id if it exists for the device currently being edited. 
                    e.Cancel = true;

                    MessageBox.Show(Resources.IdDeviceIdExistsOrInvalid,
                                    Resources.IdInvalidWorldId, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Check the world ID is valid for live interworld audio streaming.
            if (Project.Universe.EnabledLiveStreamInterWorldPaging && e.NewValue > SystemLimits.MaxWorldsForLiveInterWorldPaging)
            {
                // With live interworld paging on, ids above
                // SystemLimits.MaxWorldsForLiveInterWorldPaging are refused.
                e.Cancel = true;

                MessageBox.Show(string.Format(Resources.IdInvalidWorldIdForLiveInterworldPaging, SystemLimits.MaxWorldsForLiveInterWorldPaging),
                                Resources.IdInvalidWorldId, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (NetworkService.Online && e.OldValue != e.NewValue)
            {
                // Changing the id while online needs confirmation; any answer but Yes, including
                // Cancel, keeps the old id.
                if (MessageService.AskQuestionWithCancel(Resources.IdChangingTheWorldIdRequiresTheNetworkToBeRestarted, Resources.IdWorldIdHasChanged) != System.Windows.Forms.DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }

        #region Observer Service callbacks
        private void OnWorldAdded(object sender, WorldEventArgs e)
        {
            AddWorld(e.World);
        }

        private void OnWorldUpdated(object sender, WorldEventArgs e)
        {
            // Updates to the edited world are skipped; only other worlds are passed on.
            if (e.World != mUpdatableWorld.World)
            {
                UpdateWorld(e.World);
            }
        }

        private void OnWorldDeleted(object sender, WorldEventArgs e)
        {
            DeleteWorld(e.World);
        }

        private void OnZoneAdded(object sender, ZoneEventArgs e)
        {
            // Only zones of other worlds are mirrored here. Worlds are compared by id, and the
            // same test guards the update and delete handlers below.
            if (e.Zone.World.Id != UpdatableWorld.World.Id)
            {
                AddZoneFromAnotherWorld(e.Zone);
            }
        }

        private void OnZoneUpdated(object sender, ZoneEventArgs e)
        {
            if (e.Zone.World.Id != UpdatableWorld.World.Id)
            {
                UpdateZoneFromAnotherWorld(e.Zone);
            }
        }

        private void OnZoneDeleted(object sender, ZoneEventArgs e)
        {
            if (e.Zone.World.Id != UpdatableWorld.World.Id)
            {
                DeleteZoneFromAnotherWorld(e.Zone);
            }
        }

        private void OnUniverseUpdated(object sender, UniverseEntityEventArgs e)
        {
            // The page code control and the LAN4 link setting follow the universe's live
            // interworld paging flag.
            uxpPageCodeCreationControl.UpdateLiveStreamingInterWorldPaging();
            linkComboBox.Enabled = Project.Universe.EnabledLiveStreamInterWorldPaging;
            ms1Lan4LinkQualityLabel.Enabled = Project.Universe.EnabledLiveStreamInterWorldPaging;
        }

        private void OnCoreEntityDeleted(object sender, UniverseEntityEventArgs e)
        {
            // Only MS1 removals and additions re-check the scheduler overlay.
            if (e.UniverseEntity as MS1 != null)
            {
                WorkOutWhetherToShowSchedulerDisabledPanel();
            }
        }

        private void OnCoreEntityAdded(object sender, UniverseEntityEventArgs e)
        {
            if (e.UniverseEntity as MS1 != null)
            {
                WorkOutWhetherToShowSchedulerDisabledPanel();
            }
        }

        private void OnEmergencyPageCodeModified(object sender, EventArgs e)
        {
            // Flags emergency page codes for Apply's extra pass, then marks configuration as
            // modified as the other pages do.
            EmergencyPageCodeModified = true;
            OnConfigGeneralChanged(sender, e);
        }

        private void OnPageCodeModified(object sender, EventArgs e)
        {
            // auto naming zone on paging
            PageCodeModified = true;

            // if its the first added paging page code then update the world name (based on the world being added).
            if (uxpPageCodeCreationControl.PageCodes.Count == 1 && !string.IsNullOrEmpty(mUpdatableWorld.Name))
            {
                // Runs when the list holds exactly one page code, deleted ones counted, and the
                // world has a name. The PageCodeModified write above has already set
                // ConfigModified, unless modified flags are being ignored.
                uxpPageCodeCreationControl.UpdateWorldName(mUpdatableWorld.World, mUpdatableWorld.Name);
            }
        }

        #endregion

        #region Property Dialog callbacks

        /// <summary>
        /// Raises the World added event.
        /// </summary>
        /// <param name="world">The new world.</param>
        public void RaiseWorldAddedEvent(World world)
        {
            if (WorldAdded != null)
            {
                WorldAdded(world);
            }
        }

        /// <summary>
        /// Raises the World updated event.
        /// </summary>
        /// <param name="world">The updated world.</param>
        public void RaiseWorldUpdatedEvent(World world)
        {
            if (WorldUpdated != null)
            {
                WorldUpdated(world);
            }

            // After the event, the page code, schedule, emergency page code and TTS controls
            // refresh their view of the world.
            uxpPageCodeCreationControl.UpdateWorld(world);
            uxpScheduleEventControl.UpdateWorld(world);
            uxpEmergencyPageCodeCreationControl.UpdateWorld(world);
            uxpTtsConfigurationControl.UpdateWorld(world);
        }

        /// <summary>
        /// Raises the World deleted event.
        /// </summary>
        /// <param name="world">The deleted world.</param>
        public void RaiseWorldDeletedEvent(World world)
        {
            if (WorldDeleted != null)
            {
                WorldDeleted(world);
            }

            // The page code, schedule and TTS controls also drop the deleted world.
            uxpPageCodeCreationControl.DeleteWorld(world);
            uxpScheduleEventControl.DeleteWorld(world);
            uxpTtsConfigurationControl.DeleteWorld(world);
        }

        /// <summary>
        /// Raises the Zone added event.
        /// </summary>
        /// <param name="zone">The new zone.</param>
        public void RaiseZoneAddedEvent(IUpdatableZone zone)
        {
            if (ZoneAdded != null)
            {
                ZoneAdded(zone);
            }

            // The page code control receives zones from every world; the schedule and TTS controls
            // receive only the edited world's, compared by reference.
            uxpPageCodeCreationControl.AddZone(zone);

            if (zone.World == mWorld)
            {
                uxpScheduleEventControl.AddZone(zone);
                uxpTtsConfigurationControl.AddZone(zone);
            }
        }

        /// <summary>
        /// Raises the zone deleted event.
        /// </summary>
        /// <param name="zone">The zone that has been deleted.</param>
        public void RaiseZoneDeletedEvent(IUpdatableZone zone)
        {
            if (ZoneDeleted != null)
            {
                ZoneDeleted(zone);
            }

            // All three controls receive the deletion, whatever world the zone belongs to.
            uxpPageCodeCreationControl.DeleteZone(zone);
            uxpScheduleEventControl.DeleteZone(zone);
            uxpTtsConfigurationControl.DeleteZone(zone);
        }

        /// <summary>
        /// Raises the zone updated event.
        /// </summary>
        /// <param name="zone">The zone updated.</param>
        public void RaiseZoneUpdatedEvent(IUpdatableZone zone)
        {
            if (ZoneUpdated != null)
            {
                ZoneUpdated(zone);
            }

            // All three controls refresh the updated zone, whatever world it belongs to.
            uxpPageCodeCreationControl.UpdateZone(zone);
            uxpScheduleEventControl.UpdateZone(zone);
            uxpTtsConfigurationControl.UpdateZone(zone);
        }

        /// <summary>
        /// Raises the emergency zone added event.
        /// </summary>
        /// <param name="zone">The new zone.</param>
        public void RaiseEmergencyZoneAddedEvent(IUpdatableZone zone)
        {
            if (EmergencyZoneAdded != null)
            {
                EmergencyZoneAdded(zone);
            }

            // Emergency zones are passed to the emergency page code control only.
            uxpEmergencyPageCodeCreationControl.AddZone(zone);
        }

        /// <summary>
        /// Raises the emergency zone deleted event.
        /// </summary>
        /// <param name="zone">The zone that has been deleted.</param>
        public void RaiseEmergencyZoneDeletedEvent(IUpdatableZone zone)
        {
            if (EmergencyZoneDeleted != null)
            {
                EmergencyZoneDeleted(zone);
            }

            uxpEmergencyPageCodeCreationControl.DeleteZone(zone);
        }

        /// <summary>
        /// Raises the emergency zone updated event.
        /// </summary>
        /// <param name="zone">The emergency zone updated.</param>
        public void RaiseEmergencyZoneUpdatedEvent(IUpdatableZone zone)
        {
            if (EmergencyZoneUpdated != null)
            {
                EmergencyZoneUpdated(zone);
            }

            uxpEmergencyPageCodeCreationControl.UpdateZone(zone);
        }

        #endregion

        #region UI callback

        private void uxpAudiaInputSourceCreationControl_AudiaBackgroundInputAdded(UpdatableCobraNetBackgroundInput audia)
        {
            // A newly added input becomes available in the zone and schedule controls.
            uxpZoneCreationControl.AudiaBackgroundInputAdded(audia);
            uxpScheduleEventControl.AudiaBackgroundInputAdded(audia);
        }

        private void uxpAudiaInputSourceCreationControl_AudiaBackgroundInputUpdated(UpdatableCobraNetBackgroundInput audia)
        {
            uxpZoneCreationControl.AudiaBackgroundInput_Updated(audia);
            uxpScheduleEventControl.AudiaBackgroundInputUpdated(audia);
        }

        private void uxpAudiaInputSourceCreationControl_AudiaBackgroundInputDeleted(UpdatableCobraNetBackgroundInput audia)
        {
            uxpZoneCreationControl.AudiaBackgroundInput_Deleted(audia);
            uxpScheduleEventControl.AudiaBackgroundInputRemoved(audia);
        }

        void OnSchedulerStateChanged(object sender, EventArgs e)
        {
            // Programmatic state changes made while the flag is set are not counted. A user change
            // marks both the state and the schedule as modified and ends use of the network copy.
            if (!mIgnoreScheduleStateChanges)
            {
                mSchedulerStateChanged = true;
                mUsingNetworkSchedule = false;
                ScheduleModified = true;
            }
        }
        #endregion

        #region Network Information Service callbacks

        private void OnConfigServiceStateChanged(object sender, EventArgs e)
        {
            // ConfigServerService may raise this off the UI thread. BeginInvoke re-posts the same
            // handler to the UI thread without waiting, and this call returns at once.
            if (this.InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnConfigServiceStateChanged), new object[] { sender, e });
                return;
            }

            switch (ConfigServerService.State)
            {
                case ConfigState.NoConfigPresent:
                case ConfigState.ConfigUpdateInProgress:
                    // No configuration, or an update in progress, shows the recompile label;
                    // Compiled hides it. Any other state leaves the label as it is.
                    uxpScheduleEventControl.ShowSchedulerRequiresRecompileLabel();
                    WorkOutWhetherToShowZoneControlDisabledPanel();

                    break;
                case ConfigState.Compiled:

                    uxpScheduleEventControl.HideScheduleRequiresRecompileLabel();
                    WorkOutWhetherToShowZoneControlDisabledPanel();

                    break;
            }

        }

        private void OnNetworkRestricted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkRestricted), new object[] { sender, e });
                return;
            }

            // Restriction resets the schedule session: every scheduler overlay is hidden and the
            // retrieved and allowed flags are cleared, so the next verification fetches again.
            WorkOutWhetherToShowZoneControlDisabledPanel();
            HideNetworkNotRespondingPanel();
            HideNetworkOrLocalPanel();
            HideSetOrGetSchedulePanel();
            HideInterrogatingNetworkPanel();
            mScheduleHasBeenRetrieved = false;
            mScheduleControlAllowed = false;
            HideLiveControlUnavailable();
        }

        private void OnNetworkSecurityVerified(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkSecurityVerified), new object[] { sender, e });
                return;
            }

            // After verification, the schedule is fetched at once if the scheduler page is
            // showing, the world has an MS1, no fetch has been made, the configuration is usable
            // and the world is schedule controllable.
            WorkOutWhetherToShowZoneControlDisabledPanel();

            // see if the schedule pane is selected
            if (mWorld.MS1s.Count > 0 && tabControl.SelectedTabPage == tabLiveControl && propertyTabControl2.SelectedTabPage == schedulerPropertyTabPage && !mScheduleHasBeenRetrieved && LocalConfigurationIsPresentAndMatchesScheduler() && DeviceService.WorldIsScheduleControllable(mWorld.Id))
            {
                ShowInterrogatingNetworkPanel();
                GetScheduleFromNetwork();
                HideInterrogatingNetworkPanel();
            }
        }

        private void OnWorldStatusUpdated(byte world, bool worldConfigOnNetworkdMatchesLocal)
        {
            // Only this world's updates are handled. The filter runs before marshalling, so
            // updates for other worlds never reach the UI thread.
            if (world == mWorld.Id)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new WorldStatusUpdatedHandler(OnWorldStatusUpdated), new object[] { world, worldConfigOnNetworkdMatchesLocal });
                    return;
                }

                WorkoutWhetherScheduleControlIsAvailable();
            }
        }

        private void OnDeviceStatusUpdated(DeviceStatusEventArgs e)
        {
            // Only status changes of MS1s in this world are handled, again before marshalling.
            if (mWorld.Id == e.World && e.Device.DeviceType == DeviceType.MS1)
            {

                if (this.InvokeRequired)
                {
                    BeginInvoke(new Network.Services.DeviceStatusUpdatedHandler(OnDeviceStatusUpdated), new object[] { e });
                    return;
                }

                WorkoutWhetherScheduleControlIsAvailable();
            }
        }

        #endregion

        /// <summary>
        /// Works out whether the control is available based on devices that are a part of this world.
        /// </summary>
        private void WorkoutWhetherScheduleControlIsAvailable()
        {
            // A controllable world allows schedule control, starts the first fetch if the
            // scheduler page is showing, and hides the unavailable overlay.
            if (DeviceService.WorldIsScheduleControllable(mWorld.Id))
            {

                mScheduleControlAllowed = true;

                // Attempt to get the schedule
                if (!mScheduleHasBeenRetrieved && tabControl.SelectedTabPage == tabLiveControl && propertyTabControl2.SelectedTabPage == schedulerPropertyTabPage && mScheduleControlAllowed)
                {
                    RequestScheduleAndUpdateScheduleControlsForTheFirstTime();
                }
                HideLiveControlUnavailable();
            }
            else
            {
                // When the world is not controllable but configuration edits are pending, in the
                // dialog or in the universe, control is disallowed without the overlay. Otherwise
                // the overlay shows the reason.
                if ((ConfigModified || Project.Universe.ConfigChangeMade))
                {
                    mScheduleControlAllowed = false;
                    HideLiveControlUnavailable();
                }
                else
                {
                    mScheduleControlAllowed = false;
                    ShowLiveControlUnavailable();
                }
            }
        }

        /// <summary>
        /// Handle the updating of the preamble panel
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnPreamblePanelModified(object sender, EventArgs e)
        {
            // Preamble edits mark configuration as modified, and editing stays allowed only while
            // the world radio button is checked.
            ConfigModified = true;
            preamblePanel.AllowEditing = preamblePanel.WorldRadioButton.Checked;
        }

        /// <summary>
        /// Handle the zone split ID value being changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnZoneSplitValueChanged(object sender, EventArgs e)
        {
            // Only the label is updated here; AddEventHandlers attaches OnConfigGeneralChanged to
            // the same event to mark the change.
            UpdateZoneSplitText();
        }

        /// <summary>
        /// Upon the Cobra Net Bundle allocation algorithm changing, the world dialog will unecessarily reload the
        /// world object, so the UI displays updated bundle number and channel numbers. This is risky so is disabled.
        /// In future we need to revise how we handle the world window state. This is good enough for now.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnCobraNetBundleAllocationAlgorithmChanged(object sender, EventArgs e)
        {
            // This is disabled for now, there is a lot of world configuration info that potentially needs recreating.
        }

        /// <summary>
        /// The property pages of the dialog.
        /// </summary>
        public enum PropertyPages
        {
            Paging = 0,
            Zone = 1,
            Scheduler = 2,
        }
    }
}
