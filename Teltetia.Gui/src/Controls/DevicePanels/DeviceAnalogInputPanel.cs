/*
 * Edits up to four analog input channels of a device: per-channel gain meter knobs and phantom
 * power switches, plus one EQ editor, one compressor/limiter editor and one final trim knob that
 * show whichever channel is selected. SetControlDetail loads a list of AmplifierInputChannel into
 * the controls and selects channel 0, and SelectedIndexChanged later reloads the shared editors
 * for another channel. Edits in the shared editors are written into that list at once by event
 * handlers, while gain and phantom values are copied back only when SetEntityDetail runs.
 * GetLiveControlBlocksToSendImmediately turns the whole list into config blocks, addressing gain,
 * phantom and trim by channel 1–4 and EQ and dynamics by channel 5–8.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Devices;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.Metering;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// User control used to edit the settings of a device's analog inputs
    /// </summary>
    public partial class DeviceAnalogInputPanel : DevicePanelAmplifierBase
    {
        /// <summary>
        /// Holds the very list passed to SetControlDetail, not a copy, so every write-back from
        /// this panel changes the caller's list.
        /// </summary>
        private List<AmplifierInputChannel> dataSource;

        // list of all controls so they can be enabled or disable as a group
        private LiveCtrlMeterKnobMultiChannel[] meterControlArray;
        /// <summary>
        /// Parallel to meterControlArray: index i is channel i + 1 in both, and
        /// SetLiveControlTxEnabled indexes this array with the meter array's length, so both must
        /// stay the same size.
        /// </summary>
        private LivePhantomPowerControl[] phantomPowerControlArray;

        // meter highlighing
        private Color normalBackColor;
        /// <summary>
        /// Background of the selected channel's meter; all other meters are reset to
        /// normalBackColor, which LayoutControl captures.
        /// </summary>
        private Color highlightColor = Color.Salmon;

        /// <summary>
        /// InitializeComponent must run first because AddControlsToArray reads the controls it
        /// creates.
        /// </summary>
        public DeviceAnalogInputPanel()
        {
            InitializeComponent();
            AddControlsToArray();
        }

        //= CONSTRUCTION ========================================================

        #region Construction

        private void AddControlsToArray()
        {
            dynamicsControl.LiveControlType = LiveFloatingPointDynamicsControl.LiveTypes.Standard;
            biquadEqControl.LiveControlType = LiveFloatingPointRoomEqControl.LiveTypes.Standard;

            // The knob inside each meter control is switched to mic pre-gain mode, so moving it
            // addresses the mic pre-gain block of its channel.
            deviceMeterKnob1.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.MicPreGain;
            deviceMeterKnob2.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.MicPreGain;
            deviceMeterKnob3.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.MicPreGain;
            deviceMeterKnob4.GetLiveCtrlKnob().LiveControlMode = LiveCtrlHandleKnob.LiveTypes.MicPreGain;

            meterControlArray = new LiveCtrlMeterKnobMultiChannel[4];
            meterControlArray[0] = deviceMeterKnob1;
            meterControlArray[1] = deviceMeterKnob2;
            meterControlArray[2] = deviceMeterKnob3;
            meterControlArray[3] = deviceMeterKnob4;

            // Tag carries the zero-based channel index that the double-click handler reads back
            // with an int cast, so it must stay a boxed int.
            meterControlArray[0].Tag = 0;
            meterControlArray[1].Tag = 1;
            meterControlArray[2].Tag = 2;
            meterControlArray[3].Tag = 3;

            phantomPowerControlArray = new LivePhantomPowerControl[4];
            phantomPowerControlArray[0] = phantom1Checkbox;
            phantomPowerControlArray[1] = phantom2Checkbox;
            phantomPowerControlArray[2] = phantom3Checkbox;
            phantomPowerControlArray[3] = phantom4Checkbox;
        }

        #endregion

        //= INTERFACE ===========================================================

        #region Interface

        // DATA ==================================================================

        #region Data
        private void PopulateDspControls(int index)
        {
            // Dynamics Control
            bool eventsEnabled = dynamicsControl.LiveControlTxEnabled;
            // Transmission is turned off while channel values are pushed in and the saved flag is
            // restored afterwards, so loading a channel leaves the editor in whatever transmit
            // state SetLiveControlTxEnabled last set.
            dynamicsControl.LiveControlTxEnabled = false;

            dynamicsControl.Ratio = dataSource[index].CompLimitRatio;
            dynamicsControl.AttackTime = dataSource[index].CompLimitAttack;
            dynamicsControl.ReleaseTime = dataSource[index].CompLimitRelease;
            dynamicsControl.Threshold = dataSource[index].CompLimitThreshold;
            dynamicsControl.DynamicsEnabled = dataSource[index].CompLimitEnabled;
            dynamicsControl.SoftKnee = dataSource[index].CompLimitSoftKnee;

            dynamicsControl.LiveControlTxEnabled = eventsEnabled;

            // Eq Control
            eventsEnabled = biquadEqControl.LiveControlTxEnabled;
            biquadEqControl.LiveControlTxEnabled = false;

            // The editor is emptied and refilled from the channel's BiquadEqs array, with layout
            // suspended during the rebuild and any preset selection cleared once the new channel's
            // filters are shown.
            biquadEqControl.SuspendLayout();
            biquadEqControl.ClearEqs();
            biquadEqControl.AddEqs(dataSource[index].BiquadEqs);
            biquadEqControl.ResumeLayout();
            biquadEqControl.ClearPresetSelection();

            biquadEqControl.LiveControlTxEnabled = eventsEnabled;

            eventsEnabled = finalTrimKnob.LiveControlTxEnabled;
            finalTrimKnob.LiveControlTxEnabled = false;
            // The knob also takes the channel's control handle and the panel's World, so later
            // trim changes belong to the selected channel.
            finalTrimKnob.Value = dataSource[index].FinalTrim;
            finalTrimKnob.ControlHandle = dataSource[index].FinalTrimControlHandle;
            finalTrimKnob.World = World;
            finalTrimKnob.LiveControlTxEnabled = eventsEnabled;
        }

        /// <summary>
        /// Central channel switch, used by the combo handler, the meter double-click and
        /// SetControlDetail; index is zero-based and must be valid for both meterControlArray and
        /// dataSource. IgnoreModifiedEvents stays set for the whole switch, so writing the combos'
        /// SelectedIndex does not re-enter through OnChannelComboSelectedIndexChanged and the
        /// change events raised while repopulating do not copy values back into the cache. Example:
        /// index 1 highlights deviceMeterKnob2, sets both combos to the second entry and passes
        /// live channel 2.
        /// </summary>
        private void SelectedIndexChanged(int index)
        {
            IgnoreModifiedEvents = true;

            // remove hightlight from all
            for (int i = 0; i < meterControlArray.Length; i++)
            {
                meterControlArray[i].BackColor = normalBackColor;
            }

            // except current
            meterControlArray[index].BackColor = highlightColor;

            // Both combos are kept in step because the change handlers read the current channel
            // from combo 1 only.
            deviceChannelSelectComboBoxPanel1.SelectedIndex = index;
            deviceChannelSelectComboBoxPanel2.SelectedIndex = index;

            // Live-control channels start at 1, so zero-based index 1 becomes channel 2, which
            // SetControlDeviceTypeForLiveControl maps to 6 for EQ and dynamics and 2 for trim.
            SetControlDeviceTypeForLiveControl(World.Id, DeviceTypeId, index + 1);
            PopulateDspControls(index);

            IgnoreModifiedEvents = false;
        }

        /// <summary>
        /// Fills both combos with labels like "&lt;channel text&gt; : &lt;channel name&gt;";
        /// entries for the first two channels are always added, so at least two are expected, and
        /// the third and fourth are added only when the list holds more than two.
        /// </summary>
        private void FillChannelCombos()
        {
            deviceChannelSelectComboBoxPanel1.Clear();
            deviceChannelSelectComboBoxPanel1.Add(String.Format("{0} : {1}", Resources.IdChannel1, dataSource[0].Name));
            deviceChannelSelectComboBoxPanel1.Add(String.Format("{0} : {1}", Resources.IdChannel2, dataSource[1].Name));
            if (dataSource.Count > 2)
            {
                deviceChannelSelectComboBoxPanel1.Add(String.Format("{0} : {1}", Resources.IdChannel3, dataSource[2].Name));
                deviceChannelSelectComboBoxPanel1.Add(String.Format("{0} : {1}", Resources.IdChannel4, dataSource[3].Name));
            }

            deviceChannelSelectComboBoxPanel2.Clear();
            deviceChannelSelectComboBoxPanel2.Add(String.Format("{0} : {1}", Resources.IdChannel1, dataSource[0].Name));
            deviceChannelSelectComboBoxPanel2.Add(String.Format("{0} : {1}", Resources.IdChannel2, dataSource[1].Name));
            if (dataSource.Count > 2)
            {
                deviceChannelSelectComboBoxPanel2.Add(String.Format("{0} : {1}", Resources.IdChannel3, dataSource[2].Name));
                deviceChannelSelectComboBoxPanel2.Add(String.Format("{0} : {1}", Resources.IdChannel4, dataSource[3].Name));
            }
        }

        /// <summary>
        /// Copies the six compressor/limiter settings from the editor into the channel at index;
        /// skipped while a channel is being loaded so the load cannot write values back.
        /// </summary>
        private void AssignDynamicControlValuesToCache(int index)
        {
            if (!IgnoreModifiedEvents)
            {
                dataSource[index].CompLimitRatio = dynamicsControl.Ratio;
                dataSource[index].CompLimitAttack = dynamicsControl.AttackTime;
                dataSource[index].CompLimitRelease = dynamicsControl.ReleaseTime;
                dataSource[index].CompLimitThreshold = dynamicsControl.Threshold;
                dataSource[index].CompLimitEnabled = dynamicsControl.DynamicsEnabled;
                dataSource[index].CompLimitSoftKnee = dynamicsControl.SoftKnee;
            }
        }

        /// <summary>
        /// Same pattern for the final trim value and its control handle.
        /// </summary>
        private void AssignFinalTrimValuesToCache(int index)
        {
            if (!IgnoreModifiedEvents)
            {
                dataSource[index].FinalTrim = finalTrimKnob.Value;
                dataSource[index].FinalTrimControlHandle = finalTrimKnob.ControlHandle;
            }
        }

        #endregion
        // CONTROLS ==============================================================

        #region Controls

        protected override void LayoutControl()
        {
            // Each gain knob takes its range and step from the Dsp amplifier input constants and
            // hides the infinity position.
            deviceMeterKnob1.TopText = Resources.IdCh1;
            deviceMeterKnob1.KnobMin = Dsp.AmpInputChannelGainMinimum;
            deviceMeterKnob1.KnobMax = Dsp.AmpInputChannelGainMaximum;
            deviceMeterKnob1.KnobIncrement = Dsp.AmpInputChannelGainStepSize;
            deviceMeterKnob1.KnobShowInfinity = false;

            deviceMeterKnob2.TopText = Resources.IdCh2;
            deviceMeterKnob2.KnobMin = Dsp.AmpInputChannelGainMinimum;
            deviceMeterKnob2.KnobMax = Dsp.AmpInputChannelGainMaximum;
            deviceMeterKnob2.KnobIncrement = Dsp.AmpInputChannelGainStepSize;
            deviceMeterKnob2.KnobShowInfinity = false;

            deviceMeterKnob3.TopText = Resources.IdCh3;
            deviceMeterKnob3.KnobMin = Dsp.AmpInputChannelGainMinimum;
            deviceMeterKnob3.KnobMax = Dsp.AmpInputChannelGainMaximum;
            deviceMeterKnob3.KnobIncrement = Dsp.AmpInputChannelGainStepSize;
            deviceMeterKnob3.KnobShowInfinity = false;

            deviceMeterKnob4.TopText = Resources.IdCh4;
            deviceMeterKnob4.KnobMin = Dsp.AmpInputChannelGainMinimum;
            deviceMeterKnob4.KnobMax = Dsp.AmpInputChannelGainMaximum;
            deviceMeterKnob4.KnobIncrement = Dsp.AmpInputChannelGainStepSize;
            deviceMeterKnob4.KnobShowInfinity = false;

            // Captured before any highlight is applied; if SelectedIndexChanged ran earlier, the
            // meters would be reset to the default Color value instead.
            normalBackColor = deviceMeterKnob1.BackColor;

            biquadEqControl.PresetDirectoryName = SettingsService.ApplicationSettings.Environment.PresetLocation;

            generalTab.NavTextId = Resources.IdGeneralMenu;
            generalTab.NavIconId = ImageService.GetBitmap24x24("general24.bmp");

            propertyTabPage1.NavTextId = Resources.IdFilters;
            propertyTabPage1.NavIconId = ImageService.GetBitmap24x24("eq24.bmp");

            propertyTabPage2.NavTextId = Resources.IdDynamics;
            propertyTabPage2.NavIconId = ImageService.GetBitmap24x24("compressor24.bmp");

            gbPhantom.Text = Resources.IdPhantomPower;

            for (int i = 0; i < phantomPowerControlArray.Length; i++)
            {
                // The resource is a format string whose placeholder gets the one-based channel
                // number, e.g. i = 0 fills in 1.
                phantomPowerControlArray[i].Text = String.Format(Resources.IdChannelPhantomPower, i + 1);
            }

            // Replaces the designer range of -24 to 12 with -24 to 0 and turns infinity off.
            finalTrimKnob.MinValue = -24;
            finalTrimKnob.MaxValue = 0;
            finalTrimKnob.ShowInfinity = false;
            finalTrimKnob.LiveControlMode = LiveCtrlHandleKnob.LiveTypes.LevelTrim;
        }

        protected override void AttachEventHandlers()
        {
            // Channel selections and Controls
            for (int i = 0; i < meterControlArray.Length; i++)
            {
                // Gain and phantom changes only flag the panel as modified; their values reach
                // dataSource when SetEntityDetail is called.
                meterControlArray[i].ValueChanged += OnModified;
                meterControlArray[i].DoubleClick += OnDeviceAnalogInputPanelDoubleClick;
            }

            for (int i = 0; i < phantomPowerControlArray.Length; i++)
            {
                phantomPowerControlArray[i].CheckedChanged += OnModified;
            }

            // Dynamics and Eq
            dynamicsControl.DynamicsChanged += OnDynamicsControlChanged;
            // EQ, dynamics and trim changes instead go straight into the cache for the selected
            // channel through their own handlers.
            biquadEqControl.EqChanged += OnEqControlChanged;

            // Both combos share one handler, which takes the index from whichever combo raised the
            // event.
            deviceChannelSelectComboBoxPanel1.SelectedIndexChanged += OnChannelComboSelectedIndexChanged;
            deviceChannelSelectComboBoxPanel2.SelectedIndexChanged += OnChannelComboSelectedIndexChanged;
            finalTrimKnob.ValueChanged += OnFinalTrimValueChanged;
        }

        #endregion
        // EVENT HANDLERS ========================================================

        #region Event Handlers

        private void OnDynamicsControlChanged(object sender, EventArgs e)
        {
            // Assigne to data model
            int index = deviceChannelSelectComboBoxPanel1.SelectedIndex;
            // The cache write is guarded inside the helper; the modified notification is also
            // suppressed while a channel is loading.
            AssignDynamicControlValuesToCache(index);
            if (!IgnoreModifiedEvents) OnModified(sender, e);
        }

        /// <summary>
        /// Stores a new array of the editor's filters into the selected channel unless a channel is
        /// loading; unlike the dynamics and trim handlers, OnModified is raised in both cases.
        /// </summary>
        private void OnEqControlChanged(object sender, EventArgs e)
        {
            // Assign to data model
            if (!IgnoreModifiedEvents)
            {
                int index = deviceChannelSelectComboBoxPanel1.SelectedIndex;
                dataSource[index].BiquadEqs = biquadEqControl.GetEqsAsList().ToArray();
            }
            OnModified(sender, e);
        }

        /// <summary>
        /// Matches the knob's ValueChanged signature; the source and value arguments are not used
        /// and the value is read from the knob itself.
        /// </summary>
        private void OnFinalTrimValueChanged(object sender, EventSource src, double d)
        {
            // Assigne to data model
            int index = deviceChannelSelectComboBoxPanel1.SelectedIndex;
            AssignFinalTrimValuesToCache(index);
            if (!IgnoreModifiedEvents) OnModified(sender, EventArgs.Empty);
        }

        private void OnChannelComboSelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns during SelectedIndexChanged, whose own writes to SelectedIndex would
            // otherwise start another channel switch.
            if (IgnoreModifiedEvents)
                return;

            // Relies on the event's sender being a ComboBox.
            ComboBox c = (ComboBox) sender;

            SelectedIndexChanged(c.SelectedIndex);
        }

        private void OnDeviceAnalogInputPanelDoubleClick(object sender, EventArgs e)
        {
            LiveCtrlMeterKnobMultiChannel k = (LiveCtrlMeterKnobMultiChannel) sender;
            // Tag is the zero-based index set in AddControlsToArray, so double-clicking the third
            // meter selects index 2.
            int index = (int) k.Tag;
            SelectedIndexChanged(index);
        }

        #endregion

        #endregion
        //= PROPERTIES ==========================================================

        #region Properties

        public List<AmplifierInputChannel> DataSource
        {
            // Returns the same list the panel edits, including any values already written back.
            get { return dataSource; }
        }

        public DeviceChannelSelectComboBoxPanel DeviceChannelSelectComboBoxPanel1
        {
            get { return deviceChannelSelectComboBoxPanel1; }
        }

        public DeviceChannelSelectComboBoxPanel DeviceChannelSelectComboBoxPanel2
        {
            get { return deviceChannelSelectComboBoxPanel2; }
        }

        #endregion
        //= FUNCTIONS============================================================

        #region Functions

        public void SetLiveControlTxEnabled(bool enabled)
        {
            // One loop covers both arrays, using the shared index i for meter and phantom of the
            // same channel.
            for (int i = 0; i < meterControlArray.Length; i++)
            {
                meterControlArray[i].LiveControlTxEnabled = enabled;
                phantomPowerControlArray[i].LiveControlTxEnabled = enabled;
            }

            dynamicsControl.LiveControlTxEnabled = enabled;
            biquadEqControl.LiveControlTxEnabled = enabled;
            finalTrimKnob.LiveControlTxEnabled = enabled;
        }

        /// <summary>
        /// channel is one-based; EQ and dynamics use channel + 4 and trim uses channel, so channel
        /// 1 gives 5, 5 and 1, matching the i + 5 and i + 1 used in
        /// GetLiveControlBlocksToSendImmediately.
        /// </summary>
        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId devId, int channel)
        {
            dynamicsControl.SetControlDeviceTypeForLiveControl(worldId, devId, channel + 4);
            biquadEqControl.SetControlDeviceTypeForLiveControl(worldId, devId, channel + 4);
            finalTrimKnob.SetControlDeviceTypeForLiveControl(worldId, devId, channel);
        }

        /// <summary>
        /// Addresses all four meters and phantom switches as channels 1 to 4, whether or not they
        /// are visible.
        /// </summary>
        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId devId)
        {
            for (int i = 0; i < meterControlArray.Length; i++)
            {
                // True indexes start at 1
                int trueIndex = i + 1;

                meterControlArray[i].SetControlDeviceTypeForLiveControl(worldId, devId, trueIndex);
                phantomPowerControlArray[i].SetControlDeviceTypeForLiveControl(worldId, devId, trueIndex);
            }
        }

        // LIVE CONTROL BLOCKS ===================================================

        #region Live Control Functions

        public void SetLiveControlBlock(int channel, ConfigBlockFloatingPointDSPRoomEQ block)
        {
            // A block is applied only when it targets the channel the editor is currently bound
            // to; blocks for other channels are dropped.
            if (channel == biquadEqControl.GetLiveControlChannel())
                biquadEqControl.SetLiveControl(block);
        }

        public void SetLiveControlBlock(int channel, ConfigBlockFloatingPointDSPCompressorLimiter block)
        {
            if (channel == dynamicsControl.GetLiveControlChannel())
                dynamicsControl.SetLiveControl(block);
        }

        public void SetLiveControlBlock(int channel, ConfigBlockDSPLevelTrim block)
        {
            if (channel == finalTrimKnob.GetLiveControlChannel())
                finalTrimKnob.SetLiveControl(block);
        }

        public void SetLiveControlBlock(int channel, ConfigBlockDSPMicPreGain block)
        {
            // Converts the one-based channel to an array index; a channel outside 1–4, e.g. 5
            // giving index 4, raises the caught exception and nothing is applied.
            int index = channel - 1;
            try
            {
                meterControlArray[index].SetLiveControl(block);
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        public void SetLiveControlBlock(int channel, ConfigBlockMicPhantomPower block)
        {
            // Same one-based mapping and out-of-range handling as the mic pre-gain overload.
            int index = channel - 1;
            try
            {
                phantomPowerControlArray[index].SetLiveControl(block);
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        #endregion

        #region Virtual Functions

        /// <summary>
        /// Releases the handlers held by the four meter knobs and the trim knob, then detaches this
        /// panel's trim handler.
        /// </summary>
        public override void ReleaseEventHandlers()
        {
            deviceMeterKnob1.ReleaseEventHandlers();
            deviceMeterKnob2.ReleaseEventHandlers();
            deviceMeterKnob3.ReleaseEventHandlers();
            deviceMeterKnob4.ReleaseEventHandlers();
            finalTrimKnob.ReleaseEventHandlers();
            finalTrimKnob.ValueChanged -= OnFinalTrimValueChanged;
        }

        #endregion


        // CONTROL CHANNEL CONTROL ===============================================

        #region Data Control

        // SET CHANNEL CONFIG ====================================================

        #region Config

        public void SetControlDetail(List<AmplifierInputChannel> dataSource)
        {
            // The list is stored before anything reads it; all meters and phantom switches are
            // hidden, then only the first dataSource.Count are shown and loaded, so with two
            // channels the third and fourth stay hidden.
            this.dataSource = dataSource;

            HideAllMeters();
            HideAllPhantomPower();
            FillChannelCombos();

            for (int i = 0; i < dataSource.Count; i++)
            {
                meterControlArray[i].Visible = true;
                meterControlArray[i].World = World;
                meterControlArray[i].KnobValue = dataSource[i].InputGainTrim;
                meterControlArray[i].ControlHandle = dataSource[i].InputTrimControlHandle;

                phantomPowerControlArray[i].Visible = true;
                phantomPowerControlArray[i].Checked = dataSource[i].PhantomPower;
            }

            // Runs last so the shared editors load channel 1 and its meter is highlighted; it
            // needs at least one channel in the list.
            SelectedIndexChanged(0);
        }

        /// <summary>
        /// Copies gain, gain control handle and phantom state back into the list; EQ, dynamics and
        /// trim are already written by the change handlers.
        /// </summary>
        public void SetEntityDetail()
        {
            for (int i = 0; i < dataSource.Count; i++)
            {
                dataSource[i].InputGainTrim = meterControlArray[i].KnobValue;
                dataSource[i].InputTrimControlHandle = meterControlArray[i].ControlHandle;
                dataSource[i].PhantomPower = phantomPowerControlArray[i].Checked;
            }
        }

        #endregion

        // SET CONTROLS ==========================================================

        #region Set Control Detail

        public void HideAllMeters()
        {
            for (int i = 0; i < meterControlArray.Length; i++)
            {
                meterControlArray[i].Visible = false;
            }
        }

        public void HideAllPhantomPower()
        {
            for (int i = 0; i < phantomPowerControlArray.Length; i++)
            {
                phantomPowerControlArray[i].Visible = false;
            }
        }

        /// <summary>
        /// Shows all four meters regardless of how many channels the list holds.
        /// </summary>
        public void ShowAllMeters()
        {
            for (int i = 0; i < meterControlArray.Length; i++)
            {
                meterControlArray[i].Visible = true;
            }
        }

        #endregion

        // LIVE CONTROL FUNCTIONS ================================================

        #region Live Control

        public List<ConfigBlockLiveControl> GetLiveControlBlocksToSendImmediately(DeviceTypeId deviceId)
        {
            // Builds blocks in a fixed order: per channel, gain and phantom at i + 1, then EQ and
            // compressor at i + 5, and afterwards all trims at i + 1. With two channels that is
            // gain1, phantom1, EQ5, comp5, gain2, phantom2, EQ6, comp6, trim1, trim2.
            List<ConfigBlockLiveControl> retVal = new List<ConfigBlockLiveControl>();

            for (int i = 0; i < dataSource.Count; i++)
            {
                retVal.Add(meterControlArray[i].Knob.GetLiveControlConfigBlockForDevice(deviceId, i + 1));
                retVal.Add(phantomPowerControlArray[i].GetLiveControlConfigBlockForDevice(deviceId, i + 1));

                byte index = (byte) (i + 5);

                ConfigBlockFloatingPointDSPRoomEQ bFpRoomEQ;
                // The selected channel's EQ is read from the editor rather than from the cache,
                // so the block always reflects what the editor currently shows.
                if (i == deviceChannelSelectComboBoxPanel1.SelectedIndex)
                {
                    bFpRoomEQ = new ConfigBlockFloatingPointDSPRoomEQ(biquadEqControl.GetEqsAsList(), deviceId.DeviceType, deviceId.DeviceId, index, Project.IsTeltetiaReleaseVersion);
                }
                else
                {
                    // Channels not shown in the editor take their EQ from the cached array, copied
                    // into a new list for the block.
                    bFpRoomEQ = new ConfigBlockFloatingPointDSPRoomEQ(new List<Devices.DspStructures.BiquadEq>(dataSource[i].BiquadEqs), deviceId.DeviceType, deviceId.DeviceId, index, Project.IsTeltetiaReleaseVersion);
                }
                retVal.Add(bFpRoomEQ);

                // Compressor values come from the cache for every channel, converted from double
                // to float for the block.
                ConfigBlockFloatingPointDSPCompressorLimiter bFpComp = new ConfigBlockFloatingPointDSPCompressorLimiter(
                    dataSource[i].CompLimitSoftKnee,
                    dataSource[i].CompLimitEnabled,
                    (float) dataSource[i].CompLimitRatio,
                    (float) dataSource[i].CompLimitThreshold,
                    (float) dataSource[i].CompLimitAttack,
                    (float) dataSource[i].CompLimitRelease,
                    deviceId.DeviceType, deviceId.DeviceId, index, Project.IsTeltetiaReleaseVersion);
                retVal.Add(bFpComp);
            }

            for (int i = 0; i < dataSource.Count; i++)
            {
                // Trim blocks use the cached FinalTrim and one-based channels, Convert.ToByte
                // turning i = 0 into 1.
                ConfigBlockDSPLevelTrim bFt = new ConfigBlockDSPLevelTrim(
                    dataSource[i].FinalTrim,
                    deviceId.DeviceType, deviceId.DeviceId, Convert.ToByte(i + 1), Project.IsTeltetiaReleaseVersion);

                retVal.Add(bFt);
            }

            return retVal;
        }

        #endregion

        // METERING ==============================================================

        #region Metering

        public void SetMeteringData(SimpleMeteringData data)
        {
            // Updates all four meters, hidden ones included, reading one-based channels relative
            // to nominal with the amplifier input headroom.
            for (int i = 0; i < meterControlArray.Length; i++)
            {
                // Channels start at 1.
                int channel = i + 1;
                meterControlArray[i].MeterValue = data.GetFloatingPointMeterChannelValueAsDecibelsRelativeToNominal(channel, Dsp.AmpInputChannelHeadroom);
            }
        }

        public void ResetAllMeters()
        {
            for (int i = 0; i < meterControlArray.Length; i++)
            {
                // Sets every meter, visible or not, to -100.
                meterControlArray[i].MeterValue = -100d;
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
