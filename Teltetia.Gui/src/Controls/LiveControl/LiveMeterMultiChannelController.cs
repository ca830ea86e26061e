/*
 * Keeps a live-control element and a metering display bound to one channel of one device, and
 * holds the latest metering data so it can be shown again when the channel changes.
 * SetupLiveUserControl stores the world, device and channel and binds the live control without
 * sending anything. SetChannel first sends any unsent live-control value for the old channel, then
 * switches channel and replays the buffers. The SetMeteringData overloads pass data to the display
 * and fill those buffers. StopLiveControl and ResumeLiveControl save and restore the live
 * control's transmit flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Config;


namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveMeterMultiChannelController
    {
        private ILiveController liveControl;
        private IMeteringControl meteringControl;
        private LiveControlType liveControlType;
        private Dictionary<MeteringDataTypes, SimpleMeteringData> meteringDataBuffer;
        private Dictionary<int, ImpedanceMonitoringBaseMeteringData> impedanceMonitoringMeteringDataBuffer;
        private Dictionary<int, Dictionary<int,ImpedanceMonitoringPartialMeteringDataV2>> impedanceMonitoringPartialMeteringDataBuffer;
        private bool txEnableLiveControl;
        private byte worldId;
        private DeviceTypeId deviceId;
        private int channel;

        /// <summary>
        /// The live controller is also used as the metering display when it implements
        /// IMeteringControl; otherwise meteringControl is null and every SetMeteringData call
        /// returns false.
        /// </summary>
        public LiveMeterMultiChannelController(ILiveController liveControl, LiveControlType liveControlType)
            : this(liveControl as IMeteringControl)
        {
            this.liveControl = liveControl;
            this.liveControlType = liveControlType;
            if (this.liveControl != null)
            {
                // Taking the flag here means ResumeLiveControl without an earlier StopLiveControl
                // puts back the value the control had at construction.
                this.txEnableLiveControl = this.liveControl.LiveControlTxEnabled;
            }
        }

        /// <summary>
        /// With this constructor liveControl stays null, so all live-control methods do nothing and
        /// only metering works.
        /// </summary>
        public LiveMeterMultiChannelController(IMeteringControl meteringControl)
        {
            this.meteringDataBuffer = new Dictionary<MeteringDataTypes, SimpleMeteringData>();
            this.impedanceMonitoringMeteringDataBuffer = new Dictionary<int, ImpedanceMonitoringBaseMeteringData>();
            this.impedanceMonitoringPartialMeteringDataBuffer = new Dictionary<int, Dictionary<int, ImpedanceMonitoringPartialMeteringDataV2>>();
            this.meteringControl = meteringControl;
        }

        /// <summary>
        /// The order matters: UpdateLiveControlValueImmediately reads this.channel to find the
        /// queued entry and build the config block, so it must run while channel still holds the
        /// old number. Replaying with buffer false shows the stored data on the new channel without
        /// writing to the buffers.
        /// </summary>
        public void SetChannel(int channelNumber)
        {
            UpdateLiveControlValueImmediately(channelNumber);
            this.channel = channelNumber;
            foreach (SimpleMeteringData data in this.meteringDataBuffer.Values.ToArray())
            {
                SetMeteringData(data, false);
            }
            foreach (ImpedanceMonitoringBaseMeteringData data in this.impedanceMonitoringMeteringDataBuffer.Values.ToArray())
            {
                this.SetMeteringData(data, false);
            }
            foreach (var baseDict in this.impedanceMonitoringPartialMeteringDataBuffer)
            {
                foreach (var innerDict in baseDict.Value)
                {
                    this.SetMeteringData(innerDict.Value, false);
                }
            }
        }

        /// <summary>
        /// Does the same replay as SetChannel but leaves the channel and live-control binding
        /// unchanged.
        /// </summary>
        public void SendMeteringBuffer()
        {
            foreach (SimpleMeteringData data in this.meteringDataBuffer.Values.ToArray())
            {
                SetMeteringData(data, false);
            }
            foreach (ImpedanceMonitoringBaseMeteringData data in this.impedanceMonitoringMeteringDataBuffer.Values.ToArray())
            {
                this.SetMeteringData(data, false);
            }
            foreach (var baseDict in this.impedanceMonitoringPartialMeteringDataBuffer)
            {
                foreach (var innerDict in baseDict.Value)
                {
                    this.SetMeteringData(innerDict.Value, false);
                }
            }
        }

        /// <summary>
        /// Uses the stored world, device and current channel for the send. It then rebinds the live
        /// control to newChannel even when nothing was sent. It does not change this.channel
        /// itself, so callers other than SetChannel keep the old channel for metering.
        /// </summary>
        public void UpdateLiveControlValueImmediately(int newChannel)
        {
            if (this.liveControl != null)
            {
                // If the device is not updated and live control should be send to the device,
                // send the current value of live control to the device immediately
                if (!this.liveControl.IsDeviceLiveControlUpdated && LiveControlService.CanControlSendLiveControl(this.liveControl))
                {
                    // Remove a live control data from queue (if exists) to be sure actual slider value
                    // is applied to device.
                    LiveControlService.RemoveLiveControlTransmitData(this.worldId, this.deviceId, liveControlType, this.channel);

                    // Now check again if the change is needed because removing is done by separate thread (caller).
                    if (!liveControl.IsDeviceLiveControlUpdated)
                    {
                        ConfigBlockLiveControl config = this.liveControl.GetLiveControlConfigBlock(this.channel);
                        // The config block reflects the control's current state for the old
                        // channel, so that value reaches the device before the control moves to
                        // another channel.
                        LiveControlService.UpdateLiveControlValueImmediately(this.worldId, this.deviceId, config);

                        // Each redundant device gets the same config block as the primary device.
                        IRedundantDeviceLiveController redundantLiveControl = this.liveControl as IRedundantDeviceLiveController;
                        if (redundantLiveControl != null)
                        {
                            foreach (DeviceTypeId redundantDeviceId in redundantLiveControl.GetRedundantLiveControlDevices())
                            {
                                LiveControlService.UpdateLiveControlValueImmediately(this.worldId, redundantDeviceId, config);
                            }
                        }
                        // Setting the flag stops a later channel switch from sending the same
                        // value again until the control marks itself as not updated.
                        this.liveControl.IsDeviceLiveControlUpdated = true;
                    }
                }
                this.liveControl.SetControlDeviceTypeForLiveControl(this.worldId, this.deviceId, newChannel);
            }
        }

        /// <summary>
        /// Simple data is shown on the current channel and buffered only when the display accepted
        /// it, with one entry per DataType, where a newer value replaces the older one. For
        /// example, a display that accepts only AudioOutput never gets other types into the buffer.
        /// </summary>
        public bool SetMeteringData(SimpleMeteringData data, bool buffer = true)
        {
            bool setDataSuccessful = false;
            if (this.meteringControl != null && data != null)
            {
                setDataSuccessful = this.meteringControl.SetMeteringData(data, channel);
                if (setDataSuccessful && buffer)
                {
                    // Buffer data in case if it is needed to resend if used channel will be changed.
                    if (this.meteringDataBuffer.ContainsKey(data.DataType))
                    {
                        this.meteringDataBuffer[data.DataType] = data;
                    }
                    else
                    {
                        this.meteringDataBuffer.Add(data.DataType, data);
                    }
                }
            }
            return setDataSuccessful;
        }

        /// <summary>
        /// ChannelNumber is zero-based and channel is one-based. With channel 3 only data whose
        /// ChannelNumber is 2 is shown, and other data returns false. Every channel's data is still
        /// buffered by ChannelNumber, so switching channel can show it at once.
        /// </summary>
        public bool SetMeteringData(ImpedanceMonitoringBaseMeteringData data, bool buffer = true)
        {
            bool setDataSuccessful = false;
            if (this.meteringControl != null && data != null)
            {
                // ImpedanceMonitoring metering control expects that data is already filtered
                if (data.ChannelNumber == channel - 1)
                {
                    setDataSuccessful = this.meteringControl.SetMeteringData(data, channel);
                }
                if (buffer)
                {
                    if (this.impedanceMonitoringMeteringDataBuffer.ContainsKey(data.ChannelNumber))
                    {
                        this.impedanceMonitoringMeteringDataBuffer[data.ChannelNumber] = data;
                    }
                    else
                    {
                        this.impedanceMonitoringMeteringDataBuffer.Add(data.ChannelNumber, data);
                    }
                }
            }
            return setDataSuccessful;
        }

        /// <summary>
        /// Partial impedance data is buffered in two levels, first by ChannelNumber and then by
        /// ImpedanceStartIndex. This keeps the latest part for each start index of each channel. It
        /// is shown only when its channel matches, as in the overload above.
        /// </summary>
        public bool SetMeteringData(ImpedanceMonitoringPartialMeteringDataV2 data, bool buffer = true)
        {
            bool setDataSuccessful = false;
            if (this.meteringControl != null && data != null)
            {
                // ImpedanceMonitoring metering control expects that data is already filtered
                if (data.ChannelNumber == channel - 1)
                {
                    setDataSuccessful = this.meteringControl.SetMeteringData(data, channel);
                }
                if (buffer)
                {
                    if(!this.impedanceMonitoringPartialMeteringDataBuffer.ContainsKey(data.ChannelNumber))
                    {
                        // The inner dictionary for a channel is created when that channel's first
                        // part arrives.
                        impedanceMonitoringPartialMeteringDataBuffer.Add(data.ChannelNumber, new Dictionary<int,ImpedanceMonitoringPartialMeteringDataV2>());
                    }
                    if (this.impedanceMonitoringPartialMeteringDataBuffer[data.ChannelNumber].ContainsKey(data.ImpedanceStartIndex))
                    {
                        this.impedanceMonitoringPartialMeteringDataBuffer[data.ChannelNumber][data.ImpedanceStartIndex] = data;
                    }
                    else
                    {
                        this.impedanceMonitoringPartialMeteringDataBuffer[data.ChannelNumber].Add(data.ImpedanceStartIndex, data);
                    }
                }
            }
            return setDataSuccessful;
        }

        /// <summary>
        /// Only the simple-data buffer is cleared. The impedance buffers are kept and are shown
        /// again by the next SetChannel or SendMeteringBuffer.
        /// </summary>
        public void ResetMetering()
        {
            if (this.meteringControl != null)
            {
                meteringDataBuffer.Clear();
                this.meteringControl.ResetMeteringData();
            }
        }

        /// <summary>
        /// Saves the current transmit flag before turning it off, so ResumeLiveControl can restore
        /// it.
        /// </summary>
        public void StopLiveControl()
        {
            if (this.liveControl != null)
            {
                this.txEnableLiveControl = this.liveControl.LiveControlTxEnabled;
                this.liveControl.LiveControlTxEnabled = false;
            }
        }

        public void ResumeLiveControl()
        {
            if (this.liveControl != null)
            {
                this.liveControl.LiveControlTxEnabled = this.txEnableLiveControl;
            }
        }

        /// <summary>
        /// Unlike SetChannel, this does not send a value left over from the previous binding; it
        /// only stores the new world, device and channel.
        /// </summary>
        public void SetupLiveUserControl(byte worldId, DeviceTypeId deviceId, int channel)
        {
            this.channel = channel;
            this.worldId = worldId;
            this.deviceId = deviceId;
            if (this.liveControl != null)
            {
                // Reset the flag value to allow updating the device with actual live control setting when channel is changed.
                liveControl.IsDeviceLiveControlUpdated = true;
                this.liveControl.SetControlDeviceTypeForLiveControl(worldId, deviceId, channel);
            }
        }

        /// <summary>
        /// This returns the dictionary itself, so changes made by callers change what is replayed.
        /// </summary>
        public Dictionary<MeteringDataTypes, SimpleMeteringData> MeteringDataBuffer
        {
            get
            {
                return this.meteringDataBuffer;
            }
        }

        public Dictionary<int, ImpedanceMonitoringBaseMeteringData> ImpedanceMonitoringMeteringDataBuffer
        {
            get
            {
                return this.impedanceMonitoringMeteringDataBuffer;
            }
        }

        public Dictionary<int, Dictionary<int,ImpedanceMonitoringPartialMeteringDataV2>> ImpedanceMonitoringPartialMeteringDataBuffer
        {
            get
            {
                return this.impedanceMonitoringPartialMeteringDataBuffer;
            }
        }
    }
}
