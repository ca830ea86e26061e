/*
 * Pushes the compiled project configuration out to devices as a chain of asynchronous network
 * actions, with the number of concurrent transfers capped by a setting. Execute picks one of two
 * paths. A single world with no MS1s gets root config blocks sent straight to each device.
 * Otherwise each world's MS1s go through a fixed sequence of uploads and "completed"
 * notifications, followed by that world's TTS1s. Each action's ProgressChanged handler starts the
 * next step, frees the slot when a device finishes or fails, and starts the next MS1, TTS1 or
 * world. Progress and failure messages leave through two events carrying the world id.
 */
using System;
using System.Collections.Generic;

using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.Gui.Config;
using Teltetia.Gui.Commands.Config;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.AudioFiles;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// One instance carries the state of one download run in its fields. The direct-to-device path
    /// works on the two device lists and ActiveNetworkActions under _singleWorldDownloadLock. The
    /// MS1/TTS1 path works on UniverseUpgrade and ActiveTransferList under _transferListLock.
    /// </summary>
    public class ConfigDownloadCommand : BaseCommand
    {
        #region Private Fields

        /// <summary>
        /// Weights of each phase in one MS1's 0–100 progress.
        /// ComputeMS1TransferProgressAndWorldConfigUpgradeProgress adds the full weights of the
        /// earlier phases to a share of the current one. The thirteen weights sum to exactly 100
        /// (30 + 2.5 + 30 + 5 + 2.5 + 2.5 + 5 + 5 + 5 + 5 + 2.5 + 2.5 + 2.5), so a transfer at the
        /// end of the last phase reads 100.
        /// </summary>
        private const Single PercentageForConfigBlocks = 30.0f;
        private const Single PercentageForAudioFiles = 30.0f;
        private const Single PercentageForSchedule = 5.0f;
        private const Single PercentageForVTP = 5.0f;
        private const Single PercentageForVOIP = 5.0f;
        private const Single PercentageForTTSSequences = 2.5f;
        private const Single PercentageForTTSNurseCallConfig = 2.5f;
        private const Single PercentageForEmailNotification = 5.0f;
        private const Single PercentageForDigitalSignage = 5.0f;
        /// <summary>
        /// In the running sum this weight is placed second, straight after the config blocks. That
        /// matches the VTP audio file list being the first upload after the config blocks.
        /// </summary>
        private const Single PercentageForVTPAudioFiles = 2.5f;
        private const Single PercentageForRS232 = 2.5f;
        private const Single PercentageForIWCompression = 2.5f;
        private const Single PercentageForNonTeltetiaDevice = 2.5f;
        
        /// <summary>
        /// MS1 and TTS1 transfers that currently hold one of the concurrency slots. A transfer is
        /// added when its first action starts and is removed through RemoveTransferFromActiveList
        /// when it completes or fails. Its Count is what every start loop compares with
        /// MaximumNumberOfSimultaneousDownloads.
        /// </summary>
        private List<ITransfer> _activeTransferList;
        /// <summary>
        /// Used only by the direct-to-device path. It holds the ConfigBlockUpgradeActions in
        /// flight, and its Count caps how many run at once.
        /// </summary>
        private List<NetworkAction> _networkActions;
        /// <summary>
        /// Status entries for every device on the layout of the single MS1-less world. Their
        /// BeenTried and Finished flags drive both the scheduling and the progress figure of the
        /// direct path.
        /// </summary>
        private List<DeviceDownloadStatus> _deviceToDownloadTo;
        /// <summary>
        /// Status entries for online devices in that world that are not on the layout. They are
        /// sent a generated null root config block instead of a real one.
        /// </summary>
        private List<DeviceDownloadStatus> _devicesNotInConfiguration;
        /// <summary>
        /// World id for the direct path. It is written before the first action starts, because the
        /// completion handler and the progress report read it rather than the action's own world.
        /// </summary>
        private Byte _singleWorldId;
        /// <summary>
        /// Per-world upgrade tables built by CreateUniverseUpgrade before any MS1 transfer starts.
        /// Every MS1 and TTS1 handler finds its WorldConfigUpgrade here by world id.
        /// </summary>
        private UniverseConfigUpgrade _universeUpgrade;
        private Boolean _multiworldDownload;

        /// <summary>
        /// Guards ActiveTransferList, including the check-then-add of a slot. C# lock statements
        /// are re-entrant for the owning thread, so the nested locks on this object further down do
        /// not block a thread that already holds it.
        /// </summary>
        private Object _transferListLock = new Object();
        /// <summary>
        /// Guards the two device lists and ActiveNetworkActions on the direct-to-device path.
        /// </summary>
        private Object _singleWorldDownloadLock = new Object();
        private Object _worldDownloadLock = new Object();

        /// <summary>
        /// A static initialiser, so the setting is read once for the type. The same limit is
        /// applied separately to ActiveTransferList and to ActiveNetworkActions.
        /// </summary>
        private static Int32 MaximumNumberOfSimultaneousDownloads = NetworkSettingsProvider.Settings.MaximumSimultaneousConfigurationUpgrades;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised with the world id and a 0–100 percentage for that world, both while an action
        /// runs and when it ends.
        /// </summary>
        public event ConfigProgressChangedEventHandler ConfigDownloadProgressChanged;
        /// <summary>
        /// Raised with the world id, a message and an error flag. In this class every message is a
        /// failure report and passes true.
        /// </summary>
        public event ConfigTransferNewStatusStringHandler ConfigDownloadNewStatusString;

        #endregion

        #region Private Enumerations
        /// <summary>
        /// Names each step of an MS1 upgrade. A value serves as the "step just finished" argument
        /// of SendNextMS1ConfigFile and as the phase whose weight is used for progress. The
        /// declared order is not the send order (InterworldLivePaging is declared last but sent
        /// after VTPUserList), and only the names are relied on.
        /// </summary>
        private enum MS1ConfigurationFiles : int
        { 
            ConfigBlocks = 0,
            AudioFiles,
            Schedule,
            TTSSequenceList,
            NurseCallConfig,
            VoIPConfigFile,
            EmailNotification,
            DigitalSignage,
            VTPUserList,
            VTPAudioFileList,
            RS232ConfigFile,
            IWCompressionConfig,
            NonTeltetiaDevices,
            InterworldLivePaging
        }

        #endregion

        #region Constructor and Initialisation
        public ConfigDownloadCommand()
            : base()
        {
            // The display name and category come from localised resources.
            Name = Resources.IdTransfer;
            Category = Resources.IdCommandsConfig;
        }
        #endregion

        #region Public Properties

        private List<NetworkAction> ActiveNetworkActions
        {
            get
            {
                // Created lazily, so the getter never returns null unless null was assigned
                // through the setter.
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


        /// <summary>
        /// Public and settable. On the direct path Execute only appends to it, so entries already
        /// present are scheduled along with the world's devices.
        /// </summary>
        public List<DeviceDownloadStatus> DevicesToDownloadTo
        {
            get
            {
                if (_deviceToDownloadTo == null)
                {
                    _deviceToDownloadTo = new List<DeviceDownloadStatus>();
                }

                return _deviceToDownloadTo;
            }
            set
            {
                _deviceToDownloadTo = value;
            }
        }

        /// <summary>
        /// Public and settable like DevicesToDownloadTo, with the same lazy creation. Its entries
        /// receive null root config blocks.
        /// </summary>
        public List<DeviceDownloadStatus> DevicesNotInConfiguration
        {
            get
            {
                if (_devicesNotInConfiguration == null)
                {
                    _devicesNotInConfiguration = new List<DeviceDownloadStatus>();
                }

                return _devicesNotInConfiguration;
            }
            set
            {
                _devicesNotInConfiguration = value;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// The initial capacity is only a sizing hint. The limit itself is enforced by the Count
        /// checks in the start loops, not by the list.
        /// </summary>
        private List<ITransfer> ActiveTransferList
        {
            get
            {
                if (_activeTransferList == null)
                {
                    // Created on first use, inside whichever lock the caller holds.
                    _activeTransferList = new List<ITransfer>(MaximumNumberOfSimultaneousDownloads);
                }

                return _activeTransferList;
            }
        }

        private UniverseConfigUpgrade UniverseUpgrade
        {
            get { return _universeUpgrade; }
            set { _universeUpgrade = value; }
        }

        public Boolean MultiworldDownload
        {
            get { return _multiworldDownload; }
            set { _multiworldDownload = value; }
        }
        #endregion

        #region Public Functions

        public override void Execute()
        {
            // The base command runs first, before the permission check below.
            base.Execute();

            // Check if project is still busy compiling
            if (Project.HasCompilePermission == false)
            {
                // Nothing has been started at this point, so returning leaves every field
                // untouched.
                MessageService.ShowError(Resources.IdConfigurationSendPermissionDenied);
                return;
            }

            // Exactly one world takes the single-world branch. Zero or several worlds take the
            // multi-world branch, and with zero worlds its loop starts nothing.
            if (Project.Universe.Worlds.Count == 1)
            {
                MultiworldDownload = false;

                World world = Project.Universe.Worlds[0];

                // Special case, there are no MS1s in the world, just download env. ctrl etc.
                if (world.MS1s.Count == 0)
                {
                    // The direct path never builds UniverseUpgrade. Its handler uses only the
                    // device lists and _singleWorldId.
                    StartDirectToDeviceDownload(world);
                    return;
                }
                // The order matters. ProcessAudioFileInformation walks _universeUpgrade, and
                // StartDownloadToWorld looks its world up in UniverseUpgrade, so both need the
                // tables built first.
                CreateUniverseUpgrade();
                ProcessAudioFileInformation();
                // Fills the free slots from this world's MS1s. Later MS1s are started by
                // ContinueMS1TransfersForWorld as earlier ones finish or fail.
                StartDownloadToWorld(world);
            }
            else
            {
                MultiworldDownload = true;

                CreateUniverseUpgrade();
                // The audio file dictionaries must be filled before any MS1 reaches the audio file
                // sync step, which sends them.
                ProcessAudioFileInformation();

                // Each call offers the free slots to one world, in Universe order. Once the slots
                // are all taken, the later worlds start nothing now. They are offered slots again
                // from ContinueDownloadingToOtherWorldsInTheUniverse when another world runs out
                // of MS1s and TTS1s to start.
                foreach (World world in Project.Universe.Worlds)
                {
                    StartDownloadToWorld(world);
                }
            }
        }


        private void CreateUniverseUpgrade()
        {
            // One WorldConfigUpgrade per world, each with the set of config block GUIDs that world
            // should end up holding.
            List<WorldConfigUpgrade> worldConfigUpgrades = new List<WorldConfigUpgrade>(Project.Universe.Worlds.Count);

            foreach (World world in Project.Universe.Worlds)
            {
                // The world's expected version info is later compared with what each of its MS1s
                // reports, so that only the missing blocks are uploaded.
                worldConfigUpgrades.Add(new WorldConfigUpgrade(world, GenerateMS1ConfigVersionInfoForWorld(world.Id)));
            }

            // UniverseConfigUpgrade exposes these through WorldConfigUpgrades, keyed by world id.
            // GetConfigWorldUpgradeForWorld reads that key.
            UniverseUpgrade = new UniverseConfigUpgrade(worldConfigUpgrades);            
        }

        private void ProcessAudioFileInformation()
        {
            // Runs once per world table, so each world gets its own audio file dictionaries.
            foreach (WorldConfigUpgrade worldConfigUpgrade in _universeUpgrade.WorldConfigUpgrades.Values)
            {
                ProcessAudioFileListsForWorld(worldConfigUpgrade);
            }
        }

        private void ProcessAudioFileListsForWorld(WorldConfigUpgrade worldConfigUpgrade)
        {
            // Every audio file the service reports for the world is sorted into the per-type
            // dictionary for its type. The four dictionaries are later handed to
            // AudioFileRepositorySynchronizeRemoteToLocalMasterAction for each MS1 in the world.
            foreach (AudioFile audioFile in AudioFileService.GetAllAudioFilesInWorld(worldConfigUpgrade.World))
            {
                AddAudioFile(worldConfigUpgrade, audioFile.AudioFileType, audioFile.FilenameAndRelativePath);
            }
        }

        /// <summary>
        /// Adds the given audio file to the collection of the correct type in the world supplied, ignores duplicates.
        /// </summary>
        public void AddAudioFile(WorldConfigUpgrade worldConfigUpgrade, AudioFileTypes audioFileType, String filenameAndRelativePath)
        {
            // The description is built before the type is checked, so for an unmatched type it is
            // created and then discarded.
            AudioFileDescription audioFileDescription = new AudioFileDescription(audioFileType, filenameAndRelativePath);

            // Only these four types are routed. Any other AudioFileTypes value matches no case and
            // the file is silently left out of the sync.
            switch (audioFileType)
            {
                
                case AudioFileTypes.RecordedAnnouncement:
                    CheckAndAddAudioFileToCollection(audioFileDescription, worldConfigUpgrade.RecordedAnnouncements);                                   
                    break;
                case AudioFileTypes.Preamble:
                    CheckAndAddAudioFileToCollection(audioFileDescription, worldConfigUpgrade.Preambles);                     
                    break;
                case AudioFileTypes.VOIPPrompt:
                    CheckAndAddAudioFileToCollection(audioFileDescription, worldConfigUpgrade.VOIPPrompts); 
                    break;
                case AudioFileTypes.EmergencyAnnouncement:
                    CheckAndAddAudioFileToCollection(audioFileDescription, worldConfigUpgrade.EmergencyAnnouncements); 
                    break;
            }
        }

        private void CheckAndAddAudioFileToCollection(AudioFileDescription audioFileDescription, Dictionary<String, AudioFileDescription> audioFileDictionary)
        {
            // Keyed by the relative path, so the first description added for a path wins. For
            // example, a preamble used by two zones is listed and sent once.
            if (audioFileDictionary.ContainsKey(audioFileDescription.FilenameAndRelativePath) == false)
            {
                audioFileDictionary.Add(audioFileDescription.FilenameAndRelativePath, audioFileDescription);
            }
        }
        private MS1ConfigVersionInfo GenerateMS1ConfigVersionInfoForWorld(Byte world)
        {
            // Uses the cached root config blocks for this world, not a fresh query, so the
            // expected GUID set reflects the last cached compile.
            List<ConfigBlockRoot> listRcbs = ConfigServerService.GetCachedRootConfigBlocks(world);
            // The version info is stamped with the server's current configuration version, and the
            // GUID list below is filled onto it.
            MS1ConfigVersionInfo ms1ConfigVersionInfo = new MS1ConfigVersionInfo(world, ConfigServerService.CurrentConfigVersion);

            foreach (ConfigBlockRoot rcb in listRcbs)
            {
                // Each root GUID is added without a membership check, while child GUIDs are
                // checked first. For a root R with children A, B and A again, the list becomes R,
                // A, B.
                ms1ConfigVersionInfo.ConfigBlockGUIDs.Add(rcb.GUID.ToString());
                foreach (ConfigBlockGUIDStructure cbGUIDStructure in rcb.GUIDs)
                {
                    String cbGUIDString = cbGUIDStructure.ToString();
                    // The child GUID is compared in its ToString form, the same string form
                    // BeginActualConfigUpgrade later turns back into a structure with
                    // CreateFromString.
                    if (ms1ConfigVersionInfo.ConfigBlockGUIDs.Contains(cbGUIDString) == false)
                    {
                        ms1ConfigVersionInfo.ConfigBlockGUIDs.Add(cbGUIDString);
                    }
                }
            }

            return ms1ConfigVersionInfo;
        }


        #endregion Universe/world wide upgrade

        #region Single World upgrade

        #region Direct to device ugprade


        /// <summary>
        /// This process is used when a layout contains a world, with no MS1, so there are no systems (universe, world, TTS1, etc.) to be sent, only a new RCB
        /// to all JMS-100s and/or F-23s in the new world.
        /// </summary>
        /// <param name="world">World whose devices will be upgraded.  The world should have no MS1s.</param>
        private void StartDirectToDeviceDownload(World world)
        {
            // First create all the required WorldUpgrades (in seperate collections) so we can find them later if we need to.
           
           // create all known device
            foreach(HardwareDevice dev  in world.GetListOfAllDevices())
            {
                // Each layout device gets a status entry keyed by its DeviceTypeId.
                // UpgradeSingleWorldDevices uses the entry's flags to avoid sending to the same
                // device twice.
                DevicesToDownloadTo.Add(new DeviceDownloadStatus(dev.GetDeviceTypeId()));
            }
            // create all device currently online that is not on the layout
            foreach (DeviceTypeId deviceId in DeviceService.GetListOfDevicesNotInConfigurationForWorldThatAreOnline(world.Id))
            {
                // These devices are online in the world but absent from the layout. They later
                // receive a generated null root config block.
                DevicesNotInConfiguration.Add(new DeviceDownloadStatus(deviceId));
            }

            // Must be set before UpgradeSingleWorldDevices, which passes it to every action and to
            // the progress report.
            _singleWorldId = world.Id; 
                
            // Now we should be done setting arrays up, start the upgrade process by trying to upgrade the first device in the list
            UpgradeSingleWorldDevices();
        }

        private void UpgradeSingleWorldDevices()
        {            
            // This method is called both from StartDirectToDeviceDownload and from the completion
            // handler, which already holds this lock. The re-entrant lock lets that nested call go
            // ahead.
            lock (_singleWorldDownloadLock)
            {
                // first create download actions for  device that is in the configuration as well
                foreach (DeviceDownloadStatus dev in DevicesToDownloadTo)
                {
                    // Each call rescans from the start, skips entries already tried and stops at
                    // the cap. With a cap of 4 and 10 devices, the first call starts devices 0–3.
                    // Each completion then frees one slot, and the rescan starts the next untried
                    // device.
                    if (ActiveNetworkActions.Count < MaximumNumberOfSimultaneousDownloads)
                    {
                        if (dev.BeenTried == false)
                        {
                            // Marked before the lookup, so a device is attempted at most once. A
                            // device whose root block is null stays tried and no action is ever
                            // started for it.
                            dev.BeenTried = true;

                            // get the root config block for the device
                            ConfigBlockRoot rcb = ConfigServerService.GetRootConfigBlock(_singleWorldId, dev.Device);

                            if (rcb != null)
                            {
                                // Console trace only. It has no effect on the transfer.
                                System.Console.WriteLine("Sending RCB to: " + dev.Device.ToString());

                                // create the Upgrade action and set it going...
                                ConfigBlockUpgradeAction action
                                    = new ConfigBlockUpgradeAction(_singleWorldId, dev.Device, rcb.GUID);
                                // Added before ExecuteAsync, so the count already includes this
                                // action before it can possibly finish and be removed.
                                ActiveNetworkActions.Add(action);

                                // Subscribed before ExecuteAsync, so the handler is attached
                                // before the action can raise ProgressChanged.
                                action.ProgressChanged += OnConfigBlockUpdateActionProgressChanged;
                                action.ExecuteAsync();
                            }
                        }
                    }
                    else
                    {  // final quit - we've reached our limit of simultaneous Network actions
                        break;
                    }
                }

                // now make download actions for those devices currently online that is not in the configuration
                foreach (DeviceDownloadStatus dev in DevicesNotInConfiguration)
                {
                    // Off-layout devices share the same cap. They only get slots left over after
                    // the layout devices, because that loop runs first on every call.
                    if (ActiveNetworkActions.Count < MaximumNumberOfSimultaneousDownloads)
                    {
                        if (dev.BeenTried == false)
                        {
                            dev.BeenTried = true;

                            System.Console.WriteLine("Sending null RCB to: " + dev.Device.ToString());

                            // create the Upgrade action and set it going...
                            ConfigBlockUpgradeAction action
                                = new ConfigBlockUpgradeAction(_singleWorldId, dev.Device, ConfigServerService.GenerateDeviceInactiveNullRootConfigBlock(_singleWorldId, dev.Device));
                            // The null block is generated per device and world and passed straight
                            // to the action. No root config block lookup is made for these
                            // devices.
                            ActiveNetworkActions.Add(action);

                            action.ProgressChanged += OnConfigBlockUpdateActionProgressChanged;
                            action.ExecuteAsync();
                        }
                    }
                    else
                    {  // final quit - we've reached our limit of simultaneous Network actions
                        break;
                    }
                }

                // With both lists empty no action was started, so no completion will ever arrive.
                // Progress 100 and the downloaded mark have to be issued right here.
                if ((DevicesToDownloadTo.Count == 0) && (DevicesNotInConfiguration.Count == 0))
                {   // looks like there was nothing to do for this world !!!
                    OnConfigUpgradeDownloadProgressChanged(_singleWorldId, 100);
                    ConfigServerService.MarkConfigurationAsDownloaded();
                }

            }
     
        }

        private void OnConfigBlockUpdateActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Intermediate progress from these actions is ignored. Only a final status moves the
            // direct path forward.
            if (NetworkAction.IsActionFinished(status))
            {
                ConfigBlockUpgradeAction configBlockUpgradeAction = (ConfigBlockUpgradeAction)sender;

                // If the action failed - set the world status to Error so that further config upgrade makes no sense
                if ((NetworkAction.WasActionSuccessful(status) == false) && (configBlockUpgradeAction.Sequence > 0))
                {
                    OnConfigUpgradeDownloadNewStatusString(configBlockUpgradeAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + configBlockUpgradeAction.Device.ToString(), true);
                }

                lock (_singleWorldDownloadLock)
                {
                    // The slot is freed before UpgradeSingleWorldDevices runs, so that call can
                    // hand the slot to the next untried device.
                    ActiveNetworkActions.Remove(configBlockUpgradeAction);

                    // first find this device in our tried to only list
                    bool confValid = false;
                    // The device is matched by equality. A device present in both lists is
                    // credited to the layout list first.
                    foreach (DeviceDownloadStatus dev in DevicesToDownloadTo)
                    {
                        if (dev.Device == configBlockUpgradeAction.Device)
                        {
                            dev.Finished = true;
                            confValid = true;
                            break;
                        }
                    }
                    // not in configuration
                    if (confValid == false)
                    {
                        foreach (DeviceDownloadStatus dev in DevicesNotInConfiguration)
                        {
                            if (dev.Device == configBlockUpgradeAction.Device)
                            {
                                dev.Finished = true;
                                confValid = true;
                                break;
                            }
                        }
                    }

                    // Refills the freed slot while still holding the lock. The re-entrant lock
                    // makes the nested acquisition inside that method succeed.
                    UpgradeSingleWorldDevices();

                    // Now calculate and send out the overall download progress by counting the number of all devices that are finished
                    Int32 devicesFinished = 0;
                    // Failed and successful devices both count as finished, so the figure measures
                    // concluded attempts, not successes.
                    foreach (DeviceDownloadStatus dev in DevicesToDownloadTo)
                    {
                        if (dev.Finished)
                        {
                            devicesFinished++;
                        }
                    }
                    foreach (DeviceDownloadStatus dev in DevicesNotInConfiguration)
                    {
                        if (dev.Finished)
                        {
                            devicesFinished++;
                        }
                    }

                    // The percentage is finished over total across both lists, truncated. With 3
                    // layout and 1 off-layout device and 2 finished: 100 × 2 / 4 = 50. The total
                    // is not zero here because this handler only runs for an action started from
                    // one of those lists.
                    OnConfigUpgradeDownloadProgressChanged(_singleWorldId, (Int32)((100.0f * devicesFinished) / (DevicesToDownloadTo.Count + DevicesNotInConfiguration.Count)));

                }
            }
        }

        #endregion   Direct to device upgrade

        #region Multi-World/Universe upgrade


        /// <summary>
        /// This function is used to find another world which has become suitable for downloading a connection to because one became freed up - so that the process of
        /// upgrading the configuration can continue normally.
        /// </summary>
        private void ContinueDownloadingToOtherWorldsInTheUniverse(WorldConfigUpgrade worldUpgradeJustFinished)
        {
            // Held across the whole scan, so the slot count cannot change between the check and
            // the starts below.
            lock (_transferListLock)
            {
                // All slots are taken, so there is nothing to hand out.
                if (ActiveTransferList.Count >= MaximumNumberOfSimultaneousDownloads)
                {
                    return;
                }

                foreach (World world in Project.Universe.Worlds)
                {
                    // Skips the world that just ran out of work. Every other world, even one
                    // already finished, is offered slots in Universe order.
                    if (world != worldUpgradeJustFinished.World)
                    {
                        StartDownloadToWorld(world);

                        if (ActiveTransferList.Count >= MaximumNumberOfSimultaneousDownloads)
                        {
                            // Stops as soon as the freed slots are used up, leaving the remaining
                            // worlds for the next time a world runs out of work.
                            return;
                        }
                    }
                }      
            } 
        }

        private void StartDownloadToWorld(World world)
        {
            // Looked up before locking. It returns null when the world id is not in the table.
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(world.Id);

            lock (_transferListLock)
            {
                while (BeginDownloadToNextMS1InWorldByRequestingConfigVersionInfo(worldUpgrade) == false && ActiveTransferList.Count < MaximumNumberOfSimultaneousDownloads);
            }
        }

        /// <summary>
        /// This function will serach for the world upgrade config with the given world Id in its tables, it will return null if it isn't present.
        /// </summary>
        private WorldConfigUpgrade GetConfigWorldUpgradeForWorld(Byte world)
        {
            if (UniverseUpgrade.WorldConfigUpgrades.ContainsKey(world))
            {
                return UniverseUpgrade.WorldConfigUpgrades[world];
            }

            return null;
        }

        private Boolean BeginDownloadToNextMS1InWorldByRequestingConfigVersionInfo(WorldConfigUpgrade worldUpgrade)
        {
            Boolean doneWithWorld = false;

            // The transfer-list lock is taken before the world's own lock.
            // BeginDownloadToNextTTS1InWorld takes them in the same order, which keeps a
            // consistent lock order within this class.
            lock (_transferListLock)
            lock (worldUpgrade.Lock)
            {
                // Asks the world table for the next MS1 to start. Null means it has none left to
                // hand out.
                MS1Transfer ms1Transfer = worldUpgrade.GetNextMS1ToTransferWith();

                if (ms1Transfer != null)
                {
                    Boolean addRequestVersionAction = false;

                    // Already held by this thread, so this nested lock succeeds at once.
                    lock (_transferListLock)
                    {
                        // When the slots are full, nothing is started for this MS1 here, and the
                        // method still returns false.
                        if (ActiveTransferList.Count < MaximumNumberOfSimultaneousDownloads)
                        {
                            ActiveTransferList.Add(ms1Transfer);

                            addRequestVersionAction = true;
                        }
                    }

                        

                    // Network work starts only for a reserved slot. It runs asynchronously, so the
                    // locks held here are not held for the transfer.
                    if (addRequestVersionAction)
                    {

                        // SSL support is decided per device. It selects which credentials and port
                        // FTPConnection.GetCredentials returns.
                        Boolean supportsSsl = DeviceService.SupportsSsl(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId());

                        String username;
                        String password;
                        Int32 port;

                        FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                        // The first network step for an MS1 asks it for the config version info it
                        // currently holds. That answer decides which config blocks have to be
                        // sent.
                        ms1Transfer.NetworkAction = new ConfigServerRequestMS1ConfigVersionInfoAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl);
                        ms1Transfer.NetworkAction.ProgressChanged += OnRequestMS1ConfigVersionInfoProgressChanged;
                        // Set before ExecuteAsync, so the state is already in place if the action
                        // reports straight away.
                        ms1Transfer.State = MS1Transfer.TransferState.TransferringConfigBlocks;

                        ms1Transfer.NetworkAction.ExecuteAsync();
                    }
                }
                else
                {
                    // True tells StartDownloadToWorld and ContinueMS1TransfersForWorld that this
                    // world has no MS1 left to start.
                    doneWithWorld = true;
                }
            }

            return doneWithWorld;
        }

        private void OnRequestMS1ConfigVersionInfoProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            ConfigServerRequestMS1ConfigVersionInfoAction requestMS1ConfigVersionInfoAction = (ConfigServerRequestMS1ConfigVersionInfoAction)sender;
           
            // Intermediate progress of the version request is ignored. Only the final outcome
            // leads on to the upload.
            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(requestMS1ConfigVersionInfoAction.World);
                // The world table is looked up by the action's world and the MS1 transfer by the
                // action's device, the same way every handler below does it.
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(requestMS1ConfigVersionInfoAction.Device);

                

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // The MS1's reported GUID list is used for the comparison in
                    // BeginActualConfigUpgrade.
                    BeginActualConfigUpgrade(worldUpgrade, ms1Transfer, requestMS1ConfigVersionInfoAction.MS1ConfigVersionInfo);
                }
                else
                {
                    // This is ok - it means the MS1 does not have a configuration on it currently.                    
                    BeginActualConfigUpgrade(worldUpgrade, ms1Transfer, new MS1ConfigVersionInfo(requestMS1ConfigVersionInfoAction.World));
                }
            }
        }

        /// <summary>
        /// This function is the meat of the upgrade process...
        /// </summary>
        private void BeginActualConfigUpgrade(WorldConfigUpgrade worldUpgrade, MS1Transfer ms1Transfer, MS1ConfigVersionInfo existingVersionInfoFromMS1)
        {
            // The MS1's own World supplies the id used to look up config blocks on the server.
            World world = ms1Transfer.MS1.World;

            // Create a copy of the ms1ConfigVersionInfo for comparison purposes
            List<String> guidsOnMs1PendingDeletion = new List<string>(worldUpgrade.MS1ConfigVersionInfo.ConfigBlockGUIDs);

            // Remove common items between the two version info's
            if (existingVersionInfoFromMS1 != null)
            {
                // Removing the GUIDs the MS1 already holds leaves those the world expects but the
                // MS1 lacks. If the world expects A, B and C and the MS1 reports B and D, then A
                // and C remain. D is not touched here.
                foreach (String uniqueID in existingVersionInfoFromMS1.ConfigBlockGUIDs)
                {
                    if (guidsOnMs1PendingDeletion.Contains(uniqueID))
                    {
                        guidsOnMs1PendingDeletion.Remove(uniqueID);
                    }
                }
            }

            // Create a list of the ConfigBlocks that are different
            List<ConfigBlockBase> changedConfigBlocks = new List<ConfigBlockBase>();
            foreach (String uniqueID in guidsOnMs1PendingDeletion)
            {
                // Look up the GUID, get the matching object parse for sending
                ConfigBlockBase foundBlock = ConfigServerService.GetConfigBlock(world.Id, ConfigBlockGUIDStructure.CreateFromString(uniqueID));

                // A GUID the server cannot resolve throws out of this handler before any upload
                // starts for this MS1.
                if (foundBlock == null)
                {
                    throw new ArgumentNullException("Config block is unknown: " + uniqueID);
                }

                changedConfigBlocks.Add(foundBlock);
            }

            // Send the delta changes to the MS1
            NetworkServiceConsole.LogToConsole(typeof(ConfigDownloadCommand), "Different config block count for world: " + world.Id + " - " + changedConfigBlocks.Count);


            // Credentials are fetched the same way as for the version request, by the device's SSL
            // support.
            Boolean supportsSsl = DeviceService.SupportsSsl(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId());

            String username;
            String password;
            Int32 port;

            FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

            // The connection targets the remote config-block folder taken from the MS1
            // configuration settings.
            FTPConnection connection = new FTPConnection(ms1Transfer.MS1.ControlIPAddress, port, username, password, MS1ConfigurationSettings.CurrentSettings.RemoteDownloadConfigBlocksFolder, supportsSsl);
            // Only the changed blocks are sent. Alongside them goes the world's complete expected
            // version info, serialized to XML bytes.
            ms1Transfer.NetworkAction = new ConfigServerUpgradeConfigurationAction(world.Id, ms1Transfer.MS1.GetDeviceTypeId(), connection, changedConfigBlocks, GenericXmlStreamer.RunSerializationToBytes<MS1ConfigVersionInfo>(worldUpgrade.MS1ConfigVersionInfo));
            // The upload handler starts the VTP audio file list when the upload succeeds.
            ms1Transfer.NetworkAction.ProgressChanged += OnMS1ConfigBlockTransferProgressChanged;

            ms1Transfer.NetworkAction.ExecuteAsync();
        }

        private void OnMS1ConfigBlockTransferProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // The world and transfer are looked up on every callback, not only the final one,
            // because progress is reported every time.
            ConfigServerUpgradeConfigurationAction configUpgradeAction = (ConfigServerUpgradeConfigurationAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(configUpgradeAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(configUpgradeAction.MS1);

            if (NetworkAction.IsActionFinished(status))
            {               
                if (NetworkAction.WasActionSuccessful(status))
                {
                    // Config blocks are done; the VTP audio file list is the next upload.
                    System.Console.WriteLine(String.Format("Sending VTP Audio File List to: {0} {1}", worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId()));

                    Boolean supportsSsl = DeviceService.SupportsSsl(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId());

                    String username;
                    String password;
                    Int32 port;

                    FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                    ms1Transfer.NetworkAction = new VTPAudioFileListUpdateAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl, worldUpgrade.World.VTPAudioFileList.VTPAudioFileListXmlInBytes);
                    // The state moves to TransferringMS1ConfigFiles here, although the audio sync
                    // that follows sets TransferringAudioFiles.
                    ms1Transfer.State = MS1Transfer.TransferState.TransferringMS1ConfigFiles;

                    ms1Transfer.NetworkAction.ProgressChanged += OnVTPAudioFileListUpdateProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    // Every failure branch on the MS1 path follows the same pattern. It marks the
                    // transfer failed, reports the failure, frees the slot, and offers the slot to
                    // the next MS1 in the same world. The failed MS1 is not retried.
                    worldUpgrade.MarkMS1TransferFailed(configUpgradeAction.MS1);

                    OnConfigUpgradeDownloadNewStatusString(configUpgradeAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + configUpgradeAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + configUpgradeAction.MS1.DeviceIdToHexString(), true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // Reported on every callback, including after a failure. World progress counts an MS1
            // in Error as 100, so a failed device does not hold the world below 100.
            OnConfigUpgradeDownloadProgressChanged(configUpgradeAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.ConfigBlocks, percentComplete));
        }

        private void OnMS1AudioFileTransferProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Handler for the audio file sync that follows the VTP audio file list.
            AudioFileRepositorySynchronizeRemoteToLocalMasterAction audioUpgradeAction = (AudioFileRepositorySynchronizeRemoteToLocalMasterAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(audioUpgradeAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(audioUpgradeAction.MS1);

            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    // After the audio sync the MS1 is told the FTP update is complete. Unlike
                    // other steps, this action is not stored in ms1Transfer.NetworkAction.
                    ConfigServerFTPUpdateCompleteAction configUpdateCompleteAction = new ConfigServerFTPUpdateCompleteAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress);

                    configUpdateCompleteAction.ProgressChanged += OnConfigUpdateCompleteActionProgressChanged;
                    configUpdateCompleteAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(audioUpgradeAction.MS1);

                    OnConfigUpgradeDownloadNewStatusString(audioUpgradeAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + audioUpgradeAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + audioUpgradeAction.MS1.DeviceIdToHexString() + " " + Resources.IdWhilstSynchronisingAudioFiles, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // Audio files weigh 30, on top of the 32.5 already done. At 50 %, the figure is 32.5 +
            // 15 = 47.5, truncated to 47.
            OnConfigUpgradeDownloadProgressChanged(audioUpgradeAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.AudioFiles, percentComplete));
        }
        
        private void OnConfigUpdateCompleteActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            ConfigServerFTPUpdateCompleteAction configUpdateCompleteAction = (ConfigServerFTPUpdateCompleteAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(configUpdateCompleteAction.World);
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(configUpdateCompleteAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // Passing AudioFiles as the finished step makes SendNextMS1ConfigFile start
                    // the schedule upload.
                    SendNextMS1ConfigFile(MS1ConfigurationFiles.AudioFiles, ms1Transfer, worldUpgrade);
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(configUpdateCompleteAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(configUpdateCompleteAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + configUpdateCompleteAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + configUpdateCompleteAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstNotifyingMS1OfConfigurationUpdate, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }

                // Reports the end of the audio phase: 30 + 2.5 + 30 = 62.5, truncated to 62.
                OnConfigUpgradeDownloadProgressChanged(configUpdateCompleteAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.AudioFiles, 100));
            }
        }

        /// <summary>
        /// Advances one MS1 through the fixed send order. The argument is the step that has just
        /// finished, both upload and notification. The case for a step starts the step after it, so
        /// the case label and the file it sends are one step apart. Each step's handler starts a
        /// matching "completed" notification action, and that notification's handler calls back in
        /// here. The full order is: config blocks, VTP audio file list, audio files and FTP update
        /// notification, schedule, TTS sequence list, nurse call config, VoIP, email notification,
        /// VTP user list, interworld live paging, RS-232, interworld compression, non-Teltetia
        /// devices, then rediscovery and completion.
        /// </summary>
        private void SendNextMS1ConfigFile(MS1ConfigurationFiles lastFileSent, MS1Transfer ms1Transfer, WorldConfigUpgrade worldUpgrade)
        {
            // Computed once for every case. The NonTeltetiaDevices case does not use it.
            Boolean supportsSsl = DeviceService.SupportsSsl(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId());

            String username;
            String password;
            Int32 port;

            switch (lastFileSent)
            {
                #region AudioFiles
                // The audio files and the FTP update notification are done, so this case starts
                // the schedule upload.
                case MS1ConfigurationFiles.AudioFiles:
                    System.Console.WriteLine(String.Format("Sending Schedule to: {0} {1}", worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId()));

                    FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                    ms1Transfer.NetworkAction = new ScheduleUpdateAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl, worldUpgrade.World.Schedule.ScheduleXMLInBytes);                    
                    // The state stays TransferringMS1ConfigFiles from here through every remaining
                    // upload.
                    ms1Transfer.State = MS1Transfer.TransferState.TransferringMS1ConfigFiles;

                    // Each upload's handler starts the matching "completed" notification, whose
                    // handler calls back into this method with the step named on the case below.
                    ms1Transfer.NetworkAction.ProgressChanged += OnScheduleUpdateActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                    break;
                #endregion

                #region Schedule
                case MS1ConfigurationFiles.Schedule:
                    System.Console.WriteLine(String.Format("Sending TTS Sequence List to: {0} {1}", worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId()));

                    FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                    // The TTS sequence list comes from the world, so every MS1 in a world receives
                    // the same bytes.
                    ms1Transfer.NetworkAction = new TTSSequenceListUpdateAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl, worldUpgrade.World.TTSSequenceList.TTSSequenceListXMLInBytes);
                    ms1Transfer.State = MS1Transfer.TransferState.TransferringMS1ConfigFiles;

                    ms1Transfer.NetworkAction.ProgressChanged += OnTTSSequenceListUpdateProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                    break;
                #endregion

                #region TTSSequenceList
                case MS1ConfigurationFiles.TTSSequenceList:
                    System.Console.WriteLine(String.Format("Sending Nurse Call Config to: {0} {1}", worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId()));

                    // One entry per TTS1 nurse call configuration, with the world's file list
                    // appended last. A world with 2 TTS1s gives 3 entries, the file list at index
                    // 2.
                    List<Byte[]> xmlFilesInBytes = new List<Byte[]>();
                    
                    foreach (TTS1 tts1 in worldUpgrade.World.TTS1s)
                    {
                        xmlFilesInBytes.Add(tts1.NurseCallConfigurationXmlInBytes);
                    }

                    xmlFilesInBytes.Add(worldUpgrade.World.NurseCallConfigFileList.FileListXMLInBytes);

                    FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                    // Besides the XML bytes, the action receives the file names listed in the
                    // world's nurse call file list.
                    ms1Transfer.NetworkAction = new NurseCallConfigUpdateAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl, xmlFilesInBytes, worldUpgrade.World.NurseCallConfigFileList.FileListXML.Files);
                    ms1Transfer.State = MS1Transfer.TransferState.TransferringMS1ConfigFiles;

                    ms1Transfer.NetworkAction.ProgressChanged += OnNurseCallConfigUpdateActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                    break;
                #endregion

                #region NurseCallConfig
                case MS1ConfigurationFiles.NurseCallConfig:
                    System.Console.WriteLine(String.Format("Sending VoIP Config to: {0} {1}", worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId()));

                    FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                    // The VoIP data comes from the MS1 itself, not the world: the XML bytes plus
                    // its SIP, extension and route info.
                    ms1Transfer.NetworkAction = new VoIPConfigUpdateAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl, ms1Transfer.MS1.VoIPConfigFile.VoIPConfigFileXmlBytes, ms1Transfer.MS1.VoIPConfigFile.VoIPConfigFileXmlProxy.SipInfo, ms1Transfer.MS1.VoIPConfigFile.VoIPConfigFileXmlProxy.ExtensionInfo, ms1Transfer.MS1.VoIPConfigFile.VoIPConfigFileXmlProxy.VoIPRouteInfo);
                    ms1Transfer.State = MS1Transfer.TransferState.TransferringMS1ConfigFiles;

                    ms1Transfer.NetworkAction.ProgressChanged += OnVoIPConfigFileUpdateActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                    break;
                #endregion

                #region VoIPConfigFile
                case MS1ConfigurationFiles.VoIPConfigFile:
                    System.Console.WriteLine(String.Format("Sending Email Notification to: {0} {1}", worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId()));

                    FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                    // Email notification settings are per MS1. The XML bytes, main.cf content and
                    // SASL password map all come from its Email config file.
                    ms1Transfer.NetworkAction = new EmailNotificationConfigUpdateAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl, ms1Transfer.MS1.Email.ConfigFile.EmailNotificationSettingsXMLInBytes, ms1Transfer.MS1.Email.ConfigFile.EmailNotificationSettingsXML.MaincfFile, ms1Transfer.MS1.Email.ConfigFile.EmailNotificationSettingsXML.SASLPasswordMap);
                    ms1Transfer.State = MS1Transfer.TransferState.TransferringMS1ConfigFiles;

                    ms1Transfer.NetworkAction.ProgressChanged += OnEmailNotificationConfigUpdateProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                    break;
                #endregion

                #region EmailNotification
                case MS1ConfigurationFiles.EmailNotification:
                    System.Console.WriteLine(String.Format("Sending VTP User List to: {0} {1}", worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId()));

                    FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                    // The VTP user list is taken from the universe, so every MS1 in every world
                    // receives the same bytes.
                    ms1Transfer.NetworkAction = new VTPUserListUpdateAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl, Project.Universe.VTPUserList.VTPUserListXMLInBytes);
                    ms1Transfer.State = MS1Transfer.TransferState.TransferringMS1ConfigFiles;

                    ms1Transfer.NetworkAction.ProgressChanged += OnVTPUsersListUpdateProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                    break;
                #endregion

                #region VTPUserList
                case MS1ConfigurationFiles.VTPUserList:
                    System.Console.WriteLine(String.Format("Sending Interworld Live Paging config: {0} {1}", worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId()));

                    FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                    // Three separate byte arrays go to the MS1 for interworld live paging: the
                    // settings XML, the PJSIP config and the extensions config.
                    ms1Transfer.NetworkAction = new InterworldLivePagingConfigUpdateAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl, ms1Transfer.MS1.LiveInterworldPagingConfigFile.InterworldLivePagingSettingsXMLInBytes, ms1Transfer.MS1.LiveInterworldPagingConfigFile.PJSipConfInBytes, ms1Transfer.MS1.LiveInterworldPagingConfigFile.ExtensionsConfInBytes);
                    ms1Transfer.State = MS1Transfer.TransferState.TransferringMS1ConfigFiles;

                    ms1Transfer.NetworkAction.ProgressChanged += OnInterworldLivePagingUpdateProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                    break;
                #endregion

                #region InterworldLivePaging
                case MS1ConfigurationFiles.InterworldLivePaging:
                    System.Console.WriteLine(String.Format("Sending RS-232 config file to: {0} {1}", worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId()));

                    FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                    // RS-232 configuration is per MS1.
                    ms1Transfer.NetworkAction = new MS1RS232ConfigUpdateAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl, ms1Transfer.MS1.RS232ConfigFile.XmlBytes);
                    ms1Transfer.State = MS1Transfer.TransferState.TransferringMS1ConfigFiles;

                    ms1Transfer.NetworkAction.ProgressChanged += OnRS232ConfigUpdateProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                    break;
                #endregion

                #region RS232ConfigFile
                case MS1ConfigurationFiles.RS232ConfigFile:
                    System.Console.WriteLine(String.Format("Sending IW Compression config file to: {0} {1}", worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId()));

                    FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                    // Interworld compression configuration is per world. It is read through the
                    // MS1's World.
                    ms1Transfer.NetworkAction = new MS1InterworldCompressionConfigUpdateAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl, ms1Transfer.MS1.World.InterworldCompressionConfigFile.XmlBytes);
                    ms1Transfer.State = MS1Transfer.TransferState.TransferringMS1ConfigFiles;

                    ms1Transfer.NetworkAction.ProgressChanged += OnIWCompressionConfigUpdateProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                    break;
                #endregion

                #region IWCompressionConfig
                case MS1ConfigurationFiles.IWCompressionConfig:
                    System.Console.WriteLine(String.Format("Sending Teltetia Non Devices configuration to: {0} {1}", worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId()));

                    FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                    // Non-Teltetia device configuration is also per world.
                    ms1Transfer.NetworkAction = new MS1NonTeltetiaDeviceConfigUpdateAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl, ms1Transfer.MS1.World.NonTeltetiaDeviceConfig.XmlBytes);
                    ms1Transfer.State = MS1Transfer.TransferState.TransferringMS1ConfigFiles;

                    ms1Transfer.NetworkAction.ProgressChanged += OnNonTeltetiaDeviceConfigUpdateProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                    break;
                #endregion

                #region NonTeltetiaDevices
                case MS1ConfigurationFiles.NonTeltetiaDevices:
                    // Rediscover Config
                    DeviceTypeId deviceId = ms1Transfer.MS1.GetDeviceTypeId();                    
                    // After the last notification the MS1 is rediscovered, and only then is the
                    // transfer marked complete.
                    DeviceService.RediscoverMS1(ms1Transfer.MS1.World.Id, deviceId);

                    //We are done, mark the device as complete so we can start sending to another device if necessary
                    worldUpgrade.MarkMS1TransferComplete(deviceId);
                    Console.WriteLine(deviceId + " is DONE!!!!!!!!!!!!!!");
                    // This is the only success path that frees an MS1 slot. The next MS1, the
                    // TTS1s or another world follow through ContinueMS1TransfersForWorld.
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);

                    break;
                #endregion   

                #region Other - invalid
                // ConfigBlocks and VTPAudioFileList have no case here. Their successors are
                // started directly by OnMS1ConfigBlockTransferProgressChanged and
                // OnVTPAudioFileListUpdateProgressChanged.
                default:
                    break;
                #endregion     
            }
        }

        private void OnScheduleUpdateActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Every upload handler below follows the same pattern. On success it replaces
            // NetworkAction with the matching "completed" action; on failure it runs the shared
            // failure branch; in every case it reports progress for its phase.
            ScheduleUpdateAction scheduleUpdateAction = (ScheduleUpdateAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(scheduleUpdateAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(scheduleUpdateAction.Device);
    
            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    System.Console.WriteLine("Telling MS1 Schedule was Updated: " + worldUpgrade.World.Id.ToString() + " " + ms1Transfer.MS1.GetDeviceTypeId().ToString());

                    // The notification replaces the upload in NetworkAction. Its handler then
                    // moves the MS1 on to the next step.
                    ms1Transfer.NetworkAction = new ScheduleUpdateCompletedAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress);
                    ms1Transfer.NetworkAction.ProgressChanged += OnScheduleUpdateCompletedActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(scheduleUpdateAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(scheduleUpdateAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + scheduleUpdateAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + scheduleUpdateAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstUpdatingTheSchedule, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // Schedule weighs 5 after 62.5. At 40 %, the figure is 62.5 + 2 = 64.5, truncated to
            // 64.
            OnConfigUpgradeDownloadProgressChanged(scheduleUpdateAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.Schedule, percentComplete));
        }

        private void OnScheduleUpdateCompletedActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            ScheduleUpdateCompletedAction scheduleUpdateCompletedAction = (ScheduleUpdateCompletedAction)sender;

            // Notification handlers act and report progress only on the final status.
            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(scheduleUpdateCompletedAction.World);
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(scheduleUpdateCompletedAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // The schedule is finished, so the TTS sequence list is next.
                    SendNextMS1ConfigFile(MS1ConfigurationFiles.Schedule, ms1Transfer, worldUpgrade);
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(scheduleUpdateCompletedAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(scheduleUpdateCompletedAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + scheduleUpdateCompletedAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + scheduleUpdateCompletedAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstUpdatingTheSchedule, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }

                // The end of the schedule phase is 67.5, truncated to 67.
                OnConfigUpgradeDownloadProgressChanged(scheduleUpdateCompletedAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.Schedule, 100));
            }
        }        

        private void OnVTPAudioFileListUpdateProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Handler for the VTP audio file list upload. On success it starts the audio file
            // sync.
            VTPAudioFileListUpdateAction vtpAudioFileListUpdateAction = sender as VTPAudioFileListUpdateAction;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(vtpAudioFileListUpdateAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(vtpAudioFileListUpdateAction.Device);

            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    System.Console.WriteLine("Sending audio files to: " + worldUpgrade.World.Id.ToString() + " " + ms1Transfer.MS1.GetDeviceTypeId().ToString());

                    Boolean supportsSsl = DeviceService.SupportsSsl(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId());

                    String username;
                    String password;
                    Int32 port;

                    FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                    // The sync gets the last compiled config version and a ConfigId built from it
                    // and the project. It also gets this world's four audio file dictionaries,
                    // filled by ProcessAudioFileInformation, and the local repository path.
                    ms1Transfer.NetworkAction = new AudioFileRepositorySynchronizeRemoteToLocalMasterAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress, port, username, password, supportsSsl, 
                        Project.Universe.LastConfig.ConfigVersion.Version, 
                        new ConfigId(Project.Universe.LastConfig.ConfigVersion.SourceMachine, Project.Universe.LastConfig.ConfigVersion.ProjectCreationTime, Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime, Project.WasCreatedWithAReleaseVersion, Project.CreationGUIBuildNumber), 
                        Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime, worldUpgrade.Preambles, worldUpgrade.RecordedAnnouncements, worldUpgrade.VOIPPrompts, worldUpgrade.EmergencyAnnouncements, AudioFileService.RepositoryPath);
                    // Audio sync is the only step that uses the TransferringAudioFiles state.
                    ms1Transfer.State = MS1Transfer.TransferState.TransferringAudioFiles;

                    ms1Transfer.NetworkAction.ProgressChanged += OnMS1AudioFileTransferProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(vtpAudioFileListUpdateAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(vtpAudioFileListUpdateAction.World, String.Format("{0} {1} {2} {3} {4}:{5} {6}", Resources.IdFailedToUpdateConfigurationFor, Resources.IdWorld, vtpAudioFileListUpdateAction.World.ToString(), Resources.IdMS1, Resources.IdId, vtpAudioFileListUpdateAction.Device.DeviceIdToHexString(), Resources.IdWhilstUpdatingVTPAudioFileList), true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // The VTP audio file list weighs 2.5 after the 30 of the config blocks. At 100 % the
            // figure is 32.5, truncated to 32.
            OnConfigUpgradeDownloadProgressChanged(vtpAudioFileListUpdateAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.VTPAudioFileList, percentComplete));
        }

        private void OnTTSSequenceListUpdateProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Handler for the TTS sequence list upload.
            TTSSequenceListUpdateAction ttsSequenceListUpdateAction = (TTSSequenceListUpdateAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(ttsSequenceListUpdateAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(ttsSequenceListUpdateAction.Device);

            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    System.Console.WriteLine("Telling MS1 TTS Sequence List was Updated: " + worldUpgrade.World.Id.ToString() + " " + ms1Transfer.MS1.GetDeviceTypeId().ToString());

                    // The TTS sequence list notification. Its handler moves the MS1 on to nurse
                    // call configuration.
                    ms1Transfer.NetworkAction = new TTSSequenceListUpdateCompletedAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress);
                    ms1Transfer.NetworkAction.ProgressChanged += OnTTSSequenceListUpdateCompletedActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(ttsSequenceListUpdateAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(ttsSequenceListUpdateAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + ttsSequenceListUpdateAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + ttsSequenceListUpdateAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstUpdatingTTSSequenceList, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // At 50 % of this phase: 67.5 + 1.25 = 68.75, truncated to 68.
            OnConfigUpgradeDownloadProgressChanged(ttsSequenceListUpdateAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.TTSSequenceList, percentComplete));
        }

        private void OnTTSSequenceListUpdateCompletedActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            TTSSequenceListUpdateCompletedAction ttsSequenceListUpdateCompletedAction = (TTSSequenceListUpdateCompletedAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(ttsSequenceListUpdateCompletedAction.World);
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(ttsSequenceListUpdateCompletedAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // The TTS sequence list is finished, so nurse call configuration is next.
                    SendNextMS1ConfigFile(MS1ConfigurationFiles.TTSSequenceList, ms1Transfer, worldUpgrade);
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(ttsSequenceListUpdateCompletedAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(ttsSequenceListUpdateCompletedAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + ttsSequenceListUpdateCompletedAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + ttsSequenceListUpdateCompletedAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstNotifyingMS1OfTTSSequenceList, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }

                OnConfigUpgradeDownloadProgressChanged(ttsSequenceListUpdateCompletedAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.TTSSequenceList, 100));
            }
        }

        private void OnNurseCallConfigUpdateActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Handler for the nurse call configuration upload.
            NurseCallConfigUpdateAction nurseCallConfigUpdateAction = (NurseCallConfigUpdateAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(nurseCallConfigUpdateAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(nurseCallConfigUpdateAction.Device);
            
            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    System.Console.WriteLine("Telling MS1 Nurse Call File List was Updated: " + worldUpgrade.World.Id.ToString() + " " + ms1Transfer.MS1.GetDeviceTypeId().ToString());

                    // The notification for the nurse call file list. Its handler moves the MS1 on
                    // to VoIP.
                    ms1Transfer.NetworkAction = new NurseCallFileListUpdateCompletedAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress);
                    ms1Transfer.NetworkAction.ProgressChanged += OnNurseCallFileListUpdateCompletedActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(nurseCallConfigUpdateAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(nurseCallConfigUpdateAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + nurseCallConfigUpdateAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + nurseCallConfigUpdateAction.Device.DeviceIdToHexString() + " " + Resources.IdWhileUpdatingNurseCallConfiguration, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // NurseCallConfig has no case in the progress switch, so the MS1's Progress keeps its
            // last value during this phase. The world figure is still recalculated.
            OnConfigUpgradeDownloadProgressChanged(nurseCallConfigUpdateAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.NurseCallConfig, percentComplete));
        }

        private void OnNurseCallFileListUpdateCompletedActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            NurseCallFileListUpdateCompletedAction nurseCallFileListUpdateCompletedAction = (NurseCallFileListUpdateCompletedAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(nurseCallFileListUpdateCompletedAction.World);
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(nurseCallFileListUpdateCompletedAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // Nurse call is finished, so the VoIP configuration is next.
                    SendNextMS1ConfigFile(MS1ConfigurationFiles.NurseCallConfig, ms1Transfer, worldUpgrade);
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(nurseCallFileListUpdateCompletedAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(nurseCallFileListUpdateCompletedAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + nurseCallFileListUpdateCompletedAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + nurseCallFileListUpdateCompletedAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstNotifyingMS1OfNurseCallFileList, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
                OnConfigUpgradeDownloadProgressChanged(nurseCallFileListUpdateCompletedAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.NurseCallConfig, 100));
            }
        }

        private void OnVoIPConfigFileUpdateActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Handler for the VoIP configuration upload.
            VoIPConfigUpdateAction voipConfigUpdateAction = (VoIPConfigUpdateAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(voipConfigUpdateAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(voipConfigUpdateAction.Device);
            
            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    System.Console.WriteLine("Telling MS1 VoIP was Updated: " + worldUpgrade.World.Id.ToString() + " " + ms1Transfer.MS1.GetDeviceTypeId().ToString());

                    // The VoIP notification. Its handler moves the MS1 on to email notification.
                    ms1Transfer.NetworkAction = new VoIPConfigUpdateCompletedAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress);
                    ms1Transfer.NetworkAction.ProgressChanged += OnVoIPConfigFileUpdateCompletedActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(voipConfigUpdateAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(voipConfigUpdateAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + voipConfigUpdateAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + voipConfigUpdateAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstUpdatingVoIPSettings, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // VoIP weighs 5 after 72.5. At 100 % the figure is 77.5, truncated to 77.
            OnConfigUpgradeDownloadProgressChanged(voipConfigUpdateAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.VoIPConfigFile, percentComplete));
        }

        private void OnVoIPConfigFileUpdateCompletedActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            VoIPConfigUpdateCompletedAction voipConfigUpdateCompletedAction = (VoIPConfigUpdateCompletedAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(voipConfigUpdateCompletedAction.World);
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(voipConfigUpdateCompletedAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // VoIP is finished, so the email notification settings are next.
                    SendNextMS1ConfigFile(MS1ConfigurationFiles.VoIPConfigFile, ms1Transfer, worldUpgrade);
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(voipConfigUpdateCompletedAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(voipConfigUpdateCompletedAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + voipConfigUpdateCompletedAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + voipConfigUpdateCompletedAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstNotifyingMS1OfVoIPSettings, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }

                OnConfigUpgradeDownloadProgressChanged(voipConfigUpdateCompletedAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.VoIPConfigFile, 100));
            }
        }        

        private void OnVTPUsersListUpdateProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Handler for the universe-wide VTP user list upload.
            VTPUserListUpdateAction vtpUsersListUpdateAction = (VTPUserListUpdateAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(vtpUsersListUpdateAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(vtpUsersListUpdateAction.Device);
            
            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    System.Console.WriteLine("Telling MS1 VTP UserList was Updated: " + worldUpgrade.World.Id.ToString() + " " + ms1Transfer.MS1.GetDeviceTypeId().ToString());

                    // The VTP user list notification. Its handler moves the MS1 on to interworld
                    // live paging.
                    ms1Transfer.NetworkAction = new VTPUserListUpdateCompletedAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress);
                    ms1Transfer.NetworkAction.ProgressChanged += OnVTPUserListUpdateCompletedActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(vtpUsersListUpdateAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(vtpUsersListUpdateAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + vtpUsersListUpdateAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + vtpUsersListUpdateAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstUpdatingETAPUserList, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // The VTPUserList sum includes the DigitalSignage weight, so this phase starts at
            // 87.5, truncated to 87, and runs to 92.5.
            OnConfigUpgradeDownloadProgressChanged(vtpUsersListUpdateAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.VTPUserList, percentComplete));
        }

        private void OnVTPUserListUpdateCompletedActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            VTPUserListUpdateCompletedAction vtpUserListUpdateCompletedAction = (VTPUserListUpdateCompletedAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(vtpUserListUpdateCompletedAction.World);
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(vtpUserListUpdateCompletedAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // The VTP user list is finished, so interworld live paging is next.
                    SendNextMS1ConfigFile(MS1ConfigurationFiles.VTPUserList, ms1Transfer, worldUpgrade);
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(vtpUserListUpdateCompletedAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(vtpUserListUpdateCompletedAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + vtpUserListUpdateCompletedAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + vtpUserListUpdateCompletedAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstNotifyingMS1OfETAPUserList, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }

                OnConfigUpgradeDownloadProgressChanged(vtpUserListUpdateCompletedAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.VTPUserList, 100));
            }
        }

        private void OnNonTeltetiaDeviceConfigUpdateProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Handler for the non-Teltetia device configuration upload, the last upload of an MS1.
            MS1NonTeltetiaDeviceConfigUpdateAction networkAction = (MS1NonTeltetiaDeviceConfigUpdateAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(networkAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(networkAction.Device);

            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    System.Console.WriteLine(String.Format("Telling MS1 Non Teltetia Device Config was Updated: {0} {1}", worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId()));

                    // Its notification's handler passes NonTeltetiaDevices to
                    // SendNextMS1ConfigFile, which rediscovers the MS1 and completes the transfer.
                    ms1Transfer.NetworkAction = new MS1NonTeltetiaDeviceConfigUpdateCompletedAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress);
                    ms1Transfer.NetworkAction.ProgressChanged += OnNonTeltetiaDeviceConfigUpdateCompletedActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(networkAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(networkAction.World, String.Format("{0} {1} {2} {3} {4}:{5} {6}", Resources.IdFailedToUpdateConfigurationFor, Resources.IdWorld, networkAction.World, Resources.IdMS1, Resources.IdId, networkAction.Device.DeviceIdToHexString(), Resources.IdWhilstUpdatingNonTeltetiaDeviceConfig), true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // Non-Teltetia devices weigh 2.5 after 97.5, so the MS1 reaches 100 only at the very
            // end of this phase.
            OnConfigUpgradeDownloadProgressChanged(networkAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.NonTeltetiaDevices, percentComplete));
        }

        private void OnIWCompressionConfigUpdateProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Handler for the interworld compression configuration upload.
            MS1InterworldCompressionConfigUpdateAction networkAction = (MS1InterworldCompressionConfigUpdateAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(networkAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(networkAction.Device);

            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    System.Console.WriteLine("Telling MS1 Interworld compression Config was Updated: " + worldUpgrade.World.Id.ToString() + " " + ms1Transfer.MS1.GetDeviceTypeId().ToString());

                    // The compression notification. Its handler moves the MS1 on to the
                    // non-Teltetia device configuration.
                    ms1Transfer.NetworkAction = new MS1InterworldCompressionConfigUpdateCompletedAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress);
                    ms1Transfer.NetworkAction.ProgressChanged += OnInterworldCompressionConfigUpdateCompletedActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(networkAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(networkAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + networkAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + networkAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstUpdatingIWCompressionConfig, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // Compression weighs 2.5 after 95. At 100 % the figure is 97.5, truncated to 97.
            OnConfigUpgradeDownloadProgressChanged(networkAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.IWCompressionConfig, percentComplete));
        }

        private void OnRS232ConfigUpdateProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Handler for the RS-232 configuration upload.
            MS1RS232ConfigUpdateAction networkAction = (MS1RS232ConfigUpdateAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(networkAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(networkAction.Device);

            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    System.Console.WriteLine("Telling MS1 RS-232 Config was Updated: " + worldUpgrade.World.Id.ToString() + " " + ms1Transfer.MS1.GetDeviceTypeId().ToString());

                    // The RS-232 notification. Its handler moves the MS1 on to interworld
                    // compression.
                    ms1Transfer.NetworkAction = new MS1RS232ConfigUpdateCompletedAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress);
                    ms1Transfer.NetworkAction.ProgressChanged += OnRS232ConfigUpdateCompletedActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(networkAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(networkAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + networkAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + networkAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstUpdatingRS232Config, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // RS-232 weighs 2.5 after 92.5. At 0 % the figure is 92.5, truncated to 92.
            OnConfigUpgradeDownloadProgressChanged(networkAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.RS232ConfigFile, percentComplete));
        }

        private void OnEmailNotificationConfigUpdateProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Handler for the per-MS1 email notification upload.
            EmailNotificationConfigUpdateAction emailNotificationConfigUpdateAction = (EmailNotificationConfigUpdateAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(emailNotificationConfigUpdateAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(emailNotificationConfigUpdateAction.Device);

            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    System.Console.WriteLine("Telling MS1 Email Notification Config was Updated: " + worldUpgrade.World.Id.ToString() + " " + ms1Transfer.MS1.GetDeviceTypeId().ToString());

                    // The email notification. Its handler moves the MS1 on to the VTP user list.
                    ms1Transfer.NetworkAction = new EmailNotificationConfigUpdateCompletedAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress);
                    ms1Transfer.NetworkAction.ProgressChanged += OnEmailNotificationConfigUpdateCompletedActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(emailNotificationConfigUpdateAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(emailNotificationConfigUpdateAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + emailNotificationConfigUpdateAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + emailNotificationConfigUpdateAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstUpdatingEmailNotificationConfig, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // Email weighs 5 after 77.5. At 100 % the figure is 82.5, truncated to 82.
            OnConfigUpgradeDownloadProgressChanged(emailNotificationConfigUpdateAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.EmailNotification, percentComplete));
        }

        private void OnInterworldLivePagingUpdateProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Handler for the interworld live paging upload.
            InterworldLivePagingConfigUpdateAction interworldLivePagingConfigUpdateAction = (InterworldLivePagingConfigUpdateAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(interworldLivePagingConfigUpdateAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(interworldLivePagingConfigUpdateAction.Device);

            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    System.Console.WriteLine("Telling MS1 Interworld Live Paging Config was Updated: " + worldUpgrade.World.Id.ToString() + " " + ms1Transfer.MS1.GetDeviceTypeId().ToString());

                    // The live paging notification. Its handler moves the MS1 on to RS-232.
                    ms1Transfer.NetworkAction = new InterworldLivePagingConfigUpdateCompletedAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress);
                    ms1Transfer.NetworkAction.ProgressChanged += OnInterworldLivePagingConfigUpdateCompletedActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(interworldLivePagingConfigUpdateAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(interworldLivePagingConfigUpdateAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + interworldLivePagingConfigUpdateAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + interworldLivePagingConfigUpdateAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstNotifyingMS1OfInterworldLivePagingConfig, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            // InterworldLivePaging has no case in the progress switch, so the MS1's Progress keeps
            // its last value while this phase runs.
            OnConfigUpgradeDownloadProgressChanged(interworldLivePagingConfigUpdateAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.InterworldLivePaging, percentComplete));
        }

        private void OnRS232ConfigUpdateCompletedActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            MS1RS232ConfigUpdateCompletedAction completedAction = (MS1RS232ConfigUpdateCompletedAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(completedAction.World);
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(completedAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // RS-232 is finished, so the interworld compression configuration is next.
                    SendNextMS1ConfigFile(MS1ConfigurationFiles.RS232ConfigFile, ms1Transfer, worldUpgrade);
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(completedAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(completedAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + completedAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + completedAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstNotifyingMS1OfRS232Config, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }

                OnConfigUpgradeDownloadProgressChanged(completedAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.RS232ConfigFile, 100));
            }
        }

        private void OnNonTeltetiaDeviceConfigUpdateCompletedActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            MS1NonTeltetiaDeviceConfigUpdateCompletedAction completedAction = (MS1NonTeltetiaDeviceConfigUpdateCompletedAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(completedAction.World);
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(completedAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // The last notification has succeeded. This call rediscovers the MS1, marks it
                    // complete and frees its slot.
                    SendNextMS1ConfigFile(MS1ConfigurationFiles.NonTeltetiaDevices, ms1Transfer, worldUpgrade);
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(completedAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(completedAction.World, String.Format("{0} {1} {2} {3} {4}:{5} {6}", Resources.IdFailedToUpdateConfigurationFor, Resources.IdWorld, completedAction.World, Resources.IdMS1, Resources.IdId, completedAction.Device.DeviceIdToHexString(), Resources.IdWhilstNotifyingMS1OfNonTeltetiaDeviceConfig), true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }

                // Runs after the completion above. Once the transfer's state is Finished, the MS1
                // counts as 100.
                OnConfigUpgradeDownloadProgressChanged(completedAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.NonTeltetiaDevices, 100));
            }
        }

        private void OnInterworldCompressionConfigUpdateCompletedActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            MS1InterworldCompressionConfigUpdateCompletedAction completedAction = (MS1InterworldCompressionConfigUpdateCompletedAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(completedAction.World);
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(completedAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // Interworld compression is finished, so the non-Teltetia device configuration
                    // is next.
                    SendNextMS1ConfigFile(MS1ConfigurationFiles.IWCompressionConfig, ms1Transfer, worldUpgrade);
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(completedAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(completedAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + completedAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + completedAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstNotifyingMS1OfIWCompressionConfig, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }

                OnConfigUpgradeDownloadProgressChanged(completedAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.IWCompressionConfig, 100));
            }
        }

        private void OnEmailNotificationConfigUpdateCompletedActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            EmailNotificationConfigUpdateCompletedAction emailNotificationConfigUpdateCompletedAction = (EmailNotificationConfigUpdateCompletedAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(emailNotificationConfigUpdateCompletedAction.World);
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(emailNotificationConfigUpdateCompletedAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // Email notification is finished, so the VTP user list is next.
                    SendNextMS1ConfigFile(MS1ConfigurationFiles.EmailNotification, ms1Transfer, worldUpgrade);
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(emailNotificationConfigUpdateCompletedAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(emailNotificationConfigUpdateCompletedAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + emailNotificationConfigUpdateCompletedAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + emailNotificationConfigUpdateCompletedAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstNotifyingMS1OfEmailNotificationConfig, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }

                OnConfigUpgradeDownloadProgressChanged(emailNotificationConfigUpdateCompletedAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.EmailNotification, 100));
            }
        }

        private void OnInterworldLivePagingConfigUpdateCompletedActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            InterworldLivePagingConfigUpdateCompletedAction interworldLivePagingUpdateCompletedAction = (InterworldLivePagingConfigUpdateCompletedAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(interworldLivePagingUpdateCompletedAction.World);
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(interworldLivePagingUpdateCompletedAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // Live paging is finished, so the RS-232 configuration is next.
                    SendNextMS1ConfigFile(MS1ConfigurationFiles.InterworldLivePaging, ms1Transfer, worldUpgrade);
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(interworldLivePagingUpdateCompletedAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(interworldLivePagingUpdateCompletedAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + interworldLivePagingUpdateCompletedAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + interworldLivePagingUpdateCompletedAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstNotifyingMS1OfInterworldLivePagingConfig, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }

                OnConfigUpgradeDownloadProgressChanged(interworldLivePagingUpdateCompletedAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.InterworldLivePaging, 100));
            }
        }

        private void OnDigitalSignageConfigFileUpdateProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            DigitalSignageConfigUpdateAction digitalSignageConfigUpdateAction = (DigitalSignageConfigUpdateAction)sender;
            WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(digitalSignageConfigUpdateAction.World);
            MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(digitalSignageConfigUpdateAction.Device);
            
            if (NetworkAction.IsActionFinished(status))
            {
                if (NetworkAction.WasActionSuccessful(status))
                {
                    System.Console.WriteLine("Telling MS1 Digital Signage was Updated: " + worldUpgrade.World.Id.ToString() + " " + ms1Transfer.MS1.GetDeviceTypeId().ToString());

                    ms1Transfer.NetworkAction = new DigitalSignageConfigUpdateCompletedAction(worldUpgrade.World.Id, ms1Transfer.MS1.GetDeviceTypeId(), ms1Transfer.MS1.ControlIPAddress);
                    ms1Transfer.NetworkAction.ProgressChanged += OnDigitalSignageConfigUpdateCompletedActionProgressChanged;
                    ms1Transfer.NetworkAction.ExecuteAsync();
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(digitalSignageConfigUpdateAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(digitalSignageConfigUpdateAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + digitalSignageConfigUpdateAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + digitalSignageConfigUpdateAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstUpdatingDigitalSignageConfig, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }
            }

            OnConfigUpgradeDownloadProgressChanged(digitalSignageConfigUpdateAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.DigitalSignage, percentComplete));
        }

        private void OnDigitalSignageConfigUpdateCompletedActionProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            DigitalSignageConfigUpdateCompletedAction digitalSignageConfigUpdateCompletedAction = (DigitalSignageConfigUpdateCompletedAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(digitalSignageConfigUpdateCompletedAction.World);
                MS1Transfer ms1Transfer = worldUpgrade.GetMS1Transfer(digitalSignageConfigUpdateCompletedAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    SendNextMS1ConfigFile(MS1ConfigurationFiles.DigitalSignage, ms1Transfer, worldUpgrade);
                }
                else
                {
                    worldUpgrade.MarkMS1TransferFailed(digitalSignageConfigUpdateCompletedAction.Device);

                    OnConfigUpgradeDownloadNewStatusString(digitalSignageConfigUpdateCompletedAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdWorld + " " + digitalSignageConfigUpdateCompletedAction.World.ToString() + " " + Resources.IdMS1 + " " + Resources.IdId + ":" + digitalSignageConfigUpdateCompletedAction.Device.DeviceIdToHexString() + " " + Resources.IdWhilstNotifyingMS1OfDigitalSignageConfig, true);
                    RemoveTransferFromActiveList(ms1Transfer);
                    ContinueMS1TransfersForWorld(worldUpgrade);
                }

                OnConfigUpgradeDownloadProgressChanged(digitalSignageConfigUpdateCompletedAction.World, ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(worldUpgrade, ms1Transfer, MS1ConfigurationFiles.EmailNotification, 100));
            }
        }

        private Int32 ComputeMS1TransferProgressAndWorldConfigUpgradeProgress(WorldConfigUpgrade worldConfigUpgrade, MS1Transfer ms1Transfer, MS1ConfigurationFiles beingSent, Int32 percentCompleteInCurrentPhase)
        {
            // Sets the MS1's Progress from the phase and that phase's own percentage, then returns
            // the world figure. Once the transfer is Finished, 100 overrides any phase value.
            if (ms1Transfer.State != MS1Transfer.TransferState.Finished)
            {
                switch (beingSent)
                {
                    case MS1ConfigurationFiles.ConfigBlocks:
                        // Config blocks alone: at 50 %, 30 × 50 / 100 = 15.
                        ms1Transfer.Progress = (Int32)((PercentageForConfigBlocks * percentCompleteInCurrentPhase) / 100.0f);
                        break;
                    case MS1ConfigurationFiles.VTPAudioFileList:
                        // Multiplication binds before addition, so only the current phase's weight
                        // is scaled. At 60 % of the VTP audio list: 30 + 2.5 × 0.6 = 31.5,
                        // truncated to 31.
                        ms1Transfer.Progress = (Int32)(PercentageForConfigBlocks + PercentageForVTPAudioFiles * percentCompleteInCurrentPhase / 100.0f);
                        break;
                    case MS1ConfigurationFiles.AudioFiles:
                        ms1Transfer.Progress = (Int32)(PercentageForConfigBlocks + PercentageForVTPAudioFiles + PercentageForAudioFiles * percentCompleteInCurrentPhase / 100.0f);
                        break;
                    case MS1ConfigurationFiles.Schedule:
                        // The earlier phases count fully: 30 + 2.5 + 30 = 62.5, plus the share of
                        // the schedule's 5.
                        ms1Transfer.Progress = (Int32)(PercentageForConfigBlocks + PercentageForVTPAudioFiles + PercentageForAudioFiles + PercentageForSchedule * percentCompleteInCurrentPhase / 100.0f);
                        break;
                    case MS1ConfigurationFiles.TTSSequenceList:
                        ms1Transfer.Progress = (Int32)(PercentageForConfigBlocks + PercentageForVTPAudioFiles + PercentageForAudioFiles + PercentageForSchedule + PercentageForTTSSequences * percentCompleteInCurrentPhase / 100.0f);
                        break;
                    case MS1ConfigurationFiles.VoIPConfigFile:
                        ms1Transfer.Progress = (Int32)(PercentageForConfigBlocks + PercentageForVTPAudioFiles + PercentageForAudioFiles + PercentageForSchedule + PercentageForTTSSequences + PercentageForTTSNurseCallConfig + PercentageForVOIP * percentCompleteInCurrentPhase / 100.0f);
                        break;
                    case MS1ConfigurationFiles.EmailNotification:
                        ms1Transfer.Progress = (Int32)(PercentageForConfigBlocks + PercentageForVTPAudioFiles + PercentageForAudioFiles + PercentageForSchedule + PercentageForTTSSequences + PercentageForTTSNurseCallConfig + PercentageForVOIP + PercentageForEmailNotification * percentCompleteInCurrentPhase / 100.0f);
                        break;
                    case MS1ConfigurationFiles.DigitalSignage:
                        ms1Transfer.Progress = (Int32)(PercentageForConfigBlocks + PercentageForVTPAudioFiles + PercentageForAudioFiles + PercentageForSchedule + PercentageForTTSSequences + PercentageForTTSNurseCallConfig + PercentageForVOIP + PercentageForEmailNotification + PercentageForDigitalSignage * percentCompleteInCurrentPhase / 100.0f);
                        break;
                    case MS1ConfigurationFiles.VTPUserList:
                        ms1Transfer.Progress = (Int32)(PercentageForConfigBlocks + PercentageForVTPAudioFiles + PercentageForAudioFiles + PercentageForSchedule + PercentageForTTSSequences + PercentageForTTSNurseCallConfig + PercentageForVOIP + PercentageForEmailNotification + PercentageForDigitalSignage + PercentageForVTP * percentCompleteInCurrentPhase / 100.0f);
                        break;
                    case MS1ConfigurationFiles.RS232ConfigFile:
                        ms1Transfer.Progress = (Int32)(PercentageForConfigBlocks + PercentageForVTPAudioFiles + PercentageForAudioFiles + PercentageForSchedule + PercentageForTTSSequences + PercentageForTTSNurseCallConfig + PercentageForVOIP + PercentageForEmailNotification + PercentageForDigitalSignage + PercentageForVTP + PercentageForRS232 * percentCompleteInCurrentPhase / 100.0f);
                        break;
                    case MS1ConfigurationFiles.IWCompressionConfig:
                        ms1Transfer.Progress = (Int32)(PercentageForConfigBlocks + PercentageForVTPAudioFiles + PercentageForAudioFiles + PercentageForSchedule + PercentageForTTSSequences + PercentageForTTSNurseCallConfig + PercentageForVOIP + PercentageForEmailNotification + PercentageForDigitalSignage + PercentageForVTP + PercentageForRS232 + PercentageForIWCompression * percentCompleteInCurrentPhase / 100.0f);
                        break;
                    case MS1ConfigurationFiles.NonTeltetiaDevices:
                        ms1Transfer.Progress = (Int32)(PercentageForConfigBlocks + PercentageForVTPAudioFiles + PercentageForAudioFiles + PercentageForSchedule + PercentageForTTSSequences + PercentageForTTSNurseCallConfig + PercentageForVOIP + PercentageForEmailNotification + PercentageForDigitalSignage + PercentageForVTP + PercentageForRS232 + PercentageForIWCompression + PercentageForNonTeltetiaDevice * percentCompleteInCurrentPhase / 100.0f);
                        break;
                    // NurseCallConfig, InterworldLivePaging and any other value without a case
                    // leave Progress as it was.
                    default:
                        break;
                }
            }
            else
            {
                // A finished MS1 always counts as exactly 100, whatever phase was passed in.
                ms1Transfer.Progress = 100;
            }

            // The caller gets the world percentage, not this MS1's, and passes it to
            // ConfigDownloadProgressChanged.
            return ComputeWorldConfigUpgradeProgress(worldConfigUpgrade);
        }

        private Int32 ComputeWorldConfigUpgradeProgress(WorldConfigUpgrade worldConfigUpgrade)
        {
            Int32 totalProgress = 0;

            foreach (MS1Transfer ms1Transfer in worldConfigUpgrade.MS1s)
            {
                // An MS1 in Error counts as 100, so a failed MS1 does not hold the world's
                // percentage below 100.
                if (ms1Transfer.State == MS1Transfer.TransferState.Error)
                {
                    totalProgress += 100;
                }
                else
                {
                    totalProgress += ms1Transfer.Progress;
                }
            }

            // TTS1s have no partial progress. Each counts 0 until it is Error or Finished, then
            // 100.
            foreach (TTS1Transfer tts1Transfer in worldConfigUpgrade.TTS1s)
            {
                if (tts1Transfer.State == TTS1Transfer.TransferState.Error || tts1Transfer.State == TTS1Transfer.TransferState.Finished)
                {
                    totalProgress += 100;
                }
            }

            // An average over all MS1s and TTS1s, truncated. With MS1s at 50 and 100 and one
            // pending TTS1: 150 / 3 = 50.
            return (Int32)((Single)totalProgress / (Single)(worldConfigUpgrade.MS1s.Count + worldConfigUpgrade.TTS1s.Count));
        }

        /// <summary>
        /// Take the given transfer out of the active transfer list.
        /// </summary>
        private void RemoveTransferFromActiveList(ITransfer transfer)
        {
            // Uses the same lock as the code that adds to the list.
            lock (_transferListLock)
            {
                ActiveTransferList.Remove(transfer);
            }
        }

        private void ContinueMS1TransfersForWorld(WorldConfigUpgrade worldUpgrade)
        {
            // True once the world has no MS1 left to hand out. MS1s already running in this world
            // may still be in progress when the next branch starts.
            if (BeginDownloadToNextMS1InWorldByRequestingConfigVersionInfo(worldUpgrade))
            {
                // TTS1s are started only after the world's MS1s have all been handed out.
                if (worldUpgrade.TTS1s.Count > 0)
                {
                    StartDownloadToTTS1sInWorld(worldUpgrade);
                }
                else
                {
                    // The world has no TTS1s, so the slot is offered to the other worlds.
                    ContinueDownloadingToOtherWorldsInTheUniverse(worldUpgrade);
                }
            }
        }
        #endregion

        #region TTS Upgrade 
        
         private void StartDownloadToTTS1sInWorld(WorldConfigUpgrade worldUpgrade)
         {
            // The same empty-body loop as StartDownloadToWorld. It stops when no TTS1 is left or
            // all slots are taken.
            lock (_transferListLock)
            {
                while (BeginDownloadToNextTTS1InWorld(worldUpgrade) == false && ActiveTransferList.Count < MaximumNumberOfSimultaneousDownloads) ;
            }
        }

        private Boolean BeginDownloadToNextTTS1InWorld(WorldConfigUpgrade worldUpgrade)
        {
            Boolean doneWithWorld = false;

            // The same lock order as the MS1 version: transfer list first, then the world's lock.
            lock (_transferListLock)
            lock (worldUpgrade.Lock)
            {
                // Null means the world has no TTS1 left to start.
                TTS1Transfer tts1Transfer = worldUpgrade.GetNextTTS1ToTransferWith();

                if (tts1Transfer != null)
                {
                    Boolean addConfigurationAction = false;

                    lock (_transferListLock)
                    {
                        // With the slots full, nothing is started for this TTS1 here, and the
                        // method returns false.
                        if (ActiveTransferList.Count < MaximumNumberOfSimultaneousDownloads)
                        {
                            ActiveTransferList.Add(tts1Transfer);
                            addConfigurationAction = true;
                        }
                    }


                    if (addConfigurationAction)
                    {
                        Boolean supportsSsl = DeviceService.SupportsSsl(worldUpgrade.World.Id, tts1Transfer.TTS1.GetDeviceTypeId());

                        String username;
                        String password;
                        Int32 port;

                        FTPConnection.GetCredentials(supportsSsl, out username, out password, out port);

                        // One action carries everything a TTS1 needs: the world's sequence list,
                        // the universe VTP user list, its own nurse call configuration and the
                        // universe TTS voices. Here port comes after password, unlike the MS1
                        // action constructors.
                        tts1Transfer.NetworkAction = new TTS1ConfigUpgradeAction(worldUpgrade.World.Id, tts1Transfer.TTS1.GetDeviceTypeId(), tts1Transfer.TTS1.PrimaryIPAddress, username, password, port, supportsSsl, worldUpgrade.World.TTSSequenceList.TTSSequenceListXMLInBytes,
                            Project.Universe.VTPUserList.VTPUserListXMLInBytes, tts1Transfer.TTS1.NurseCallConfigurationXmlInBytes, Project.Universe.TTSVoices.SerializeToBytes());
                        tts1Transfer.NetworkAction.ProgressChanged += OnTTS1ConfigUpgradeProgressChanged;
                        // Set before ExecuteAsync so the state is already in place if the action
                        // reports quickly.
                        tts1Transfer.State = TTS1Transfer.TransferState.TransferringConfiguration;

                        tts1Transfer.NetworkAction.ExecuteAsync();
                    }
                }
                else
                {
                    doneWithWorld = true;
                }
            }

            return doneWithWorld;
        }
         
        
        private void OnTTS1ConfigUpgradeProgressChanged(Object sender, NetworkActionStatus status, Int32 percentComplete, String text)
        {
            // Only the final status matters. TTS1 progress is not reported while the action runs.
            if (NetworkAction.IsActionFinished(status))
            {
                TTS1ConfigUpgradeAction tts1ConfigUpgradeAction = (TTS1ConfigUpgradeAction)sender;
                WorldConfigUpgrade worldUpgrade = GetConfigWorldUpgradeForWorld(tts1ConfigUpgradeAction.World);
                TTS1Transfer tts1Transfer = worldUpgrade.GetTTS1Transfer(tts1ConfigUpgradeAction.Device);

                if (NetworkAction.WasActionSuccessful(status))
                {
                    // A completed TTS1 counts 100 in the world figure from now on.
                    worldUpgrade.MarkTTS1TransferComplete(tts1Transfer);
                }
                else
                {
                    worldUpgrade.MarkTTS1TransferFailed(tts1Transfer);                    

                    OnConfigUpgradeDownloadNewStatusString(tts1ConfigUpgradeAction.World, Resources.IdFailedToUpdateConfigurationFor + " " + Resources.IdTTS1 + " " + Resources.IdId + ":" + tts1ConfigUpgradeAction.Device.DeviceIdToHexString() + " " + Resources.IdIn + " " + Resources.IdWorld + " " + tts1ConfigUpgradeAction.World.ToString(), true);
                }

                // The slot is freed on both outcomes, before the next TTS1 is tried.
                RemoveTransferFromActiveList(tts1Transfer);
                ContinueTTS1TransfersForWorld(worldUpgrade);

                // Only the world figure is reported, since a TTS1 contributes nothing until it
                // ends.
                OnConfigUpgradeDownloadProgressChanged(tts1ConfigUpgradeAction.World, ComputeWorldConfigUpgradeProgress(worldUpgrade));
            }
        }

        private void ContinueTTS1TransfersForWorld(WorldConfigUpgrade worldUpgrade)
        {
            // True once the world has no TTS1 left to start, so the freed slot goes to the other
            // worlds.
            if (BeginDownloadToNextTTS1InWorld(worldUpgrade))
            {
                ContinueDownloadingToOtherWorldsInTheUniverse(worldUpgrade);
            }
        }        

        #endregion

        #region Callbacks
        private void OnConfigUpgradeDownloadProgressChanged(Byte world, Int32 progress)
        {
            // With no subscribers the progress value is dropped.
            if (ConfigDownloadProgressChanged != null)
            {
                ConfigDownloadProgressChanged(this, world, progress);
            }
        }

        private void OnConfigUpgradeDownloadNewStatusString(Byte world, String message, Boolean error)
        {
            if (ConfigDownloadNewStatusString != null)
            {
                // With no subscribers the message is dropped. Every caller in this class passes
                // error = true.
                ConfigDownloadNewStatusString(this, world, message, error);
            }
        }
        #endregion 

        #endregion
      
    }
}
