/*
 * Links the delay editor inherited from DelayTable to live control, so delay changes are sent to a
 * device and delay values received from a device are shown. SetControlDeviceTypeForLiveControl
 * sets the world, device and channel that OnDelayChanged sends to. The redundant device list makes
 * each change go to more devices as well. LiveControlTxEnabled switches sending on or off, and
 * SetLiveControl moves incoming config blocks onto the control's thread before applying them.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Gui.Controls.DspControls;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Controls.LiveControl
{
    /// <summary>
    /// Displays the Delay Gui and allows the user to modify the time
    /// or enable/disable.
    /// </summary>
    public class LiveCtrlDelayTable : DelayTable, IRedundantDeviceLiveController
    {
        #region Class Initialization

        /// <summary>
        /// Primary target device; it keeps its default until SetControlDeviceTypeForLiveControl
        /// sets it.
        /// </summary>
        protected DeviceTypeId _deviceId;
        protected int _channel;
        protected bool _txEnabled;
        /// <summary>
        /// Starts at world 1, so a control that is never given a world sends to world 1.
        /// </summary>
        protected byte _worldId = 1;
        /// <summary>
        /// Starts true; in this class it is only read and written through
        /// IsDeviceLiveControlUpdated.
        /// </summary>
        protected bool _isDeviceUpdated = true;
        /// <summary>
        /// Extra devices that get every delay change after the primary device. The setters below
        /// replace the contents of this list rather than add to it.
        /// </summary>
        protected List<DeviceTypeId> _redundantDevices = new List<DeviceTypeId>();

        #endregion

        #region IControlDevice Members

        /// <summary>
        /// Return the world that the DSP lives in.
        /// </summary>
        public byte World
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

        #endregion
        #region Private Members

        /// <summary>
        /// The base handling always runs first. A change is sent only when transmitting is on and
        /// LiveControlService allows this control to send. It then goes to the primary device,
        /// followed by each redundant device in list order.
        /// </summary>
        protected override void  OnDelayChanged()
        {
            base.OnDelayChanged();

            if (!_txEnabled) return;

            if (LiveControlService.CanControlSendLiveControl(this))
            {
                LiveControlService.UpdateLiveControlValue(_worldId, _deviceId, this, LiveControlType.DSP_DELAY, _channel);

                foreach (DeviceTypeId d in _redundantDevices)
                {
                    LiveControlService.UpdateLiveControlValue(_worldId, d, this, LiveControlType.DSP_DELAY, _channel);
                }
            }
        }

        #endregion IPrivate Members

        #region ILiveController Members

        public int GetLiveControlChannel()
        {
            return _channel;
        }

        public DeviceTypeId GetLiveControlDevice()
        {
            return _deviceId;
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
        /// Always false, because this control addresses only the one channel given to
        /// SetControlDeviceTypeForLiveControl.
        /// </summary>
        public bool MultiChannelControl
        {
            get
            {
                return false;
            }
        }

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

        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId id, int channel)
        {
            _worldId = worldId;
            _deviceId = id;
            _channel = channel;
        }

        public ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            // Builds the block from the current delay settings for the primary device, but uses
            // the requested channel rather than _channel. Convert.ToByte throws OverflowException
            // when chanReq is outside 0 to 255, for example 256.
            return new ConfigBlockDSPDelay(DelayTime, DelayEnabled, _deviceId.DeviceType, _deviceId.DeviceId, System.Convert.ToByte(chanReq), DelayUnit, Project.IsTeltetiaReleaseVersion);
        }

        public void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            // If the control is currently being created, this may not yet have a valid
            // window handle yet and may generate a cross-thread failure
            if (this.InvokeRequired)
            {
                // BeginInvoke queues this same method on the control's thread and returns at once,
                // so the values are applied later, not by the time this call returns.
                this.BeginInvoke(new LiveControlSetterDelegate(SetLiveControl), liveControlConfigBlock);
            }
            else
            {
                // A null block, or a block of any other type, leaves the settings unchanged.
                ConfigBlockDSPDelay delayConfigBlock = liveControlConfigBlock as ConfigBlockDSPDelay;
                if (delayConfigBlock != null)
                {
                    DelayEnabled = delayConfigBlock.Enabled;
                    DelayTime = delayConfigBlock.Delay;
                    DelayUnit = delayConfigBlock.DelayUnit;
                }
            }
        }
        #endregion

        #region IRedundantDeviceLiveControl Members

        public List<DeviceTypeId> GetRedundantLiveControlDevices()
        {
            // Returns the field itself, so any change a caller makes to the list also changes
            // where OnDelayChanged sends.
            return this._redundantDevices;
        }

        public void ClearRedundantLiveControlDevices()
        {
            this._redundantDevices.Clear();
        }

        public void SetRedundantLiveControlDevice(DeviceTypeId redundantDevice)
        {
            // Replaces the whole list with this one device.
            this._redundantDevices.Clear();
            this._redundantDevices.Add(redundantDevice);
        }

        public void SetRedundantLiveControlDevices(List<DeviceTypeId> redundantDevices)
        {
            // Clearing first makes this a replace. A null argument empties the list, and then
            // AddRange throws ArgumentNullException.
            this._redundantDevices.Clear();
            this._redundantDevices.AddRange(redundantDevices);
        }

        public ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int chanReq)
        {
            // Same as GetLiveControlConfigBlock, but the block is addressed to the given device
            // instead of the primary one.
            return new ConfigBlockDSPDelay(DelayTime, DelayEnabled, redundantDevice.DeviceType, redundantDevice.DeviceId, System.Convert.ToByte(chanReq), DelayUnit, Project.IsTeltetiaReleaseVersion);
        }

        #endregion
    }
}
