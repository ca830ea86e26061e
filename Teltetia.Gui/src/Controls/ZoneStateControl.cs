/*
 * Edits a zone-state logic event through a zone tree and rows of checkbox-gated settings:
 * background source, volume level, zone mute, BGM mute, page inhibit and allow page inhibit.
 * Assigning LogicEvent copies the event into the controls through UpdateControls and clears the
 * dirty flag. Later edits set the flag through the change handlers, and reading LogicEvent then
 * builds a fresh event from the controls. Changing the zone tree raises Modified, which reloads
 * the background source list to the channels that the checked zones share, minus VI6 inputs not
 * typed as background. Set World and VI6InputChannels before LogicEvent, because loading reads
 * them.
 */
using System;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Controls.PopupEdit;
using System.Collections.Generic;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Devices;
using Teltetia.Gui.Controls.DevicePanels;

namespace Teltetia.Gui.Controls {
    public partial class ZoneStateControl : UserControl {
        /// <summary>
        /// The event being edited. The getter replaces it with a new instance when the control is
        /// dirty, so edits never change the object that was passed to the setter.
        /// </summary>
        Teltetia.Core.ZoneStateLogicEvent     logicEvent;
        Teltetia.Core.SortedZoneList   zoneList;
        /// <summary>
        /// Set by each wired change handler and cleared only by the LogicEvent setter.
        /// </summary>
        bool                  dirty;
        List<VI6InputChannelData> vi6InputChannels;
        /// <summary>
        /// Static, so every instance shares one object. Reference equality then lets List.Contains
        /// find it again after each reload and lets UpdateControls select it in the combo.
        /// </summary>
        private static LocalAudioInputChannel localAudioInputChannel = new LocalAudioInputChannel(Resources.IdZoneSpecificLocalInput);
        Teltetia.Core.World world;

        /// <summary>
        /// Bound as the combo's data source and refilled in place by LoadBackgroundSources, so the
        /// same list object stays bound.
        /// </summary>
        List<IAudioInputChannel> backgroundChannels = new List<IAudioInputChannel>();

        public ZoneStateControl() {
            // The controls must exist before AttachEventHandlers subscribes to
            // zoneTreeControl.Modified.
            InitializeComponent();
            AttachEventHandlers();
            ResourceService.SetResourceStrings(this);
        }

        /// <summary>
        /// Read by LoadBackgroundSources to drop non-background VI6 inputs; null skips that filter.
        /// Setting it does not reload the list.
        /// </summary>
        public List<VI6InputChannelData> VI6InputChannels {
            get { return vi6InputChannels;}
            set { vi6InputChannels = value; } 
        }

        /// <summary>
        /// Passed to the zone tree by UpdateControls, so it must be set before LogicEvent or
        /// ZoneList.
        /// </summary>
        public World World {
            get { return world; }
            set { world = value; }
        }


        void OnZoneTreeControlModified(object sender, EventArgs e) {
            dirty = true;
            LoadBackgroundSources();
            // OwnerEdit is the combo itself. A selection the reloaded list no longer holds is
            // cleared, for example after checking a zone that lacks the chosen channel.
            if (!backgroundChannels.Contains( backgroundSourceComboBox.Properties.OwnerEdit.EditValue as IAudioInputChannel)) {
                backgroundSourceComboBox.Properties.OwnerEdit.EditValue = null;
            }
        }


        void OnBackgroundSourceComboBoxSelectedIndexChanged(object sender, EventArgs e) {
            dirty = true;
        }


        void OnRadioButtonCheckedChanged(object sender, EventArgs e) {
            dirty = true;
        }


        void OnVolumeLevelValueChanged(object sender, EventArgs e) {
            dirty = true;
        }

        void OnEditValueChanged(object sender, EventArgs e) {
            dirty = true;
        }


        void OnCheckBoxChanged(object sender, EventArgs e) {
            // Updates the gated controls so they follow the new checkbox state.
            EnableDisableRadioButtons();
            dirty = true;
        }


        void OnZoneTreeAfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e) {
            dirty = true;
        }

        private void AttachEventHandlers() {
            zoneTreeControl.Modified                 += new EventHandler(OnZoneTreeControlModified);
        }

        /// <summary>
        /// Three passes: the union of all checked zones' channels, then removal of channels
        /// matching a non-background VI6 input, then an every-zone test. For example, zones listing
        /// X,Y and Y,Z give the union X,Y,Z, and only Y passes. When GetCheckedZones returns null,
        /// the list stays empty.
        /// </summary>
        private void LoadBackgroundSources() {
            backgroundChannels.Clear();

            if (zoneTreeControl.GetCheckedZones() != null) {
                List<IAudioInputChannel> allBackgroundChannels = new List<IAudioInputChannel>();

                foreach (Zone z in zoneTreeControl.GetCheckedZones()) {

                    // Create a list of all the background channels foreach zone.
                    foreach (ZoneBackgroundSourceEntity bckgrndEntity in z.BackgroundChannels) {
                        if (!allBackgroundChannels.Contains(bckgrndEntity.AudioInputChannel)) {
                            allBackgroundChannels.Add(bckgrndEntity.AudioInputChannel);
                        }
                    }

                    // The local channel joins only if every checked zone has local input, not just
                    // the current one.
                    if (z.LocalInput && IsLocalInputEnabledForAllSelectedZones() && !allBackgroundChannels.Contains(localAudioInputChannel)) {
                        allBackgroundChannels.Add(localAudioInputChannel);
                    }
                }
                if (vi6InputChannels != null) {
                    foreach (VI6InputChannelData vi6InputChannel in vi6InputChannels) {
                        if (vi6InputChannel.InputChannelType != InputChannelType.Background) {
                            // A match needs the same device type id and channel number. The break
                            // stops after the first match, so the index loop never runs on over
                            // the shifted list.
                            for (int i = 0; i < allBackgroundChannels.Count; i++) {
                                IAudioInputChannel item1 = allBackgroundChannels[i];
                                DeviceAudioInputChannel dAIP = item1 as DeviceAudioInputChannel;
                                if ((dAIP!=null) && (dAIP.HardwareDevice.GetDeviceTypeId() == vi6InputChannel.DeviceTypeId) && (dAIP.ChannelNumber == vi6InputChannel.Id)) {
                                    allBackgroundChannels.Remove(item1);
                                    // Also clears the event's stored source so that a removed VI6
                                    // input is not kept. This line reads logicEvent, so it must
                                    // already be set.
                                    if (logicEvent.BackgroundSource == item1) {
                                        logicEvent.BackgroundSource = null;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }


                // Run through our background channel and remove any which are not in all of our selected zones.
                foreach (IAudioInputChannel bChannel in allBackgroundChannels) {
                    bool add = true;

                    // The local channel is exempt because zones do not list it; the all-zones
                    // check above already decided whether it is present.
                    if (!(bChannel is LocalAudioInputChannel)) {
                        foreach (Zone zone in zoneTreeControl.GetCheckedZones()) {
                            if (!zone.BackgroundChannels.Contains(bChannel)) {
                                add = false;
                                break;
                            }
                        }
                    }

                    if (add) {
                        backgroundChannels.Add(bChannel);
                    }
                }
            }
            // Sorted before binding so the combo shows the channels in order.
            backgroundChannels.Sort(new IAudioInputChannelComparer());
            backgroundSourceComboBox.Properties.DataSource = backgroundChannels;

            if (backgroundChannels.Count == 0) {
                backgroundSourceComboBox.Properties.NullText = Resources.IdNoCommonBackgroundSource;
            }
            else {
                backgroundSourceComboBox.Properties.NullText = string.Empty;
            }
            // With no common channel, the checkbox is disabled and unchecked; otherwise it takes
            // the event's stored flag.
            backgroundSourceCheckBox.Enabled = backgroundChannels.Count > 0;
            if (backgroundSourceCheckBox.Enabled) {
                backgroundSourceCheckBox.Checked = logicEvent.BackgroundSourceEnabled;
            }
            else {
                backgroundSourceCheckBox.Checked = false;
            }
        }


        private bool IsLocalInputEnabledForAllSelectedZones() {
            bool result = true;
            foreach (Zone zone in zoneTreeControl.GetCheckedZones()) {
                if (!zone.LocalInput) {
                    result = false;
                    break;
                }
            }
            return result;
        }


        /// <summary>
        /// Each value control is usable only while its row checkbox is checked. The combo also
        /// needs at least one channel.
        /// </summary>
        private void EnableDisableRadioButtons() {
            zoneMuteRadioButton.Enabled = zoneMuteCheckBox.Checked;
            zoneUnMuteRadioButton.Enabled = zoneMuteCheckBox.Checked;

            bgmMuteRadioButton.Enabled = bgmMuteCheckBox.Checked;
            bgmUnmuteRadioButton.Enabled = bgmMuteCheckBox.Checked;
       
            allowPageInhibitRadioButton.Enabled = allowPageInhibitCheckBox.Checked;
            disallowPageInhibitRadioButton.Enabled = allowPageInhibitCheckBox.Checked;

            pageInhibitRadioButton.Enabled= pageInhibitCheckBox.Checked;
            pageUninhibitRadioButton.Enabled = pageInhibitCheckBox.Checked;

            backgroundSourceComboBox.Enabled = backgroundSourceCheckBox.Checked && (backgroundChannels.Count > 0);

            volumeLevelUpDown.Enabled = volumeLevelCheckBox.Checked;
        }


        private void UpdateControls() {
            // Runs before the values load; the checkbox assignments below run it again through
            // OnCheckBoxChanged whenever a value changes.
            EnableDisableRadioButtons();

            if (logicEvent != null) {
                // The zones are set first because LoadBackgroundSources builds its list from the
                // checked zones.
                zoneTreeControl.SetControlDetail(world, logicEvent.Zones);
                LoadBackgroundSources();

                allowPageInhibitCheckBox.Checked = logicEvent.AllowPageInhibitEnabled;
                bgmMuteCheckBox.Checked = logicEvent.BgmMuteEnabled;
                pageInhibitCheckBox.Checked = logicEvent.PageInhibitEnabled;
                volumeLevelCheckBox.Checked = logicEvent.VolumeLevelEnabled;
                zoneMuteCheckBox.Checked = logicEvent.ZoneMuteEnabled;

                volumeLevelUpDown.Value = logicEvent.VolumeLevel;
                backgroundSourceComboBox.EditValue = logicEvent.BackgroundSource;
                // A local-input event shows the shared local channel in place of the stored
                // BackgroundSource.
                if (logicEvent.IsLocalInput){
                    backgroundSourceComboBox.EditValue = localAudioInputChannel;
                }
                // Each pair sits in its own panel, so the two buttons are mutually exclusive;
                // checking one clears its partner.
                if (logicEvent.ZoneMuted) {
                    zoneMuteRadioButton.Checked = true;
                }
                else {
                    zoneUnMuteRadioButton.Checked = true;
                }

                if (logicEvent.AllowPageInhibit) {
                    allowPageInhibitRadioButton.Checked = true;
                }
                else {
                    disallowPageInhibitRadioButton.Checked = true;
                }

                if (logicEvent.PageInhibit) {
                    pageInhibitRadioButton.Checked = true;
                }
                else {
                    pageUninhibitRadioButton.Checked = true;
                }

                if (logicEvent.BgmMuted) {
                    bgmMuteRadioButton.Checked = true;
                }
                else {
                    bgmUnmuteRadioButton.Checked = true;
                }
            }
        }


        private void RebuildLogicEvent() {
            // Builds a new event instead of editing the assigned one.
            logicEvent = new ZoneStateLogicEvent(null);
            logicEvent.Zones                = zoneTreeControl.GetCheckedZones();
            logicEvent.AllowPageInhibitEnabled  = allowPageInhibitCheckBox.Checked;
            logicEvent.BackgroundSourceEnabled  = backgroundSourceCheckBox.Checked;
            logicEvent.BgmMuteEnabled           = bgmMuteCheckBox.Checked;
            logicEvent.PageInhibitEnabled       = pageInhibitCheckBox.Checked;
            logicEvent.VolumeLevelEnabled       = volumeLevelCheckBox.Checked;
            logicEvent.ZoneMuteEnabled          = zoneMuteCheckBox.Checked;

            // Convert.ToByte throws outside 0–255; the designer leaves NumericUpDown at its
            // default range of 0–100, so the value fits.
            logicEvent.VolumeLevel              = Convert.ToByte(volumeLevelUpDown.Value);
            // The as cast yields null when nothing is selected.
            logicEvent.BackgroundSource         = backgroundSourceComboBox.EditValue as IAudioInputChannel;
            logicEvent.ZoneMuted                = zoneMuteRadioButton.Checked;
            logicEvent.BgmMuted                 = bgmMuteRadioButton.Checked;
            logicEvent.PageInhibit              = pageInhibitRadioButton.Checked;
            logicEvent.AllowPageInhibit         = allowPageInhibitRadioButton.Checked;
        }


        public Teltetia.Core.ZoneStateLogicEvent LogicEvent {
            get {
                // Rebuilds only after an edit; otherwise it returns the assigned instance
                // unchanged, which may be null.
                if (dirty) {
                    RebuildLogicEvent();
                }
                return logicEvent;
            }
            set {
                logicEvent = value;
                UpdateControls();
                // Cleared after UpdateControls because setting the controls fires handlers that
                // set dirty; in the reverse order, every later read would rebuild the event.
                dirty = false;
            }
        }


        public Teltetia.Core.SortedZoneList ZoneList {
            get {
                return zoneList;
            }
            set {
                // Stores the list and then refreshes all controls from the current logicEvent.
                zoneList = value;
                UpdateControls();
            }
        }
    }
}
