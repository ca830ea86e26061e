/*
 * Drives the amplifier dialog's testing and failover tabs, and keeps the navbar, crossover presets
 * and DSP controllers in step with the selected output channel. Test-tab buttons check permissions
 * and then send asynchronous RemoteAction requests. Their progress handlers move to the GUI thread
 * with BeginInvoke where they need to, report the device's return code and can resend the same
 * request. The selected failover mode, read through GetSelectedFailoverMode and
 * ChassisFailoverSelected, decides which channels the test combo offers, which channels stay
 * editable, whether the failover tabs and status label appear, and whether the primary or failover
 * level panel is live. Shared state includes liveCtrlAllowed, alarmsLogsAllowed,
 * ignoreDynamicControlChangeEvents and the device already held by failoverLogDisplay.
 */
using System;
using System.Windows.Forms;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Core;
using Teltetia.Network.Metering;
using Teltetia.Network;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.NetworkActions;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Controls.DspControls;
using Teltetia.BusinessLayer.Managers;
using DevExpress.XtraEditors;
using Teltetia.Gui.Security;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using System.Drawing;
using System.Threading;
using Teltetia.Gui.Controls.DevicePanels;

namespace Teltetia.Gui.Dialogs
{
    public partial class BaseAmplifierDialog : HardwarePropertyViewDialog
    {
        #region Private Event Handlers

        /// <summary>
        /// iM commissioning progress event handler.
        /// Turns iM tab control*Off controls on when
        /// requested to do so.
        /// </summary>
        /// <param name="sender"> sender argument</param>
        /// <param name="commissioning"> whether the device is commissioning or not</param>
        private void OnIMCommissioningRunning(object sender, bool commissioning)
        {
            // When commissioning starts, the unavailable panel at the ELD index gets its title and
            // reason and is raised over the controls it covers. When it stops, only its visibility
            // changes, so the old text stays until the next start.
            if (commissioning)
            {
                liveControlUnavailableControlPanelList[eldLiveControlUnavailableControlPanelIndex].SetTitle(Resource.Resources.IdELDAssignmentUnavailable);
                liveControlUnavailableControlPanelList[eldLiveControlUnavailableControlPanelIndex].SetUnavailableReason(Resource.Resources.IdPLDIsNotAvailableDuringIMCommissioning);
                liveControlUnavailableControlPanelList[eldLiveControlUnavailableControlPanelIndex].BringToFront();
            }
            // Panel visibility and ELD blocking both follow the same flag, so a call with false
            // undoes what a call with true did.
            liveControlUnavailableControlPanelList[eldLiveControlUnavailableControlPanelIndex].Visible = commissioning;
            eldAssignmentControl.BlockELD = commissioning;
        }

        /// <summary>
        /// One of the VA8150M's channels has changed names, so the navbar and two DeviceChannelSelectComboBoxPanels 
        /// need to be updated.
        /// </summary>
        /// <param name="rowIndex">Row that changed</param>
        /// <param name="name">New name</param>
        private void OnNameValueChanged(int rowIndex, string name)
        {
            // The navbar is rebuilt from scratch so the new name shows in its links before the two
            // input combos are patched in place.
            BuildNavBarItems();
            // Only the first combo's item count is checked. The second combo is written at the
            // same index, so both are expected to hold the same channel list.
            if (analogInputPanel.DeviceChannelSelectComboBoxPanel1.Combo.Items.Count > rowIndex)
            {
                // rowIndex is zero-based but channels are shown with a one-based number, so row 0
                // is formatted as channel 1.
                analogInputPanel.DeviceChannelSelectComboBoxPanel1.Combo.Items[rowIndex] = FormatInputChannelName(rowIndex + 1, name);
                analogInputPanel.DeviceChannelSelectComboBoxPanel2.Combo.Items[rowIndex] = FormatInputChannelName(rowIndex + 1, name);
            }
        }

        /// <summary>
        /// Reacts when the ground fault option gets changed on the config tab. 
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        protected void OnGroundFaultOptionCheckedChanged(object sender, EventArgs e)
        {
            // A ground fault toggle is handled exactly like any other general config change.
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// Called when someone loads a crossover preset 
        /// </summary>
        /// <param name="preset">Crossover preset being loaded.</param>
        /// <param name="loadedManually">True when someone clicked Load, false if loading at startup.</param>
        private void OnCrossoverPresetLoad(CrossoverPreset preset, bool loadedManually)
        {
            // Both load paths need the selected navbar link, because its Tag gives the target
            // channel. With no selection the preset is not applied at all.
            if (navBarControl.SelectedLink != null)
            {
                // The Tag is cast to int and used directly as an index into
                // outputChannelDataSource, so it is a zero-based channel index.
                int selectedChannel = (int)navBarControl.SelectedLink.Item.Tag;
                int numChannels = outputChannelDataSource.Count;

                // A startup load copies the preset position by position. Eqs holds the low EQs in
                // slots 0 to 7 and the matching high EQs 8 slots later. For example, channel 2
                // takes Eqs[2] as low and Eqs[10] as high.
                if (loadedManually == false)
                {
                    for (int j = 0; j < numChannels; j++)
                    {
                        outputChannelDataSource[j].CrossoverEqLow.Copy(preset.Eqs[j]);
                        outputChannelDataSource[j].CrossoverEqHigh.Copy(preset.Eqs[j + 8]);
                    }
                }
                else
                {
                    // A manual load shifts the preset so that its first visible slot lands on the
                    // currently selected channel. It stays -1 when no slot is visible, and then
                    // nothing is copied.
                    int firstChannelInPreset = -1;
                    // First find the first active channel in the preset
                    for (int i = 0; i < 8; i++)
                    {
                        if (preset.VisibleChannels[i] == true)
                        {
                            firstChannelInPreset = i;
                            break;
                        }
                    }

                    if (firstChannelInPreset >= 0)
                    {
                        // This counts the preset slots from the first visible one through slot 7.
                        // For example, a first visible slot of 3 gives 5, so i runs from 3 to 7.
                        int numPresetChannelsInUse = 8 - firstChannelInPreset;

                        // Preset slot i goes to channel j, and both advance together. Example:
                        // first visible slot 3, selected channel 1 and 8 outputs map slots 3 to 7
                        // onto channels 1 to 5. With only 4 outputs, the j limit stops at slots 3,
                        // 4 and 5 onto channels 1, 2 and 3.
                        for (int i = firstChannelInPreset, j = selectedChannel;
                             i < numPresetChannelsInUse + firstChannelInPreset && j < numChannels;
                             i++, j++)
                        {
                            // Hidden slots inside the range are skipped but still use up a target
                            // channel, so the gaps between the preset's channels are kept.
                            if (preset.VisibleChannels[i] == true)
                            {
                                outputChannelDataSource[j].CrossoverEqLow.Copy(preset.Eqs[i]);
                                outputChannelDataSource[j].CrossoverEqHigh.Copy(preset.Eqs[i + 8]);
                            }
                        }
                    }
                }
                // Both load paths end by redrawing the crossover EQs for the selected channel's
                // output type, so the display matches the copied data.
                ShowCrossoverEqs(ConfigPanel.GetOutputChannelType(selectedChannel));
            }
        }

        /// <summary>
        /// Occurs when a link in the outlineBar is selected.
        /// </summary>
        /// <param name="sender">sender argument</param>
        /// <param name="e">event args</param>
        private void OnNavBarSelectedLinkChanged(object sender, NavBarSelectedLinkChangedEventArgs e)
        {
            // A null link means the selection was cleared, and the controllers keep their current
            // channel.
            if (e.Link != null)
            {
                int deviceIndex = (int)e.Link.Item.Tag;
                // The Tag is zero-based while the controllers take one-based channel numbers, so
                // Tag 0 becomes channel 1.
                int channel = deviceIndex + 1;

                DeviceTypeId deviceTypeId = amplifier.GetDeviceTypeId();
                biquadEqController.SetChannel(channel);
                dynamicsController.SetChannel(channel);
                speakerEqController.SetChannel(channel);
                crossoverEqControl.SetControlDeviceTypeForLiveControl(WorldId, deviceTypeId, channel);

                // The flag is raised while PopulateDspControls fills the controls with the new
                // channel's values, so the change events this raises are not handled as user
                // edits. It is lowered again right after.
                ignoreDynamicControlChangeEvents = true;
                PopulateDspControls(deviceIndex);
                ignoreDynamicControlChangeEvents = false;
            }
        }

        /// <summary>
        /// Passes the device name to the ELD assignment control as the user types.
        /// </summary>
        /// <param name="sender">sender argument</param>
        /// <param name="e">event args</param>
        private void OnDeviceNameTextBoxTextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so the ELD assignment control always holds the name as
            // typed so far.
            this.eldAssignmentControl.SetNetworkedAmplifierProcessorName(this.deviceNameTextBox.Text);
        }

        /// <summary>
        /// A line monitoring mode toggle goes through the general config change handler, the same
        /// way the ground fault option does.
        /// </summary>
        private void OnSpeakerLineMonitoringModeCheckedChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        #endregion Private Event Handlers

        #region private methods

        /// <summary>
        /// Called when the user wants to simulate a device failure, clicks the button and chooses an amp channel.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="status">progress status</param>
        /// <param name="percentComplete">percent complete</param>
        /// <param name="text">text</param>
        private void OnSimulateFaultProgressChanged(object sender, NetworkActionStatus status,
                                                    int percentComplete, string text)
        {
            // Intermediate progress reports are ignored. Only a finished status, whether it
            // succeeded or not, leads to a message or a retry.
            if (NetworkAction.IsActionFinished(status))
            {
                // Progress can be reported off the GUI thread. The same call is re-posted with the
                // same four arguments and this pass returns, so the message boxes below run once,
                // on the GUI thread.
                if (this.InvokeRequired)
                {
                    // Perform the task on the gui thread
                    this.BeginInvoke(new ProgressChangedHandler(OnSimulateFaultProgressChanged),
                                     new object[]
                                         {
                                             sender, status,
                                             percentComplete, text
                                         });
                    return;
                }

                // The sender is used as a RemoteAction, and a retry copies its world, device,
                // remote id and value.
                RemoteAction action = sender as RemoteAction;
                bool retry = false;

                // An unsuccessful network status means the amplifier did not answer the request,
                // and the user is offered Retry or Cancel.
                if (NetworkAction.WasActionSuccessful(status) == false)
                {
                    if (MessageBox.Show(string.Format(Resource.Resources.IdTheAmplifierDidNotRespondToTheFailoverTriggerRequest, amplifier.GetDeviceTypeString()),
                        Resource.Resources.IdUnableToTriggerFailover,
                        MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                    {
                        retry = true;
                    }
                }
                else
                {
                    // When the action succeeds, ReturnValue is read as the device's fault code.
                    // Busy and Failed offer a retry. NotConfigured and Again only inform the user.
                    // Any other code shows nothing.
                    switch ((VAXXXXFaultReturnCodes)action.ReturnValue)
                    {
                        case VAXXXXFaultReturnCodes.Busy:
                            {
                                if (MessageBox.Show(Resource.Resources.IdFailoverWasUnableToBeTriggeredAsTheDeviceWasBusy,
                                    Resource.Resources.IdUnableToTriggerFailover,
                                    MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                                {
                                    retry = true;
                                }
                                break;
                            }
                        case VAXXXXFaultReturnCodes.NotConfigured:
                            {
                                MessageBox.Show(Resource.Resources.IdFailoverWasUnableToBeTriggeredAsTheDeviceIsNotCorrectlyConfigured,
                                    Resource.Resources.IdUnableToTriggerFailover,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            }
                        case VAXXXXFaultReturnCodes.Again:
                            {
                                MessageBox.Show(Resource.Resources.IdFailoverWasUnableToBeTriggeredAsTheDeviceHasAlreadyFailedOver,
                                    Resource.Resources.IdUnableToTriggerFailover,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            }
                        case VAXXXXFaultReturnCodes.Failed:
                            {
                                if (MessageBox.Show(Resource.Resources.IdFailoverWasUnableToBeTriggered,
                                    Resource.Resources.IdUnableToTriggerFailover,
                                    MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                                {
                                    retry = true;
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }

                // A retry is sent only if live control is still allowed. The new action subscribes
                // to this same handler, so retries can repeat until the user cancels or the device
                // accepts.
                if (retry && liveCtrlAllowed)
                {
                    RemoteAction newAction = new RemoteAction(action.World, action.Device, action.RemoteId,
                                                              action.Value, true);
                    newAction.ProgressChanged += OnSimulateFaultProgressChanged;
                    newAction.ExecuteAsync();
                }
            }
        }

        /// <summary>
        /// Loads the appropriate channels into the test tab failover channel combo.
        /// </summary>
        private void LoadFailoverChannelCombo()
        {
            // A fresh list is built on each call and becomes the combo's data source. A mode not
            // handled by the switch leaves it empty.
            List<AmplifierOutputChannel> testTabFailoverChannelList = new List<AmplifierOutputChannel>();

            switch (GetSelectedFailoverMode())
            {
                // Chassis mode offers only the even-indexed channels 0, 2, 4 and 6, and only those
                // whose failover check box is ticked on the config panel.
                case AmplifierFailoverMode.Chassis:
                    if (ConfigPanel.GetFailoverCheckBoxValue(0))
                    {
                        testTabFailoverChannelList.Add(ConfigPanel.DataSource[0]);
                    }
                    if (ConfigPanel.GetFailoverCheckBoxValue(2))
                    {
                        testTabFailoverChannelList.Add(ConfigPanel.DataSource[2]);
                    }
                    if (ConfigPanel.GetFailoverCheckBoxValue(4))
                    {
                        testTabFailoverChannelList.Add(ConfigPanel.DataSource[4]);
                    }
                    if (ConfigPanel.GetFailoverCheckBoxValue(6))
                    {
                        testTabFailoverChannelList.Add(ConfigPanel.DataSource[6]);
                    }
                    break;
                // Three-to-one mode always offers channels 0 to 2. The two amplifier types tested
                // below also get channels 4 to 6, giving two groups of three.
                case AmplifierFailoverMode.Three2One:
                    testTabFailoverChannelList.Add(ConfigPanel.DataSource[0]);
                    testTabFailoverChannelList.Add(ConfigPanel.DataSource[1]);
                    testTabFailoverChannelList.Add(ConfigPanel.DataSource[2]);
                    if (Amplifier is VA8600 || Amplifier is VA8150CV)
                    {
                        testTabFailoverChannelList.Add(ConfigPanel.DataSource[4]);
                        testTabFailoverChannelList.Add(ConfigPanel.DataSource[5]);
                        testTabFailoverChannelList.Add(ConfigPanel.DataSource[6]);
                    }
                    break;
                // Seven-to-one mode offers channels 0 to 6.
                case AmplifierFailoverMode.Seven2One:
                    testTabFailoverChannelList.Add(ConfigPanel.DataSource[0]);
                    testTabFailoverChannelList.Add(ConfigPanel.DataSource[1]);
                    testTabFailoverChannelList.Add(ConfigPanel.DataSource[2]);
                    testTabFailoverChannelList.Add(ConfigPanel.DataSource[3]);
                    testTabFailoverChannelList.Add(ConfigPanel.DataSource[4]);
                    testTabFailoverChannelList.Add(ConfigPanel.DataSource[5]);
                    testTabFailoverChannelList.Add(ConfigPanel.DataSource[6]);
                    break;
            }

            testTabFailoverComboBox.DataSource = testTabFailoverChannelList;
            // Items are shown by their Name property.
            testTabFailoverComboBox.DisplayMember = "Name";
            // An empty list leaves the combo without a selection, and the test button then does
            // nothing because SelectedItem is null.
            if (testTabFailoverChannelList.Count > 0)
            {
                testTabFailoverComboBox.SelectedItem = testTabFailoverChannelList[0];
            }
        }

        /// <summary>
        /// Simulate device failure on selected amp channel.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnTestTabFailoverChannelButtonClicked(object sender, EventArgs e)
        {
            // Without the live-control edit permission the user gets a message. With it, the click
            // silently does nothing when live control is off, standalone is chosen or no channel
            // is selected.
            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditLiveControlFeature)))
            {
                if (liveCtrlAllowed && standAloneRadioButton.Checked == false && testTabFailoverComboBox.SelectedItem != null)
                {
                    AmplifierOutputChannel selectedChannel = (AmplifierOutputChannel)testTabFailoverComboBox.SelectedItem;
                    // ChannelId is one-based and the value sent is zero-based, so ChannelId 3
                    // sends 2. The request goes to remote id 9001 on the primary amplifier.
                    RemoteAction action = new RemoteAction(WorldId,
                        amplifier.GetDeviceTypeId(), 9001u,
                        (uint)(selectedChannel.ChannelId - 1), true);
                    action.ProgressChanged += OnSimulateFaultProgressChanged;
                    action.ExecuteAsync();
                }
            }
            else
            {
                MessageBox.Show(Resource.Resources.IdPermissionDenied, Resource.Resources.IdSecurity, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Called when the user wants to trigger a failover on the amp. Lets the user retry if something goes wrong.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event for button click</param>
        private void OnTriggerDeviceFailoverButtonClicked(object sender, EventArgs e)
        {
            // Sends remote id 9002 with value 0 to the primary amplifier. It shares the fault
            // progress handler, so failures and retries are handled the same way as the
            // per-channel test.
            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditLiveControlFeature)))
            {
                if (liveCtrlAllowed)
                {
                    RemoteAction action = new RemoteAction(WorldId,
                        amplifier.GetDeviceTypeId(), 9002u, 0, true);
                    action.ProgressChanged += OnSimulateFaultProgressChanged;
                    action.ExecuteAsync();
                }
            }
            else
            {
                MessageBox.Show(Resource.Resources.IdPermissionDenied, Resource.Resources.IdSecurity, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Resets the primary device.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arg</param>
        private void OnPrimaryResetButtonClicked(object sender, EventArgs e)
        {
            // Sends remote id 1 with value 0 to the primary amplifier. Completion is handled by
            // OnResetActionProgressChanged, which marks the device offline.
            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditLiveControlFeature)))
            {
                if (liveCtrlAllowed)
                {
                    DeviceTypeId deviceType = amplifier.GetDeviceTypeId();
                    RemoteAction action = new RemoteAction(WorldId, deviceType, 1u, 0, true);
                    action.ProgressChanged += OnResetActionProgressChanged;
                    action.ExecuteAsync();
                }
            }
            else
            {
                MessageBox.Show(Resource.Resources.IdPermissionDenied, Resource.Resources.IdSecurity, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Handles the progress changed event of the reset.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="status">The status.</param>
        /// <param name="percentComplete">The percent complete.</param>
        /// <param name="text">The text.</param>
        private void OnResetActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // This handler does not move to the GUI thread. After any finished status, successful
            // or not, it blocks the reporting thread for 3 seconds and then marks the device
            // offline in DeviceService.
            if(NetworkAction.IsActionFinished(status))
            {
                RemoteAction action = sender as RemoteAction;
                Thread.Sleep(3000);
                DeviceService.MarkDeviceAsOffline(action.World, action.Device);
            }
        }

        /// <summary>
        /// Resets the secondary device.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arg</param>
        private void OnSecondaryResetButtonClicked(object sender, EventArgs e)
        {
            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditLiveControlFeature)))
            {
                // The secondary reset needs chassis failover to be selected and a failover
                // amplifier to be set (DeviceType not NONE). Otherwise the click does nothing.
                if (liveCtrlAllowed && ChassisFailoverSelected && FailoverAmpDeviceTypeId.DeviceType != DeviceType.NONE)
                {
                    RemoteAction action = new RemoteAction(WorldId, FailoverAmpDeviceTypeId, 1u, 0, true);
                    action.ProgressChanged += OnResetActionProgressChanged;
                    action.ExecuteAsync();
                }
            }
            else
            {
                MessageBox.Show(Resource.Resources.IdPermissionDenied, Resource.Resources.IdSecurity, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Fetches the cobranet bundle
        /// </summary>
        /// <returns>4-digit hex bundle id</returns>
        private ushort GetBundleNumber()
        {
            // The bundle comes from the amplifier's device type, the hex id held in cbId and the
            // bundle index NetworkedAmplifierProcessorManager gives for the local CobraNet input.
            return BundleAllocation.GetAllocatedBundleNumber(amplifier.DeviceType, cbId.HexID, NetworkedAmplifierProcessorManager.GetBundleIndexForLocalCobraNetInput(amplifier));
        }

        /// <summary>
        /// Returns true if the selected channel is available to edit based on what failover mode 
        /// we are in
        /// </summary>
        /// <param name="channelIndex">Channel we are checking for edit availability</param>
        /// <returns>true if available for edit</returns>
        public bool IsChannelAvailableInFailoverMode(int channelIndex)
        {
            // Defaults to false, so an index at or beyond outputChannelDataSource.Count is
            // reported as unavailable.
            bool ret = false;

            if (outputChannelDataSource.Count > channelIndex)
            {
                ret = true;

                // Channels that are not failover channels in the current mode stay editable. In
                // other modes a failover channel is always locked. In chassis mode it is locked
                // only when the channel before it has Failover set: channel 3 is locked when
                // channel 2 is flagged, and channel 0 has no predecessor, so it stays editable.
                if (NetworkedAmplifierProcessorManager.IsFailoverChannel(GetSelectedFailoverMode(), channelIndex))
                {
                    if (GetSelectedFailoverMode() == AmplifierFailoverMode.Chassis)
                    {
                        if (channelIndex > 0 && outputChannelDataSource[channelIndex - 1].Failover)
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            return ret;
        }
        #endregion private methods

        /// <summary>
        /// Gets whether card based failover is selected.
        /// </summary>
        private bool CardFailoverSelected
        {
            // True when any failover channel is ticked on the config panel, as opposed to failover
            // of a whole chassis.
            get { return configPanel.IsAnyFailoverChannelSelected(); }
        }

        /// <summary>
        /// Loads the failover and alarms/logging tab pages
        /// and the test failover level tab page.
        /// </summary>
        private void LoadFailoverLevelControlAndLoggingTabPages()
        {
            // Without chassis failover this default DeviceTypeId is what the log and alarm
            // displays are pointed at.
            DeviceTypeId selectedDevice = new DeviceTypeId();

            if (ChassisFailoverSelected)
            {
                selectedDevice = FailoverAmpDeviceTypeId;
                // If the log display already shows the failover device, the early return also
                // skips the SetDevice calls and UpdateLevelControlAvailability at the end.
                if (failoverLogDisplay.Device == selectedDevice)
                {
                    // No need to do all the extra work of showing and hiding things, it's already set.
                    return;
                }

                ShowFailoverLevelLiveControlTab();
                ShowFailoverAlarmsAndLoggingTab();

                // The status label is shown only when the network is not restricted, but its text
                // and colour are updated either way.
                if (NetworkService.IsRestricted == false)
                {
                    failoverStatusLabel.Visible = true;
                }

                UpdateFailoverStatusLabel();

                SetupLiveUserControlsForChassisFailover();
            }
            else
            {
                // Each hide is done only when the user has the matching view permission. Without
                // it, that tab's visibility is left as it is.
                if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsViewLiveControlFeature)))
                {
                    tabFailoverLevelLiveControl.PageVisible = false;
                }
                if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsViewAlarmsAndLoggingFeature)))
                {
                    HideFailoverAlarmsAndLoggingTab();
                }
                failoverStatusLabel.Visible = false;
                ClearChassisFailoverSettingsFromLiveControl();
            }

            // The log display takes the world id while the alarm display takes the World, but both
            // get the same device.
            failoverLogDisplay.SetDevice(WorldId, selectedDevice);
            failoverAlarmDisplay.SetDevice(World, selectedDevice);
            // Level control availability is worked out again after the tabs change, whichever
            // branch ran.
            UpdateLevelControlAvailability();
        }

        private void HideFailoverLevelLiveControlTab()
        {
            tabFailoverLevelLiveControl.PageVisible = false;
        }
        private void ShowFailoverLevelLiveControlTab()
        {
            tabFailoverLevelLiveControl.PageVisible = true;
        }
        /// <summary>
        /// Updates the test tab failover level tab page.
        /// </summary>
        private void UpdateLevelControlAvailability()
        {
            // With chassis failover, the failover panel gets live level control only while the
            // failover chassis is active. If both chassis are active, the failover panel still
            // wins. Otherwise the primary panel is live.
            if (ChassisFailoverSelected)
            {
                if (DeviceService.IsChassisActive(WorldId, FailoverAmpDeviceTypeId))
                {
                    ShowFailoverLevelLiveControlControls();
                    HidePrimaryLevelLiveControlControls();
                }
                else
                {
                    ShowPrimaryLevelLiveControlControls();
                    HideFailoverLevelLiveControlControls();
                }
            }
            else
            {
                // Primary-only operation, don't allow control of failover tab
                ShowPrimaryLevelLiveControlControls();
                HideFailoverLevelLiveControlControls();
            }
        }

        /// <summary>
        /// Updates the status label for a failover device dependent on
        /// which device is active.
        /// </summary>
        private void UpdateFailoverStatusLabel()
        {
            DeviceTypeId primaryType = amplifier.GetDeviceTypeId();
            DeviceTypeId failoverType = FailoverAmpDeviceTypeId;

            bool updateFailsafeControls = false;
            // If the label still reads "not configured", the last update found neither chassis
            // active. Should a chassis now be active, the live control values are requested again
            // below.
            if (failoverStatusLabel.Text == Resource.Resources.IdFailoverNotConfigured)
            {
                updateFailsafeControls = true;
            }

            bool isPrimary = DeviceService.IsChassisActive(WorldId, primaryType);
            bool isFailover = DeviceService.IsChassisActive(WorldId, failoverType);

            // Both active is shown red, primary only green, secondary only yellow. Neither active
            // is shown red as not configured.
            if (isPrimary && isFailover)
            {
                SetFailoverStatusLabel(Resource.Resources.IdBothDevicesActive, TrafficLightColors.RedColor);
            }
            else if (isPrimary)
            {
                SetFailoverStatusLabel(Resource.Resources.IdPrimaryIsActive, TrafficLightColors.GreenColor);
            }
            else if (isFailover)
            {
                SetFailoverStatusLabel(Resource.Resources.IdSecondaryIsActive, TrafficLightColors.YellowColor);
            }
            else
            {
                SetFailoverStatusLabel(Resource.Resources.IdFailoverNotConfigured, TrafficLightColors.RedColor);
                // With neither chassis active there is nothing to refresh, so no request is sent
                // even if the flag was set above.
                updateFailsafeControls = false;
            }

            // A refresh is requested only when live control is allowed, no other request is in
            // flight and the dialog can be live-controlled, which avoids overlapping requests.
            if (updateFailsafeControls && liveCtrlAllowed && liveCtrlRequestInProgress == false && DialogIsLiveControllable())
            {
                RequestLiveControlValues();
            }
        }

        /// <summary>
        /// Sets the text and background color of the failover status label.
        /// </summary>
        /// <param name="text">Label text</param>
        /// <param name="backColor">Label background color</param>
        private void SetFailoverStatusLabel(string text, Color backColor)
        {
            failoverStatusLabel.Text = text;
            failoverStatusLabel.BackColor = backColor;
        }

        /// <summary>
        /// Metering data arrived
        /// </summary>
        /// <param name="sink">metering sink</param>
        /// <param name="meteringData">metering data</param>
        private void OnFailoverMeteringDataArrived(IMeteringSink sink, List<BaseMeteringData> meteringData)
        {
            // Metering can arrive off the GUI thread. The call is re-posted with the same sink and
            // data, and this pass returns.
            if (this.InvokeRequired)
            {
                // Transition to GUI thread
                this.BeginInvoke(new MeteringDataArrivedHandler(OnFailoverMeteringDataArrived), new object[] { sink, meteringData });
                return;
            }
            if (meteringData != null)
            {
                foreach (var data in meteringData)
                {
                    // Simple data goes to the failover level panel only when it is a temperature
                    // reading. Other simple types are dropped.
                    var simpleData = data as SimpleMeteringData;
                    if (simpleData != null)
                    {
                        if (simpleData.DataType == MeteringDataTypes.Temperature)
                        {
                            this.outputFailoverLevelPanel.SetMeteringData(simpleData);
                        }
                    }
                    else
                    {
                        // Data that is not simple metering data is used only while a secondary
                        // exists and its chassis is active. Full impedance data is tried first and
                        // partial V2 data second, and both also need line monitoring to be
                        // supported.
                        if (amplifier.Secondary != null && DeviceService.IsChassisActive(amplifier.Secondary.World.Id, amplifier.Secondary.GetDeviceTypeId()))
                        {
                            ImpedanceMonitoringBaseMeteringData baseMeteringData = data as ImpedanceMonitoringBaseMeteringData;
                            if (baseMeteringData != null && this.IsLineMonitoringSupported)
                            {
                                this.ImpedanceMonitoringPanel.SetMeteringData(baseMeteringData);
                            }
                            else
                            {
                                ImpedanceMonitoringPartialMeteringDataV2 partialMeteringDataV2 = data as ImpedanceMonitoringPartialMeteringDataV2;
                                if (partialMeteringDataV2 != null && this.IsLineMonitoringSupported)
                                {
                                    this.ImpedanceMonitoringPanel.SetMeteringData(partialMeteringDataV2);
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Hides the failover level control.
        /// </summary>
        protected void HideFailoverLevelLiveControlControls()
        {
            // Hiding the knobs and fader box turns the unavailable label on, and the Show method
            // below does the exact reverse.
            outputFailoverLevelPanel.HideAllKnobs();
            outputFailoverLevelPanel.HideFaderGroupBox();
            outputFailoverLevelPanel.LevelControlUnavailableLabelVisible = true;
        }
        /// <summary>
        /// Shows the failover level control.
        /// </summary>
        protected void ShowFailoverLevelLiveControlControls()
        {
            outputFailoverLevelPanel.ShowAllKnobs();
            outputFailoverLevelPanel.ShowFaderGroupBox();
            outputFailoverLevelPanel.LevelControlUnavailableLabelVisible = false;
        }

        /// <summary>
        /// Hides the primary level control.
        /// </summary>
        protected void HidePrimaryLevelLiveControlControls()
        {
            // The primary panel uses the same hide and show pattern as the failover panel, so
            // UpdateLevelControlAvailability can swap them.
            outputLevelPanel.HideAllKnobs();
            outputLevelPanel.HideFaderGroupBox();
            outputLevelPanel.LevelControlUnavailableLabelVisible = true;
        }
        /// <summary>
        /// Shows the primary level control.
        /// </summary>
        protected void ShowPrimaryLevelLiveControlControls()
        {
            outputLevelPanel.ShowAllKnobs();
            outputLevelPanel.ShowFaderGroupBox();
            outputLevelPanel.LevelControlUnavailableLabelVisible = false;
        }

        /// <summary>
        /// Shows the alarms and logging tab for the specified device.
        /// </summary>
        /// <param name="world">The world id.</param>
        /// <param name="device">The device type id.</param>
        protected override void ShowAlarmsAndLoggingTabFor(byte world, DeviceTypeId device)
        {
            // Requests are routed by device. The primary amplifier uses the base tab, the failover
            // amplifier uses the failover tab and any other device is ignored. The failover branch
            // does not use world.
            if (amplifier.GetDeviceTypeId() == device)
            {
                base.ShowAlarmsAndLoggingTabFor(world, device);
            }
            else if (FailoverAmpDeviceTypeId == device)
            {
                ShowFailoverAlarmsAndLoggingTab();
            }
        }

        /// <summary>
        /// Hides the alarms and logging tab for the specified device.
        /// </summary>
        /// <param name="world">The world id.</param>
        /// <param name="device">The device type id.</param>
        protected override void HideAlarmsAndLoggingTabFor(byte world, DeviceTypeId device)
        {
            if (amplifier.GetDeviceTypeId() == device)
            {
                base.HideAlarmsAndLoggingTabFor(world, device);
            }
            else if (FailoverAmpDeviceTypeId == device)
            {
                HideFailoverAlarmsAndLoggingTab();
            }
        }

        /// <summary>
        /// Applies the security settings.
        /// </summary>
        protected override void ApplySecuritySettings()
        {
            // After the base settings are applied, the failover tab is hidden when alarms and logs
            // are not allowed. ShowFailoverAlarmsAndLoggingTab checks the same flag, so the tab
            // cannot be shown again later.
            base.ApplySecuritySettings();
            if (!alarmsLogsAllowed)
            {
                this.HideFailoverAlarmsAndLoggingTab();
            }
        }

        /// <summary>
        /// Hides the failover alarms and logging tab.
        /// </summary>
        private void HideFailoverAlarmsAndLoggingTab()
        {
            this.tabFailoverAlarmsAndLogging.PageVisible = false;
        }

        /// <summary>
        /// Shows the failover alarms and logging tab.
        /// </summary>
        private void ShowFailoverAlarmsAndLoggingTab()
        {
            // Without alarms and logs permission this does nothing, so callers can call it freely.
            if (this.alarmsLogsAllowed)
            {
                this.tabFailoverAlarmsAndLogging.PageVisible = true;
            }
        }

        /// <summary>
        /// Requests the current alarms in the system.
        /// </summary>
        protected override void RequestAlarms()
        {
            // After the base request, the failover alarm display is re-pointed at the failover
            // amplifier, but only when online, security is verified and chassis failover is
            // selected.
            base.RequestAlarms();
            if (NetworkService.Online && NetworkService.IsSecurityVerified)
            {
                if (ChassisFailoverSelected)
                {
                    failoverAlarmDisplay.SetDevice(World, FailoverAmpDeviceTypeId);
                }
            }
        }

        /// <summary>
        /// Hides the testing tab.
        /// </summary>
        protected void HideTestingTab()
        {
            this.tabTestLiveControl.PageVisible = false;
        }

        /// <summary>
        /// Showing the testing tab also refreshes its contents through UpdateTestTab.
        /// </summary>
        protected virtual void ShowTestingTab()
        {
            this.tabTestLiveControl.PageVisible = true;
            UpdateTestTab();
        }
        #region Disposal
        /// <summary>
        /// Designer components are disposed only on an explicit dispose with a non-null container.
        /// The base class is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Disposal
    }
}
