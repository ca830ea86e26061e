/*
 * Drives the output-channel side of an amplifier dialog: navigation, crossover EQ display,
 * live-control block lists, chassis failover wiring, metering and load-time overlay panels.
 * BuildNavBarItems gives one nav item per visible output row and stores the zero-based row index
 * in its Tag. GetBlockList later reads that Tag back to decide which channel's dynamics and EQ
 * values come from the on-screen editors. PopulateDspControls loads one row of
 * outputChannelDataSource into the editors, then shows or hides the crossover tab through
 * ShowHideCrossoverControls. RegisterMetering and UnregisterMetering create and tear down the
 * failover metering sink. OnGetMeteringMask keeps that sink's mask equal to the primary mask while
 * the sink exists.
 */
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;
using Teltetia.Gui.Base;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Teltetia.Win32Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// This dialog contains the gui controls for the bca streaming devices.
    /// </summary>
    public partial class BaseAmplifierDialog : HardwarePropertyViewDialog
    {
        /// <summary>
        /// Shows the analog input tab only when the config panel reports this amplifier as an
        /// emergency amplifier; otherwise the tab is hidden.
        /// </summary>
        protected void ShowHideInputTabPage()
        {
            bool isEmergency = DeviceAmplifierConfigPanel.IsEmergencyAmplifier(Amplifier);
            tabAnalogInputs.PageVisible = isEmergency;
        }

        /// <summary>
        /// 4.5 builds the new output nav bar group for multiway.  This must be done after the output
        /// channels are built, either from an IsdProject or a from a list of preset channels.
        /// </summary>
        protected void BuildNavBarItems()
        {
            // Holds the names already given a nav item. Only group and multiway rows look the list
            // up, so a group spread over several rows yields a single item, while plain channels
            // always get their own item.
            List<string> namesUsed = new List<string>();
            // Clearing first lets the method be called again after the channel layout changes
            // without appending duplicate links.
            outputNavBarGroup.ItemLinks.Clear();

            // The failover mode is read once from the radio buttons and applies to every row in
            // the loop.
            AmplifierFailoverMode mode = GetSelectedFailoverMode();

            // The update calls sit in try/finally so the nav bar resumes painting even if building
            // an item throws.
            navBarControl.BeginUpdate();
            try
            {
                for (int i = 0; i < Amplifier.OutputChannels.Count; i++)
                {
                    // Failover rows are normally left out. In 1:1 mode the decision moves to the
                    // checkbox of the row just above: if that box is checked the failover row
                    // stays hidden, and if it is unchecked the row is listed like an ordinary
                    // output.
                    bool ignoreForFailover = configPanel.IsFailoverRow(i);
                    if (ignoreForFailover && mode == AmplifierFailoverMode.One2One)
                    {
                        // DA is in 1:1 mode, ignore failover rows that are assigned
                        ignoreForFailover = configPanel.GetFailoverCheckBoxValue(i - 1);
                    }

                    // needed for 1:1 failover
                    if (!ignoreForFailover)
                    {
                        string name = configPanel.GetChannelText(i);
                        bool reading = true;
                        // For the second and later rows of the same group or multiway set, reading
                        // becomes false, so no further item is added for that name.
                        if (configPanel.IsGroupOrMultiwayChannel(i))
                        {
                            // if the name is already in the list, dont white one row per channel
                            if (namesUsed.Contains(name))
                            {
                                reading = false;
                            }
                            else
                            {
                                namesUsed.Add(name);
                            }
                        }

                        if (reading)
                        {
                            namesUsed.Add(name);
                            // For a multiway channel, the name is <GroupName> + CR + <channel names for each element in the multiway channel>
                            AudioOutputChannelTypes channelType = configPanel.GetOutputChannelType(i);
                            // Any type other than a plain channel gets a two-line label. For
                            // example, a group named Lobby becomes "(Lobby)", a line break, then
                            // the element names that the config panel returns for that channel
                            // type.
                            if (channelType != AudioOutputChannelTypes.Channel)
                            {
                                string channelNamesForMultiwaySet = configPanel.GetChannelNamesForGroupOrMultiway(channelType);
                                name = string.Format("({0}){1}{2}", name, Environment.NewLine, channelNamesForMultiwaySet);
                            }
                            NavBarItem newItem = new NavBarItem(name);
                            // The Tag holds the zero-based output row index. GetBlockList casts it
                            // back to int to find the selected channel, so it must stay an int row
                            // index.
                            newItem.Tag = i;
                            outputNavBarGroup.ItemLinks.Add(newItem);
                        }
                    }
                }
            }
            finally
            {
                navBarControl.EndUpdate();
            }

            // Selecting the first link expects at least one row to have produced an item.
            outputNavBarGroup.SelectedLink = outputNavBarGroup.ItemLinks[0];
        }

        /// <summary>
        /// Only the four multiway types show the crossover tab, and its EQs are filled for that
        /// type's member channels. Plain channels and groups remove the tab.
        /// </summary>
        private void ShowHideCrossoverControls(int rowIndex)
        {
            AudioOutputChannelTypes channelType = ConfigPanel.GetOutputChannelType(rowIndex);
            if (IsMultiwayChannel(channelType))
            {
                ShowCrossoverTab();
                ShowCrossoverEqs(channelType);
            }
            else
            {
                HideCrossoverTab();
            }
        }

        /// <summary>
        /// Loads the low/high crossover pair of every row in outputChannelDataSource. Row i is
        /// labelled as channel i + 1, so row 0 is channel 1.
        /// </summary>
        private void LoadCrossoverControlEqs()
        {
            crossoverEqControl.ClearEqs();
            for (int i = 0; i < outputChannelDataSource.Count; i++)
            {
                int channelNumber = i + 1;
                crossoverEqControl.AddEqPair(outputChannelDataSource[i].CrossoverEqLow, outputChannelDataSource[i].CrossoverEqHigh, channelNumber);
            }
        }

        private void ShowCrossoverEqs(AudioOutputChannelTypes channelType)
        {
            crossoverEqControl.ClearEqs();
            // The control has eight slots. Channel numbers from the config panel index this array
            // at channelNumber - 1, so they must lie between 1 and 8.
            bool[] visibilityArray = new bool[8];

            /**
             * Get the list of channels.  Setup the 'visibility array' for the control, and populate the
             * actual eq controls.  Set the visible bit in the eq display for these channels.  Then populate
             * the eq's.  Currently these go from 1-8 and reflect the basic device so no offsets need to be
             * applied.
             */
            List<int> channelNumbersInGroup = ConfigPanel.GetChannelNumbersForGroupOrMultiway(channelType);

            // ChangedChannels is replaced with a new list on every call, so it ends up holding
            // exactly the channel numbers of the current multiway set.
            crossoverEqControl.ChangedChannels = new List<int>();

            for (int i = 0; i < channelNumbersInGroup.Count; i++)
            {
                int channelNumber = channelNumbersInGroup[i];
                crossoverEqControl.ChangedChannels.Add(channelNumber);
                visibilityArray[channelNumber - 1] = true;

                // The same zero-based index selects the visibility slot, the element label and the
                // data row. For example, channel 3 sets slot 2, reads element 2 and uses
                // outputChannelDataSource[2].
                int index = channelNumber - 1;

                // Change the displayed channel text based on the configuration.  This allows us to
                // change what a block of 8 eqs is labeled (1-8), and properly label 9-16.
                string channelText = ConfigPanel.GetChannelElement(index).ToString();

                // Relabels the slot with the configured element text instead of its bare number.
                crossoverEqControl.UpdateChannelText(channelText, channelNumber);

                crossoverEqControl.AddEqPair(outputChannelDataSource[index].CrossoverEqLow, outputChannelDataSource[index].CrossoverEqHigh, channelNumber);
            }

            // Visibility is applied after all pairs are added. Slots for channels outside the set
            // keep false and are hidden.
            crossoverEqControl.SetVisibleChannels(visibilityArray);
        }

        /// <summary>
        /// Inserts the crossover tab without stealing focus. The previously selected page is
        /// remembered and re-activated unless the crossover tab was already the selected one.
        /// </summary>
        private void ShowCrossoverTab()
        {
            bool wasSelected = false;
            PropertyTabPage selected = propertyTabControl2.SelectedTabPage;
            // The crossover page is recognised by its nav button text matching the crossover
            // resource string, not by reference.
            if (selected != null && selected.NavFlatButton.Text == Resources.IdCrossOver)
            {
                wasSelected = true;
            }

            if (!propertyTabControl2.TabPages.Contains(crossoverTabPage))
            {
                // The page is inserted at position 3 only when missing, so repeated calls do not
                // add a second copy.
                propertyTabControl2.InsertPage(3, crossoverTabPage);
            }

            if (!wasSelected)
            {
                // The new page's button is unchecked so it does not appear selected alongside the
                // page being restored.
                crossoverTabPage.NavFlatButton.Checked = false;
                propertyTabControl2.ActivatePage(selected);
            }
        }

        private void HideCrossoverTab()
        {
            // The selection is captured before removal. If the crossover page was the active one,
            // the first tab page is activated so no removed page stays selected.
            PropertyTabPage selected = propertyTabControl2.SelectedTabPage;
            propertyTabControl2.RemovePage(crossoverTabPage);
            if (selected == crossoverTabPage)
            {
                propertyTabControl2.ActivatePage((PropertyTabPage)propertyTabControl2.TabPages[0]);
            }
        }


        #region Overrides

        /// <summary>
        /// In all cases except chassis failover, the unit database block got replaced with a RAM block.  This
        /// confuces things.  Causing mismatches.  So if a block with the same type and ID is found in the recieved list
        /// consider it a match.
        /// </summary>
        /// <param name="block"></param>
        /// <returns></returns>
        protected override ConfigBlockLiveControl FindMatchingBlockInRecievedLiveControlBlocksList(ConfigBlockBase block)
        {
            // Returns the first received block whose block type and id both equal the requested
            // block's, or null if none does. The GUID's other parts are not compared.
            foreach (ConfigBlockLiveControl lcBlock in liveControlBlocksRetrievedFromTheDevice)
            {
                if (lcBlock.GUID.BlockId.BlockType == block.GUID.BlockId.BlockType
                    && lcBlock.GUID.BlockId.Id == block.GUID.BlockId.Id)
                {
                    // Impedance monitoring band blocks need one more check: both objects must cast
                    // to the band type and have the same BandIndex. Otherwise the search continues
                    // with the next received block.
                    if (block.GUID.BlockId.BlockType == ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_BAND
                        && lcBlock.GUID.BlockId.BlockType == ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_BAND)
                    {
                        ConfigBlockImpedanceMonitoringBand requestedBlock = block as ConfigBlockImpedanceMonitoringBand;
                        ConfigBlockImpedanceMonitoringBand receivedBlock = lcBlock as ConfigBlockImpedanceMonitoringBand;

                        // in this case match the block by band index, which changes in response to adjusting the sample size
                        if (requestedBlock == null || receivedBlock == null || requestedBlock.BandIndex != receivedBlock.BandIndex)
                        {
                            // skip this received block
                            continue;
                        }
                    }
                    return lcBlock;
                }
            }

            return null;
        }

        /// <summary>
        /// Sets the deviceId and updates the cobranet channel numbers by invoking the UpdateChannelsNumberForCobranetChannels
        /// method of configPanel.
        /// </summary>
        /// <param name="deviceId"></param>
        private void UpdateCobranetBundleAndChannelNumbers(byte deviceId)
        {
            // The device id is set before the refresh so the recomputed cells use it.
            configPanel.DeviceId = deviceId;
            // CloseEditor ends any open in-cell edit first, so the refresh is not overwritten by a
            // pending editor value.
            configPanel.BottomGridView.CloseEditor();
            // The loop index is passed as the row handle, and only the cobranet-input column of
            // each row is redrawn.
            for (int handle = 0; handle < configPanel.BottomGridView.RowCount; handle++)
            {
                configPanel.BottomGridView.RefreshRowCell(handle, configPanel.EnableCobranetInputColumn);
            }
        }


        /// <summary>
        /// Builds an individual bca live control block list for shared live control for a chassis.
        /// </summary>
        /// <param name="devId"></param>
        /// <param name="outputPanel"></param>
        /// <param name="isSecondary"></param>
        /// <returns></returns>
        private List<ConfigBlockLiveControl> GetBlockList(DeviceTypeId devId, DeviceOutputLevelPanel outputPanel, bool isSecondary)
        {
            // The selected nav item's Tag gives the one row whose dynamics and EQ blocks are built
            // from the on-screen editors. Every other row uses its stored values in
            // outputChannelDataSource.
            int index = (int)navBarControl.SelectedLink.Item.Tag;
            List<ConfigBlockLiveControl> list = new List<ConfigBlockLiveControl>();

            for (int i = 0; i < Amplifier.OutputChannels.Count; i++)
            {
                // Device channel numbers are one-based, so row 0 is sent as channel 1.
                byte channelNumber = Convert.ToByte(i + 1);

                // don't include failover rows that are not assigned
                if (!configPanel.IsFailoverRow(i) || !configPanel.GetFailoverCheckBoxValue(i - 1))
                {
                    // For the secondary device, the fader, knob, ducker and delay blocks use the
                    // overloads that take devId. The primary path uses the channel-only overloads.
                    // The remaining blocks always take devId explicitly.
                    if (isSecondary)
                    {
                        list.Add(outputPanel.Faders[i].GetLiveControlConfigBlockForDevice(devId, channelNumber));
                        list.Add(outputPanel.Knobs[i].GetLiveControlConfigBlockForDevice(devId, channelNumber));
                        list.Add(duckerPanel.DuckerTables[i].GetLiveControlConfigBlockForDevice(devId, channelNumber));
                        list.Add(delayPanel.DelayTables[i].GetLiveControlConfigBlockForDevice(devId, channelNumber));
                    }
                    else
                    {
                        list.Add(outputPanel.Faders[i].GetLiveControlConfigBlock(channelNumber));
                        list.Add(outputPanel.Knobs[i].GetLiveControlConfigBlock(channelNumber));
                        list.Add(duckerPanel.DuckerTables[i].GetLiveControlConfigBlock(channelNumber));
                        list.Add(delayPanel.DelayTables[i].GetLiveControlConfigBlock(channelNumber));
                    }

                    // Each included row contributes nine blocks in a fixed order: fader, knob,
                    // ducker, delay, limiter enable, crossover, compressor/limiter, room EQ and
                    // speaker EQ.
                    ConfigBlockDSPFeatureEnable limiterBlock = new ConfigBlockDSPFeatureEnable(Amplifier.OutputChannels[i].OutputLimiterEnabled, dsp_feature_t.DSP_OUTPUT_LIMITER,
                        devId.DeviceType, devId.DeviceId, channelNumber, Project.IsTeltetiaReleaseVersion);
                    list.Add(limiterBlock);

                    // add crossovers
                    list.Add(new ConfigBlockFloatingPointDSPCrossover(outputChannelDataSource[i].CrossoverEqLow, outputChannelDataSource[i].CrossoverEqHigh,
                        devId.DeviceType, devId.DeviceId, channelNumber, Project.IsTeltetiaReleaseVersion));

                    // populate the dynamics and eq controls for the selected channel
                    if (i == index)
                    {
                        list.Add(new ConfigBlockFloatingPointDSPCompressorLimiter(dynamicsControl.SoftKnee, dynamicsControl.DynamicsEnabled, (float)dynamicsControl.Ratio,
                            (float)dynamicsControl.Threshold, (float)dynamicsControl.AttackTime, (float)dynamicsControl.ReleaseTime,
                            devId.DeviceType, devId.DeviceId, channelNumber, Project.IsTeltetiaReleaseVersion));
                    }
                    else
                    {
                        list.Add(new ConfigBlockFloatingPointDSPCompressorLimiter(outputChannelDataSource[i].CompLimitSoftKnee, outputChannelDataSource[i].CompLimitEnabled, (float)outputChannelDataSource[i].CompLimitRatio,
                            (float)outputChannelDataSource[i].CompLimitThreshold, (float)outputChannelDataSource[i].CompLimitAttack, (float)outputChannelDataSource[i].CompLimitRelease,
                            devId.DeviceType, devId.DeviceId, channelNumber, Project.IsTeltetiaReleaseVersion));
                    }
                    if (i == index)
                    {
                        list.Add(new ConfigBlockFloatingPointDSPRoomEQ(biquadEqControl.GetEqsAsList(),
                            devId.DeviceType, devId.DeviceId, channelNumber, Project.IsTeltetiaReleaseVersion));
                    }
                    else
                    {
                        // A new list is made from the stored EQs, so the block does not hold the
                        // channel's own collection object; the BiquadEq items themselves are
                        // shared.
                        list.Add(new ConfigBlockFloatingPointDSPRoomEQ(new List<BiquadEq>(outputChannelDataSource[i].BiquadEqs),
                            devId.DeviceType, devId.DeviceId, channelNumber, Project.IsTeltetiaReleaseVersion));
                    }
                    if (i == index)
                    {
                        list.Add(new ConfigBlockFloatingPointDSPSpeakerEQ(speakerEqControl.GetEqsAsList(),
                            devId.DeviceType, devId.DeviceId, channelNumber, Project.IsTeltetiaReleaseVersion));
                    }
                    else
                    {
                        list.Add(new ConfigBlockFloatingPointDSPSpeakerEQ(new List<BiquadEq>(outputChannelDataSource[i].SpeakerEqs),
                            devId.DeviceType, devId.DeviceId, channelNumber, Project.IsTeltetiaReleaseVersion));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns true when at least one output channel has a zone or an emergency zone, stopping
        /// at the first one. An empty data source returns false.
        /// </summary>
        protected bool IsAnyZoneAssigned()
        {
            bool assigned = false;
            foreach (AmplifierOutputChannel channel in outputChannelDataSource)
            {
                if (channel.Zone != null || channel.EmergencyZone != null)
                {
                    assigned = true;
                    break;
                }
            }

            return assigned;
        }


        /// <summary>
        /// True only for Multiway1 to Multiway4. Plain channels and every other type, groups
        /// included, return false.
        /// </summary>
        protected bool IsMultiwayChannel(AudioOutputChannelTypes channelType)
        {
            bool multiWay = false;
            if (channelType == AudioOutputChannelTypes.Multiway1 ||
                channelType == AudioOutputChannelTypes.Multiway2 ||
                channelType == AudioOutputChannelTypes.Multiway3 ||
                channelType == AudioOutputChannelTypes.Multiway4)
            {
                multiWay = true;
            }

            return multiWay;
        }

        /// <summary>
        /// This mostly controls chassis failover issues.
        /// </summary>
        protected virtual void SetupLiveUserControlsForChassisFailover()
        {
            // The failover level panel is pointed at the secondary device. Then each channel's
            // fader and knob values and transmit-enabled flags are copied from the primary panel
            // inside one data update, so both panels start out matching.
            DeviceTypeId secondDevId = FailoverAmpDeviceTypeId;
            DeviceTypeId primaryDevId = Amplifier.GetDeviceTypeId();

            outputFailoverLevelPanel.SetControlDeviceTypeForLiveControl(WorldId, secondDevId);
            outputFailoverLevelPanel.BeginUpdateData();
            for (int i = 0; i < Amplifier.OutputChannels.Count; i++)
            {
                outputFailoverLevelPanel.Faders[i].LiveControlTxEnabled = outputLevelPanel.Faders[i].LiveControlTxEnabled;
                outputFailoverLevelPanel.Knobs[i].LiveControlTxEnabled = outputLevelPanel.Knobs[i].LiveControlTxEnabled;
                outputFailoverLevelPanel.Faders[i].Value = outputLevelPanel.Faders[i].Value;
                outputFailoverLevelPanel.Knobs[i].Value = outputLevelPanel.Knobs[i].Value;
            }
            outputFailoverLevelPanel.EndUpdateData();

            // duckers
            duckerPanel.SetRedundantLiveControlDevice(secondDevId);
            // The other editors get the secondary id as their redundant live-control device. Line
            // monitoring and ELD/PLD assignment are included only when the device supports them.
            delayPanel.SetRedundantLiveControlDevice(secondDevId);  // 4.5 (user control only, no failover control)
            biquadEqControl.SetRedundantLiveControlDevice(secondDevId);
            speakerEqControl.SetRedundantLiveControlDevice(secondDevId);
            dynamicsControl.SetRedundantLiveControlDevice(secondDevId);

            if (IsLineMonitoringSupported)
            {
                ImpedanceMonitoringPanel.SetRedundantLiveControlDevice(secondDevId);
            }
            if (eldAssignmentControl.SupportELD || eldAssignmentControl.SupportPLD)
            {
                eldAssignmentControl.SetRedundantLiveControlDevice(secondDevId);
            }

            // A VA2060 in N:1 failover hides the secondary control-state group. Every other
            // combination shows it.
            if (Amplifier.DeviceType == DeviceType.VA2060 && configPanel.IsN2OneFailover())
            {
                groupBoxControlStateSecondary.Visible = false;
            }
            else
            {
                groupBoxControlStateSecondary.Visible = true;
            }

            // The failover I/O grid is enabled and bound to the secondary device. It is rebuilt
            // with one entry per output channel, numbered from 1, each labelled with the resource
            // string named by parTypeText.
            failoverMeteredIOGridControl.Enabled = true;
            failoverMeteredIOGridControl.Device = Amplifier.Secondary;
            failoverMeteredIOGridControl.Channels.Clear();
            for (int i = 0; i < Amplifier.OutputChannels.Count; i++)
            {
                int channelNumber = i + 1;
                failoverMeteredIOGridControl.Channels.Add(new MeteredDigitalChannel(channelNumber, false, Resources.ResourceManager.GetString(parTypeText)));
            }

            crossoverEqControl.SetRedundantLiveControlDevice(secondDevId);
        }

        /// <summary>
        /// Undoes the failover setup: the failover grid is unbound, emptied and disabled, and each
        /// editor drops its redundant device. The primary level panel is cleared too.
        /// </summary>
        protected virtual void ClearChassisFailoverSettingsFromLiveControl()
        {
            failoverMeteredIOGridControl.Device = null;
            failoverMeteredIOGridControl.Channels.Clear();
            failoverMeteredIOGridControl.Enabled = false;
            outputFailoverLevelPanel.ClearRedundantLiveControlDevices();
            outputLevelPanel.ClearRedundantLiveControlDevices();
            duckerPanel.ClearRedundantLiveControlDevices();

            delayPanel.ClearRedundantLiveControlDevices();  // 4.5 (user control only, no failover control)

            biquadEqControl.ClearRedundantLiveControlDevices();
            speakerEqControl.ClearRedundantLiveControlDevices();
            dynamicsControl.ClearRedundantLiveControlDevices();

            if (IsLineMonitoringSupported)
            {
                ImpedanceMonitoringPanel.ClearRedundantLiveControlDevices();
            }
            if (eldAssignmentControl.SupportELD || eldAssignmentControl.SupportPLD)
            {
                eldAssignmentControl.ClearRedundantLiveControlDevices();
            }

            crossoverEqControl.ClearRedundantLiveControlDevices();
        }

        /// <summary>
        /// Loads output row index into the DSP editors. Each editor is filled between its
        /// controller's StopLiveControl and ResumeLiveControl calls, so values are written while
        /// that controller's live control is paused.
        /// </summary>
        protected virtual void PopulateDspControls(int index)
        {
            PopulateSpeakerEqMultiwayControls(index);

            duckerPanel.ShowDucker(index);
            delayPanel.ShowDelay(index);

            // All six dynamics settings are written while the controller is stopped, so the editor
            // is never resumed with a mix of old and new channel values.
            dynamicsController.StopLiveControl();

            dynamicsControl.Ratio = outputChannelDataSource[index].CompLimitRatio;
            dynamicsControl.AttackTime = outputChannelDataSource[index].CompLimitAttack;
            dynamicsControl.ReleaseTime = outputChannelDataSource[index].CompLimitRelease;
            dynamicsControl.Threshold = outputChannelDataSource[index].CompLimitThreshold;
            dynamicsControl.DynamicsEnabled = outputChannelDataSource[index].CompLimitEnabled;
            dynamicsControl.SoftKnee = outputChannelDataSource[index].CompLimitSoftKnee;

            dynamicsController.ResumeLiveControl();

            biquadEqController.StopLiveControl();

            // The EQ list is cleared before adding, so the editor holds only the selected
            // channel's EQs. Any preset selection is then cleared.
            biquadEqControl.ClearEqs();
            biquadEqControl.AddEqs(outputChannelDataSource[index].BiquadEqs);
            biquadEqControl.ClearPresetSelection();


            biquadEqController.ResumeLiveControl();

            speakerEqController.StopLiveControl();

            speakerEqControl.ClearEqs();
            speakerEqControl.AddEqs(outputChannelDataSource[index].SpeakerEqs);
            speakerEqControl.ClearPresetSelection();

            speakerEqController.ResumeLiveControl();

            // Crossover visibility follows the row's channel type. This runs after the other
            // editors are loaded, and the crossover preset selection is cleared last.
            ShowHideCrossoverControls(index);

            crossoverEqControl.ClearPresetSelection();
        }

        /// <summary>
        /// Checks the radio buttons in a fixed order, and the first checked one decides the mode.
        /// If none is checked the mode is Standalone.
        /// </summary>
        protected AmplifierFailoverMode GetSelectedFailoverMode()
        {
            if (chassisRadioButton.Checked)
            {
                return AmplifierFailoverMode.Chassis;
            }
            else if (one2OneRadioButton.Checked)
            {
                return AmplifierFailoverMode.One2One;
            }
            else if (three2OneRadioButton.Checked)
            {
                return AmplifierFailoverMode.Three2One;
            }
            else if (sevenToOneRadioButton.Checked)
            {
                return AmplifierFailoverMode.Seven2One;
            }
            else
            {
                return AmplifierFailoverMode.Standalone;
            }
        }
        #endregion

        #region Metering Governance


        /// <summary>
        /// This is called when various metering controls need to register for metering.
        /// Do NOT try to access the devices here, they are not complete yet in some cases.
        /// </summary>
        protected override void RegisterMetering()
        {
            // The base registration runs first. The primary I/O grid is flagged and registered on
            // every call, while the failover sink is only added in chassis failover mode.
            base.RegisterMetering();
            primaryMeteredIOGridControl.RegisteredForMetering = true;
            MeteringService.RegisterMeteringSink(primaryMeteredIOGridControl);

            eldAssignmentControl.RegisterMetering();

            if (ChassisFailoverSelected)
            {
                DeviceTypeId secondDevId = FailoverAmpDeviceTypeId;
                // A secondary id whose device type is NONE means there is no failover amplifier to
                // meter, so no sink is created.
                if (secondDevId.DeviceType != DeviceType.NONE)
                {
                    // The sink starts with the current metering mask, and its data handler is
                    // attached before registration.
                    failoverMeteringSink = new MeteringSink(WorldId, secondDevId, GetMeteringMask(), "Failover Amplifier Dialog");
                    failoverMeteringSink.MeteringDataArrived += OnFailoverMeteringDataArrived;
                    MeteringService.RegisterMeteringSink(failoverMeteringSink);

                    failoverMeteredIOGridControl.RegisteredForMetering = true;
                    MeteringService.RegisterMeteringSink(failoverMeteredIOGridControl);
                }
            }
        }


        protected override void UnregisterMetering()
        {
            base.UnregisterMetering();
            primaryMeteredIOGridControl.RegisteredForMetering = false;
            MeteringService.UnregisterMeteringSink(primaryMeteredIOGridControl);

            eldAssignmentControl.UnregisterMetering();

            // The failover parts are only torn down when a sink exists. The sink is closed before
            // it is unregistered.
            if (failoverMeteringSink != null)
            {
                failoverMeteringSink.CloseMeteringSink();
                MeteringService.UnregisterMeteringSink(failoverMeteringSink);

                failoverMeteredIOGridControl.RegisteredForMetering = false;
                MeteringService.UnregisterMeteringSink(failoverMeteredIOGridControl);
            }
            // Clearing the field lets the next RegisterMetering create a new sink and stops
            // OnGetMeteringMask from pushing masks to a closed one.
            failoverMeteringSink = null;
        }

        protected override DeviceTypeId OnGetMeteringTargetDevice()
        {
            return amplifier.GetDeviceTypeId();
        }

        /// <summary>
        /// Only line monitoring adds metering bits, so without it the mask is 0.
        /// </summary>
        protected override UInt32 OnGetMeteringMask()
        {
            if (IsLineMonitoringSupported)
            {
                uint mask = ImpedanceMonitoringPanel.GetMeteringMask();
                // The failover sink's mask is changed only when it differs from the primary mask,
                // which keeps both devices metering the same data.
                if (failoverMeteringSink != null && failoverMeteringSink.GetMeteringMask() != mask)
                {
                    failoverMeteringSink.ChangeMeteringMask(mask);
                }
                return mask;
            }

            return 0;
        }

        protected override void OnMeteringDataArrived(List<BaseMeteringData> meteringData)
        {
            // A null batch is ignored. Otherwise each item is dispatched by its concrete type and
            // data type.
            if (meteringData == null)
            {
                return;
            }

            foreach (BaseMeteringData meterData in meteringData)
            {
                SimpleMeteringData simple = meterData as SimpleMeteringData;
                if (simple != null)
                {
                    // Simple output data goes to the output level panel and simple input data to
                    // the analog input panel. Other simple data types are dropped.
                    if (simple.DataType == MeteringDataTypes.AudioOutput)
                    {
                        outputLevelPanel.SetMeteringData(simple);
                    }
                    else if (meterData.DataType == MeteringDataTypes.AudioInput)
                    {
                        analogInputPanel.SetMeteringData(simple);
                    }
                }
                else if (meterData.DataType == MeteringDataTypes.DiagnosticData)
                {
                    // Diagnostic data is dropped when the dialog has no diagnostic panel.
                    if (deviceDiagnosticPanel != null)
                    {
                        deviceDiagnosticPanel.SetMeteringData(meterData as DiagnosticMeteringData);
                    }
                }
                else if (amplifier.Secondary == null ||
                    DeviceService.IsChassisActive(amplifier.World.Id, amplifier.GetDeviceTypeId()) ||
                    DeviceService.IsChassisActive(amplifier.Secondary.World.Id, amplifier.Secondary.GetDeviceTypeId()))
                {
                    // The full impedance type is tried first and then the V2 partial type. Both
                    // are passed on only when line monitoring is supported.
                    var impMon = meterData as ImpedanceMonitoringBaseMeteringData;
                    if (impMon != null && IsLineMonitoringSupported)
                    {
                        ImpedanceMonitoringPanel.SetMeteringData(impMon);
                    }
                    else
                    {
                        ImpedanceMonitoringPartialMeteringDataV2 impMonPartial = meterData as ImpedanceMonitoringPartialMeteringDataV2;
                        if (impMonPartial != null && IsLineMonitoringSupported)
                        {
                            ImpedanceMonitoringPanel.SetMeteringData(impMonPartial);
                        }
                    }
                }
            }
        }

        protected override void ResetMetersFor(byte world, DeviceTypeId device)
        {
            // The device is compared with the primary id first and then with the failover id, and
            // only the matching meters are reset. The world argument is not consulted, and other
            // devices are ignored.
            if (amplifier.GetDeviceTypeId() == device)
            {
                ResetPrimaryMeters();
            }
            else if (FailoverAmpDeviceTypeId == device)
            {
                ResetFailoverMeters();
            }
        }

        private void ResetFailoverMeters()
        {
            outputFailoverLevelPanel.ResetMeters();
        }

        /// <summary>
        /// Resets the primary and failover level meters and the analog input meters, and the
        /// impedance meters when line monitoring is supported.
        /// </summary>
        protected override void ResetAllMeters()
        {
            ResetPrimaryMeters();
            ResetFailoverMeters();
            analogInputPanel.ResetAllMeters();

            if (IsLineMonitoringSupported)
            {
                ImpedanceMonitoringPanel.ResetAllMeters();
            }
        }

        private void ResetPrimaryMeters()
        {
            outputLevelPanel.ResetMeters();
        }

        #endregion

        protected override void FormLoad(object sender, EventArgs e)
        {
            // various tabs that cannot be replaced with a LiveControlUnavailableControlPanel
            List<XtraTabPage> panelParents = new List<XtraTabPage>();
            // The parent order sets the indices used by every overlay list: 0 level, 1 failover
            // level, 2 analog inputs, 3 impedance, and 4 ELD when present.
            panelParents.Add(tabLevelLiveControl);
            panelParents.Add(tabFailoverLevelLiveControl);
            panelParents.Add(tabAnalogInputs);

            panelParents.Add(impedanceTabPage);
            // The impedance page is always the fourth parent, so this index is 3.
            impedanceMonitoringLiveControlUnavailableControlPanelIndex = panelParents.Count - 1;

            if (eldAssignmentControl.SupportPLD || eldAssignmentControl.SupportELD)
            {
                panelParents.Add(eldAssignmentTabPage);
            }
            // This is computed whether or not the ELD page was added. It is 4 with ELD/PLD support
            // and 3 without, the same index as impedance.
            eldLiveControlUnavailableControlPanelIndex = panelParents.Count - 1;
            // Every parent gets four hidden, fill-docked overlays, each brought to front in turn,
            // so the unavailable panel ends up topmost. Entry i of each overlay list belongs to
            // panelParents[i].
            for (int i = 0; i < panelParents.Count; i++)
            {
                //Add each TransmitLiveControlPanel class panel
                TransmitLiveControlPanel transmitPanel = new TransmitLiveControlPanel();
                transmitPanel.Visible = false;
                transmitPanel.Dock = DockStyle.Fill;
                panelParents[i].Controls.Add(transmitPanel);
                transmitPanel.BringToFront();
                transmitLiveControlPanelList.Add(transmitPanel);

                // Add each DeviceOrLocalLiveControlPanel class panel
                DeviceOrLocalLiveControlPanel deviceOrLocalPanel = new DeviceOrLocalLiveControlPanel();
                deviceOrLocalPanel.Visible = false;
                deviceOrLocalPanel.Dock = DockStyle.Fill;
                panelParents[i].Controls.Add(deviceOrLocalPanel);
                deviceOrLocalPanel.BringToFront();
                deviceOrLocalLiveControlPanelList.Add(deviceOrLocalPanel);

                //Add each DeviceNotRespondingLiveControlPanel class panel
                DeviceNotRespondingLiveControlPanel deviceNotRespondingLiveControlPanel =
                    new DeviceNotRespondingLiveControlPanel();
                deviceNotRespondingLiveControlPanel.Visible = false;
                deviceNotRespondingLiveControlPanel.Dock = DockStyle.Fill;
                panelParents[i].Controls.Add(deviceNotRespondingLiveControlPanel);
                deviceNotRespondingLiveControlPanel.BringToFront();
                deviceNotRespondingLiveControlPanelList.Add(deviceNotRespondingLiveControlPanel);

                // Add each LiveControlUnavailableControlPanel class panel
                LiveControlUnavailableControlPanel unavailablePanel = new LiveControlUnavailableControlPanel();
                unavailablePanel.Visible = false;
                unavailablePanel.Dock = DockStyle.Fill;
                panelParents[i].Controls.Add(unavailablePanel);
                unavailablePanel.BringToFront();
                liveControlUnavailableControlPanelList.Add(unavailablePanel);
            }


            // When the impedance panel in use is not the page's original panel, the original is
            // taken off the impedance tab page and its field is cleared.
            if (deviceImpedanceMonitoringPanel != ImpedanceMonitoringPanel)
            {
                // the panel was removed from the tab control, remove the panel from the tabpage also
                impedanceTabPage.Controls.Remove(deviceImpedanceMonitoringPanel);
                deviceImpedanceMonitoringPanel = null;
            }
            // The base load runs last, after all overlay panels and their index fields are in
            // place.
            base.FormLoad(sender, e);
        }
    }
}
