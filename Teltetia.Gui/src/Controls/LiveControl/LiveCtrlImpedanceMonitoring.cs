/*
 * A user control that edits impedance monitoring settings for a list of amplifier output channels
 * and exchanges them with devices through two live controllers: one for card-level monitoring
 * blocks and one for scheduled-test blocks. SetControlDetail must run first, because it stores the
 * channel list, fills the channel combo box and points both controllers at channel 1.
 * UpdateControls copies the selected channel's ImpedanceMonitoringData into the widgets. OnChanged
 * writes widget values back through UpdateDataSource and asks the controller that owns the edited
 * widget to send an update. Incoming blocks arrive through SetLiveControl and outgoing blocks are
 * built by GetLiveControlConfigBlockForDevice, while the shared ignoreEvents flag keeps
 * programmatic widget changes from counting as user edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using System.Drawing;
using System.ComponentModel;
using Teltetia.Resource;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Controls.LiveControl
{
    /// <summary>
    /// Widgets and fields such as ignoreEvents, testInProgress, isOnline, channelAvailable and
    /// allBandsDisabled come from ImpedanceMonitoringControl; this class binds them to channel
    /// data, live controllers and owner callbacks.
    /// </summary>
    public class LiveCtrlImpedanceMonitoring : ImpedanceMonitoringControl
    {
        /// <summary>
        /// Receives a zero-based index into the data source, not a ChannelId; the answer drives the
        /// enabled state, red item colouring and the no-zone suffix on combo items.
        /// </summary>
        public delegate bool ChannelAvailable(int channelIndex);
        public delegate void XAxisRangeChanging(bool lowImpedance);

        /// <summary>
        /// Carries the ChannelId of the newly picked combo item, raised only when ignoreEvents is
        /// false.
        /// </summary>
        public event EventHandler<ChannelChangedEventArgs> ChannelChanged;
        /// <summary>
        /// Raised by OnChanged only after the user edit has already been written into the data
        /// source.
        /// </summary>
        public event EventHandler Changed;
        /// <summary>
        /// Raised from UpdateControlsEnabledState, so listeners hear about every enabled-state
        /// refresh of a valid channel, including those made during programmatic updates.
        /// </summary>
        public event EventHandler<ChannelAccessibleEventArgs> ChannelAccessibilityChanged;
        public event EventHandler<ChannelStimulusEventArgs> ChannelStimulusChanged;
        public XAxisRangeChanging XAxisChanging;
        /// <summary>
        /// True means a commissioning test is active; the control subscribes to its own event so
        /// OnCommissioning can lock the channel combo box.
        /// </summary>
        public event EventHandler<bool> Commissioning;

        /// <summary>
        /// Holds the channels passed to SetControlDetail; live channel number n maps to
        /// dataSource[n - 1], so channel 1 is element 0.
        /// </summary>
        List<AmplifierOutputChannel> dataSource;
        /// <summary>
        /// Sends and tracks card-level monitoring blocks; its channel is the one every widget
        /// refresh and write-back reads.
        /// </summary>
        ImpedanceMonitoringLiveController impendanceMonitoringLiveController;
        /// <summary>
        /// Sends scheduled-test blocks, and is kept on the same channel as the card controller by
        /// SetControlDetail.
        /// </summary>
        ImpedanceMonitoringLiveController scheduleLiveController;
        /// <summary>
        /// After SetIgnoredChannels this list can hold fewer items than dataSource, so a combo
        /// index is not a data source index and items are matched by ChannelId instead.
        /// </summary>
        BindingList<ChannelItem> channelBindingList;
        private IContainer components = null;

        /// <summary>
        /// A combo entry that raises PropertyChanged for Name so the bound BindingList can refresh
        /// the shown text without rebinding.
        /// </summary>
        class ChannelItem : INotifyPropertyChanged
        {
            string name;
            int channelId;
            bool zoneAssigned;
            public event PropertyChangedEventHandler PropertyChanged;

            public ChannelItem(string name, int channelId, bool zoneAssigned)
            {
                this.name = name;
                this.channelId = channelId;
                this.zoneAssigned = zoneAssigned;
            }
            public string Name
            {
              get
              {
                string tempName = name;
                if (!zoneAssigned)
                {
                  // Example: a channel named "Out 1" with no zone is shown as "Out 1" followed by
                  // the localized no-zone text in parentheses; the stored name itself is
                  // unchanged.
                  tempName += " ("+Resources.IdNoZoneAssigned+")";
                }
                return tempName;
              }
              set 
              { 
                  name = value; 
                  OnPropertyChanged("Name"); 
              }
            }
            public int ChannelId
            {
                get
                {
                    return channelId;
                }
            }
            /// <summary>
            /// Setting this raises a change for Name rather than for itself, because the zone flag
            /// only shows up through the Name text.
            /// </summary>
            public bool ZoneAssigend
            {
              set
              {
                zoneAssigned = value;
                OnPropertyChanged("Name");
              }
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                // With no subscriber yet, for example before the item is bound, the change is
                // simply not reported.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }


        /// <summary>
        /// Set by the owner. When it is null, UpdateControlsEnabledState treats the channel as
        /// unavailable, SetIgnoredChannels re-adds no items, and no item is coloured red.
        /// </summary>
        public ChannelAvailable IsChannelAvailable;

        public LiveCtrlImpedanceMonitoring()
        {
            InitializeComponent();

            // These limits apply until SetControlDetail replaces the maximum with the limit for
            // the device type.
            channelBindingList = new BindingList<ChannelItem>();
            //Set the values ranges for stimulus level spin control for new channels.
            stimulusLevelForScheduledTestingSpinEdit.Properties.MinValue = -100m;
            stimulusLevelForScheduledTestingSpinEdit.Properties.MaxValue = -6m;

            // Both controllers point at this control, which then serves as the block source and
            // sink for each of them; they differ only in the block type they handle.
            impendanceMonitoringLiveController = new ImpedanceMonitoringLiveController(LiveControlType.DSP_IMPEDANCE_MONITORING, this);
            scheduleLiveController = new ImpedanceMonitoringLiveController(LiveControlType.DSP_IMPEDANCE_MONITORING_SCHEDULEDTEST, this);

            // Only the time of day of these pickers is used; UpdateControls rebuilds them by
            // adding seconds to this same midnight base.
            startDateTimePicker.Value = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            finishDateTimePicker.Value = new DateTime(1970, 1, 1, 0, 0, 0, 0);

            // The flag stays set until SetControlDetail finishes, so widget events fired before
            // channels are loaded are not written back or forwarded.
            ignoreEvents = true;

            // Widget edits reported by the base control through Modified are routed to OnChanged,
            // which decides which controller to notify.
            Modified += OnChanged;
            channelComboBox.SelectItemColor += OnChannelSelectItemColor;
            Commissioning += OnCommissioning;
            StartStimulus += OnStartStimulus;
            StopStimulus += OnStopStimulus;
        }

        public bool LiveControlTxEnabled
        {
            // Pushes the flag to both controllers, records the online state and refreshes
            // enabling. Commissioning is reported active only when online, a test is running and
            // commissioning mode is selected; for example, going offline mid-test raises false,
            // which re-enables the channel combo box.
            set
            {
                    impendanceMonitoringLiveController.LiveControlTxEnabled = value;
                    scheduleLiveController.LiveControlTxEnabled = value;
                    isOnline = value;
                    UpdateControlsEnabledState();
                    if (Commissioning != null)
                    {
                        Commissioning(this, value && testInProgress && commissioningRadioButton.Checked);
                    }
            }
            get
            {
                // Only the card controller is read; the setter keeps both controllers equal.
                return impendanceMonitoringLiveController.LiveControlTxEnabled;
            }
        }

        public bool TestInProgress
        {
          set
          {
            // Repeated assignments of the same value raise nothing. The Commissioning value sent
            // here does not consider the online state, unlike the one in LiveControlTxEnabled.
            if (testInProgress != value)
            {
              testInProgress = value;
              if (isOnline)
              {
                UpdateControlsEnabledState();
              }
              if (Commissioning != null)
              {
                Commissioning(this, testInProgress && commissioningRadioButton.Checked);
              }
            }
          }
        }

        public ImpedanceMonitoringLiveController ImpedanceMonitoringLiveController
        {
            get
            {
                return impendanceMonitoringLiveController;
            }
        }

        public ImpedanceMonitoringLiveController ScheduleLiveController
        {
            get
            {
                return scheduleLiveController;
            }
        }

        /// <summary>
        /// Gets the selected amplifier output channel data source.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AmplifierOutputChannel SelectedOutputChannel
        {
            get
            {
                // The controller channel is 1-based. Example: with two channels, channel 2 returns
                // dataSource[1], while channel 3 or channel 0 returns null.
                if (dataSource != null && dataSource.Count > impendanceMonitoringLiveController.GetLiveControlChannel() - 1 && 
                    impendanceMonitoringLiveController.GetLiveControlChannel() > 0)
                {
                    return dataSource[impendanceMonitoringLiveController.GetLiveControlChannel() - 1];
                }
                return null;
            }            
        }

        /// <summary>
        /// The redundant device is applied to both controllers so card and schedule blocks reach
        /// the same set of devices.
        /// </summary>
        public void SetRedundantLiveControlDevice(DeviceTypeId secondary)
        {
            scheduleLiveController.SetRedundantLiveControlDevice(secondary);
            impendanceMonitoringLiveController.SetRedundantLiveControlDevice(secondary);
        }

        public void ClearRedundantLiveControlDevices()
        {
            scheduleLiveController.ClearRedundantLiveControlDevices();
            impendanceMonitoringLiveController.ClearRedundantLiveControlDevices();
        }

        /// <summary>
        /// Sets the level maximum from the device type, then binds the channels and selects the
        /// first one; it expects dataSource to be filled only here, because UpdateControls and
        /// UpdateDataSource do not check it for null.
        /// </summary>
        public void SetControlDetail(DeviceType deviceType, List<AmplifierOutputChannel> outputChannels)
        {
            //Set the values ranges for stimulus level spin control for new channels.
            stimulusLevelForScheduledTestingSpinEdit.Properties.MaxValue = (decimal)ImpedanceMonitoringDefaultAndLimits.GetMaxToneLevel(deviceType);

            // Suppresses write-back while the combo box binding and selection raise their change
            // events.
            ignoreEvents = true;

            //Set channel combo box data source
            for (int i = 0; i < outputChannels.Count; i++)
            {
                // Renames and zone changes on a channel later reach
                // OnChannelDataSourcePropertyChanged, which updates the matching combo item.
                outputChannels[i].PropertyChanged += OnChannelDataSourcePropertyChanged;
                // A channel counts as zone-assigned when either its Zone or its EmergencyZone is
                // set.
                channelBindingList.Add(new ChannelItem(outputChannels[i].Name, outputChannels[i].ChannelId, (outputChannels[i].Zone != null || outputChannels[i].EmergencyZone != null)));
            }
            // Assigned only after the loop; until then handlers guarded by the null check in
            // UpdateControlsEnabledState do nothing.
            dataSource = outputChannels;
            // The display member is set before the data source so the combo box shows each item's
            // Name, including the no-zone suffix.
            channelComboBox.DisplayMember = "Name";
            channelComboBox.DataSource = channelBindingList;
            
            //Set selected item to the first item in the drop down list.
            channelComboBox.SelectedIndex = 0;

            //Update controls displaying selected item.
            impendanceMonitoringLiveController.Channel = 1;
            // Both controllers move to channel 1 to match combo index 0, and UpdateControls then
            // reads channel 1's data.
            scheduleLiveController.Channel = 1;
            UpdateControls();

            ignoreEvents = false;
        }

        /// <summary>
        /// Keeps ignoreEvents set for the whole copy, so the many CheckedChanged and SelectedValue
        /// events it causes do not write half-updated values back to the data source.
        /// </summary>
        public void UpdateControls()
        {
            ignoreEvents = true;
            // A channel outside 1..Count leaves the widgets as they are but still clears
            // ignoreEvents at the end.
            if (dataSource.Count > impendanceMonitoringLiveController.GetLiveControlChannel() -1 &&
                impendanceMonitoringLiveController.GetLiveControlChannel() > 0)
            {
                ImpedanceMonitoringData data = dataSource[impendanceMonitoringLiveController.GetLiveControlChannel() - 1].ImpedanceMonitoringData;
                enableImpedanceMonitoringCheckBox.Checked = data.EnableMonitoring;
                advancedSettingsCheckBox.Checked = data.AdvancedSettings;
                averagingLengthComboBox.SelectedValue = data.AveragingLengthInSamples;
                backgroundEffectForScheduledTestingComboBox.SelectedValue = data.BackgroundEffect;
                // Each radio pair is set from one stored flag and its complement, so exactly one
                // button of each pair ends up checked.
                scheduledTestingRadioButton.Checked = !data.CommissioningEnable;
                commissioningRadioButton.Checked = data.CommissioningEnable; 
                assistedRadioButton.Checked = data.AssistedCommissioning;
                manualRadioButton.Checked = !data.AssistedCommissioning;
                suspendForHighPriorityAudioCheckBox.Checked = data.SuspendForHighPriorityAudio;
                tryProgramAudioFirstCheckBox.Checked = data.ProgramAudioFirst;

                // Times are stored as seconds after midnight. Example: 30600 becomes 08:30 on the
                // base date.
                int time = (int)data.ScheduleStartTime;
                startDateTimePicker.Value = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(time);
                time = (int)data.ScheduleFinishTime;
                finishDateTimePicker.Value = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(time);

                stimulusLevelForScheduledTestingSpinEdit.Value = Convert.ToDecimal(data.SchedulePinkNoiseLevel);
                stimulusTypeForScheduledTestingComboBox.SelectedValue = data.StimulusSource;
                occurenceComboBox.SelectedValue = data.ScheduleOccurrence;
                hoursSpinEdit.Value = data.ScheduleRepeatHours;
                minutesSpinEdit.Value = data.ScheduleRepeatMinutes;
                // Days are indexed by list position, so ScheduleDays needs at least as many
                // entries as the days list has items.
                for (int i = 0; i < daysCheckedListBox.Items.Count; i++)
                {
                    daysCheckedListBox.Items[i].CheckState = data.ScheduleDays[i] ? CheckState.Checked : CheckState.Unchecked;
                }

                // First verify that at least one band has any setting enabled.
                allBandsDisabled = true;
                // Any single enabled band clears the flag; an empty band list leaves it true.
                for(int bandId = 0; bandId < data.Bands.Count; bandId++)
                {
                    if (data.Bands[bandId].Enabled)
                    {
                        allBandsDisabled = false;
                        break;
                    }
                }
                // Example: ScheduleEnable true with every band disabled leaves the box unchecked,
                // and the next UpdateDataSource then stores false.
                enableScheduleTestingCheckBox.Checked = data.ScheduleEnable && !allBandsDisabled;

                // Called while ignoreEvents is still set; UpdateControlsEnabledState does not
                // check the flag, so it still raises ChannelAccessibilityChanged.
                UpdateControlsEnabledState();

            }
            ignoreEvents = false;
        }

        /// <summary>
        /// Takes a zero-based index. An index outside the list is ignored without any effect, so a
        /// failed lookup never changes data.
        /// </summary>
        public void UpdateDataSource(int channelIndex)
        {
            if (dataSource.Count > channelIndex && channelIndex >= 0)
            {
                ImpedanceMonitoringData data = dataSource[channelIndex].ImpedanceMonitoringData;
                data.EnableMonitoring = enableImpedanceMonitoringCheckBox.Checked;
                data.AdvancedSettings = advancedSettingsCheckBox.Checked;
                // Only the commissioning button is read; the scheduled-testing button is its
                // complement.
                data.CommissioningEnable = commissioningRadioButton.Checked;
                data.AveragingLengthInSamples = (ImpedanceMonitoringAveragingLength)averagingLengthComboBox.SelectedValue;
                data.BackgroundEffect = (ImpedanceMonitoringBackgroundEffect)backgroundEffectForScheduledTestingComboBox.SelectedValue;
                data.ScheduleEnable = enableScheduleTestingCheckBox.Checked && !allBandsDisabled;
                // Only the assisted button is read; manual is its complement.
                data.AssistedCommissioning = assistedRadioButton.Checked;
                data.SuspendForHighPriorityAudio = suspendForHighPriorityAudioCheckBox.Checked;
                data.ProgramAudioFirst = tryProgramAudioFirstCheckBox.Checked;
                // Seconds of the pickers are dropped. Example: 08:30 becomes 8*3600 + 30*60 =
                // 30600.
                data.ScheduleStartTime = (UInt32)(startDateTimePicker.Value.Hour * 3600 + startDateTimePicker.Value.Minute * 60);
                data.ScheduleFinishTime = (UInt32)(finishDateTimePicker.Value.Hour * 3600 + finishDateTimePicker.Value.Minute * 60);
                // The spin edit's decimal value is narrowed to float for the data model.
                data.SchedulePinkNoiseLevel = (float)stimulusLevelForScheduledTestingSpinEdit.Value;
                data.StimulusSource = (ImpedanceMonitoringStimulusSource)stimulusTypeForScheduledTestingComboBox.SelectedValue;
                data.ScheduleOccurrence = (ImpedanceMonitoringOccurence)occurenceComboBox.SelectedValue;
                // The hours and minutes spin values are cast to byte, so they are expected to stay
                // within 0..255.
                data.ScheduleRepeatHours = (byte)hoursSpinEdit.Value;
                data.ScheduleRepeatMinutes = (byte)minutesSpinEdit.Value;
                // Exactly seven day flags are written, so both the list and ScheduleDays need at
                // least seven entries.
                data.ScheduleDays[0] = daysCheckedListBox.GetItemChecked(0);
                data.ScheduleDays[1] = daysCheckedListBox.GetItemChecked(1);
                data.ScheduleDays[2] = daysCheckedListBox.GetItemChecked(2);
                data.ScheduleDays[3] = daysCheckedListBox.GetItemChecked(3);
                data.ScheduleDays[4] = daysCheckedListBox.GetItemChecked(4);
                data.ScheduleDays[5] = daysCheckedListBox.GetItemChecked(5);
                data.ScheduleDays[6] = daysCheckedListBox.GetItemChecked(6);
            }
        }

        /// <summary>
        /// Writes to the channel currently selected in the card controller, which must be in
        /// 1..Count.
        /// </summary>
        public void UpdateGeneratorLevel(float level)
        {
            dataSource[impendanceMonitoringLiveController.GetLiveControlChannel() - 1].ImpedanceMonitoringData.
                SchedulePinkNoiseLevel = level;
            // Refreshes the widgets so the spin edit shows the new level; UpdateControls also
            // clears ignoreEvents, which lets the following OnChanged call take effect.
            UpdateControls();
            // Passing the level spin edit as sender classes the change as a schedule edit, so the
            // data is re-read from the widgets and the scheduled-test block is requested.
            OnChanged(stimulusLevelForScheduledTestingSpinEdit, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds the combo list without the given ChannelIds, turns monitoring off for those
        /// channels, and reports a channel change when the selection moved to a different channel.
        /// </summary>
        public void SetIgnoredChannels(List<int> channelIds)
        {
            // If the selected channel is one of the assigend to the commissioning block, deselect it and disable impedacne monitoring.
            // The new selected channel pic, will in turn enable the commissioning block.
            
            // Store what currently is selected item to compair later when ignored channels have been filtered out.
            ChannelItem previousSelectedItem = null;
            if (channelComboBox.SelectedValue != null)
            {
                // With no value member set, SelectedValue is the bound ChannelItem itself.
                previousSelectedItem = channelComboBox.SelectedValue as ChannelItem;
            }

            // Deselect and clear
            channelComboBox.SelectedIndex = -1;
            // The selection is cleared before the list is emptied, so no stale item stays selected
            // while the list is rebuilt.
            channelBindingList.Clear();

            // Populate combo box with not ignored channels
            for (int i = 0; i < dataSource.Count; i++)
            {
                // Ignored channels stay in dataSource with monitoring off; if one of them was
                // selected, its checkbox is unchecked too.
                if (channelIds.Contains(dataSource[i].ChannelId))
                {
                    dataSource[i].ImpedanceMonitoringData.EnableMonitoring = false;
                    if (previousSelectedItem != null && previousSelectedItem.ChannelId == dataSource[i].ChannelId)
                    {
                        enableImpedanceMonitoringCheckBox.Checked = false;
                    }
                }
                else if (IsChannelAvailable != null)
                {
                    // The zone flag comes from IsChannelAvailable with the data source index i,
                    // not from the Zone fields used in SetControlDetail.
                    channelBindingList.Add(new ChannelItem(dataSource[i].Name, dataSource[i].ChannelId, IsChannelAvailable(i)));
                }
            }

            // Holds whatever item the combo box selected while the list was refilled.
            ChannelItem currentSelectedItem = null;
            if (channelComboBox.SelectedValue != null)
            {
                currentSelectedItem = channelComboBox.SelectedValue as ChannelItem;
            }

            // The change is raised only when both selections exist and their ChannelIds differ;
            // keeping the same channel, or ending with no selection, raises nothing.
            if (previousSelectedItem != null && currentSelectedItem != null && previousSelectedItem.ChannelId != currentSelectedItem.ChannelId)
            {
                // Reuses the combo handler, so the ChannelChanged event also respects ignoreEvents
                // and needs a subscriber.
                OnChannelndexChanged(this, EventArgs.Empty);
            }
        }

        public void SwitchToScheduledTesting()
        {
            scheduledTestingRadioButton.Checked = true;
        }

        /// <summary>
        /// Any stimulus stop ends commissioning, whatever mode started it.
        /// </summary>
        void OnStopStimulus(object sender, EventArgs e)
        {
            if (Commissioning != null)
            {
                Commissioning(sender, false);
            }
        }

        void OnStartStimulus(object sender, StartStimulusEventArgs e)
        {
            // Only a manual quick start counts as commissioning; other start modes leave the
            // channel combo box enabled.
            if (Commissioning != null && e.ManualTestMode == StartStimulusEventArgs.Mode.ManualQuickStart)
            {
                Commissioning(sender, true);
            }
        }

        /// <summary>
        /// Prevents switching channels while a commissioning test runs on the selected one.
        /// </summary>
        void OnCommissioning(object sender, bool e)
        {
            channelComboBox.Enabled = !e;
        }

        /// <summary>
        /// Refreshing the enabled state here means dependent schedule widgets follow the checkbox
        /// immediately, but nothing is written to the data source.
        /// </summary>
        void OnEnableScheduleTesingChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                UpdateControlsEnabledState();
            }
        }

        void OnChannelSelectItemColor(object sender, EventColorItem e)
        {
            // Ignores draw requests for indexes outside the current combo list, such as -1.
            if (e.Index >= 0 && channelBindingList.Count > e.Index)
            {
                // The combo index is turned into a ChannelId, then into a data source index,
                // because after filtering the two lists no longer line up.
                int selectedChannelId = channelBindingList[e.Index].ChannelId;
                for (int i = 0; i < dataSource.Count; i++)
                {
                    if (dataSource[i].ChannelId == selectedChannelId)
                    {
                        // Unavailable channels are drawn red; available ones keep the default
                        // colour.
                        if (IsChannelAvailable != null && !IsChannelAvailable(i))
                        {
                            e.ForeColor = Color.Red;
                        }
                    }
                }
            }
        }

        void OnChanged(object sender, EventArgs e)
        {
            // Enabling is refreshed even for programmatic changes, before the ignoreEvents check.
            UpdateControlsEnabledState();
            if (!ignoreEvents)
            {
                // Writes every widget value back into the currently selected channel, not only the
                // widget that changed.
                UpdateDataSource(impendanceMonitoringLiveController.GetLiveControlChannel() - 1);
                if (Changed != null)
                {
                    Changed(sender, e);
                }

                // A sender in neither group still updates the data and raises Changed, but sends
                // no block to the device.
                if (IsScheduleControl(sender))
                {
                    scheduleLiveController.RequestUpdateLiveControlBlock();
                }
                if (IsCardControl(sender))
                {
                    impendanceMonitoringLiveController.RequestUpdateLiveControlBlock();
                }
            }
            
        }

        void OnChannelndexChanged(object sender, EventArgs e)
        {
            // Stays silent during SetControlDetail and UpdateControls and when nobody listens.
            if (!ignoreEvents && ChannelChanged != null)
            {
                if (channelComboBox.SelectedValue != null)
                {
                  ChannelItem selectedItem = channelComboBox.SelectedValue as ChannelItem;
                  if (selectedItem != null)
                  {
                    ChannelChanged(sender, new ChannelChangedEventArgs(selectedItem.ChannelId));
                  }
                }
            }
        }

        void OnChannelDataSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only AmplifierOutputChannel senders are handled; other senders are ignored.
            AmplifierOutputChannel tempDataSource = sender as AmplifierOutputChannel;

            // Maybe the zone or emergncy zone has changed, or the name.
            if (tempDataSource != null)
            {
              for(int i = 0; i < channelBindingList.Count; i++)
              {
                // The combo item is found by ChannelId because its position can differ from the
                // data source position.
                if (channelBindingList[i].ChannelId == tempDataSource.ChannelId)
                  {
                    // Treats ChannelId n as data source index n - 1. Example: ChannelId 4 reads
                    // dataSource[3] and calls IsChannelAvailable(3).
                    int index = tempDataSource.ChannelId-1;
                    switch (e.PropertyName)
                    {
                      case "Name":
                        channelBindingList[i].Name = tempDataSource.Name;
                        break;
                      // A zone change updates the item's suffix, switches monitoring off when the
                      // channel becomes unavailable, and refreshes the widgets.
                      case "Zone":
                      case "EmergencyZone":
                        // Update the channel name to show channel associated to a zone or not.
                        channelBindingList[i].ZoneAssigend = IsChannelAvailable(index);
                        // If the output channel just got assigend to a zone, then ensure that it not  is accidently activa.
                        if (!IsChannelAvailable(index) && dataSource.Count > index)
                        {
                          // Only the stored flag is cleared; the device learns of it on the next
                          // card block sent for this channel.
                          dataSource[index].ImpedanceMonitoringData.EnableMonitoring = false;
                        }
                        // Refreshes the widgets for the selected channel, which may be a different
                        // channel from the one that changed.
                        UpdateControls();
                        break;
                    }
                }
              }
            }
        }

        /// <summary>
        /// Fires on every selection change of the stimulus combo box, including programmatic ones,
        /// because ignoreEvents is not checked.
        /// </summary>
        void OnStimulsChanged(object sender, EventArgs e)
        {
            if (ChannelStimulusChanged != null)
            {
                // With no selection, listeners receive the pink noise generator as the stimulus.
                if (stimulusTypeForScheduledTestingComboBox.SelectedValue != null)
                {
                    ChannelStimulusChanged(this, new ChannelStimulusEventArgs((ImpedanceMonitoringStimulusSource)stimulusTypeForScheduledTestingComboBox.SelectedValue));
                }
                else
                {
                    ChannelStimulusChanged(this, new ChannelStimulusEventArgs(ImpedanceMonitoringStimulusSource.PinkNoiseGenerator));
                }
            }
        }

        /// <summary>
        /// Does nothing at all until channels are loaded and the card controller points at a
        /// channel in 1..Count; in that case neither the base refresh nor the event runs.
        /// </summary>
        protected override void UpdateControlsEnabledState()
        {
          if (dataSource != null)
          {
            int channelIndex = impendanceMonitoringLiveController.GetLiveControlChannel() - 1;
            if (channelIndex >= 0 &&  channelIndex < dataSource.Count  )
            {
              // The channel counts as unavailable when no availability callback is set.
              channelAvailable = false;
              if (IsChannelAvailable != null)
              {
                channelAvailable = IsChannelAvailable(impendanceMonitoringLiveController.GetLiveControlChannel() - 1);
              }

              // channelAvailable is computed before the base refresh runs, so the base refresh
              // sees the current channel's value.
              base.UpdateControlsEnabledState();

              // The channel is reported accessible only when it is available and monitoring is
              // checked.
              bool accessebilityEnabled = channelAvailable && enableImpedanceMonitoringCheckBox.Checked;
              bool commissioningEnabled = commissioningRadioButton.Checked;

              if (ChannelAccessibilityChanged != null)
              {
                ChannelAccessibilityChanged(this, new ChannelAccessibleEventArgs(
                   accessebilityEnabled, commissioningEnabled, testInProgress));
              }
            }
          }
        }

        /// <summary>
        /// These widgets belong to the scheduled-test block; an edit on any of them is sent through
        /// scheduleLiveController.
        /// </summary>
        bool IsScheduleControl(Object control)
        {
            if(control == scheduledTestingRadioButton ||
                control == enableScheduleTestingCheckBox ||
                control == occurenceComboBox ||
                control == daysCheckedListBox ||
                control == startDateTimePicker ||
                control == finishDateTimePicker ||
                control == hoursSpinEdit ||
                control == minutesSpinEdit ||
                control == stimulusLevelForScheduledTestingSpinEdit ||
                control == stimulusTypeForScheduledTestingComboBox ||
                control == backgroundEffectForScheduledTestingComboBox ||
                control == suspendForHighPriorityAudioCheckBox ||
                control == tryProgramAudioFirstCheckBox)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// These widgets belong to the card monitoring block. The commissioning radio is here,
        /// while the scheduled-testing radio is in the schedule group.
        /// </summary>
        bool IsCardControl(Object control)
        {
            if (control == enableImpedanceMonitoringCheckBox ||
                control == manualRadioButton ||
                control == assistedRadioButton ||
                control == averagingLengthComboBox ||
                control == commissioningRadioButton ||
                control == advancedSettingsCheckBox)
            {
                return true;
            }
            return false;
        }

      /// <summary>
      /// chanReq is 1-based. The method returns null when chanReq exceeds the channel count, when
      /// the type is neither monitoring type, or when the band count is neither 3 nor 4.
      /// </summary>
      public ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId deviceId, int chanReq, LiveControlType type)
      {
        ConfigBlockLiveControl retVal = null;
        if (dataSource.Count > (chanReq - 1))
        {
          // Values are read from the data source, so widget edits reach a block only after
          // OnChanged has written them back.
          ImpedanceMonitoringData channelData = dataSource[chanReq - 1].ImpedanceMonitoringData;

          switch (type)
          {
            // The card block carries the monitoring, alarm, averaging, speaker, advanced and
            // commissioning settings plus the release flag.
            case LiveControlType.DSP_IMPEDANCE_MONITORING:
              retVal = new Teltetia.Network.Config.ConfigBlockImpedanceMonitoring(
                  deviceId.DeviceType, deviceId.DeviceId, (byte)chanReq,
                  channelData.EnableMonitoring,
                  channelData.EnableAlarms,
                  channelData.AveragingLengthInSamples,
                  channelData.SpeakerType,
                  channelData.AdvancedSettings,
                  channelData.AssistedCommissioning,
                  channelData.CommissioningEnable,
                Project.IsTeltetiaReleaseVersion);
              break;
            case LiveControlType.DSP_IMPEDANCE_MONITORING_SCHEDULEDTEST:
              // One tone level is collected per band, in band order.
              List<float> levels = new List<float>();
              for (int i = 0; i < channelData.Bands.Count; i++)
              {
                levels.Add(channelData.Bands[i].ToneGeneratorLevel);
              }
              // The band count picks the block layout. Example: 3 bands build the first
              // scheduled-test block with an explicit block type, and 4 bands build the V2 block
              // with a fourth tone.
              switch (levels.Count)
              {
                case 3:
                  retVal = new Teltetia.Network.Config.ConfigBlockImpedanceMonitoringScheduledTest(
                    deviceId.DeviceType, deviceId.DeviceId, (byte)chanReq,
                    channelData.ScheduleEnable,
                    channelData.ScheduleOccurrence,
                    channelData.ScheduleDays,
                    channelData.ScheduleStartTime, channelData.ScheduleFinishTime,
                    channelData.ScheduleRepeatHours, channelData.ScheduleRepeatMinutes,
                    channelData.SchedulePinkNoiseLevel, levels[0], levels[1], levels[2],
                    ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, channelData.StimulusSource, channelData.BackgroundEffect,
                    channelData.SuspendForHighPriorityAudio, channelData.ProgramAudioFirst,
                    ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod,
                    Project.IsTeltetiaReleaseVersion,
                    ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_SCHEDULEDTEST);
                  break;
                case 4:
                  retVal = new Teltetia.Network.Config.ConfigBlockImpedanceMonitoringV2ScheduledTest(
                    deviceId.DeviceType, deviceId.DeviceId, (byte)chanReq,
                    channelData.ScheduleEnable,
                    channelData.ScheduleOccurrence,
                    channelData.ScheduleDays,
                    channelData.ScheduleStartTime, channelData.ScheduleFinishTime,
                    channelData.ScheduleRepeatHours, channelData.ScheduleRepeatMinutes,
                    channelData.SchedulePinkNoiseLevel, levels[0], levels[1], levels[2], levels[3],
                    ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, channelData.StimulusSource, channelData.BackgroundEffect,
                    channelData.SuspendForHighPriorityAudio, channelData.ProgramAudioFirst,
                    ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod,
                    Project.IsTeltetiaReleaseVersion);
                  break;
              }
              break;
          }
        }
        return retVal;
      }
      
      /// <summary>
      /// May be called from a network thread. BeginInvoke queues the same call on the UI thread and
      /// returns at once, so the data changes later and asynchronously.
      /// </summary>
      public void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
      {                     
        if (this.InvokeRequired)
        {
          BeginInvoke(new LiveControlSetterDelegate(SetLiveControl), liveControlConfigBlock);
          return;
        }

        // The block's channel number is 1-based and must lie in 1..Count.
        AmplifierOutputChannel outputChannel = dataSource[liveControlConfigBlock.GetChannelNumber() - 1];

        // The block type picks which fields are copied; other block types change no data but still
        // refresh the widgets.
        switch (liveControlConfigBlock.GUID.BlockId.BlockType)
        {
          // Copies only the card fields. When the cast fails, the channel data is left unchanged.
          case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING:
            Teltetia.Network.Config.ConfigBlockImpedanceMonitoring monitoringBlock = liveControlConfigBlock as Teltetia.Network.Config.ConfigBlockImpedanceMonitoring;
            if (monitoringBlock != null)
            {
              outputChannel.ImpedanceMonitoringData.EnableMonitoring = monitoringBlock.EnableMonitoring;
              outputChannel.ImpedanceMonitoringData.EnableAlarms = monitoringBlock.EnableAlarms;
              outputChannel.ImpedanceMonitoringData.AveragingLengthInSamples = monitoringBlock.AveragingLengthInSamples;
              outputChannel.ImpedanceMonitoringData.SpeakerType = monitoringBlock.SpeakerType;
              outputChannel.ImpedanceMonitoringData.AdvancedSettings = monitoringBlock.AdvancedSettings;
              outputChannel.ImpedanceMonitoringData.CommissioningEnable = monitoringBlock.CommissioningEnabled;
            }
            break;
          // Both scheduled-test layouts are read through the first scheduled-test type; only the
          // fourth tone needs the V2 type.
          case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_SCHEDULEDTEST:
          case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_SCHEDULEDTEST:
            Teltetia.Network.Config.ConfigBlockImpedanceMonitoringScheduledTest scheduledTest1 = liveControlConfigBlock as Teltetia.Network.Config.ConfigBlockImpedanceMonitoringScheduledTest;
            if (scheduledTest1 != null)
            {
              outputChannel.ImpedanceMonitoringData.ScheduleEnable = scheduledTest1.ScheduleEnable;
              outputChannel.ImpedanceMonitoringData.ScheduleOccurrence = scheduledTest1.ScheduleOccurrence;
              // Days are copied only when both arrays have the same length; otherwise the previous
              // days are kept.
              if (outputChannel.ImpedanceMonitoringData.ScheduleDays.Length == scheduledTest1.ScheduleDays.Length)
              {
                for (int i = 0; i < scheduledTest1.ScheduleDays.Length; i++)
                {
                  outputChannel.ImpedanceMonitoringData.ScheduleDays[i] = scheduledTest1.ScheduleDays[i];
                }
              }
              outputChannel.ImpedanceMonitoringData.ScheduleStartTime = scheduledTest1.ScheduleStartTime;
              outputChannel.ImpedanceMonitoringData.ScheduleFinishTime = scheduledTest1.ScheduleFinishTime;
              outputChannel.ImpedanceMonitoringData.ScheduleRepeatHours = scheduledTest1.ScheduleRepeatHours;
              outputChannel.ImpedanceMonitoringData.ScheduleRepeatMinutes = scheduledTest1.ScheduleRepeatMinutes;
              // The level properties marked UI are the ones copied into the channel data.
              outputChannel.ImpedanceMonitoringData.SchedulePinkNoiseLevel = scheduledTest1.UISchedulePinkNoiseLevel;
              // The first three tones are copied only when the channel has at least three bands.
              if (outputChannel.ImpedanceMonitoringData.Bands.Count >= 3)
              {
                outputChannel.ImpedanceMonitoringData.Bands[0].ToneGeneratorLevel = scheduledTest1.UIScheduleTone1Level;
                outputChannel.ImpedanceMonitoringData.Bands[1].ToneGeneratorLevel = scheduledTest1.UIScheduleTone2Level;
                outputChannel.ImpedanceMonitoringData.Bands[2].ToneGeneratorLevel = scheduledTest1.UIScheduleTone3Level;
              }
              if (liveControlConfigBlock.GUID.BlockId.BlockType == ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_SCHEDULEDTEST)
              {
                // The V2 block adds the fourth band's tone level.
                Teltetia.Network.Config.ConfigBlockImpedanceMonitoringV2ScheduledTest scheduledTest2 = scheduledTest1 as Teltetia.Network.Config.ConfigBlockImpedanceMonitoringV2ScheduledTest;
                outputChannel.ImpedanceMonitoringData.Bands[3].ToneGeneratorLevel = scheduledTest2.UIScheduleTone4Level;
              }
              outputChannel.ImpedanceMonitoringData.StimulusSource = scheduledTest1.StimulusSource;
              outputChannel.ImpedanceMonitoringData.BackgroundEffect = scheduledTest1.BackgroundEffect;
            }
            break;
        }

        // The widgets show the selected channel's data, whichever channel the block updated.
        UpdateControls();
      }  

        /// <summary>
        /// Disposes the components container when disposing, then leaves the rest of the cleanup to
        /// the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the stimulus, schedule-enable and channel combo handlers and sets number formats;
        /// the spin edits are wrapped in BeginInit/EndInit so property changes apply together.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.hoursSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minutesSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daysCheckedListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stimulusLevelForScheduledTestingSpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // stimulusTypeForScheduledTestingComboBox
            // 
            this.stimulusTypeForScheduledTestingComboBox.SelectedIndexChanged += new System.EventHandler(this.OnStimulsChanged);
            // 
            // enableScheduleTestingCheckBox
            // 
            this.enableScheduleTestingCheckBox.CheckedChanged += new System.EventHandler(this.OnEnableScheduleTesingChanged);
            // 
            // channelComboBox
            // 
            this.channelComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChannelndexChanged);
            // 
            // hoursSpinEdit
            // 
            this.hoursSpinEdit.Properties.Mask.EditMask = "N00";
            // 
            // minutesSpinEdit
            // 
            this.minutesSpinEdit.Properties.Mask.EditMask = "N00";
            // 
            // stimulusLevelForScheduledTestingSpinEdit
            // 
            this.stimulusLevelForScheduledTestingSpinEdit.Properties.DisplayFormat.FormatString = "{0:f2}";
            this.stimulusLevelForScheduledTestingSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.stimulusLevelForScheduledTestingSpinEdit.Properties.EditFormat.FormatString = "{0:f2}";
            this.stimulusLevelForScheduledTestingSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.stimulusLevelForScheduledTestingSpinEdit.Properties.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.stimulusLevelForScheduledTestingSpinEdit.Properties.IsFloatValue = true;
            this.stimulusLevelForScheduledTestingSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            // 
            // LiveCtrlImpedanceMonitoring
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LiveCtrlImpedanceMonitoring";
            this.Size = new System.Drawing.Size(304, 746);
            ((System.ComponentModel.ISupportInitialize)(this.hoursSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minutesSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daysCheckedListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stimulusLevelForScheduledTestingSpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

    }

    /// <summary>
    /// Event arguments for when selected  channel has changed.
    /// </summary>
    public class ChannelChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Holds a ChannelId taken from the combo item, not a combo index or data source index.
        /// </summary>
        private int channel;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ChannelChangedEventArgs(int channel)
        {
            this.channel = channel;
        }

        public int Channel
        {
            get
            {
                return channel;
            }
        }
    }

    /// <summary>
    /// Event argument for inform that channel impedance monitoring can be enabled or not.
    /// </summary>
    public class ChannelAccessibleEventArgs : EventArgs
    {
        /// <summary>
        /// True when the channel is available and monitoring is checked.
        /// </summary>
        private bool accessible;
        /// <summary>
        /// Mirrors the commissioning radio button at the time the event was raised.
        /// </summary>
        private bool commissioningEnabled;
        /// <summary>
        /// The control's test flag at the time the event was raised.
        /// </summary>
        private bool testInProgress;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChannelAccessibleEventArgs(bool accessible, bool commissioningEnabled, bool testInProgress)
        {
            this.accessible = accessible;
            this.commissioningEnabled = commissioningEnabled;
            this.testInProgress = testInProgress;
        }

        /// <summary>
        /// Gets current state of accessbility.
        /// </summary>
        public bool Accessible
        {
            get
            {
                return accessible;
            }
        }

        /// <summary>
        /// Lets listeners tell commissioning mode from scheduled testing for the channel.
        /// </summary>
        public bool CommissioningEnabled
        {
            get
            {
                return commissioningEnabled;
            }
        }

        /// <summary>
        /// Lets listeners react differently while a test is running.
        /// </summary>
        public bool TestInProgress
        {
            get
            {
                return testInProgress;
            }
        }
    }

    /// <summary>
    /// Event argument for the stimuls used by a selected channel.
    /// </summary>
    public class ChannelStimulusEventArgs : EventArgs
    {
        /// <summary>
        /// The stimulus source chosen for scheduled testing, or the pink noise generator when
        /// nothing was selected.
        /// </summary>
        private ImpedanceMonitoringStimulusSource stimulus;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChannelStimulusEventArgs(ImpedanceMonitoringStimulusSource stimulus)
        {
            this.stimulus = stimulus;
        }

        public ImpedanceMonitoringStimulusSource Stimulus
        {
            get
            {
                return stimulus;
            }
        }
    }

    /// <summary>
    /// Carries a single enable flag for schedule testing.
    /// </summary>
    public class ChannelScheduleTestingEventArgs : EventArgs
    { 
        private bool enable;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChannelScheduleTestingEventArgs(bool enable)
        {
            this.enable = enable;
        }

        public bool Enable
        {
            get
            {
                return enable;
            }
        }
    }
}
