/*
 * A checkbox that works as a live controller for microphone phantom power on one device channel.
 * Toggling it sends its checked state to the bound device and to each redundant device, but only
 * when transmit is enabled and LiveControlService allows this control to send.
 * SetControlDeviceTypeForLiveControl chooses the target world, device and channel. SetLiveControl
 * applies a received ConfigBlockMicPhantomPower on the UI thread. The two config-block methods
 * build the outgoing blocks from the current checked state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Teltetia.Network;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;
using Teltetia.Network.Config;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.LiveControl
{
    /// <summary>
    /// Live Phantom Power user control
    /// </summary>
    public class LivePhantomPowerControl : CheckBox, IRedundantDeviceLiveController, ILiveController
    {
        /// <summary>
        /// The channel shown in the label; it is independent of _channel, which is the channel that
        /// live control sends to.
        /// </summary>
        private int _chanNum;
        private byte _worldId = 1;
        private DeviceTypeId _deviceId;
        private int _channel;
        /// <summary>
        /// Transmit starts disabled, so toggling the box before LiveControlTxEnabled is set sends
        /// nothing.
        /// </summary>
        private bool _txEnabled;
        /// <summary>
        /// Starts true, so a multi-channel controller has nothing to send for this control until
        /// the flag is set false through IsDeviceLiveControlUpdated.
        /// </summary>
        private bool _isDeviceUpdated = true;
        protected List<DeviceTypeId> _redundantDevices = new List<DeviceTypeId>();

        public delegate string CustomizeTextEventHandler(LivePhantomPowerControl phantomPowerControl);
        /// <summary>
        /// When this is set, its result replaces the default label. It is applied only when
        /// ChannelNumber is assigned, so setting it later does not change Text until ChannelNumber
        /// is set again.
        /// </summary>
        public CustomizeTextEventHandler CustomizeText = null;

        public LivePhantomPowerControl()
        {
            // Channel 0 gives the plain phantom-power label with no channel suffix.
            this.ChannelNumber = 0;
        }

        public int ChannelNumber
        {
            get
            {
                return _chanNum;
            }
            set
            {
                _chanNum = value;
                if (CustomizeText != null)
                {
                    this.Text = CustomizeText(this);
                }
                else
                {
                    // For example, value 2 gives the phantom-power resource, " - ", the channel
                    // resource and "2". A value of 0 or less shows only the phantom-power
                    // resource.
                    if (value > 0)
                        this.Text = string.Format("{0} - {1} {2}", Resources.IdPhantomPower, Resources.IdChannel, value);
                    else
                        this.Text = Resources.IdPhantomPower;
                }

            }
        }

        public byte IdWorld
        {
            get
            {
                return _worldId;
            }
            set
            {
                _worldId = value;
            }
        }

        public bool PhantomPowerState
        {
            get
            {
                return this.Checked;
            }
            set
            {
                this.Checked = value;
            }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            // The base call runs first so CheckedChanged subscribers are notified even when
            // nothing is sent.
            base.OnCheckedChanged(e);

            if (!_txEnabled)
                return;

            if (LiveControlService.CanControlSendLiveControl(this))
            {
                // The primary device is updated first, then each redundant device in list order,
                // all on the same _channel.
                LiveControlService.UpdateLiveControlValue(_worldId, _deviceId, this, LiveControlType.PHANTOM_POWER, _channel);
                foreach (DeviceTypeId redundantDeviceId in _redundantDevices)
                {
                    LiveControlService.UpdateLiveControlValue(_worldId, redundantDeviceId, this, LiveControlType.PHANTOM_POWER, _channel);
                }
            }
        }

        public int GetLiveControlChannel()
        {
            return this._channel;
        }

        public DeviceTypeId GetLiveControlDevice()
        {
            return this._deviceId;
        }

        public bool LiveControlTxEnabled
        {
            get
            {
                return _txEnabled;
            }
            set
            {
                _txEnabled = value;
            }
        }

        /// <summary>
        /// Always false for this control.
        /// </summary>
        public bool MultiChannelControl
        {
            get
            {
                return false;
            }
        }

        #region IRedundantDeviceLiveController Members

        public bool IsDeviceLiveControlUpdated
        {
            get
            {
                return _isDeviceUpdated;
            }
            set
            {
                _isDeviceUpdated = value;
            }
        }

        /// <summary>
        /// chanReq is converted to a byte, so Convert.ToByte throws OverflowException for values
        /// outside 0 to 255.
        /// </summary>
        public ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            return new ConfigBlockMicPhantomPower(this.PhantomPowerState, 
                this._deviceId.DeviceType, 
                this._deviceId.DeviceId, 
                Convert.ToByte(chanReq),
                Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
        }

        public void SetLiveControl(ConfigBlockLiveControl liveControlBlock)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke posts the call to the UI thread and returns at once, so the checked
                // state changes after this method has returned.
                BeginInvoke(new LiveControlSetterDelegate(SetLiveControl), liveControlBlock);
                return;
            }
            // Blocks of any other type are ignored.
            ConfigBlockMicPhantomPower configBlockMicPhantomPower = liveControlBlock as ConfigBlockMicPhantomPower;
            if (configBlockMicPhantomPower != null)
            {
                this.PhantomPowerState = configBlockMicPhantomPower.PhantomPower;
            }
        }

        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId deviceId, int channel)
        {
            this._worldId = worldId;
            this._deviceId = deviceId;
            this._channel = channel;
        }


        public List<DeviceTypeId> GetRedundantLiveControlDevices()
        {
            // This returns the internal list, so changes made by callers change which devices
            // OnCheckedChanged sends to.
            return this._redundantDevices;
        }

        public void ClearRedundantLiveControlDevices() 
        {
            _redundantDevices.Clear();
        }
        public void SetRedundantLiveControlDevice(DeviceTypeId redundantDevice)
        {
            // This replaces any earlier redundant devices with just this one.
            this._redundantDevices.Clear();
            this._redundantDevices.Add(redundantDevice);
        }

        public void SetRedundantLiveControlDevices(List<DeviceTypeId> redundantDevices)
        {
            this._redundantDevices.Clear();
            // List.AddRange throws ArgumentNullException if the list is null, and the old list has
            // already been cleared by then.
            this._redundantDevices.AddRange(redundantDevices);
        }

        public ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int chanReq)
        {
            // The block carries the current checked state but the given redundant device's type
            // and id, not the bound device's.
            return new ConfigBlockMicPhantomPower(this.PhantomPowerState, redundantDevice.DeviceType,
                redundantDevice.DeviceId, 
                Convert.ToByte(chanReq),
                Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
        }
        #endregion
    }
}
