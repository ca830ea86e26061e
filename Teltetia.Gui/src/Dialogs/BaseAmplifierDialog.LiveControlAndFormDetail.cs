using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Services;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Dialogs
{
    // This class is responsible for holding common code shared by small and large amplifiers dialog boxes.
    public partial class BaseAmplifierDialog : HardwarePropertyViewDialog
    {
        /// <summary>
        /// Get the live control blocks to be requested from the device.
        /// </summary>
        /// <param name="devId">The device type id to be configured</param>
        /// <returns>The list of live control blocks to be requested</returns>
        protected override List<ConfigBlockLiveControl> GetLiveControlBlocksToRequest(ref DeviceTypeId devId)
        {
            // determine the device type id
            devId = GetActiveDeviceTypeId();
            // build the list of live control blocks to be requested
            List<ConfigBlockLiveControl> blocksList = new List<ConfigBlockLiveControl>();

            // get the failover mode
            AmplifierFailoverMode failoverMode = GetSelectedFailoverMode();

            if (IsLineMonitoringSupported)
            {
                // impedance monitoring
                blocksList.AddRange(ImpedanceMonitoringPanel.GetLiveControlBlocksToRequest(devId));
            }

            // assigned output levels
            blocksList.AddRange(eldAssignmentControl.GetLiveControlBlocksToRequest(devId));

            // get the live control blocks for the output channels
            for (int index = 0; index < Amplifier.OutputChannels.Count; index++)
            {
                // A failover row normally gets no output DSP blocks. In Mirrored mode, a failover
                // row takes its value from the failover checkbox of the row above it, so its
                // blocks are requested only when that row is not checked.
                bool skipFailoverRow = configPanel.IsFailoverRow(index);
                if (skipFailoverRow && failoverMode == AmplifierFailoverMode.Chassis)
                {
                    skipFailoverRow = configPanel.GetFailoverCheckBoxValue(index - 1);
                }

                if (!skipFailoverRow)
                {
                    // channels use for muting when ducking i.e. duck mute mode
                    blocksList.Add(new ConfigBlockFloatingPointDSPDucker(devId, index + 1, Project.IsTeltetiaReleaseVersion));
                    // compressor limiter
                    blocksList.Add(new ConfigBlockFloatingPointDSPCompressorLimiter(devId, index + 1, Project.IsTeltetiaReleaseVersion));
                    // biquad eq
                    blocksList.Add(new ConfigBlockFloatingPointDSPRoomEQ(devId, index + 1, Project.IsTeltetiaReleaseVersion));
                    // delay
                    blocksList.Add(new ConfigBlockDSPDelay(devId, index + 1, Project.IsTeltetiaReleaseVersion));
                    // crossover
                    blocksList.Add(new ConfigBlockFloatingPointDSPCrossover(devId, index + 1, Project.IsTeltetiaReleaseVersion));
                    // speaker eq
                    blocksList.Add(new ConfigBlockFloatingPointDSPSpeakerEQ(devId, index + 1, Project.IsTeltetiaReleaseVersion));
                    // level control
                    blocksList.Add(new ConfigBlockDSPOutputLevel(devId, index + 1, Project.IsTeltetiaReleaseVersion));
                    // variable output chan mute control
                    blocksList.Add(new ConfigBlockDSPFeatureEnable(devId, index + 1,
                      dsp_feature_t.DSP_PROXIMITY_COMPENSATION, Project.IsTeltetiaReleaseVersion));
                    // teltetia amplifier gain
                    blocksList.Add(new ConfigBlockDSPTeltetiaAmplifierGain(devId, index + 1, Project.IsTeltetiaReleaseVersion));
                }
            }

            // if we have a emergency amplifier, we now need to get the analog input levels and compressor
            if (DeviceAmplifierConfigPanel.IsEmergencyAmplifier(Amplifier))
            {
                List<AmplifierInputChannel> amplifierInputChannelslist = GetAmplifierInputChannels(Amplifier as SmallAmplifier);
                for (int index = 0; index < amplifierInputChannelslist.Count; index++)
                {
                    int channelNumber = index + 1;

                    // Emergency input channels ask for their compressor and EQ on channel numbers
                    // offset by 4, so input 1 uses channel 5. Level trim, pre-gain and phantom
                    // power keep the plain 1-based input number.
                    blocksList.Add(new ConfigBlockFloatingPointDSPCompressorLimiter(devId, channelNumber + 4, Project.IsTeltetiaReleaseVersion));
                    blocksList.Add(new ConfigBlockFloatingPointDSPRoomEQ(devId, channelNumber + 4, Project.IsTeltetiaReleaseVersion));
                    blocksList.Add(new ConfigBlockDSPLevelTrim(devId, channelNumber, Project.IsTeltetiaReleaseVersion));
                    blocksList.Add(new ConfigBlockDSPMicPreGain(devId, channelNumber, Project.IsTeltetiaReleaseVersion));
                    blocksList.Add(new ConfigBlockMicPhantomPower(devId, channelNumber, Project.IsTeltetiaReleaseVersion));
                }
            }

            return blocksList;
        }

        /// <summary>
        /// The failover chassis is used only when chassis failover is selected and the primary
        /// chassis is not active. In every other case the primary id is returned, even if both
        /// chassis are offline.
        /// </summary>
        private DeviceTypeId GetActiveDeviceTypeId()
        {
            // get the devices id and type
            DeviceTypeId primaryDeviceType = amplifier.GetDeviceTypeId();
            // get the failover device id and type
            if (ChassisFailoverSelected)
            {
                DeviceTypeId failoverDeviceType = FailoverAmpDeviceTypeId;
                // check which device is online
                if (!DeviceService.IsChassisActive(WorldId, primaryDeviceType))
                {
                    // return the failover amp type id
                    return failoverDeviceType;
                }
            }

            // default to primary ampblifier
            return primaryDeviceType;
        }

        protected override void OnLiveControlBlockRequestReceived(ConfigBlockLiveControl liveControlBlock)
        {
            // get the channel number for the block
            byte channelNumber = liveControlBlock.GetChannelNumber();
            // Only emergency amplifiers carry analog inputs, so their compressor and EQ blocks are
            // routed to the analog input panel.
            bool containsAnalogInputControls = DeviceAmplifierConfigPanel.IsEmergencyAmplifier(Amplifier);

            // test for impedance monitoring blocks
            if (IsLineMonitoringSupported &&
                ImpedanceMonitoringPanel.OnLiveControlBlockRequestReceived(liveControlBlock))
            {
                // The impedance panel handles its own blocks, and a block it claims never reaches
                // the switch below.
                return;
            }

            // event levels
            if (eldAssignmentControl.OnLiveControlBlockRequestReceived(liveControlBlock))
            {
                // The event level control claims its blocks in the same way and ends processing
                // for them.
                return;
            }

            // process each block depending on the type
            switch (liveControlBlock.GUID.BlockId.BlockType)
            {
                case ConfigBlockTypes.BLOCK_MIC_PHANTOM:
                    // get the block data
                    ConfigBlockMicPhantomPower micPhantomPower = liveControlBlock as ConfigBlockMicPhantomPower;
                    // pass the info on to the analog input panel
                    analogInputPanel.SetLiveControlBlock(channelNumber, micPhantomPower);
                    break;

                case ConfigBlockTypes.BLOCK_MICPRE_GAIN:
                    // get the block data
                    ConfigBlockDSPMicPreGain micPreGain = liveControlBlock as ConfigBlockDSPMicPreGain;
                    // pass the info on to the analog input panel
                    analogInputPanel.SetLiveControlBlock(channelNumber, micPreGain);
                    break;

                case ConfigBlockTypes.BLOCK_DSP_LEVELTRIM:
                    // get the block data
                    ConfigBlockDSPLevelTrim levelTrim = liveControlBlock as ConfigBlockDSPLevelTrim;
                    // pass the info on to the analog input panel
                    analogInputPanel.SetLiveControlBlock(channelNumber, levelTrim);
                    break;

                case ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM:
                    // get the block data
                    ConfigBlockFloatingPointDSPCompressorLimiter compressorLimiter = liveControlBlock as ConfigBlockFloatingPointDSPCompressorLimiter;
                    // test for emergency amplifier and the channel
                    if (containsAnalogInputControls && channelNumber > 4)
                    {
                        // pass the info on to the analog input panel
                        analogInputPanel.SetLiveControlBlock(channelNumber, compressorLimiter);
                    }
                    else if (channelNumber == dynamicsControl.GetLiveControlChannel())
                    {
                        // pass the configuration on to the dynamics control
                        dynamicsControl.SetLiveControl(liveControlBlock);
                    }
                    break;

                case ConfigBlockTypes.BLOCK_DSP_FLOAT_ROOMEQ:
                    // get the block data
                    ConfigBlockFloatingPointDSPRoomEQ biquadEq = liveControlBlock as ConfigBlockFloatingPointDSPRoomEQ;
                    // test for emergency amplifier and the channel
                    if (containsAnalogInputControls && channelNumber > 4)
                    {
                        // analog input eq
                        int adjustedIndex = channelNumber - 1 - 4;
                        // save the configuration
                        for (int index = 0; index < 5; index++)
                        {
                            // Exactly five biquads are copied, so the received EqList must hold at
                            // least five entries.
                            analogInputPanel.DataSource[adjustedIndex].BiquadEqs[index].Copy(biquadEq.EqList[index]);
                        }

                        // pass the info on to the analog input panel
                        analogInputPanel.SetLiveControlBlock(channelNumber, biquadEq);
                    }
                    else
                    {
                        // save the configuration
                        for (int index = 0; index < 5; index++)
                        {
                            // Output channel numbers are 1-based, so channel 1 maps to index 0 of
                            // outputChannelDataSource.
                            outputChannelDataSource[channelNumber - 1].BiquadEqs[index].Copy(biquadEq.EqList[index]);
                        }

                        // test for synchronised channel
                        if (channelNumber == biquadEqControl.GetLiveControlChannel())
                        {
                            // pass the configuration on to the biquad control
                            biquadEqControl.SetLiveControl(liveControlBlock);
                        }
                    }
                    break;

                case ConfigBlockTypes.BLOCK_DSP_DELAY:
                    delayPanel.SetLiveControlBlock((channelNumber - 1), liveControlBlock);
                    break;

                case ConfigBlockTypes.BLOCK_DSP_FLOAT_DUCKER:
                    // pass the configuration on to the ducker
                    duckerPanel.SetLiveControlBlock((channelNumber - 1), liveControlBlock);
                    break;

                case ConfigBlockTypes.BLOCK_DSP_OUTPUTLEVEL:
                    // pass the configuration on to the output level control
                    outputLevelPanel.SetFaderLiveControlBlock(channelNumber - 1, liveControlBlock);
                    // The same block goes to both the primary and the failover level panel, so
                    // both show the same fader value.
                    outputFailoverLevelPanel.SetFaderLiveControlBlock(channelNumber - 1, liveControlBlock);
                    break;

                case ConfigBlockTypes.BLOCK_DSP_VA_GAIN:
                    // pass the configuration on to the output level control
                    outputLevelPanel.SetGainLiveControlBlock(channelNumber - 1, liveControlBlock);
                    // The gain block is shared by both level panels in the same way as the fader
                    // block.
                    outputFailoverLevelPanel.SetGainLiveControlBlock(channelNumber - 1, liveControlBlock);
                    break;

                case ConfigBlockTypes.BLOCK_DSP_FLOAT_SPEAKEREQ:
                    // get the block data
                    ConfigBlockFloatingPointDSPSpeakerEQ speakerEq = liveControlBlock as ConfigBlockFloatingPointDSPSpeakerEQ;
                    // save the configuration
                    for (int index = 0; index < 8; index++)
                    {
                        // Exactly eight speaker EQs are copied, so the received EqList must hold
                        // at least eight entries.
                        outputChannelDataSource[channelNumber - 1].SpeakerEqs[index].Copy(speakerEq.EqList[index]);
                    }

                    // test for synchronised channel
                    if (channelNumber == speakerEqControl.GetLiveControlChannel())
                    {
                        // pass the configuration on to the speaker eq control
                        speakerEqControl.SetLiveControl(liveControlBlock);
                    }
                    break;

                case ConfigBlockTypes.BLOCK_DSP_FLOAT_CROSSOVER:
                    // get the block data
                    ConfigBlockFloatingPointDSPCrossover crossover = liveControlBlock as ConfigBlockFloatingPointDSPCrossover;
                    // save the configuration
                    outputChannelDataSource[channelNumber - 1].CrossoverEqLow.Copy(crossover.LPF);
                    outputChannelDataSource[channelNumber - 1].CrossoverEqHigh.Copy(crossover.HPF);
                    // pass the channel's own eqs on to the crossover eq control, which edits them in place
                    crossoverEqControl.UpdateEqPair(outputChannelDataSource[channelNumber - 1].CrossoverEqLow, outputChannelDataSource[channelNumber - 1].CrossoverEqHigh, channelNumber);
                    break;
            }
        }

        /// <summary>
        /// Blocks are grouped per device. With chassis failover, both the primary and the failover
        /// amplifier get their own list.
        /// </summary>
        protected override Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> GetLiveControlBlocksToSendImmediately()
        {
            // get the device type info
            DeviceTypeId primaryDeviceTypeId = amplifier.GetDeviceTypeId();
            DeviceTypeId failoverDeviceTypeId = FailoverAmpDeviceTypeId;
            // get the blocks for the primary mode panel
            List<ConfigBlockLiveControl> primaryBlocksList = GetBlockList(primaryDeviceTypeId, outputLevelPanel, false);
            // only send blocks associated with that panel
            if (IsLineMonitoringSupported)
            {
                // wire fault faders
                ImpedanceMonitoringPanel.GetLiveControlBlocksToSendImmediately(amplifier, primaryBlocksList);
            }
            // get the primary amplifier output levels for ELD channels
            eldAssignmentControl.GetLiveControlBlocksToSendImmediately(amplifier, primaryBlocksList);

            // test for emergency amplifier
            if (DeviceAmplifierConfigPanel.IsEmergencyAmplifier(Amplifier))
            {
                // get primary analog input level trim levels
                List<ConfigBlockLiveControl> blocksList = analogInputPanel.GetLiveControlBlocksToSendImmediately(primaryDeviceTypeId);
                // add the blocks to the list
                primaryBlocksList.AddRange(blocksList);
            }

            // get the blocks for the failover mode panel
            List<ConfigBlockLiveControl> failoverBlocksList = new List<ConfigBlockLiveControl>();
            // Without chassis failover the failover list stays empty and is never added to the
            // mapping.
            if (ChassisFailoverSelected)
            {
                // get the blocks for the secondary mode panel
                failoverBlocksList = GetBlockList(failoverDeviceTypeId, outputFailoverLevelPanel, true);

                // only send blocks associated with that panel
                if (IsLineMonitoringSupported)
                {
                    // These are the secondary amplifier's wire fault faders, sent to the failover
                    // device.
                    ImpedanceMonitoringPanel.GetLiveControlBlocksToSendImmediately(amplifier.Secondary, failoverBlocksList);
                }

                // get the secondary amplifier output levels for failover event channles
                eldAssignmentControl.GetLiveControlBlocksToSendImmediately(amplifier.Secondary, failoverBlocksList);
                // test for emergency amplifier
                if (DeviceAmplifierConfigPanel.IsEmergencyAmplifier(Amplifier))
                {
                    // get secondary analog input level trim levels
                    List<ConfigBlockLiveControl> blocksList = analogInputPanel.GetLiveControlBlocksToSendImmediately(failoverDeviceTypeId);
                    // add the blocks to the list
                    failoverBlocksList.AddRange(blocksList);
                }
            }

            // create the device mapping
            Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> deviceBlockMapping = new Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>>();
            // test for chassis failover
            if (ChassisFailoverSelected)
            {
                // now send them in order depending on which device is primary
                if (DeviceService.IsChassisActive(WorldId, primaryDeviceTypeId))
                {
                    deviceBlockMapping.Add(primaryDeviceTypeId, primaryBlocksList);
                    deviceBlockMapping.Add(failoverDeviceTypeId, failoverBlocksList);
                }
                else
                {
                    deviceBlockMapping.Add(failoverDeviceTypeId, failoverBlocksList);
                    deviceBlockMapping.Add(primaryDeviceTypeId, primaryBlocksList);
                }
            }
            else
            {
                // Only the primary device is sent blocks when chassis failover is off.
                deviceBlockMapping.Add(primaryDeviceTypeId, primaryBlocksList);
            }

            return deviceBlockMapping;
        }

        // called when the id is changing
        protected override void OnIdChanging(object sender, IdSwitchChangingEventArgs e)
        {
            // call the base class
            base.OnIdChanging(sender, e);

            // test for not cancelled
            if (!e.Cancel)
            {
                // allocate new cobranet bundle number
                UpdateCobranetBundleAndChannelNumbers(e.NewValue);
            }
        }

        protected override void ShowLiveControlUnavailableLiveControlPanel(bool releaseTypeMismatch, bool buildNumberMismatch)
        {
            base.ShowLiveControlUnavailableLiveControlPanel(releaseTypeMismatch, buildNumberMismatch);

            for (int index = 0; index < liveControlUnavailableControlPanelList.Count; index++)
            {
                // The PLD handler can change the title of the impedance panel, so the impedance
                // and event panels get the general title back here before they are shown.
                if (index == impedanceMonitoringLiveControlUnavailableControlPanelIndex || index == eldLiveControlUnavailableControlPanelIndex)
                {
                    liveControlUnavailableControlPanelList[index].SetTitle(Resources.IdLiveControlIsUnavailable);
                }
                liveControlUnavailableControlPanelList[index].SetMismatchType(releaseTypeMismatch, buildNumberMismatch);
                liveControlUnavailableControlPanelList[index].BringToFront();
                liveControlUnavailableControlPanelList[index].Visible = true;
            }
        }

        protected override void ShowLiveControlUnavailableLiveControlPanelBecauseDeviceIsOffline()
        {
            // When chassis failover is selected, live control is lost only when both devices are
            // offline, so the message says so.
            string showText = Resources.IdLiveControlIsNotAvailableAsThisDeviceIsOffline;
            if (ChassisFailoverSelected)
            {
                showText = Resources.IdLiveControlIsNotAvailableAsBothDevicesAreOffline;
            }

            // This panel may not exist, so it is checked for null before use.
            if (liveControlUnavailableLiveCtrlPanel != null)
            {
                liveControlUnavailableLiveCtrlPanel.SetUnavailableReason(showText);
                liveControlUnavailableLiveCtrlPanel.BringToFront();
                liveControlUnavailableLiveCtrlPanel.Visible = true;
            }

            for (int index = 0; index < liveControlUnavailableControlPanelList.Count; index++)
            {
                // This resets the title for the same reason as in
                // ShowLiveControlUnavailableLiveControlPanel.
                if (index == impedanceMonitoringLiveControlUnavailableControlPanelIndex || index == eldLiveControlUnavailableControlPanelIndex)
                {
                    liveControlUnavailableControlPanelList[index].SetTitle(Resources.IdLiveControlIsUnavailable);
                }
                liveControlUnavailableControlPanelList[index].SetUnavailableReason(showText);
                liveControlUnavailableControlPanelList[index].BringToFront();
                liveControlUnavailableControlPanelList[index].Visible = true;
            }
        }

        protected override void HideLiveControlUnavailableLiveControlPanel()
        {
            base.HideLiveControlUnavailableLiveControlPanel();

            for (int index = 0; index < liveControlUnavailableControlPanelList.Count; index++)
            {
                // A panel that its own control is blocking stays visible. This keeps the PLD
                // calibration notice showing on the impedance panel while detection runs.
                bool blockState = false;
                if (index == impedanceMonitoringLiveControlUnavailableControlPanelIndex)
                {
                    blockState = ImpedanceMonitoringPanel.BlockImpedanceMonitoring;
                }
                else if (index == eldLiveControlUnavailableControlPanelIndex)
                {
                    blockState = eldAssignmentControl.BlockELD;
                }

                if (!blockState)
                {
                    liveControlUnavailableControlPanelList[index].Visible = false;
                }
            }
        }

        protected override void ShowLiveControlSynchronisationPanel(TransmitLiveControlPanel.TransmissionModes transmissionMode)
        {
            for (int index = 0; index < transmitLiveControlPanelList.Count; index++)
            {
                transmitLiveControlPanelList[index].TransmissionMode = transmissionMode;
                transmitLiveControlPanelList[index].ResetStateOfControl();
                transmitLiveControlPanelList[index].BringToFront();
                transmitLiveControlPanelList[index].Visible = true;
            }

            base.ShowLiveControlSynchronisationPanel(transmissionMode);
        }

        protected override void HideLiveControlSynchronisationPanel()
        {
            for (int index = 0; index < transmitLiveControlPanelList.Count; index++)
            {
                transmitLiveControlPanelList[index].Visible = false;
            }

            base.HideLiveControlSynchronisationPanel();
        }

        protected override void ShowDeviceOrLocalLiveControlPanel()
        {
            for (int index = 0; index < deviceOrLocalLiveControlPanelList.Count; index++)
            {
                transmitLiveControlPanelList[index].Visible = false;

                deviceOrLocalLiveControlPanelList[index].BringToFront();
                deviceOrLocalLiveControlPanelList[index].Visible = true;
            }

            base.ShowDeviceOrLocalLiveControlPanel();
        }

        protected override void HideDeviceOrLocalLiveControlPanel()
        {
            for (int index = 0; index < deviceOrLocalLiveControlPanelList.Count; index++)
            {
                deviceOrLocalLiveControlPanelList[index].Visible = false;
            }

            base.HideDeviceOrLocalLiveControlPanel();
        }

        protected override void ShowDeviceNotRespondingLiveControlPanel()
        {
            for (int index = 0; index < deviceNotRespondingLiveControlPanelList.Count; index++)
            {
                deviceNotRespondingLiveControlPanelList[index].BringToFront();
                deviceNotRespondingLiveControlPanelList[index].Visible = true;
            }

            base.ShowDeviceNotRespondingLiveControlPanel();
        }

        protected override void HideNotRespondingLiveControlPanel()
        {
            for (int index = 0; index < deviceNotRespondingLiveControlPanelList.Count; index++)
            {
                deviceNotRespondingLiveControlPanelList[index].Visible = false;
            }

            base.HideNotRespondingLiveControlPanel();
        }

        protected override bool IsLiveControlTabPage(DevExpress.XtraTab.XtraTabPage tabPage)
        {
            // Tabs that show live device data count as live control tabs, along with those the
            // base class already accepts.
            if (base.IsLiveControlTabPage(tabPage) ||
                 tabPage == tabLevelLiveControl || tabPage == tabFailoverLevelLiveControl ||
                 tabPage == tabTestLiveControl || tabPage == tabAnalogInputs ||
                tabPage == eldAssignmentTabPage || tabPage == impedanceTabPage || tabPage == diagnosticTabPage)
            {
                return true;
            }

            return false;
        }

        protected override void AddBlocksToLiveControlSynchronsationPanel(List<ConfigBlockLiveControl> blockList)
        {
            // add the blocks
            for (int index = 0; index < transmitLiveControlPanelList.Count; index++)
            {
                transmitLiveControlPanelList[index].AddRequestedBlocks(blockList);
            }

            base.AddBlocksToLiveControlSynchronsationPanel(blockList);
        }

        protected override void ResetStateOfLiveControlSynchronisationPanel()
        {
            for (int index = 0; index < transmitLiveControlPanelList.Count; index++)
            {
                transmitLiveControlPanelList[index].ResetStateOfControl();
            }

            base.ResetStateOfLiveControlSynchronisationPanel();
        }

        protected override void AddTransmittedBlockToSynchronisationPanel(ConfigBlockLiveControl liveControlBlock, bool receivedOk)
        {
            for (int index = 0; index < transmitLiveControlPanelList.Count; index++)
            {
                transmitLiveControlPanelList[index].AddTransmittedBlock(liveControlBlock, receivedOk);
            }

            base.AddTransmittedBlockToSynchronisationPanel(liveControlBlock, receivedOk);
        }

        public override void SetFormDetail()
        {
            // call base class to ensure all controls are setup
            base.SetFormDetail();

            // test wether to show or hide the Input tab
            ShowHideInputTabPage();

            // Event
            eldTriggersFailoverFaultCheckbox.Checked = amplifier.ELDFaultTriggersFailover;

            // Network
            secondaryNetworkFaultTriggersAlarmCheckbox.Checked = amplifier.SecondaryNetworkFaultTriggersAlarm;
            stopEmergencyLossOfNetworkCheckbox.Checked = amplifier.StopEmergencyMessageNoNetwork;

            // Line
            impedanceMonitoringFaultTriggersFailoverCheckBox.Checked = amplifier.ImpedanceMonitoringFaultTriggersFailover;

            // Only a SmallAmplifier has the PSU and aux power fault options. Other amplifiers skip
            // them.
            SmallAmplifier smallAmplifier = amplifier as SmallAmplifier;
            if (null != smallAmplifier)
            {
                // Power
                aux1PowerFaultTriggersAlarmCheckBox.Checked = smallAmplifier.Aux1PowerFaultTriggersAlarm;
                aux2PowerFaultTriggersAlarmCheckBox.Checked = smallAmplifier.Aux2PowerFaultTriggersAlarm;
                psuFaultTriggersAlarmCheckBox.Checked = smallAmplifier.PsuFaultTriggersAlarm;
            }

            // populate the controls
            PopulateControls();

            // if we are a failover amplifier, show the failover controls, and combobox, otherwise, hide them
            SetupFailoverControls();

            // load the crossover control eqs for each value in the combo
            LoadCrossoverControlEqs();

            // Initialise the desired failover mode on the element manager.
            if (eldAssignmentControl.SupportPLD ||
                eldAssignmentControl.SupportELD)
            {
                // The failover mode is passed on only when PLD or ELD is supported.
                eldAssignmentControl.FailoverMode = amplifier.FailoverMode;
            }

            //Set the control for the output channels used by assign event levels
            eldAssignmentControl.SetControlDetail(amplifier, outputChannelDataSource);

            // Only device types that support soft overload detection show this checkbox. On other
            // types it is hidden and the stored value is left unchanged.
            if (NetworkedAmplifierProcessorManager.SupportsSoftOverloadDetection(Amplifier.DeviceType))
            {
                softOverloadDetectionCheckBox.Checked = Amplifier.EnableSoftOverloadDetection;
            }
            else
            {
                softOverloadDetectionCheckBox.Visible = false;
            }

            // Metering
            primaryMeteredIOGridControl.Device = Amplifier;
            for (int index = 0; index < Amplifier.OutputChannels.Count; index++)
            {
                // Metered channel numbers are 1-based, one for each output channel.
                int channelNumber = index + 1;
                primaryMeteredIOGridControl.Channels.Add(
                    new MeteredDigitalChannel(
                        channelNumber, false,
                        Resources.ResourceManager.GetString(parTypeText)));
            }

            // The output column shows only when event levels are assigned to some channel, and
            // only if the config panel asks for that.
            if (configPanel.OnlyShowOutputColumnWhenELDsAreAssigned)
            {
                configPanel.OutputColumn.Visible = eldAssignmentControl.HasChannelsConfigured();
            }

            // update the text of the test tab
            UpdateTestTab();

            // load the failover level and logging tab pages
            LoadFailoverLevelControlAndLoggingTabPages();

            // build the navbar items
            BuildNavBarItems();
        }

        public override void SetEntityDetail()
        {
            // call base class to ensure all controls are called
            base.SetEntityDetail();

            // Event
            Amplifier.ELDFaultTriggersFailover = eldTriggersFailoverFaultCheckbox.Checked;

            // The value is written only for supported types, matching SetFormDetail, so a hidden
            // checkbox never overwrites the stored setting.
            if (NetworkedAmplifierProcessorManager.SupportsSoftOverloadDetection(Amplifier.DeviceType))
            {
                Amplifier.EnableSoftOverloadDetection = softOverloadDetectionCheckBox.Checked;
            }

            // Network
            Amplifier.SecondaryNetworkFaultTriggersAlarm = secondaryNetworkFaultTriggersAlarmCheckbox.Checked;
            amplifier.StopEmergencyMessageNoNetwork = stopEmergencyLossOfNetworkCheckbox.Checked;

            // Live Monitoring
            amplifier.ImpedanceMonitoringFaultTriggersFailover = impedanceMonitoringFaultTriggersFailoverCheckBox.Checked;

            // Only a SmallAmplifier stores the power fault options, the same check as in
            // SetFormDetail.
            SmallAmplifier smallAmplifier = Amplifier as SmallAmplifier;
            if (null != smallAmplifier)
            {
                // Power
                smallAmplifier.PsuFaultTriggersAlarm = psuFaultTriggersAlarmCheckBox.Checked;
                smallAmplifier.Aux1PowerFaultTriggersAlarm = aux1PowerFaultTriggersAlarmCheckBox.Checked;
                smallAmplifier.Aux2PowerFaultTriggersAlarm = aux2PowerFaultTriggersAlarmCheckBox.Checked;
            }

            // update output channel configuration
            UpdateChannelConfiguration();

            // set the entity details on the element manager
            eldAssignmentControl.SetEntityDetail();

            // Resolve the amplifier outputs
            NetworkedAmplifierProcessorManager.ResolveANCReferences(World, amplifier);
            // resolve the amplifier transmitter cobranet inputs
            Manager.NonTeltetiaCobraNetDeviceManager.ResolveLocalCobraNetInputTransmitters(amplifier, false);
        }

        // user changed cobranet bundle algorithm
        private void OnCobraNetBundleAllocationAlgorithmChanged(object sender, EventArgs e)
        {
            // allocate new cobranet bundle number
            UpdateCobranetBundleAndChannelNumbers(cbId.HexID);
        }

        /// <summary>
        /// The label on the primary panel sends the user to the failover level tab, and the label
        /// on the failover panel sends the user back. Each label points to the other panel.
        /// </summary>
        private void OnOutputLevelPanelLevelControlUnavailableLabelClicked(object sender, EventArgs e)
        {
            tabControl.SelectedTabPage = tabFailoverLevelLiveControl;
        }

        private void OnOutputFailoverLevelPanelLevelControlUnavailableLabelClicked(object sender, EventArgs e)
        {
            tabControl.SelectedTabPage = tabLevelLiveControl;
        }

        // user changed live control tab
        private void OnTabControlSelectedIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // test for live control tab
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                // get the process element
                int processId = (int)NavBar.SelectedLink.Item.Tag;
                // configure control element based on visible selected nav bar element
                ShowHideCrossoverControls(processId);
            }
        }

        // user changed speaker eq combo selection
        private void OnSpeakerEqComboSelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection is ignored, and the speaker EQ control keeps its current channel.
            if (null != speakerEqElementComboBox.SelectedValue)
            {
                // get the device and type id
                DeviceTypeId deviceTypeId = amplifier.GetDeviceTypeId();

                // get the live control channel
                AmplifierOutputChannel speakerPanelOutputChannel = (AmplifierOutputChannel)speakerEqElementComboBox.SelectedValue;

                // load up the output channel
                speakerEqControl.SetControlDeviceTypeForLiveControl(WorldId, deviceTypeId, speakerPanelOutputChannel.ChannelId);
                // reset the speaker eq control
                speakerEqControl.ClearEqs();
                // add the new eqs
                speakerEqControl.AddEqs(speakerPanelOutputChannel.SpeakerEqs);
            }
        }

        // user changed Failover Type
        private void OnFailoverRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // determine whether or not we are resting the modified flags i.e. not loading a form
            if (!IgnoreModifiedFlags)
            {
                // get failover mode
                AmplifierFailoverMode newFailoverMode = GetSelectedFailoverMode();
                // Parm priority is only turned off after the user has confirmed the change.
                bool disableParmPriority = false;
                // get the amplifier and check its a _8600emp
                if (amplifier.DeviceType == DeviceType.VA8600)
                {
                    // if new failover mode
                    if (newFailoverMode == AmplifierFailoverMode.Chassis || newFailoverMode == AmplifierFailoverMode.One2One)
                    {
                        // get parm priority
                        if (AnyParmPrioritySelected())
                        {
                            // display the message
                            if (!MessageService.AskQuestion(Resources.IdConfirmChangeFailoverMode8600, Resources.IdConfirmChangeFailover))
                            {
                                // revert the configuration
                                AssignFailoverRadioButton(configPanel.FailoverMode);
                                return;
                            }
                            // disable parm priority
                            disableParmPriority = true;
                        }
                        // hide the channel control panel
                        groupBoxControlStatePrimary.Visible = false;
                    }
                    else
                    {
                        // show the channel control panel
                        groupBoxControlStatePrimary.Visible = true;
                    }
                }

                // update the modified configured panel
                ConfigModified = true;
                // setup failover controls
                SetupFailoverControls();
                // configure the configured panel
                configPanel.SetFailoverMode(newFailoverMode, disableParmPriority);
                // filter the nodes
                eldAssignmentControl.FilterNodes();
                // update any associated status labels
                UpdateELDFailoverStatus();
            }
        }

        // user changed channel failover checkbox
        protected virtual void OnChannelFailoverChanged(object sender, EventArgs e)
        {
            // update any associated status labels
            UpdateELDFailoverStatus();
        }

        // user changed failover output level panel knob
        private void OnFailoverOutputLevelPanelKnobChanged(int index, double value)
        {
            // automatically update the remaining panel, for the remaining value
            outputLevelPanel.BeginUpdateData();
            // The primary and failover level panels use the same channel index, so a knob change
            // on one panel is copied to the matching knob on the other.
            outputLevelPanel.Knobs[index].Value = value;
            outputLevelPanel.EndUpdateData();
        }

        // user changed primary output level panel knob
        private void OnPrimaryOutputLevelPanelKnobChanged(int index, double value)
        {
            // automatically update the remaining panel, for the remaining value
            outputFailoverLevelPanel.BeginUpdateData();
            // This mirrors the primary knob to the failover panel. The index must be valid on both
            // panels.
            outputFailoverLevelPanel.Knobs[index].Value = value;
            outputFailoverLevelPanel.EndUpdateData();
        }

        // user changed failover output level panel gain fader
        private void OnFailoverOutputLevelPanelFaderChanged(int index, double value)
        {
            // automatically update the remaining panel, for the remaining value
            outputLevelPanel.BeginUpdateData();
            outputLevelPanel.Faders[index].Value = value;
            outputLevelPanel.EndUpdateData();
        }

        // user changed primary output level panel fader
        private void OnPrimaryOutputLevelPanelFaderChanged(int index, double value)
        {
            // automatically update the remaining panel, for the remaining value
            outputFailoverLevelPanel.BeginUpdateData();
            outputFailoverLevelPanel.Faders[index].Value = value;
            outputFailoverLevelPanel.EndUpdateData();
        }

        // user changed something on the dynamics control
        private void OnDynamicsControlChanged(object sender, EventArgs e)
        {
            // get the process element
            int processId = (int)navBarControl.SelectedLink.Item.Tag;
            // configure control element based on visible selected nav bar element
            AssignDynamicControlValuesToCache(processId);

            // test for changes
            if (!ignoreDynamicControlChangeEvents)
            {
                // on live control general changed
                OnLiveControlGeneralChanged(sender, e);
            }
        }

        // user changed config panel
        private void OnConfigPanelChanged(object sender, EventArgs e)
        {
            // build the nav bar items
            BuildNavBarItems();
        }

        private void OnOutputChannelChanged(object sender, EventArgs e)
        {
            // are we in line monitoring mode?
            if (IsLineMonitoringSupported)
            {
                // When line monitoring is supported, a change to an output channel rescales the
                // impedance display.
                ImpedanceMonitoringPanel.UpdateImpedanceScaling();
            }
        }

        /// <summary>
        /// Produce a formatted input channel name display.
        /// </summary>
        /// <param name="channelNumber">The input channel number</param>
        /// <param name="name">The input channel name</param>
        /// <returns>Name of the input channel formatted for display</returns>
        private string FormatInputChannelName(int channelNumber, string name)
        {
            // return the formatted name
            return string.Format("{0} {1} : {2}", Resources.IdChannel, channelNumber, name);
        }

        // PLD detection running
        private void OnPLDDetectionRunning(object sender, PLDDetectionEventArg e)
        {
            // check for impedance monitoring and its live control
            if (e.DetectionRunning)
            {
                // While PLD detection runs, the impedance panel shows its own title and reason.
                // The visibility and block flag set below keep
                // HideLiveControlUnavailableLiveControlPanel from hiding it.
                liveControlUnavailableControlPanelList[impedanceMonitoringLiveControlUnavailableControlPanelIndex].SetTitle(Resources.IdImpedanceMonitoringUnavailable);
                liveControlUnavailableControlPanelList[impedanceMonitoringLiveControlUnavailableControlPanelIndex].SetUnavailableReason(Resources.IdImpedanceMonitoringIsNotAvailableDuringPLDCalibration);
                // make sure its in front of all other live control panels
                liveControlUnavailableControlPanelList[impedanceMonitoringLiveControlUnavailableControlPanelIndex].BringToFront();
            }
            // show it
            liveControlUnavailableControlPanelList[impedanceMonitoringLiveControlUnavailableControlPanelIndex].Visible = e.DetectionRunning;

            // set blocking on the impedance monitoring panel
            ImpedanceMonitoringPanel.BlockImpedanceMonitoring = e.DetectionRunning;
        }
    }
}
