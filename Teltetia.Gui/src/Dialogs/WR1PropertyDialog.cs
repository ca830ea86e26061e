/*
 * Drives the WR-1 property dialog: configuration edits go into the WR1 entity through
 * SetFormDetail and SetEntityDetail, and a live-control tab shows and sends the current state of
 * the assigned zone. Network, zone, device, config-server and system-mute events all funnel into
 * UpdateZoneControlState, which picks one of four states and enables or disables the live
 * controls. A shared programmaticallySet flag stops the control handlers from sending values back
 * to the network while the dialog itself is updating them. A snapshot of the zone state, taken
 * from the network or from other senders' updates, is written back on close when live changes were
 * made here but not applied.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Base;
using Teltetia.Gui.Services;
using Teltetia.BusinessLayer;
using Teltetia.Network.Services;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Zones;
using Teltetia.Resource;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using Teltetia.Network;
using Teltetia.Gui.Security;

namespace Teltetia.Gui.Dialogs
{
    // WR-1 configuration dialog
    public partial class WR1PropertyDialog : HardwarePropertyViewDialogWithZoneControl
    {
        #region data members

        /// <summary>
        /// Set while code updates controls, so the Checked/SelectedIndex handlers neither call
        /// GUIZoneService nor mark ZoneModified; each setter must clear it again afterwards.
        /// </summary>
        bool programmaticallySet = false;

        /// <summary>
        /// Starts as Unavailable, the default value of the field, and is recomputed on every
        /// UpdateZoneControlState call.
        /// </summary>
        private enum ZoneControlStates
        {
            Unavailable,
            ZoneInUse,
            PagingInhibitOnly,
            Available
        }
        /// <summary>
        /// Overlays the whole live-control tab; when visible it hides every live control
        /// underneath. The parameterless constructor never creates it, so it can be null.
        /// </summary>
        private WorldNotConfiguredZoneLiveControlPanel worldNotConfiguredZonePanel;
        /// <summary>
        /// Zone state to restore on close: first fetched from the network, then replaced by each
        /// update for wr1.Zone sent by anything other than this dialog or its fader.
        /// </summary>
        private GUIZoneUpdatedEventArgs lastUpdateFromTheNetwork = null;
        private ZoneControlStates zoneControlState;
        private WR1 wr1;

        /// <summary>
        /// Stays false until AddEventHandlers has finished, which gates the one-time snapshot fetch
        /// in GetLiveValuesFromNetwork.
        /// </summary>
        private bool eventHandlersAttached;
        /// <summary>
        /// Shared with the grid, whose single column displays DisplayName;
        /// PopulateBackgroundChannelLists refills it alongside the list box.
        /// </summary>
        private BindingList<IAudioInputChannel> backgroundChannelDataSource;

        #endregion
        #region constructors

        /// <summary>
        /// Builds only the designer controls; wr1 and the overlay panel stay null.
        /// </summary>
        public WR1PropertyDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the overlay is created, shown, added to the live tab and brought to the
        /// front before the zone state is evaluated, so that the evaluation can hide it again.
        /// </summary>
        public WR1PropertyDialog(WR1 wr1)
            : base(wr1)
        {
            InitializeComponent();
            this.wr1 = wr1;

            helpProvider.SetHelpKeyword(this, "WR-1");

            // Replaces the icon and background colour set in the designer.
            Icon = ImageService.GetIcon("WR1_32.ico");
            BackColor = System.Drawing.SystemColors.Control;

            // Bind to the grid
            backgroundChannelDataSource = new BindingList<IAudioInputChannel>();
            backgroundChannelGrid.DataSource = backgroundChannelDataSource;

            // World not configured panel is full size so it covers all controls
            worldNotConfiguredZonePanel = new WorldNotConfiguredZoneLiveControlPanel();
            ShowWorldNotConfiguredZonePanel();
            worldNotConfiguredZonePanel.Dock = DockStyle.Fill;
            worldNotConfiguredZonePanel.Padding = new Padding(3);

            // Add it, and bring to the front.
            tabLiveControl.Controls.Add(worldNotConfiguredZonePanel);
            worldNotConfiguredZonePanel.BringToFront();

            // Needs wr1 and the overlay already set, because it reads the device type and toggles
            // the overlay.
            WorkOutWhetherToShowZoneControlUnavailablePanel();
        }

        #endregion
        #region methods

        /// <summary>
        /// Edit rights enable the zone drop-down and view-only rights disable it; with neither, it
        /// keeps its current state. SaveRestricted is only ever cleared here, never set.
        /// </summary>
        protected override void ApplySecuritySettings()
        {
            base.ApplySecuritySettings();

            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditConfigurationFeature)) == true)
            {
                zoneDropDown.Enabled = true;
            }
            else if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsViewConfigurationFeature)) == true)
            {
                zoneDropDown.Enabled = false;
            }

            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditZoneLiveControlFeature)) == true)
            {
                deviceDialogStateIndicator.SaveRestricted = false;
            }
        }

        protected override void AddEventHandlers()
        {
            base.AddEventHandlers();

            // Cleared first so that GetLiveValuesFromNetwork cannot fetch a snapshot while the
            // subscriptions are only partly in place.
            eventHandlersAttached = false;

            ObserverService.ZoneUpdated += OnZoneCoreObjectUpdated;
            ObserverService.ZoneBackgroundSourceEntityAdded += OnZoneBackgroundChannelUpdated;
            ObserverService.ZoneBackgroundSourceEntityDeleted += OnZoneBackgroundChannelUpdated;

            GUIZoneService.ZoneUpdated += OnZoneUpdated;
            GUIZoneService.ZoneAvailablityChanged += OnZoneAvailabilityChanged;

            DeviceService.DeviceStatusUpdated += OnWR1DeviceStatusUpdated;
            ConfigServerService.ConfigServiceStateChanged += OnConfigServiceStateChanged;
            SystemMuteService.SystemMuteUpdated += OnSystemMuteUpdated;
            zoneFader.AttachEventHandlers();

            eventHandlersAttached = true;            
        }

        /// <summary>
        /// Also releases the drop-down's handlers, which AddEventHandlers does not attach here.
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            base.RemoveEventHandlers();
            
            ObserverService.ZoneUpdated -= OnZoneCoreObjectUpdated;
            ObserverService.ZoneBackgroundSourceEntityAdded -= OnZoneBackgroundChannelUpdated;
            ObserverService.ZoneBackgroundSourceEntityDeleted -= OnZoneBackgroundChannelUpdated;

            GUIZoneService.ZoneUpdated -= OnZoneUpdated;
            GUIZoneService.ZoneAvailablityChanged -= OnZoneAvailabilityChanged;

            DeviceService.DeviceStatusUpdated -= OnWR1DeviceStatusUpdated;
            ConfigServerService.ConfigServiceStateChanged -= OnConfigServiceStateChanged;
            SystemMuteService.SystemMuteUpdated -= OnSystemMuteUpdated;

            zoneFader.ReleaseEventHandlers();
            zoneDropDown.ReleaseEventHandlers();
        }

        protected override void LayoutForm()
        {
            base.LayoutForm();

            propertyTabPage1.NavIconId = ImageService.GetBitmap24x24("general24.bmp");
            propertyTabPage2.NavIconId = ImageService.GetBitmap24x24("zones24.bmp");

            zoneFader.Spinner.DecimalPlaces = 0;
            zoneFader.Spinner.Increment = 1.0f;

            // Title is the device name, a dash and the resource title, e.g. name "Lobby" gives
            // "Lobby - " followed by that resource text.
            Text = String.Format("{0} - {1}", wr1.Name, Resources.IdWR1ConfigTitle);
        }

        // Save the data from the dialog into the entity.
        public override void SetEntityDetail()
        {
            base.SetEntityDetail();
           
            // A null selection clears the zone, and the level, paging and mute values are then not
            // written anywhere.
            this.wr1.Zone = this.zoneDropDown.SelectedZone;

            if (wr1.Zone != null)
            {
                this.wr1.Zone.BackgroundLevel = this.zoneFader.Value;
                this.wr1.Zone.PagingInhibited = this.inhibitPagingCheckBox.Checked;
                this.wr1.Zone.BackgroundMuted = this.backgroundMutedCheckBox.Checked;
            }
        }

        /// <summary>
        /// Loads the entity into the controls, then rebuilds the channel lists from the selected
        /// zone and recomputes the live-control state from wr1.Zone.
        /// </summary>
        public override void SetFormDetail()
        {
            base.SetFormDetail();
                
            zoneDropDown.World = wr1.World;
            zoneDropDown.SelectedZone = wr1.Zone;
            
            PopulateBackgroundChannelLists();

            UpdateZoneControlState();
        }

        /// <summary>
        /// The mute banner shows only while the network is online and the world is muted; the state
        /// recompute then disables the zone controls if muted.
        /// </summary>
        private void UpdateSystemMuteState(bool isSystemMuted)
        {
            systemMuteGroupBox.Visible = NetworkService.Online && isSystemMuted;
            UpdateZoneControlState();
        }

        /// <summary>
        /// With unsaved configuration the live view is covered by the overlay; otherwise the fader
        /// is bound to the drop-down's zone, or unbound if none is selected.
        /// </summary>
        private void SetZoneDetail()
        {
            if (!ConfigModified)
            {
                if (zoneDropDown.SelectedZone != null)
                {
                    Zone zone = zoneDropDown.SelectedZone;
                    zoneFader.Zone = zone;
                }
                else
                {
                    zoneFader.Zone = null;
                }
            }
            else
            {
                ShowWorldNotConfiguredZonePanel();
            }

            UpdateZoneControlState();
        }

        /// <summary>
        /// Reads the saved wr1.Zone, not the drop-down, so a newly chosen zone takes effect only
        /// after it is saved.
        /// </summary>
        private void UpdateZoneControlState()
        {
            bool isSystemMuted = SystemMuteService.GetSystemMuteActiveInWorld(World.Id);

            // Store the current state
            ZoneControlStates FormerZoneControlState = zoneControlState;

            // Update the state
            if (ConfigModified == true
                || wr1.Zone == null
                || NetworkService.Online == false
                || NetworkService.IsSecurityVerified == false
                || DeviceService.IsDeviceZoneControllable(WorldId, wr1.GetDeviceTypeId()) == false)
            {
                zoneControlState = ZoneControlStates.Unavailable;
            }
            else if (GUIZoneService.IsZoneInUse(wr1.Zone))
            {
                zoneControlState = ZoneControlStates.ZoneInUse;
            }
            else if (wr1.Zone.BackgroundChannels.Count > 0 || wr1.Zone.LocalInput)
            {
                zoneControlState = ZoneControlStates.Available;
            }
            else
            {
                zoneControlState = ZoneControlStates.PagingInhibitOnly;
            }
            
            // Only apply states if the state has changed or the system is not muted
            if (zoneControlState != FormerZoneControlState || isSystemMuted == false)
            {
                switch ( zoneControlState )
                {
                    case ZoneControlStates.Unavailable:
                        zoneStatusLabel.Visible = true;
                        zoneStatusLabel.Text = Resources.IdZoneUnavailable;
                        DisableZoneControls();
                        inhibitPagingCheckBox.Enabled = false;
                        break;
                    case ZoneControlStates.ZoneInUse:
                        zoneStatusLabel.Visible = true;
                        zoneStatusLabel.Text = Resources.IdZoneInUse;
                        DisableZoneControls();
                        inhibitPagingCheckBox.Enabled = false;
                        break;
                    case ZoneControlStates.PagingInhibitOnly:
                        zoneStatusLabel.Visible = true;
                        zoneStatusLabel.Text = Resources.IdNoBackgroundSourcesAvailable;
                        DisableZoneControls();
                        // Zone controls are off, but the inhibit box still follows the allow box.
                        UpdateAvailabilityOfPageInhibitBasedOnWhetherItIsAllowedByWR1s();
                        break;
                    case ZoneControlStates.Available:
                        zoneStatusLabel.Visible = false;
                        EnableZoneControls();
                        UpdateAvailabilityOfPageInhibitBasedOnWhetherItIsAllowedByWR1s();
                        break;
                }
            }

            // Disable all zone controls if the system is muted
            if (isSystemMuted == true)
            {
                DisableZoneControls();
            }
        }
        
        // Selects the specified input channel in the list
        private void SetBackgroundChannel(IAudioInputChannel backgroundChannel)
        {
            programmaticallySet = true;

            // Change the selected channel
            currentlySelectedBackgroundChannelList.BeginUpdate();

            if (backgroundChannel != null)
            {
                // A channel with Bundle 0 and BundleChannel 1 is matched by those two fields
                // instead of by reference, so a different object carrying the same pair is
                // selected.
                if (backgroundChannel.Bundle == 0 && backgroundChannel.BundleChannel == 1)
                {
                    foreach (object item in currentlySelectedBackgroundChannelList.Items)
                    {
                        IAudioInputChannel inputChannel = item as IAudioInputChannel;

                        if (inputChannel.Bundle == 0 && inputChannel.BundleChannel == 1)
                        {
                            currentlySelectedBackgroundChannelList.SelectedItem = inputChannel;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < currentlySelectedBackgroundChannelList.Items.Count; i++)
                    {
                        if ((IAudioInputChannel)(currentlySelectedBackgroundChannelList.Items[i]) == backgroundChannel)
                        {
                            currentlySelectedBackgroundChannelList.SelectedItem = currentlySelectedBackgroundChannelList.Items[i];
                            break;
                        }
                    }
                }
            }
            else
            {
                // A null channel clears the selection rather than leaving the previous one
                // highlighted.
                currentlySelectedBackgroundChannelList.SelectedItem = null;
            }

            currentlySelectedBackgroundChannelList.EndUpdate();

            programmaticallySet = false;
        }
        
        // Populates the background channel lists from the selected zone
        private void PopulateBackgroundChannelLists()
        {
            bool backgroundChannelSetProgrammatically = false;

            // Get the currently selected background channel, it is preserved, if selected channel still exists in the list
            IAudioInputChannel selectedBackgroundChannel = null;

            if (currentlySelectedBackgroundChannelList.SelectedItem is IAudioInputChannel)
            {
                selectedBackgroundChannel = (IAudioInputChannel)(currentlySelectedBackgroundChannelList.SelectedItem);
            }
          
            // empty the list
            backgroundChannelDataSource.Clear();
            
            // If the drop-down shows its placeholder string instead of a Zone, both lists stay
            // empty.
            currentlySelectedBackgroundChannelList.Items.Clear();
            
            if (zoneDropDown.SelectedItem is Zone)
            {
                // go through the selected zone backgrounds and populate the available background source list                
                Zone zone = (Zone)(zoneDropDown.SelectedItem);

                foreach (ZoneBackgroundSourceEntity z2bse in zone.BackgroundChannels)
                {
                    IAudioInputChannel channel = z2bse.AudioInputChannel;
                    
                     // Pre-fill data
                    backgroundChannelDataSource.Add(channel);
                    int index = currentlySelectedBackgroundChannelList.Items.Add(channel);

                    if (channel == selectedBackgroundChannel)
                    {
                        programmaticallySet = true;
                        // The flag is raised only around this assignment so that rediscovering the
                        // old selection does not resend it to the network.
                        currentlySelectedBackgroundChannelList.SelectedIndex = index;
                        backgroundChannelSetProgrammatically = true;
                        programmaticallySet = false;
                    }
                }
                
                if (zone.LocalInput == true)
                {
                    // We can have a local input, so add that
                    LocalAudioInputChannel localInput = new LocalAudioInputChannel(zone.LocalInputName);

                    backgroundChannelDataSource.Add(localInput);                                        
                    currentlySelectedBackgroundChannelList.Items.Add(localInput);
                }

                if (backgroundChannelSetProgrammatically == false && currentlySelectedBackgroundChannelList.Items.Count > 0)
                {
                    programmaticallySet = true;
                    currentlySelectedBackgroundChannelList.SelectedIndex = 0;
                    programmaticallySet = false;
                }
            }
        }

        // Retrieves the live zone values from the network using the GUIZoneService
        private void GetLiveValuesFromNetwork()
        {
            programmaticallySet = true;

            // The snapshot is taken only once, the first time this runs after handlers are
            // attached; later calls keep the first snapshot or whatever OnZoneUpdated stored.
            if (lastUpdateFromTheNetwork == null && eventHandlersAttached)
            {
                lastUpdateFromTheNetwork = GUIZoneService.GetCurrentStateOfZone( World, wr1.Zone );
            }
           
            inhibitPagingCheckBox.Checked = GUIZoneService.GetPageInhibited(World, wr1.Zone, inhibitPagingCheckBox.Checked);
            backgroundMutedCheckBox.Checked = GUIZoneService.GetBackgroundMuted(World, wr1.Zone, backgroundMutedCheckBox.Checked);
            // Set before the availability check below, so the inhibit box's Enabled follows the
            // fresh allow value.
            allowInhibitPagingCheckBox.Checked = GUIZoneService.GetAllowPageInhibit(World, wr1.Zone, allowInhibitPagingCheckBox.Checked);
            
            UpdateAvailabilityOfPageInhibitBasedOnWhetherItIsAllowedByWR1s();

            SetBackgroundChannel(GUIZoneService.GetBackgroundChannel(World, wr1.Zone));
            zoneFader.ReloadValueFromZoneLiveControlService();

            // Unlike UpdateSystemMuteState, this ignores whether the network is online.
            systemMuteGroupBox.Visible = SystemMuteService.GetSystemMuteActiveInWorld(World.Id);
            programmaticallySet = false;
        }

        /// <summary>
        /// Live control is offered only when the device type is zone controllable in this world and
        /// the configuration is unsaved-free; the state is evaluated before live values are loaded.
        /// </summary>
        private void WorkOutWhetherToShowZoneControlUnavailablePanel()
        {
            if (DeviceService.IsDeviceZoneControllable(WorldId, wr1.GetDeviceTypeId()) && !ConfigModified)
            {
                HideWorldNotConfiguredZonePanel();
                UpdateZoneControlState();
                GetLiveValuesFromNetwork();
            }
            else
            {
                ShowWorldNotConfiguredZonePanel();
            }
        }

        private void ShowWorldNotConfiguredZonePanel()
        {
            // Guards the parameterless constructor path and calls made before the panel exists.
            if (worldNotConfiguredZonePanel != null)
            {
                worldNotConfiguredZonePanel.Visible = true;
            }
        }

        private void HideWorldNotConfiguredZonePanel()
        {
            worldNotConfiguredZonePanel.Visible = false;
        }

        /// <summary>
        /// Also disables the allow-inhibit box, which EnableZoneControls does not re-enable, so
        /// that box keeps whatever Enabled value it had.
        /// </summary>
        private void DisableZoneControls()
        {
            currentlySelectedBackgroundChannelList.Enabled = false;            
            backgroundMutedCheckBox.Enabled = false;
            zoneFader.Enabled = false;
            allowInhibitPagingCheckBox.Enabled = false;
        }

        private void EnableZoneControls()
        {
            currentlySelectedBackgroundChannelList.Enabled = true;         
            backgroundMutedCheckBox.Enabled = true;
            zoneFader.Enabled = true;
        }

        /// <summary>
        /// Page inhibit can be toggled only while the allow box is checked.
        /// </summary>
        private void UpdateAvailabilityOfPageInhibitBasedOnWhetherItIsAllowedByWR1s()
        {
            if ( allowInhibitPagingCheckBox.Checked )
            {
                inhibitPagingCheckBox.Enabled = true;
            }
            else
            {
                inhibitPagingCheckBox.Enabled = false;
            }
        }

        #endregion
        #region event handlers

        /// <summary>
        /// Any drop-down change marks the configuration modified, so SetZoneDetail shows the
        /// overlay and the state becomes Unavailable until the change is saved.
        /// </summary>
        private void OnZoneDropDownSelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigModified = true;
            PopulateBackgroundChannelLists();
            SetZoneDetail();                      
        }
        
        // Sets paging inhibit on the network
        private void OnInhibitPagingCheckboxCheckStateChanged(object sender, EventArgs e)
        {
            // Pushes to the network only for a zone-controllable device, but marks the zone
            // modified either way so the close logic can restore the snapshot.
            if (!programmaticallySet)
            {
                if (DeviceService.IsDeviceZoneControllable(WorldId, wr1.GetDeviceTypeId()))
                {
                    GUIZoneService.SetPagingInhibited(this, World, wr1.Zone, inhibitPagingCheckBox.Checked);
                }

                ZoneModified = true;
            }
        }
        
        // Sets background mute on the network
        private void OnBackgroundMutedCheckboxCheckStateChanged(object sender, EventArgs e)
        {
            if (!programmaticallySet)
            {
                if (DeviceService.IsDeviceZoneControllable(WorldId, wr1.GetDeviceTypeId()))
                {
                    GUIZoneService.SetBackgroundMuted(this, World, wr1.Zone, backgroundMutedCheckBox.Checked);
                }

                ZoneModified = true;
            }
        }

        // Sets background channel on the network
        private void OnBackgroundChannelListSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!programmaticallySet)
            {
                // A cleared selection sends nothing but still counts as a zone modification.
                if (currentlySelectedBackgroundChannelList.SelectedItem != null
                    && DeviceService.IsDeviceZoneControllable(WorldId, wr1.GetDeviceTypeId()) == true)
                {
                    GUIZoneService.SetZoneBackgroundChannel(this, World, wr1.Zone, ((IAudioInputChannel)(currentlySelectedBackgroundChannelList.SelectedItem)));
                }

                ZoneModified = true;
            }
        }

        private void OnAllowInhibitPagingCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (!programmaticallySet)
            {                
                if (DeviceService.IsDeviceZoneControllable(WorldId, wr1.GetDeviceTypeId()))
                {
                    GUIZoneService.SetAllowPageInhibit(this, World, wr1.Zone, allowInhibitPagingCheckBox.Checked);
                    // Refreshes the inhibit box only after the network call succeeds in being
                    // issued; on a non-controllable device its Enabled is left as it was.
                    UpdateAvailabilityOfPageInhibitBasedOnWhetherItIsAllowedByWR1s();
                }

                ZoneModified = true;
            }
        }
        
        private void OnZoneFaderValueChanged( object obj, EventSource src, double value )
        {        
            // Only fader changes reported as coming from the user mark the zone modified.
            // Programmatic reloads and other sources do not.
            if (!programmaticallySet && src == EventSource.User)
            {                
                ZoneModified = true;
            }
        }

        /// <summary>
        /// Live values are fetched only when switching to the second tab with the network online,
        /// security verified and a zone assigned.
        /// </summary>
        private void OnTabControlSelectedIndexChanged(object sender, EventArgs e)
        {
            // if we are in live update mode get values from network
            if (tabControl.SelectedTabPageIndex == 1)
            {
                if ( NetworkService.Online == true 
                    && NetworkService.IsSecurityVerified == true
                    && wr1.Zone != null )
                {
                    GetLiveValuesFromNetwork();
                }
            }
        }

        /// <summary>
        /// Closing without applying, after live changes, sends the snapshot back so the zone
        /// returns to the state recorded from the network or from other senders.
        /// </summary>
        protected override void FormIsClosing(FormClosingEventArgs e)
        {
            if (!ApplyingChanges && ZoneModified && lastUpdateFromTheNetwork != null)
            {
                GUIZoneService.SetCurrentStateOfZone(this, lastUpdateFromTheNetwork);
            }
        }

        /// <summary>
        /// Rebuilds for any zone's source add or delete, not only for the selected zone.
        /// </summary>
        private void OnZoneBackgroundChannelUpdated(object sender, UniverseEntityEventArgs e)
        {
            PopulateBackgroundChannelLists();
        }

        /// <summary>
        /// Only the zone shown in the drop-down triggers a rebuild and live-state refresh.
        /// </summary>
        private void OnZoneCoreObjectUpdated(object sender, ZoneEventArgs e)
        {
            if (e.Zone == zoneDropDown.SelectedZone)
            {                                         
                PopulateBackgroundChannelLists();

                SetZoneDetail();
            }
        }

        private void OnSystemMuteUpdated(SystemMuteUpdatedEventArgs e)
        {
            // Network events can arrive off the UI thread; the handler re-posts itself with
            // BeginInvoke and does its work on the second, UI-thread pass.
            if (InvokeRequired)
            {
                BeginInvoke(new SystemMuteUpdatedHandler(OnSystemMuteUpdated), e);
            }
            else
            {
                if ( WorldId == e.World )
                {
                    UpdateSystemMuteState(e.SystemMuted);
                }
            }
        }

        private void OnZoneAvailabilityChanged(GUIZoneAvailabilityChangedEventArgs z)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new GUIZoneAvailabilityChangedHandler(OnZoneAvailabilityChanged), z);
            }
            else
            {
                // When the selected zone becomes unavailable, the controls are refreshed from the
                // network after the state is recomputed.
                if (z.Zone == zoneDropDown.SelectedZone)
                {
                    UpdateZoneControlState();

                    if ( !z.IsAvailable )
                    {
                        GetLiveValuesFromNetwork();
                    }
                }
            }
        }

        private void OnZoneUpdated(object sender, GUIZoneUpdatedEventArgs z)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new GUIZoneUpdatedHandler(OnZoneUpdated), sender, z);
            }
            else
            {
                // Updates sent by this dialog are skipped so that its own changes are not echoed
                // back into the controls.
                if (sender != this && zoneDropDown.SelectedZone != null && z.Zone == zoneDropDown.SelectedZone)
                {
                    programmaticallySet = true;

                    backgroundMutedCheckBox.Checked = z.BackgroundMuted;
                    inhibitPagingCheckBox.Checked = z.PageInhibited;
                    allowInhibitPagingCheckBox.Checked = z.AllowPageInhibit;

                    UpdateAvailabilityOfPageInhibitBasedOnWhetherItIsAllowedByWR1s();
                    SetBackgroundChannel(z.BackgroundInputChannel);

                    programmaticallySet = false;
                }

                // Independent of the block above and compared against wr1.Zone instead of the
                // drop-down, so updates from the fader or this dialog never replace the restore
                // snapshot.
                if (sender != this
                    && sender != zoneFader
                    && z.Zone == wr1.Zone)
                {
                    lastUpdateFromTheNetwork = z;
                }
            }
        }
        
        /// <summary>
        /// A restricted network service covers the live controls with the overlay.
        /// </summary>
        protected override void NetworkServiceRestricted()
        {
            base.NetworkServiceRestricted();

            ShowWorldNotConfiguredZonePanel();
        }

        private void OnWR1DeviceStatusUpdated(DeviceStatusEventArgs e)
        {
            // Other devices are filtered out before marshalling, so only this WR-1's type is
            // posted to the UI thread.
            if (e.Device == wr1.GetDeviceTypeId())
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new DeviceStatusUpdatedHandler(OnWR1DeviceStatusUpdated), e);
                }
                else
                {
                    WorkOutWhetherToShowZoneControlUnavailablePanel();
                }
            }
        }

        /// <summary>
        /// Config server changes only recompute the state; live values are not reloaded here.
        /// </summary>
        private void OnConfigServiceStateChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler( OnConfigServiceStateChanged), sender, e);
            }
            else
            {
                UpdateZoneControlState();
            }
        }

        #endregion
    }
}
