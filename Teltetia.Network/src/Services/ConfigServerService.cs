using System;
using System.Collections.Generic;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.ConfigProtocol;
using Teltetia.RIFF.Wave;
using Teltetia.Network.Settings;
using Teltetia.Network.Services.Config;

namespace Teltetia.Network.Services
{
    /// <summary>
    /// All state is static and shared by every caller. Three lock objects are used:
    /// _configServiceLock for the block caches, _configurationRequestLock for the pending queue,
    /// and the _currentlyRunningConfigActions list itself for the running actions.
    /// </summary>
    public static class ConfigServerService
    {
        #region Private Variables

        /// <summary>
        /// Guards the block cache dictionaries during loads and lookups. Monitor locks are
        /// re-entrant, so methods that take it can call one another while it is already held.
        /// </summary>
        private static object _configServiceLock = new object();

        /// <summary>
        /// Read once from NetworkSettingsProvider when the class is first used; later changes to
        /// the settings are not picked up unless this public field is assigned.
        /// ServiceConfigurationRequestQueue compares the running-action count with it.
        /// </summary>
        public static int MaximumSimultaneousConfigurationBlockRequests = NetworkSettingsProvider.Settings.MaximumSimultaneousConfigurationBlockRequests;

        /// <summary>
        /// Returned by VersionNo; it does not depend on the loaded configuration.
        /// </summary>
        public const UInt32 KERMIT_CONFIG_VERSION = 1;

        #endregion
        
        #region Events

        /// <summary>
        /// Raised synchronously with a null sender whenever State changes through
        /// ChangeConfigServiceState, LiveControlChangeMade or ConfigChangeMade. InitialiseService
        /// and FinaliseService set the state without raising it.
        /// </summary>
        public static event EventHandler ConfigServiceStateChanged;
        /// <summary>
        /// Guards _pendingConfigurationRequestQueue and the whole draining loop in
        /// ServiceConfigurationRequestQueue, so two threads cannot dequeue and start the same slot
        /// at once.
        /// </summary>
        private static object _configurationRequestLock = new object();
       
        #endregion        

        #region Private Static Variables

        /// <summary>
        /// Backing field for State; it starts as NoConfigPresent and is reset to it on initialise
        /// and finalise.
        /// </summary>
        private static ConfigState _configState;

        /// <summary>
        /// Null until CreateUniversalConfigCache or ImportUniverseConfigBlocks stores a copy whose
        /// times are cut to whole seconds; reset to null by InitialiseService and FinaliseService.
        /// </summary>
        private static ConfigId _configId;

        /// <summary>
        /// Actions counted against the concurrency limit: those started from the queue and those
        /// added through RegisterConfigAction. The list object also serves as the lock for its own
        /// access.
        /// </summary>
        private static List<IConfigAction> _currentlyRunningConfigActions;

        /// <summary>
        /// Universe-wide blocks keyed by GUID.ToString(); for non-audio blocks, GetConfigBlock
        /// falls back to it after a world's own cache.
        /// </summary>
        private static Dictionary<string, ConfigBlockBase> _universalConfigBlockCache;
        /// <summary>
        /// ConfigBlockAudioFile entries taken from the universal cache, keyed by
        /// GenerateAudioFileCacheKey. It is rebuilt each time the universal cache is loaded and is
        /// used to find the wave file behind a raw audio GUID.
        /// </summary>
        private static Dictionary<uint, ConfigBlockAudioFile> _audioFileConfigblockCache;

        /// <summary>
        /// Per-world block dictionaries keyed by GUID string. This and the next three per-world
        /// maps are created, cleared and swapped together, so a world found in this one is expected
        /// in the others; ResetConfigCacheForWorld, AddConfigBlock and ReplaceConfigBlock index
        /// them on that basis.
        /// </summary>
        private static Dictionary<byte, Dictionary<string, ConfigBlockBase>> _worldConfigBlockCache;
        /// <summary>
        /// Root block of each device in a world, keyed by the root's Device.DeviceTypeId, so a
        /// world holds at most one root per device.
        /// </summary>
        private static Dictionary<byte, Dictionary<DeviceTypeId, ConfigBlockRoot>> _worldConfigRootBlockCache;
        /// <summary>
        /// Control handle blocks of each world, keyed by GUID.BlockId.Id.
        /// </summary>
        private static Dictionary<byte, Dictionary<UInt32, ConfigBlockControlHandle>> _worldControlHandleBlockCache;
        /// <summary>
        /// Zone device list blocks of each world, keyed by the block's Zone byte.
        /// </summary>
        private static Dictionary<byte, Dictionary<byte, ConfigBlockZoneDeviceList>> _worldZoneDeviceListBlockCache;
        /// <summary>
        /// TTS sequence list version per world, compared with CurrentConfigVersion when a TTS1
        /// device is checked for completeness.
        /// </summary>
        private static Dictionary<byte, ConfigId>                                    _worldTTSSequenceListVersionsCache;
        /// <summary>
        /// Compared with CurrentConfigVersion in the TTS1 branch of
        /// IsCompleteConfigPresentForDevice.
        /// </summary>
        private static ConfigId _etapUserListVersion;
        /// <summary>
        /// Null means the configuration is unsecured. It is set from a ConfigBlockSystemPassword
        /// block, by SpecifySystemPassword or through SystemPassword.
        /// </summary>
        private static byte[] _configSystemPasswordHash = null; 

        /// <summary>
        /// First-in, first-out list of requests waiting for a free action slot; a request equal to
        /// a waiting one by IsTheSameRequestAs is not added.
        /// </summary>
        private static Queue<ConfigurationRequest> _pendingConfigurationRequestQueue;

        private static bool _initialised = false;
        /// <summary>
        /// Prevents the packet and device-status handlers from being subscribed twice when both
        /// InitialiseService and NetworkSecurityVerified try to attach them.
        /// </summary>
        private static bool _eventHandlersAttached = false;

        /// <summary>
        /// Set by MarkConfigurationAsDownloaded and cleared by EndConfigUpdate;
        /// OnDeviceStatusUpdated acts only while it is true.
        /// </summary>
        private static bool _configurationHasBeenDownloaded = false;

        /// <summary>
        /// Prefix joined to each audio block's FilenameAndRelativePath by plain string
        /// concatenation, so it needs its own trailing separator: "/srv/audio/" + "clips/a.wav"
        /// gives "/srv/audio/clips/a.wav", but "/srv/audio" would give "/srv/audioclips/a.wav".
        /// Neither initialise nor finalise resets it.
        /// </summary>
        private static string _audioFileRepositoryPath = string.Empty;

        #endregion

        #region Public Properties

        /// <summary>
        /// True from the end of InitialiseService until FinaliseService runs.
        /// </summary>
        public static bool IsInitialised
        {
            get { return _initialised; }
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Does nothing when already initialised, so repeat calls keep the current caches.
        /// Otherwise it creates empty caches, the queue and the running list, clears the password
        /// hash and subscribes to NetworkService. Protocol handlers are attached at once if
        /// security is already verified; otherwise OnNetworkSecurityVerified attaches them later.
        /// </summary>
        public static void InitialiseService()
        {
            if (!_initialised)
            {
                NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: Config Service Started...");

                _universalConfigBlockCache = new Dictionary<string, ConfigBlockBase>();
                _audioFileConfigblockCache = new Dictionary<uint, ConfigBlockAudioFile>();
                _worldConfigBlockCache = new Dictionary<byte, Dictionary<string, ConfigBlockBase>>();
                _worldConfigRootBlockCache = new Dictionary<byte, Dictionary<DeviceTypeId, ConfigBlockRoot>>();
                _worldControlHandleBlockCache = new Dictionary<byte, Dictionary<uint, ConfigBlockControlHandle>>();
                _worldZoneDeviceListBlockCache = new Dictionary<byte, Dictionary<byte, ConfigBlockZoneDeviceList>>();
                _worldTTSSequenceListVersionsCache = new Dictionary<byte, ConfigId>();

                // Set directly, so ConfigServiceStateChanged is not raised here.
                _configState = ConfigState.NoConfigPresent;

                _configId = null;

                _currentlyRunningConfigActions = new List<IConfigAction>();

                _pendingConfigurationRequestQueue = new Queue<ConfigurationRequest>();
                
                _configSystemPasswordHash = null;

                // Subscribed before IsSecurityVerified is checked, so a verification that arrives
                // in between still attaches the handlers, and _eventHandlersAttached stops them
                // being attached twice.
                NetworkService.NetworkSecurityVerified += OnNetworkSecurityVerified;
                NetworkService.NetworkRestricted += OnNetworkRestricted;
                                
                if (NetworkService.IsSecurityVerified)
                {
                    AttachNetworkProtocolEventHandlers();
                }

                // Set last; the guard at the top of this method and FinaliseService both read it.
                _initialised = true;
            }
        }
       
        /// <summary>
        /// Stops packet and status handling and drops running and queued requests. State and the
        /// caches are kept, so they can be served again once security is verified again.
        /// </summary>
        private static void OnNetworkRestricted(object sender, EventArgs e)
        {
            RemoveNetworkProtocolEventHandlers();
            AbortRunningAndFlushPendingConfigurationRequests();
        }

        /// <summary>
        /// May fire more than once; AttachNetworkProtocolEventHandlers ignores repeat calls.
        /// </summary>
        private static void OnNetworkSecurityVerified(object sender, EventArgs e)
        {
            AttachNetworkProtocolEventHandlers();
        }

        /// <summary>
        /// Reverses InitialiseService: it unsubscribes, detaches the handlers, aborts and drops
        /// requests, resets State to NoConfigPresent without raising the event, clears _configId
        /// and empties the caches. Does nothing if the service is not initialised.
        /// </summary>
        public static void FinaliseService()
        {
            if (_initialised)
            {
                NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: Config Service Stopped...");

                NetworkService.NetworkSecurityVerified -= OnNetworkSecurityVerified;
                NetworkService.NetworkRestricted -= OnNetworkRestricted;

                // Detached before the abort, so new packets and status updates stop reaching the
                // handlers before the running list is emptied.
                RemoveNetworkProtocolEventHandlers();

                AbortRunningAndFlushPendingConfigurationRequests();

                _configState = ConfigState.NoConfigPresent;
                _configId = null;

                // Clears the dictionaries' contents but keeps the same instances.
                FlushConfigurationCache();

                _initialised = false;
            }
        }

        /// <summary>
        /// Holds the queue lock while aborting, so ServiceConfigurationRequestQueue cannot start a
        /// queued request between the abort and the clearing of the queue.
        /// </summary>
        private static void AbortRunningAndFlushPendingConfigurationRequests()
        {
            lock (_configurationRequestLock)
            {
                AbortAllOutStandingConfigActions();
                _currentlyRunningConfigActions.Clear();
                _pendingConfigurationRequestQueue.Clear();
            }
        }

        /// <summary>
        /// Full stop, then start: caches, state, queue, _configId and the password hash are reset,
        /// while AudioFileRepositoryPath and MaximumSimultaneousConfigurationBlockRequests keep
        /// their values.
        /// </summary>
        public static void RestartService()
        {
            FinaliseService();
            InitialiseService();
        }       

        /// <summary>
        /// Subscribes once; the flag makes repeat calls from InitialiseService and
        /// OnNetworkSecurityVerified harmless.
        /// </summary>
        private static void AttachNetworkProtocolEventHandlers()
        {
            if (!_eventHandlersAttached)
            {
                ConfigProtocolHandler.ConfigRequestPacketArrived += OnConfigRequestPacketArrived;
                DeviceService.DeviceStatusUpdated += OnDeviceStatusUpdated;
                _eventHandlersAttached = true;
            }
        }

        /// <summary>
        /// Unsubscribes only if attached, so a call from both OnNetworkRestricted and
        /// FinaliseService does not matter.
        /// </summary>
        private static void RemoveNetworkProtocolEventHandlers()
        {
            if (_eventHandlersAttached)
            {
                ConfigProtocolHandler.ConfigRequestPacketArrived -= OnConfigRequestPacketArrived;
               
                DeviceService.DeviceStatusUpdated -= OnDeviceStatusUpdated;
                _eventHandlersAttached = false;
            }
        }

        /// <summary>
        /// Entry point for config request packets. A request without a ConfigBlockSection asks for
        /// the device's root block; one carrying a ConfigBlockGUIDStructure asks for that block.
        /// Neither is answered here: both become ConfigurationRequest entries that
        /// ServiceConfigurationRequestQueue handles asynchronously. A packet that is not a
        /// ConfigRequestPacket is ignored without a log line.
        /// </summary>
        private static void OnConfigRequestPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
        {
            //make sure we've been verified...
            if (!NetworkService.IsSecurityVerified)
            {
                // Verification is checked again for each packet because it can be lost after the
                // handler was attached.
                NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: NS Not Verified: Ignoring config block request... ");
                return;
            }

            ConfigRequestPacket requestPacket = packet as ConfigRequestPacket;

            if (requestPacket != null)
            {
                //is the block request for a root config block?
                if (requestPacket.ConfigBlockSection == null)
                {
                    //Check in case we're still processing the last RCB request from this device... if we are don't GUDP abort it...
                    lock (_currentlyRunningConfigActions)
                    {
                        // Scanned under the list's own lock. A root request from a device that
                        // already has a ConfigRootBlockUpdateAction running is dropped, so the
                        // reply in progress is not started a second time.
                        foreach (IConfigAction action in _currentlyRunningConfigActions)
                        {
                            if (action is ConfigRootBlockUpdateAction && (action as ConfigRootBlockUpdateAction).Device == requestPacket.DeviceSection.DeviceTypeId)
                            {
                                NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: Got a request for a pending root config block.. ignoring this request...");
                                return;
                            }
                        }
                    }

                    //Respond to the RCB request
                    // -- AddRequestTo the Queue... we'll do this on a thread

                    if (GetRootConfigBlock(world, requestPacket.DeviceSection.DeviceTypeId) == null)
                    {
                        // Reached when no root block is cached for the device, which includes
                        // every request during ConfigUpdateInProgress because GetRootConfigBlock
                        // returns null then. A device outside the world's configuration list is
                        // told to go inactive only in Compiled or a NeedsCompile state. In the
                        // NeedsCompile states, ServiceConfigurationRequestQueue then discards the
                        // queued request, because it drains only in Compiled.
                        if (!DeviceService.IsDeviceInConfigurationListForWorld(world, requestPacket.DeviceSection.DeviceTypeId))
                        {
                            //This is a device who shouldn't be in this project... let's respond with an invalid RCB..
                            switch (State)
                            {
                                case ConfigState.NeedsCompileForConfigChange:
                                case ConfigState.NeedsCompileForLiveControlChange:
                                case ConfigState.Compiled:

                                    NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: Got a request for a root config block from: " + requestPacket.DeviceSection.DeviceTypeId.ToString() + " and we should tell this device to become inactive...");

                                    // true selects the empty root block built by
                                    // GenerateDeviceInactiveNullRootConfigBlock.
                                    AddConfigurationRequestForAnRCB(world, requestPacket.DeviceSection.DeviceTypeId, true);
                                    break;

                                case ConfigState.ConfigUpdateInProgress:
                                default:

                                    NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: Got a request for a root config block from: " + requestPacket.DeviceSection.DeviceTypeId.ToString() + " but the Config Service is in State: " + State.ToString());

                                    break;
                            }
                        }
                        else
                        {
                            // A device that belongs to the project but has no cached root gets no
                            // reply, only a log line.
                            NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: Got a request for a root config block from: " + requestPacket.DeviceSection.DeviceTypeId.ToString() + " but we don't have a root config block for this device and it's in our project");                                                                                    
                        }
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: Responding to RCB request for " + requestPacket.DeviceSection.DeviceTypeId.ToString() + " @ " + DateTime.Now.ToLongTimeString());
                        // false sends the cached root; it is looked up again when the request is
                        // dequeued, so the reply matches the cache at that moment.
                        AddConfigurationRequestForAnRCB(world, requestPacket.DeviceSection.DeviceTypeId, false);
                    }
                }
                else if (requestPacket.ConfigBlockSection.ConfigBlock is ConfigBlockGUIDStructure)
                {
                    // Only the pending queue removes duplicates, through IsTheSameRequestAs, so a
                    // request equal to one already running is queued again.
                    ConfigBlockGUIDStructure guid = requestPacket.ConfigBlockSection.ConfigBlock as ConfigBlockGUIDStructure;

                    NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: Got a non ROOT config block request for " + guid.ToString() + " : " + guid.BlockId.BlockType.ToString() + " from: " + requestPacket.DeviceSection.DeviceTypeId.ToString() + " @ " + DateTime.Now.ToLongTimeString());

                    //Respond to the Non-RCB request
                    //Note: we don't check for a currently running request here.. becaue this is perfectly valid... we're
                    //likely to get multiple requests from the same device for Non RCB blocks...

                    // -- AddRequestTo the Queue... we'll do this on a thread
                    AddConfigurationRequestForARegularConfigBlock(world, requestPacket.DeviceSection.DeviceTypeId, guid);
                }
                else
                {
                    //ERROR: Told to upgrade an unknown config block type
                    NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: ERROR: got a non ROOT config block request for an unknown block... Ignoring...");
                }                
            }
        }        

        /// <summary>
        /// Builds the reply that tells a device to become inactive: a root block with no child
        /// blocks, carrying the current configuration id fields but the requested world. Its name
        /// uses the numeric device type and the id, so type value 3 and id 7 give "Unused device
        /// [3:7]". CurrentConfigVersion must be set, because its fields are read directly.
        /// </summary>
        public static ConfigBlockRoot GenerateDeviceInactiveNullRootConfigBlock(byte world, DeviceTypeId device)
        {
            ConfigBlockRoot result = new ConfigBlockRoot(new ConfigStructureConfigID(world, CurrentConfigVersion.SourceMachineId, CurrentConfigVersion.ProjectCreationTime,
                                                             CurrentConfigVersion.ProjectCompilationTime, CurrentConfigVersion.WasCreatedWithAReleaseVersion, CurrentConfigVersion.GUIBuildNumber), 
                                                                "Unused device [" + Convert.ToByte(device.DeviceType).ToString() + ":" + device.DeviceId.ToString() + "]", 
                                                                device.DeviceType, device.DeviceId, 
                                                                new List<ConfigBlockBase>(), CurrentConfigVersion.WasCreatedWithAReleaseVersion);                                
            return result;            
        }

        /// <summary>
        /// Sends the inactive null root block to an online device that reports a valid
        /// configuration, when State is Compiled, the configuration has been marked as downloaded,
        /// and CurrentConfigVersion.HasANewerCompileTime is true for the device's ConfigId. No
        /// reply is sent when the world has no time sync master or the master is a GUI device.
        /// </summary>
        private static void OnDeviceStatusUpdated(DeviceStatusEventArgs e)
        {
            //should we tell the device it's got an old config?
            if (State == ConfigState.Compiled)
            {
                if (_configurationHasBeenDownloaded && e.ConfigIsValid && e.IsOnline)
                {
                    if (CurrentConfigVersion.HasANewerCompileTime(e.ConfigId))
                    {
                        //This device has a newer compile date time than us...
                        //we need to send to it a DMS or a TSM block...
                        DeviceTypeId timesyncMasterDevice = new DeviceTypeId();

                        // Starting values for the ref outputs; only timesyncMasterDevice is read
                        // afterwards.
                        DateTime dc = DateTime.Now;
                        ConfigId ci = new ConfigId();

                        if (TimesyncService.GetTimeSyncMasterInformationForWorld(e.World, ref timesyncMasterDevice, ref dc, ref ci))
                        {
                            //Ignore active BMs, they're plugged in devices which never want a DMS (NetTest 314)                        
                            if (timesyncMasterDevice.DeviceType != DeviceType.GUI)
                            {
                                NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: Shooting W:" + e.World.ToString() + " " + e.Device.ToString());
                                // Same path as an out-of-project device: true requests the
                                // inactive null root block.
                                AddConfigurationRequestForAnRCB(e.World, e.Device, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null until a universal cache has been created or imported.
        /// </summary>
        public static ConfigId CurrentConfigVersion
        {
            get { return _configId; }
        }

        public static UInt32 VersionNo
        {
            get { return KERMIT_CONFIG_VERSION; }
        }

        /// <summary>
        /// Can change only inside this class. ChangeConfigServiceState pairs each change with the
        /// state-changed event, but some paths assign the field directly.
        /// </summary>
        public static ConfigState State
        {
            get { return _configState; }

            private set { _configState = value; }
        }

        /// <summary>
        /// Will be NULL if not set...
        /// </summary>
        public static byte[] SystemPassword
        {
            get
            {
                return _configSystemPasswordHash;
            }

            // Stores the array reference as given; each CreateUniversalConfigCache call overwrites
            // it with the password block's hash or null.
            set
            {
                _configSystemPasswordHash = value;
            }
        }

        /// <summary>
        /// Read by GenerateRawAudioFileBlock each time a raw audio block is regenerated, so a
        /// change takes effect on the next regeneration.
        /// </summary>
        public static string AudioFileRepositoryPath
        {
            get
            {
                return _audioFileRepositoryPath;
            }

            set
            {
                _audioFileRepositoryPath = value;
            }
        }


        /// <summary>
        /// Moves Compiled to NeedsCompileForLiveControlChange and raises the event. NoConfigPresent
        /// and both NeedsCompile states are left unchanged, so NeedsCompileForConfigChange is not
        /// replaced by the weaker state. During ConfigUpdateInProgress it throws ArgumentException.
        /// </summary>
        public static void LiveControlChangeMade()
        {
            switch (State)
            {                
                case ConfigState.ConfigUpdateInProgress:                    
                    throw new ArgumentException("shouldn't be possible in this state! " + State.ToString());                    

                case ConfigState.Compiled:
                    State = ConfigState.NeedsCompileForLiveControlChange;
                    OnConfigServiceStateChanged();
                    break;

                case ConfigState.NoConfigPresent:                
                case ConfigState.NeedsCompileForConfigChange:
                case ConfigState.NeedsCompileForLiveControlChange:                
                default:
                    //nothing...
                    break;                
            }
        }

        /// <summary>
        /// Marks a loaded configuration as needing a full compile and empties all seven cache
        /// dictionaries, including the TTS version map. The event is raised before the flush, so
        /// handlers still see the old blocks. NoConfigPresent and ConfigUpdateInProgress are
        /// ignored; in NeedsCompileForConfigChange the event is raised again.
        /// </summary>
        public static void ConfigChangeMade()
        {                       
            switch (State)
            {
                case ConfigState.NoConfigPresent:                                    
                case ConfigState.ConfigUpdateInProgress:                  
                    // ignore...                                    
                    break;

                case ConfigState.NeedsCompileForConfigChange:
                case ConfigState.NeedsCompileForLiveControlChange:                
                case ConfigState.Compiled:                                        
                    State = ConfigState.NeedsCompileForConfigChange;
                    OnConfigServiceStateChanged();                    
                    FlushConfigurationCache();
                    break;

                default:                    
                    break;
            }    
        }

        /// <summary>
        /// Replaces the universal cache with configBlocks, rebuilds the audio file index, stores
        /// configId and the etap user list version, and takes the password hash from the
        /// ConfigBlockSystemPassword block, or null when there is none. A block whose GUID string
        /// was already added is skipped, so the first one wins; when several password blocks
        /// appear, the last one is used. The caches must already exist.
        /// </summary>
        public static void CreateUniversalConfigCache(List<ConfigBlockBase> configBlocks, ConfigId configId, ConfigId etapUserListVersion)
        {
            // construct config blocks first, then call below

            lock (_configServiceLock)
            {
                ConfigBlockSystemPassword sysPasswordBlock = null;

                _universalConfigBlockCache.Clear();

                foreach (var block in configBlocks)
                {
                    if (!ConfigBlockCacheContainsBlock(_universalConfigBlockCache, block))
                        AddConfigBlockToConfigBlockCache(_universalConfigBlockCache, block);

                    /* Get the system password hash out of the sysPassword block type. */
                    if (block is ConfigBlockSystemPassword)
                        sysPasswordBlock = (ConfigBlockSystemPassword)block;
                }
                
                // Runs after the loop, so the index is built from the complete new set.
                ProcessUniverseConfigBlockListForAudioFileBlocks();

                // Copy with each time rebuilt from year to second, dropping fractions:
                // 10:15:30.750 becomes 10:15:30. The new DateTime values have Kind Unspecified,
                // and a null configId throws here.
                _configId = new ConfigId(configId.SourceMachineId,
                                         new DateTime(configId.ProjectCreationTime.Year, configId.ProjectCreationTime.Month, configId.ProjectCreationTime.Day, configId.ProjectCreationTime.Hour, configId.ProjectCreationTime.Minute, configId.ProjectCreationTime.Second),
                                         new DateTime(configId.ProjectCompilationTime.Year, configId.ProjectCompilationTime.Month, configId.ProjectCompilationTime.Day, configId.ProjectCompilationTime.Hour, configId.ProjectCompilationTime.Minute, configId.ProjectCompilationTime.Second),
                                         configId.WasCreatedWithAReleaseVersion, configId.GUIBuildNumber);

                _etapUserListVersion = etapUserListVersion;
                
                /* Create a local copy of the sys password hash. */
                if (sysPasswordBlock == null)
                {
                    NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: Configuration is Unsecured");

                    _configSystemPasswordHash = null; 
                }
                else
                {
                    NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: Configuration is Secured");

                    _configSystemPasswordHash = sysPasswordBlock.SystemPasswordHash;
                }
            }
        }

        /// <summary>
        /// Merges universeConfigBlocks into the universal cache, replacing any block with the same
        /// GUID string. It then prunes blocks that no world root references and rebuilds the audio
        /// file index. The result depends on the world roots already cached when it runs; with none
        /// cached, the whole universal cache is emptied.
        /// </summary>
        public static void ImportUniverseConfigBlocks(List<ConfigBlockBase> universeConfigBlocks, ConfigId configId, ConfigId etapUserListVersion)
        {
            lock (_configServiceLock)
            {
                foreach (ConfigBlockBase block in universeConfigBlocks)
                {
                    // Removed and then added, so a new block replaces the old one instead of
                    // making Dictionary.Add throw.
                    ConfigBlockBase existingBlock = GetConfigBlockFromCache(_universalConfigBlockCache, block.GUID);

                    if (existingBlock != null)
                        RemoveConfigBlockFromConfigBlockCache(_universalConfigBlockCache, existingBlock);


                    AddConfigBlockToConfigBlockCache(_universalConfigBlockCache, block);
                }

                PruneUniverseConfigBlockList();

                ProcessUniverseConfigBlockListForAudioFileBlocks();

                // Same truncation to whole seconds as in CreateUniversalConfigCache.
                _configId = new ConfigId(configId.SourceMachineId,
                                         new DateTime(configId.ProjectCreationTime.Year, configId.ProjectCreationTime.Month, configId.ProjectCreationTime.Day, configId.ProjectCreationTime.Hour, configId.ProjectCreationTime.Minute, configId.ProjectCreationTime.Second),
                                         new DateTime(configId.ProjectCompilationTime.Year, configId.ProjectCompilationTime.Month, configId.ProjectCompilationTime.Day, configId.ProjectCompilationTime.Hour, configId.ProjectCompilationTime.Minute, configId.ProjectCompilationTime.Second),
                                         configId.WasCreatedWithAReleaseVersion, configId.GUIBuildNumber);

                _etapUserListVersion = etapUserListVersion;
            }
        }

        /// <summary>
        /// Must not be invoked without the _configlock being held!
        /// </summary>
        private static void ProcessUniverseConfigBlockListForAudioFileBlocks()
        {
            // Rebuilds the index from scratch. When two audio file blocks share a type and number,
            // the first one enumerated is kept, and that depends on the dictionary's enumeration
            // order.
            _audioFileConfigblockCache.Clear();

            foreach (ConfigBlockBase block in _universalConfigBlockCache.Values)
            {
                if (block is ConfigBlockAudioFile)
                {
                    ConfigBlockAudioFile cast = (ConfigBlockAudioFile)block;
                    if (!AudioFileConfigBlockCacheContainsBlockForAudioFileNo(cast.AudioFileType, cast.AudioFileNo))
                        AddAudioFileConfigBlockToAudioFileConfigBlockCache(cast);
                }
            }
        }

        /// <summary>
        /// Removes universal blocks whose GUID string appears in no root block of any world. The
        /// values are copied into a list first because a Dictionary cannot be modified while it is
        /// being enumerated.
        /// </summary>
        private static void PruneUniverseConfigBlockList()
        {
            lock (_configServiceLock)
            {
                //Complex pruning fix
                List<ConfigBlockBase> candidatesForRemoval = new List<ConfigBlockBase>();
                
                foreach (ConfigBlockBase cb in _universalConfigBlockCache.Values)
                {
                    candidatesForRemoval.Add(cb);
                }

                // Walks backwards, so RemoveAt(i) on a referenced block does not shift the entries
                // still to be checked; what remains in the list are the unreferenced blocks. Cost
                // grows with the number of blocks times all root GUIDs.
                for (int i = candidatesForRemoval.Count - 1; i >= 0; i--)
                {
                    ConfigBlockBase potentialForRemoval = candidatesForRemoval[i];

                    bool found = false;

                    foreach (Dictionary<DeviceTypeId,ConfigBlockRoot> rootDictionary in _worldConfigRootBlockCache.Values)
                    {
                        foreach (ConfigBlockRoot root in rootDictionary.Values)
                        {
                            foreach (ConfigBlockGUIDStructure guid in root.GUIDs)
                            {
                                // Compared as strings, which matches the keys the caches use.
                                if (guid.ToString() == potentialForRemoval.GUID.ToString())
                                {
                                    found = true;
                                    // This and the two following breaks leave all three nested
                                    // loops as soon as one reference is found.
                                    break;
                                }
                            }

                            if (found)
                                break;
                        }

                        if (found)
                            break;
                    }

                    if (found)
                        candidatesForRemoval.RemoveAt(i);
                }

                foreach (ConfigBlockBase cb in candidatesForRemoval)
                {
                    RemoveConfigBlockFromConfigBlockCache(_universalConfigBlockCache, cb);    
                }                

            }
        }

       

        /// <summary>
        /// Rebuilds one world from scratch. Running block actions in every world are aborted first,
        /// then this world's four dictionaries are created or cleared, each block is indexed with
        /// AddConfigBlock, and the TTS sequence version is recorded. For duplicate GUIDs the first
        /// block is kept.
        /// </summary>
        public static void CreateWorldConfigCache(byte world, List<ConfigBlockBase> configBlocks, ConfigId ttsSequenceListVersion)
        {
            // construct config blocks first, then call below

            // first, wipe any backup configs
            lock (_configServiceLock)
            {
                AbortAllOutStandingConfigActions();
                ResetConfigCacheForWorld(world);

                foreach (ConfigBlockBase block in configBlocks)
                {
                    AddConfigBlock(world, block);
                }            

                UpdateTTSSequenceListVersionForWorld(world, ttsSequenceListVersion);
            }
        }

        /// <summary>
        /// Must not be invoked without the _configlock being held!
        /// </summary>
        private static void ResetConfigCacheForWorld(byte world)
        {
            // Only the block dictionary is checked; the other three must hold the world as well,
            // or their indexers throw KeyNotFoundException. The TTS version entry is not cleared
            // here.
            if (!_worldConfigBlockCache.ContainsKey(world))
                CreateEmptyConfigCacheForWorld(world);
            else
            {
                _worldConfigBlockCache[world].Clear();
                _worldConfigRootBlockCache[world].Clear();
                _worldControlHandleBlockCache[world].Clear();
                _worldZoneDeviceListBlockCache[world].Clear();
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the world already exists in any of the four,
        /// so callers check _worldConfigBlockCache first.
        /// </summary>
        private static void CreateEmptyConfigCacheForWorld(byte world)
        {
            _worldConfigBlockCache.Add(world, new Dictionary<string, ConfigBlockBase>());
            _worldConfigRootBlockCache.Add(world, new Dictionary<DeviceTypeId, ConfigBlockRoot>());
            _worldControlHandleBlockCache.Add(world, new Dictionary<uint, ConfigBlockControlHandle>());
            _worldZoneDeviceListBlockCache.Add(world, new Dictionary<byte, ConfigBlockZoneDeviceList>());                            
        }

        /// <summary>
        /// Called every time we get an update for a world config block
        /// </summary>
        /// <param name="world"></param>
        public static void ImportWorldConfigBlocks(byte world, List<ConfigBlockRoot> rootBlocks, List<ConfigBlockBase> configBlocks, ConfigId ttsSequenceListVersion)
        {                        
            // Incremental update for one world. Each incoming block is inserted or replaced, then
            // RegenerateWorldCache keeps only rootBlocks and the blocks they reference, and the
            // TTS version is recorded. A block in configBlocks that no root in rootBlocks
            // references is therefore dropped again. Running actions are not aborted here.
            lock (_configServiceLock)
            {
                if (!_worldConfigBlockCache.ContainsKey(world))
                    CreateEmptyConfigCacheForWorld(world);

                foreach (ConfigBlockBase block in configBlocks)
                {
                    // Merged into the existing world cache first so that RegenerateWorldCache can
                    // find them by GUID.
                    ReplaceConfigBlock(world, block);
                }

                //Resort everything once everything is in place
                RegenerateWorldCache(world,rootBlocks);

                UpdateTTSSequenceListVersionForWorld(world, ttsSequenceListVersion);
            }
        }

        /// <summary>
        /// Must not be invoked without the _configlock being held!
        /// </summary>
        private static void RegenerateWorldCache(byte world, List<ConfigBlockRoot> rootBlocks)
        {
            // Builds four new dictionaries and swaps them in. Each root in rootBlocks is added,
            // then each GUID it lists is looked up in this world's previous block dictionary (held
            // in the local oldUniversalCache) and copied across, and also into the control handle
            // or zone index according to its type. A root GUID or device repeated in rootBlocks
            // makes Dictionary.Add throw.
            lock (_configServiceLock)
            {
                Dictionary<string, ConfigBlockBase> NEW_worldConfigBlockCache = new Dictionary<string, ConfigBlockBase>();
                Dictionary<DeviceTypeId, ConfigBlockRoot> NEW_worldConfigRootBlockCache = new Dictionary<DeviceTypeId, ConfigBlockRoot>();
                Dictionary<UInt32, ConfigBlockControlHandle> NEW_worldControlHandleBlockCache = new Dictionary<UInt32, ConfigBlockControlHandle>();
                Dictionary<byte, ConfigBlockZoneDeviceList> NEW_worldZoneDeviceListBlockCache = new Dictionary<byte, ConfigBlockZoneDeviceList>();
                Dictionary<string, ConfigBlockBase> oldUniversalCache = _worldConfigBlockCache[world];

                foreach (ConfigBlockRoot rootBlock in rootBlocks)
                {
                    AddConfigBlockToConfigBlockCache(NEW_worldConfigBlockCache, rootBlock);
                    AddRootConfigBlockToRootConfigBlockCache(NEW_worldConfigRootBlockCache, rootBlock);

                    //check the guids...
                    foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
                    {
                        // A GUID missing here is skipped without a log line; after the swap,
                        // GetConfigBlock can find it only in the universal cache.
                        ConfigBlockBase cb = GetConfigBlockFromCache(oldUniversalCache, guid);

                        if (cb != null)
                        {
                            if (!ConfigBlockCacheContainsBlock(NEW_worldConfigBlockCache, cb))
                                AddConfigBlockToConfigBlockCache(NEW_worldConfigBlockCache, cb);

                            if (cb is ConfigBlockControlHandle)
                            {
                                ConfigBlockControlHandle chb = (ConfigBlockControlHandle)cb;

                                // For a repeated control handle id, or zone below, the first block
                                // found is kept.
                                if (!ControlHandleBlockCacheContainsBlock(NEW_worldControlHandleBlockCache, chb))
                                    AddControlHandleConfigBlockToControlHandleBlockCache(NEW_worldControlHandleBlockCache, chb);
                            }

                            if (cb is ConfigBlockZoneDeviceList)
                            {
                                ConfigBlockZoneDeviceList c = (ConfigBlockZoneDeviceList)cb;
                                
                                if (!ZoneDeviceListBlockCacheContainsBlock(NEW_worldZoneDeviceListBlockCache, c))
                                    AddZoneDeviceListConfigBlockToZoneDeviceListBlockCache(NEW_worldZoneDeviceListBlockCache, c);
                            }
                        }
                    }
                }

                // Whole dictionaries are replaced, so a reference to the previous per-world
                // dictionary taken earlier still shows the old contents.
                _worldConfigRootBlockCache.Remove(world);
                _worldConfigRootBlockCache.Add(world, NEW_worldConfigRootBlockCache);

                _worldConfigBlockCache.Remove(world);
                _worldConfigBlockCache.Add(world, NEW_worldConfigBlockCache);

                _worldControlHandleBlockCache.Remove(world);
                _worldControlHandleBlockCache.Add(world, NEW_worldControlHandleBlockCache);

                _worldZoneDeviceListBlockCache.Remove(world);
                _worldZoneDeviceListBlockCache.Add(world, NEW_worldZoneDeviceListBlockCache);
            }
        }

        /// <summary>
        /// While ConfigUpdateInProgress is set, block and root lookups return null and
        /// ServiceConfigurationRequestQueue discards waiting requests, so no new request is started
        /// until EndConfigUpdate.
        /// </summary>
        public static void BeginConfigUpdate()
        {
            ChangeConfigServiceState(ConfigState.ConfigUpdateInProgress);
        }

        /// <summary>
        /// Returns to Compiled and allows dispatch again, but clears the downloaded flag, so
        /// OnDeviceStatusUpdated does nothing until MarkConfigurationAsDownloaded is called.
        /// </summary>
        public static void EndConfigUpdate()
        {
            ChangeConfigServiceState(ConfigState.Compiled);

            _configurationHasBeenDownloaded = false;            
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Empties all seven dictionaries without replacing them; it takes no lock itself.
        /// </summary>
        private static void FlushConfigurationCache()
        {
            _universalConfigBlockCache.Clear();
            _audioFileConfigblockCache.Clear();

            _worldConfigBlockCache.Clear();
            _worldConfigRootBlockCache.Clear();
            _worldControlHandleBlockCache.Clear();
            _worldZoneDeviceListBlockCache.Clear();
            _worldTTSSequenceListVersionsCache.Clear();
        }        

        /// <summary>
        /// Dictionary.Add throws ArgumentException for a GUID string already present, so callers
        /// check ConfigBlockCacheContainsBlock or remove the old entry first.
        /// </summary>
        private static void AddConfigBlockToConfigBlockCache(Dictionary<string, ConfigBlockBase> configBlockCache, ConfigBlockBase configBlock)
        {
            configBlockCache.Add(configBlock.GUID.ToString(), configBlock);
        }

        private static bool ConfigBlockCacheContainsBlock(Dictionary<string, ConfigBlockBase> configBlockCache, ConfigBlockBase configBlock)
        {
            return configBlockCache.ContainsKey(configBlock.GUID.ToString());
        }

        /// <summary>
        /// Returns null when the GUID is absent; GetConfigBlock and RegenerateWorldCache treat that
        /// as not found.
        /// </summary>
        private static ConfigBlockBase GetConfigBlockFromCache(Dictionary<string, ConfigBlockBase> configBlockCache, ConfigBlockGUIDStructure guid)
        {
            string key = guid.ToString();

            if (configBlockCache.ContainsKey(key))
                return configBlockCache[key];

            return null;
        }

        /// <summary>
        /// Does nothing when the key is absent, which lets ReplaceConfigBlock remove and then add a
        /// block that was not there yet.
        /// </summary>
        private static void RemoveConfigBlockFromConfigBlockCache(Dictionary<string, ConfigBlockBase> configBlockCache, ConfigBlockBase configBlock)
        {
            configBlockCache.Remove(configBlock.GUID.ToString());
        }        

        /// <summary>
        /// Keyed by the root's device, so a second root for the same device makes Add throw.
        /// </summary>
        private static void AddRootConfigBlockToRootConfigBlockCache(Dictionary<DeviceTypeId, ConfigBlockRoot> rootConfigBlockCache, ConfigBlockRoot rootConfigBlock)
        {
            rootConfigBlockCache.Add(rootConfigBlock.Device.DeviceTypeId, rootConfigBlock);
        }

        private static bool RootConfigBlockCacheContainsBlock(Dictionary<DeviceTypeId, ConfigBlockRoot> rootConfigBlockCache, ConfigBlockRoot rootConfigBlock)
        {
            return (rootConfigBlockCache.ContainsKey(rootConfigBlock.Device.DeviceTypeId));
        }

        private static void RemoveRootConfigBlockToRootConfigBlockCache(Dictionary<DeviceTypeId, ConfigBlockRoot> rootConfigBlockCache, ConfigBlockRoot rootConfigBlock)
        {
            rootConfigBlockCache.Remove(rootConfigBlock.Device.DeviceTypeId);
        }

        /// <summary>
        /// Keyed by GUID.BlockId.Id alone, so two control handle blocks with the same id share a
        /// key even if their GUID strings differ.
        /// </summary>
        private static void AddControlHandleConfigBlockToControlHandleBlockCache(Dictionary<UInt32, ConfigBlockControlHandle> controlHandleConfigBlockCache, ConfigBlockControlHandle controlHandleBlock)
        {
            controlHandleConfigBlockCache.Add(controlHandleBlock.GUID.BlockId.Id, controlHandleBlock);
        }

        private static bool ControlHandleBlockCacheContainsBlock(Dictionary<UInt32, ConfigBlockControlHandle> controlHandleConfigBlockCache, ConfigBlockControlHandle controlHandleBlock)
        {
            return (controlHandleConfigBlockCache.ContainsKey(controlHandleBlock.GUID.BlockId.Id));
        }

        private static void RemoveControlHandleConfigBlockToControlHandleBlockCache(Dictionary<UInt32, ConfigBlockControlHandle> controlHandleConfigBlockCache, ConfigBlockControlHandle controlHandleBlock)
        {
            controlHandleConfigBlockCache.Remove(controlHandleBlock.GUID.BlockId.Id);
        }

        /// <summary>
        /// Keyed by Zone, so a world holds one zone device list per zone byte.
        /// </summary>
        private static void AddZoneDeviceListConfigBlockToZoneDeviceListBlockCache(Dictionary<byte, ConfigBlockZoneDeviceList> zoneDeviceListBlockCache, ConfigBlockZoneDeviceList zoneDeviceListConfigBlock)
        {
            zoneDeviceListBlockCache.Add(zoneDeviceListConfigBlock.Zone, zoneDeviceListConfigBlock);
        }

        private static bool ZoneDeviceListBlockCacheContainsBlock(Dictionary<byte, ConfigBlockZoneDeviceList> zoneDeviceListBlockCache, ConfigBlockZoneDeviceList zoneDeviceListConfigBlock)
        {
            return (zoneDeviceListBlockCache.ContainsKey(zoneDeviceListConfigBlock.Zone));
        }

        private static void RemoveZoneDeviceListConfigBlockFromZoneDeviceListBlockCache(Dictionary<byte, ConfigBlockZoneDeviceList> zoneDeviceListBlockCache, ConfigBlockZoneDeviceList zoneDeviceListConfigBlock)
        {
            zoneDeviceListBlockCache.Remove(zoneDeviceListConfigBlock.Zone);
        }

        /// <summary>
        /// Throws on a duplicate key; ProcessUniverseConfigBlockListForAudioFileBlocks checks for
        /// one first.
        /// </summary>
        private static void AddAudioFileConfigBlockToAudioFileConfigBlockCache(ConfigBlockAudioFile audioFileConfigBlock)
        {
            _audioFileConfigblockCache.Add(GenerateAudioFileCacheKey(audioFileConfigBlock.AudioFileType, audioFileConfigBlock.AudioFileNo), audioFileConfigBlock);
        }

        private static bool AudioFileConfigBlockCacheContainsBlockForAudioFileNo(AudioFileTypes audioFileType, UInt16 audioFileNo)
        {
            return (_audioFileConfigblockCache.ContainsKey(GenerateAudioFileCacheKey(audioFileType, audioFileNo)));
        }

        private static void RemoveAudioFileConfigBlockFromAudioFileConfigBlockCache(AudioFileTypes audioFileType, UInt16 audioFileNo)
        {
            _audioFileConfigblockCache.Remove(GenerateAudioFileCacheKey(audioFileType, audioFileNo));
        }

        /// <summary>
        /// Inserts or overwrites the world's entry, so the latest version given wins.
        /// </summary>
        private static void UpdateTTSSequenceListVersionForWorld(byte world, ConfigId ttsSequenceListVersion)
        {
            if (_worldTTSSequenceListVersionsCache.ContainsKey(world))
                _worldTTSSequenceListVersionsCache.Remove(world);

            _worldTTSSequenceListVersionsCache.Add(world, ttsSequenceListVersion);
        }

        /// <summary>
        /// Inserts if absent into the world block dictionary and, by block type, into the root,
        /// control handle or zone index; on a duplicate key the existing entry stays, unlike
        /// ReplaceConfigBlock. The world must already exist in the dictionaries, or the indexers
        /// throw KeyNotFoundException.
        /// </summary>
        private static void AddConfigBlock(byte world, ConfigBlockBase block)
        {
            lock (_configServiceLock)
            {
                Dictionary<string, ConfigBlockBase> configBlockCache = _worldConfigBlockCache[world];

                if (!ConfigBlockCacheContainsBlock(configBlockCache, block))
                    AddConfigBlockToConfigBlockCache(configBlockCache, block);
                
                if (block is ConfigBlockRoot)
                {
                    Dictionary<DeviceTypeId, ConfigBlockRoot> rootConfigBlockCache = _worldConfigRootBlockCache[world];

                    ConfigBlockRoot root = (ConfigBlockRoot)block;

                    if (!RootConfigBlockCacheContainsBlock(rootConfigBlockCache, root))
                        AddRootConfigBlockToRootConfigBlockCache(rootConfigBlockCache,root);
                }
                
                if (block is ConfigBlockControlHandle)
                {
                    Dictionary<UInt32, ConfigBlockControlHandle> controlHandleBlockCache = _worldControlHandleBlockCache[world];

                    ConfigBlockControlHandle handle = (ConfigBlockControlHandle)block;

                    if (!ControlHandleBlockCacheContainsBlock(controlHandleBlockCache, handle))
                        AddControlHandleConfigBlockToControlHandleBlockCache(controlHandleBlockCache, handle);
                }

                if (block is ConfigBlockZoneDeviceList)
                {
                    Dictionary<byte, ConfigBlockZoneDeviceList> zoneDeviceListBlockCache = _worldZoneDeviceListBlockCache[world];

                    ConfigBlockZoneDeviceList blockToAdd = (ConfigBlockZoneDeviceList)block;

                    if (!ZoneDeviceListBlockCacheContainsBlock(zoneDeviceListBlockCache, blockToAdd))
                        AddZoneDeviceListConfigBlockToZoneDeviceListBlockCache(zoneDeviceListBlockCache, blockToAdd);
                }
            }
        }

        /// <summary>
        /// Sets State and raises the event even when the value does not change.
        /// </summary>
        private static void ChangeConfigServiceState(ConfigState newConfigState)
        {
            State = newConfigState;

            OnConfigServiceStateChanged();
        }

        /// <summary>
        /// Handlers run synchronously on the caller's thread, with a null sender and
        /// EventArgs.Empty.
        /// </summary>
        private static void OnConfigServiceStateChanged()
        {
            if (ConfigServiceStateChanged != null)
            {
                ConfigServiceStateChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Snapshot of the universal GUID strings taken under the lock; later cache changes don't
        /// alter the returned list.
        /// </summary>
        public static List<String> GetCachedUniversalGUIDs()
        {
            List<String> blocks = null;

            lock (_configServiceLock)
            {
                blocks = new List<string>(_universalConfigBlockCache.Count);

                foreach (string configBlock in _universalConfigBlockCache.Keys)
                {
                    blocks.Add(configBlock);
                }
            }

            return blocks;
        }

        /// <summary>
        /// Snapshot list of the cached block objects; the list is new, but the blocks in it are the
        /// same objects the cache holds.
        /// </summary>
        public static List<ConfigBlockBase> GetCachedUniverseConfigBlocks()
        {
            List<ConfigBlockBase> blocks = null;

            lock (_configServiceLock)
            {
                blocks = new List<ConfigBlockBase>(_universalConfigBlockCache.Count);

                foreach (ConfigBlockBase configBlock in _universalConfigBlockCache.Values)
                {
                    blocks.Add(configBlock);
                }
            }

            return blocks;
        }

        /// <summary>
        /// An unknown world or an empty cache gives an empty list, never null.
        /// </summary>
        public static List<String> GetCachedGUIDsForWorld(byte world)
        {
            List<String> blocks = null;

            lock (_configServiceLock)
            {
                if (_worldConfigBlockCache == null || !_worldConfigBlockCache.ContainsKey(world))
                {
                    blocks = new List<String>();
                    return blocks;
                }

                Dictionary<string, ConfigBlockBase> worldConfigBlockCache = _worldConfigBlockCache[world];

                if (worldConfigBlockCache.Count == 0)
                {
                    blocks = new List<String>();
                    return blocks;
                }

                blocks = new List<string>(worldConfigBlockCache.Count);
                                
                foreach (string configBlock in worldConfigBlockCache.Keys)
                {
                    blocks.Add(configBlock);
                }
            }

            return blocks;
        }

        /// <summary>
        /// Same snapshot rules as GetCachedGUIDsForWorld, returning the block objects instead of
        /// their keys.
        /// </summary>
        public static List<ConfigBlockBase> GetCachedConfigBlocksForWorld(byte world)
        {
            List<ConfigBlockBase> blocks = null;

            lock (_configServiceLock)
            {
                if (_worldConfigBlockCache == null || !_worldConfigBlockCache.ContainsKey(world))
                {
                    blocks = new List<ConfigBlockBase>();
                    return blocks;
                }

                Dictionary<string, ConfigBlockBase> worldConfigBlockCache = _worldConfigBlockCache[world];
                
                if (worldConfigBlockCache.Count == 0)
                {
                    blocks = new List<ConfigBlockBase>();
                    return blocks;
                }

                blocks = new List<ConfigBlockBase>(worldConfigBlockCache.Count);

                foreach (ConfigBlockBase configBlock in worldConfigBlockCache.Values)
                {
                    blocks.Add(configBlock);
                }
            }

            return blocks;
        }

        /// <summary>
        /// Returns an empty list for an unknown world.
        /// </summary>
        public static List<ConfigBlockRoot> GetCachedRootConfigBlocks(byte world)
        {
            List<ConfigBlockRoot> blocks = new List<ConfigBlockRoot>();

            lock (_configServiceLock)
            {
                if (_worldConfigRootBlockCache != null && _worldConfigRootBlockCache.ContainsKey(world))
                {                    
                    foreach (ConfigBlockRoot configBlock in _worldConfigRootBlockCache[world].Values)
                    {
                        blocks.Add(configBlock);
                    }
                }
            }

            return blocks;
        }

        /// <summary>
        /// Swaps in six new empty dictionaries instead of clearing them, unlike
        /// FlushConfigurationCache; the TTS version map, _configId and the etap version are left as
        /// they are.
        /// </summary>
        public static void ClearConfigCache()
        {
            lock (_configServiceLock)
            {
                _universalConfigBlockCache = new Dictionary<string, ConfigBlockBase>();
                _audioFileConfigblockCache = new Dictionary<uint, ConfigBlockAudioFile>();
                _worldConfigBlockCache = new Dictionary<byte, Dictionary<string, ConfigBlockBase>>();
                _worldConfigRootBlockCache = new Dictionary<byte, Dictionary<DeviceTypeId, ConfigBlockRoot>>();
                _worldControlHandleBlockCache = new Dictionary<byte, Dictionary<UInt32, ConfigBlockControlHandle>>();
                _worldZoneDeviceListBlockCache = new Dictionary<byte, Dictionary<byte, ConfigBlockZoneDeviceList>>();
            }
        }

        /// <summary>
        /// Returns true if ALL the config blocks are present for the given device... also checks project ID in the process...
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public static bool IsCompleteConfigPresentForDevice(byte world, DeviceTypeId device)
        {
            bool result = false;

            // TTS1 devices are judged by versions alone: both the etap user list version and this
            // world's TTS sequence list version must equal CurrentConfigVersion, which must be
            // non-null because IsEqualTo is called on it.
            if (device.DeviceType == DeviceType.TTS1)
            {                
                // see if we have the same linktable version...
                if (CurrentConfigVersion.IsEqualTo(_etapUserListVersion) && _worldTTSSequenceListVersionsCache.ContainsKey(world) && CurrentConfigVersion.IsEqualTo(_worldTTSSequenceListVersionsCache[world]))
                    result = true;                
            }
            else 
            {
                // Other devices need a cached root (none exists during ConfigUpdateInProgress)
                // with at least one GUID and the current config id, and every listed block must
                // resolve through GetConfigBlock without caching. Raw audio GUIDs may be
                // regenerated from wave files on disk during this check. A root with no GUIDs
                // gives false.
                ConfigBlockRoot rcb = GetRootConfigBlock(world, device);

                if (rcb != null && rcb.GUIDs.Count > 0 && rcb.ConfigIdStructure.ConfigId.IsEqualTo(CurrentConfigVersion))
                {
                    foreach (ConfigBlockGUIDStructure guid in rcb.GUIDs)
                    {
                        // go through list of GUIDs - try to find all in config
                        if (GetConfigBlock(world, guid, false) == null)
                        {
                            return false; // don' try adding non-existent, temp blocks to the cache...
                        }
                    }

                    result = true; // if we haven't returned false yet, then they all have to be there...
                }
            }

            return result;            
        }

        /// <summary>
        /// Allows OnDeviceStatusUpdated to send replies; EndConfigUpdate clears the flag again.
        /// </summary>
        public static void MarkConfigurationAsDownloaded()
        {
            _configurationHasBeenDownloaded = true;
        }

        #endregion



        #region Configuration Block Requests

        /// <summary>
        /// Adds an action so it counts against MaximumSimultaneousConfigurationBlockRequests and is
        /// aborted by AbortAllOutStandingConfigActions; registering the same action again is
        /// ignored.
        /// </summary>
        public static void RegisterConfigAction(IConfigAction action)
        {
            lock (_currentlyRunningConfigActions)
            {
                if (!_currentlyRunningConfigActions.Contains(action))            
                    _currentlyRunningConfigActions.Add(action);                
            }
        }

        /// <summary>
        /// Removal does not service the queue, so the freed slot is used at the next enqueue or
        /// action completion.
        /// </summary>
        public static void UnregisterConfigAction(IConfigAction action)
        {
            lock (_currentlyRunningConfigActions)
            {
                if (_currentlyRunningConfigActions.Contains(action))
                    _currentlyRunningConfigActions.Remove(action);
            }
        }

        /// <summary>
        /// Aborts all configuration Gets/Puts ... It won't abort the CreateTables()/Compile action etc... it ONLY effects 
        /// runtime ConfigBlock upgrade/update stuff (packet request/respond stuff etc)
        /// </summary>
        public static void AbortAllOutStandingConfigActions()
        {
            // Iterates from the end so that Remove does not shift the entries still to be visited.
            lock (_currentlyRunningConfigActions)
            {
                if (_currentlyRunningConfigActions.Count > 0)
                {
                    for (int i = _currentlyRunningConfigActions.Count - 1; i >= 0; i--)
                    {
                        IConfigAction currentAction = _currentlyRunningConfigActions[i];

                        currentAction.AbortAction();

                        _currentlyRunningConfigActions.Remove(currentAction);
                    }
                }
            }
        }

        /// <summary>
        /// Queries the cache for a config block with the following GUID
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static ConfigBlockBase GetConfigBlock(byte world, ConfigBlockGUIDStructure guid)
        {
            // Passes true, so a raw audio block regenerated here stays in the universal cache.
            return GetConfigBlock(world, guid, true);
        }

        /// <summary>
        /// Returns null during ConfigUpdateInProgress. Raw audio GUIDs ignore world: they come from
        /// the universal cache or are regenerated from the wave file, and a regenerated block is
        /// kept only if its GUID string equals the requested one and addToCache is true. Other
        /// GUIDs try the world cache and then the universal cache, and give null when the world has
        /// no cache, even if the universal cache holds the block.
        /// </summary>
        public static ConfigBlockBase GetConfigBlock(byte world, ConfigBlockGUIDStructure guid, bool addToCache)
        {
            lock (_configServiceLock)
            {
                if (State == ConfigState.ConfigUpdateInProgress)
                    return null;

                ConfigBlockBase result = null;

                //check for universal blocks...
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_RAWAUDIO || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_RAWAUDIO_DEPRECATED15)
                {
                    result = GetConfigBlockFromCache(_universalConfigBlockCache, guid);

                    if (result == null)
                    {
                        //Try Regen it...
                        result = GenerateRawAudioFileBlock(guid);

                        if (result != null)
                        {
                            //Now check CRC... if its wrong we need to nullify it
                            if (guid.ToString() != result.GUID.ToString())
                            {
                                NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: ###### Config block requested has a different CRC when regenerated: " + guid.ToString() + " vs " + result.GUID.ToString());
                                System.Console.WriteLine("###### Config block requested has a different CRC when regenerated: " + guid.ToString() + " vs " + result.GUID.ToString());
                                result = null;
                            }
                            else
                            {                                
                                if (addToCache)                                    
                                    AddConfigBlockToConfigBlockCache(_universalConfigBlockCache, result);
                            }
                        }

                    }
                }
                else
                {
                    if (_worldConfigBlockCache.ContainsKey(world))
                    {
                        //First search for a world block...
                        result = GetConfigBlockFromCache(_worldConfigBlockCache[world], guid);

                        //Then check the universal cache...
                        if (result == null)
                        {
                            result = GetConfigBlockFromCache(_universalConfigBlockCache, guid);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Generates a Raw Audio File Config Block
        /// </summary>
        /// <param name="rawAudioBlockGUID"></param>
        /// <returns></returns>
        private static ConfigBlockRawAudio GenerateRawAudioFileBlock(ConfigBlockGUIDStructure rawAudioBlockGUID)
        {
            ConfigBlockRawAudio result = null;

            // The block Id packs the audio file number and type; ConfigBlockAudioFile's helpers
            // split it, and the pair is looked up in the audio file index to find the file name.
            // The result is null when the index has no entry or the wave data can't be read.
            UInt16 audioFileNo = ConfigBlockAudioFile.ExtractAudioFileNo(rawAudioBlockGUID.BlockId.Id);
            AudioFileTypes type = ConfigBlockAudioFile.ExtractAudioFileType(rawAudioBlockGUID.BlockId.Id);            

            ConfigBlockAudioFile audioFileBlock = GetAudioFileConfigBlock(type, audioFileNo);

            if (audioFileBlock == null)            
                NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: Couldn't find block for ID: " + audioFileNo.ToString());
            else
                result = CreateRawAudioFileBlock(type, audioFileNo, _audioFileRepositoryPath + audioFileBlock.FilenameAndRelativePath, CurrentConfigVersion.WasCreatedWithAReleaseVersion);            

            return result;
        }

        /// <summary>
        /// Reads the wave file and wraps its audio data and sample rate in a raw audio block;
        /// returns null when GetAudioData returns null.
        /// </summary>
        public static ConfigBlockRawAudio CreateRawAudioFileBlock(AudioFileTypes audioFileType, UInt16 audioFileNo, String filenameAndFullPath, Boolean generatedByReleaseBuild)
        {
            ConfigBlockRawAudio result = null;

            WaveFileContainer wfc = new WaveFileContainer(filenameAndFullPath, false);

            byte[] rawAudio = wfc.GetAudioData(true);

            if (rawAudio != null)
            {
                result = new ConfigBlockRawAudio(audioFileType, audioFileNo, rawAudio, wfc.FormatSubchunk.SampleRate, generatedByReleaseBuild);
            }
            else
            {
                NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: WWWWW --> Can't get audio data for " + filenameAndFullPath);
            }

            return result;
        }

        private static ConfigBlockAudioFile GetAudioFileConfigBlock(AudioFileTypes audioFileType, UInt16 audioFileNo)
        {
            ConfigBlockAudioFile result = null;
            UInt32 key = GenerateAudioFileCacheKey(audioFileType, audioFileNo);

            if (_audioFileConfigblockCache.ContainsKey(key))
            {
                result = _audioFileConfigblockCache[key];
            }

            return result;
        }

        /// <summary>
        /// Puts the type in the top byte and the number in the low 16 bits: type value 2 and number
        /// 5 give 0x02000005, which is 33554437. For type values under 256, distinct pairs give
        /// distinct keys.
        /// </summary>
        private static UInt32 GenerateAudioFileCacheKey(AudioFileTypes audioFileType, UInt16 audioFileNo)
        {
            return ((((UInt32)audioFileType) << 24) + audioFileNo);
        }

        /// <summary>
        /// Replaces a config block with a new version of the same GUID
        /// </summary>
        /// <param name="configBlock"></param>
        private static void ReplaceConfigBlock(byte world, ConfigBlockBase configBlock)
        {
            // Inserts or replaces by GUID string in the world block dictionary and, by type, in
            // the root, control handle or zone index. Each world dictionary must already hold the
            // world, which ImportWorldConfigBlocks ensures before calling.
            lock (_configServiceLock)
            {
                Dictionary<string, ConfigBlockBase> worldConfigBlockCache = _worldConfigBlockCache[world];

                RemoveConfigBlockFromConfigBlockCache(worldConfigBlockCache, configBlock);
                AddConfigBlockToConfigBlockCache(worldConfigBlockCache, configBlock);


                if (configBlock is ConfigBlockRoot)
                {
                    Dictionary<DeviceTypeId, ConfigBlockRoot> rootConfigBlockCache = _worldConfigRootBlockCache[world];

                    ConfigBlockRoot root = configBlock as ConfigBlockRoot;

                    // Keyed by device, so the new root replaces whatever root that device had,
                    // whatever its GUID.
                    RemoveRootConfigBlockToRootConfigBlockCache(rootConfigBlockCache, root);
                    AddRootConfigBlockToRootConfigBlockCache(rootConfigBlockCache, root);
                }

                if (configBlock is ConfigBlockControlHandle)
                {
                    Dictionary<UInt32, ConfigBlockControlHandle> controlHandleBlockCache = _worldControlHandleBlockCache[world];

                    ConfigBlockControlHandle handle = configBlock as ConfigBlockControlHandle;

                    RemoveControlHandleConfigBlockToControlHandleBlockCache(controlHandleBlockCache, handle);
                    AddControlHandleConfigBlockToControlHandleBlockCache(controlHandleBlockCache, handle);
                }

                if (configBlock is ConfigBlockZoneDeviceList)
                {
                    Dictionary<byte, ConfigBlockZoneDeviceList> zoneDeviceListBlockCache = _worldZoneDeviceListBlockCache[world];

                    ConfigBlockZoneDeviceList blockToReplace = configBlock as ConfigBlockZoneDeviceList;

                    RemoveZoneDeviceListConfigBlockFromZoneDeviceListBlockCache(zoneDeviceListBlockCache, blockToReplace);
                    AddZoneDeviceListConfigBlockToZoneDeviceListBlockCache(zoneDeviceListBlockCache, blockToReplace);
                }
            }
        }

        /// <summary>
        /// Returns null during ConfigUpdateInProgress, for an unknown world, or for a device
        /// without a root.
        /// </summary>
        public static ConfigBlockRoot GetRootConfigBlock(byte world, DeviceTypeId device)
        {
            ConfigBlockRoot result = null;

            lock (_configServiceLock)
            {
                if (State != ConfigState.ConfigUpdateInProgress)
                {
                    if (_worldConfigRootBlockCache.ContainsKey(world))
                    {
                        Dictionary<DeviceTypeId, ConfigBlockRoot> rootConfigBlockCache = _worldConfigRootBlockCache[world];

                        if (rootConfigBlockCache.ContainsKey(device))
                        {
                            result = rootConfigBlockCache[device];
                        }
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Returns null during ConfigUpdateInProgress, for an unknown world, or for an id with no
        /// block.
        /// </summary>
        public static ConfigBlockControlHandle GetControlHandleBlock(byte world, UInt32 controlHandleId)
        {
            ConfigBlockControlHandle result = null;

            lock (_configServiceLock)
            {                
                if (State != ConfigState.ConfigUpdateInProgress)
                {
                    Dictionary<UInt32, ConfigBlockControlHandle> controlHandleBlockCache = _worldControlHandleBlockCache.ContainsKey(world) ? _worldControlHandleBlockCache[world] : null;

                    if (controlHandleBlockCache != null)
                    {
                        if (controlHandleBlockCache.ContainsKey(controlHandleId))
                        {
                            result = controlHandleBlockCache[controlHandleId];
                        }
                    }                    
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null during ConfigUpdateInProgress, for an unknown world, or for a zone with no
        /// block.
        /// </summary>
        public static ConfigBlockZoneDeviceList GetZoneDeviceListBlock(byte world, byte zoneId)
        {
            ConfigBlockZoneDeviceList result = null;            

            lock (_configServiceLock)
            {
                if (State != ConfigState.ConfigUpdateInProgress)
                {
                    Dictionary<byte, ConfigBlockZoneDeviceList> zoneDeviceListBlockCache = _worldZoneDeviceListBlockCache.ContainsKey(world) ? _worldZoneDeviceListBlockCache[world] : null;

                    if (zoneDeviceListBlockCache != null)
                    {
                        if (zoneDeviceListBlockCache.ContainsKey(zoneId))
                        {
                            result = zoneDeviceListBlockCache[zoneId];
                        }
                    }
                }
            }

            return result;
        }        

        #endregion

        #region Misc Helper Methods

        /// <summary>
        /// The world must have a cache, or the indexer throws KeyNotFoundException; the cache lock
        /// is not taken.
        /// </summary>
        public static void FullLogConfigBlock(byte world)
        {
            foreach (ConfigBlockBase block in _worldConfigBlockCache[world].Values)
            {
                NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: \n START \n " + block.ToString() + "\n END \n");
            }
        }

        public static void LogConfigBlockGUIDs(byte world)
        {
            // Numbering starts at 1, so cnt - 1 is the count: with three GUIDs the lines read 1 to
            // 3 and the total is 3.
            int cnt = 1;
            NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: \r\n");
            foreach (string guid in _worldConfigBlockCache[world].Keys)
            {
                NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: GUID [" + cnt.ToString() + "]: " + guid + " \r\n");
                cnt++;
            }
            NetworkServiceConsole.LogToConsole(typeof(ConfigServerService), "CSS: \r\n GUID Blocks Count: " + (cnt-1).ToString());
        }

        #endregion

        #region Config ASync Request Queue

        /// <summary>
        /// sendInactiveNULLRCB chooses the inactive null root block instead of the cached root when
        /// the request is serviced.
        /// </summary>
        private static void AddConfigurationRequestForAnRCB(byte world, DeviceTypeId device, Boolean sendInactiveNULLRCB)
        {            
            AddConfigurationRequestToQueue(new ConfigurationRequest(world, device, sendInactiveNULLRCB));
        }

        private static void AddConfigurationRequestForARegularConfigBlock(byte world, DeviceTypeId device, ConfigBlockGUIDStructure guid)
        {
            AddConfigurationRequestToQueue(new ConfigurationRequest(world, device, guid));
        }

        /// <summary>
        /// Duplicates are checked only against waiting requests, not running ones, and a duplicate
        /// returns without servicing the queue. Servicing happens after the lock is released, and
        /// ServiceConfigurationRequestQueue takes it again.
        /// </summary>
        private static void AddConfigurationRequestToQueue(ConfigurationRequest configRequest)
        {
            lock (_configurationRequestLock)
            {
                foreach (ConfigurationRequest currentRequest in _pendingConfigurationRequestQueue)
                {
                    if (currentRequest.IsTheSameRequestAs(configRequest))                                             
                        return;                    
                }

                _pendingConfigurationRequestQueue.Enqueue(configRequest);
            }
            
            ServiceConfigurationRequestQueue();
        }

        /// <summary>
        /// Starts queued requests while fewer actions are running than
        /// MaximumSimultaneousConfigurationBlockRequests. With a limit of 4, 3 running and 5
        /// waiting, one starts now and each completion starts the next. Outside Compiled the queue
        /// is emptied instead, and with a limit of zero or less nothing starts.
        /// </summary>
        private static void ServiceConfigurationRequestQueue()
        {
            lock (_configurationRequestLock)
            {
                // Requests waiting while the state is not Compiled are dropped, not kept for
                // later.
                if (State != ConfigState.Compiled)
                {
                    _pendingConfigurationRequestQueue.Clear();
                    return;
                }

                while (_currentlyRunningConfigActions.Count < MaximumSimultaneousConfigurationBlockRequests && _pendingConfigurationRequestQueue.Count > 0)
                {
                    ConfigurationRequest request = _pendingConfigurationRequestQueue.Dequeue();                                       

                    ConfigBlockUpgradeAction newAction = null;
                    
                    // A null GUID marks a root block request; the root is looked up now rather
                    // than when it was queued, so it reflects the current cache.
                    if (request.GUID == null)
                    {
                        if (request.RespondWithInvalidNULLRCB)
                        {
                            newAction = new ConfigBlockUpgradeAction(request.World, request.Device, GenerateDeviceInactiveNullRootConfigBlock(request.World,request.Device));
                        }
                        else
                        {
                            newAction = new ConfigBlockUpgradeAction(request.World, request.Device, GetRootConfigBlock(request.World, request.Device));
                        }                        
                    }
                    else
                    {
                        newAction = new ConfigBlockUpgradeAction(request.World, request.Device, request.GUID);
                    }

                    // Subscribed and listed before ExecuteAsync, so an action that finishes
                    // quickly is still found, removed, and followed by servicing of the queue.
                    newAction.ProgressChanged += OnConfigurationBlockUpgradeActionProgressChanged;

                    lock (_currentlyRunningConfigActions)
                    {
                        _currentlyRunningConfigActions.Add(newAction);
                    }

                    newAction.ExecuteAsync();
                }
            }
        }               

        /// <summary>
        /// On a finished status the action frees its slot and the queue is serviced again; this
        /// callback and new enqueues are the two places where queued requests are started.
        /// </summary>
        private static void OnConfigurationBlockUpgradeActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {            
            ConfigBlockUpgradeAction action = (ConfigBlockUpgradeAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                lock (_currentlyRunningConfigActions)
                {
                    _currentlyRunningConfigActions.Remove(action);                    
                }
                ServiceConfigurationRequestQueue();
            }
        }  

        #endregion

        #region Static Methods
        


        /// <summary>
        /// CRC of the first length bytes of data, computed by CRC32.ComputeCRC.
        /// </summary>
        public static UInt32 GenerateCRC32(byte[] data, int length)
        {
            return CRC32.ComputeCRC(data, 0, length, true);
        }

        public static UInt32 GenerateCRC32(byte[] data)
        {
            // Covers the whole array.
            return GenerateCRC32(data, data.Length);
        }

        #endregion

        #region Broadcast Studio SAT Commands

        /// <summary>
        /// Checks that every raw audio block referenced by any world's root can be served. Distinct
        /// GUIDs are gathered across worlds, then each is looked up with GetConfigBlock without
        /// caching, which regenerates from disk when needed. Results go to the console, and false
        /// is returned if any check fails, after all have been checked. With no raw audio
        /// references the result is true; during ConfigUpdateInProgress any reference fails.
        /// </summary>
        public static bool AreAllRawAudioFileBlocksAbleToBeGenerated()
        {
            bool allGood = true;

            Dictionary<string,ConfigBlockGUIDStructure> initializationMandatoryGUIDs = new Dictionary<string,ConfigBlockGUIDStructure>();            

            Dictionary<byte, Dictionary<DeviceTypeId, ConfigBlockRoot>>.KeyCollection worlds = _worldConfigRootBlockCache.Keys;

            foreach (byte world in worlds)
            {
                Dictionary<DeviceTypeId, ConfigBlockRoot> rootBlocks = _worldConfigRootBlockCache[world];

                foreach (ConfigBlockRoot root in rootBlocks.Values)
                {
                    foreach (ConfigBlockGUIDStructure guid in root.GUIDs)
                    {                        
                        if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_RAWAUDIO || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_RAWAUDIO_DEPRECATED15)
                        {                            
                            if (!initializationMandatoryGUIDs.ContainsKey(guid.ToString()))
                                initializationMandatoryGUIDs.Add(guid.ToString(), guid);
                        }
                    }
                }
            }

            foreach (ConfigBlockGUIDStructure guid in initializationMandatoryGUIDs.Values)
            {
                Console.WriteLine("Checking: " + guid.ToString());
                // World 0 is passed because raw audio lookups don't use the world argument.
                if (GetConfigBlock(0, guid, false) == null)
                {
                    //Check If audio file changed in repository
                    ConfigBlockAudioFile fileBlockFromProject = GetAudioFileConfigBlock(ConfigBlockAudioFile.ExtractAudioFileType(guid.BlockId.Id), ConfigBlockAudioFile.ExtractAudioFileNo(guid.BlockId.Id));

                    // An index entry means the project knows the file but it did not regenerate to
                    // the requested GUID; no entry means the project has no such audio file.
                    if (fileBlockFromProject != null)
                    {
                        Console.WriteLine("Audio file has changed: " + fileBlockFromProject.FilenameAndRelativePath);
                    }
                    else
                    {
                        Console.WriteLine("Audio file has changed and is missing");
                    }

                    allGood = false;                                        
                    Console.WriteLine("FAIL!: " + guid.ToString());                    
                } 
                else
                {
                    Console.WriteLine("OK: " + guid.ToString());
                }
            }

            return allGood;
        }
        #endregion

        #region Static on the fly configuration stuff         

        /// <summary>
        /// Given a secured password, calculates the asscoiated key and stores it ready for config downloading...
        /// </summary>
        /// <param name="systemPassword"></param>
        public static void SpecifySystemPassword(String systemPassword)
        {
            // Stores the hash computed by NetworkService; a later CreateUniversalConfigCache
            // replaces it with the password block's hash or null, and InitialiseService resets it
            // to null.
            SystemPassword = NetworkService.ComputeSystemPasswordHash(systemPassword);
        }


        #endregion
    }
}
