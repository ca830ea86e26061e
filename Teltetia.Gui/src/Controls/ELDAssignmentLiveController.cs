/*
 * The controller holds a target world and device, set by SetControlDeviceTypeForLiveControl, plus
 * a list of redundant devices. RequestUpdateLiveControlBlock sends the current channel's block to
 * the main device and to each redundant one. Outgoing blocks are built by the owner control from a
 * 0-based channel index. Incoming blocks of EOL type are handed back to the owner. The world and
 * device must be set before any send, or the default values are used as the target.
 */
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Live controller for the end-of-line device block of one output channel of the amplifiers
    /// shown in an ELDAssignmentControl. The blocks are built from, and received into, that
    /// control's channel nodes.
    /// </summary>
    public class ELDAssignmentLiveController : IRedundantDeviceLiveController
    {
        private readonly LiveControlType liveControlType;
        private readonly ELDAssignmentControl owner;
        private readonly List<DeviceTypeId> redundantDevices = new List<DeviceTypeId>();
        private byte worldId;
        private DeviceTypeId deviceId;
        private int channel;
        private bool txEnabled;
        /// <summary>
        /// Starts true because nothing is pending. Each request clears it; only an immediate send
        /// sets it again here. After a queued send it stays false until the public setter changes
        /// it.
        /// </summary>
        private bool isDeviceUpdated = true;

        public ELDAssignmentLiveController(LiveControlType liveControlType, ELDAssignmentControl owner)
        {
            this.liveControlType = liveControlType;
            this.owner = owner;
        }

        /// <summary>
        /// The 1-based output channel the block is for.
        /// </summary>
        public int Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        /// <summary>
        /// Sends the block of the current channel to the device and its redundant devices, when
        /// live control may be sent: queued with the other live control, or at once when
        /// immediately is set. Otherwise it is left for the next send.
        /// </summary>
        public void RequestUpdateLiveControlBlock(bool immediately)
        {
            // Cleared before the send check, so a request that cannot go out now (transmit
            // disabled or refused by the service) stays marked as pending.
            isDeviceUpdated = false;
            if (txEnabled && LiveControlService.CanControlSendLiveControl(this))
            {
                if (immediately)
                {
                    LiveControlService.UpdateLiveControlValueImmediately(worldId, deviceId, GetLiveControlConfigBlock(channel));
                    foreach (DeviceTypeId redundantDevice in redundantDevices)
                    {
                        // Each redundant device gets a block built for its own id, not a copy of
                        // the main device's block.
                        LiveControlService.UpdateLiveControlValueImmediately(worldId, redundantDevice, GetLiveControlConfigBlockForDevice(redundantDevice, channel));
                    }
                    isDeviceUpdated = true;
                }
                else
                {
                    // The queued path passes this controller and the channel instead of a block,
                    // so the block is built later through the getter methods.
                    LiveControlService.UpdateLiveControlValue(worldId, deviceId, this, liveControlType, channel);
                    foreach (DeviceTypeId redundantDevice in redundantDevices)
                    {
                        LiveControlService.UpdateLiveControlValue(worldId, redundantDevice, this, liveControlType, channel);
                    }
                }
            }
        }

        /// <summary>
        /// chanReq is the 1-based channel number.
        /// </summary>
        public ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int chanReq)
        {
            // Converts the 1-based channel to the owner's index: channel 1 gives index 0.
            return owner.GetEOLLiveControlConfigBlock(redundantDevice, chanReq - 1);
        }

        #region ILiveController

        public ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            return owner.GetEOLLiveControlConfigBlock(deviceId, chanReq - 1);
        }

        public void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            // Blocks of any other type are ignored.
            ConfigBlockEOL block = liveControlConfigBlock as ConfigBlockEOL;
            if (block != null)
            {
                owner.SetEOLLiveControlConfigBlock(block);
            }
        }

        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId id, int channel)
        {
            this.worldId = worldId;
            this.deviceId = id;
            // This is the same field the Channel property exposes, so this call also replaces any
            // channel set there.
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
            // One controller serves one channel; false tells the service not to treat it as
            // multi-channel.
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
            // Returns the internal list itself, so a caller's changes alter which devices later
            // sends reach.
            return redundantDevices;
        }

        public void SetRedundantLiveControlDevice(DeviceTypeId redundantDevice)
        {
            redundantDevices.Clear();
            // Replaces the whole set with this single device.
            redundantDevices.Add(redundantDevice);
        }

        public void SetRedundantLiveControlDevices(List<DeviceTypeId> redundantDevices)
        {
            this.redundantDevices.Clear();
            // Copies the items, so later changes to the caller's list are not seen; a null list
            // makes AddRange throw after the clear.
            this.redundantDevices.AddRange(redundantDevices);
        }

        public void ClearRedundantLiveControlDevices()
        {
            redundantDevices.Clear();
        }

        #endregion
    }
}
