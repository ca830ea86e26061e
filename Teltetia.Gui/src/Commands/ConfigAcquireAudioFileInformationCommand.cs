using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Gui.Commands.Config;
using Teltetia.Gui.Config;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Gui.Config.Extraction;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	public class ConfigAcquireAudioFileInformationCommand : BaseCommand
	{
        List<NetworkAction> _networkActions;
        UniverseConfigExtraction _universeTransfer;

        object _networkActionLock = new object();
        object _deviceListLock = new object();
        WorldConfigExtraction _singleWorldConfigExtraction;
        bool _firedProgressEventCompleteWhenBlocksFailed = false;

		/// <summary>
		/// Dictionary list to track the device acquisition name and status
		/// </summary>
		Dictionary<DeviceTypeId, DeviceAcquireStatus> _deviceStatusHashtable = new Dictionary<DeviceTypeId, DeviceAcquireStatus>();

        /// <summary>
        /// Read once per process from the settings. It is the number of retrievals Execute starts
        /// at once, and it is not a hard limit.
        /// </summary>
        private static int MaximumNumberOfSimultaneousAcquisitions = NetworkSettingsProvider.Settings.MaximumSimultaneousConfigurationAcquisitions;

		public ConfigAcquireAudioFileInformationCommand()
			: base()
		{
			Name = "Acquire Audio File Information";
			Category = Resources.IdCommandsConfig;
		}
		
		public ConfigAcquireAudioFileInformationCommand(UniverseConfigExtraction unvierseExtraction)
			: this()
		{
			UniverseConfigExtraction = unvierseExtraction;
		}

		public event ConfigProgressChangedEventHandler ConfigAcquisitionProgressChanged;
		public event ConfigTransferNewStatusStringHandler ConfigAquisitionNewStatusString;

		private  List<NetworkAction> NetworkActions
		{
			get 
			{
				if (_networkActions == null)
				{
                    _networkActions = new List<NetworkAction>();
				}
				return _networkActions;
			}
			set 
			{ 
				_networkActions = value; 
			}
		}

        public UniverseConfigExtraction UniverseConfigExtraction
		{
			get { return _universeTransfer; }
			set { _universeTransfer = value; }
		}

        private bool _multiworldAcquire;

        public bool MultiworldAcquire
        {
            get { return _multiworldAcquire; }
            set { _multiworldAcquire = value; }
        }

        public override void Execute()
		{
			base.Execute();

			// The device-by-device block path is used only for a single world with no controllers.
			// In every other case, each world's controller is asked for its audio file list.
			if(Project.Universe.Worlds.Count == 1)
			{
                World world = Project.Universe.Worlds[0];
                if (world.MS1s.Count == 0)
                {
                    GenerateListOfAudioFileBlocksToGetBasedOnRCBs();
                    NetworkServiceConsole.LogToConsole(typeof(ConfigAcquireAudioFileInformationCommand), "Retrieving " + UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve.Count.ToString() + " audio file information blocks...");
                    // Only the first world extraction is kept, which fits the single-world case.
                    foreach (WorldConfigExtraction extraction in UniverseConfigExtraction.WorldExtractions.Values)
                    {
                        _singleWorldConfigExtraction = extraction;
                        break;
                    }

                    if (UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve.Count > 0)
                    {
                        // Each call starts at most one retrieval. Calls that find nothing to claim
                        // just log, so a value larger than the number of blocks or free devices
                        // does no harm.
                        for (int index = 0; index < MaximumNumberOfSimultaneousAcquisitions; index++)
                        {
                            GetNextAudioFileConfigBlock();
                        }
                    }
                    else
                    {
                        // With nothing to fetch, no retrieval handler will ever run, so completion
                        // is raised here directly.
                        OnConfigAcquisitionProgressChanged(0, 100);
                        OnConfigAcquisitionProgressChanged(_singleWorldConfigExtraction.World.Id, 100);
                    }
                }
                else
                {
				    StartAudioFileInfoExtractionFromWorld(world);
                }
			}
			else
			{
                foreach (World world in Project.Universe.Worlds)
                {
				    StartAudioFileInfoExtractionFromWorld(world);
                }
			}
		}

        /// <summary>
        /// // this function purely exists to align the rows in the WorldExtractions with
        /// the rows in the AudioFileConfigBlocks so that we know what Device we need to use
        /// to get the config block from AudioFileInformation and to validate that the guid
        /// acquired is actually the one listed in the configuration root blocks.
        /// </summary>
        void GenerateListOfAudioFileBlocksToGetBasedOnRCBs()
        {
            foreach (WorldConfigExtraction worldConfigExtraction in _universeTransfer.WorldExtractions.Values)
            {
                foreach (ConfigBlockRoot configBlockRoot in worldConfigExtraction.RootConfigBlocks)
                {
                    foreach (ConfigBlockGUIDStructure configBlockGUID in configBlockRoot.GUIDs)
                    {
                        ConfigBlockTypes configBlockType = configBlockGUID.BlockId.BlockType;
                        switch (configBlockType)
                        {
                            case ConfigBlockTypes.BLOCK_AUDIOFILE:
                                AddAudioFileInfoBlockToRetrievalList(worldConfigExtraction, configBlockGUID, worldConfigExtraction.World.Id, configBlockRoot.Device.DeviceTypeId);
                                break;
                            default:
                                break;
                        }
                    }
                    // Every device that has a root block gets an entry in the status table, even
                    // if it holds no audio block. GetDeviceToTryNextForAudioFileBlock looks
                    // devices up here without checking.
                    MarkDeviceAsBeingAvailableForTransfer(configBlockRoot.Device.DeviceTypeId);
                }
            }
        }

        /// <summary>
        /// Each GUID appears only once in the retrieval list. When more devices hold it, they are
        /// added as extra sources for the retry logic.
        /// </summary>
        private void AddAudioFileInfoBlockToRetrievalList(WorldConfigExtraction worldTransfer, ConfigBlockGUIDStructure guid, byte world, DeviceTypeId device)
        {

            bool configBlockAlreadyInList = false;
            foreach (UniverseConfigBlockToAcquire universeConfigBlockToAcquire in UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve)
            {
                // N.B. -> This warning here is a false warning, as one is comparing string results
                //         none of which are null, thus making the use of this warning in this 
                //         context invalid.

                if (universeConfigBlockToAcquire.GUID.ToString() == guid.ToString())
                {
                    // we are going to need this config block again.
                    universeConfigBlockToAcquire.AddAdditionalDevice(worldTransfer.World.Id, device );
                    configBlockAlreadyInList = true;
                    break;
                }
            }
            if (!configBlockAlreadyInList)
            {
                UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve.Add(new UniverseConfigBlockToAcquire(worldTransfer.World.Id, guid, device));
            }
        }

        /// <summary>
        /// Hands out at most one retrieval per call. Each finished retrieval calls this again, so
        /// the number of calls Execute makes sets how many retrievals run at once, and completions
        /// keep that number up until no block can be paired with a free device.
        /// </summary>
        private void GetNextAudioFileConfigBlock()
        {
            UniverseConfigBlockToAcquire configBlockToAcquire = null;
            DeviceStatus deviceToTryNext = null;

            // The scan, the BeingAcquired flag and any move of a block to the unable list all
            // happen under ConfigLock, so two completions running at the same time cannot claim
            // the same block.
            lock (UniverseConfigExtraction.ConfigLock)
            {
                // we are going to try in this order to give us the best chance at getting
                // a bad config block from anywhere it is available.
                for (int configBlockIndex = UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve.Count - 1; configBlockIndex >= 0; configBlockIndex--)
                {
                    UniverseConfigBlockToAcquire configBlock = UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve[configBlockIndex];

                    // Blocks already in flight are skipped. A failed retrieval clears this flag
                    // again, so the block comes back into the scan as a retry.
                    if (!configBlock.BeingAcquired)
                    {
                        deviceToTryNext = GetDeviceToTryNextForAudioFileBlock(configBlock);

                        if (deviceToTryNext != null)
                        {
                            // we have a config block and a device to get it from.
                            configBlock.BeingAcquired = true;
                            configBlockToAcquire = configBlock;
                            break;
                        }
                        else
                        {
                            // If deviceToTryNext is null, then we have tried everything.
                            // This is a special case where none of the parents are available.
                            // However, we waited too long to check for this case.
                            // There is now no configuration source for this configuration block.
                            bool parentExists = false;
                            // A block is only given up when no listed device is still Available,
                            // or when every Available one is neither in use nor free. A device
                            // still busy with another block counts as a possible source, so the
                            // block waits for it.
                            lock (_singleWorldConfigExtraction.ConfigLock)
                            {
                                // Only the single world's entry is checked, because this path runs
                                // only when the universe has exactly one world. If a block has no
                                // entry under that world id, the indexer throws.
                                foreach (DeviceStatus ds in configBlock.DevicesWithBlock[_singleWorldConfigExtraction.World.Id])
                                {
                                    if (ds.Available)
                                    {
                                        parentExists = true;
                                        lock (_deviceListLock)
                                        {
                                            DeviceAcquireStatus dat = _deviceStatusHashtable[ds.Device];
                                            if (!dat.IsInUse && !dat.IsAvailable)
                                            {
                                                parentExists = false;
                                            }
                                        }
                                        if (parentExists)
                                        {
                                            break;
                                        }
                                    }
                                }

                                if (!parentExists)
                                {
                                    // remove the block from the list to retrieve.
                                    UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve.Remove(configBlock);
                                    UniverseConfigExtraction.AudioFileConfigBlocksUnableToRetrieve.Add(configBlock);
                                    // Reported as an error per block, but acquisition goes on with
                                    // the blocks that are left.
                                    OnConfigAquisitionNewStatusString(_singleWorldConfigExtraction.World.Id, Resources.IdUnableToRetrieveAudioFileInformation + " : " + configBlock.GUID.ToString(), true);
                                }
                            }
                        }
                    }
                }
            }

            // deviceToTryNext is only used when a block was claimed. Otherwise it may hold a
            // device that was checked for an earlier block and not claimed.
            if (configBlockToAcquire != null)
            {
                // the actual getting of the data is quite complicated.
                ConfigBlockRetrievalAction configBlockRetrievalAction = new ConfigBlockRetrievalAction(deviceToTryNext.World, deviceToTryNext.Device, configBlockToAcquire.GUID);
                configBlockRetrievalAction.ProgressChanged += new ProgressChangedHandler(OnAudioFileConfigBlockRetrievalProgressChanged);
                configBlockRetrievalAction.ExecuteAsync();
            }
            else
            {
                // we retrieved all the blocks but it did not result in all worlds being complete.
                NetworkServiceConsole.LogToConsole(this, "Blocks left to get: " + UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve.Count.ToString());
                // Nothing more could be handed out. Completion is raised here only when nothing is
                // left to get and some blocks failed. When every block succeeds, the progress
                // handler's own percentage reaches 100 instead.
                if ((UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve.Count == 0) && (UniverseConfigExtraction.AudioFileConfigBlocksUnableToRetrieve.Count > 0))
                {                        
                    // Several calls can arrive at this point, one per finished action, so the flag
                    // makes sure the final 100% is raised only once.
                    if (_firedProgressEventCompleteWhenBlocksFailed == false)
                    {
                        _firedProgressEventCompleteWhenBlocksFailed = true;
                        OnConfigAcquisitionProgressChanged(0, 100);
                        OnConfigAcquisitionProgressChanged(_singleWorldConfigExtraction.World.Id, 100);
                    }
                }
            }
        }

        /// <summary>
        /// Claims the first free device holding the block, and clears that entry's Available flag
        /// so the same device is never tried again for this block. A failed device therefore drops
        /// out for that block, and the block falls to the next holder on retry.
        /// </summary>
        private DeviceStatus GetDeviceToTryNextForAudioFileBlock(UniverseConfigBlockToAcquire configBlock)
        {
            DeviceStatus deviceStatus = null;

            lock (_deviceListLock)
            {
                foreach (byte world in configBlock.DevicesWithBlock.Keys)
                {
                    // at this point we actually have a list of devices that have the block in question
                    // so we will simply iterate through that list, find the first unsuccessfully queried
                    // blocks and query that block.
                    foreach (DeviceStatus device_in_world in configBlock.DevicesWithBlock[world])
                    {
                        if (device_in_world.Available)
                        {
                            // Every device in DevicesWithBlock must already have an entry here.
                            // GenerateListOfAudioFileBlocksToGetBasedOnRCBs adds one for each
                            // root-block device.
                            DeviceAcquireStatus das = _deviceStatusHashtable[device_in_world.Device];
                            if (das.IsAvailable)
                            {
                                // The break leaves only the inner loop. Other worlds' lists are
                                // still scanned and may claim a second device. On the single-world
                                // path there is only one list, so this cannot happen there.
                                MarkDeviceAsBeingInUse(das.Device);
                                deviceStatus = device_in_world;
                                device_in_world.Available = false;
                                break;
                            }
                        }
                    }
                }
                return deviceStatus;
            }
        }

        /// <summary>
        /// Runs on whatever thread the action reports from. That is why the shared lists and the
        /// device table are only touched under their locks.
        /// </summary>
        void OnAudioFileConfigBlockRetrievalProgressChanged(Object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            ConfigBlockRetrievalAction configBlockRetrievalAction = (ConfigBlockRetrievalAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                // the NetworkAction has been completed so we will remove it
                // from the Action List.
                if (NetworkAction.WasActionSuccessful(status))
                {
                    // The operation was successful.
                    lock (UniverseConfigExtraction.ConfigLock)
                    {
                        UniverseConfigBlockToAcquire configBlockToRemove = null;

                        foreach (UniverseConfigBlockToAcquire configBlock in UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve)
                        {
                            // GUIDs are matched by their string form, the same way as when the
                            // list was built.
                            if (configBlock.GUID.ToString() == configBlockRetrievalAction.ConfigBlockGUID.ToString())
                            {
                                configBlockToRemove = configBlock;
                                break;
                            }
                        }
                        if (configBlockToRemove != null)
                        {
                            UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve.Remove(configBlockToRemove);
                        }
                        // The cast assumes a retrieval for an AudioFileInformation GUID always
                        // yields a ConfigBlockAudioFile.
                        UniverseConfigExtraction.AudioFileConfigBlocks.Add((ConfigBlockAudioFile)configBlockRetrievalAction.ConfigBlock);
                    }
                    lock (_deviceListLock)
                    {
                        MarkDeviceAsBeingAvailableForTransfer(configBlockRetrievalAction.Device);
                    }
                }
                else
                {
                    // The transfer was not successful.
                    NetworkServiceConsole.LogToConsole(this, "Unsuccessful Retrieval: " + configBlockRetrievalAction.ConfigBlockGUID.ToString() + " from: " + configBlockRetrievalAction.Device.ToString());
                    lock (_deviceListLock)
                    {
                        // The error is counted, and the device is made free again for other
                        // blocks. Its Available flag for this block stays false, so the retry goes
                        // to another holder.
                        IncrementErrorCountForDevice(configBlockRetrievalAction.Device);
                        MarkDeviceAsBeingAvailableForTransfer(configBlockRetrievalAction.Device);
                    }
                    UniverseConfigBlockToAcquire configBlockToRemove = null;
                    lock (UniverseConfigExtraction.ConfigLock)
                    {
                        foreach (UniverseConfigBlockToAcquire configBlock in UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve)
                        {
                            if (configBlock.GUID.ToString() == configBlockRetrievalAction.ConfigBlockGUID.ToString())
                            {
                                configBlockToRemove = configBlock;
                                break;
                            }
                        }
                    }
                    if (configBlockToRemove != null)
                    {
                        configBlockToRemove.BeingAcquired = false;
                    }
                }
                // Progress counts finished blocks, whether retrieved or given up, out of all known
                // blocks. For example, 3 retrieved, 1 failed and 4 pending gives 100*4/8 = 50. The
                // total only reaches zero when no block was ever queued, and this handler never
                // runs in that case.
                int percentCompleteOverall = (int)(100f * ((float)(UniverseConfigExtraction.AudioFileConfigBlocks.Count + UniverseConfigExtraction.AudioFileConfigBlocksUnableToRetrieve.Count) /
                                            (UniverseConfigExtraction.AudioFileConfigBlocks.Count + UniverseConfigExtraction.AudioFileConfigBlocksToRetrieve.Count + UniverseConfigExtraction.AudioFileConfigBlocksUnableToRetrieve.Count)));
                // World id 0 is used as the overall channel, and the single world gets the same
                // value.
                OnConfigAcquisitionProgressChanged(0, percentCompleteOverall);
                OnConfigAcquisitionProgressChanged(_singleWorldConfigExtraction.World.Id, percentCompleteOverall);
                // get more audio file config blocks
                GetNextAudioFileConfigBlock();
            }
        }

        /// <summary>
        /// Callers keep this inside _deviceListLock, except during setup, which runs before any
        /// retrieval starts. An unknown device is added free, with no errors.
        /// </summary>
        private void MarkDeviceAsBeingAvailableForTransfer(DeviceTypeId device)
        {
            if(_deviceStatusHashtable.ContainsKey(device))
            {
                _deviceStatusHashtable[device].IsInUse = false;
            }
            else
            {
                // this device got into the _MS1DevicesWithBlock Hashtable yet it is not in the _MS1statusHashTable
                // this means that the BusinessLayer has found out about this device during the acquisition process.
                DeviceAcquireStatus das = new DeviceAcquireStatus(0, device);
                _deviceStatusHashtable.Add(device, das);
            }
        }
        
        void MarkDeviceAsBeingInUse(DeviceTypeId device)
        {
            // Throws if the device has no entry. Callers only pass devices found in the table.
            _deviceStatusHashtable[device].IsInUse = true;
        }

        void IncrementErrorCountForDevice(DeviceTypeId device)
        {
            _deviceStatusHashtable[device].ErrorCount++;
        }

        private void StartAudioFileInfoExtractionFromWorld(World world)
        {
            NetworkServiceConsole.LogToConsole(this, "Getting audio files for world: " + world.Id.ToString());
            WorldConfigExtraction wextract = GetConfigWorldTransferForWorld(world.Id);
            // Resets the controller transfers, so each pass starts with every candidate controller
            // Ready again.
            wextract.ResetMS1TransfersForMS1sWithLatestConfigVersion();
            AcquireAudioFileListForWorld(wextract);
        }

        /// <summary>
        /// Tries one Ready controller at a time. When a request fails, the handler calls back in
        /// here, so each controller of the world is tried in turn until one succeeds or none are
        /// Ready.
        /// </summary>
        private void AcquireAudioFileListForWorld(WorldConfigExtraction worldConfigExtraction)
        {
            bool AllTransfersComplete = false;
            lock (worldConfigExtraction.ConfigLock)
            {
                MS1Transfer transfer = null;
                foreach (MS1Transfer candidateTransfer in worldConfigExtraction.MS1sWithLatestConfigVersion)
                {
                    if(candidateTransfer.State == MS1Transfer.TransferState.WaitingToTry)
                    {
                        transfer = candidateTransfer;
                        break;
                    }
                }
                if (transfer != null)
                {
                    // we found a candidate for retrieval, it is going to try to get
                    // the audio file list.
                    bool useSsl = DeviceService.SupportsSsl(worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId());
                    string username;
                    string password;
                    int portNumber;
                    FTPConnection.GetCredentials(useSsl, out username, out password, out portNumber);

                    transfer.NetworkAction = new AudioFileListRequestAction(worldConfigExtraction.World.Id, transfer.MS1.GetDeviceTypeId(), transfer.MS1.ControlIPAddress, portNumber, username, password, useSsl);

                    transfer.NetworkAction.ProgressChanged += new ProgressChangedHandler(OnAudioFileListRequestProgressChanged);

                    // The state is changed before the action starts, inside the lock. A parallel
                    // call therefore cannot pick the same controller.
                    transfer.State = MS1Transfer.TransferState.RetrievingAudioFileInformation;
                    transfer.NetworkAction.ExecuteAsync();
                    NetworkServiceConsole.LogToConsole(this, "Getting audio files for world: " + worldConfigExtraction.World.Id.ToString() + " from: " + transfer.MS1.GetDeviceTypeId().ToString());
                }
                else
                {
                    AllTransfersComplete = true;
                }
            }
            // Raised outside the world lock, because CheckIfAllWorldsAudioFileListRetrieved takes
            // the universe lock.
            if (AllTransfersComplete)
            {
                // this only gets executed if we were unable to find a device to 
                // transfer configuration version information in that world from.
                // note that we have not gotten a device to exist in the hashtable
                // this will convey a complete message, but it will also cause
                // an incomplete collection for all worlds, which will cause this
                // BusinessLayerCommand to not update the Project BusinessLayer.
                OnConfigAquisitionNewStatusString(worldConfigExtraction.World.Id, Resources.IdFailedToRetrieveAudioFileInformationForWorld + " " + worldConfigExtraction.World.Id.ToString(), true);
                OnConfigAcquisitionProgressChanged(worldConfigExtraction.World.Id, 100);
                CheckIfAllWorldsAudioFileListRetrieved();
            }
        }

        void OnAudioFileListRequestProgressChanged(Object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            AudioFileListRequestAction audioFileListRequestAction = (AudioFileListRequestAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                // Returns null for a world that is not in WorldExtractions, and the calls that
                // follow would then throw.
                WorldConfigExtraction worldConfigExtraction = GetConfigWorldTransferForWorld(audioFileListRequestAction.World);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // we retrieved the audio file list successfully
                    // all we need to do is to check if the other bits
                    // of information have been acquired and we can 
                    // move on to collect the config blocks.
                    worldConfigExtraction.MarkMS1TransferComplete(audioFileListRequestAction.Device);
                    worldConfigExtraction.MS1AudioFileList = audioFileListRequestAction.RetreivedMB1AudioFileList;
                    OnConfigAcquisitionProgressChanged(audioFileListRequestAction.World, 100);
                    CheckIfAllWorldsAudioFileListRetrieved();
                }
                else
                {
                    // the process of acquiring information failed
                    worldConfigExtraction.MarkMS1TransferFailed(audioFileListRequestAction.Device);
                    OnConfigAquisitionNewStatusString(audioFileListRequestAction.World, Resources.IdFailedToRetrieveConfigVerionInfoFor + " " + audioFileListRequestAction.Device.ToString(), true);
                    // this recursive function will either bring up another world or send
                    // an indication of a lack of a complete collection even though all worlds
                    // have finished the process of attempting to acquire configuration version information.
                    AcquireAudioFileListForWorld(worldConfigExtraction);
                }
            }
        }

        private void CheckIfAllWorldsAudioFileListRetrieved()
        {
            lock (UniverseConfigExtraction.ConfigLock)
            {
                foreach (WorldConfigExtraction wextract in UniverseConfigExtraction.WorldExtractions.Values)
                {
                    // A world holds back completion only while it has neither a file list nor a
                    // complete state. A world whose controllers all failed is expected to report
                    // IsComplete, so the final step can still run.
                    if ( (wextract.MS1AudioFileList == null) && (!wextract.IsComplete()) )
                    {
                        return;
                    }
                }

                // finalize version determination
                UniverseConfigExtraction.ProcessConfigVersionInformationForWorlds();
                OnConfigAcquisitionProgressChanged(0, 100);
            }
        }

        /// <summary>
        /// Returns null when the world has no extraction. StartAudioFileInfoExtractionFromWorld
        /// uses the result without checking it.
        /// </summary>
        private WorldConfigExtraction GetConfigWorldTransferForWorld(byte world)
        {
            if (UniverseConfigExtraction.WorldExtractions.ContainsKey(world))
            {
                return UniverseConfigExtraction.WorldExtractions[world];
            }
            else
            {
                return null;
            }
        }

		/// <summary>
		/// Event handlers run on the caller's thread, and that is often a network-action thread, so
		/// Windows Forms subscribers must marshal to the UI thread themselves.
		/// </summary>
		public void OnConfigAcquisitionProgressChanged(byte world, int progress)
		{
			if (ConfigAcquisitionProgressChanged != null)
			{
				ConfigAcquisitionProgressChanged(this, world, progress);
			}
		}

        public void OnConfigAquisitionNewStatusString(byte world, string message, bool error)
		{
			if (ConfigAquisitionNewStatusString != null)
			{
				ConfigAquisitionNewStatusString(this, world, message, error);
			}
		}
	}
}
