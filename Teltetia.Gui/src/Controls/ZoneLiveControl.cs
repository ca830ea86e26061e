/*
 * Shows and edits the live state of one zone of a world: paging inhibit, allow page inhibit, zone
 * mute, background mute, background channel and the fader level. SetZoneList must run first,
 * because it stores the dialog and world that later code reads. It fills the zone selector, and
 * selecting a zone rebuilds the channel list, binds the fader and, once AttachEventHandlers has
 * run, reads live values through GUIZoneService; UpdateZoneControlState then enables or disables
 * controls from network, server, device and zone state. Operator edits are sent to GUIZoneService
 * and raise AfterModified, while mProgrammaticallySet keeps the control's own writes from being
 * echoed back. Service events are marshalled to the UI thread with BeginInvoke before they touch
 * controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Gui.Zones;
using Teltetia.Network.Services;
using Teltetia.Gui.Services;
using Teltetia.Gui.Security;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Paging station zone control panel
    /// </summary>
    public partial class ZoneLiveControl : UserControl, IControlWithExternalEventHandlers, ISecuredControl
    {
        /// <summary>
        /// States computed by UpdateZoneControlState. Uninitialised is the field's default and is
        /// never assigned, so it only holds until the first computation; OnDeviceStatusUpdated
        /// ignores device events while in it.
        /// </summary>
        private enum ZoneControlStates
        {
            Uninitialised,      /// Cannot determine state
            Unavailable,        /// Unit is offline or in transition
            ZoneInUse,          /// Cannot use this zone because it is already being used in another World
            PagingInhibitOnly,  /// No background channel assigned in this world
            Available           /// Fully available in this World
        }
        
        /// <summary>
        /// Zone chosen in the selector, or null when the selector holds the placeholder string (the
        /// "as" cast fails). Several methods below read .Zone from it without a null check, so they
        /// assume a zone has been selected.
        /// </summary>
        private UpdatableZone mSelectedUpdateableZone;
        /// <summary>
        /// One network snapshot per zone, added the first time GetLiveValuesFromNetwork runs for
        /// that zone and afterwards replaced only by OnZoneUpdated. RevertZoneChanges replays every
        /// entry, so it covers each zone viewed, not just the current one.
        /// </summary>
        private Dictionary<Zone, GUIZoneUpdatedEventArgs> _lastUpdateFromTheNetwork = new Dictionary<Zone, GUIZoneUpdatedEventArgs>();
        /// <summary>
        /// True while this code writes values into the controls. Every change handler checks it, so
        /// those writes are neither sent to the network nor reported through AfterModified; each
        /// setter resets it to false afterwards.
        /// </summary>
        private bool mProgrammaticallySet;

        /// <summary>
        /// Source of the zone lists; OnZoneListChanged indexes its Zones with mWorld, so both
        /// fields must be set first.
        /// </summary>
        private WorldPropertyDialog mWorldDialog;
        private World mWorld;
        /// <summary>
        /// Keeps AttachEventHandlers and ReleaseEventHandlers from subscribing or unsubscribing
        /// twice, and tells the selection handler whether live values may be read yet.
        /// </summary>
        private bool mEventHandlersAttached;
        private ZoneControlStates _zoneControlState;

        /// <summary>
        /// Raised with null EventArgs after each operator edit, including fader moves made by the
        /// user.
        /// </summary>
        public event EventHandler AfterModified;

        /// <summary>
        /// LayoutControl runs after InitializeComponent because it configures the fader's spinner
        /// and the selector, which only exist once the designer code has built them. IgnoreClamping
        /// is set to true here, overriding the false written by the designer code.
        /// </summary>
        public ZoneLiveControl()
        {
            InitializeComponent();
            LayoutControl();
            zoneFader.IgnoreClamping = true;
        }

        /// <summary>
        /// Same field that SetZoneList assigns; setting it here does not refresh the zone list or
        /// the displayed values.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get { return mWorld; }
            set { mWorld = value; }
        }

        /// <summary>
        /// The warning is shown only while the network is online; an offline network hides it even
        /// when the world is muted.
        /// </summary>
        private void UpdateSystemMuteState(bool isSystemMuted)
        {
            // show/hide system muted warning label
            systemMuteGroupBox.Visible = NetworkService.Online && isSystemMuted;
        }

        /// <summary>
        /// Disable controls based on the status of the unit. Clear the states of those checkboxes and sliders
        /// </summary>
        private void UpdateZoneControlState()
        {
            // The previous state is kept so the resync at the end can tell whether the zone was
            // Unavailable before this call. The conditions below are tested in order and the first
            // match wins: a zone whose devices are offline and which is also in use in another
            // world is reported as Unavailable.
            ZoneControlStates _lastState = this._zoneControlState;

            // prevent controlling a zone that is not available
            // this includes: device off-line/warming-up/busy
            //              : not in world (i.e. cannot see device)
            //              : not logged into server
            //              : not authorised by server     
            if ((mSelectedUpdateableZone == null) || (mSelectedUpdateableZone.Zone == null)
                || (!NetworkService.Online)     // the whole network is not online
                || (!NetworkService.IsSecurityVerified)     // logged into server
                || (ConfigServerService.State == ConfigState.ADMISSIONPENDING)     // user not authorised with server
                || (ConfigServerService.State == ConfigState.LOGOFF)
                || (!DeviceService.IsOneOfTheseDevicesZoneControllable(mWorld.Id, mWorld.FindAllDevicesInZone(mSelectedUpdateableZone.Zone))))   // any device is unavailable or out-of-date
            {
                // Any failed check lands here, including the case where no zone is selected. The
                // device check is last, so mWorld is read only when a zone exists.
                _zoneControlState = ZoneControlStates.Unavailable;
            }

            // zone is in use in another world
            else if (GUIZoneService.IsZoneInUse(mSelectedUpdateableZone.Zone))
            {
                // The zone is controllable, but GUIZoneService reports it as used elsewhere.
                _zoneControlState = ZoneControlStates.ZoneInUse;
            }

            // no background channels assigned in this world, only the inhibit function can be used
            else if ((mSelectedUpdateableZone.Zone.BackgroundChannels.Count <= 0) && (!mSelectedUpdateableZone.LocalInput))
            {
                // Both conditions are needed. A zone with 0 background channels but a local input
                // still gets one entry (the local channel) in the list, so it falls through to
                // Available.
                _zoneControlState = ZoneControlStates.PagingInhibitOnly;
            }
            else
            {
                _zoneControlState = ZoneControlStates.Available;
            }

            // adjust display according to the state
            switch (_zoneControlState)
            {
                case (ZoneControlStates.Unavailable):        // zone is not available
                    // Status label shows unavailable, and every zone control is disabled.
                    SetZoneControlsForUnavailable();
                    break;

                // Shows the in-use message. The three checkboxes are disabled explicitly after
                // DisableZoneControls, which has already disabled them.
                case (ZoneControlStates.ZoneInUse):           // zone is in use in another world
                    zoneStatusLabel.Visible = true;
                    zoneStatusLabel.Text = Resources.IdZoneInUse;
                    DisableZoneControls();
                    inhibitPagingCheckBox.Enabled = false;
                    allowInhibitPagingCheckBox.Enabled = false;
                    zoneMuteCheckBox.Enabled = false;
                    break;

                // DisableZoneControls turns everything off, then the three checkboxes are switched
                // back on. The fader, the channel list and background mute stay disabled.
                case (ZoneControlStates.PagingInhibitOnly): // state where no background channels are assigned to the zone (can only inhibit and unmute)
                    zoneStatusLabel.Visible = true;
                    zoneStatusLabel.Text = Resources.IdNoBackgroundSourcesAvailable;
                    DisableZoneControls();
                    inhibitPagingCheckBox.Enabled = true;
                    allowInhibitPagingCheckBox.Enabled = true;
                    zoneMuteCheckBox.Enabled = true;
                    break;
                                  
                case (ZoneControlStates.Available):                  // fully available to control in this world
                // The default label shares the Available branch. Every path above assigns one of
                // the four listed states, so in practice only Available reaches it.
                default: 
                    zoneStatusLabel.Visible = false;
                    EnableZoneControls();
                    inhibitPagingCheckBox.Enabled = true;
                    allowInhibitPagingCheckBox.Enabled = true;
                    zoneMuteCheckBox.Enabled = true;
                    break;
            }

            // Applied after the switch so it overrides whatever the state enabled. Only these two
            // checkboxes are disabled here; the other controls carry their own Restricted flag,
            // set by UpdateStateOfControlToReflectSecurityLevel.
            if (Restricted)
            {
                allowInhibitPagingCheckBox.Enabled = false;
                zoneMuteCheckBox.Enabled = false;
            }

            // if the previous state was unavailable, then we need to resync with the network
            // the values may have changed while the unit was in an unavailable state
            if (_lastState == ZoneControlStates.Unavailable)
            {
                // Runs whenever the previous state was Unavailable, even if the zone is still
                // Unavailable. On the very first call the previous state is Uninitialised, so no
                // resync happens here; the selection handler reads values itself in that case.
                GetLiveValuesFromNetwork();
            }
        }

        /// <summary>
        /// Same display as the Unavailable case of the switch in UpdateZoneControlState.
        /// </summary>
        private void SetZoneControlsForUnavailable()
        {
            zoneStatusLabel.Visible = true;
            zoneStatusLabel.Text = Resources.IdZoneUnavailable;
            DisableZoneControls();
            inhibitPagingCheckBox.Enabled = false;
            allowInhibitPagingCheckBox.Enabled = false;
            zoneMuteCheckBox.Enabled = false;
        }

        /// <summary>
        /// Turns on all six zone controls; callers then adjust the checkboxes and the Restricted
        /// flag.
        /// </summary>
        private void EnableZoneControls()
        {
            zoneFader.Enabled = true;
            currentlySelectedBackgroundChannelList.Enabled = true;
            backgroundMutedCheckBox.Enabled = true;
            inhibitPagingCheckBox.Enabled = true;
            allowInhibitPagingCheckBox.Enabled = true;
            zoneMuteCheckBox.Enabled = true;
        }

        private void DisableZoneControls()
        {
            zoneFader.Enabled = false;
            currentlySelectedBackgroundChannelList.Enabled = false;
            backgroundMutedCheckBox.Enabled = false;
            inhibitPagingCheckBox.Enabled = false;
            allowInhibitPagingCheckBox.Enabled = false;
            zoneMuteCheckBox.Enabled = false;
        }

        /// <summary>
        /// The spinner steps in whole units with no decimals, and Mutable is turned off. The
        /// selector shows each item's DisplayName.
        /// </summary>
        private void LayoutControl()
        {
            zoneFader.Spinner.Increment = 1.0f;
            zoneFader.Spinner.DecimalPlaces = 0;
            zoneFader.Spinner.Mutable = false;
            zoneSelector.DisplayMember = "DisplayName";
        }

        /// <summary>
        /// Entry point that must run before any selection or network event, because the later code
        /// dereferences mWorldDialog and mWorld. The mute warning is set from the world's current
        /// system mute state. OnZoneListChanged then fills the selector, and choosing an item there
        /// drives the selection handler.
        /// </summary>
        public void SetZoneList(WorldPropertyDialog worldDialog, World world)
        {
            mWorldDialog = worldDialog;
            mWorld = world;
            UpdateSystemMuteState(SystemMuteService.GetSystemMuteActiveInWorld(world.Id));

            OnZoneListChanged();
        }

        /// <summary>
        /// Selects the given channel in the list, with the no-channel label shown until a match is
        /// found. If the channel is not null and nothing matches, the previous list selection stays
        /// in place while the label is visible.
        /// </summary>
        private void SetBackgroundChannel(IAudioInputChannel backgroundChannel)
        {
            // Keeps the SelectedIndexChanged handler from sending this selection back to the
            // network.
            mProgrammaticallySet = true;
            labelNoBackgroundChannelsSelected.Visible = true;

            if (backgroundChannel != null)
            {
                // allows checking for playback on main i/o bundle without looking for particular channels
                if ((backgroundChannel.Bundle == 0) && (backgroundChannel.BundleChannel == (uint)PagingStationChannel.PlaybackLeft))
                {
                    foreach (IAudioInputChannel ch in currentlySelectedBackgroundChannelList.Items)
                    {
                        if ((ch.Bundle == 0) && (ch.BundleChannel == (uint)PagingStationChannel.PlaybackLeft))
                        {
                            currentlySelectedBackgroundChannelList.SelectedItem = ch;
                            labelNoBackgroundChannelsSelected.Visible = false;
	                        break;
                        }
                    }
                }
                else
                {
                    // All other channels are matched with == on the interface type, which compares
                    // references, so only the same instance that was added to the list matches.
                    for (int i=0; i< currentlySelectedBackgroundChannelList.Items.Count; i++)
                    {
                        if ((IAudioInputChannel)currentlySelectedBackgroundChannelList.Items[i] == backgroundChannel)
                        {
                            currentlySelectedBackgroundChannelList.SelectedItem = currentlySelectedBackgroundChannelList.Items[i];
                            labelNoBackgroundChannelsSelected.Visible = false;
                            break;
                        }
                    }
                }
            }
            else       // not possible in this state, but available for direct call
            {
                // A null channel clears the selection and shows the no-channel label.
                currentlySelectedBackgroundChannelList.SelectedItem  = null;
                labelNoBackgroundChannelsSelected.Visible = true;
            }
            mProgrammaticallySet = false;
        }

        /// <summary>
        /// Sends every stored snapshot back through GUIZoneService with this control as the sender.
        /// The dictionary is not cleared, so a later revert replays the same snapshots unless
        /// OnZoneUpdated has replaced them.
        /// </summary>
        public void RevertZoneChanges()
        {
            foreach (GUIZoneUpdatedEventArgs args in _lastUpdateFromTheNetwork.Values)
            {
                GUIZoneService.SetCurrentStateOfZone(this, args);
            }
        }

        /// <summary>
        /// Each ZoneProtocol method sends one checkbox value for the selected zone. Nothing is sent
        /// when GUIZoneService reports the zone as not live controllable, and the checkbox then
        /// keeps the operator's value.
        /// </summary>
        private void ZoneProtocolSetPagingInhibit()
        {
            if (GUIZoneService.ZoneIsLiveControllable(mSelectedUpdateableZone.Zone))
            {
                GUIZoneService.SetPagingInhibited(this, World, mSelectedUpdateableZone.Zone, inhibitPagingCheckBox.Checked);
            }
        }

        private void ZoneProtocolSetMute()
        {
            if (GUIZoneService.ZoneIsLiveControllable(mSelectedUpdateableZone.Zone))
            {
                GUIZoneService.SetBackgroundMuted(this, World, mSelectedUpdateableZone.Zone, backgroundMutedCheckBox.Checked);
            }
        }

        /// <summary>
        /// Nothing is sent when no channel is selected, for example right after the list was
        /// rebuilt.
        /// </summary>
        private void ZoneProtocolSetBackgroundChannel()
        {
            if ((currentlySelectedBackgroundChannelList.SelectedItem != null) && GUIZoneService.ZoneIsLiveControllable(mSelectedUpdateableZone.Zone))
            {              
                GUIZoneService.SetZoneBackgroundChannel(
                    this,
                    World,
                    mSelectedUpdateableZone.Zone,
                    (IAudioInputChannel)currentlySelectedBackgroundChannelList.SelectedItem);  
            }
        }

        private void ZoneProtocolSetAllowPageInhibit()
        {
            if (GUIZoneService.ZoneIsLiveControllable(mSelectedUpdateableZone.Zone))
            {
                GUIZoneService.SetAllowPageInhibit(this, World, mSelectedUpdateableZone.Zone, allowInhibitPagingCheckBox.Checked);
            }
        }

        private void ZoneProtocolSetZoneMute()
        {
            if (GUIZoneService.ZoneIsLiveControllable(mSelectedUpdateableZone.Zone))
            {
                GUIZoneService.SetZoneMuted(this, World, mSelectedUpdateableZone.Zone, zoneMuteCheckBox.Checked);
            }
        }


        /// <summary>
        /// Does nothing until a zone is selected. The snapshot is taken before any control is
        /// updated, and only once per zone, so later calls keep the first state seen for undo. All
        /// writes happen under mProgrammaticallySet so they are not echoed back to the network.
        /// </summary>
        public void GetLiveValuesFromNetwork()
        {
            if (mSelectedUpdateableZone != null)
            {
                mProgrammaticallySet = true;

                // note the original state of the zone on the network (ie all units)
                // used if user wants to "undo"
                if (!_lastUpdateFromTheNetwork.ContainsKey(mSelectedUpdateableZone.Zone))
                {
                    this._lastUpdateFromTheNetwork.Add(mSelectedUpdateableZone.Zone, GUIZoneService.GetCurrentStateOfZone(World, mSelectedUpdateableZone.Zone));
                }

                // retrieve latest state from the network
                inhibitPagingCheckBox.Checked = GUIZoneService.GetPageInhibited(World, mSelectedUpdateableZone.Zone, inhibitPagingCheckBox.Checked);
                backgroundMutedCheckBox.Checked = GUIZoneService.GetBackgroundMuted(World, mSelectedUpdateableZone.Zone, backgroundMutedCheckBox.Checked);
                allowInhibitPagingCheckBox.Checked = GUIZoneService.GetAllowPageInhibit(World, mSelectedUpdateableZone.Zone, allowInhibitPagingCheckBox.Checked);
                zoneMuteCheckBox.Checked = GUIZoneService.GetZoneMuted(World, mSelectedUpdateableZone.Zone, zoneMuteCheckBox.Checked);
                // SetBackgroundChannel sets and clears mProgrammaticallySet itself. That leaves
                // the flag false for the fader reload below, which raises no AfterModified only if
                // the fader reports the change as non-user.
                SetBackgroundChannel(GUIZoneService.GetBackgroundChannel(World, mSelectedUpdateableZone.Zone));
                zoneFader.ReloadValueFromZoneLiveControlService();

                // show/hide system muted warning label
                systemMuteGroupBox.Visible = SystemMuteService.GetSystemMuteActiveInWorld(mWorld.Id);
 
                mProgrammaticallySet = false;
            }
        }

        /// <summary>
        /// Fires both on operator choice and when OnZoneListChanged sets the selection. A
        /// placeholder string item yields null, and then nothing is done.
        /// </summary>
        private void OnZoneListComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            mSelectedUpdateableZone = zoneSelector.SelectedItem as UpdatableZone;

            if (mSelectedUpdateableZone != null)
            {
                // The list is rebuilt from the zone's background channels, plus a local channel
                // when the zone has a local input. The list is Sorted, so entries appear by
                // display text, not in the order they are added.
                currentlySelectedBackgroundChannelList.Items.Clear();
                foreach (ZoneBackgroundSourceEntity entity in mSelectedUpdateableZone.Zone.BackgroundChannels)
                {
                    currentlySelectedBackgroundChannelList.Items.Add(entity.AudioInputChannel);
                }
                if (mSelectedUpdateableZone.LocalInput)
                {
                    currentlySelectedBackgroundChannelList.Items.Add(new LocalAudioInputChannel(mSelectedUpdateableZone.LocalInputName));
                }

                // Binding a zone to the fader can change its value, and the flag keeps
                // OnZoneFaderValueChanged from treating that as an operator edit.
                this.mProgrammaticallySet = true;
                zoneFader.Zone = mSelectedUpdateableZone.Zone;
                this.mProgrammaticallySet = false;

                // Before AttachEventHandlers runs, values are not read here; AttachEventHandlers
                // reads them later when security is verified.
                if (mEventHandlersAttached)
                {
                    GetLiveValuesFromNetwork();
                }

                // update state of controls in the control panel
                this.UpdateZoneControlState();
            }
        }

        /// <summary>
        /// Rebuilds the selector from the dialog's zone list for mWorld. It also runs from
        /// SetZoneList, so it relies on SetZoneList having stored the dialog and world.
        /// </summary>
        public void OnZoneListChanged()
        {
            // get a reference to the zone list for the world
            List<UpdatableZone> updatableZones = mWorldDialog.Zones[mWorld];

            // With no zones, a placeholder string is selected and the selector is disabled.
            // Selecting the string fires the selection handler, which sets mSelectedUpdateableZone
            // to null because the item is not an UpdatableZone.
            if (updatableZones.Count == 0)
            {
                zoneSelector.Items.Clear();
                zoneSelector.Enabled = false;

                zoneSelector.Items.Add(Resources.IdNoZoneAvailable);
                zoneSelector.SelectedIndex = 0;

                zoneStatusLabel.Visible = true;
                zoneStatusLabel.Text = Resources.IdNoZoneAvailable;
                DisableZoneControls();
                inhibitPagingCheckBox.Enabled = false;
            }
            else
            {
                zoneSelector.Enabled = true;
    
                // The current selection has to be read before Items.Clear, because clearing
                // removes it. The saved zone is selected again if it is still in the list,
                // otherwise the first zone is selected.
                mSelectedUpdateableZone = zoneSelector.SelectedItem as UpdatableZone;   // try to retain current selection
                zoneSelector.Items.Clear();

                foreach (UpdatableZone zone in updatableZones)
                {
                    zoneSelector.Items.Add(zone);
                }

                // try to remain consistent with the last selection
                if (mSelectedUpdateableZone == null)
                {
                    if (zoneSelector.Items.Count > 0)
                    {
                        zoneSelector.SelectedIndex = 0;
                    }
                }
                else if (zoneSelector.Items.Contains(mSelectedUpdateableZone))
                {
                    zoneSelector.SelectedItem = mSelectedUpdateableZone;
                }
                else
                {
                    // The previously selected zone is no longer listed, so the first zone is
                    // chosen.
                    zoneSelector.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Reports only user moves through AfterModified. Nothing is sent to GUIZoneService here,
        /// unlike the checkbox handlers.
        /// </summary>
        private void OnZoneFaderValueChanged(object sender, EventSource src, double value)
        {
            if (!this.mProgrammaticallySet)
            {
                if (src == EventSource.User)    // operator change
                {
                    OnAfterModified();
                }
            }
        }

        /// <summary>
        /// Like the other operator handlers below, it sends the new value to the network first and
        /// then raises AfterModified; both steps are skipped while the code is setting values
        /// itself.
        /// </summary>
        private void OnBackgroundMutedCheckboxCheckStateChanged(object sender, EventArgs e)
        {
            if (!mProgrammaticallySet)     // operator change
            {
                ZoneProtocolSetMute();
                OnAfterModified();
            }
        }

        private void OnInhibitPagingCheckboxCheckStateChanged(object sender, EventArgs e)
        {
            if (!mProgrammaticallySet)     // operator change
            {
                ZoneProtocolSetPagingInhibit();
                OnAfterModified();
            }
        }

        /// <summary>
        /// The no-channel label is hidden once an item is selected, but it is not shown again when
        /// the index becomes -1.
        /// </summary>
        private void OnCurrentlySelectedBackgroundSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!mProgrammaticallySet)    // operator change
            {
                ZoneProtocolSetBackgroundChannel();
                if (currentlySelectedBackgroundChannelList.SelectedIndex > -1)
                {
                    labelNoBackgroundChannelsSelected.Visible = false;
                }

                OnAfterModified();
            }
        }

        private void OnAllowInhibitPagingCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (!mProgrammaticallySet)      // operator change
            {
                ZoneProtocolSetAllowPageInhibit();
                OnAfterModified();
            }
        }

        private void OnZoneMuteCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (!mProgrammaticallySet)    // operator change
            {
                ZoneProtocolSetZoneMute();
                OnAfterModified();
            }
        }

        /// <summary>
        /// Passes this control as the sender and null as the EventArgs.
        /// </summary>
        private void OnAfterModified()
        {
            if (this.AfterModified != null)
            {
                this.AfterModified(this, null);
            }
        }

        #region Network event handlers

        /// <summary>
        /// BeginInvoke re-queues the call on the UI thread and returns at once, so the body below
        /// always runs on the control's thread.
        /// </summary>
        private void OnZoneUpdated(object sender, GUIZoneUpdatedEventArgs z)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GUIZoneUpdatedHandler(OnZoneUpdated), new object[] { sender, z });
                return;
            }

            // update state of displayed zone
            if (sender != this && this.mSelectedUpdateableZone != null
                && this.mSelectedUpdateableZone.Zone == z.Zone)
            {
                this.mProgrammaticallySet = true;

                allowInhibitPagingCheckBox.Checked = z.AllowPageInhibit;
                zoneMuteCheckBox.Checked = z.ZoneMuted;
                backgroundMutedCheckBox.Checked = z.BackgroundMuted;
                inhibitPagingCheckBox.Checked = z.PageInhibited;
                SetBackgroundChannel(z.BackgroundInputChannel);

                this.mProgrammaticallySet = false;
            }

            // Snapshots are refreshed only for zones already recorded, and not for changes made by
            // this control or its fader. For example, if another sender mutes a zone shown
            // earlier, a later revert restores that muted state.
            if (sender != this && sender != zoneFader && _lastUpdateFromTheNetwork.ContainsKey(z.Zone))
            {
                this._lastUpdateFromTheNetwork[z.Zone] = z;
            }
        }

        /// <summary>
        /// Only devices in the selected zone matter. From Unavailable, the state is recomputed only
        /// when a device comes online with a matching config. From the other computed states, it is
        /// recomputed only when a device goes offline or its config no longer matches.
        /// Uninitialised ignores device events.
        /// </summary>
        private void OnDeviceStatusUpdated(DeviceStatusEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DeviceStatusUpdatedHandler(OnDeviceStatusUpdated), new object[] { e });  
                return;
            }

            if (mSelectedUpdateableZone != null && mWorld.FindAllDevicesInZone(mSelectedUpdateableZone.Zone).Contains(e.Device))
            {            
                switch (_zoneControlState)
                {
                    case (ZoneControlStates.Unavailable):
                        if ((e.IsOnline == true) && e.DeviceConfigMatchesLocalConfig)
                        {
                            this.UpdateZoneControlState();
                        }
                        else
                        {
                            // Same effect as the break below; the state stays Unavailable.
                            return;
                        }
                        break;
                    case (ZoneControlStates.Uninitialised):
                        break;
                    default:
                        if ((e.IsOnline == false) || !e.DeviceConfigMatchesLocalConfig)
                        {
                            this.UpdateZoneControlState();
                        }
                        break;				
                }
            }
        }

        /// <summary>
        /// A network restriction can change the Online or security checks, so the state is
        /// recomputed on the UI thread.
        /// </summary>
        private void OnNetworkRestricted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(OnNetworkRestricted), new object[] { sender, e });
                return;
            } 
        
            UpdateZoneControlState();
        }

        /// <summary>
        /// Ignores zones other than the selected one.
        /// </summary>
        private void OnZoneAvailabilityChanged(GUIZoneAvailabilityChangedEventArgs z)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GUIZoneAvailabilityChangedHandler(OnZoneAvailabilityChanged), new object[] { z });
                return;
            }

            if ((mSelectedUpdateableZone != null) && (mSelectedUpdateableZone.Zone == z.Zone))
            {
                // Live values are reread first, so UpdateZoneControlState works with fresh values.
                if (z.IsAvailable == false)
                {
                    // zone has been reset, so need to resync with the network values
                    GetLiveValuesFromNetwork();
                }

                UpdateZoneControlState();
            }
        }

        /// <summary>
        /// Mute updates for other worlds are ignored; UpdateSystemMuteState still hides the warning
        /// while the network is offline.
        /// </summary>
        private void OnSystemMuteUpdated(SystemMuteUpdatedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SystemMuteUpdatedHandler(OnSystemMuteUpdated), new object[] { e });  
                return;
            }

            if (mWorld.Id == e.World)
            {
                UpdateSystemMuteState(e.SystemMuted);
            }
        }

        /// <summary>
        /// Config server states such as ADMISSIONPENDING or LOGOFF make the zone Unavailable, so
        /// any state change triggers a recompute.
        /// </summary>
        private void OnConfigServiceStateChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(OnConfigServiceStateChanged), new object[] { sender, e });
                return;
            }

            UpdateZoneControlState();
        }
        #endregion

        #region Setting from inside the control

        /// <summary>
        /// A non-Programmatic source only sends the value, and only for a controllable zone. A
        /// Programmatic source only updates the checkbox, under the flag, and only when its value
        /// differs, which avoids a redundant CheckStateChanged.
        /// </summary>
        private void SetPagingInhibited(bool pagingInhibited, EventSource eventSource)
        {
            if (GUIZoneService.ZoneIsLiveControllable(mSelectedUpdateableZone.Zone))
            {
                // notify network
                if (eventSource != EventSource.Programmatic)
                {
                    GUIZoneService.SetPagingInhibited(
                        this,
                        World,
                        ((UpdatableZone)zoneSelector.SelectedItem).Zone,
                        pagingInhibited);
                }
            }

            // update control display
            if ((eventSource == EventSource.Programmatic) && (inhibitPagingCheckBox != null))      // local changes
            {
                if (inhibitPagingCheckBox.Checked != pagingInhibited)
                {
                    mProgrammaticallySet = true;
                    inhibitPagingCheckBox.Checked = pagingInhibited;
                    mProgrammaticallySet = false;
                }
            }
        }

        /// <summary>
        /// Same split as SetPagingInhibited, applied to the background mute checkbox.
        /// </summary>
        private void SetBackgroundMuted(bool backgroundMute, EventSource eventSource)
        {
            if (GUIZoneService.ZoneIsLiveControllable(mSelectedUpdateableZone.Zone))
            {
                // update network
                if (eventSource != EventSource.Programmatic)
                {
                    GUIZoneService.SetBackgroundMuted(
                        this,
                        World,
                        ((UpdatableZone)zoneSelector.SelectedItem).Zone,
                        backgroundMute);
                }
            }

            // update control display
            if ((eventSource == EventSource.Programmatic) && (backgroundMutedCheckBox != null))      // local changes
            {
                if (backgroundMutedCheckBox.Checked != backgroundMute)
                {
                    mProgrammaticallySet = true;
                    backgroundMutedCheckBox.Checked = backgroundMute;
                    mProgrammaticallySet = false;
                }
            }
        }

        /// <summary>
        /// A non-Programmatic source sends the channel for a controllable zone. A Programmatic
        /// source selects the same instance in the list by reference, or clears the selection for
        /// null, inside BeginUpdate/EndUpdate to avoid repainting during the search.
        /// </summary>
        private void SetCurrentlySelectedBackgroundChannel(IAudioInputChannel backgroundChannel, EventSource eventSource)
        {
            if (GUIZoneService.ZoneIsLiveControllable(mSelectedUpdateableZone.Zone))
            {
                if (eventSource != EventSource.Programmatic)
                {
                    GUIZoneService.SetZoneBackgroundChannel(
                        this,
                        World,
                        this.mSelectedUpdateableZone.Zone,
                        backgroundChannel);
                }
            }

            if (eventSource == EventSource.Programmatic)
            {
                currentlySelectedBackgroundChannelList.BeginUpdate();
                if (backgroundChannel != null)
                {
                    // This loop compares this as a reference, not value.
                    for (int i = 0; i < currentlySelectedBackgroundChannelList.Items.Count; i++)
                    {
                        if ((IAudioInputChannel)currentlySelectedBackgroundChannelList.Items[i] == backgroundChannel)
                        {
                            currentlySelectedBackgroundChannelList.SelectedItem = currentlySelectedBackgroundChannelList.Items[i];
                            break;
                        }
                    }
                }
                else
                {
                    currentlySelectedBackgroundChannelList.SelectedItem  = null;
                }
                currentlySelectedBackgroundChannelList.EndUpdate();
            }
        }
        #endregion

        #region Event handler attach/detach methods

        /// <summary>
        /// Method to attach any external event handlers to receive updates from the
        /// network. This allows non-network code to target the properties of this control
        /// before hooking up to network services.
        /// </summary>
        public void AttachEventHandlers()
        {
            // The guard prevents double subscription. The flag is set before the live read so the
            // selection handler's gate and later calls see the attached state. Values are read
            // only once security is verified; otherwise they come in through later state changes.
            if (!mEventHandlersAttached)
            {
                DeviceService.DeviceStatusUpdated += new DeviceStatusUpdatedHandler(OnDeviceStatusUpdated);
                GUIZoneService.ZoneUpdated += new GUIZoneUpdatedHandler(OnZoneUpdated);
                GUIZoneService.ZoneAvailablityChanged += new GUIZoneAvailabilityChangedHandler(OnZoneAvailabilityChanged);
                NetworkService.NetworkRestricted += OnNetworkRestricted;
                ConfigServerService.ConfigServiceStateChanged += OnConfigServiceStateChanged;
                SystemMuteService.SystemMuteUpdated += new SystemMuteUpdatedHandler(OnSystemMuteUpdated);
                zoneFader.AttachEventHandlers();
                this.mEventHandlersAttached = true;

                if (NetworkService.IsSecurityVerified)
                {
                    GetLiveValuesFromNetwork();
                }
            }
        }

        /// <summary>
        /// Method to detach any external event handlers from network updates.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            // Each -= builds a new delegate instance, which still removes the handler because
            // delegates are equal when target and method match. The fader is released together
            // with the control.
            if (mEventHandlersAttached)
            {
                DeviceService.DeviceStatusUpdated -= new DeviceStatusUpdatedHandler(OnDeviceStatusUpdated);
                GUIZoneService.ZoneUpdated -= new GUIZoneUpdatedHandler(OnZoneUpdated);
                GUIZoneService.ZoneAvailablityChanged -= new GUIZoneAvailabilityChangedHandler(OnZoneAvailabilityChanged);
                NetworkService.NetworkRestricted -= OnNetworkRestricted;
                ConfigServerService.ConfigServiceStateChanged -= OnConfigServiceStateChanged;
                SystemMuteService.SystemMuteUpdated -= new SystemMuteUpdatedHandler(OnSystemMuteUpdated);

                zoneFader.ReleaseEventHandlers();
                this.mEventHandlersAttached = false;
            }
        }

        #endregion

        #region Security

        /// <summary>
        /// Backing field for Restricted; false until the setter runs.
        /// </summary>
        private bool restricted;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Restricted
        {
            get
            {
                return this.restricted;
            }
            // Flags the secured controls first, then recomputes the state so the Restricted block
            // in UpdateZoneControlState disables the allow-inhibit and mute checkboxes as well.
            set
            {
                restricted = value;
                UpdateStateOfControlToReflectSecurityLevel();
                UpdateZoneControlState();
            }
        }

        /// <summary>
        /// When restricted, the four secured controls are disabled and flagged. When lifted, only
        /// the flags are cleared; re-enabling is left to UpdateZoneControlState, which the
        /// Restricted setter calls right afterwards.
        /// </summary>
        private void UpdateStateOfControlToReflectSecurityLevel()
        {
            if (Restricted)
            {
                zoneFader.Enabled = false;
                zoneFader.Restricted = true;
                backgroundMutedCheckBox.Enabled = false;
                backgroundMutedCheckBox.Restricted = true;
                inhibitPagingCheckBox.Enabled = false;
                inhibitPagingCheckBox.Restricted = true;
                currentlySelectedBackgroundChannelList.Enabled = false;
                currentlySelectedBackgroundChannelList.Restricted = true;
            }
            else
            {
                zoneFader.Restricted = false;
                backgroundMutedCheckBox.Restricted = false;
                inhibitPagingCheckBox.Restricted = false;
                currentlySelectedBackgroundChannelList.Restricted = false;
            }
        }   

        #endregion
    }
}
