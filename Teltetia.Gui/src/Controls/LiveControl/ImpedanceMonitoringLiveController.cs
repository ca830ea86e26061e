/*
 * Ties one kind of live control block on one output channel to a LiveCtrlImpedanceMonitoring.
 * Building and applying the block are handed to that owner, together with the liveControlType
 * fixed at construction. This class keeps the world, device, channel and redundant devices that
 * the block goes to. SetControlDeviceTypeForLiveControl has to run before a send, since worldId
 * and deviceId are set only there. RequestUpdateLiveControlBlock then pushes the block for the
 * channel to the main device and after it to each redundant device.
 */
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Controls.LiveControl
{
    /// <summary>
    /// Live controller for one kind of impedance monitoring block (the channel's monitoring status
    /// or its scheduled test) of the channel shown in a LiveCtrlImpedanceMonitoring. The blocks
    /// are built from, and received into, that control's data.
    /// </summary>
    public class ImpedanceMonitoringLiveController : IRedundantDeviceLiveController
    {
        private readonly LiveControlType liveControlType;
        private readonly LiveCtrlImpedanceMonitoring owner;
        private readonly List<DeviceTypeId> redundantDevices = new List<DeviceTypeId>();
        private byte worldId;
        private DeviceTypeId deviceId;
        private int channel;
        private bool txEnabled;
        /// <summary>
        /// Starts true; each RequestUpdateLiveControlBlock clears it, and only the property setter
        /// sets it back.
        /// </summary>
        private bool isDeviceUpdated = true;

        public ImpedanceMonitoringLiveController(LiveControlType liveControlType, LiveCtrlImpedanceMonitoring owner)
        {
            this.liveControlType = liveControlType;
            this.owner = owner;
        }

        /// <summary>
        /// The 1-based output channel the blocks are for.
        /// </summary>
        public int Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        /// <summary>
        /// Sends the block of the current channel to the device and its redundant devices, when
        /// live control may be sent; otherwise it is left for the next send.
        /// </summary>
        public void RequestUpdateLiveControlBlock()
        {
            // Cleared even when nothing is sent, so a skipped send still leaves the block marked
            // as not updated.
            isDeviceUpdated = false;
            if (txEnabled && LiveControlService.CanControlSendLiveControl(this))
            {
                LiveControlService.UpdateLiveControlValue(worldId, deviceId, this, liveControlType, channel);
                foreach (DeviceTypeId redundantDevice in redundantDevices)
                {
                    // Each redundant device gets the block for the same channel number as the main
                    // device.
                    LiveControlService.UpdateLiveControlValue(worldId, redundantDevice, this, liveControlType, channel);
                }
            }
        }

        public ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int chanReq)
        {
            // Same as GetLiveControlConfigBlock, but built for the given device instead of
            // deviceId.
            return owner.GetLiveControlConfigBlockForDevice(redundantDevice, chanReq, liveControlType);
        }

        #region ILiveController

        public ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            return owner.GetLiveControlConfigBlockForDevice(deviceId, chanReq, liveControlType);
        }

        public void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            owner.SetLiveControl(liveControlConfigBlock);
        }

        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId id, int channel)
        {
            this.worldId = worldId;
            this.deviceId = id;
            // Overwrites the channel that Channel also sets; whichever runs last wins.
            this.channel = channel;
        }

        public int GetLiveControlChannel()
        {
            return channel;
        }

        public DeviceTypeId GetLiveControlDevice()
        {
            return deviceId;
        }

        public bool LiveControlTxEnabled
        {
            get { return txEnabled; }
            set { txEnabled = value; }
        }

        public bool MultiChannelControl
        {
            // Each controller covers a single channel.
            get { return false; }
        }

        public bool IsDeviceLiveControlUpdated
        {
            get { return isDeviceUpdated; }
            set { isDeviceUpdated = value; }
        }

        #endregion

        #region IRedundantDeviceLiveController

        public List<DeviceTypeId> GetRedundantLiveControlDevices()
        {
            // Returns the live list, so a caller's changes alter where later sends go.
            return redundantDevices;
        }

        public void SetRedundantLiveControlDevice(DeviceTypeId redundantDevice)
        {
            redundantDevices.Clear();
            // Replaces any earlier list with this one device.
            redundantDevices.Add(redundantDevice);
        }

        public void SetRedundantLiveControlDevices(List<DeviceTypeId> redundantDevices)
        {
            this.redundantDevices.Clear();
            // The entries are copied into this controller's own list, so later changes to the
            // caller's list have no effect here.
            this.redundantDevices.AddRange(redundantDevices);
        }

        public void ClearRedundantLiveControlDevices()
        {
            redundantDevices.Clear();
        }

        #endregion
    }
}
