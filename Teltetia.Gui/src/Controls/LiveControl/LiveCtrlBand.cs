using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Metering;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.BusinessLayer;
using Teltetia.Network.Threading;
using DevExpress.XtraCharts;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Resource;
using System.Drawing;
using System.ComponentModel;

namespace Teltetia.Gui.Controls.LiveControl
{
    /// <summary>
    /// Class to manage a live control band and all rendering functionality.
    /// </summary>
    public partial class LiveCtrlBand : BandControl, IMeteringControl, IRedundantDeviceLiveController
    {
        #region Private Member Variables

        private int worldId;
        private DeviceTypeId deviceId;
        private int channel;
        private int bandIndex;
        private bool txEnabled;
        private bool isDeviceUpdated;
        protected List<DeviceTypeId> redundantDevices;
        private List<ImpedanceMonitoringBandData> dataSource;
        private bool ignoreEvents;
        private ImpedanceMonitoringStimulusSource stimulsSource;
        private Color enabledChartTitleColor;

        #endregion

        #region Events

        /// <summary>
        /// Event fired when the form changes.
        /// </summary>
        public event System.EventHandler Changed;

        #endregion

        /// <summary>
        /// Constructor for the control.
        /// </summary>
        public LiveCtrlBand()
        {
            this.InitializeComponent();

            this.centerFrequencySpinEdit.DynamicOffset += OnDynamicCentreFrequencyOffset;
            this.bandWidthSpinEdit.Properties.MinValue = ImpedanceMonitoringDefaultAndLimits.MinBandWidth;
            this.bandWidthSpinEdit.Properties.MaxValue = ImpedanceMonitoringDefaultAndLimits.MaxBandWidth;

            this.nominalLevelSpinEdit.Properties.MinValue = 1;
            this.nominalLevelSpinEdit.Properties.MaxValue = 100;

            this.toleranceSpinEdit.Properties.MinValue = ImpedanceMonitoringDefaultAndLimits.BandMinTolerance;
            this.toleranceSpinEdit.Properties.MaxValue = ImpedanceMonitoringDefaultAndLimits.BandMaxTolerance;           

            this.toneLevelSpinEdit.Properties.MinValue = -100.0M;
            this.toneLevelSpinEdit.Properties.MaxValue = -6.0M;

            this.enabledChartTitleColor = this.chartControl.Titles[0].TextColor;

            this.channel = 0;
            this.bandIndex = 0;
            

            // Events stay ignored until SetControlDetail loads data, so designer-time value
            // changes are not sent live.
            this.ignoreEvents = true;
            this.txEnabled = false;
            this.UpdateCaptureButtonState();
            this.isDeviceUpdated = true;
            this.redundantDevices = new List<DeviceTypeId>();
            this.stimulsSource = ImpedanceMonitoringStimulusSource.PinkNoiseGenerator;

            this.Modified += this.OnChanged;
        }

        /// <summary>
        /// The device type ID.
        /// </summary>
        public DeviceTypeId DeviceTypeId
        {
            set
            {
                this.deviceId = value;
                // The tone level maximum depends on the device type, overriding the -6 dB default
                // set in the constructor.
                this.toneLevelSpinEdit.Properties.MaxValue = (decimal)ImpedanceMonitoringDefaultAndLimits.GetMaxToneLevel(this.deviceId.DeviceType);
            }
        }

        /// <summary>
        /// The minimum value for the centre frequency.
        /// </summary>
        public decimal CentreFrequencyMinimumValue
        {
            set { this.centerFrequencySpinEdit.Properties.MinValue = value; }
        }

        /// <summary>
        /// The maximum value for the centre frequency.
        /// </summary>
        public decimal CentreFrequencyMaximumValue
        {
            set { this.centerFrequencySpinEdit.Properties.MaxValue = value; }
        }

        /// <summary>
        /// Property to specify an enabled state of the control.
        /// </summary>
        public bool Enabled
        {
            set
            {
                this.topPanel.Enabled = value;
                this.mainToolStrip.Enabled = value;
                this.TabStop = value;
                this.UpdateControlsEnabledState();
            }
            get
            {
                return this.topPanel.Enabled;
            }
        }

        /// <summary>
        /// Property to enable or disable chart control.
        /// </summary>
        public bool EnabledChart
        {
            set
            {
                // The chart is shown only when the caller allows it, the band is enabled and live
                // transmission is on; titles and axes turn gray when it is off.
                this.chartControl.Enabled = value && this.enabledCheckEdit.Checked && this.txEnabled;
                this.chartControl.Series[0].Visible = value && this.enabledCheckEdit.Checked && this.txEnabled;
                this.nominalLevelLine.Visible = value && this.enabledCheckEdit.Checked && this.txEnabled;
                this.toleranceStrip.Visible = value && this.enabledCheckEdit.Checked && this.txEnabled;
                this.chartControl.Titles[0].TextColor = this.chartControl.Enabled ? this.enabledChartTitleColor :Color.Gray;
                Color axisEnabledColor = this.chartControl.Enabled ? Color.Black : Color.Gray;
                ((XYDiagram)this.chartControl.Diagram).AxisX.Color = axisEnabledColor;
                ((XYDiagram)this.chartControl.Diagram).AxisY.Color = axisEnabledColor;
                ((XYDiagram)this.chartControl.Diagram).AxisY.Label.TextColor = axisEnabledColor;
            }
        }

        /// <summary>
        /// The index of the band.
        /// </summary>
        public int BandIndex
        {
            get { return this.bandIndex; }
        }

        /// <summary>
        /// Implementation of ILiveController property.
        /// </summary>
        public bool LiveControlTxEnabled
        {
            get
            {
                return this.txEnabled;
            }
            set
            {
                this.txEnabled = value;
                if (!this.txEnabled)
                {
                    // Turning transmission off clears the chart, so old measurements are not left
                    // showing as if they were live.
                    this.ResetMeteringData();
                }

                this.UpdateControlsEnabledState();
            }
        }

        /// <summary>
        /// Gets the data model for this control.  This will be a reference to a list, and the index is the channel number - 1.
        /// </summary>
        public List<ImpedanceMonitoringBandData> DataSource
        {
            get
            {
                return this.dataSource;
            }
        }
        /// <summary>
        /// The stimulus source being used for impedance monitoring.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ImpedanceMonitoringStimulusSource StimulusSource
        {
            set
            {
                if (this.stimulsSource != value)
                {
                    // This order matters: the range is set first, then editor enablement, then the
                    // tone bandwidth, and the current value is re-applied to the range last.
                    this.stimulsSource = value;
                    this.AdjustCentreFrequencyRange();
                    this.UpdateControlsEnabledState();
                    this.UpdateBandwidthForStimulus();
                    this.centerFrequencySpinEdit.RefreshRangeValue();
                }
            }
        }

        /// <summary>
        /// Adds a range to ignore when values are dynamically increased or decreased.
        /// </summary>
        /// <param name="min">The starting point of the range to ignore.</param>
        /// <param name="max">The end point of the range to ignore.</param>
        public void AddIgnoredCentreFrequencyRange(decimal min, decimal max)
        {
            this.centerFrequencySpinEdit.AddIgnoreRange(min, max);
        }

        /// <summary>
        /// Sets the details of the band controls and sets the change of data handler.
        /// </summary>
        /// <param name="data">The data to utilise.</param>
        /// <param name="amplifierDataSource">The output channel data to use.</param>
        public void SetControlDetail(List<ImpedanceMonitoringBandData> data, List<AmplifierOutputChannel> amplifierDataSource, int bandIndex)
        {
            // Events are ignored while the editors are loaded, so filling them in does not write
            // back to the data source or send live values.
            this.ignoreEvents = true;
            this.dataSource = data;
            // Channel is fixed at 1 here; SetControlDetail therefore always starts on the first
            // output channel until SetControlDeviceTypeForLiveControl selects another.
            this.channel = 1;
            this.bandIndex = bandIndex;

            this.BandText = Resources.IdBand + " " + (bandIndex + 1).ToString();

            this.UpdateControls();

            foreach (AmplifierOutputChannel aoc in amplifierDataSource)
            {
                // Every output channel is watched, not only the current one, so the stored nominal
                // impedance of each channel is reset whenever its impedance class changes.
                aoc.PropertyChanged += this.OnChannelPropertyChanged;
            }

            // Set the nominal impedance range
            this.ignoreEvents = true;
            this.SetImpedanceRange(NetworkedAmplifierProcessorManager.IsLowImpedance(amplifierDataSource[this.channel - 1].Impedance), false);

            // Events are re-enabled only after the impedance range is set, so clamping the nominal
            // value to the new range does not count as a user edit.
            this.ignoreEvents = false;
        }

        /// <summary>
        /// Updates the friendly controls on the band.
        /// </summary>
        public void UpdateControls()
        {
            this.ignoreEvents = true;

            if (this.dataSource != null
                && this.dataSource.Count > (this.channel - 1)
                && this.channel > 0)
            {
                // The centre range is adjusted before the values are assigned, so the stored
                // centre frequency is checked against limits that match the stored bandwidth.
                ImpedanceMonitoringBandData val = this.dataSource[this.channel - 1];
                this.AdjustCentreFrequencyRange();
                this.enabledCheckEdit.Checked = val.Enabled;
                // Bandwidth is set before the centre frequency, because its change handler
                // recalculates the centre range.
                this.bandWidthSpinEdit.Value = (decimal)val.BandWidth;
                this.centerFrequencySpinEdit.Value = (decimal)val.CentreFrequency;
                this.nominalLevelSpinEdit.Value = Convert.ToDecimal(val.NominalImpedance);
                this.toleranceSpinEdit.Value = (decimal)val.Tolerance;
                this.toneLevelSpinEdit.Value = Convert.ToDecimal(val.ToneGeneratorLevel);

                this.DrawToleranceLinesInBandChart();

                this.RefreshChart();
            }

            this.ignoreEvents = false;
        }

        /// <summary>
        /// Writes the values from the friendly controls into the datasource.
        /// </summary>
        /// <param name="channelIndex">The channel which should be updated.</param>
        public void UpdateDataSource(int channelIndex)
        {
            if (this.dataSource != null
                && this.dataSource.Count > channelIndex
                && channelIndex >= 0)
            {
                ImpedanceMonitoringBandData val = this.dataSource[channelIndex];
                val.Enabled = this.enabledCheckEdit.Checked;
                // The casts assume the editors hold whole, non-negative values within range; their
                // MinValue settings keep these at 1 or above.
                val.BandWidth = (UInt32)this.bandWidthSpinEdit.Value;
                val.CentreFrequency = (UInt32)this.centerFrequencySpinEdit.Value;
                val.NominalImpedance = (float)this.nominalLevelSpinEdit.Value;
                val.Tolerance = (byte)this.toleranceSpinEdit.Value;

                val.ToneGeneratorLevel = (float)this.toneLevelSpinEdit.Value;
            }
        }

        /// <summary>
        /// Sets the band data for this band.
        /// </summary>
        /// <param name="data">The band data to use.</param>
        public void SetBandData(ImpedanceMonitoringBandData data)
        {
            if (this.dataSource != null
                && this.dataSource.Count > (this.channel - 1)
                && this.channel > 0)
            {
                // The stored entry is updated in place rather than replaced, so the caller's list
                // keeps the same object references.
                ImpedanceMonitoringBandData val = this.dataSource[this.channel - 1];
                val.Name = data.Name;
                val.Enabled = data.Enabled;
                val.BandWidth = data.BandWidth;
                val.CentreFrequency = data.CentreFrequency;
                val.NominalImpedance = data.NominalImpedance;
                val.Tolerance = data.Tolerance;
                val.ToneGeneratorLevel = data.ToneGeneratorLevel;

                this.UpdateControls();
            }
        }

        /// <summary>
        /// Sets the impedance range to be within acceptable ranges.
        /// </summary>
        /// <param name="isLowImpedance">If true, assume we are using low impedance, otherwise assume we are using high impedance.</param>
        /// <param name="setDefaultValue">True if when changing the impedance range we need to reset the value.</param>
        public void SetImpedanceRange(bool isLowImpedance, bool setDefaultValue = false)
        {
            if (isLowImpedance)
            {
                this.nominalLevelSpinEdit.Properties.MinValue = 1.0M;
                this.nominalLevelSpinEdit.Properties.MaxValue = 100.0M;

                if (setDefaultValue)
                {
                    // Defaults: 8 ohms for low impedance, 100 ohms for high impedance; the limits
                    // are 1..100 and 1..10000.
                    this.nominalLevelSpinEdit.Value = 8.0M;
                }
            }
            else
            {
                this.nominalLevelSpinEdit.Properties.MinValue = 1.0M;
                this.nominalLevelSpinEdit.Properties.MaxValue = 10000.0M;

                if (setDefaultValue)
                {
                    this.nominalLevelSpinEdit.Value = 100.0M;
                }
            }
        }

        /// <summary>
        /// Called from SpinEditIgnoreRange to get an offset for increasing / decreasing the value in the control.
        /// </summary>
        /// <param name="value">The value to use when adjusting the offset.</param>
        /// <param name="increment">True to increment the value, false to decrement.</param>
        /// <returns>The offset amount.</returns>
        private decimal OnDynamicCentreFrequencyOffset(decimal value, bool increment)
        {
            // The step used by the centre-frequency spin editor is half the band width, so one
            // step moves the band by half its own width.
            if (this.stimulsSource == ImpedanceMonitoringStimulusSource.ToneGenerator)
            {
                // If we have a tone stimulus instead of noise, then allow more fine tuning on the center frequency by adjusting the
                // float value coming in.
                return (decimal)ImpedanceMonitoringDefaultAndLimits.GetBandWidthForToneGenerator(this.deviceId.DeviceType, (float)value) / 2.0M;
            }
            else
            {
                // Otherwise, base it off the bandwidth.
                return (decimal)(float)this.bandWidthSpinEdit.Value / 2.0M;
            }
        }

        /// <summary>
        /// Handler for property changes on output channels.
        /// </summary>
        /// <param name="sender">The output channel which raised the event.</param>
        /// <param name="e">The event arguments for the property changed.</param>
        private void OnChannelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // We are only interested in Impedance changed
            if (e.PropertyName == "Impedance")
            {
                AmplifierOutputChannel val = sender as AmplifierOutputChannel;
                if (val != null && this.dataSource != null && val.ChannelId > 0 && val.ChannelId <= this.dataSource.Count)
                {
                    // The stored nominal impedance is reset to the default for the new impedance
                    // class (8 ohms low, 100 ohms high) for any channel in range, including
                    // channels not shown.
                    this.dataSource[val.ChannelId - 1].NominalImpedance = NetworkedAmplifierProcessorManager.IsLowImpedance(val.Impedance) ? 8 : 100;

                    // If the impedance changed on the channel we are currently interested in, adjust the nominal impedance range on this control
                    if (val.ChannelId == this.channel)
                    {
                        // Only the displayed channel gets its editor range and value changed;
                        // passing true resets the editor to the class default, and that reset can
                        // raise Modified and send the value live if events are not being ignored.
                        this.SetImpedanceRange(NetworkedAmplifierProcessorManager.IsLowImpedance(val.Impedance), true);
                    }
                }
            }
        }
        
        /// <summary>
        /// Called when the bandwidth of the control changes.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnBandWidthChanged(object sender, System.EventArgs e)
        {
            // The centre range depends on the bandwidth in noise mode, so it must be worked out
            // again before the current value is refreshed against it.
            this.AdjustCentreFrequencyRange();

            // If we are in the danger zone, re-set the value again so it sticks within the acceptable change range.
            this.centerFrequencySpinEdit.RefreshRangeValue();
        }

        /// <summary>
        /// Called when the currently selected center frequency has been changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnCentreFrequencyValueChanged(object sender, EventArgs e)
        {
            // In tone mode the bandwidth follows the centre frequency; in noise mode this does
            // nothing.
            this.UpdateBandwidthForStimulus();
        }

        /// <summary>
        /// Called when the data source for the band has changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments</param>
        private void OnChanged(object sender, System.EventArgs e)
        {
            // Enabled state is updated even while events are ignored, so the editors match the
            // enabled checkbox after a programmatic load.
            this.UpdateControlsEnabledState();

            if (!this.ignoreEvents)
            {
                // The data source is written before the Changed subscribers run and before the
                // live send, so both see the edited values.
                this.UpdateDataSource(this.channel - 1);

                if (this.Changed != null)
                {
                    this.Changed.Invoke(this, e);
                }

                // Sends are dropped when live transmission is off; see UpdateLiveControlValues.
                this.UpdateLiveControlValues();
            }
        }

        /// <summary>
        /// Handler for when chart data should be cleared on this control.
        /// </summary>
        protected override void OnClearChartData(object sender, EventArgs e)
        {
            if (NetworkService.IsSecurityVerified)
            {
                // Clear chart data only on this channel.
                new RemoteAction((byte)this.worldId, this.deviceId, 9082u, (uint)(this.GetLiveControlChannel() - 1), false).ExecuteAsync();
                foreach (DeviceTypeId redundantDevice in this.redundantDevices)
                {
                    new RemoteAction((byte)this.worldId, redundantDevice, 9082u, (uint)(this.GetLiveControlChannel() - 1), false).ExecuteAsync();
                }
            }
        }

        /// <summary>
        /// Adjust the center frequency range based on the stimulus being used, and the delta spin edit range changes.
        /// </summary>
        private void AdjustCentreFrequencyRange()
        {
            if (this.dataSource != null
                && this.dataSource.Count > (this.channel - 1)
                && this.channel > 0)
            {
                ImpedanceMonitoringBandData val = this.dataSource[this.channel - 1];
                if (this.stimulsSource == ImpedanceMonitoringStimulusSource.ToneGenerator)
                {
                    // Tone generator has a shorter range.
                    this.CentreFrequencyMaximumValue = (decimal)(ImpedanceMonitoringDefaultAndLimits.GetStopFrequency(this.deviceId.DeviceType));
                    this.CentreFrequencyMinimumValue = (decimal)(ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.deviceId.DeviceType));
                }
                else
                {
                    // For noise, the centre-frequency limits are pulled in by half the bandwidth,
                    // rounded up so an odd bandwidth never lets the band edge pass the device
                    // limits. Example: bandwidth 101 Hz gives a half width of 51, so with limits
                    // 20..20000 the centre may range 71..19949.
                    UInt32 halfBandWidth = val.BandWidth;
                    if ((halfBandWidth % 2) != 0)
                    {
                        halfBandWidth++;
                    }

                    // Assumes the half width is smaller than the device's start-to-stop span; a
                    // wider band would make the maximum fall below the minimum, and the unsigned
                    // subtraction on the maximum side could wrap around.
                    halfBandWidth /= 2;
                        
                    // Noise generator has much larger range available, we need to clip the ends of the
                    // allowable ranges so we don't exceed the capabilities of the DSP.
                    this.CentreFrequencyMaximumValue = (decimal)(ImpedanceMonitoringDefaultAndLimits.GetStopFrequency(this.deviceId.DeviceType) - halfBandWidth);
                    this.CentreFrequencyMinimumValue = (decimal)(ImpedanceMonitoringDefaultAndLimits.GetStartFrequency(this.deviceId.DeviceType) + halfBandWidth);
                }
            }
        }

        /// <summary>
        /// Updates the values for live control send.
        /// </summary>
        private void UpdateLiveControlValues()
        {
            if (this.txEnabled == false)
            {
                return;
            }

            // The same values go to every redundant device after the main device, so backups stay
            // in step with the primary.
            if (LiveControlService.CanControlSendLiveControl(this))
            {
                LiveControlService.UpdateLiveControlValue((byte)this.worldId, this.deviceId, this, LiveControlType.DSP_BANDDATA, this.channel);

                foreach (var device in this.redundantDevices)
                {
                    LiveControlService.UpdateLiveControlValue((byte)this.worldId, device, this, LiveControlType.DSP_BANDDATA, this.channel);
                }
            }
        }
        
        /// <summary>
        /// Possibly update bandwidth for stimulus.
        /// </summary>
        private void UpdateBandwidthForStimulus()
        {
            if (this.stimulsSource == ImpedanceMonitoringStimulusSource.ToneGenerator)
            {
                this.bandWidthSpinEdit.Value = ImpedanceMonitoringDefaultAndLimits.GetBandWidthForToneGenerator(this.deviceId.DeviceType, this.CenterFrequency);
            }
        }

        /// <summary>
        /// Enable or disable controls.
        /// </summary>
        protected override void UpdateControlsEnabledState()
        {
            this.resetButton.Enabled = this.enabledCheckEdit.Checked;
            this.centerFrequencySpinEdit.Enabled = this.enabledCheckEdit.Checked;            

            this.nominalLevelSpinEdit.Enabled = this.enabledCheckEdit.Checked;
            
            this.toleranceSpinEdit.Enabled = this.enabledCheckEdit.Checked;

            this.nominalLevelLine.Visible = this.enabledCheckEdit.Checked;
            this.toleranceStrip.Visible = this.enabledCheckEdit.Checked;

            this.UpdateCaptureButtonState();

            if (this.enabledCheckEdit.Checked)
            {
                // Only one of tone level and bandwidth can be edited at a time: tone level for
                // tone stimulus, bandwidth for noise.
                this.toneLevelSpinEdit.Enabled = this.stimulsSource == ImpedanceMonitoringStimulusSource.ToneGenerator;
                this.bandWidthSpinEdit.Enabled = this.stimulsSource != ImpedanceMonitoringStimulusSource.ToneGenerator;
            }
            else
            {
                this.toneLevelSpinEdit.Enabled = false;
                this.bandWidthSpinEdit.Enabled = false;
            }

            this.EnabledChart = this.enabledCheckEdit.Checked;
        }

        /// <summary>
        /// Enable chart control.
        /// </summary>
        /// <param name="progress">Chart completion precentage.</param>
        public void UpdateCaptureButtonState(int progress = -1)
        {
            if (progress >= 0)
            {
                // The capture button is enabled when the sub-band is charting test stimulus and is 
                // not busy testing the results, or when the sub-band has the chart test results.
                captureButton.Enabled = (progress >= 100 && enabledCheckEdit.Checked && this.txEnabled);
            }
            else
            {
                // The default of -1 means no progress is known, so only the enable flag and
                // transmission are checked.
                captureButton.Enabled = enabledCheckEdit.Checked && this.txEnabled;
            }
        }

        #region IRedundantDeviceLiveController Members

        /// <summary>
        /// Gets the redundant live control devices.
        /// </summary>
        /// <returns></returns>
        public List<DeviceTypeId> GetRedundantLiveControlDevices()
        {
            return this.redundantDevices;
        }

        /// <summary>
        /// Sets the redundant live control device for sending. Clears previous devices, then adds only this one.
        /// </summary>
        /// <param name="redundantDevice">The redundant device to use.</param>
        public void SetRedundantLiveControlDevice(DeviceTypeId redundantDevice)
        {
            // The same list instance is kept and refilled, because GetRedundantLiveControlDevices
            // hands out this reference.
            this.redundantDevices.Clear();
            this.redundantDevices.Add(redundantDevice);
        }

        /// <summary>
        /// Sets the list of redundant live control devices for sending.
        /// </summary>
        /// <param name="redundantDevices">The list of redundant devices to use.</param>
        public void SetRedundantLiveControlDevices(List<DeviceTypeId> redundantDevices)
        {
            this.redundantDevices.Clear();
            this.redundantDevices.AddRange(redundantDevices);
        }

        /// <summary>
        /// Clears all redundant device live control devices such that none are added.
        /// </summary>
        public void ClearRedundantLiveControlDevices()
        {
            this.redundantDevices.Clear();
        }

        #endregion

        #region ILiveController Members

        /// <summary>
        /// Gets a specific config block for the device requested
        /// </summary>
        /// <param name="deviceId">The device ID.</param>
        /// <param name="chanReq">The channel requested</param>
        /// <returns></returns>
        public ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId deviceId, int chanReq)
        {
            // chanReq is 1-based; dataSource must not be null here. Null is returned for a channel
            // outside the list.
            if (this.dataSource.Count > (chanReq - 1))
            {
                ImpedanceMonitoringBandData bandData = this.dataSource[chanReq - 1];
                return  new ConfigBlockImpedanceMonitoringBand(
                        deviceId.DeviceType,
                        deviceId.DeviceId,
                        (byte)chanReq,
                        (byte)this.bandIndex,
                        bandData.Enabled,
                        bandData.CentreFrequency,
                        bandData.BandWidth,
                        bandData.NominalImpedance,
                        bandData.Tolerance,
                        Project.IsTeltetiaReleaseVersion);
            }

            return null;
        }

        /// <summary>
        /// Method to set metering data.
        /// </summary>
        /// <param name="data">The data which has been returned.</param>
        /// <param name="channel">The channel number on the device.</param>
        /// <returns>True if the chart data has been captured.</returns>
        public bool SetMeteringData(BaseMeteringData data, int channel)
        {
            if (data.DataType == MeteringDataTypes.ImpedanceMonitoringData
                || data.DataType == MeteringDataTypes.ImpedanceMonitoringDataV2)
            {
                ImpedanceMonitoringBaseMeteringData val = data as ImpedanceMonitoringBaseMeteringData;
                // The whole chart is rebuilt from each packet. The point count is BandDataCount,
                // capped at this band's list length.
                if (val != null && val.BandData.Count > this.bandIndex)
                {
                    this.ChartDataSource.Clear();
                    for (int i = 0; i < val.BandDataCount; i++)
                    {
                        if (i < val.BandData[bandIndex].Count)
                        {
                            this.ChartDataSource.Add(new BandChartDataPoint(val.BandData[bandIndex][i], i));
                        }
                    }

                    // The alarm is raised if either the high or the low limit is breached for this
                    // band.
                    this.Alarm = (val.HighAlarms[bandIndex] || val.LowAlarms[bandIndex]);
                    this.RefreshChart();

                    this.UpdateCaptureButtonState((val.TestInProgress == true ? 0 :  (val.TestCount > 0 ? val.DataConvergeProgress : 0)));
                }

                // True is returned for any impedance-monitoring type, even if the data could not
                // be used, so other controls do not also handle it.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Resets the local metering information.
        /// </summary>
        public void ResetMeteringData()
        {
            this.ChartDataSource.Clear();
            this.RefreshChart();
        }

        /// <summary>
        /// Gets the live control config block for the control
        /// </summary>
        /// <param name="chanReq">The channel requested.</param>
        /// <returns></returns>
        public ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            return this.GetLiveControlConfigBlockForDevice(this.deviceId, chanReq);
        }

        /// <summary>
        /// Sets the live control values for the controller
        /// </summary>
        /// <param name="liveControlConfigBlock">The config block which has been received</param>
        public void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            // Config blocks may arrive on a network thread, so they are moved onto the UI thread
            // first.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new LiveControlSetterDelegate(this.SetLiveControl), liveControlConfigBlock);
                return;
            }

            ConfigBlockImpedanceMonitoringBand config = liveControlConfigBlock as ConfigBlockImpedanceMonitoringBand;
            // Blocks for other bands or channels are ignored. Tone level is not in the config
            // block, so the stored value is left as it is.
            if (config != null && config.BandIndex == this.bandIndex)
            {
                int channelNumber = liveControlConfigBlock.GetChannelNumber();
                if (this.channel == channelNumber && this.dataSource != null && this.dataSource.Count > (this.channel - 1))
                {
                    ImpedanceMonitoringBandData val = this.dataSource[this.channel - 1];
                    val.Enabled = config.EnabledBand;
                    val.CentreFrequency = config.CenterFrequency;
                    val.BandWidth = config.BandWidth;
                    val.NominalImpedance = config.NominalImpedance;
                    val.Tolerance = config.Tolerance;

                    this.UpdateControls();
                }
            }
        }

        /// <summary>
        /// Sets the device ID for this control.
        /// </summary>
        /// <param name="id">The device type ID</param>
        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId id, int channel)
        {
            this.worldId = worldId;
            this.deviceId = id;
            // The current values are written back to the old channel's entry before the channel
            // changes; swapping these two lines would copy this channel's editor values over the
            // new channel's stored data.
            this.UpdateDataSource(this.channel - 1);
            // Callers pass a 1-based channel number, because every lookup uses channel - 1 as the
            // list index.
            this.channel = channel;
            // UpdateControls then loads the new channel's stored values into the editors, with
            // events suppressed so the load is not sent back to the device.
            this.UpdateControls();
        }

        /// <summary>
        /// Gets the channel for the control.
        /// </summary>
        /// <returns>The channel number.</returns>
        public int GetLiveControlChannel()
        {
            return this.channel;
        }

        /// <summary>
        /// Gets the device ID for the control.
        /// </summary>
        /// <returns>The device type ID.</returns>
        public DeviceTypeId GetLiveControlDevice()
        {
            return this.deviceId;
        }

        /// <summary>
        /// Gets a value indicating if this controller can accept multiple channels in a config block.  Normally this is false.
        /// </summary>
        public bool MultiChannelControl
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the device controlled by this live controller has been updated since last being opened, or 
        /// the last time this property has been set to true.
        /// </summary>
        public bool IsDeviceLiveControlUpdated
        {
            set { this.isDeviceUpdated = value; }
            get { return this.isDeviceUpdated; }
        }
        #endregion
    }
}
