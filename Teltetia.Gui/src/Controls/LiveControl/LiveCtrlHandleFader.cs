/*
 * A fader control that sends its level as a DSP output-level live-control block to a primary
 * device and to any redundant devices, and applies incoming level blocks back to its own Value.
 * SetControlDeviceTypeForLiveControl stores the world, device and channel that later sends and
 * config blocks are addressed with, so it must run before transmission reaches a real target. A
 * fader change is sent only while transmission is enabled and no ControlHandle is attached. When
 * LowestChannelInGroup is set, that fader is passed as the source instead of this one. The
 * redundant device list belongs to this instance and is replaced as a whole by its setters.
 */
using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveCtrlHandleFader : CtrlHandleFader, IRedundantDeviceLiveController
    {
        /// <summary>
        /// Primary target device, left at its default until SetControlDeviceTypeForLiveControl
        /// runs.
        /// </summary>
        private DeviceTypeId _deviceId;
        private int _channel;
        private bool _txEnabled;
        /// <summary>
        /// Starts true and is only stored and returned here through IsDeviceLiveControlUpdated.
        /// </summary>
        private bool _isDeviceUpdated = true;
        private byte _worldId;
        /// <summary>
        /// When non-null, OnFaderChanged hands this fader, not itself, to SendLiveControlBlock as
        /// the source of the update.
        /// </summary>
        private LiveCtrlHandleFader _lowestChannelInGroup;
        /// <summary>
        /// Extra devices that get the same channel and control type as _deviceId on every send.
        /// </summary>
        protected List<DeviceTypeId> _redundantDevices = new List<DeviceTypeId>();

        public LiveCtrlHandleFader()
        {

        }

        /// <summary>
        /// The permission check is made against this instance even when fader is another one. The
        /// primary device is updated first, then each redundant device in list order.
        /// </summary>
        public void SendLiveControlBlock(LiveCtrlHandleFader fader)
        {
            if (LiveControlService.CanControlSendLiveControl(this))
            {
                LiveControlService.UpdateLiveControlValue(IdWorld, _deviceId, fader, LiveControlType.DSP_OUTPUTLEVEL, _channel);

                foreach (DeviceTypeId dev in _redundantDevices)
                {
                    LiveControlService.UpdateLiveControlValue(IdWorld, dev, fader, LiveControlType.DSP_OUTPUTLEVEL, _channel);
                }
            }
        }

        protected override void OnFaderChanged()
        {
            base.OnFaderChanged();
            // The base notification has already run, so these guards suppress only the network
            // send.
            if (!_txEnabled)
            {
                return;
            }

            // A fader bound to a ControlHandle neither transmits here nor accepts incoming blocks
            // in SetLiveControl.
            if (ControlHandle != null)
            {
                return;
            }

            LiveCtrlHandleFader updateFader = this;

            if (_lowestChannelInGroup != null)
            {
                updateFader = _lowestChannelInGroup;
            }
            SendLiveControlBlock(updateFader);
        }

        #region ILiveController Interface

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
            get { return _txEnabled; }
            set { _txEnabled = value; }
        }

        public bool MultiChannelControl
        {
            get { return false; }
        }

        public bool IsDeviceLiveControlUpdated
        {
            get { return _isDeviceUpdated; }
            set { _isDeviceUpdated = value; }
        }

        public byte IdWorld
        {
            get
            {
                return _worldId;
            }
        }

        public LiveCtrlHandleFader LowestChannelInGroup
        {
            get
            {
                return _lowestChannelInGroup;
            }
            set
            {
                _lowestChannelInGroup = value;
            }
        }

        /// <summary>
        /// Convert.ToByte throws OverflowException for chanReq outside 0..255, so 256 fails instead
        /// of wrapping.
        /// </summary>
        public ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            ConfigBlockDSPOutputLevel configBlock = new ConfigBlockDSPOutputLevel(Value, _deviceId.DeviceType, _deviceId.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
            return configBlock;
        }

        public void SetLiveControl(ConfigBlockLiveControl liveControlBlock)
        {
            // Calls from another thread are re-posted to the UI thread and return at once, so the
            // value is applied asynchronously.
            if (InvokeRequired)
            {
                BeginInvoke(new LiveControlSetterDelegate(SetLiveControl), liveControlBlock);
                return;
            }

            if (ControlHandle != null)
            {
                return;
            }

            // Blocks of any other type are silently ignored.
            ConfigBlockDSPOutputLevel blockLvl = liveControlBlock as ConfigBlockDSPOutputLevel;
            if (blockLvl != null)
            {
                Value = blockLvl.Level;
            }
        }

        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId deviceId, int channel)
        {
            _worldId = worldId;
            _deviceId = deviceId;
            _channel = channel;
        }
        #endregion

        #region IRedundantDeviceLiveController
        /// <summary>
        /// Returns the internal list itself, so a caller that changes it also changes the send
        /// targets.
        /// </summary>
        public List<DeviceTypeId> GetRedundantLiveControlDevices()
        {
            return _redundantDevices;
        }

        public void ClearRedundantLiveControlDevices()
        {
            _redundantDevices.Clear();
        }

        /// <summary>
        /// Replaces rather than appends, so each later send reaches exactly the primary device plus
        /// this one.
        /// </summary>
        public void SetRedundantLiveControlDevice(DeviceTypeId redundantDevice)
        {
            _redundantDevices.Clear();
            _redundantDevices.Add(redundantDevice);
        }

        /// <summary>
        /// Copies the items, so later edits to the caller's list do not change the targets. A null
        /// argument makes AddRange throw after the list has already been cleared.
        /// </summary>
        public void SetRedundantLiveControlDevices(List<DeviceTypeId> redundantDevices)
        {
            _redundantDevices.Clear();
            _redundantDevices.AddRange(redundantDevices);
        }

        /// <summary>
        /// Same block as GetLiveControlConfigBlock, but addressed to the given device instead of
        /// _deviceId.
        /// </summary>
        public ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int chanReq)
        {
            ConfigBlockDSPOutputLevel configBlock = new ConfigBlockDSPOutputLevel(Value, redundantDevice.DeviceType, redundantDevice.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
            return configBlock;
        }
        #endregion
    }
}
