/*
 * Links an AGC settings panel to a device: edits in the inner control go out as live control
 * updates to the main device and each redundant device, and incoming AGC metering is shown on
 * gain, noise-floor, input and SNR meters plus active and limiter flags.
 * SetControlDeviceTypeForLiveControl supplies the world, device and channel that OnChanged and
 * GetLiveControlConfigBlock use, so it should run before transmit is enabled. Device blocks arrive
 * through SetLiveControl, which is moved onto the UI thread. The idle meter readings come from
 * tick points read in OnLoad, and ResetMeteringData and the AGC-disabled branches of
 * SetMeteringData use them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Teltetia.Network;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;
using Teltetia.Network.Config;
using Teltetia.Network.Metering;
using Teltetia.Devices;
using Teltetia.BusinessLayer;
using Teltetia.Core;

namespace Teltetia.Gui.Controls.LiveControl
{
    public partial class LiveCtrlAGCDynamics : UserControl, ILiveController, IMeteringControl, IRedundantDeviceLiveController
    {

        /// <summary>
        /// Set only from a byte parameter, so the byte cast in OnChanged loses nothing.
        /// </summary>
        private int worldId;
        /// <summary>
        /// Left at its default until SetControlDeviceTypeForLiveControl runs;
        /// GetLiveControlConfigBlock builds its block for this device.
        /// </summary>
        private DeviceTypeId deviceId;
        /// <summary>
        /// Used for outgoing updates only; SetMeteringData reads its own channel argument instead.
        /// </summary>
        private int channel;
        /// <summary>
        /// Starts false, so nothing is sent to a device until an owner enables transmit.
        /// </summary>
        private bool txEnabled;
        /// <summary>
        /// Only stored here; starts true, meaning no value is waiting to be pushed to the device.
        /// </summary>
        private bool isDeviceUpdated;

        /// <summary>
        /// GetRedundantLiveControlDevices hands out this same list, so changes a caller makes to it
        /// change which devices OnChanged updates.
        /// </summary>
        private List<DeviceTypeId> redundantDevices;
        /// <summary>
        /// Lowest tick value of each meter, read on load; used as the idle reading while AGC is off
        /// or metering is reset.
        /// </summary>
        private double minTickGainValue;
        private double minTickNoiseFloorValue;
        private double minTickInputValue;
        private double minTickSnrValue;

        /// <summary>
        /// Raised for every change in the inner control, including changes applied from a device
        /// block, whether or not transmit is on.
        /// </summary>
        public event EventHandler ValueChanged;

        public LiveCtrlAGCDynamics()
        {
            InitializeComponent();

            this.txEnabled = false;
            this.isDeviceUpdated = true;
            // Every edit in the inner control, whatever its source, runs through OnChanged.
            agcControl.Changed += new EventHandler(OnChanged);
            this.redundantDevices = new List<DeviceTypeId>();
            // These stay 0 until OnLoad reads the tick points.
            this.minTickGainValue = 0;
            this.minTickNoiseFloorValue = 0;
            this.minTickInputValue = 0;
            this.minTickSnrValue = 0;
        }

        /// <summary>
        /// SetMeteringData and ResetMeteringData write the meters and flags through this property.
        /// </summary>
        public AgcControl AGCDynamicsControl
        {
            get
            {
                return this.agcControl;
            }
        }

        public bool LiveControlTxEnabled
        {
            get
            {
                return txEnabled;
            }
            // Turning transmit off also drops the meters to their idle readings.
            set
            {
                txEnabled = value;
                if (!txEnabled)
                {
                    ResetMeteringData();
                }
            }
        }

        #region Implementation of IMeteringControl

        /// <summary>
        /// While AGC is disabled, every shown value is forced to its idle reading, and true is
        /// still returned so the data is buffered and replayed once AGC is enabled.
        /// </summary>
        public bool SetMeteringData(BaseMeteringData data, int channel)
        {
            // Each handled type casts data to SimpleMeteringData, so data of these types in any
            // other class makes the cast throw InvalidCastException.
            switch (data.DataType)
            {
                case MeteringDataTypes.AGCActive:
                    if (this.agcControl.AGCDynamicsEnabled)
                    {
                        this.AGCDynamicsControl.AGCActive = ((SimpleMeteringData)data).GetChannelActive(channel);
                    }
                    else
                    {
                        this.AGCDynamicsControl.AGCActive = false;
                    }
                    return true;
                case MeteringDataTypes.AGCLimiterActive:
                    if (this.agcControl.AGCDynamicsEnabled)
                    {
                        this.AGCDynamicsControl.LimiterActive = ((SimpleMeteringData)data).GetChannelActive(channel);
                    }
                    else
                    {
                        this.AGCDynamicsControl.LimiterActive = false;
                    }
                    return true;
                // This metering data type is not displayed
                case MeteringDataTypes.AGCInputMeteringOut:
                    // Returning true still lets a caller buffer this data, even though nothing is
                    // drawn.
                    return true;
                case MeteringDataTypes.AGCSmoothedLinearGain:
                    if (this.agcControl.AGCDynamicsEnabled)
                    {
                        this.AGCDynamicsControl.GainMeter.Value = ((SimpleMeteringData)data).GetFloatingPointMeterChannelValueAsDecibelsRelativeToNominal(channel, 0d);
                    }
                    else
                    {
                        this.AGCDynamicsControl.GainMeter.Value = this.minTickGainValue;
                    }
                    return true;
                case MeteringDataTypes.AGCNoiseFloorIdle:
                    if (this.agcControl.AGCDynamicsEnabled)
                    {
                        this.AGCDynamicsControl.NoiseFloorMeter.Value = ((SimpleMeteringData)data).GetFloatingPointMeterChannelValueAsDecibelsRelativeToNominal(channel, 0d);
                    }
                    else
                    {
                        this.AGCDynamicsControl.NoiseFloorMeter.Value = this.minTickNoiseFloorValue;
                    }
                    return true;
                case MeteringDataTypes.AGCSideChainMeterOut:
                    if (this.agcControl.AGCDynamicsEnabled)
                    {
                        // No nominal offset is passed here, unlike the gain and noise-floor cases.
                        double newInput = ((SimpleMeteringData)data).GetFloatingPointMeterChannelValueAsDecibelsRelativeToNominal(channel);
                        // SNR uses the last noise-floor reading, so it lags until fresh
                        // noise-floor data arrives; for example, an input of -20 and a noise floor
                        // of -60 give an SNR of 40.
                        double noiseFloor = this.AGCDynamicsControl.NoiseFloorMeter.Value;
                        this.AGCDynamicsControl.InputMeter.Value = newInput;
                        this.AGCDynamicsControl.SnrMeter.Value = newInput - noiseFloor;
                    }
                    else
                    {
                        this.AGCDynamicsControl.InputMeter.Value = this.minTickInputValue;
                        this.AGCDynamicsControl.SnrMeter.Value = this.minTickSnrValue;
                    }
                    return true;
            }
            // False for any other type, such as impedance data, so a caller that buffers only
            // accepted data keeps none of it.
            return false;
        }

        /// <summary>
        /// Clears only what is displayed; the AGC settings and enabled flag are left as they are.
        /// </summary>
        public void ResetMeteringData()
        {
            this.AGCDynamicsControl.GainMeter.Value = this.minTickGainValue;
            this.AGCDynamicsControl.NoiseFloorMeter.Value = this.minTickNoiseFloorValue;
            this.AGCDynamicsControl.InputMeter.Value = this.minTickInputValue;
            this.AGCDynamicsControl.SnrMeter.Value = this.minTickSnrValue;
            this.AGCDynamicsControl.AGCActive = false;
            this.AGCDynamicsControl.LimiterActive = false;
        }

        #endregion

        /// <summary>
        /// ValueChanged fires for every change, but the device is updated only while transmit is
        /// enabled.
        /// </summary>
        private void OnChanged(Object sender, EventArgs e)
        {
            // Handlers get this control as sender, not the inner control.
            if (ValueChanged != null)
                ValueChanged(this, e);

            if (!txEnabled)
                return;

            // Checked once for this control, so the redundant devices are updated exactly when the
            // main device is.
            if (LiveControlService.CanControlSendLiveControl(this))
            {
                // Passes this control itself along with the stored target; nothing from the event
                // arguments is sent.
                LiveControlService.UpdateLiveControlValue((byte)this.worldId, this.deviceId, this, 
                    LiveControlType.DSP_AGCDYNAMICS, this.channel);
                foreach (DeviceTypeId redundantDeviceId in redundantDevices)
                {
                    LiveControlService.UpdateLiveControlValue((byte)this.worldId, redundantDeviceId, this,
                        LiveControlType.DSP_AGCDYNAMICS, this.channel);
                }
            }
        }

        /// <summary>
        /// The tick points are read once the inner control has loaded; until then the idle readings
        /// are all 0.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // GetLowestVisibleValue returns an int that is widened to double; for ticks at -60,
            // -40 and 0 the idle gain reading is -60, and a meter without tick points idles at -1.
            this.minTickGainValue = GetLowestVisibleValue(this.agcControl.GainMeter);
            this.minTickNoiseFloorValue = GetLowestVisibleValue(this.agcControl.NoiseFloorMeter);
            this.minTickInputValue = GetLowestVisibleValue(this.agcControl.InputMeter);
            this.minTickSnrValue = GetLowestVisibleValue(this.agcControl.SnrMeter);
            // Drops the meters to their new idle readings at once, instead of leaving them at 0
            // until data arrives.
            ResetMeteringData();
        }

        #region IRedundantDeviceLiveController Members

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<DeviceTypeId> GetRedundantLiveControlDevices()
        {
            return this.redundantDevices;
        }
        /// <summary>
        /// Replaces any earlier entries, so exactly one redundant device remains.
        /// </summary>
        public void SetRedundantLiveControlDevice(DeviceTypeId redundantDevice)
        {
            this.redundantDevices.Clear();
            this.redundantDevices.Add(redundantDevice);
        }

        /// <summary>
        /// Copies the entries, so later changes to the argument list do not reach this control.
        /// </summary>
        public void SetRedundantLiveControlDevices(List<DeviceTypeId> redundantDevices)
        {
            this.redundantDevices.Clear();
            this.redundantDevices.AddRange(redundantDevices);
        }

        public void ClearRedundantLiveControlDevices()
        {
            this.redundantDevices.Clear();
        }

        /// <summary>
        /// Builds the block from the current UI settings, so the main and redundant units receive
        /// identical values apart from the device ID.
        /// </summary>
        public ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId deviceId, int chanReq)
        {
            // The enabled flag is read from agcControl.AGCDynamicsEnabled, separately from the
            // other settings in agcDynamics.
            AGCDynamics agcDynamics = agcControl.GetAgcDynamics();
            // Arguments must follow the constructor's parameter order; Convert.ToByte throws
            // OverflowException when chanReq is outside 0 to 255.
            ConfigBlockAGCDynamics config = new ConfigBlockAGCDynamics(agcControl.AGCDynamicsEnabled, agcDynamics.ThresholddBFullScale,
                                                                       agcDynamics.NoiseFloorSensitivitydB,
                                                                       agcDynamics.TargetLeveldBFullScale,
                                                                       agcDynamics.HoldTimeSamples,
                                                                       agcDynamics.MaximumRateSamples,
                                                                       agcDynamics.MaximumGainChangedB,
                                                                       agcDynamics.MaximumGainChangedBNegative,
                                                                       agcDynamics.LimiterThresholdLinear,
                                                                       agcDynamics.LimiterEnable,
                                                                       agcDynamics.VoicingSwitch,
                                                                       agcDynamics.NoiseFloorMinimumdBFullScale,
                                                                       deviceId.DeviceType,
                                                                       deviceId.DeviceId,
                                                                       Convert.ToByte(chanReq),
                                                                       Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
            return config;
        }

        /// <summary>
        /// Redundant units get their blocks through GetLiveControlConfigBlockForDevice with their
        /// own IDs.
        /// </summary>
        public ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            return GetLiveControlConfigBlockForDevice(this.deviceId, chanReq);
        }

        /// <summary>
        /// Marshalled to the UI thread; config is not checked for null, so the block must be a
        /// ConfigBlockAGCDynamics.
        /// </summary>
        public void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            // BeginInvoke returns at once, so the caller continues before the panel shows the new
            // values.
            if (this.InvokeRequired)
            {
                BeginInvoke(new LiveControlSetterDelegate(SetLiveControl), liveControlConfigBlock);
                return;
            }
            ConfigBlockAGCDynamics config = liveControlConfigBlock as ConfigBlockAGCDynamics;
            // A fresh object filled field by field, so any AGCDynamics member not copied below
            // keeps its default value.
            AGCDynamics agcDynamics = new AGCDynamics();
            agcDynamics.TargetLeveldBFullScale = config.TargetLeveldBFullScale;
            agcDynamics.ThresholddBFullScale = config.ThresholddBFullScale;
            agcDynamics.HoldTimeSamples = config.HoldTimeSamples;
            agcDynamics.MaximumGainChangedB = config.MaximumGainChangedB;
            agcDynamics.MaximumGainChangedBNegative = config.MaximumGainChangedBNegative;
            agcDynamics.MaximumRateSamples = config.MaximumRateSamples;
            agcDynamics.LimiterEnable = config.LimiterEnable;
            agcDynamics.VoicingSwitch = config.VoicingSwitch;
            agcDynamics.NoiseFloorSensitivitydB = config.NoiseFloorSensitivitydB;
            agcDynamics.LimiterThresholdLinear = config.LimiterThresholdLinear;
            agcDynamics.NoiseFloorMinimumdBFullScale = config.NoiseFloorMinimumdBFullScale;
            // The settings are applied before the enabled flag, so any handler that reacts to the
            // flag sees the new settings.
            agcControl.SetAgcDynamics(agcDynamics);
            agcControl.AGCDynamicsEnabled = config.Enabled;
        }

        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId id, int channel)
        {
            // No check is made; the values are used unchanged by later updates and config blocks.
            this.worldId = worldId;
            this.deviceId = id;
            this.channel = channel;
        }

        public int GetLiveControlChannel()
        {
            return this.channel;
        }

        public DeviceTypeId GetLiveControlDevice()
        {
            return this.deviceId;
        }

        /// <summary>
        /// False: this control drives a single channel at a time.
        /// </summary>
        public bool MultiChannelControl
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// This control only keeps the flag; LiveMeterMultiChannelController reads and sets it
        /// around channel changes.
        /// </summary>
        public bool IsDeviceLiveControlUpdated
        {
            get
            {
                return isDeviceUpdated;
            }
            set
            {
                isDeviceUpdated = value;
            }
        }

        #endregion

        /// <summary>
        /// Returns the smallest tick value, or -1 when the meter has no tick points.
        /// </summary>
        private int GetLowestVisibleValue(Teltetia.Gui.Controls.Meters.Meter meter)
        {
            // Stays -1 when the meter has no tick points, because the loop body never runs.
            int min = -1;
            for (int i = 0; i < meter.TickPoints.Count; i++)
            {
                TickPoint tickPoint = meter.TickPoints[i];
                // The first tick seeds the minimum whatever its sign, so scales made entirely of
                // negative values still give their true lowest point.
                if (i == 0)
                {
                    min = tickPoint.Value;
                }
                else
                {
                    if (min > tickPoint.Value)
                    {
                        min = tickPoint.Value;
                    }
                }
            }
            return min;
        }

    }
}
