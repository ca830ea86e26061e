using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.LiveControl
{
    /// <summary>
    /// All live control dialogs implement this interface
    /// </summary>
    public interface ILiveControlDialog
        {
        void NotifyLiveControlRequestCompletion(DeviceTypeId device);
        void NotifyLiveControlRequestReceivedOk(ConfigBlockLiveControl baseBlock);
        void NotifyLiveControlRequestReceivedFailed(ConfigBlockLiveControl baseBlock);
        /// <summary>
        /// Lets callers skip notifying a dialog that has already closed.
        /// </summary>
        bool IsDisposed { get; }
        void NotifyLiveControlSendBlockFailed(ConfigBlockLiveControl baseBlock);
        void NotifyLiveControlSendBlockOk(ConfigBlockLiveControl baseBlock);
        void NotifyLiveControlSendCompletion();
        }

    /// <summary>
    /// A delegate for setting parameters in a LiveControl block 
    /// </summary>
    /// <param name="block"></param>
    public delegate void LiveControlSetterDelegate (ConfigBlockLiveControl block);


    /// <summary>
    /// Something can be Live Controlled if it implements this interface
    /// </summary>
    public interface ILiveController
        {        
        /// <summary>
        /// Get the Config block that handles live control of this LiveController
        /// </summary>
        ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq);

        /// <summary>
        /// This sets the details of the live control block.  The live
        /// controller must ensure that this block persist through out
        /// a paging action
        /// </summary>
        /// <param name="liveControlConfigBlock">The block containing the live control details</param>
        void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock);

        /// <summary>
        /// This alerts the live controller to the control devices
        /// </summary>
        /// <param name="worldId"></param>
        /// <param name="id"></param>
        /// <param name="channel"></param>
        void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId id, int channel);

        /// <summary>
        /// This is used when a DSP wants to display the control devices
        /// </summary>
        /// <returns></returns>
        int GetLiveControlChannel();

        /// <summary>
        /// This is used when a Mic wants to display the control devices
        /// </summary>
        /// <returns></returns>
        DeviceTypeId GetLiveControlDevice();

        /// <summary>
        /// When false, the controller does not send live control changes.
        /// </summary>
        bool LiveControlTxEnabled { get; set; }
        bool MultiChannelControl { get; }

        /// <summary>
        /// This flag is used in the LiveController edit dialogs to override and force
        /// the save of data to the LiveController based on an update from a live control session
        /// </summary>
        bool IsDeviceLiveControlUpdated { get; set; }
        }

    /// <summary>
    /// Something can be Live Controlled correctly, with a non-blocking MUTE
    /// if it implements this interface
    /// </summary>
    public interface IRedundantDeviceLiveController : ILiveController
        {
        /// <summary>
        /// Get the list of devices that contains the redundant live control block
        /// </summary>
        /// <returns></returns>
        List<DeviceTypeId> GetRedundantLiveControlDevices();

        /// <summary>
        /// This alerts the live controller to the control redundant device for it's MUTE control block
        /// </summary>
        /// <param name="redundantDevice"></param>
        void SetRedundantLiveControlDevice(DeviceTypeId redundantDevice);

        /// <summary>
        /// This alerts the live controller to the control redundant devices
        /// </summary>
        /// <param name="redundantDevices"></param>
        void SetRedundantLiveControlDevices(List<DeviceTypeId> redundantDevices);

        /// <summary>
        /// This removes all the redundant live control devices
        /// </summary>
        void ClearRedundantLiveControlDevices();

        /// <summary>
        /// This allows the live controller MUTE redundant blocks
        /// to be sent to a specific redundant device using the standard live control function
        /// </summary>
        /// <returns></returns>
        ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int channel);
        }
    }
