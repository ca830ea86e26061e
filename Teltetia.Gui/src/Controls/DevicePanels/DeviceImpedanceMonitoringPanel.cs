/*
 * Hosts the impedance-monitoring view of one amplifier: a live card for the selected output
 * channel, one band editor per monitoring band laid out in a table, and a frequency chart that
 * shows measured impedance together with the band windows. SetControlDetail wires everything once,
 * creating the band editors and then a list of live meter controllers in a fixed order (one per
 * band, then the card, then the schedule, then one wrapping this panel) that later handlers reach
 * by index. Edits from the editors and the chart flow into each channel's ImpedanceMonitoringData
 * and go to the device as config blocks, while blocks and metering from the device flow back into
 * the same data and onto the chart. Manual tests, auto-characterisation levels and stop requests
 * are built here as manual-test blocks and sent to the redundant secondary when it is active,
 * otherwise to the amplifier itself. The channel selected on the live card decides which channel's
 * data, scaling and metering the panel shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Core;
using Teltetia.Network.Config;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.LiveControl;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Config;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.Compression;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Services;
using Teltetia.Gui.Properties;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Impedance Monitoring Panel
    /// </summary>
    public partial class DeviceImpedanceMonitoringPanel : UserControl, IMeteringControl
    {
        /// <summary>
        /// Raised through OnChanged after a user edit on a band editor or the card, or after
        /// auto-characterisation results are accepted; blocks applied by
        /// OnLiveControlBlockRequestReceived do not raise it.
        /// </summary>
        public event EventHandler<EventArgs> Changed;
        /// <summary>
        /// Relays the live card's Commissioning event unchanged, keeping the card as sender,
        /// through OnCommissioning.
        /// </summary>
        public event EventHandler<bool> Commissioning;

        #region Fields

        /// <summary>
        /// Flag to suppress responding to modified events
        /// </summary>
        protected bool ignoreModifiedEvents;

        /// <summary>
        /// Array of live band controls.
        /// </summary>
        protected List<LiveCtrlBand> liveBandControls;

        /// <summary>
        /// Array of live control multi channel controllers
        /// </summary>
        protected List<LiveMeterMultiChannelController> liveMultiChannelControllers;

        /// <summary>
        /// A reference to the relevant amplifier output channel.
        /// </summary>
        protected List<AmplifierOutputChannel> amplifierOutputChannels;

        /// <summary>
        /// Window state
        /// </summary>
        protected FormWindowState windowState;

        /// <summary>
        /// Not configured panel
        /// </summary>
        protected ImpedanceMonitoringNotConfiguredLiveControlPanel notConfigPanel;

        /// <summary>
        /// Failover mode
        /// </summary>
        protected AmplifierFailoverMode failoverMode;

        /// <summary>
        /// Impedance Measurement Dialog
        /// </summary>
        protected ImpedanceMeasurementDialog impedanceMeasurementDialog;

        /// <summary>
        /// Live Control index for the impedance monitoring card
        /// </summary>
        protected int liveImpedanceMonitoringCardControlIndex;

        /// <summary>
        /// Live Control index for scheduling
        /// </summary>
        protected int liveImpedanceMonitoringScheduleControlIndex;

        /// <summary>
        /// The amplifier
        /// </summary>
        protected NetworkedAmplifierProcessor amplifier;

        /// <summary>
        /// Sequence number of the metering requests
        /// </summary>
        protected uint sequenceMeteringNumber;

        /// <summary>
        /// Low impedance scaling in use
        /// </summary>
        protected bool lowImpedanceScaling;

        /// <summary>
        /// Stimulus status
        /// </summary>
        protected bool stimulusIsPlaying;

        /// <summary>
        /// Indicate the zone has been changed
        /// </summary>
        protected bool zoneChanged;

        /// <summary>
        /// Held true by OnChannelChanged while it switches channels, so
        /// OnChannelAccessibilityChanged ignores accessibility events fired during the switch and
        /// only the final state counts.
        /// </summary>
        protected bool ignoreChannelAccessibilityEvent;

        /// <summary>
        /// Backing field for BlockImpedanceMonitoring; while it is true GetMeteringMask uses
        /// channel 0 instead of the live card's channel.
        /// </summary>
        protected bool blockImpedanceMonitoring;

        #endregion Fields

        #region PrivateFields

        /// <summary>
        /// Last full impedance reading per channel, keyed by ChannelId. SetControlDetail adds every
        /// key with a null value; SetMeteringData replaces the value when an impedance reading
        /// arrives and replays it when a non-impedance reading arrives, and the partial-metering
        /// overload reads it to decide whether partial impedances may be drawn.
        /// </summary>
        private Dictionary<int, ImpedanceMonitoringBaseMeteringData> lastImpedanceBaseMeteringDataList;
        /// <summary>
        /// The controller that wraps this panel itself; IsTestInProgress reads its partial-metering
        /// buffer. It is created in SetControlDetail, so it is null until that call.
        /// </summary>
        private LiveMeterMultiChannelController impdeanceMeteringMultiChannelController;
        /// <summary>
        /// TestInProgress of the previous full impedance reading, used to catch the moment a test
        /// ends so the log is written once per finished test. It is one flag for all channels, not
        /// one per channel.
        /// </summary>
        private bool previousTestInProgress = false;

        #endregion PrivateFields

        #region Constructor & Load

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceImpedanceMonitoringPanel()
        {
            // InitializeComponent has to run first, because every later step attaches handlers to
            // or sets properties on the designer-created controls.
            InitializeComponent();
            zoneChanged = false;
            ignoreChannelAccessibilityEvent = false;
            // Starting at Int32.MaxValue makes the first NewSequenceNumber call wrap to 0, so the
            // first request sent carries sequence number 0.
            sequenceMeteringNumber = Int32.MaxValue;

            // Overrides the designer's green line colour; UpdateTestMeteringStatusInChart and
            // ResetMeteringData recolour the line later according to the test state.
            impedanceFrequencyDiagram.ImpedanceLineColor = System.Drawing.Color.Red;

            impedanceFrequencyDiagram.BandChanged += OnImpedanceFrequencyDiagramBandChanged;
            // No characterisation dialog is open at start; the metering path checks this field
            // before forwarding progress.
            impedanceMeasurementDialog = null;
            failoverMode = AmplifierFailoverMode.Standalone;
            // Starts empty so UpdateIgnoredChannel and the block builders run over zero channels
            // until SetControlDetail supplies the real list.
            amplifierOutputChannels = new List<AmplifierOutputChannel>();
            lowImpedanceScaling = false;
            stimulusIsPlaying = false;

            // Filled in SetControlDetail in a fixed order; index positions matter because band
            // controllers are reached by band index and the card by
            // liveImpedanceMonitoringCardControlIndex.
            liveMultiChannelControllers = new List<LiveMeterMultiChannelController>();
            lastImpedanceBaseMeteringDataList = new Dictionary<int, ImpedanceMonitoringBaseMeteringData>();
            liveBandControls = new List<LiveCtrlBand>();
            // The live card asks this panel whether a channel may be monitored;
            // OnChannelAvailableForImpedanceMonitoring answers from the failover delegate and the
            // zone assignment.
            liveImpedanceMonitoringControl.IsChannelAvailable += OnChannelAvailableForImpedanceMonitoring;
            liveImpedanceMonitoringControl.Commissioning += OnCommissioning;
            // In the designer the card events are not hooked and the overlay is not created;
            // notConfigPanel then stays null, which ShowConfigurationNotMatching tolerates.
            if (!DesignMode)
            {
                LayoutControl();
                // The overlay is created hidden here but only joins a control tree in OnLoad,
                // where it is added to the parent.
                notConfigPanel = new ImpedanceMonitoringNotConfiguredLiveControlPanel();
                notConfigPanel.Visible = false;
            }
        }

        /// <summary>
        /// Forwards the card's commissioning flag to subscribers of this panel's Commissioning
        /// event; nothing happens when no one has subscribed.
        /// </summary>
        private void OnCommissioning(object sender, bool e)
        {
            if (Commissioning != null)
                Commissioning(sender, e);
        }

        /// <summary>
        /// Tracks whether a manual stimulus is believed to be running. OnStartStimulus sets it,
        /// OnStopStimulus clears it, and every full impedance reading overwrites it from the
        /// device's TestInProgress, so the device report wins over the local guess. StopMonitoring
        /// only sends a stop while it is true.
        /// </summary>
        bool StimulusPlaying
        {
            get
            {
                return stimulusIsPlaying;
            }
            set
            {
                stimulusIsPlaying = value;
            }
        }
        #endregion Constructor & Load

        #region Properties
        /// <summary>
        /// Get/Set whether impedance monitoring is blocked
        /// </summary>
        public bool BlockImpedanceMonitoring
        {
            set
            {
                blockImpedanceMonitoring = value;
            }
            get
            {
                return blockImpedanceMonitoring;
            }
        }

        /// <summary>
        /// Get/Set the state of whether live control tx is enabled/disabled
        /// </summary>
        public bool LiveControlTxEnabled
        {
            // The getter reads only the card; the setter keeps every band editor and the card in
            // step. Before SetControlDetail there are no band editors, so only the card is
            // affected.
            get { return liveImpedanceMonitoringControl.LiveControlTxEnabled; }
            set
            {
                foreach (LiveCtrlBand liveBandControl in liveBandControls)
                    liveBandControl.LiveControlTxEnabled = value;
                liveImpedanceMonitoringControl.LiveControlTxEnabled = value;
            }
        }

        /// <summary>
        /// Set failover mode
        /// </summary>
        public AmplifierFailoverMode FailoverMode
        {
            // Write-only; setting it recomputes at once which channels the card ignores, so
            // IsChannelAvailableInFailoverMode must already be assigned when this is set.
            set
            {
                failoverMode = value;
                UpdateIgnoredChannel();
            }
        }
        #endregion Properties

        #region Delegates

        /// <summary>
        /// Checks to see if a channel is available.
        /// </summary>
        public delegate bool ChannelAvailable(int channelIndex);
        /// <summary>
        /// Available channel search for the input or output processor control
        /// </summary>
        public ChannelAvailable IsChannelAvailableInFailoverMode;

        #endregion Delegates

        #region PublicMethods

        /// <summary>
        /// Collects the ChannelIds the failover delegate reports as unavailable, hands them to the
        /// card and hides the whole panel when every channel is ignored. Example: four channels
        /// with two unavailable keeps the panel visible, all four unavailable hides it. With an
        /// empty channel list zero equals zero and the panel hides as well. The delegate is invoked
        /// directly, so it has to be assigned before this runs.
        /// </summary>
        private void UpdateIgnoredChannel()
        {
            // Check failover state.
            List<int> ignoredChannel = new List<int>();
            for (int i = 0; i < amplifierOutputChannels.Count; i++)
            {
                if (!IsChannelAvailableInFailoverMode(i))
                {
                    // The delegate is asked by position i while the ignored list holds ChannelId
                    // values, so the card receives channel IDs rather than positions.
                    ignoredChannel.Add((int)amplifierOutputChannels[i].ChannelId);
                }
            }

            liveImpedanceMonitoringControl.SetIgnoredChannels(ignoredChannel);

            // Hiding the panel when nothing is left to monitor also hides the band editors and
            // chart; any channel becoming available again makes it visible on the next recompute.
            Visible = ignoredChannel.Count != amplifierOutputChannels.Count;
        }

        /// <summary>
        /// Catch the redundant secondary
        /// </summary>
        /// <param name="secondary"></param>
        public void SetRedundantLiveControlDevice(DeviceTypeId secondary)
        {
            // Every band editor and the card are told about the same secondary;
            // ClearRedundantLiveControlDevices undoes this for all of them in the same order.
            for (int i = 0; i < liveBandControls.Count; i++)
            {
                liveBandControls[i].SetRedundantLiveControlDevice(secondary);
            }
            liveImpedanceMonitoringControl.SetRedundantLiveControlDevice(secondary);
        }

        /// <summary>
        /// Drop the redundant secondary
        /// </summary>
        public void ClearRedundantLiveControlDevices()
        {
            for (int i = 0; i < liveBandControls.Count; i++)
            {
                liveBandControls[i].ClearRedundantLiveControlDevices();
            }
            liveImpedanceMonitoringControl.ClearRedundantLiveControlDevices();
        }

        /// <summary>
        /// Stop Monitoring
        /// </summary>
        public void StopMonitoring()
        {
            // A stop is sent only while StimulusPlaying is true; null is an acceptable sender
            // because OnStopTest does not read it.
            if (StimulusPlaying)
            {
                OnStopTest(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Set up the LiveControlCard
        /// </summary>
        /// <param name="worldId"></param>
        /// <param name="deviceId"></param>
        /// <param name="channel"></param>
        public void SetupLiveUserControl(byte worldId, DeviceTypeId deviceId, int channel)
        {
            // The channel selected on the card overrides the channel argument, so the argument
            // only matters before a channel is selected. Every controller, including the one
            // wrapping this panel, receives the same world, device and channel.
            if (liveImpedanceMonitoringControl != null && liveImpedanceMonitoringControl.SelectedOutputChannel != null)
                channel = liveImpedanceMonitoringControl.SelectedOutputChannel.ChannelId;
            foreach (LiveMeterMultiChannelController liveMultiChannelController in liveMultiChannelControllers)
            {
                liveMultiChannelController.SetupLiveUserControl(worldId, deviceId, channel);
            }
        }

        /// <summary>
        /// Reset all meters
        /// </summary>
        public void ResetAllMeters()
        {
            // Clears metering on every controller, bands, card, schedule and the panel's own
            // metering controller alike.
            foreach (LiveMeterMultiChannelController liveMultiChannelController in liveMultiChannelControllers)
            {
                liveMultiChannelController.ResetMetering();
            }
        }

        /// <summary>
        /// get meter mask
        /// </summary>
        /// <returns></returns>
        public uint GetMeteringMask()
        {
            // The mask has one bit per channel, with channel 1 in bit 0. Example: live channel 3
            // gives 1 << 2, which is 4. While monitoring is blocked the channel is taken as 0
            // instead of the card's live channel.
            int channel = BlockImpedanceMonitoring == true ? 0 : liveImpedanceMonitoringControl.ImpedanceMonitoringLiveController.GetLiveControlChannel();
            return ((uint)1) << (channel - 1);
        }

        /// <summary>
        /// Get Live Control Blocks to Request
        /// </summary>
        /// <param name="deviceId"></param>
        public List<ConfigBlockLiveControl> GetLiveControlBlocksToRequest(DeviceTypeId deviceId)
        {
            // Builds the blocks to read back from the device for every channel that is not a
            // failover channel: one monitoring block, one band block per band and one
            // scheduled-test block. Example: four channels, one of them a failover channel, with
            // four bands each yields 3 × (1 + 4 + 1) = 18 blocks.
            List<ConfigBlockLiveControl> configBlockLiveControls = new List<ConfigBlockLiveControl>();
            // All channels in same output stage use the same Impedance and speaker type.
            for (int i = 0; i < amplifierOutputChannels.Count; i++)
            {
                // The failover test is made on list position i, while each block carries the
                // channel's own ChannelId.
                if (NetworkedAmplifierProcessorManager.IsFailoverChannel(failoverMode, i))
                    continue;
                ImpedanceMonitoringData data = amplifierOutputChannels[i].ImpedanceMonitoringData;
                configBlockLiveControls.Add(new ConfigBlockImpedanceMonitoring(deviceId.DeviceType, deviceId.DeviceId,
                    amplifierOutputChannels[i].ChannelId, data.EnableMonitoring, data.EnableAlarms, data.AveragingLengthInSamples, data.SpeakerType, data.AdvancedSettings, data.AssistedCommissioning, data.CommissioningEnable, Project.IsTeltetiaReleaseVersion));
                
                // Tone levels are gathered in band order while the band blocks are built and are
                // then packed into the scheduled-test block, so level k always belongs to band k.
                List<float> levels = new List<float>();
                for (int j = 0; j < data.Bands.Count; j++)
                {
                    ImpedanceMonitoringBandData bandData = data.Bands[j];
                    levels.Add(bandData.ToneGeneratorLevel);
                    configBlockLiveControls.Add(new ConfigBlockImpedanceMonitoringBand(deviceId.DeviceType, deviceId.DeviceId,
                        amplifierOutputChannels[i].ChannelId, (byte)j, bandData.Enabled, bandData.CentreFrequency,
                        bandData.BandWidth, bandData.NominalImpedance, bandData.Tolerance, Project.IsTeltetiaReleaseVersion));
                }
                // The band count picks the scheduled-test layout: three bands use the original
                // block with an explicit block type, four use the V2 block that carries a fourth
                // tone level. Any other band count adds no scheduled-test block for that channel.
                switch ( levels.Count )
                {
                    case 3:
                        configBlockLiveControls.Add(new ConfigBlockImpedanceMonitoringScheduledTest(deviceId.DeviceType, deviceId.DeviceId,
                            amplifierOutputChannels[i].ChannelId, data.ScheduleEnable, data.ScheduleOccurrence, data.ScheduleDays, data.ScheduleStartTime,
                            data.ScheduleFinishTime, data.ScheduleRepeatHours, data.ScheduleRepeatMinutes, data.SchedulePinkNoiseLevel,
                            levels[0], levels[1], levels[2],
                            ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, data.StimulusSource, data.BackgroundEffect, data.SuspendForHighPriorityAudio,
                            data.ProgramAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_SCHEDULEDTEST));
                        break;
                    case 4:
                        configBlockLiveControls.Add(new ConfigBlockImpedanceMonitoringV2ScheduledTest(deviceId.DeviceType, deviceId.DeviceId,
                            amplifierOutputChannels[i].ChannelId, data.ScheduleEnable, data.ScheduleOccurrence, data.ScheduleDays, data.ScheduleStartTime,
                            data.ScheduleFinishTime, data.ScheduleRepeatHours, data.ScheduleRepeatMinutes, data.SchedulePinkNoiseLevel,
                            levels[0], levels[1], levels[2], levels[3],
                            ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, data.StimulusSource, data.BackgroundEffect, data.SuspendForHighPriorityAudio,
                            data.ProgramAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, Project.IsTeltetiaReleaseVersion));
                        break;
                }
            }
            return configBlockLiveControls;
        }

        /// <summary>
        /// Get Live Control Bocks to Send Immediately
        /// </summary>
        /// <param name="amplifier"></param>
        /// <param name="controlBlocks"></param>
        public void GetLiveControlBlocksToSendImmediately(NetworkedAmplifierProcessor amplifier,List<ConfigBlockLiveControl> controlBlocks)
        {
            // Produces the same block set as GetLiveControlBlocksToRequest and appends it to the
            // caller's list, except that the channel selected on the card supplies its own data
            // for the position that matches its ChannelId.
            DeviceTypeId deviceId = amplifier.GetDeviceTypeId();
            AmplifierOutputChannel channel = liveImpedanceMonitoringControl.SelectedOutputChannel;
            // All channels in same output stage use the same Impedance and speaker type.
            for (int i = 0; i < amplifierOutputChannels.Count; i++)
            {
                if (NetworkedAmplifierProcessorManager.IsFailoverChannel(failoverMode, i))
                    continue;
                ImpedanceMonitoringData data = amplifierOutputChannels[i].ImpedanceMonitoringData;
                // ChannelId is 1-based, so list position i matches ChannelId i + 1. Example:
                // selected ChannelId 2 replaces the data read at position 1. Only the data source
                // changes; the ChannelId written into each block still comes from the list entry.
                if (channel != null && channel.ChannelId == i + 1)
                {
                    data = channel.ImpedanceMonitoringData;
                }
                controlBlocks.Add(new ConfigBlockImpedanceMonitoring(deviceId.DeviceType, deviceId.DeviceId,
                    amplifierOutputChannels[i].ChannelId, data.EnableMonitoring, data.EnableAlarms, data.AveragingLengthInSamples,
                    data.SpeakerType, data.AdvancedSettings, data.AssistedCommissioning, data.CommissioningEnable, Project.IsTeltetiaReleaseVersion));
                List<float> levels = new List<float>();
                for (int j = 0; j < data.Bands.Count; j++)
                {
                    ImpedanceMonitoringBandData bandData = data.Bands[j];
                    levels.Add(bandData.ToneGeneratorLevel);
                    controlBlocks.Add(new ConfigBlockImpedanceMonitoringBand(deviceId.DeviceType, deviceId.DeviceId,
                        amplifierOutputChannels[i].ChannelId, (byte)j, bandData.Enabled, bandData.CentreFrequency,
                        bandData.BandWidth, bandData.NominalImpedance, bandData.Tolerance, Project.IsTeltetiaReleaseVersion));
                }
                switch ( levels.Count )
                {
                    case 3:
                        controlBlocks.Add(new ConfigBlockImpedanceMonitoringScheduledTest(deviceId.DeviceType, deviceId.DeviceId,
                            amplifierOutputChannels[i].ChannelId, data.ScheduleEnable, data.ScheduleOccurrence, data.ScheduleDays, data.ScheduleStartTime,
                            data.ScheduleFinishTime, data.ScheduleRepeatHours, data.ScheduleRepeatMinutes, data.SchedulePinkNoiseLevel,
                            levels[0], levels[1], levels[2],
                            ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, data.StimulusSource, data.BackgroundEffect, data.SuspendForHighPriorityAudio,
                            data.ProgramAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, Project.IsTeltetiaReleaseVersion,ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_SCHEDULEDTEST));
                        break;
                    case 4:
                        controlBlocks.Add(new ConfigBlockImpedanceMonitoringV2ScheduledTest(deviceId.DeviceType, deviceId.DeviceId,
                            amplifierOutputChannels[i].ChannelId, data.ScheduleEnable, data.ScheduleOccurrence, data.ScheduleDays, data.ScheduleStartTime,
                            data.ScheduleFinishTime, data.ScheduleRepeatHours, data.ScheduleRepeatMinutes, data.SchedulePinkNoiseLevel,
                            levels[0], levels[1], levels[2],levels[3],
                            ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, data.StimulusSource, data.BackgroundEffect, data.SuspendForHighPriorityAudio,
                            data.ProgramAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, Project.IsTeltetiaReleaseVersion));
                        break;
                }
            }

        }
        /// <summary>
        /// Wires the panel to an amplifier: creates the band editors, builds the controller list in
        /// the index order other handlers depend on, subscribes to channel property changes and
        /// seeds the per-channel metering store. A second call would append a second set of
        /// controllers and throw when adding ChannelIds that are already keys.
        /// </summary>
        public void SetControlDetail(List<AmplifierOutputChannel> outputChannels, NetworkedAmplifierProcessor amplifier)
        {
            // The amplifier is stored before AddLiveBandControl because that method reads
            // amplifier.DeviceType for the frequency limits of each editor.
            this.amplifier = amplifier;
            impedanceFrequencyDiagram.InitDataSource(amplifier.DeviceType);
            // The band count comes from the first channel, so outputChannels must not be empty and
            // every channel is read as having at least that many bands.
            impedanceFrequencyDiagram.BandCount = outputChannels[0].ImpedanceMonitoringData.Bands.Count;
            AddLiveBandControl(impedanceFrequencyDiagram.BandCount);

            // Band controllers go in first so that controller index equals band index;
            // OnImpedanceFrequencyDiagramBandChanged and OnAutoCharacterise reach a band's
            // controller as liveMultiChannelControllers[bandIndex]. Example: with four bands the
            // card controller lands at index 4 and the schedule controller at index 5.
            for (int i = 0; i < liveBandControls.Count; i++)
            {
                liveMultiChannelControllers.Add(new LiveMeterMultiChannelController(liveBandControls[i], LiveControlType.DSP_BANDDATA));
            }
            liveImpedanceMonitoringCardControlIndex = liveMultiChannelControllers.Count;
            liveMultiChannelControllers.Add( new LiveMeterMultiChannelController( liveImpedanceMonitoringControl.ImpedanceMonitoringLiveController,LiveControlType.DSP_IMPEDANCE_MONITORING ));
            liveImpedanceMonitoringScheduleControlIndex = liveMultiChannelControllers.Count;
            liveMultiChannelControllers.Add(new LiveMeterMultiChannelController(liveImpedanceMonitoringControl.ScheduleLiveController, LiveControlType.DSP_IMPEDANCE_MONITORING_SCHEDULEDTEST));

            // The last controller wraps the panel itself as a metering target; its
            // partial-metering buffer is what IsTestInProgress consults for V2 readings.
            impdeanceMeteringMultiChannelController = new LiveMeterMultiChannelController(this);
            liveMultiChannelControllers.Add(impdeanceMeteringMultiChannelController);

            // From here on the panel shares these channel objects with the caller, so edits made
            // through the editors land directly in the caller's channel data.
            amplifierOutputChannels = outputChannels;
            for (int i = 0; i < outputChannels.Count; i++)
            {
                outputChannels[i].PropertyChanged += OnChannelPropertyChanged;
                // A channel with monitoring on but neither a zone nor an emergency zone has
                // monitoring switched off in its data before any editor reads it;
                // OnLiveControlBlockRequestReceived applies the same rule to blocks from the
                // device.
                if (outputChannels[i].ImpedanceMonitoringData.EnableMonitoring)
                {
                    if (outputChannels[i].Zone == null &&
                        outputChannels[i].EmergencyZone == null)
                    {
                        outputChannels[i].ImpedanceMonitoringData.EnableMonitoring = false;
                    }
                }
                // Every channel starts with no stored reading; Dictionary.Add throws if two
                // channels share a ChannelId.
                lastImpedanceBaseMeteringDataList.Add((int)outputChannels[i].ChannelId, null);
            }
            this.failoverMode = amplifier.FailoverMode;
            liveImpedanceMonitoringControl.SetControlDetail(amplifier.DeviceType, outputChannels);
            // Each band editor gets the device ID, normal scaling, its slice of band data across
            // all channels and its window on the chart; low-impedance scaling is applied once
            // after the loop.
            for (int i = 0; i < liveBandControls.Count; i++)
            {
                liveBandControls[i].DeviceTypeId = amplifier.GetDeviceTypeId();
                SetImpedanceScaling(false);
                SetupLiveControlBand(outputChannels, i);
                UpdateBandInMainChart(i);
            }
            // Tells the card whether every band is off, now that each editor holds its data.
            UpdateAllBandsDisabledStatus();
            SetupLiveUserControl(amplifier.World.Id, amplifier.GetDeviceTypeId(), 1);
            // Only 4, 6 and 8 ohm outputs count as low impedance here, judged from the first
            // channel; UpdateImpedanceScaling and OnChannelChanged rescale later for the selected
            // channel.
            bool lowImpedance = outputChannels[0].Impedance == AmplifierImpedances.FourOhms ||
                              outputChannels[0].Impedance == AmplifierImpedances.SixOhms ||
                              outputChannels[0].Impedance == AmplifierImpedances.EightOhms;
            SetImpedanceScaling(lowImpedance);
            // Pushes the first channel's stimulus source to every band editor as if the card had
            // reported a stimulus change.
            OnChannelStimulusChanged(this, new ChannelStimulusEventArgs(outputChannels[0].ImpedanceMonitoringData.StimulusSource));
        }

        public void SetEntityDetail()
        {
            // GetLiveControlChannel is 1-based and UpdateDataSource takes a 0-based index, hence
            // the minus one. Example: live channel 2 refreshes the data at index 1, for the card
            // and for every band editor.
            liveImpedanceMonitoringControl.UpdateDataSource(liveImpedanceMonitoringControl.ImpedanceMonitoringLiveController.GetLiveControlChannel() - 1);
            foreach (LiveCtrlBand liveBandControl in liveBandControls)
            {
                liveBandControl.UpdateDataSource(liveBandControl.GetLiveControlChannel() - 1);
            }
        }
        /// <summary>
        /// Validation runs on device-side copies rather than on the edited channel objects, so the
        /// zone reassignment below only changes the copies. Each copy receives blank EQ and band
        /// entries matching the source counts before CopyTo fills it.
        /// </summary>
        public List<string> ValidateDetails(List<int> assignedEldsPerChannel)
        {
            List<string> errors = new List<string>();
            SortedDeviceAudioOutputChannelList deviceAudioOutputChannels = new SortedDeviceAudioOutputChannelList();
            for (int i = 0; i < amplifierOutputChannels.Count; i++)
            {
                AmplifierOutputChannel amplifierOutputChannel = amplifierOutputChannels[i];
                DeviceAudioOutputChannel deviceAudioOutputChannel = new DeviceAudioOutputChannel();
                for (int j = 0; j < amplifierOutputChannel.BiquadEqs.Length; j++)
                {
                    deviceAudioOutputChannel.RoomEqs.Add(new DeviceBiquadEq());
                }
                for (int j = 0; j < amplifierOutputChannel.SpeakerEqs.Length; j++)
                {
                    deviceAudioOutputChannel.SpeakerEqs.Add(new DeviceBiquadEq());
                }
                for (int j = 0; j < amplifierOutputChannel.ImpedanceMonitoringData.Bands.Count; j++)
                {
                    deviceAudioOutputChannel.ImpedanceMonitoringData.Bands.Add(new ImpedanceMonitoringBandData());
                }
                AmplifierOutputChannel.CopyTo(amplifierOutputChannel, deviceAudioOutputChannel);
                // The ELD count is set only for positions the caller supplied; later channels keep
                // the copy's default count.
                if (i < assignedEldsPerChannel.Count)
                {
                    deviceAudioOutputChannel.EldCount = (byte)assignedEldsPerChannel[i];
                }
                deviceAudioOutputChannels.Add(deviceAudioOutputChannel);
            }
            // Update Zone assignment of channel with ANC Program Source based on updated FailOver settings.
            List<ANCProgramSource> ancProgramSources = NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(failoverMode,deviceAudioOutputChannels);
            foreach (ANCProgramSource ancProgramSource in ancProgramSources)
            {
                foreach (DeviceAudioOutputChannel deviceAudioOutputChannel in ancProgramSource.OutputChannels)
                {
                    // ChannelNumber - 1 as an index relies on the sorted list holding channel 1 at
                    // position 0 with no gaps.
                    deviceAudioOutputChannels[deviceAudioOutputChannel.ChannelNumber - 1].Zone = ancProgramSource.LowestOutputChannel.Zone;
                    deviceAudioOutputChannels[deviceAudioOutputChannel.ChannelNumber - 1].EmergencyZone = ancProgramSource.LowestOutputChannel.EmergencyZone;
                }
            }
            // Errors from ValidationRuleImpedanceMonitoring are returned unchanged; an empty list
            // means no impedance monitoring errors were found.
            errors.AddRange(ValidationRuleImpedanceMonitoring.Validate(amplifier.DeviceType,deviceAudioOutputChannels.ToList()));
            return errors;
        }

        /// <summary>
        /// Rescales the band editors for the selected channel, treating 4, 6 and 8 ohm as low
        /// impedance; nothing changes when no channel is selected.
        /// </summary>
        public void UpdateImpedanceScaling()
        {
            AmplifierOutputChannel selChannel = liveImpedanceMonitoringControl.SelectedOutputChannel;
            if ( selChannel != null )
            {
                bool lowImpedance = selChannel.Impedance == AmplifierImpedances.FourOhms ||
                                    selChannel.Impedance == AmplifierImpedances.SixOhms ||
                                    selChannel.Impedance == AmplifierImpedances.EightOhms;
                SetImpedanceScaling(lowImpedance);
            }
        }
        /// <summary>
        /// Sets the control in response to a block from the networked device
        /// </summary>
        /// <param name="liveControlBlock"></param>
        public bool OnLiveControlBlockRequestReceived(ConfigBlockLiveControl liveControlBlock)
        {
            // Applies a block received from the device to the matching channel's data and returns
            // whether the block type is one this panel stores. Block channel numbers are 1-based,
            // so channel 1 writes to list position 0. The editors are refreshed only when the
            // block is for the channel selected on the card; other channels change silently and
            // show their new values once selected.
            byte channelNumber = liveControlBlock.GetChannelNumber();
            // Stays 0 when nothing is selected, and since block channel numbers start at 1 no
            // refresh happens in that case.
            byte selectedChannelId = 0;
            if (liveImpedanceMonitoringControl.SelectedOutputChannel != null)
            {
                selectedChannelId = liveImpedanceMonitoringControl.SelectedOutputChannel.ChannelId;
            }
            bool controlUpdated = false;
            switch (liveControlBlock.GUID.BlockId.BlockType)
            {
                case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING:
                    {
                        ConfigBlockImpedanceMonitoring configBlockImpedanceMonitoring = liveControlBlock as ConfigBlockImpedanceMonitoring;
                        // Monitoring can be turned on from the device only for a channel that has
                        // a zone or an emergency zone; without either it is forced off whatever
                        // the block says.
                        if (amplifierOutputChannels != null && amplifierOutputChannels.Count > channelNumber - 1)
                        {
                            if (amplifierOutputChannels[channelNumber - 1].Zone == null &&
                                amplifierOutputChannels[channelNumber - 1].EmergencyZone == null)
                            {
                                amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.EnableMonitoring = false;
                            }
                            else
                            {
                                amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.EnableMonitoring = configBlockImpedanceMonitoring.EnableMonitoring;
                            }
                        }
                        // The remaining monitoring fields are copied as the block gives them,
                        // regardless of the zone check above.
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.EnableAlarms = configBlockImpedanceMonitoring.EnableAlarms;
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.AveragingLengthInSamples = configBlockImpedanceMonitoring.AveragingLengthInSamples;
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.SpeakerType = configBlockImpedanceMonitoring.SpeakerType;
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.AdvancedSettings = configBlockImpedanceMonitoring.AdvancedSettings;
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.CommissioningEnable = configBlockImpedanceMonitoring.CommissioningEnabled;
                        controlUpdated = true;
                    }
                    break;
                // Clipboard and metering block types are recognised but change nothing and return
                // false.
                case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_CLIPBOARD:
                    break;
                case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_BAND:
                    {
                        ConfigBlockImpedanceMonitoringBand configBlockImpedanceMonitoringBand = liveControlBlock as ConfigBlockImpedanceMonitoringBand;
                        // A band index beyond the channel's band list leaves the data untouched,
                        // yet the call still reports an update.
                        if (amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.Bands.Count > (int)configBlockImpedanceMonitoringBand.BandIndex)
                        {
                            ImpedanceMonitoringBandData impedanceMonitoringBandData = amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.Bands[(int)configBlockImpedanceMonitoringBand.BandIndex];
                            impedanceMonitoringBandData.Enabled = configBlockImpedanceMonitoringBand.EnabledBand;
                            impedanceMonitoringBandData.CentreFrequency = configBlockImpedanceMonitoringBand.CenterFrequency;
                            impedanceMonitoringBandData.BandWidth = configBlockImpedanceMonitoringBand.BandWidth;
                            impedanceMonitoringBandData.NominalImpedance = configBlockImpedanceMonitoringBand.NominalImpedance;
                            impedanceMonitoringBandData.Tolerance = configBlockImpedanceMonitoringBand.Tolerance;
                        }
                        controlUpdated = true;
                    }
                    break;
                // Both scheduled-test versions are read through the V1 field set; the V2 type
                // additionally supplies the fourth tone level further down.
                case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_SCHEDULEDTEST:
                case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_SCHEDULEDTEST:
                    {
                        ConfigBlockImpedanceMonitoringScheduledTest configBlockSchedule = liveControlBlock as ConfigBlockImpedanceMonitoringScheduledTest;
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.ScheduleEnable = configBlockSchedule.ScheduleEnable;
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.ScheduleOccurrence = configBlockSchedule.ScheduleOccurrence;
                        // Schedule days are copied element by element into the channel's existing
                        // array, and only when both arrays have the same length; otherwise the
                        // days stay as they were.
                        if (amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.ScheduleDays.Length == configBlockSchedule.ScheduleDays.Length)
                        {
                            for (int i = 0; i < configBlockSchedule.ScheduleDays.Length; i++)
                            {
                                amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.ScheduleDays[i] = configBlockSchedule.ScheduleDays[i];
                            }
                        }
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.ScheduleStartTime = configBlockSchedule.ScheduleStartTime;
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.ScheduleFinishTime = configBlockSchedule.ScheduleFinishTime;
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.ScheduleRepeatHours = configBlockSchedule.ScheduleRepeatHours;
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.ScheduleRepeatMinutes = configBlockSchedule.ScheduleRepeatMinutes;
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.SchedulePinkNoiseLevel = configBlockSchedule.UISchedulePinkNoiseLevel;
                        // The first three bands receive the block's UI tone levels only when the
                        // channel has at least three bands.
                        if (amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.Bands.Count >= 3)
                        {
                            amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.Bands[0].ToneGeneratorLevel = configBlockSchedule.UIScheduleTone1Level;
                            amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.Bands[1].ToneGeneratorLevel = configBlockSchedule.UIScheduleTone2Level;
                            amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.Bands[2].ToneGeneratorLevel = configBlockSchedule.UIScheduleTone3Level;
                        }
                        // Only the V2 block carries a fourth tone level, written to band index 3.
                        if (liveControlBlock.GUID.BlockId.BlockType == ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_SCHEDULEDTEST)
                        {
                            ConfigBlockImpedanceMonitoringV2ScheduledTest configBlockScheduleV2 = configBlockSchedule as ConfigBlockImpedanceMonitoringV2ScheduledTest;
                            amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.Bands[3].ToneGeneratorLevel = configBlockScheduleV2.UIScheduleTone4Level;
                        }
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.StimulusSource = configBlockSchedule.StimulusSource;
                        amplifierOutputChannels[channelNumber - 1].ImpedanceMonitoringData.BackgroundEffect = configBlockSchedule.BackgroundEffect;
                        controlUpdated = true;
                    }
                    break;
                case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_METERING:
                    break;
            }
            // The card and every band editor are refreshed together so the visible controls show
            // the channel's new values at once.
            if (controlUpdated && selectedChannelId == channelNumber)
            {
                liveImpedanceMonitoringControl.UpdateControls();
                foreach (LiveCtrlBand liveBandControl in liveBandControls)
                {
                    liveBandControl.UpdateControls();
                }
            }
            return controlUpdated;
        }

        public void SetMeteringData(BaseMeteringData data)
        {
            // Forwards the reading to every controller, including the one wrapping this panel.
            // Full impedance readings are tried first, partial V2 readings second, and any other
            // metering type is dropped.
            ImpedanceMonitoringBaseMeteringData impedanceMonitoringData = data as ImpedanceMonitoringBaseMeteringData;
            if (impedanceMonitoringData != null)
            {
                foreach (LiveMeterMultiChannelController liveMultiChannelController in liveMultiChannelControllers)
                {
                    liveMultiChannelController.SetMeteringData(impedanceMonitoringData, true);
                }
            }
            else
            {
                ImpedanceMonitoringPartialMeteringDataV2 impedancePartialMonitoringData = data as ImpedanceMonitoringPartialMeteringDataV2;
                if (impedancePartialMonitoringData != null)
                {
                    foreach (LiveMeterMultiChannelController liveMultiChannelController in liveMultiChannelControllers)
                    {
                        liveMultiChannelController.SetMeteringData(impedancePartialMonitoringData, true);
                    }
                }
            }
        }

        public void NetworkSecurityVerified()
        {
            // The overlay stays hidden only while the configuration server is updating or compiled
            // and no zone changed in this panel; zoneChanged is set by OnChannelPropertyChanged
            // and not reset in this panel, so after a zone edit every verification shows the
            // overlay.
            bool isMatch = ConfigServerService.State == ConfigState.ConfigUpdateInProgress || ConfigServerService.State == ConfigState.Compiled;
            isMatch = isMatch && !zoneChanged;
            ShowConfigurationNotMatching(!isMatch);
         }

        public void NetworkServiceRestricted()
        {
            // A restricted network service hides the overlay rather than showing it.
            ShowConfigurationNotMatching(false);
        }

        /// <summary>
        /// The overlay lives in the parent's control collection, added in OnLoad, so its z-order
        /// decides whether it covers this panel. While the overlay does not exist, as in the
        /// designer, the call does nothing.
        /// </summary>
        public void ShowConfigurationNotMatching(bool show)
        {
            if (notConfigPanel != null)
            {
                if (show)
                {
                    notConfigPanel.Visible = true;
                    notConfigPanel.BringToFront();
                }
                else
                {
                    notConfigPanel.Visible = false;
                    notConfigPanel.SendToBack();
                }
            }
        }

        #endregion PublicMethods

        #region ProtectedMethods

        /// <summary>
        /// Copies the band editor's current enabled flag, frequency window and label onto the chart
        /// so chart and editors show the same band.
        /// </summary>
        private void UpdateBandInMainChart(int bandIndex)
        {
            impedanceFrequencyDiagram.SetBandParameters(bandIndex, liveBandControls[bandIndex].BandEnabled, liveBandControls[bandIndex].CenterFrequency, liveBandControls[bandIndex].BandWidth, liveBandControls[bandIndex].BandText);
        }

        /// <summary>
        /// Applies to every band editor; the second argument passed to SetImpedanceRange is false
        /// on every call from this panel.
        /// </summary>
        private void SetImpedanceScaling(bool isLowImpedance)
        {
            foreach (LiveCtrlBand band in liveBandControls)
            {
                band.SetImpedanceRange(isLowImpedance, false);
            }
        }

        /// <summary>
        /// Collects band bandIndex from every channel so the editor holds one entry per channel in
        /// channel order; every channel must have at least bandIndex + 1 bands.
        /// </summary>
        protected virtual void SetupLiveControlBand(List<AmplifierOutputChannel> outputChannels, int bandIndex)
        {
            List<ImpedanceMonitoringBandData> impedanceMonitoringBandDataList = new List<ImpedanceMonitoringBandData>();
            foreach (AmplifierOutputChannel channel in outputChannels)
            {
                impedanceMonitoringBandDataList.Add(channel.ImpedanceMonitoringData.Bands[bandIndex]);
            }

            liveBandControls[bandIndex].SetControlDetail(impedanceMonitoringBandDataList, outputChannels, bandIndex);
        }

        /// <summary>
        /// Adds the Live Control band controls to the presenter.
        /// </summary>
        /// <param name="count">Number of band controls.</param>
        protected virtual void AddLiveBandControl(int count)
        {
            // Replaces the designer's three equal columns with count equal columns. Example: count
            // 4 gives four columns of 25 percent each.
            tableLayoutPanel.ColumnCount = count;
            tableLayoutPanel.ColumnStyles.Clear();
            for (int i = 0; i < count; i++)
            {
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F / count));
                LiveCtrlBand liveBandControl = new LiveCtrlBand();
                tableLayoutPanel.Controls.Add(liveBandControl, i, 0);
                liveBandControl.BackColor = System.Drawing.Color.White;
                liveBandControl.Dock = System.Windows.Forms.DockStyle.Fill;
                // New editors start with transmission off and marked as already matching the
                // device; LiveControlTxEnabled switches transmission on later for all of them.
                liveBandControl.IsDeviceLiveControlUpdated = true;
                liveBandControl.LiveControlTxEnabled = false;
                liveBandControl.Name = "liveBandControl" + i.ToString();
                liveBandControl.TabIndex = i;
                liveBandControl.Changed += OnControlValueChanged;
                liveBandControl.ResetData += OnBandControlResetData;
                liveBandControl.CaptureData += OnBandControlCaptureData;
                ResourceService.SetResourceStrings(liveBandControl);
                // Centre frequency limits come from the device type, which requires amplifier to
                // be set before this method runs.
                liveBandControl.CentreFrequencyMinimumValue = new decimal(ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(amplifier.DeviceType));
                liveBandControl.CentreFrequencyMaximumValue = new decimal(ImpedanceMonitoringDefaultAndLimits.GetStopFrequency(amplifier.DeviceType));
                liveBandControls.Add(liveBandControl);
            }
        }
        #endregion ProtectedMethods

        #region PrivateMethods)

        /// <summary>
        /// Advances the number stamped into manual-test blocks and compared against
        /// AutocharacterisationSequenceNumber in metering. Values stay within 0 to Int32.MaxValue:
        /// from Int32.MaxValue the increment gives 2147483648, which is above the limit and becomes
        /// 0.
        /// </summary>
        private void NewSequenceNumber()
        {
            sequenceMeteringNumber++;
            if (sequenceMeteringNumber > Int32.MaxValue)
            {
                sequenceMeteringNumber = 0;
            }
        }

        private void LayoutControl()
        {
            // Held true while the card's events are hooked so no change notification is raised
            // during wiring.
            ignoreModifiedEvents = true;
            liveImpedanceMonitoringControl.XAxisChanging += SetImpedanceScaling;
            liveImpedanceMonitoringControl.ChannelChanged += OnChannelChanged;
            liveImpedanceMonitoringControl.Changed += OnControlValueChanged;
            liveImpedanceMonitoringControl.ChannelAccessibilityChanged += OnChannelAccessibilityChanged;
            liveImpedanceMonitoringControl.ChannelStimulusChanged += OnChannelStimulusChanged;
            liveImpedanceMonitoringControl.AutoCharacterise += OnAutoCharacterise;
            liveImpedanceMonitoringControl.StartStimulus += OnStartStimulus;
            liveImpedanceMonitoringControl.StopStimulus += OnStopStimulus;
            ignoreModifiedEvents = false;
        }

        /// <summary>
        /// Returns false when no failover delegate is set. A channel the delegate allows still
        /// needs a zone or an emergency zone, except that a channel whose output type is not plain
        /// Channel counts as available when any channel of the same type has one. Example: two
        /// channels sharing a non-Channel type with only the first zoned: the second is reported
        /// available too.
        /// </summary>
        private bool OnChannelAvailableForImpedanceMonitoring(int channelIndex)
        {
            bool result = false;
            if (IsChannelAvailableInFailoverMode != null)
            {
                result = IsChannelAvailableInFailoverMode(channelIndex);
            }
            // Also check that there is an output stage this impedance monitoring card channel is 
            // assigned to.
            if (result)
            {
                if (amplifierOutputChannels[channelIndex].Zone == null &&
                    amplifierOutputChannels[channelIndex].EmergencyZone == null)
                {
                    result = false;
                    if( amplifierOutputChannels[channelIndex].OutputChannelType != AudioOutputChannelTypes.Channel )
                    {
                        for( int i = 0; i < amplifierOutputChannels.Count; i++ )
                        {
                            if (amplifierOutputChannels[channelIndex].OutputChannelType == amplifierOutputChannels[i].OutputChannelType)
                            {
                                if (amplifierOutputChannels[i].Zone != null ||
                                    amplifierOutputChannels[i].EmergencyZone != null)
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Raises Changed with this panel as sender; nothing happens without subscribers.
        /// </summary>
        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Replaces band bandIndex on the live channel with the device defaults for the current
        /// scaling, keeping the band's enabled flag, then refreshes the chart and the card's
        /// all-bands-disabled flag.
        /// </summary>
        private void SetBandDefaults(int bandIndex)
        {
            ImpedanceMonitoringBandData impedanceMonitoringBandData = ImpedanceMonitoringManager.ImpedanceMonitoringBandData( amplifier.DeviceType, bandIndex, lowImpedanceScaling );
            // The enabled flag is read from the live channel's entry before the defaults overwrite
            // the band, so a reset never switches a band on or off.
            impedanceMonitoringBandData.Enabled = liveBandControls[bandIndex].DataSource[liveBandControls[bandIndex].GetLiveControlChannel() - 1].Enabled;
            liveBandControls[bandIndex].SetBandData(impedanceMonitoringBandData);
            UpdateBandInMainChart(bandIndex);
            UpdateAllBandsDisabledStatus();
        }

        /// <summary>
        /// A reading counts as impedance metering only when NoPLDTest is true; other readings take
        /// the replay path in SetMeteringData.
        /// </summary>
        private bool IsImpedanceMetering(ImpedanceMonitoringBaseMeteringData impedanceMonitoringData)
        {
            return impedanceMonitoringData.NoPLDTest == true ? true : false;
        }

        /// <summary>
        /// Chooses the chart title and colours from a reading: a running test shows blue with
        /// autoscaled labels, a finished test green when convergence reached 100 and red otherwise,
        /// and no test yet shows black no-data text. Nothing changes while the chart is disabled,
        /// so the disabled message stays. Example: TestInProgress false, TestCount 2,
        /// DataConvergeProgress 80 gives the red failed-to-converge text.
        /// </summary>
        private void UpdateTestMeteringStatusInChart(ImpedanceMonitoringBaseMeteringData impedanceMonitoringData)
        {
            string testIndicationText = "";
            // Stimulus-specific progress text is chosen only while convergence is below 100; an
            // unlisted stimulus source leaves the text empty.
            if (IsImpedanceMetering(impedanceMonitoringData) && impedanceMonitoringData.DataConvergeProgress < 100)
            {
                switch (impedanceMonitoringData.StimulsSource)
                {
                    case ImpedanceMonitoringStimulusSource.PinkNoiseGenerator:
                        testIndicationText = Teltetia.Resource.Resources.IdPinkNoiseTestInProgress + "...";
                        break;
                    case ImpedanceMonitoringStimulusSource.ToneGenerator:
                        testIndicationText = Teltetia.Resource.Resources.IdToneGeneratorTestInProgress + "...";
                        break;
                    case ImpedanceMonitoringStimulusSource.ProgramAudio:
                        testIndicationText = Teltetia.Resource.Resources.IdProgramAudioTestInProgress + "...";
                        break;
                }
            }
            if (impedanceFrequencyDiagram.Enabled)
            {
                if (impedanceMonitoringData.TestInProgress)
                {
                    // With empty text the previous title stays and only the colours change.
                    if (testIndicationText.Length > 0)
                    {
                        impedanceFrequencyDiagram.TestIndicationText = testIndicationText;
                    }
                    impedanceFrequencyDiagram.TitleColor = System.Drawing.Color.Blue;
                    impedanceFrequencyDiagram.ImpedanceLineColor = System.Drawing.Color.Blue;
                    impedanceFrequencyDiagram.AutoscalingYAxisLabelVisible = true;
                    return;
                }
                if (impedanceMonitoringData.TestCount > 0)
                {
                    if (impedanceMonitoringData.DataConvergeProgress == 100)
                    {
                        impedanceFrequencyDiagram.TestIndicationText = Teltetia.Resource.Resources.IdImpedanceMeasuredDuringLastTest;
                        impedanceFrequencyDiagram.TitleColor = System.Drawing.Color.Green;
                        impedanceFrequencyDiagram.ImpedanceLineColor = System.Drawing.Color.Green;
                        impedanceFrequencyDiagram.AutoscalingYAxisLabelVisible = false;
                        return;
                    }
                    else
                    {
                        impedanceFrequencyDiagram.TestIndicationText = Teltetia.Resource.Resources.IdImpedanceMeasurementFailedtoConvergeDuringLastTest;
                        impedanceFrequencyDiagram.TitleColor = System.Drawing.Color.Red;
                        impedanceFrequencyDiagram.ImpedanceLineColor = System.Drawing.Color.Red;
                        impedanceFrequencyDiagram.AutoscalingYAxisLabelVisible = false;
                        return;
                    }
                }
                // Reached only when no test is running and none has completed, so TestCount is 0.
                impedanceFrequencyDiagram.TestIndicationText = Teltetia.Resource.Resources.IdNoDataAvailable;
                impedanceFrequencyDiagram.TitleColor = System.Drawing.Color.Black;
                impedanceFrequencyDiagram.ImpedanceLineColor = System.Drawing.Color.Black;
                impedanceFrequencyDiagram.AutoscalingYAxisLabelVisible = false;
            }
        }
        #endregion PrivateMethods

        #region EventHandles

        /// <summary>
        /// User requested the band defaults
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBandControlResetData(object sender, EventArgs e)
        {
            LiveCtrlBand liveBandControl = sender as LiveCtrlBand;
            if (liveBandControl != null)
            {
                // The editor's reset request restores the device defaults for its own band.
                SetBandDefaults(liveBandControl.BandIndex);
            }
        }

        /// <summary>
        /// Dragging a band on the chart writes the new centre and width into the live channel's
        /// band data, recomputes nominal impedance and tolerance from the chart, refreshes editor
        /// and chart, then pushes the band through the controller at the same index. A band index
        /// or channel outside range is ignored.
        /// </summary>
        private void OnImpedanceFrequencyDiagramBandChanged(object sender, CentreFrequencyChanged e)
        {
            // liveBandControls.Count should not be less than e.BandIndex
            if (liveBandControls.Count > e.BandIndex)
            {
                LiveCtrlBand liveBandControl = liveBandControls[e.BandIndex];
                int channelIndex = liveBandControl.GetLiveControlChannel() - 1;
                // DataSource.Count shloud not be less than channelIndex
                if (liveBandControl.DataSource.Count > channelIndex && channelIndex >= 0)
                {
                    // The cast to UInt32 drops any fractional part of the chart's values.
                    liveBandControl.DataSource[channelIndex].BandWidth = (UInt32)e.BandWidth;
                    liveBandControl.DataSource[channelIndex].CentreFrequency = (UInt32)e.CentreFrequency;
                    OnBandControlCaptureData(liveBandControl, EventArgs.Empty);
                    liveBandControl.UpdateDataSource(liveBandControl.GetLiveControlChannel() - 1);
                    UpdateBandInMainChart(e.BandIndex);
                    // Clearing the flag before UpdateLiveControlValueImmediately marks the band as
                    // not yet on the device so the controller sends it.
                    liveBandControl.IsDeviceLiveControlUpdated = false;
                    liveMultiChannelControllers[e.BandIndex].UpdateLiveControlValueImmediately(liveBandControl.GetLiveControlChannel());
                }
            }
        }

        /// <summary>
        /// Derives nominal impedance and tolerance for the band's frequency window from the curve
        /// on the chart, for the live channel only.
        /// </summary>
        private void OnBandControlCaptureData(object sender, EventArgs e)
        {
            LiveCtrlBand liveBandControl = sender as LiveCtrlBand;
            if (liveBandControl != null)
            {
                int channelIndex = liveBandControl.GetLiveControlChannel() - 1;
                // Update Nominal and Tolerance
                if (channelIndex >= 0 && channelIndex < liveBandControl.DataSource.Count)
                {
                    // The algorithm receives the device band count and the 1-based channel number;
                    // every chart point's measured and smoothed impedance is fed in with its
                    // frequency before the calculation.
                    ImpedanceMonitoringAlgorithm impedanceMonitoringAlgorithm = new ImpedanceMonitoringAlgorithm(amplifier, ImpedanceMonitoringDefaultAndLimits.GetBandCount(amplifier.DeviceType), channelIndex + 1, false);
                    foreach (ImpedanceChartDataPoint imPointsData in impedanceFrequencyDiagram.DataSource)
                    {
                        impedanceMonitoringAlgorithm.AddData(imPointsData.Impedance, imPointsData.PinkNoiseTestSmoothImpedance, imPointsData.Frequency);
                    }
                    float centreFreqency = (float)liveBandControl.DataSource[channelIndex].CentreFrequency;
                    float bandWidth = (float)liveBandControl.DataSource[channelIndex].BandWidth;
                    float nomimalImpedance;
                    float tolerance;
                    impedanceMonitoringAlgorithm.CalculateNominalAndTolerance(IsSelectedChannelLowImpedance(), centreFreqency, bandWidth, out nomimalImpedance, out tolerance);
                    // Low-impedance channels are capped at a nominal of 100. The nominal is then
                    // truncated to a whole number through UInt32, for example 47.8 becomes 47, and
                    // the tolerance is truncated to a byte.
                    if (IsSelectedChannelLowImpedance() && nomimalImpedance > 100.0)
                    {
                        nomimalImpedance = 100.0f;
                    }
                    liveBandControl.DataSource[channelIndex].NominalImpedance = (float)((UInt32)nomimalImpedance);
                    liveBandControl.DataSource[channelIndex].Tolerance = (byte)tolerance;
                    // Editor controls are refreshed only when a channel is selected on the card.
                    if (liveImpedanceMonitoringControl.SelectedOutputChannel != null)
                    {
                        liveBandControl.UpdateControls();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the measurement dialog for the selected channel and, if both the measurement and
        /// the accept dialog end with OK, writes the results into the band data and pushes them to
        /// the device. Nothing is shown when no channel is selected. The dialog is kept in a field
        /// while open so metering can feed it progress, and the field is cleared at the end
        /// whatever the outcome.
        /// </summary>
        private void OnAutoCharacterise(object sender, EventArgs e)
        {
            int actualBandCount = ImpedanceMonitoringDefaultAndLimits.GetBandCount(amplifier.DeviceType);
            int channel = 0;
            if (liveImpedanceMonitoringControl.SelectedOutputChannel != null)
            {
                actualBandCount = ImpedanceMonitoringDefaultAndLimits.GetBandCount(amplifier.DeviceType);
                channel = liveImpedanceMonitoringControl.SelectedOutputChannel.ChannelId;
            }
            // The channel passed is 0 when nothing is selected.
            impedanceMeasurementDialog = new ImpedanceMeasurementDialog(amplifier, ImpedanceMonitoringDefaultAndLimits.GetBandCount(amplifier.DeviceType), actualBandCount, channel);
            // Start and stop from the dialog reuse OnStartTest and OnStopTest; level changes go to
            // OnAutoCharacterisationLevelChanged.
            impedanceMeasurementDialog.LevelChanged += OnAutoCharacterisationLevelChanged;
            impedanceMeasurementDialog.Start += OnStartTest;
            impedanceMeasurementDialog.Stop += OnStopTest;
            AmplifierOutputChannel channelSelected = liveImpedanceMonitoringControl.SelectedOutputChannel;
            if (channelSelected != null)
            {
                impedanceMeasurementDialog.PinNoiseLevel = channelSelected.ImpedanceMonitoringData.SchedulePinkNoiseLevel;
                // Program audio is not offered to the dialog; it is replaced by the pink noise
                // generator, while other sources pass through.
                if (channelSelected.ImpedanceMonitoringData.StimulusSource != ImpedanceMonitoringStimulusSource.ProgramAudio)
                {
                    impedanceMeasurementDialog.StimulusSource = channelSelected.ImpedanceMonitoringData.StimulusSource;
                }
                else
                {
                    impedanceMeasurementDialog.StimulusSource = ImpedanceMonitoringStimulusSource.PinkNoiseGenerator;
                }
                impedanceMeasurementDialog.BackgroundEffect = channelSelected.ImpedanceMonitoringData.BackgroundEffect;
                // The dialog receives the chart's own data list rather than a separate copy made
                // here.
                impedanceMeasurementDialog.DataSource = impedanceFrequencyDiagram.DataSource;
                impedanceMeasurementDialog.LowImpedance = IsSelectedChannelLowImpedance();
                impedanceMeasurementDialog.SpeakerType = channelSelected.ImpedanceMonitoringData.SpeakerType;
                if (impedanceMeasurementDialog.ShowDialog() == DialogResult.OK)
                {
                    AcceptingImpedanceMonitoringBandValuesDialog acceptImpedanceMonitoringValueDialog = new AcceptingImpedanceMonitoringBandValuesDialog(IsSelectedChannelLowImpedance(), ImpedanceMonitoringDefaultAndLimits.GetBandCount(amplifier.DeviceType));
                    acceptImpedanceMonitoringValueDialog.StartPosition = FormStartPosition.CenterParent;
                    List<ImpedanceChartDataPoint> impedanceFrequencyValues = new List<ImpedanceChartDataPoint>();
                    float pinkNoiseData = 0;
                    float smoothPinkNoiseData = 0;
                    float toneGeneratorData = 0;
                    // One chart point per frequency, bounded by both the pink-noise results and
                    // the device frequency list. The smoothed and tone values are declared outside
                    // the loop, so when their lists are shorter the last value repeats. Example:
                    // four pink-noise values and two smoothed values give points 2 and 3 the
                    // smoothed value from index 1.
                    for (int i = 0; i < impedanceMeasurementDialog.PinkNoiseData.Count && i < ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(amplifier.DeviceType).Length; i++)
                    {
                        pinkNoiseData = impedanceMeasurementDialog.PinkNoiseData[i];
                        if (impedanceMeasurementDialog.SmoothPinkNoiseData.Count > i)
                        {
                            smoothPinkNoiseData = impedanceMeasurementDialog.SmoothPinkNoiseData[i];
                        }
                        if (impedanceMeasurementDialog.ToneGeneratorData.Count > i)
                        {
                            toneGeneratorData = impedanceMeasurementDialog.ToneGeneratorData[i];
                        }
                        ImpedanceChartDataPoint chartDataPoint = new ImpedanceChartDataPoint(ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(amplifier.DeviceType)[i], 0, pinkNoiseData, smoothPinkNoiseData, toneGeneratorData);
                        impedanceFrequencyValues.Add(chartDataPoint);
                    }
                    acceptImpedanceMonitoringValueDialog.Stimulus = channelSelected.ImpedanceMonitoringData.StimulusSource;
                    acceptImpedanceMonitoringValueDialog.SetDataSource(impedanceFrequencyValues, amplifier.DeviceType);
                    acceptImpedanceMonitoringValueDialog.SpeakerType = impedanceMeasurementDialog.SpeakerType;
                    List<ImpedanceMonitoringBandData> bandDatas = impedanceMeasurementDialog.BandResult;
                    int bandCount = 0;
                    // Keeps at most actualBandCount bands enabled, in list order. Example: three
                    // allowed and bands 0 to 3 all enabled: the fourth raises the count to 4 and
                    // is disabled, and every band after that point is set disabled as well.
                    for (int i = 0; i < bandDatas.Count; i++)
                    {
                        if (bandDatas[i].Enabled == true)
                        {
                            bandCount++;
                        }
                        if (bandCount > actualBandCount)
                        {
                            bandDatas[i].Enabled = false;
                        }
                    }
                    acceptImpedanceMonitoringValueDialog.SetBandDetails(bandDatas);
                    if (acceptImpedanceMonitoringValueDialog.ShowDialog() == DialogResult.OK)
                    {
                        acceptImpedanceMonitoringValueDialog.Focus();
                        // The pink-noise level chosen in the dialog becomes the channel's
                        // scheduled level.
                        channelSelected.ImpedanceMonitoringData.SchedulePinkNoiseLevel = impedanceMeasurementDialog.PinNoiseLevel;
                        if (channelSelected.ImpedanceMonitoringData.SpeakerType != impedanceMeasurementDialog.SpeakerType)
                        {
                            channelSelected.ImpedanceMonitoringData.SpeakerType = impedanceMeasurementDialog.SpeakerType;
                            // A changed speaker type is sent at once through the card's
                            // controller, after marking it as not yet on the device.
                            liveImpedanceMonitoringControl.ImpedanceMonitoringLiveController.IsDeviceLiveControlUpdated = false;
                            liveMultiChannelControllers[liveImpedanceMonitoringCardControlIndex].UpdateLiveControlValueImmediately(liveImpedanceMonitoringControl.ImpedanceMonitoringLiveController.GetLiveControlChannel());
                        }
                        liveImpedanceMonitoringControl.UpdateControls();
                        bool controlChanged = false;
                        bool doSchedule = false;                        
                        // For each band the accept dialog returns, an enabled result replaces the
                        // live channel's band data and requests scheduling, while a disabled
                        // result switches off a band that was on. Changed bands get a new tone
                        // level, are refreshed and are pushed immediately through the controller
                        // at the same index.
                        for (int i = 0; i < liveBandControls.Count; i++)
                        {
                            ImpedanceMonitoringBandData bandData = acceptImpedanceMonitoringValueDialog.GetBandDetails(i);
                            if (bandData != null)
                            {
                                LiveCtrlBand liveBandControl = liveBandControls[i];
                                bool channelchanged = false;
                                if (bandData.Enabled == true)
                                {
                                    new CopyBandData().Copy(bandData, liveBandControl.DataSource[liveBandControl.GetLiveControlChannel() - 1]);
                                    controlChanged = true;
                                    channelchanged = true;
                                    doSchedule = true;
                                }
                                else
                                {
                                    //To keep it disabled.
                                    if (liveBandControl.DataSource[liveBandControl.GetLiveControlChannel() - 1].Enabled == true)
                                    {
                                        liveBandControl.DataSource[liveBandControl.GetLiveControlChannel() - 1].Enabled = false;
                                        controlChanged = true;
                                        channelchanged = true;
                                    }
                                }
                                if (channelchanged == true)
                                {
                                    if (channelSelected != null)
                                    {
                                        // The tone level is the pink-noise level cast to int plus
                                        // the device's offset. Example: a level of -20 with an
                                        // offset of 6 gives -14.
                                        liveBandControl.DataSource[liveBandControl.GetLiveControlChannel() - 1].ToneGeneratorLevel = ((int)channelSelected.ImpedanceMonitoringData.SchedulePinkNoiseLevel) + ImpedanceMonitoringDefaultAndLimits.GetOffsetPinkNoiseToToneLevel(amplifier.DeviceType);
                                    }
                                    liveBandControl.UpdateControls();
                                    liveBandControl.UpdateDataSource(liveBandControl.GetLiveControlChannel() - 1);
                                    liveBandControl.IsDeviceLiveControlUpdated = false;
                                    liveMultiChannelControllers[i].UpdateLiveControlValueImmediately(liveBandControl.GetLiveControlChannel());
                                }
                                // Every returned band is redrawn on the chart, changed or not.
                                UpdateBandInMainChart(i);
                            }
                        }
                        UpdateAllBandsDisabledStatus();
                        // Scheduled testing is switched on only if at least one band was enabled;
                        // Changed is raised only if some band changed.
                        if (doSchedule == true)
                        {
                            liveImpedanceMonitoringControl.SwitchToScheduledTesting();
                        }
                        if (controlChanged == true)
                        {
                            OnChanged();
                        }
                    }
                }
            }
            // Clearing the field stops SetBaseImpedanceMonitoringMeteringData from forwarding
            // progress to the closed dialog.
            impedanceMeasurementDialog = null;
        }

        /// <summary>
        /// Sends a stop-test manual block for the selected channel with every level at -100. It
        /// goes to the secondary when one exists and its chassis is active, otherwise to this
        /// amplifier. Nothing is sent when no channel is selected.
        /// </summary>
        private void OnStopTest(object sender, EventArgs e)
        {
            DeviceTypeId deviceTypeId = amplifier.GetDeviceTypeId();
            ConfigBlockImpedanceMonitoringManualTest configBlockImpedanceMonitoringManualTest = null;
            AmplifierOutputChannel selectedChannel = liveImpedanceMonitoringControl.SelectedOutputChannel;
            if (selectedChannel != null)
            {
                ImpedanceMonitoringData imData = selectedChannel.ImpedanceMonitoringData;
                // Each stop request carries a fresh sequence number.
                NewSequenceNumber();
                if (amplifier.Secondary != null && DeviceService.IsChassisActive(amplifier.Secondary.World.Id, amplifier.Secondary.GetDeviceTypeId()))
                {
                    // The device band count picks the block: three bands use the V1 block with an
                    // explicit type, four use the V2 block with one extra level slot.
                    switch (ImpedanceMonitoringDefaultAndLimits.GetBandCount(amplifier.DeviceType))
                    {
                        case 3:
                            configBlockImpedanceMonitoringManualTest = new ConfigBlockImpedanceMonitoringManualTest(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)(selectedChannel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StopTest, -100f, -100f, -100f, -100f, -100f, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, imData.ProgramAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, selectedChannel.ImpedanceMonitoringData.StimulusSource, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST);
                            break;
                        case 4:
                            configBlockImpedanceMonitoringManualTest = new ConfigBlockImpedanceMonitoringV2ManualTest(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)(selectedChannel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StopTest, -100f, -100f, -100f, -100f, -100f, -100f, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, imData.ProgramAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, selectedChannel.ImpedanceMonitoringData.StimulusSource, Project.IsTeltetiaReleaseVersion);
                            break;
                    }
                    new LiveControlSetAction(amplifier.Secondary.World.Id, amplifier.Secondary.GetDeviceTypeId(), configBlockImpedanceMonitoringManualTest).ExecuteAsync();
                }
                else
                {
                    switch (ImpedanceMonitoringDefaultAndLimits.GetBandCount(amplifier.DeviceType))
                    {
                        case 3:
                            configBlockImpedanceMonitoringManualTest = new ConfigBlockImpedanceMonitoringManualTest(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)(selectedChannel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StopTest, -100f, -100f, -100f, -100f, -100f, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, imData.ProgramAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, selectedChannel.ImpedanceMonitoringData.StimulusSource, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST);
                            break;
                        case 4:
                            configBlockImpedanceMonitoringManualTest = new ConfigBlockImpedanceMonitoringV2ManualTest(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)(selectedChannel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StopTest, -100f, -100f, -100f, -100f, -100f, -100f, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, imData.ProgramAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, selectedChannel.ImpedanceMonitoringData.StimulusSource, Project.IsTeltetiaReleaseVersion);
                            break;
                    }
                    new LiveControlSetAction(amplifier.World.Id, deviceTypeId, configBlockImpedanceMonitoringManualTest).ExecuteAsync();
                }
            }
        }

        /// <summary>
        /// Maps the background effect to the program-audio level played under the stimulus; when
        /// program audio is itself the stimulus the level is 0. An unlisted effect also leaves 0.
        /// </summary>
        private float GetProgrammAudioLevel(ImpedanceMonitoringBackgroundEffect backgroundEffect, ImpedanceMonitoringStimulusSource stimulusSource)
        {
            float programmBackgroundAudioLevel = 0.0f;
            switch (backgroundEffect)
            {
                case ImpedanceMonitoringBackgroundEffect.Duck:
                    programmBackgroundAudioLevel = ImpedanceMonitoringDefaultAndLimits.ProgrammAudioLevelForDuck;
                    break;
                case ImpedanceMonitoringBackgroundEffect.Mix:
                    programmBackgroundAudioLevel = ImpedanceMonitoringDefaultAndLimits.ProgrammAudioLevelForMix;
                    break;
                case ImpedanceMonitoringBackgroundEffect.Mute:
                    programmBackgroundAudioLevel = ImpedanceMonitoringDefaultAndLimits.ProgrammAudioLevelForMute;
                    break;
            }
            if (stimulusSource == ImpedanceMonitoringStimulusSource.ProgramAudio)
            {
                programmBackgroundAudioLevel = 0.0f;
            }
            return programmBackgroundAudioLevel;
        }


        /// <summary>
        /// Builds and sends a manual test for the selected channel: a monitoring block forcing
        /// monitoring on with Constant70V speaker type and advanced settings off, one band block
        /// per band from the event (capped by the editor count), then a start block for the chosen
        /// stimulus. A parallel list is built for the secondary when there is one. Unused level
        /// slots carry -100.
        /// </summary>
        private void OnStartTest(object sender, StimulusSourceEventArgs e)
        {
            DeviceTypeId deviceTypeId = amplifier.GetDeviceTypeId();
            // Both lists stay empty when no channel is selected, and the Count checks at the end
            // then send nothing.
            List<ConfigBlockLiveControl> configBlockDataList = new List<ConfigBlockLiveControl>();
            List<ConfigBlockLiveControl> configWaveformRemoteDataList = new List<ConfigBlockLiveControl>();
            AmplifierOutputChannel channel = liveImpedanceMonitoringControl.SelectedOutputChannel;
            if (channel != null)
            {
                ImpedanceMonitoringData imData = channel.ImpedanceMonitoringData;
                // One sequence number is shared by the primary and secondary blocks, so progress
                // matching works whichever device answers.
                NewSequenceNumber();
                configBlockDataList.Add(new ConfigBlockImpedanceMonitoring(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, 
                    true, e.EnableAlarm, e.AveragingLength, ImpedanceMonitoringSpeakerTypes.Constant70V, false, imData.AssistedCommissioning, imData.CommissioningEnable, Project.IsTeltetiaReleaseVersion));
                if (amplifier.Secondary != null)
                {
                    configWaveformRemoteDataList.Add(new ConfigBlockImpedanceMonitoring(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, true, e.EnableAlarm, e.AveragingLength, ImpedanceMonitoringSpeakerTypes.Constant70V, false, imData.AssistedCommissioning, imData.CommissioningEnable, Project.IsTeltetiaReleaseVersion));
                }

                // Computed once and used in every start block of this request.
                float programmBackgroundAudioLevel = GetProgrammAudioLevel(e.BackgroundEffect,e.StimulusSource);
              
                for (int i = 0; i < liveBandControls.Count && i < e.Bands.Count; i++)
                {
                    ImpedanceMonitoringBandData impedanceMonitoringBandData = e.Bands[i];
                    configBlockDataList.Add(new ConfigBlockImpedanceMonitoringBand(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)i, impedanceMonitoringBandData.Enabled, impedanceMonitoringBandData.CentreFrequency, impedanceMonitoringBandData.BandWidth, impedanceMonitoringBandData.NominalImpedance, impedanceMonitoringBandData.Tolerance, Project.IsTeltetiaReleaseVersion));
                    if (amplifier.Secondary != null)
                    {
                        configWaveformRemoteDataList.Add(new ConfigBlockImpedanceMonitoringBand(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)i, impedanceMonitoringBandData.Enabled, impedanceMonitoringBandData.CentreFrequency, impedanceMonitoringBandData.BandWidth, impedanceMonitoringBandData.NominalImpedance, impedanceMonitoringBandData.Tolerance, Project.IsTeltetiaReleaseVersion));
                    }
                }
                // The device band count, not the event's band list, picks between the V1 and V2
                // start blocks.
                switch (ImpedanceMonitoringDefaultAndLimits.GetBandCount(amplifier.DeviceType))
                {
                    case 3:
                        switch (e.StimulusSource)
                        {
                            case ImpedanceMonitoringStimulusSource.PinkNoiseGenerator:
                                configBlockDataList.Add(new ConfigBlockImpedanceMonitoringManualTest(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest, programmBackgroundAudioLevel, e.PinkNoiselevel, -100f, -100f, -100f, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, e.TryAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.PinkNoiseGenerator, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST));
                                if (amplifier.Secondary != null)
                                {
                                    configWaveformRemoteDataList.Add(new ConfigBlockImpedanceMonitoringManualTest(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest, programmBackgroundAudioLevel, e.PinkNoiselevel, -100f, -100f, -100f, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, e.TryAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.PinkNoiseGenerator, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST));
                                }
                                break;
                            case ImpedanceMonitoringStimulusSource.ToneGenerator:
                                // Tone-generator tests need one level per band; with fewer than
                                // three levels (four on V2 devices) no start block is added, so
                                // only the monitoring and band blocks go out.
                                if (e.ToneGeneratorlevels.Count >= 3)
                                {
                                    configBlockDataList.Add(new ConfigBlockImpedanceMonitoringManualTest(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest, programmBackgroundAudioLevel, -100f, e.ToneGeneratorlevels[0], e.ToneGeneratorlevels[1], e.ToneGeneratorlevels[2], sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, e.TryAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.ToneGenerator, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST));
                                    if (amplifier.Secondary != null)
                                    {
                                        configWaveformRemoteDataList.Add(new ConfigBlockImpedanceMonitoringManualTest(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest, programmBackgroundAudioLevel, -100f, e.ToneGeneratorlevels[0], e.ToneGeneratorlevels[1], e.ToneGeneratorlevels[2], sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, e.TryAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.ToneGenerator, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST));
                                    }
                                }
                                break;
                            case ImpedanceMonitoringStimulusSource.ProgramAudio:
                                {
                                    configBlockDataList.Add(new ConfigBlockImpedanceMonitoringManualTest(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest,
                                        programmBackgroundAudioLevel, -100f, -100f, -100f, -100f, sequenceMeteringNumber,
                                        ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, e.TryAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.ProgramAudio, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST));
                                    if (amplifier.Secondary != null)
                                    {
                                        configWaveformRemoteDataList.Add(new ConfigBlockImpedanceMonitoringManualTest(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest,
                                        programmBackgroundAudioLevel, -100f, -100f, -100f, -100f, sequenceMeteringNumber,
                                        ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, e.TryAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.ProgramAudio, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST));

                                    }
                                    break;
                                }
                        }
                        break;
                    case 4:
                        {
                            switch (e.StimulusSource)
                            {
                                case ImpedanceMonitoringStimulusSource.PinkNoiseGenerator:
                                    {
                                        configBlockDataList.Add(new ConfigBlockImpedanceMonitoringV2ManualTest(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest,
                                            programmBackgroundAudioLevel, e.PinkNoiselevel, -100f, -100f, -100f, -100f, sequenceMeteringNumber,
                                            ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, e.TryAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.PinkNoiseGenerator, Project.IsTeltetiaReleaseVersion));
                                        if (amplifier.Secondary != null)
                                        {
                                            configWaveformRemoteDataList.Add(new ConfigBlockImpedanceMonitoringV2ManualTest(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest,
                                             programmBackgroundAudioLevel, e.PinkNoiselevel, -100f, -100f, -100f, -100f, sequenceMeteringNumber,
                                             ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, e.TryAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.PinkNoiseGenerator, Project.IsTeltetiaReleaseVersion));
                                        }
                                        break;
                                    }

                                case ImpedanceMonitoringStimulusSource.ToneGenerator:
                                    {
                                        if (e.ToneGeneratorlevels.Count >= 4)
                                        {
                                            configBlockDataList.Add(new ConfigBlockImpedanceMonitoringV2ManualTest(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest,
                                            programmBackgroundAudioLevel, -100f, e.ToneGeneratorlevels[0], e.ToneGeneratorlevels[1], e.ToneGeneratorlevels[2], e.ToneGeneratorlevels[3], sequenceMeteringNumber,
                                            ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, e.TryAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.ToneGenerator, Project.IsTeltetiaReleaseVersion));
                                            if (amplifier.Secondary != null)
                                            {
                                                configWaveformRemoteDataList.Add(new ConfigBlockImpedanceMonitoringV2ManualTest(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest,
                                                programmBackgroundAudioLevel, -100f, e.ToneGeneratorlevels[0], e.ToneGeneratorlevels[1], e.ToneGeneratorlevels[2], e.ToneGeneratorlevels[3], sequenceMeteringNumber,
                                                ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, e.TryAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.ToneGenerator, Project.IsTeltetiaReleaseVersion));
                                            }
                                        }
                                        break;
                                    }
                                case ImpedanceMonitoringStimulusSource.ProgramAudio:
                                    {
                                        configBlockDataList.Add(new ConfigBlockImpedanceMonitoringV2ManualTest(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest,
                                            programmBackgroundAudioLevel, -100f, -100f, -100f, -100f, -100f, sequenceMeteringNumber,
                                            ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, e.TryAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.ProgramAudio, Project.IsTeltetiaReleaseVersion));
                                        if (amplifier.Secondary != null)
                                        {
                                            configWaveformRemoteDataList.Add(new ConfigBlockImpedanceMonitoringV2ManualTest(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest,
                                            programmBackgroundAudioLevel, -100f, -100f, -100f, -100f, -100f, sequenceMeteringNumber,
                                            ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, e.TryAudioFirst, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.ProgramAudio, Project.IsTeltetiaReleaseVersion));

                                        }
                                        break;
                                    }

                            }
                        }
                        break;
                }

            }

            // Nothing is sent while the network service is restricted. When the secondary exists
            // and its chassis is active only its list is sent; otherwise only the primary list
            // goes to this amplifier, so one request never reaches both devices.
            if (!NetworkService.IsRestricted)
            {
                if (amplifier.Secondary != null && DeviceService.IsChassisActive(amplifier.Secondary.World.Id, amplifier.Secondary.GetDeviceTypeId()))
                {
                    if (configWaveformRemoteDataList.Count > 0)
                    {
                        new LiveControlSetAction(amplifier.Secondary.World.Id, amplifier.Secondary.GetDeviceTypeId(), configWaveformRemoteDataList).ExecuteAsync();
                    }
                }
                else if (configBlockDataList.Count > 0)
                {
                    new LiveControlSetAction(amplifier.World.Id, deviceTypeId, configBlockDataList).ExecuteAsync();
                }
            }
        }

        /// <summary>
        /// Restarts the stimulus at a new level while the characterisation dialog runs. Pink noise
        /// gets the level in its own slot; the tone generator gets the same level for all three or
        /// four tones. Program audio first is passed as false here.
        /// </summary>
        private void OnAutoCharacterisationLevelChanged(object sender, LevelEventArgs e)
        {
            DeviceTypeId deviceTypeId = amplifier.GetDeviceTypeId();
            ConfigBlockImpedanceMonitoringManualTest configBlockImpedanceMonitoringManualTest = null;
            ConfigBlockImpedanceMonitoringManualTest configBlockImpedanceMonitoringManualTestRemote = null;
            AmplifierOutputChannel channel = liveImpedanceMonitoringControl.SelectedOutputChannel;
            if (channel != null)
            {
                ImpedanceMonitoringData imData = channel.ImpedanceMonitoringData;
                NewSequenceNumber();

                // A level change with program audio as stimulus matches neither case below and
                // builds no block.
                float programmBackgroundAudioLevel = GetProgrammAudioLevel(e.BackgroundEffect, e.Stimulus);

                switch (e.Stimulus)
                {
                    case ImpedanceMonitoringStimulusSource.PinkNoiseGenerator:
                        {
                            // Exactly three bands uses the V1 block; any other count uses the V2
                            // block.
                            if (ImpedanceMonitoringDefaultAndLimits.GetBandCount(amplifier.DeviceType) == 3)
                            {
                                configBlockImpedanceMonitoringManualTest = new ConfigBlockImpedanceMonitoringManualTest(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest, programmBackgroundAudioLevel, e.Level, -100f, -100f, -100f, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, false, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.PinkNoiseGenerator, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST);
                                if (amplifier.Secondary != null)
                                {
                                    configBlockImpedanceMonitoringManualTestRemote = new ConfigBlockImpedanceMonitoringManualTest(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest, programmBackgroundAudioLevel, e.Level, -100f, -100f, -100f, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, false, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.PinkNoiseGenerator, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST);
                                }
                            }
                            else
                            {
                                configBlockImpedanceMonitoringManualTest = new ConfigBlockImpedanceMonitoringV2ManualTest(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest, programmBackgroundAudioLevel, e.Level, -100f, -100f, -100f, -100f, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, false, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.PinkNoiseGenerator, Project.IsTeltetiaReleaseVersion);
                                if (amplifier.Secondary != null)
                                {
                                    configBlockImpedanceMonitoringManualTestRemote = new ConfigBlockImpedanceMonitoringV2ManualTest(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest, programmBackgroundAudioLevel, e.Level, -100f, -100f, -100f, -100f, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, false, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.PinkNoiseGenerator, Project.IsTeltetiaReleaseVersion);
                                }
                            }
                            break;
                        }
                    case ImpedanceMonitoringStimulusSource.ToneGenerator:
                        {
                            if (ImpedanceMonitoringDefaultAndLimits.GetBandCount(amplifier.DeviceType) == 3)
                            {
                                configBlockImpedanceMonitoringManualTest = new ConfigBlockImpedanceMonitoringManualTest(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest, programmBackgroundAudioLevel, -100f, e.Level, e.Level, e.Level, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, false, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.ToneGenerator, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST);
                                if (amplifier.Secondary != null)
                                {
                                    configBlockImpedanceMonitoringManualTestRemote = new ConfigBlockImpedanceMonitoringManualTest(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest, programmBackgroundAudioLevel, -100f, e.Level, e.Level, e.Level, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, false, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.ToneGenerator, Project.IsTeltetiaReleaseVersion, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST);
                                }
                            }
                            else
                            {
                                configBlockImpedanceMonitoringManualTest = new ConfigBlockImpedanceMonitoringV2ManualTest(deviceTypeId.DeviceType, deviceTypeId.DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest, programmBackgroundAudioLevel, -100f, e.Level, e.Level, e.Level, e.Level, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, false, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.ToneGenerator, Project.IsTeltetiaReleaseVersion);
                                if (amplifier.Secondary != null)
                                {
                                    configBlockImpedanceMonitoringManualTestRemote = new ConfigBlockImpedanceMonitoringV2ManualTest(amplifier.Secondary.DeviceType, amplifier.Secondary.GetDeviceTypeId().DeviceId, 0, (byte)(channel.ChannelId - 1), ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest, programmBackgroundAudioLevel, -100f, e.Level, e.Level, e.Level, e.Level, sequenceMeteringNumber, ImpedanceMonitoringDefaultAndLimits.MinTestPeriod, ImpedanceMonitoringDefaultAndLimits.MaxTestPeriod, imData.SuspendForHighPriorityAudio, false, ImpedanceMonitoringDefaultAndLimits.ProgrammAudioPeriod, ImpedanceMonitoringStimulusSource.ToneGenerator, Project.IsTeltetiaReleaseVersion);
                                }
                            }
                            break;
                        }
                }
            }

            // Routing matches OnStopTest: an active secondary first, otherwise this amplifier.
            if (amplifier.Secondary != null && DeviceService.IsChassisActive(amplifier.Secondary.World.Id, amplifier.Secondary.GetDeviceTypeId()))
            {
                new LiveControlSetAction(amplifier.Secondary.World.Id, amplifier.Secondary.GetDeviceTypeId(), configBlockImpedanceMonitoringManualTestRemote).ExecuteAsync();
            }
            else
            {
                new LiveControlSetAction(amplifier.World.Id, deviceTypeId, configBlockImpedanceMonitoringManualTest).ExecuteAsync();
            }
        }

        /// <summary>
        /// The stop is sent before band editing is re-enabled and the playing flag cleared.
        /// </summary>
        private void OnStopStimulus(object sender, EventArgs e)
        {
            OnStopTest(this, EventArgs.Empty);
            EnableBandModifications(true, true);
            StimulusPlaying = false;
        }

        /// <summary>
        /// Builds start arguments from the selected channel's stored data and hands them to
        /// OnStartTest. The flag is set before the channel check, so it is true even when nothing
        /// is selected.
        /// </summary>
        private void OnStartStimulus(object sender, StartStimulusEventArgs e)
        {
            StimulusPlaying = true;
            AmplifierOutputChannel selectedChannel = liveImpedanceMonitoringControl.SelectedOutputChannel;
            if (selectedChannel != null)
            {
                // One tone level per band editor, -100 for disabled bands. Example: bands on, off,
                // on give level0, -100, level2.
                List<float> toneLevels = new List<float>();
                ImpedanceMonitoringData imData = selectedChannel.ImpedanceMonitoringData;
                for (int i = 0; i < liveBandControls.Count; i++)
                {
                    if (imData.Bands[i].Enabled == true)
                    {
                        toneLevels.Add(imData.Bands[i].ToneGeneratorLevel);
                    }
                    else
                    {
                        toneLevels.Add(-100f);
                    }
                }
                StimulusSourceEventArgs stimulusSourceEventArgs = null;

                switch (e.ManualTestMode)
                {
                    case StartStimulusEventArgs.Mode.PerformStimulus:
                        {
                            // PerformStimulus locks band editing while leaving each editor's chart
                            // enabled, and runs with alarms and program-audio-first off.
                            EnableBandModifications(false, true);
                            stimulusSourceEventArgs = new StimulusSourceEventArgs(imData.StimulusSource,
                                imData.BackgroundEffect, imData.Bands, imData.SchedulePinkNoiseLevel, toneLevels,
                                false, imData.AveragingLengthInSamples,false);
                        }
                        break;

                    // ScheduledQuickStart uses the channel's alarm and program-audio-first
                    // settings and leaves band editing alone.
                    case StartStimulusEventArgs.Mode.ScheduledQuickStart:
                        {
                            stimulusSourceEventArgs = new StimulusSourceEventArgs(imData.StimulusSource,
                                imData.BackgroundEffect, imData.Bands, imData.SchedulePinkNoiseLevel, toneLevels,
                                imData.EnableAlarms, imData.AveragingLengthInSamples, liveImpedanceMonitoringControl.SelectedOutputChannel.ImpedanceMonitoringData.ProgramAudioFirst);
                        }
                        break;
                }

                OnStartTest(this, stimulusSourceEventArgs);
            }
        }

        /// <summary>
        /// Switching channels: change and accessibility events are suppressed while every
        /// controller stops, drops its metering and moves to the new channel. Scaling is then
        /// reapplied for the new channel, chart bands are redrawn and the all-disabled flag
        /// refreshed.
        /// </summary>
        private void OnChannelChanged(object sender, ChannelChangedEventArgs e)
        {
            ignoreModifiedEvents = true;
            ignoreChannelAccessibilityEvent = true;
            SetImpedanceScaling(false);
            bool liveControlTxSaved = LiveControlTxEnabled;
            foreach (LiveMeterMultiChannelController liveMultiChannelController in liveMultiChannelControllers)
            {
                liveMultiChannelController.StopLiveControl();
                liveMultiChannelController.ResetMetering();
                liveMultiChannelController.SetChannel(e.Channel);
            }
            // The stored scaling follows the new channel and is also used by SetBandDefaults.
            bool lowImpedance = IsSelectedChannelLowImpedance();
            // The stored scaling follows the selected channel's impedance. It was reset to normal
            // above, so it is applied again for every channel.
            lowImpedanceScaling = lowImpedance;
            SetImpedanceScaling(lowImpedanceScaling);
            for (int i = 0; i < liveBandControls.Count; i++ )
            {
                UpdateBandInMainChart(i);
            }
           
            UpdateAllBandsDisabledStatus();
            ignoreChannelAccessibilityEvent = false;
            // The transmit state saved at the start is applied again so the band editors and the
            // card agree after the switch.
            LiveControlTxEnabled = liveControlTxSaved;
            // Controllers flush buffered metering and resume only after the editors and chart
            // reflect the new channel.
            foreach (LiveMeterMultiChannelController liveMultiChannelController in liveMultiChannelControllers)
            {
                liveMultiChannelController.SendMeteringBuffer();
                liveMultiChannelController.ResumeLiveControl();
            }
            ignoreModifiedEvents = false;
        }

        /// <summary>
        /// Band editing is allowed only when the channel is accessible, commissioning is enabled
        /// and no test runs; each editor's chart follows accessibility alone. The frequency chart
        /// needs accessibility and transmission on.
        /// </summary>
        private void OnChannelAccessibilityChanged(object sender, ChannelAccessibleEventArgs e)
        {
            if (!ignoreChannelAccessibilityEvent && liveImpedanceMonitoringControl.SelectedOutputChannel != null)
            {
                EnableBandModifications(e.Accessible && e.CommissioningEnabled && !e.TestInProgress, e.Accessible);

                impedanceFrequencyDiagram.Enabled = e.Accessible && LiveControlTxEnabled;
                if (!impedanceFrequencyDiagram.Enabled)
                {
                    impedanceFrequencyDiagram.TestIndicationText = Teltetia.Resource.Resources.IdImpedanceMonitoringDisabled;
                }
                else
                {
                    // When the chart comes back from the disabled message it is cleared to the
                    // waiting state, so old impedances are not shown as current.
                    if (impedanceFrequencyDiagram.TestIndicationText == Teltetia.Resource.Resources.IdImpedanceMonitoringDisabled)
                    {
                        ResetMeteringData();
                    }
                }
            }
        }

        private void OnChannelStimulusChanged(object sender, ChannelStimulusEventArgs e)
        {
            foreach (LiveCtrlBand liveBandControl in liveBandControls)
            {
                liveBandControl.StimulusSource = e.Stimulus;
            } 
        }

        /// <summary>
        /// Reacts to per-channel property changes subscribed in SetControlDetail; other property
        /// names are ignored.
        /// </summary>
        protected virtual void OnChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch ( e.PropertyName )
            {
                case "Failover":
                    UpdateIgnoredChannel();
                    break;
                case "Zone":
                case "EmergencyZone":
                    // A zone edit marks the configuration as changed, shows the overlay at once
                    // while transmission is on and recomputes the ignored channels.
                    zoneChanged = true;
                    if (LiveControlTxEnabled)
                    {
                        ShowConfigurationNotMatching(true);
                    }
                    UpdateIgnoredChannel();
                    break;
                case "OutputChannelType":
                    UpdateIgnoredChannel();
                    break;
            }
        }

        /// <summary>
        /// Uses NetworkedAmplifierProcessorManager.IsLowImpedance on the selected channel; false
        /// when no channel is selected.
        /// </summary>
        private bool IsSelectedChannelLowImpedance()
        {
            bool result = false;
            AmplifierOutputChannel selectedChannel = null;
            selectedChannel = liveImpedanceMonitoringControl.SelectedOutputChannel;
            if (selectedChannel != null)
            {
                result = NetworkedAmplifierProcessorManager.IsLowImpedance(selectedChannel.Impedance);
            }
            return result;
        }

        /// <summary>
        /// User edits are ignored while ignoreModifiedEvents is set, as during a channel switch. An
        /// edit from a band editor redraws that band and refreshes the all-disabled flag before
        /// Changed is raised; edits from the card only raise Changed.
        /// </summary>
        private void OnControlValueChanged(object sender, EventArgs e)
        {
            if (!ignoreModifiedEvents)
            {
                LiveCtrlBand liveBandControl = sender as LiveCtrlBand;
                if (liveBandControl != null)
                {
                    UpdateBandInMainChart(liveBandControl.BandIndex);
                    UpdateAllBandsDisabledStatus();
                }
                OnChanged();
            }
        }
        /// <summary>
        /// The card is told when no band is enabled, which includes the case with no band editors
        /// at all.
        /// </summary>
        protected void UpdateAllBandsDisabledStatus()
        {
            bool allBandsDisabled = true;
            foreach (LiveCtrlBand band in liveBandControls)
            {
                if (band.BandEnabled == true)
                {
                    allBandsDisabled = false;
                    break;
                }
            }
            liveImpedanceMonitoringControl.AllBandsDisabled = allBandsDisabled;
        }

        /// <summary>
        /// enable governs each editor and the dragging of bands on the frequency chart; chartEnable
        /// governs only each editor's own chart.
        /// </summary>
        private void EnableBandModifications(bool enable, bool chartEnable)
        {
            foreach (LiveCtrlBand band in liveBandControls)
            {
                band.Enabled = enable;
                band.EnabledChart = chartEnable;
            }
            impedanceFrequencyDiagram.BlockBandMoving = !enable;
        }

        #endregion EventHandles

        #region Overrides

        /// <summary>
        /// Centres the splitter at half height, then at runtime adds the overlay to the parent so
        /// it can cover this panel; a parent must exist by the time OnLoad runs. The z-order
        /// follows whatever visibility was set before loading.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            splitter.SplitPosition = Height / 2;
            if (!DesignMode)
            {
                Parent.Controls.Add(notConfigPanel);
                notConfigPanel.Dock = DockStyle.Fill;

                if (notConfigPanel.Visible)
                {
                    notConfigPanel.BringToFront();
                }
                else
                {
                    notConfigPanel.SendToBack();
                }
            }
        }

        /// <summary>
        /// Re-centres the splitter only when the form's window state changes, such as maximise or
        /// restore, so a dragged split survives ordinary resizes. windowState starts at Normal, the
        /// enum default, so the first change away from Normal triggers.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            Form form = FindForm();
            if (form != null && form.WindowState != windowState)
            {
                splitter.SplitPosition = Height / 2;
                windowState = form.WindowState;
            }
        }

        /// <summary>
        /// Entry point for metering of a known channel: full V1 and V2 readings and partial V2
        /// readings go to their typed overloads; any other type or failed cast returns false.
        /// </summary>
        public bool SetMeteringData(BaseMeteringData data, int channel)
        {

            MeteringDataTypes type = data.DataType;
            switch (type)
            {
                case MeteringDataTypes.ImpedanceMonitoringData:
                case MeteringDataTypes.ImpedanceMonitoringDataV2:
                    {
                        ImpedanceMonitoringBaseMeteringData impedanceMonitoringData = data as ImpedanceMonitoringBaseMeteringData;
                        if (impedanceMonitoringData != null)
                        {
                            return SetMeteringData(impedanceMonitoringData, channel);
                        }
                        break;
                    }
                case MeteringDataTypes.ImpedanceMonitoringPartialDataV2:
                    {
                        ImpedanceMonitoringPartialMeteringDataV2 impedancePartialMonitoringData = data as ImpedanceMonitoringPartialMeteringDataV2;
                        if (impedancePartialMonitoringData != null)
                        {
                            return SetMeteringData(impedancePartialMonitoringData, channel);
                        }
                        break;
                    }
            }
            return false;
        }

        /// <summary>
        /// Updates the chart only for the selected channel when its monitoring is on and the
        /// reading's channel matches the card's live channel.
        /// </summary>
        private void SetBaseImpedanceMonitoringMeteringData(ImpedanceMonitoringBaseMeteringData impedanceMonitoringData, int channel)
        {
            AmplifierOutputChannel selectedOutputChannel = liveImpedanceMonitoringControl.SelectedOutputChannel;
            if (selectedOutputChannel != null && selectedOutputChannel.ImpedanceMonitoringData.EnableMonitoring && channel == liveImpedanceMonitoringControl.ImpedanceMonitoringLiveController.GetLiveControlChannel())
            {
                // With a test done or running, impedances from ImpedanceStartIndex up are copied
                // when the reading fits the chart, and scaling is updated with true once the test
                // has stopped.
                if (impedanceMonitoringData.TestCount > 0 || impedanceMonitoringData.TestInProgress == true)
                {
                    if (impedanceMonitoringData.Impedance.Count <= impedanceFrequencyDiagram.DataSource.Count)
                    {
                        impedanceFrequencyDiagram.DataSourceValuesChanging = true;
                        for (int i = impedanceMonitoringData.ImpedanceStartIndex; i < impedanceMonitoringData.Impedance.Count; i++)
                        {
                            impedanceFrequencyDiagram.DataSource[i].Impedance = impedanceMonitoringData.Impedance[i];
                        }
                        impedanceFrequencyDiagram.DataSourceValuesChanging = false;
                        impedanceFrequencyDiagram.UpdateScaling(!impedanceMonitoringData.TestInProgress);
                    }
                }
                else
                {
                    // Without any test the chart is zeroed and its scale reset to 1.
                    impedanceFrequencyDiagram.DataSourceValuesChanging = true;
                    for (int i = 0; i < impedanceFrequencyDiagram.DataSource.Count; i++)
                    {
                        impedanceFrequencyDiagram.DataSource[i].Impedance = 0.0f;
                    }
                    impedanceFrequencyDiagram.DataSourceValuesChanging = false;
                    impedanceFrequencyDiagram.SetMaxImpedanceScaling(1);
                }
                // Progress goes to an open characterisation dialog only when the reading carries
                // the dialog's sequence number and its stimulus matches the dialog's current
                // phase; tone progress during a pink-noise phase is dropped.
                if (impedanceMeasurementDialog != null)
                {
                    if (impedanceMonitoringData.AutocharacterisationSequenceNumber == sequenceMeteringNumber)
                    {
                        if ((impedanceMonitoringData.StimulsSource == ImpedanceMonitoringStimulusSource.PinkNoiseGenerator && impedanceMeasurementDialog.TestStatus == ImpedanceMeasurementDialog.Status.PerformPinkNoise) ||
                            (impedanceMonitoringData.StimulsSource == ImpedanceMonitoringStimulusSource.ToneGenerator && impedanceMeasurementDialog.TestStatus == ImpedanceMeasurementDialog.Status.PerformToneGenerator))
                        {
                            impedanceMeasurementDialog.SetProgress(impedanceMonitoringData.DataConvergeProgress);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Non-impedance readings do not replace the stored one: the last impedance reading for the
        /// channel takes the new TestInProgress and is replayed, so the chart keeps its last curve.
        /// channel must be a ChannelId registered in SetControlDetail, because the dictionary
        /// indexer throws otherwise. Returns true on every path.
        /// </summary>
        private bool SetMeteringData(ImpedanceMonitoringBaseMeteringData impedanceMonitoringData, int channel)
        {
            if (!IsImpedanceMetering(impedanceMonitoringData))
            {
                if (lastImpedanceBaseMeteringDataList[channel] != null)
                {
                    lastImpedanceBaseMeteringDataList[channel].TestInProgress = impedanceMonitoringData.TestInProgress;
                    // The stored reading passed the impedance check when saved, so this recursive
                    // call takes the impedance path below and recurses no further.
                    SetMeteringData(lastImpedanceBaseMeteringDataList[channel], channel);
                }
                return true;
            }
            // The in-progress state is recomputed before storing, so the stored and replayed
            // readings carry the combined V2 result.
            impedanceMonitoringData.TestInProgress = IsTestInProgress(impedanceMonitoringData);
            lastImpedanceBaseMeteringDataList[channel] = impedanceMonitoringData;
            SetBaseImpedanceMonitoringMeteringData(impedanceMonitoringData, channel);
            UpdateTestMeteringStatusInChart(impedanceMonitoringData);
            liveImpedanceMonitoringControl.TestInProgress = impedanceMonitoringData.TestInProgress;

            // A change from running to stopped with at least one completed test writes the chart
            // to a log file when the command-line option asks for it.
            if (previousTestInProgress == true && impedanceMonitoringData.TestInProgress == false && 
                impedanceMonitoringData.TestCount > 0)
            {
                //Write IM to log file
                if (Program.CommandLineArguments.WriteIMLog)
                    WriteLog(channel);
            }

            previousTestInProgress = impedanceMonitoringData.TestInProgress;

            // The device's report overrides the local StimulusPlaying flag on every impedance
            // reading.
            if (!impedanceMonitoringData.TestInProgress)
            {
                StimulusPlaying = false;
            }
            else
            {
                StimulusPlaying = true;
            }
            return true;
        }

        /// <summary>
        /// For V2 readings a test counts as finished only when the reading says so and every
        /// buffered partial reading for the channel has arrived and is not running. Example:
        /// reading not running, buffer holding two entries, one still null: the result is true.
        /// With no buffer entry for the channel the result is also true. V1 readings are taken at
        /// face value.
        /// </summary>
        private bool IsTestInProgress(ImpedanceMonitoringBaseMeteringData impedanceMonitoringData)
        {
            if (impedanceMonitoringData.DataType == MeteringDataTypes.ImpedanceMonitoringDataV2)
            {
                if (impedanceMonitoringData.TestInProgress)
                {
                    return true;
                }
                else if (impdeanceMeteringMultiChannelController.ImpedanceMonitoringPartialMeteringDataBuffer.ContainsKey(impedanceMonitoringData.ChannelNumber))
                {
                    foreach (KeyValuePair<int, ImpedanceMonitoringPartialMeteringDataV2> keyValue in impdeanceMeteringMultiChannelController.ImpedanceMonitoringPartialMeteringDataBuffer[impedanceMonitoringData.ChannelNumber])
                    {
                        if (keyValue.Value == null)
                        {
                            return true;
                        }
                        if (keyValue.Value.TestInProgress)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                return true;
            }
            else
            {
                return impedanceMonitoringData.TestInProgress;
            }
        }

        /// <summary>
        /// Partial V2 readings are drawn only when a full reading is stored for the selected
        /// channel showing a test done or running. Impedances land at their offset:
        /// ImpedanceStartIndex 10 with five values fills chart points 10 to 14. Returns true on
        /// every path.
        /// </summary>
        private bool SetMeteringData(ImpedanceMonitoringPartialMeteringDataV2 impedancePartialMonitoringData, int channel)
        {
            AmplifierOutputChannel selectedOutputChannel = liveImpedanceMonitoringControl.SelectedOutputChannel;
            if (selectedOutputChannel != null && selectedOutputChannel.ImpedanceMonitoringData.EnableMonitoring && channel == liveImpedanceMonitoringControl.ImpedanceMonitoringLiveController.GetLiveControlChannel())
            {
                if (lastImpedanceBaseMeteringDataList.ContainsKey((int)selectedOutputChannel.ChannelId))
                {
                    ImpedanceMonitoringBaseMeteringData impedanceMonitoringData = lastImpedanceBaseMeteringDataList[(int)selectedOutputChannel.ChannelId];
                    if (impedanceMonitoringData != null)
                    {
                        if (impedanceMonitoringData.TestCount > 0 || impedanceMonitoringData.TestInProgress == true)
                        {
                            impedanceFrequencyDiagram.DataSourceValuesChanging = true;
                            if (ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(amplifier.DeviceType) != null)
                            {
                                for (int i = impedancePartialMonitoringData.ImpedanceStartIndex; i < impedancePartialMonitoringData.ImpedanceStartIndex + impedancePartialMonitoringData.Impedances.Count; i++)
                                {
                                    impedanceFrequencyDiagram.DataSource[i].Impedance = impedancePartialMonitoringData.Impedances[i - impedancePartialMonitoringData.ImpedanceStartIndex];
                                }
                            }
                            impedanceFrequencyDiagram.DataSourceValuesChanging = false;
                            impedanceFrequencyDiagram.UpdateScaling(!impedanceMonitoringData.TestInProgress);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Clears every chart impedance to 0, shows the waiting text in black and resets the scale
        /// to 1, inside a DataSourceValuesChanging bracket.
        /// </summary>
        public void ResetMeteringData()
        {
            
            impedanceFrequencyDiagram.DataSourceValuesChanging = true;
            for (int i = 0; i < impedanceFrequencyDiagram.DataSource.Count; i++)
            {
                impedanceFrequencyDiagram.DataSource[i].Impedance = 0.0f;
            }
            impedanceFrequencyDiagram.TestIndicationText = Teltetia.Resource.Resources.IdWaitingForData;
            impedanceFrequencyDiagram.TitleColor = System.Drawing.Color.Black;
            impedanceFrequencyDiagram.ImpedanceLineColor = System.Drawing.Color.Black;
            impedanceFrequencyDiagram.AutoscalingYAxisLabelVisible = false;
            impedanceFrequencyDiagram.SetMaxImpedanceScaling(1);
             
            impedanceFrequencyDiagram.DataSourceValuesChanging = false;
        }

        /// <summary>
        /// Writes the chart's copy text to a CSV file, only for the selected, monitored live
        /// channel. Any failure is printed to the console and otherwise swallowed.
        /// </summary>
        private void WriteLog(int channel)
        {
            AmplifierOutputChannel selectedOutputChannel = liveImpedanceMonitoringControl.SelectedOutputChannel;

            if (selectedOutputChannel != null && selectedOutputChannel.ImpedanceMonitoringData.EnableMonitoring && channel == liveImpedanceMonitoringControl.ImpedanceMonitoringLiveController.GetLiveControlChannel())
            {
                try
                {
                    string filePath = GetLogFilePath(channel);
                    // An existing file of the same name is deleted first, so the Append mode below
                    // always starts an empty file.
                    if (File.Exists(filePath)) File.Delete(filePath);
                    StreamWriter file = new StreamWriter(@File.Open(filePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
                    String el = impedanceFrequencyDiagram.GetCopyText();
                    file.Write(el);
                    file.Flush();
                    file.Close();
                }
                catch (Exception exc)
                {
                    Console.WriteLine("IM Test Log File Warning!");
                    if (exc.Message != null)
                        Console.WriteLine(exc.Message);
                }
            }
        }

        /// <summary>
        /// Builds the log path in the directory of Project.LogPath from the world ID, device type
        /// string, amplifier ID in hexadecimal, local time to the second and the channel. Example:
        /// amplifier ID 26 appears as 0x1A and channel 2 adds _CH_2 before .csv. Two tests on one
        /// channel within the same second map to the same name.
        /// </summary>
        public string GetLogFilePath(int channel)
        {
            string Path = System.IO.Path.GetDirectoryName(Project.LogPath);
            char separator = System.IO.Path.DirectorySeparatorChar;
            Path = Path + separator;
            DateTime now = DateTime.Now;

            return Path + String.Format("World_{0}_{1}_0x{2}_D_{3}", amplifier.World.Id, amplifier.GetDeviceTypeString(), amplifier.Id.ToString("X"), DateTime.Now.ToString("yyyy_MM_dd_T_HH_mm_ss")) + "_IMTest" + String.Format("_CH_{0}", channel) + ".csv";
        }

        #endregion Overrides
    }
}
