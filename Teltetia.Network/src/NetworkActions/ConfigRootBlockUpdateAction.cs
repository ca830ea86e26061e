using System;
using System.Linq;

using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.ConfigProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

using Teltetia.Network.Config;
using System.Threading;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Checks for a config server answering with root config blocks for a device. If no server
    /// answers, the action downloads the root block itself.
    /// </summary>
    public class ConfigRootBlockUpdateAction : NetworkAction, IConfigAction
    {
        /// <summary>
        /// Defines the state machine stages.
        /// </summary>
        private enum ConfigRootBlockRequestState
        {
            /// <summary>
            /// Indicates the action hasn't started to run yet
            /// </summary>
            WaitingToExecute,

            /// <summary>
            /// Indicates that the action is waiting for a config server to tell us if it has any configuration information
            /// for this device.
            /// </summary>
            WaitingForConfigServersToAnswer,

            /// <summary>
            /// Indicates that the action has given the task over to a download config action and is waiting for it to complete,
            /// either with an error or otherwise.
            /// </summary>
            WaitingForConfigBlockDownloadToComplete,

            /// <summary>
            /// The config server has answered us and has a response that we need to deal with this.
            /// </summary>
            ConfigServerAnsweredNeedToFinish,

            /// <summary>
            /// Force the action to abort (can occur if the download blocks action fails)
            /// </summary>
            Abort,

            /// <summary>
            /// Indicates the action is about to shutdown.
            /// </summary>
            Done,
        };
        
        private DeviceTypeId _device;
        /// <summary>
        /// The current state for this action.
        /// </summary>
        private ConfigRootBlockRequestState _configRootBlockResponseState;
        /// <summary>
        /// Set to false when no message servers are present; no event handler is attached in that
        /// case, so none must be removed later.
        /// </summary>
        private bool _waitForConfigServer = true;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="world">The world in which the devices are in</param>
        /// <param name="device">The device to send this request to</param>
        public ConfigRootBlockUpdateAction(byte world, DeviceTypeId device)
        {
            World = world;
            _device = device;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="world">The world in which the devices are in</param>
        /// <param name="device">The device to send this request to</param>
        /// <param name="waitForConfigServer">If true the controller will wait for the config server to tell us
        /// if it has any root config blocks, this can be useful if we really do need to download the blocks</param>
        public ConfigRootBlockUpdateAction(byte world, DeviceTypeId device, bool waitForConfigServer)
        {
            World = world;
            _device = device;
            if (!waitForConfigServer)
            {
                // Skips the registration and the wait for other responders. _waitForConfigServer
                // still stays true in this case.
                ChangeConfigRootBlockRequestState(ConfigRootBlockRequestState.WaitingForConfigServersToAnswer);
            }
        }

        /// <summary>
        /// Helper function to access the destination device
        /// </summary>
        public DeviceTypeId Device
        {
            get
            {
                return _device;
            }
        }

        /// <summary>
        /// Run the action's state machine used to perform the action.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            while (_configRootBlockResponseState != ConfigRootBlockRequestState.Done)
            {
                switch (_configRootBlockResponseState)
                {
                    // This state register for services that can respond to this packet, and sends out the packet.
                    case ConfigRootBlockRequestState.WaitingToExecute:
                        // Registered so that AbortAction can reach this action; it is unregistered
                        // only when the action finishes.
                        ConfigServerService.RegisterConfigAction(this);

                        if (MessageServerService.MessageServersPresentInWorld(World))
                        {
                            // We probably only should be doing this when messageservers are present otherwise it may just create unecessary network noise.
                            // Send out a packet and wait a certain amount of time to wait for someone to respond that they have root config settings.
                            // This effectively means that if some one responds, even if their response there may have been a timeout, they will take precedence.
                            NetworkServiceConsole.LogToConsole(this, "Received a root config block request, delay to allow another device to respond");
                            // A DeviceConfigPacket for this device that arrives during the wait
                            // moves the state to ConfigServerAnsweredNeedToFinish, and that answer
                            // takes precedence.
                            ConfigProtocolHandler.DeviceConfigPacketArrived += new KermitPacketArrivedHandler(OnDeviceConfigPacketArrived);

                            // The wait runs for the full timeout unless AbortAction sets the
                            // handle; an answer from a config server only changes the state.
                            WaitHandle.WaitOne(NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds, false);

                            // See if we've been asked to abort.
                            if (_configRootBlockResponseState == ConfigRootBlockRequestState.Abort)
                            {
                                NetworkServiceConsole.LogToConsole(this, "Aborted the action...");
                                ConfigProtocolHandler.DeviceConfigPacketArrived -= new KermitPacketArrivedHandler(OnDeviceConfigPacketArrived);
                            }
                        }
                        else
                        {
                            _waitForConfigServer = false;
                        }

                        // Leaves any state set during the wait in place: an answer, an abort, or
                        // the skip chosen in the constructor.
                        if (_configRootBlockResponseState == ConfigRootBlockRequestState.WaitingToExecute)
                        {
                            ChangeConfigRootBlockRequestState(ConfigRootBlockRequestState.WaitingForConfigServersToAnswer);
                        }
                        break;

                    // This state waits for a config server to respond, and if one doesn't respond it proceeds to download the config block
                    case ConfigRootBlockRequestState.WaitingForConfigServersToAnswer:
                        // The handler is removed only when it was attached; with
                        // _waitForConfigServer false, removing it again is skipped.
                        if (_waitForConfigServer)
                        {
                            // If WaitForConfigServer == false, then it didn't hit the break requirement above aka if (_configRootBlockResponseState == ConfigRootBlockRequestState.Abort)
                            // So, we don't have to unregister for this event again, so only call it if we get past this.
                            ConfigProtocolHandler.DeviceConfigPacketArrived -= new KermitPacketArrivedHandler(OnDeviceConfigPacketArrived);
                            NetworkServiceConsole.LogToConsole(this, "No one responded to the config request");
                        }

                        // Start the download action
                        NetworkServiceConsole.LogToConsole(this, "Start the root config block download");
                        // The root block comes from ConfigServerService at this point, so it
                        // reflects the state after the wait.
                        var configBlockDownload = new ConfigBlockUpgradeAction(World, Device, ConfigServerService.GetRootConfigBlock(World, Device));

                        // Register for its notification of progress
                        configBlockDownload.ProgressChanged += new ProgressChangedHandler(OnConfigBlockDownloadProgress);

                        // Start downloading
                        configBlockDownload.ExecuteAsync();

                        // Wait till its done
                        WaitHandle.WaitOne();

                        // See if we've been asked to abort.
                        if (_configRootBlockResponseState == ConfigRootBlockRequestState.Abort)
                        {
                            NetworkServiceConsole.LogToConsole(this, "Aborted the action...");
                            // When the action is aborted, the child download is aborted as well so
                            // it does not keep running after this action has finished.
                            configBlockDownload.AbortAction();
                        }

                        break;

                    // This state finishes the action but without downloading the root config block.
                    case ConfigRootBlockRequestState.ConfigServerAnsweredNeedToFinish:
                        ConfigProtocolHandler.DeviceConfigPacketArrived -= new KermitPacketArrivedHandler(OnDeviceConfigPacketArrived);
                        NetworkServiceConsole.LogToConsole(this, "A config server has responded to this request so do nothing");
                        ChangeConfigRootBlockRequestState(ConfigRootBlockRequestState.Done);
                        SetStatusBit(NetworkActionStatus.Finished);
                        break;
                }

                // AbortAction sets Finished, so an aborted run leaves here after its state step
                // and unregisters.
                if (IsFinished)
                {
                    ConfigServerService.UnregisterConfigAction(this);
                    return;
                }
            }
        }

        /// <summary>
        /// Can be called from another thread. The state and status bits are set before the handle
        /// is signalled, so the woken loop sees them.
        /// </summary>
        public void AbortAction()
        {
            ChangeConfigRootBlockRequestState(ConfigRootBlockRequestState.Abort);
            SetStatusBit(NetworkActionStatus.Failed);
            SetStatusBit(NetworkActionStatus.Finished);
            // Kick the thread if its sleeping.
            WaitHandle.Set();
        }

        /// <summary>
        /// Callback that is invoked when the root config block download progress has changed
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="status">The status of the action</param>
        /// <param name="percentComplete">The percentage complete</param>
        /// <param name="text">Not used</param>
        private void OnConfigBlockDownloadProgress(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (IsActionFinished(status))
            {
                // We've finished the download
                NetworkServiceConsole.LogToConsole(this, "Download action result: " + status.ToString());

                // The download's final status is copied whole, so a failed download also reports
                // this action as failed.
                Status = status;
                ChangeConfigRootBlockRequestState(ConfigRootBlockRequestState.Done);
                WaitHandle.Set();
            }
        }

        /// <summary>
        /// Helper function to determine when a Device Config has arrived
        /// This will then evaluate it to check if it is the response we are expecting
        /// If its not the response we are expecting it will ignore it.
        /// However, the config server and not the device being asked originally may respond
        /// the config action will receive both responses, and then assume the highest priority
        /// response.
        /// For example, a otherwise a DSP may respond if asked for a MS1 config.
        /// </summary>
        /// <param name="sender">Network Service</param>
        /// <param name="world">World</param>
        /// <param name="packet">Packet</param>
        /// <param name="packetSubType">packet subtype: DeviceConfigPacket</param>
        private void OnDeviceConfigPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            DeviceConfigPacket ack = packet as DeviceConfigPacket;

            if (ack != null)
            {
                // The answer counts only if its device list names this device; any sender is
                // accepted, not just the device that was asked.
                if (ack.DeviceListSection != null && ack.DeviceListSection.DeviceList.Contains(Device))
                {
                    // For now, we don't supporting multiple destination devices, so just
                    ChangeConfigRootBlockRequestState(ConfigRootBlockRequestState.ConfigServerAnsweredNeedToFinish);
                }
            }
        }

        /// <summary>
        /// Helper routine, change the config root block request state
        /// </summary>
        /// <param name="newState">new state to change to</param>
        private void ChangeConfigRootBlockRequestState(ConfigRootBlockRequestState newState)
        {
            _configRootBlockResponseState = newState;
        }
    }
}
