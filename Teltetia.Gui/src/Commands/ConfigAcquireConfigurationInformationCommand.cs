/*
 * Reads what configuration each world holds, through a chain of asynchronous network actions in
 * which each completion handler starts the next step, so Execute returns while requests are still
 * running. A single world without MS1s fills a queue of device ids and keeps a fixed number of
 * requests in flight. Every other system runs one MS1 at a time per world: version discovery, then
 * config version info, then, after the world's MS1s are processed, a root config block fetch that
 * falls back to the next MS1 on failure. Counters shared by the callbacks are guarded by
 * _progressLock, and each world's collections by that world's ConfigLock.
 */
using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Config;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// First stage of configuration extraction: finds out what configuration the network holds. A
    /// single world without MS1s is asked device by device for its root config block. In any other
    /// system each MS1 is queried for its versions (DiscoverMS1Action) and its config version info;
    /// the world's newest configuration is chosen (ProcessConfigVersionInformationForMS1s) and its
    /// root config blocks are fetched from an MS1 holding it. Progress is reported per world and, as
    /// world 0, for the universe; each world reaches 100 when it is done, found or not.
    /// </summary>
    public class ConfigAcquireConfigurationInformationCommand : BaseCommand
    {
        /// <summary>
        /// Set only by the second constructor. Every completion handler looks up its world's
        /// extraction here by the action's world id.
        /// </summary>
        private UniverseConfigExtraction _universeExtraction;

        /// <summary>
        /// Devices still to be asked for their root config block (single world without MS1s), and
        /// the number asked in all.
        /// </summary>
        private Queue<DeviceTypeId> _devicesToQuery = new Queue<DeviceTypeId>();
        private int _deviceCount;
        /// <summary>
        /// Device requests that have finished, whether they succeeded or failed. Together with
        /// _deviceCount this gives the world's percent.
        /// </summary>
        private int _devicesAnswered;

        /// <summary>
        /// Worlds that have reached OnWorldCompleted. Used only in systems with MS1s.
        /// </summary>
        private int _worldsCompleted;
        /// <summary>
        /// Guards the device queue and the answer and world counters, which completion callbacks
        /// update.
        /// </summary>
        private object _progressLock = new object();

        /// <summary>
        /// Static, so it is read once, when the class is first used. It caps how many root config
        /// block requests are started at once in the single world case.
        /// </summary>
        private static int MaximumNumberOfSimultaneousAcquisitions =
             NetworkSettingsProvider.Settings.MaximumSimultaneousConfigurationAcquisitions;

        /// <summary>
        /// Handlers receive the command, a world id and a percent.
        /// </summary>
        public event ConfigProgressChangedEventHandler ConfigAcquisitionProgressChanged;

        /// <summary>
        /// Handlers receive the command, a world id, the message and whether it is an error.
        /// </summary>
        public event ConfigTransferNewStatusStringHandler ConfigAquisitionNewStatusString;

        public ConfigAcquireConfigurationInformationCommand()
        {
            Name = "Acquire Configuration Information";
            Category = Resources.IdCommandsConfig;
        }

        public ConfigAcquireConfigurationInformationCommand(UniverseConfigExtraction universeExtraction)
            : this()
        {
            _universeExtraction = universeExtraction;
        }

        public UniverseConfigExtraction UniverseExtraction
        {
            get { return _universeExtraction; }
        }

        /// <summary>
        /// Only starts the work; completion is signalled through the progress event reaching 100
        /// for world 0.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // This test reads the project's worlds, while the other branch walks the extraction's
            // world list.
            if ((Project.Universe.Worlds.Count == 1) && (Project.Universe.Worlds[0].MS1s.Count == 0))
            {
                StartRootConfigBlockRequestsToDevices(Project.Universe.Worlds[0]);
            }
            else
            {
                // Each world starts its own chain at once, and that chain ends in
                // OnWorldCompleted.
                foreach (WorldConfigExtraction worldExtraction in UniverseExtraction.WorldExtractions.Values)
                {
                    // The world's MS1s are queried one after the other, so that the worlds share
                    // the simultaneous acquisitions.
                    QueryNextMS1InWorld(worldExtraction);
                }
            }
        }

        #region Single world without MS1s

        /// <summary>
        /// Asks every online device of the world, configured in the project or not, for its root
        /// config block.
        /// </summary>
        private void StartRootConfigBlockRequestsToDevices(World world)
        {
            // The list removes duplicates, so a device id found both among configured devices and
            // among online unconfigured ones is asked only once.
            List<DeviceTypeId> devices = new List<DeviceTypeId>();
            foreach (HardwareDevice device in world.GetListOfAllDevices())
            {
                DeviceTypeId deviceTypeId = device.GetDeviceTypeId();
                // Configured devices that are offline are skipped.
                if (DeviceService.IsDeviceOnline(world.Id, deviceTypeId) && !devices.Contains(deviceTypeId))
                {
                    devices.Add(deviceTypeId);
                }
            }
            foreach (DeviceTypeId deviceTypeId in DeviceService.GetListOfDevicesNotInConfigurationForWorldThatAreOnline(world.Id))
            {
                if (!devices.Contains(deviceTypeId))
                {
                    devices.Add(deviceTypeId);
                }
            }

            NetworkServiceConsole.LogToConsole(typeof(ConfigAcquireConfigurationInformationCommand), "Retrieving root config blocks from " + devices.Count.ToString() + " devices...");

            // With nothing to ask, the world and the universe are reported finished at once and no
            // request starts.
            if (devices.Count == 0)
            {
                OnConfigAcquisitionProgressChanged(world.Id, 100);
                OnConfigAcquisitionProgressChanged(0, 100);
                return;
            }

            // The count and the queue are filled before any request starts, so a completion
            // callback never divides by a zero _deviceCount.
            lock (_progressLock)
            {
                _deviceCount = devices.Count;
                foreach (DeviceTypeId deviceTypeId in devices)
                {
                    _devicesToQuery.Enqueue(deviceTypeId);
                }
            }

            // Starts up to the maximum. For example, with a maximum of 4 and 10 devices, 4 start
            // here and each completion starts one more. With 2 devices, the loop breaks after 2.
            for (int i = 0; i < MaximumNumberOfSimultaneousAcquisitions; i++)
            {
                if (!RequestNextRootConfigBlock(world.Id))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Returns false once the queue is empty, so callers stop starting requests.
        /// </summary>
        private bool RequestNextRootConfigBlock(byte world)
        {
            DeviceTypeId device;
            // Dequeues under the lock, because completion callbacks call this method too.
            lock (_progressLock)
            {
                if (_devicesToQuery.Count == 0)
                {
                    return false;
                }
                device = _devicesToQuery.Dequeue();
            }

            ConfigBlockRetrievalAction action = new ConfigBlockRetrievalAction(world, device);
            action.ProgressChanged += new ProgressChangedHandler(OnRootConfigBlockRetrievalProgressChanged);
            action.ExecuteAsync();
            return true;
        }

        /// <summary>
        /// Runs for every progress report of a root config block request. Only the final report
        /// counts.
        /// </summary>
        private void OnRootConfigBlockRetrievalProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            ConfigBlockRetrievalAction action = (ConfigBlockRetrievalAction)sender;

            if (!NetworkAction.IsActionFinished(status))
            {
                return;
            }

            // The world's extraction must already exist in WorldExtractions.
            WorldConfigExtraction worldExtraction = UniverseExtraction.WorldExtractions[action.World];
            ConfigBlockRoot rootConfigBlock = action.ConfigBlock as ConfigBlockRoot;

            // A successful action whose block is not a ConfigBlockRoot is reported as a failure.
            if (NetworkAction.WasActionSuccessful(status) && (rootConfigBlock != null))
            {
                lock (worldExtraction.ConfigLock)
                {
                    worldExtraction.RootConfigBlocks.Add(rootConfigBlock);
                }
            }
            else
            {
                OnConfigAquisitionNewStatusString(action.World, Resources.IdFailedToRetrieveRootConfigBlocksFrom + " " + action.Device.ToString(), true);
            }

            int progress;
            lock (_progressLock)
            {
                _devicesAnswered++;
                // Integer percent. For example, with 3 devices the answers give 33, 66 and then
                // 100, which is reached only with the last answer.
                progress = 100 * _devicesAnswered / _deviceCount;
            }

            OnConfigAcquisitionProgressChanged(action.World, progress);
            // At 100 the universe is reported finished. Otherwise one new request replaces the
            // finished one, and a false result once the queue is empty is ignored.
            if (progress == 100)
            {
                OnConfigAcquisitionProgressChanged(0, 100);
            }
            else
            {
                RequestNextRootConfigBlock(action.World);
            }
        }

        #endregion

        #region Systems with MS1s

        /// <summary>
        /// Queries the next MS1 of the world that has not been tried; once all have answered or
        /// failed, the world's newest configuration is chosen and its root config blocks fetched.
        /// </summary>
        private void QueryNextMS1InWorld(WorldConfigExtraction worldExtraction)
        {
            // The MS1 is marked inside the same lock as the pick, so the pick and its state change
            // happen together.
            MS1Transfer transfer;
            lock (worldExtraction.ConfigLock)
            {
                transfer = worldExtraction.GetNextMS1ToTransferWith();
                if (transfer != null)
                {
                    transfer.State = MS1Transfer.TransferState.QueryingVersion;
                }
            }

            // At most one action per world is started here. Its handler calls back into this
            // method when it finishes.
            if (transfer != null)
            {
                transfer.NetworkAction = new DiscoverMS1Action(worldExtraction.World.Id, transfer.MS1.GetDeviceTypeId(), transfer.MS1.ControlIPAddress);
                transfer.NetworkAction.ProgressChanged += new ProgressChangedHandler(OnDiscoverMS1ProgressChanged);
                transfer.NetworkAction.ExecuteAsync();
                return;
            }

            // No MS1 is left to query, so the gathered version information is processed before
            // MS1sWithLatestConfigVersion is read.
            lock (worldExtraction.ConfigLock)
            {
                worldExtraction.ProcessConfigVersionInformationForMS1s();
            }

            // With no MS1 holding the newest version, the world is reported as failed but still
            // counted as completed, so the universe can still finish.
            if (worldExtraction.MS1sWithLatestConfigVersion.Count == 0)
            {
                OnConfigAquisitionNewStatusString(worldExtraction.World.Id, Resources.IdFailedToRetrieveRootConfigBlocksForWorld + " " + worldExtraction.World.Id.ToString(), true);
                OnWorldCompleted(worldExtraction);
            }
            else
            {
                // Second phase: the root config blocks are fetched.
                RequestRootConfigBlocksFromNextMS1(worldExtraction);
            }
        }

        private void OnDiscoverMS1ProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            DiscoverMS1Action action = (DiscoverMS1Action)sender;

            if (!NetworkAction.IsActionFinished(status))
            {
                return;
            }

            WorldConfigExtraction worldExtraction = UniverseExtraction.WorldExtractions[action.World];
            // The transfer is found by the MS1's device id.
            MS1Transfer transfer = worldExtraction.GetMS1Transfer(action.Device);

            // A failed discovery moves straight on to the next MS1. No progress event is raised on
            // this path.
            if (!NetworkAction.WasActionSuccessful(status))
            {
                worldExtraction.MarkMS1TransferFailed(action.Device);
                OnConfigAquisitionNewStatusString(action.World, Resources.IdFailedToRetrieveConfigVerionInfoFor + " " + action.Device.ToString(), true);
                QueryNextMS1InWorld(worldExtraction);
                return;
            }

            // The versions are stored on the transfer before its NetworkAction is replaced by the
            // config version info request.
            transfer.ConfigIsValid = action.ConfigIsValid;
            transfer.ConfigVersion = action.ConfigVersion;
            transfer.FirmwareVersion = action.FirmwareVersion;
            transfer.ScheduleVersionInfo = action.ScheduleVersionInfo;
            transfer.VoIPConfigFileVersionInfo = action.VoIPConfigFileVersionInfo;
            transfer.EmailNotificationConfigVersionInfo = action.EmailNotificationConfigVersionInfo;
            transfer.VTPUserListVersionInfo = action.VTPUserListVersionInfo;
            transfer.TTSSequenceListVersionInfo = action.TTSSequenceListVersionInfo;
            transfer.NurseCallConfigFileListVersionInfo = action.NurseCallConfigFileListVersionInfo;
            transfer.VTPAudioFileListVersionInfo = action.VTPAudioFileListVersionInfo;

            // The list of config blocks the MS1 holds comes from its config server over FTP.
            bool useSsl = DeviceService.SupportsSsl(action.World, action.Device);
            string username;
            string password;
            int port;
            // The username, password and port depend on whether the MS1 supports SSL.
            FTPConnection.GetCredentials(useSsl, out username, out password, out port);

            transfer.NetworkAction = new ConfigServerRequestMS1ConfigVersionInfoAction(action.World, action.Device, transfer.MS1.ControlIPAddress, port, username, password, useSsl);
            transfer.NetworkAction.ProgressChanged += new ProgressChangedHandler(OnRequestMS1ConfigVersionInfoProgressChanged);
            transfer.NetworkAction.ExecuteAsync();
        }

        private void OnRequestMS1ConfigVersionInfoProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            ConfigServerRequestMS1ConfigVersionInfoAction action = (ConfigServerRequestMS1ConfigVersionInfoAction)sender;

            if (!NetworkAction.IsActionFinished(status))
            {
                return;
            }

            WorldConfigExtraction worldExtraction = UniverseExtraction.WorldExtractions[action.World];

            // Success also requires config version info to be present; otherwise the MS1 is marked
            // failed.
            if (NetworkAction.WasActionSuccessful(status) && (action.MS1ConfigVersionInfo != null))
            {
                worldExtraction.GetMS1Transfer(action.Device).ConfigVersionInfo = action.MS1ConfigVersionInfo;
                worldExtraction.MarkMS1TransferComplete(action.Device);
            }
            else
            {
                worldExtraction.MarkMS1TransferFailed(action.Device);
                OnConfigAquisitionNewStatusString(action.World, Resources.IdFailedToRetrieveConfigVerionInfoFor + " " + action.Device.ToString(), true);
            }

            // Half of a world's progress is the MS1 queries, the other half the root config blocks.
            OnConfigAcquisitionProgressChanged(action.World, 50 * CountMS1sQueried(worldExtraction) / worldExtraction.MS1s.Count);
            // Continues with the next MS1, or with processing once none is left.
            QueryNextMS1InWorld(worldExtraction);
        }

        /// <summary>
        /// Counts MS1s that are Finished or in Error. For example, 4 MS1s with one finished and one
        /// failed give 2, so progress is 50 * 2 / 4 = 25.
        /// </summary>
        private static int CountMS1sQueried(WorldConfigExtraction worldExtraction)
        {
            int count = 0;
            foreach (MS1Transfer transfer in worldExtraction.MS1s)
            {
                if ((transfer.State == MS1Transfer.TransferState.Finished) || (transfer.State == MS1Transfer.TransferState.Error))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Fetches the root config blocks listed in the newest config version info from the next
        /// MS1 that holds that version; an MS1 that fails hands on to the next.
        /// </summary>
        private void RequestRootConfigBlocksFromNextMS1(WorldConfigExtraction worldExtraction)
        {
            // The same picker as in the query phase; the chosen MS1 is now marked as retrieving
            // configuration information.
            MS1Transfer transfer;
            lock (worldExtraction.ConfigLock)
            {
                transfer = worldExtraction.GetNextMS1ToTransferWith();
                if (transfer != null)
                {
                    transfer.State = MS1Transfer.TransferState.RetrievingConfigInformation;
                }
            }

            // Every candidate has been tried or none is left, so the world completes with an error
            // message.
            if (transfer == null)
            {
                OnConfigAquisitionNewStatusString(worldExtraction.World.Id, Resources.IdFailedToRetrieveRootConfigBlocksForWorld + " " + worldExtraction.World.Id.ToString(), true);
                OnWorldCompleted(worldExtraction);
                return;
            }

            // No root block GUIDs are listed, so nothing is fetched; the MS1 is marked complete
            // and the world completes without blocks.
            if (worldExtraction.RootConfigBlockGUIDs.Count == 0)
            {
                worldExtraction.MarkMS1TransferComplete(transfer.MS1.GetDeviceTypeId());
                OnWorldCompleted(worldExtraction);
                return;
            }

            bool useSsl = DeviceService.SupportsSsl(worldExtraction.World.Id, transfer.MS1.GetDeviceTypeId());
            string username;
            string password;
            int port;
            FTPConnection.GetCredentials(useSsl, out username, out password, out port);

            // A new list is built from the world's GUIDs and passed to the action.
            transfer.NetworkAction = new ConfigServerRetrieveConfigurationAction(
                worldExtraction.World.Id,
                transfer.MS1.GetDeviceTypeId(),
                transfer.MS1.ControlIPAddress,
                port,
                username,
                password,
                useSsl,
                new List<string>(worldExtraction.RootConfigBlockGUIDs));
            transfer.NetworkAction.ProgressChanged += new ProgressChangedHandler(OnRootConfigBlocksFromMS1ProgressChanged);
            transfer.NetworkAction.ExecuteAsync();
        }

        private void OnRootConfigBlocksFromMS1ProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            ConfigServerRetrieveConfigurationAction action = (ConfigServerRetrieveConfigurationAction)sender;

            if (!NetworkAction.IsActionFinished(status))
            {
                return;
            }

            WorldConfigExtraction worldExtraction = UniverseExtraction.WorldExtractions[action.World];

            // Only ConfigBlockRoot entries among the retrieved blocks are kept.
            if (NetworkAction.WasActionSuccessful(status))
            {
                lock (worldExtraction.ConfigLock)
                {
                    foreach (ConfigBlockBase block in action.RetreivedConfigBlocks.Values)
                    {
                        ConfigBlockRoot rootConfigBlock = block as ConfigBlockRoot;
                        if (rootConfigBlock != null)
                        {
                            worldExtraction.RootConfigBlocks.Add(rootConfigBlock);
                        }
                    }
                }
                // The first MS1 that succeeds completes the world; any remaining MS1s are not
                // asked.
                worldExtraction.MarkMS1TransferComplete(action.MS1);
                OnWorldCompleted(worldExtraction);
            }
            else
            {
                // The failed MS1 is marked, and the fetch moves on to the next MS1 that holds the
                // version.
                worldExtraction.MarkMS1TransferFailed(action.MS1);
                OnConfigAquisitionNewStatusString(action.World, Resources.IdFailedToRetrieveRootConfigBlocksFrom + " " + action.MS1.ToString(), true);
                RequestRootConfigBlocksFromNextMS1(worldExtraction);
            }
        }

        /// <summary>
        /// The world is done; once every world is, the universe is too.
        /// </summary>
        private void OnWorldCompleted(WorldConfigExtraction worldExtraction)
        {
            // The world's progress goes to 100 before the count rises.
            OnConfigAcquisitionProgressChanged(worldExtraction.World.Id, 100);

            bool allWorldsCompleted;
            lock (_progressLock)
            {
                _worldsCompleted++;
                // Compared under the lock, so only the call that brings the count up to the number
                // of worlds raises the universe event. For example, with 3 worlds, the third call
                // raises it. This relies on one call per world.
                allWorldsCompleted = _worldsCompleted == UniverseExtraction.WorldExtractions.Count;
            }

            if (allWorldsCompleted)
            {
                OnConfigAcquisitionProgressChanged(0, 100);
            }
        }

        #endregion

        public void OnConfigAcquisitionProgressChanged(byte world, int progress)
        {
            // With no subscriber, nothing is raised.
            if (ConfigAcquisitionProgressChanged != null)
            {
                ConfigAcquisitionProgressChanged(this, world, progress);
            }
        }

        public void OnConfigAquisitionNewStatusString(byte world, string message, bool error)
        {
            // With no subscriber, the message is dropped.
            if (ConfigAquisitionNewStatusString != null)
            {
                ConfigAquisitionNewStatusString(this, world, message, error);
            }
        }
    }
}
