/*
 * Compares the configuration held in the open project with configuration extracted from the
 * network, then turns the user-approved results into retrieval requests on the extraction. Execute
 * runs the comparison on a BackgroundWorker. It indexes every config block GUID found in the
 * extraction's root blocks into universe-scoped and world-scoped version tables. Audio files, the
 * VTP user list, timeouts and per-world device and MS1 file data are then compared, and the result
 * is published to ConfigComparisonResultsModel before ConfigurationComparisonComplete is raised.
 * CompleteComparison must follow a finished comparison, because both stages share
 * _universeConfigComparisonStatus and the version tables. Passing true starts a second worker that
 * sets retrieval flags and lists on UniverseConfigExtraction; passing false only reports
 * cancellation and final progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.Threading;
using System.ComponentModel;

using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Network;
using Teltetia.Network.Services;
using Teltetia.Network.Config;
using Teltetia.Network.AudioFiles;
using Teltetia.Gui.Config;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Config.Extraction;
using Teltetia.Gui.Models;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;
using Teltetia.Devices;

using Teltetia.Resource;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Commands.Config
{
    public class ConfigComparisonCommand : BaseCommand
    {
        private const int ProgressForUniverseConfigComparison = 20;
        #region Private Fields

        /// <summary>
        /// Becomes true during result processing as soon as any item is queued for retrieval or
        /// marked ImportIntoProject. Callers read it through ConfigurationNeedsToBeRetrieved after
        /// CompleteComparison has finished.
        /// </summary>
        bool _configurationNeedsToBeRetrieved;
        /// <summary>
        /// Supplies the network side of every comparison and also receives the retrieval flags and
        /// block lists written by the processing stage.
        /// </summary>
        UniverseConfigExtraction _universeConfigExtraction;
        /// <summary>
        /// Holds the result of the latest comparison run. It is replaced at the start of each run,
        /// filled by the Compare methods, published to the view when the run completes, and then
        /// read again by the processing stage.
        /// </summary>
        UniverseConfigComparisonStatus _universeConfigComparisonStatus = new UniverseConfigComparisonStatus();

        /// <summary>
        /// Universe-scoped block versions keyed by the block id string, so every device that lists
        /// the same block id adds a version to the same entry.
        /// </summary>
        Dictionary<String, ConfigBlockVersionInfo> _universeConfigBlockVersions;
        /// <summary>
        /// World-scoped block versions, keyed first by world id and then by block id string inside
        /// each world.
        /// </summary>
        Dictionary<Byte, WorldConfigBlocksVersionInfo> _worldConfigBlockVersions;
        /// <summary>
        /// Holds the worker for the current stage. Execute and CompleteComparison each replace it
        /// with a fresh instance.
        /// </summary>
        BackgroundWorker _backgroundWorker;

        #endregion

        #region Constructors

        /// <summary>
        /// Only sets the display name and category. Execute reads UniverseConfigExtraction, whose
        /// setter is private, so a command built with this constructor alone has no extraction to
        /// compare against.
        /// </summary>
        public ConfigComparisonCommand()
        {
            this.Name = "Config Comparison";
            this.Category = Resources.IdCommandsConfig;
        }
        /// <summary>
        /// Chains to the default constructor so the name and category are set before the extraction
        /// is stored.
        /// </summary>
        public ConfigComparisonCommand(UniverseConfigExtraction configUniverseTransfer) : this()
        {
            UniverseConfigExtraction = configUniverseTransfer;
        }
        #endregion

        ///
        /// This is used to tell the view that the progress has updated
        ///

        public event ConfigProgressChangedEventHandler ComparisonProgressChanged;

        ///
        ///  This is used to tell the window that we have some new strings we need to add to the window
        ///
        public event ConfigTransferNewStatusStringHandler NewComparisonStatusString;

        ///
        ///  This is used to tell the window that the comparison is complete
        ///
        public event Action ConfigurationComparisonComplete;

        #region Properties

        public UniverseConfigExtraction UniverseConfigExtraction
        {
            get
            {
                return _universeConfigExtraction;
            }
            private set
            {
                _universeConfigExtraction = value;
            }
        }
        public Boolean ConfigurationNeedsToBeRetrieved
        {
            get
            {
                return _configurationNeedsToBeRetrieved;
            }
            private set
            {
                _configurationNeedsToBeRetrieved = value;
            }
        }
        public Dictionary<String, ConfigBlockVersionInfo> UniverseConfigBlockVersions
        {
            get
            {
                // The comparison run sets this field to null, so the first read after a reset
                // creates an empty dictionary instead of reusing the previous run's versions.
                if (_universeConfigBlockVersions == null)
                {
                    _universeConfigBlockVersions = new Dictionary<string, ConfigBlockVersionInfo>();                
                }
                return _universeConfigBlockVersions;
            }
            private set
            {
                _universeConfigBlockVersions = value;
            }
        }
        public Dictionary<Byte, WorldConfigBlocksVersionInfo> WorldConfigBlockVersions
        {
            get
            {
                // Lazily created on first read, exactly like UniverseConfigBlockVersions, and
                // reset to null at the start of each comparison run.
                if (_worldConfigBlockVersions == null)
                {
                    _worldConfigBlockVersions = new Dictionary<byte, WorldConfigBlocksVersionInfo>();
                }
                return _worldConfigBlockVersions;
            }
            private set
            {
                _worldConfigBlockVersions = value;
            }
        }
        /// <summary>
        /// The setter is public, but Execute and CompleteComparison overwrite the worker each time
        /// they start a stage.
        /// </summary>
        public BackgroundWorker BackgroundWorker
        {
            get
            {
                return _backgroundWorker;
            }
            set
            {
                _backgroundWorker = value;
            }
        }
        
        #endregion
        
        #region Classes

        /// <summary>
        /// Collects the world-scoped block versions of one world, keyed by block id string. The
        /// constructor always seeds it with the version that caused the world entry to be created.
        /// </summary>
        public class WorldConfigBlocksVersionInfo
        {
            private Byte _world;
            private Dictionary<String, ConfigBlockVersionInfo> _configBlockStates;
            
            /// <summary>
            /// Records the world from the first version and stores that version under its block id
            /// string. The lazy ConfigBlockStates getter creates the dictionary here.
            /// </summary>
            public WorldConfigBlocksVersionInfo(VersionOfConfigBlock configBlockVersion)
            {
                _world = configBlockVersion.World;
                ConfigBlockStates.Add(configBlockVersion.GUID.BlockId.ToString(),
                    new ConfigBlockVersionInfo(configBlockVersion));
            }

            public Dictionary<String, ConfigBlockVersionInfo> ConfigBlockStates
            {
                get
                {
                    if (_configBlockStates == null)
                    {
                        _configBlockStates = new Dictionary<string, ConfigBlockVersionInfo>();
                    }
                    return _configBlockStates;
                }
                set
                {
                    _configBlockStates = value;
                }
            }
            public Byte World
            {
                get
                {
                    return _world;
                }
                set
                {
                    _world = value;
                }
            }

            /// <summary>
            /// Produces text such as "3 : 12 blocks" for world 3 holding twelve distinct block ids.
            /// </summary>
            public override string ToString()
            {
                return this.World.ToString() + " : " + this.ConfigBlockStates.Values.Count.ToString() + " blocks";
            }
        }

        /// <summary>
        /// Gathers every sighting of one block id, one VersionOfConfigBlock per device root block
        /// that lists it. Because the constructor adds the first version, the list is never empty
        /// unless the Versions setter replaces it.
        /// </summary>
        public class ConfigBlockVersionInfo
        {
            private ConfigBlockIdStructure _configBlockId;
            private List<VersionOfConfigBlock> _configBlockVersions;

            /// <summary>
            /// Takes the block id from the version's GUID; later versions added through AddVersion
            /// are not checked against it, so callers group by block id before adding.
            /// </summary>
            public ConfigBlockVersionInfo(VersionOfConfigBlock version)
            {
                _configBlockId = version.GUID.BlockId;
                AddVersion(version);
            }
            
            public ConfigBlockIdStructure ConfigBlockId
            {
                get
                {
                    return _configBlockId;
                }
                set
                {
                    _configBlockId = value;
                }
            }
            public List<VersionOfConfigBlock> Versions
            {
                get
                {
                    if (_configBlockVersions == null)
                    {
                        _configBlockVersions = new List<VersionOfConfigBlock>();
                    }
                    return _configBlockVersions;
                }
                set
                {
                    _configBlockVersions = value;
                }
            }

            public void AddVersion(VersionOfConfigBlock version)
            {
                Versions.Add(version);
            }
            /// <summary>
            /// Does a linear scan that keeps the first version with the greatest
            /// ProjectCompilationTime. VersionIsNewer uses a strict comparison, so ties keep the
            /// earlier entry. Example: compilation times 5, 9 and 9 return the second entry. The
            /// result is null only when Versions is empty.
            /// </summary>
            public VersionOfConfigBlock GetLatestVersion()
            {
                VersionOfConfigBlock latestVersion = null;


                foreach (VersionOfConfigBlock version in Versions)
                {
                    if ((latestVersion == null) || (VersionIsNewer(version, latestVersion)))
                    {
                        latestVersion = version;
                    }
                }

                return latestVersion;
            }
            /// <summary>
            /// Returns every version whose full GUID string equals that of the latest version, so
            /// all devices carrying exactly the newest copy are listed. Example: three devices list
            /// the block and two carry the newest GUID; both are returned. The latest version
            /// always matches itself, so callers may index element 0.
            /// </summary>
            public List<VersionOfConfigBlock> GetLatestVersions()
            {
                VersionOfConfigBlock latestVersion = GetLatestVersion();
                List<VersionOfConfigBlock> configBlockVersions = new List<VersionOfConfigBlock>();
                
                foreach (VersionOfConfigBlock version in Versions)
                {
                    if (version.GUID.ToString() == latestVersion.GUID.ToString())
                    {
                        configBlockVersions.Add(version);
                    }                    
                }

                return configBlockVersions;

            }

            /// <summary>
            /// Only the project compilation time of the owning root block's config id decides which
            /// version is newer; CRC and device play no part.
            /// </summary>
            private Boolean VersionIsNewer(VersionOfConfigBlock version, VersionOfConfigBlock latestVersion)
            {
                if (version.ConfigId.ProjectCompilationTime > latestVersion.ConfigId.ProjectCompilationTime)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Produces the block id followed by the number of recorded versions, e.g. "&lt;id&gt;
            /// * 2".
            /// </summary>
            public override string ToString()
            {
                return this.ConfigBlockId.ToString() + " * " + this.Versions.Count.ToString();
            }
        }

        /// <summary>
        /// Records one GUID as listed by one device's root block, together with that device's
        /// world, device type id and the root block's config id. The config id supplies the
        /// compilation time used to rank versions.
        /// </summary>
        public class VersionOfConfigBlock
        {
            private Byte _world;
            private DeviceTypeId _device;
            private ConfigId _configId;
            private ConfigBlockGUIDStructure _guid;
            
            public VersionOfConfigBlock(Byte world, DeviceTypeId device, ConfigId configId, ConfigBlockGUIDStructure guid)
            {
                _world = world;
                _device = device;
                _configId = configId;
                _guid = guid;
            }
            public Byte World
            {
                get
                {
                    return _world;
                }
                set
                {
                    _world = value;
                }
            }
            public DeviceTypeId Device
            {
                get
                {
                    return _device;
                }
                set
                {
                    _device = value;
                }
            }
            public ConfigBlockGUIDStructure GUID
            {
                get
                {
                    return _guid;
                }
                set
                {
                    _guid = value;
                }
            }
            public ConfigId ConfigId
            {
                get
                {
                    return _configId;
                }
                set
                {
                    _configId = value;
                }
            }

            public override string ToString()
            {
                return this.World + " : " + this.Device.ToString() + " - " + this.GUID.ToString() + " | " + ConfigId.ToString();
            }
        }
    
        #endregion
        
        #region Public Methods

        ///
        /// Called when the user selects the Config Comparison command from the menu
        ///
        public override void Execute()
        {
            // The base command runs first, before any worker is created.
            base.Execute();

            // A new worker per run means the handlers attached below are the only ones on it, so a
            // repeated Execute does not run the comparison twice.
            this.BackgroundWorker = new BackgroundWorker();
            this.BackgroundWorker.DoWork += new DoWorkEventHandler(CompareConfigurationBetweenGUIAndSystem);
            this.BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnConfigurationComparisonCompleted);

            // Returns immediately. Results reach the caller only through
            // OnConfigurationComparisonCompleted and the ConfigurationComparisonComplete event.
            this.BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. The order matters: the status and version tables are reset,
        /// then GenerateConfigBlockVersionListing fills the tables, and only then do the Compare
        /// methods read them. If the listing ran later, every comparison would see empty tables.
        /// </summary>
        private void CompareConfigurationBetweenGUIAndSystem(Object sender, DoWorkEventArgs e)
        {

            // A fresh status object keeps results from a previous run out of this one, including
            // the audio comparison list that the Compare methods append to.
            _universeConfigComparisonStatus = new UniverseConfigComparisonStatus();
            this.UniverseConfigBlockVersions = null;
            this.WorldConfigBlockVersions = null;

            this.GenerateConfigBlockVersionListing();

            // Cached universe blocks from the config server service form the other side of the pin
            // group, timeout and MS1-less audio comparisons.
            List<ConfigBlockBase> universeConfigBlocks = ConfigServerService.GetCachedUniverseConfigBlocks();
            
            // Projects with more than one world, or whose only world has MS1s, compare audio
            // through the remote audio file list and also compare the VTP user list. A single
            // world without MS1s compares audio file config blocks instead and leaves
            // VTPUserListComparison null. Worlds[0] is read when Count is not above 1, so the
            // project needs at least one world.
            if ((Project.Universe.Worlds.Count > 1) || ((Project.Universe.Worlds[0].MS1s.Count > 0)))
            {
                _universeConfigComparisonStatus.AudioFileComparison = CompareAudioFilesForSystemsWithAnMS1();
                _universeConfigComparisonStatus.VTPUserListComparison = CompareVTPUserLists();
            }
            else
            {
                _universeConfigComparisonStatus.AudioFileComparison = CompareAudioFilesForMS1LessWorld(universeConfigBlocks);
            }

            // Pin group and timeout comparisons run for every project shape and all read the
            // cached universe blocks fetched above.
            _universeConfigComparisonStatus.PinGroupComparisons = ComparePinGroups(universeConfigBlocks);
            _universeConfigComparisonStatus.GeneralTimeoutsComparison = CompareGeneralTimeouts(universeConfigBlocks);
            _universeConfigComparisonStatus.PagingTimeoutsComparison = ComparePagingTimeouts(universeConfigBlocks);
            
            // A progress value of 99 marks the comparison as done but not yet processed; 100 is
            // sent only after processing or cancellation.
            this.OnComparisonProgressChanged(0, 99);

            int progress = 1;
            // Iterates the project's worlds, not the extraction's. A world the network extraction
            // lacks gets a null extraction, which each Compare method below treats as "no network
            // data".
            foreach (World world in Project.Universe.Worlds)
            {
                WorldConfigExtraction worldExtraction = GetWorldConfigExtractionForWorld(world);

                // The argument order is devices, TTS sequence list, nurse call file list,
                // schedule, VTP audio file list. The MS1 file comparisons return null when the
                // world has no MS1 with the latest config, and processing skips null entries.
                _universeConfigComparisonStatus.WorldComparisons.Add(
                    new WorldConfigComparisonStatus(world.Id,
                        this.CompareDevicesInWorld(world, worldExtraction),
                        this.CompareTTSSequenceListForWorld(world, worldExtraction),
                        this.CompareNurseCallConfigFileListForWorld(world, worldExtraction),
                        this.CompareScheduleForWorld(world, worldExtraction),
                        this.CompareVTPAudioFileListForWorld(world, worldExtraction)));

                // Each world reports 99 under its own id once its five comparisons are stored.
                this.OnComparisonProgressChanged(world.Id, 99);
                
                progress ++;
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the synchronization context that was current when
        /// RunWorkerAsync was called. An exception thrown in the comparison arrives in e.Error and
        /// is rethrown wrapped, so the model is not updated and the completion event is not raised.
        /// </summary>
        private void OnConfigurationComparisonCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                throw new Exception("Error during Configuration Comparison", e.Error);
            }

            
            // Set the results in the Config Comparison Results Model so the view knows what to retrieve
            ConfigComparisonResultsModel.ConfigComparison = _universeConfigComparisonStatus;

            // The event may have no subscribers, so it is checked before being invoked.
            if (this.ConfigurationComparisonComplete != null)
            {
                this.ConfigurationComparisonComplete();
            }
       }

        /// <summary>
        /// Called after the user has reviewed the results. When proceed is true, a second worker
        /// applies the stored results to the extraction. Otherwise the extraction is left
        /// untouched, and the cancellation message and 100 progress for each world and for id 0 let
        /// the view finish.
        /// </summary>
        public void CompleteComparison(Boolean proceed)
        {
            if (proceed)
            {
                // Replaced with a fresh worker, so the comparison handlers attached by Execute are
                // not run again by this stage.
                this.BackgroundWorker = new BackgroundWorker();
                this.BackgroundWorker.DoWork += new DoWorkEventHandler(ProcessConfigurationComparisonResults);
                this.BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnConfigurationComparisonProcessingCompleted);

                this.BackgroundWorker.RunWorkerAsync();
            }
            else
            {
                this.OnNewComparisonStatusString(0, Resources.IdUserCancelledConfigurationComparison, false);

                foreach (World world in Project.Universe.Worlds)
                {
                    this.OnComparisonProgressChanged(world.Id, 100);
                }

                this.OnComparisonProgressChanged(0, 100);
            }
        }
        
        /// <summary>
        /// Runs on the worker thread. Every world is processed before
        /// ProcessUniverseConfigComparison, because the world stage queues universe blocks that the
        /// universe stage then extends with audio blocks.
        /// </summary>
        private void ProcessConfigurationComparisonResults(Object sender, DoWorkEventArgs e)
        {
            foreach (WorldConfigComparisonStatus worldComparison in _universeConfigComparisonStatus.WorldComparisons)
            {
                this.ProcessWorldConfigComparison(worldComparison);

                // Each world reaches 100 as soon as its own retrieval lists are set.
                this.OnComparisonProgressChanged(worldComparison.World, 100);                
            }

            this.ProcessUniverseConfigComparison();
        }

        /// <summary>
        /// Failures are wrapped and rethrown the same way as in the comparison stage. On success
        /// the final 100 for id 0 is sent.
        /// </summary>
        private void OnConfigurationComparisonProcessingCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                throw new Exception("Error during Configuration Comparison", e.Error);
            }

            this.OnComparisonProgressChanged(0, 100);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Walks every GUID of every root block in every world extraction. Each GUID is stamped
        /// with its world, device and the root block's config id, then filed as universe-scoped or,
        /// otherwise, world-scoped. Example: the same audio block listed by MS1s in worlds 1 and 2
        /// ends as one universe entry holding two versions.
        /// </summary>
        private void GenerateConfigBlockVersionListing()
        {
            foreach (WorldConfigExtraction worldExtraction in this.UniverseConfigExtraction.WorldExtractions.Values)
            {
                foreach (ConfigBlockRoot rootBlock in worldExtraction.RootConfigBlocks)
                {
                    foreach (ConfigBlockGUIDStructure guid in rootBlock.GUIDs)
                    {
                        VersionOfConfigBlock versionOfConfigBlock = new VersionOfConfigBlock(
                            worldExtraction.World.Id,
                            rootBlock.Device.DeviceTypeId,
                            rootBlock.ConfigIdStructure.ConfigId,
                            guid);

                        if (ConfigDefinition.IsUniverseScopedConfigBlock(guid))
                        {
                            this.AddUniversalConfigBlockVersion(versionOfConfigBlock);
                        }
                        else
                        {
                            this.AddWorldConfigBlockVersion(versionOfConfigBlock);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keys on the block id string only, so copies of the same block with different CRCs from
        /// different devices collect in one entry, where GetLatestVersion ranks them.
        /// </summary>
        private void AddUniversalConfigBlockVersion(VersionOfConfigBlock versionOfConfigBlock)
        {
            String configBlockID = versionOfConfigBlock.GUID.BlockId.ToString();

            // if the configuration block is already in our collection, we need to add it as another version
            if (this.UniverseConfigBlockVersions.ContainsKey(configBlockID))
            {
                this.UniverseConfigBlockVersions[configBlockID].AddVersion(versionOfConfigBlock);               
            }
            else
            {
                this.UniverseConfigBlockVersions.Add(configBlockID, new ConfigBlockVersionInfo(versionOfConfigBlock));
            }
        }
        /// <summary>
        /// Uses two levels. A world seen for the first time gets a new WorldConfigBlocksVersionInfo
        /// that stores the version itself; a known world adds to an existing block entry or creates
        /// one.
        /// </summary>
        private void AddWorldConfigBlockVersion(VersionOfConfigBlock versionOfConfigBlock)
        {
            String configBlockID = versionOfConfigBlock.GUID.BlockId.ToString();
            
            // if the configuration block is already in our collection, we need to add it as another version
            if (this.WorldConfigBlockVersions.ContainsKey(versionOfConfigBlock.World))
            {
                WorldConfigBlocksVersionInfo states = this.WorldConfigBlockVersions[versionOfConfigBlock.World];
                if (states.ConfigBlockStates.ContainsKey(configBlockID))
                {                    
                    states.ConfigBlockStates[configBlockID].AddVersion(versionOfConfigBlock);
                }
                else
                {
                    states.ConfigBlockStates.Add(configBlockID, new ConfigBlockVersionInfo(versionOfConfigBlock));
                }
            }
            else
            {
                this.WorldConfigBlockVersions.Add(versionOfConfigBlock.World,
                    new WorldConfigBlocksVersionInfo(versionOfConfigBlock));

            }
        }
        

        #region Pin Group Comparision Methods

        private List<PinGroupConfigComparisonStatus> ComparePinGroups(List<ConfigBlockBase> universeConfigBlocks)
        {

            return null;
        }

        #endregion
        #region Audio Files Comparison Methods

        /// <summary>
        /// Used when the network has no MS1. The network side is the universe entries of audio file
        /// block type; the project side is Project.Universe.AudioFiles. When both counts are zero
        /// the result is NoDifference; no network audio with project audio gives GUIOnly. When the
        /// project has none but the network has some, the per-file loop runs.
        /// </summary>
        private ConfigComparisonStatus CompareAudioFilesForMS1LessWorld(List<ConfigBlockBase> universeConfigBlocks)
        {
            List<ConfigBlockVersionInfo> audioFileConfigBlockVersions = new List<ConfigBlockVersionInfo>();
            foreach (ConfigBlockVersionInfo versions in this.UniverseConfigBlockVersions.Values)
            {
                if (versions.ConfigBlockId.BlockType == ConfigBlockTypes.BLOCK_AUDIOFILE)
                {
                    audioFileConfigBlockVersions.Add(versions);
                }
            }


            if ((audioFileConfigBlockVersions.Count == 0) || (Project.Universe.AudioFiles.Count == 0))
            {
                // We have an the situation where either the GUI or the network lack audio files entirely
                if (audioFileConfigBlockVersions.Count == Project.Universe.AudioFiles.Count)
                {
                    // Both the GUI and Network have no audio files so they will be identical
                    return ConfigComparisonStatus.NoDifference;
                }
                else if (audioFileConfigBlockVersions.Count == 0)
                {
                    // The Network has no audio files
                    return ConfigComparisonStatus.GUIOnly;
                }
            }

            // The overall result starts as NoDifference and is overwritten by each file that
            // differs or is missing locally, so the last such file decides it.
            ConfigComparisonStatus audioFilesComparisonStatus = ConfigComparisonStatus.NoDifference;
            
            foreach (ConfigBlockVersionInfo versions in audioFileConfigBlockVersions)
            {
                // Only the newest version of each audio block is checked, and the extraction's
                // audio block is matched on the full GUID string, which includes the CRC. An audio
                // block with no exact match is skipped without an entry.
                VersionOfConfigBlock latestVersion = versions.GetLatestVersion();
                
                ConfigBlockAudioFile networkBlockAudioFile = null;
                foreach (ConfigBlockAudioFile trialBlockAudioFile in this.UniverseConfigExtraction.AudioFileConfigBlocks)
                {
                    if (trialBlockAudioFile.GUID.ToString() == latestVersion.GUID.ToString())
                    {
                        networkBlockAudioFile = trialBlockAudioFile;
                        break;
                    }
                }

                if (networkBlockAudioFile != null)
                {
                    AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(networkBlockAudioFile.FilenameAndRelativePath);

                    bool mS1IsPresent = false;
                    
                    // Builds the id of the raw audio block with the same release marker and id. If
                    // that is absent, the active audio files id is tried. blockString keeps
                    // whichever id was tried last, and the lookup below uses it only when the
                    // table contains that id.
                    String blockString = new ConfigBlockIdStructure(ConfigBlockTypes.BLOCK_RAWAUDIO,
                        networkBlockAudioFile.GUID.BlockId.ReleaseTypeMarker, networkBlockAudioFile.GUID.BlockId.Id).ToString();

                    if (this.UniverseConfigBlockVersions.ContainsKey(blockString))
                    {
                        mS1IsPresent = true;
                    }
                    else
                    {
                        blockString = new ConfigBlockIdStructure(ConfigBlockTypes.BLOCK_ACTIVE_AUDIOFILES,
                        networkBlockAudioFile.GUID.BlockId.ReleaseTypeMarker, networkBlockAudioFile.GUID.BlockId.Id).ToString();

                        if (this.UniverseConfigBlockVersions.ContainsKey(blockString))
                        {
                            mS1IsPresent = true;
                        }
                    }

                    if (mS1IsPresent)
                    {

                        VersionOfConfigBlock ms1File = this.UniverseConfigBlockVersions[blockString].GetLatestVersion();

                        // The local file is turned into a raw audio block so its CRC is computed
                        // the same way as the network copy. Equal CRCs record NoDifference with no
                        // action; different CRCs record DifferentNetworkNewer with import. A file
                        // that is not present locally records NetworkOnly with import.
                        if ((audioFileStatus != null) && (audioFileStatus.IsPresentLocally))
                        {
                            // We have the file locally
                            ConfigBlockRawAudio audioFile = ConfigServerService.CreateRawAudioFileBlock(audioFileStatus.AudioFileType, 0, audioFileStatus.FullPath, Project.IsTeltetiaReleaseVersion);

                            if (ms1File.GUID.CRC == audioFile.GUID.CRC)
                            {
                                NetworkServiceConsole.LogToConsole(this, "Audio File is the same: " + networkBlockAudioFile.FilenameAndRelativePath);
                                _universeConfigComparisonStatus.AudioFileComparisons.Add(new AudioFileConfigComparisonStatus(audioFileStatus, networkBlockAudioFile, ms1File.GUID, ConfigComparisonStatus.NoDifference, ConfigImportActionTypes.NoAction, ms1File.ConfigId.ProjectCompilationTime));
                            }
                            else
                            {
                                NetworkServiceConsole.LogToConsole(this, "Audio File has different contents: " + networkBlockAudioFile.FilenameAndRelativePath);
                                audioFilesComparisonStatus = ConfigComparisonStatus.DifferentNetworkNewer;
                                _universeConfigComparisonStatus.AudioFileComparisons.Add(new AudioFileConfigComparisonStatus(audioFileStatus, networkBlockAudioFile, ms1File.GUID, ConfigComparisonStatus.DifferentNetworkNewer, ConfigImportActionTypes.ImportIntoProject, ms1File.ConfigId.ProjectCompilationTime));
                            }
                        }
                        else
                        {
                            NetworkServiceConsole.LogToConsole(this, "Audio File was not found locally: " + networkBlockAudioFile.FilenameAndRelativePath);
                            audioFilesComparisonStatus = ConfigComparisonStatus.NetworkOnly;
                            _universeConfigComparisonStatus.AudioFileComparisons.Add(new AudioFileConfigComparisonStatus(audioFileStatus, networkBlockAudioFile, ms1File.GUID, ConfigComparisonStatus.NetworkOnly, ConfigImportActionTypes.ImportIntoProject, ms1File.ConfigId.ProjectCompilationTime));

                        }
                    }
                    else
                    {
                        // No comparison entry is added here, so ProcessUniverseConfigComparison
                        // never queues this file.
                        NetworkServiceConsole.LogToConsole(this, "Audio File could not be retrieved from the network as it's on an MS1 that's not included in this project: " + networkBlockAudioFile.FilenameAndRelativePath);
                    }
                }
            }

            return audioFilesComparisonStatus;
        }

        /// <summary>
        /// Follows the same ladder as the other MS1 file comparisons. With no network version, the
        /// result is UnconfiguredBoth or UnconfiguredNetwork depending on whether the project has
        /// XML, and nothing is imported. With network data but no project XML, the result is
        /// NetworkOnly with import. Otherwise the version checks decide between NoDifference,
        /// DifferentNetworkNewer with import, and DifferentNetworkOlder. Each case after the first
        /// carries the network list's generation date.
        /// </summary>
        private MS1ConfigFileComparisonStatus CompareVTPUserLists()
        {
            if (this.UniverseConfigExtraction.VTPUserListVersion == null)
            {
                if (Project.Universe.VTPUserList.VTPUserListXML == null)
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredBoth, ConfigImportActionTypes.NoAction);
                }
                else
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredNetwork, ConfigImportActionTypes.NoAction);
                }
            }

            if (Project.Universe.VTPUserList.VTPUserListXML == null)
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NetworkOnly, ConfigImportActionTypes.ImportIntoProject, this.UniverseConfigExtraction.VTPUserListVersion.DateOfGeneration);
            }

            if (this.UniverseConfigExtraction.VTPUserListVersion.HasTheSameVersionAs(Project.Universe.VTPUserList.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NoDifference, ConfigImportActionTypes.NoAction, this.UniverseConfigExtraction.VTPUserListVersion.DateOfGeneration);
            }

            if (this.UniverseConfigExtraction.VTPUserListVersion.IsNewerThan(Project.Universe.VTPUserList.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkNewer, ConfigImportActionTypes.ImportIntoProject, this.UniverseConfigExtraction.VTPUserListVersion.DateOfGeneration);
            }
            else
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkOlder, ConfigImportActionTypes.NoAction, this.UniverseConfigExtraction.VTPUserListVersion.DateOfGeneration);
            }


        }

        /// <summary>
        /// Used when MS1s exist. The network side is RemoteAudioFilesToRetrieve, with the same
        /// empty-list rules as the MS1-less path. The overall status is the status of the last file
        /// that was not NoDifference, in the dictionary's enumeration order. Example: A is
        /// NetworkOnly, B is DifferentContents and C matches; the result is DifferentContents.
        /// </summary>
        private ConfigComparisonStatus CompareAudioFilesForSystemsWithAnMS1()
        {
            int remoteFilesCounter = this.UniverseConfigExtraction.RemoteAudioFilesToRetrieve.Count;

            if ((remoteFilesCounter == 0) || (Project.Universe.AudioFiles.Count == 0))
            {
                // We have an the situation where either the GUI or the network lack audio files entirely
                if (remoteFilesCounter == Project.Universe.AudioFiles.Count)
                {
                    // Both the GUI and Network have no audio files so they will be identical
                    return ConfigComparisonStatus.NoDifference;
                }
                else if (remoteFilesCounter == 0)
                {
                    // The Network has no audio files
                    return ConfigComparisonStatus.GUIOnly;
                }
            }

            ConfigComparisonStatus audioFilesComparisonStatus = ConfigComparisonStatus.NoDifference;

            ConfigComparisonStatus remoteFileComparisonStatus;
            
            foreach (AudioFileToAcquire remoteAudioFile in this.UniverseConfigExtraction.RemoteAudioFilesToRetrieve.Values)
            {
                remoteFileComparisonStatus = CompareRemoteAudioFile(remoteAudioFile);

                if (remoteFileComparisonStatus != ConfigComparisonStatus.NoDifference)
                {
                    audioFilesComparisonStatus = remoteFileComparisonStatus;
                }
            }
            

            return audioFilesComparisonStatus;
        }

        /// <summary>
        /// Looks up the local file by its relative path and records exactly one
        /// AudioFileConfigComparisonStatus per remote file. The MS1-less path can instead skip
        /// files. The returned status lets the caller aggregate.
        /// </summary>
        private ConfigComparisonStatus CompareRemoteAudioFile(AudioFileToAcquire remoteAudioFile)
        {
            ConfigComparisonStatus audioFilesComparisonStatus = ConfigComparisonStatus.NoDifference;

            AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(remoteAudioFile.RemoteAudioFile.FilenameAndRelativePath);

            if ((audioFileStatus != null) && (audioFileStatus.IsPresentLocally))
            {
                //It's present locally
                UInt32 localFileCRC = MS1AudioFileList.ComputeAudioFileCRC(audioFileStatus.FullPath);

                

                // Writes both CRCs as eight upper-case hex digits to the standard console, in
                // addition to the network console logging below.
                Console.WriteLine(remoteAudioFile.RemoteAudioFile.FilenameAndRelativePath + " has Local CRC: " + localFileCRC.ToString("X8") + " and Remote CRC: " + remoteAudioFile.RemoteAudioFile.CRC.ToString("X8"));

                // The remote CRC comes from the MS1's audio file list, and the local CRC is
                // computed over the file at FullPath by MS1AudioFileList.ComputeAudioFileCRC.
                if (remoteAudioFile.RemoteAudioFile.CRC == localFileCRC)
                {
                    NetworkServiceConsole.LogToConsole(this, "Audio File is the same: " + remoteAudioFile.RemoteAudioFile.FilenameAndRelativePath);

                    _universeConfigComparisonStatus.AudioFileComparisons.Add(new AudioFileConfigComparisonStatus(audioFileStatus,
                    remoteAudioFile, ConfigComparisonStatus.NoDifference, ConfigImportActionTypes.NoAction, remoteAudioFile.AudioFileListVersion.DateOfGeneration));
                
                }
                else
                {
                    NetworkServiceConsole.LogToConsole(this, "Audio File has different contents: " + remoteAudioFile.RemoteAudioFile.FilenameAndRelativePath);

                    audioFilesComparisonStatus = ConfigComparisonStatus.DifferentContents;

                    _universeConfigComparisonStatus.AudioFileComparisons.Add(new AudioFileConfigComparisonStatus(audioFileStatus,
                    remoteAudioFile, ConfigComparisonStatus.DifferentContents, ConfigImportActionTypes.ImportIntoProject, remoteAudioFile.AudioFileListVersion.DateOfGeneration));
                }
            }
            else
            {
                NetworkServiceConsole.LogToConsole(this, "Audio File was not found locally: " + remoteAudioFile.RemoteAudioFile.FilenameAndRelativePath);

                audioFilesComparisonStatus = ConfigComparisonStatus.NetworkOnly;

                _universeConfigComparisonStatus.AudioFileComparisons.Add(new AudioFileConfigComparisonStatus(audioFileStatus,
                    remoteAudioFile, ConfigComparisonStatus.NetworkOnly, ConfigImportActionTypes.ImportIntoProject, remoteAudioFile.AudioFileListVersion.DateOfGeneration));

            }

            return audioFilesComparisonStatus;
        }
        #endregion        
        #region Timeout Comparison Methods

        /// <summary>
        /// Considers only the cancel delay, page duration and store duration timeout blocks. Each
        /// latest version is matched by block id against the cached universe blocks. After three of
        /// them have been seen the scan stops. Example: cancel delay matches and page duration's
        /// CRC differs, so DifferentNetworkNewer is returned before store duration is looked at.
        /// </summary>
        private ConfigComparisonStatus ComparePagingTimeouts(List<ConfigBlockBase> universeConfigBlocks)
        {
            ConfigComparisonStatus comparisonStatus = ConfigComparisonStatus.NoDifference;
            int count = 0;
            foreach (ConfigBlockVersionInfo versions in this.UniverseConfigBlockVersions.Values)
            {
                if (versions.ConfigBlockId.BlockType == ConfigBlockTypes.BLOCK_TIMEOUT)
                {


                    // The block id's Id is narrowed to a byte before being read as a TimeoutTypes
                    // value; other timeout types fall through the switch without counting.
                    TimeoutTypes sequenceType = (TimeoutTypes)(byte)versions.ConfigBlockId.Id;
                   
                    switch (sequenceType)
                    {
                        case TimeoutTypes.CancelDelay:
                        case TimeoutTypes.PageDuration:
                        case TimeoutTypes.StoreDuration:
                            VersionOfConfigBlock latestVersion = versions.GetLatestVersion();
                            ConfigBlockBase pagingTimeoutConfigBlock = this.FindConfigBlockWithConfigBlockId(universeConfigBlocks, latestVersion.GUID.BlockId.ToString());

                            if (pagingTimeoutConfigBlock != null)
                            {
                                if (pagingTimeoutConfigBlock.GUID.CRC != latestVersion.GUID.CRC)
                                {
                                    // A differing timeout block decides the result at once, so a
                                    // later matching block cannot hide it.
                                    return ConfigComparisonStatus.DifferentNetworkNewer;
                                   
                                }
                                else
                                {                                       
                                        // A matching CRC overwrites whatever an earlier timeout in
                                        // this scan set, so among non-differing blocks the status
                                        // left is that of the last one examined.
                                        comparisonStatus = ConfigComparisonStatus.NoDifference;                                   
                                    
                                }
                            }
                            else
                            {
                                comparisonStatus = ConfigComparisonStatus.NetworkOnly;
                                              }
                            
                            count ++;
                            break;
                    }
                }
                
                if (count == 3)
                {
                    break;
                }
            }
            return comparisonStatus;
        }
        /// <summary>
        /// Starts at GUIOnly, which is returned when the extraction holds no packet retry timeout
        /// block. The first packet retry block found decides the result and returns at once: a CRC
        /// mismatch gives DifferentNetworkNewer, a match gives NoDifference, and a missing cached
        /// block gives NetworkOnly.
        /// </summary>
        private ConfigComparisonStatus CompareGeneralTimeouts(List<ConfigBlockBase> universeConfigBlocks)
        {
            ConfigComparisonStatus comparisonStatus = ConfigComparisonStatus.GUIOnly;


            foreach (ConfigBlockVersionInfo versions in this.UniverseConfigBlockVersions.Values)
            {
                if (versions.ConfigBlockId.BlockType == ConfigBlockTypes.BLOCK_TIMEOUT)
                {
                    TimeoutTypes sequenceType = (TimeoutTypes)(byte)versions.ConfigBlockId.Id;

                    switch (sequenceType)
                    {
                        case TimeoutTypes.PacketRetry:
                            VersionOfConfigBlock latestVersion = versions.GetLatestVersion();
                            ConfigBlockBase pagingTimeoutConfigBlock = this.FindConfigBlockWithConfigBlockId(universeConfigBlocks, latestVersion.GUID.BlockId.ToString());

                            if (pagingTimeoutConfigBlock != null)
                            {
                                if (pagingTimeoutConfigBlock.GUID.CRC != latestVersion.GUID.CRC)
                                {
                                    comparisonStatus = ConfigComparisonStatus.DifferentNetworkNewer;

                                }
                                else
                                {
                                    comparisonStatus = ConfigComparisonStatus.NoDifference;

                                }
                            }
                            else
                            {
                                comparisonStatus = ConfigComparisonStatus.NetworkOnly;
                            }
                            return comparisonStatus;
                    }
                }
            }
            return comparisonStatus;

        }

        /// <summary>
        /// Matches on the block id string alone, not the CRC, and returns the first hit or null.
        /// Callers compare CRCs themselves.
        /// </summary>
        private ConfigBlockBase FindConfigBlockWithConfigBlockId(List<ConfigBlockBase> configBlocks, String configBlockId)
        {
            foreach (ConfigBlockBase configBlock in configBlocks)
            {
                if (configBlock.GUID.BlockId.ToString() == configBlockId)
                {
                    return configBlock;
                }
            }

            return null;
        }
        #endregion
        #region Root Config Comparison Methods
        ///
        /// This method compares the versions of configuration blocks in the current project and the list of blocks we've retrieved
        /// from the network and pulls out devices that are different between the two lists
        ///
        private List<DeviceConfigComparisonStatus> CompareDevicesInWorld(World world, WorldConfigExtraction worldConfigurationExtraction)
        {

            // The cached root blocks of this world drive the second pass below, which reports root
            // blocks that the extraction does not contain.
            List<ConfigBlockBase> worldConfigBlocks = ConfigServerService.GetCachedConfigBlocksForWorld(world.Id);
            List<ConfigBlockRoot> allRootConfigBlocks = ConfigServerService.GetCachedRootConfigBlocks(world.Id);

            List<DeviceConfigComparisonStatus> deviceComparisons = new List<DeviceConfigComparisonStatus>();

            if (worldConfigurationExtraction != null)
            {
                // First pass: one status per root block in the extraction. MS1s also get VoIP and
                // email file comparisons. Each block is then checked against the config server's
                // root block for the same world and device: no server block gives NetworkOnly, an
                // equal CRC gives NoDifference, and a different CRC goes through the analysis
                // below.
                foreach (ConfigBlockRoot ourDeviceRootBlock in worldConfigurationExtraction.RootConfigBlocks)
                {
                    ConfigBlockRoot networkDeviceRootBlock = null;

                    DeviceConfigComparisonStatus deviceComparison = null;

                    if (ourDeviceRootBlock.Device.DeviceType == DeviceType.MS1)
                    {
                        deviceComparison = new MS1ConfigComparisonStatus(worldConfigurationExtraction.World.Id, ourDeviceRootBlock,
                            this.CompareVoIPConfigFileForMS1(ourDeviceRootBlock.Device.DeviceTypeId, worldConfigurationExtraction),
                            this.CompareEmailNotificationConfigFileForMS1(ourDeviceRootBlock.Device.DeviceTypeId, worldConfigurationExtraction));
                    }
                    else
                    {
                        deviceComparison = new DeviceConfigComparisonStatus(worldConfigurationExtraction.World.Id, ourDeviceRootBlock);
                    }

                    networkDeviceRootBlock = ConfigServerService.GetRootConfigBlock(worldConfigurationExtraction.World.Id, ourDeviceRootBlock.Device.DeviceTypeId);

                    if (networkDeviceRootBlock != null)
                    {
                        if (networkDeviceRootBlock.GUID.CRC != ourDeviceRootBlock.GUID.CRC)
                        {
                            // We first need to determine if the spread of configuration between the two is the same because we may have made a change
                            // that is identical and should be marked as such instead of automatically suggesting a retrieval

                            Boolean sameConfigurationSpread = false;

                            // The block-by-block check runs only when the config id structures
                            // compare unequal and both roots list the same number of GUIDs. Each
                            // server GUID is paired with the extraction GUID of the same type and
                            // id. Equal CRCs go to CommonConfigBlocks. Unequal CRCs go to
                            // GUIConfigBlocks when the server root's compilation time is not
                            // earlier than the extraction root's, else to NetworkConfigBlocks.
                            if ((networkDeviceRootBlock.ConfigIdStructure != ourDeviceRootBlock.ConfigIdStructure) && (networkDeviceRootBlock.GUIDs.Count == ourDeviceRootBlock.GUIDs.Count))
                            {
                                // We need to analyze the spread between the network and our configuration to see if they're the same except for the version number
                                Boolean componentsAreTheSame = true;
                                foreach (ConfigBlockGUIDStructure ourGuid in networkDeviceRootBlock.GUIDs)
                                {
                                    Boolean itemFound = false;
                                    foreach (ConfigBlockGUIDStructure otherGuid in ourDeviceRootBlock.GUIDs)
                                    {
                                        if ((otherGuid.BlockId.BlockType == ourGuid.BlockId.BlockType) && (otherGuid.BlockId.Id == ourGuid.BlockId.Id))
                                        {
                                            if (otherGuid.CRC == ourGuid.CRC)
                                            {
                                                deviceComparison.CommonConfigBlocks.Add(ourGuid);
                                            }
                                            else
                                            {
                                                if (networkDeviceRootBlock.ConfigIdStructure.CompilationTime >= ourDeviceRootBlock.ConfigIdStructure.CompilationTime)
                                                {
                                                    deviceComparison.GUIConfigBlocks.Add(ourGuid);
                                                }
                                                else
                                                {
                                                    deviceComparison.NetworkConfigBlocks.Add(ourGuid);
                                                }

                                            }
                                            itemFound = true;
                                            break;
                                        }
                                    }
                                    // Only a GUID with no counterpart by type and id clears
                                    // componentsAreTheSame; pairs that differ only by CRC leave it
                                    // set.
                                    if (!itemFound)
                                    {
                                        componentsAreTheSame = false;
                                        deviceComparison.GUIConfigBlocks.Add(ourGuid);
                                    }
                                }

                                // ImportAction is not assigned on this path, so it keeps the value
                                // given by the status object's constructor.
                                if (componentsAreTheSame)
                                {
                                    // In this situation, we have config blocks that are the same, so we don't really need to grab the network config block, but instead
                                    // just need to update the configuration block to the network's config ID
                                    deviceComparison.Status = ConfigComparisonStatus.SameContentsDifferentConfigVersion;
                                    sameConfigurationSpread = true;
                                }
                            }

                            if (!sameConfigurationSpread)
                            {

                                // Compares the compilation times of the two roots. Example: the
                                // server root is at 100 and the extraction root at 120, so the
                                // result is DifferentNetworkNewer with import. If the server root
                                // were at 120 or later, the result would be DifferentNetworkOlder
                                // with no import set.
                                if (networkDeviceRootBlock.ConfigIdStructure.CompilationTime >= ourDeviceRootBlock.ConfigIdStructure.CompilationTime)
                                {
                                    deviceComparison.Status = ConfigComparisonStatus.DifferentNetworkOlder;
                                }
                                else
                                {
                                    // Here we want to load the configuration from the network
                                    deviceComparison.Status = ConfigComparisonStatus.DifferentNetworkNewer;
                                    deviceComparison.ImportAction = ConfigImportActionTypes.ImportIntoProject;
                                }
                            }

                        }
                        else
                        {
                            deviceComparison.Status = ConfigComparisonStatus.NoDifference;
                            deviceComparison.ImportAction = ConfigImportActionTypes.NoAction;

                            // Equal root CRCs are taken to mean every listed block is shared, so
                            // all server GUIDs are copied into the common list.
                            deviceComparison.CommonConfigBlocks = new List<ConfigBlockGUIDStructure>(networkDeviceRootBlock.GUIDs);
                        }
                    }
                    else
                    {
                        deviceComparison.Status = ConfigComparisonStatus.NetworkOnly;
                        deviceComparison.ImportAction = ConfigImportActionTypes.ImportIntoProject;

                        // These GUIDs are what ProcessWorldConfigComparison queues for retrieval
                        // when the device is imported.
                        deviceComparison.NetworkConfigBlocks = new List<ConfigBlockGUIDStructure>(ourDeviceRootBlock.GUIDs);
                    }

                    deviceComparisons.Add(deviceComparison);
                }

                // Each nurse call file retrieved from the network yields a TTS1 id parsed from its
                // filename. The whole list's generation date is compared with the local TTS1's
                // proxy date. A strictly later network date imports; an equal or earlier date is
                // DifferentNetworkOlder. A TTS1 missing locally, or one without a proxy, imports
                // as NetworkOnly.
                if ((worldConfigurationExtraction.RetrievedNurseCallConfigFileList != null) && (worldConfigurationExtraction.RetrievedNurseCallConfigFileList.Files.Count > 0))
                {
                    foreach (String nurseCallFile in worldConfigurationExtraction.RetrievedNurseCallConfigFileList.Files)
                    {
                        byte tts1id = MS1ConfigurationSettings.CurrentSettings.ExtractTTSIdFroMNurseCallConfigFilename(nurseCallFile);

                        TTS1ConfigComparisonStatus comparisonStatus = new TTS1ConfigComparisonStatus(worldConfigurationExtraction.World.Id, new DeviceTypeId(DeviceType.TTS1, tts1id), worldConfigurationExtraction.RetrievedNurseCallConfigFileList.DateOfGeneration);                        
                        
                        // GetWorldById's result is used directly, so the extraction's world id
                        // must exist in the project.
                        TTS1 localTTS1 = Project.Universe.GetWorldById(worldConfigurationExtraction.World.Id).TTS1s.Find(x => x.Id == tts1id);

                        if ((localTTS1 != null) && (localTTS1.NurseCallConfigXmlProxy != null))
                        {
                            // We have an existing TTS configuration file
                            if (comparisonStatus.DateOfGeneration > localTTS1.NurseCallConfigXmlProxy.DateOfGeneration)
                            {
                                comparisonStatus.ImportAction = ConfigImportActionTypes.ImportIntoProject;
                                comparisonStatus.Status = ConfigComparisonStatus.DifferentNetworkNewer;
                            }
                            else
                            {
                                comparisonStatus.ImportAction = ConfigImportActionTypes.NoAction;
                                comparisonStatus.Status = ConfigComparisonStatus.DifferentNetworkOlder;
                            }
                        }
                        else
                        {
                            // We don't have an existing TTS configuration file, so we need to retrieve the one from the network
                            comparisonStatus.ImportAction = ConfigImportActionTypes.ImportIntoProject;
                            comparisonStatus.Status = ConfigComparisonStatus.NetworkOnly;
                        }
                        
                        deviceComparisons.Add(comparisonStatus);
                    }
                }
            }

            // Second pass: every cached root block whose type and id match no root in the
            // extraction, or all of them when the extraction is null, is reported GUIOnly with no
            // action. MS1s get GUIOnly placeholder file comparisons so the status shape matches
            // the first pass.
            foreach (ConfigBlockRoot networkConfigBlockRoot in allRootConfigBlocks)
            {
                Boolean itemFound = false;
                if (worldConfigurationExtraction != null)
                {
                    foreach (ConfigBlockRoot ourConfigBlockRoot in worldConfigurationExtraction.RootConfigBlocks)
                    {
                        if ((ourConfigBlockRoot.GUID.BlockId.BlockType == networkConfigBlockRoot.GUID.BlockId.BlockType) && (ourConfigBlockRoot.GUID.BlockId.Id == networkConfigBlockRoot.GUID.BlockId.Id))
                        {
                            itemFound = true;
                            break;
                        }
                    }
                }

                if (!itemFound)
                {
                    DeviceConfigComparisonStatus deviceComparison = null;
                    if (networkConfigBlockRoot.Device.DeviceType == DeviceType.MS1)
                    {
                        deviceComparison = new MS1ConfigComparisonStatus(world.Id, networkConfigBlockRoot, new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.GUIOnly, ConfigImportActionTypes.NoAction), new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.GUIOnly, ConfigImportActionTypes.NoAction));
                    }
                    else
                    {
                        deviceComparison = new DeviceConfigComparisonStatus(world.Id, networkConfigBlockRoot);
                    }

                    deviceComparison.Status = ConfigComparisonStatus.GUIOnly;
                    deviceComparison.ImportAction = ConfigImportActionTypes.NoAction;
                    deviceComparison.GUIConfigBlocks = new List<ConfigBlockGUIDStructure>(networkConfigBlockRoot.GUIDs);
                    
                    deviceComparisons.Add(deviceComparison);
                }
            }

            return deviceComparisons;
        }

        /// <summary>
        /// Returns null when there is no network data for this world. Only the first MS1 in
        /// MS1sWithLatestConfigVersion supplies the schedule version. The ladder is unconfigured,
        /// then network-only, then same, newer or older, and only NetworkOnly and
        /// DifferentNetworkNewer request import.
        /// </summary>
        private MS1ConfigFileComparisonStatus CompareScheduleForWorld(World world, WorldConfigExtraction worldConfigurationExtraction)
        {
            if ((worldConfigurationExtraction == null) || (worldConfigurationExtraction.MS1sWithLatestConfigVersion.Count == 0))
            {
                // No MS1s on the network to complete a comparison
                return null;
            }


            ScheduleVersionInfo versionInformation = worldConfigurationExtraction.MS1sWithLatestConfigVersion[0].ScheduleVersionInfo;

            if (versionInformation == null)
            {
                if (world.Schedule.ScheduleXML == null)
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredBoth, ConfigImportActionTypes.NoAction);
                }
                else
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredNetwork, ConfigImportActionTypes.NoAction);
                }
            }

            if (world.Schedule.ScheduleXML == null)
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NetworkOnly, ConfigImportActionTypes.ImportIntoProject, versionInformation.DateOfGeneration);
            }

            if (versionInformation.HasTheSameVersionAs(world.Schedule.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NoDifference, ConfigImportActionTypes.NoAction, versionInformation.DateOfGeneration);
            }

            if (versionInformation.IsNewerThan(world.Schedule.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkNewer, ConfigImportActionTypes.ImportIntoProject, versionInformation.DateOfGeneration);
            }
            else
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkOlder, ConfigImportActionTypes.NoAction, versionInformation.DateOfGeneration);
            }
        }

        /// <summary>
        /// Uses the same null rule and ladder as the schedule comparison, applied to the TTS
        /// sequence list. The older branch is built without a generation date.
        /// </summary>
        private MS1ConfigFileComparisonStatus CompareTTSSequenceListForWorld(World world, WorldConfigExtraction worldConfigurationExtraction)
        {
            if ((worldConfigurationExtraction == null) || (worldConfigurationExtraction.MS1sWithLatestConfigVersion.Count == 0))
            {
                // No MS1s on the network to complete a comparison
                return null;
            }


            TTSSequenceListVersionInfo versionInformation = worldConfigurationExtraction.MS1sWithLatestConfigVersion[0].TTSSequenceListVersionInfo;

            if (versionInformation == null)
            {
                if (world.TTSSequenceList.TTSSequenceListXML == null)
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredBoth, ConfigImportActionTypes.NoAction);
                }
                else
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredNetwork, ConfigImportActionTypes.NoAction);
                }
            }

            if (world.TTSSequenceList.TTSSequenceListXML == null)
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NetworkOnly, ConfigImportActionTypes.ImportIntoProject, versionInformation.DateOfGeneration);
            }

            if (versionInformation.HasTheSameVersionAs(world.TTSSequenceList.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NoDifference, ConfigImportActionTypes.NoAction, versionInformation.DateOfGeneration);
            }

            if (versionInformation.IsNewerThan(world.TTSSequenceList.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkNewer, ConfigImportActionTypes.ImportIntoProject, versionInformation.DateOfGeneration);
            }
            else
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkOlder, ConfigImportActionTypes.NoAction);
            }
        }

        /// <summary>
        /// Uses the same ladder for the nurse call config file list. Its import result is what
        /// later sets both nurse call retrieval flags on the world extraction. The older branch
        /// carries no generation date.
        /// </summary>
        private MS1ConfigFileComparisonStatus CompareNurseCallConfigFileListForWorld(World world, WorldConfigExtraction worldConfigurationExtraction)
        {
            if ((worldConfigurationExtraction == null) || (worldConfigurationExtraction.MS1sWithLatestConfigVersion.Count == 0))
            {
                // No MS1s on the network to complete a comparison
                return null;
            }


            NurseCallConfigFileListVersionInfo versionInformation = worldConfigurationExtraction.MS1sWithLatestConfigVersion[0].NurseCallConfigFileListVersionInfo;

            if (versionInformation == null)
            {
                if (world.NurseCallConfigFileList.FileListXML == null)
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredBoth, ConfigImportActionTypes.NoAction);
                }
                else
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredNetwork, ConfigImportActionTypes.NoAction);
                }
            }

            if (world.NurseCallConfigFileList.FileListXML == null)
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NetworkOnly, ConfigImportActionTypes.ImportIntoProject, versionInformation.DateOfGeneration);
            }

            if (versionInformation.HasTheSameVersionAs(world.NurseCallConfigFileList.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NoDifference, ConfigImportActionTypes.NoAction, versionInformation.DateOfGeneration);
            }

            if (versionInformation.IsNewerThan(world.NurseCallConfigFileList.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkNewer, ConfigImportActionTypes.ImportIntoProject, versionInformation.DateOfGeneration);
            }
            else
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkOlder, ConfigImportActionTypes.NoAction);
            }
        }

        /// <summary>
        /// Uses the same ladder for the VTP audio file list, with the version taken from the first
        /// MS1 holding the latest config. The older branch omits the generation date.
        /// </summary>
        private MS1ConfigFileComparisonStatus CompareVTPAudioFileListForWorld(World world, WorldConfigExtraction worldConfigurationExtraction)
        {
            if ((worldConfigurationExtraction == null) || (worldConfigurationExtraction.MS1sWithLatestConfigVersion.Count == 0))
            {
                // No MS1s on the network to complete a comparison
                return null;
            }


            VTPAudioFileListVersionInfo versionInformation = worldConfigurationExtraction.MS1sWithLatestConfigVersion[0].VTPAudioFileListVersionInfo;

            if (versionInformation == null)
            {
                if (world.VTPAudioFileList.VTPAudioFileListXml == null)
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredBoth, ConfigImportActionTypes.NoAction);
                }
                else
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredNetwork, ConfigImportActionTypes.NoAction);
                }
            }

            if (world.VTPAudioFileList.VTPAudioFileListXml == null)
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NetworkOnly, ConfigImportActionTypes.ImportIntoProject, versionInformation.DateOfGeneration);
            }

            if (versionInformation.HasTheSameVersionAs(world.VTPAudioFileList.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NoDifference, ConfigImportActionTypes.NoAction, versionInformation.DateOfGeneration);
            }

            if (versionInformation.IsNewerThan(world.VTPAudioFileList.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkNewer, ConfigImportActionTypes.ImportIntoProject, versionInformation.DateOfGeneration);
            }
            else
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkOlder, ConfigImportActionTypes.NoAction);
            }


        }

        /// <summary>
        /// A null transfer means this MS1 was not part of the extraction's transfers, and the null
        /// result is skipped during processing. The MS1 is looked up in the extraction's world and
        /// dereferenced without a check, so it must exist there.
        /// </summary>
        private MS1ConfigFileComparisonStatus CompareVoIPConfigFileForMS1(DeviceTypeId ms1, WorldConfigExtraction worldConfigurationExtraction)
        {
            MS1Transfer ms1Transfer = worldConfigurationExtraction.GetMS1Transfer(ms1);

            if (ms1Transfer == null)
            {
                // We didn't actually try to load this file, so there is nothing to compare
                return null;
            }

            VoIPConfigVersionInfo versionInformation = ms1Transfer.VoIPConfigFileVersionInfo;

            // The local MS1 supplies the project side of the comparison, and its VoIPConfigFile is
            // read without a null check.
            MS1 ourMS1 = worldConfigurationExtraction.World.FindMS1ById(ms1.DeviceId);

            if (versionInformation == null)
            {
                if (ourMS1.VoIPConfigFile.VoIPConfigFileXmlProxy == null)
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredBoth, ConfigImportActionTypes.NoAction);
                }
                else
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredNetwork, ConfigImportActionTypes.NoAction);
                }
            }

            if (ourMS1.VoIPConfigFile.VoIPConfigFileXmlProxy == null)
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NetworkOnly, ConfigImportActionTypes.ImportIntoProject, versionInformation.DateOfGeneration);
            }

            if (versionInformation.HasTheSameVersionAs(ourMS1.VoIPConfigFile.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NoDifference, ConfigImportActionTypes.NoAction, versionInformation.DateOfGeneration);
            }

            if (versionInformation.IsNewerThan(ourMS1.VoIPConfigFile.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkNewer, ConfigImportActionTypes.ImportIntoProject, versionInformation.DateOfGeneration);
            }
            else
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkOlder, ConfigImportActionTypes.NoAction, versionInformation.DateOfGeneration);
            }

        }

        /// <summary>
        /// Mirrors the VoIP comparison but reads the MS1's email notification settings. Its older
        /// branch still carries the network generation date.
        /// </summary>
        private MS1ConfigFileComparisonStatus CompareEmailNotificationConfigFileForMS1(DeviceTypeId ms1, WorldConfigExtraction worldConfigurationExtraction)
        {
            MS1Transfer ms1Transfer = worldConfigurationExtraction.GetMS1Transfer(ms1);

            if (ms1Transfer == null)
            {
                // We didn't actually try to load this file, so there is nothing to compare
                return null;
            }

            EmailNotificationConfigVersionInfo versionInformation = ms1Transfer.EmailNotificationConfigVersionInfo;

            MS1 ourMS1 = worldConfigurationExtraction.World.FindMS1ById(ms1.DeviceId);

            if (versionInformation == null)
            {
                if (ourMS1.Email.ConfigFile.EmailNotificationSettingsXML == null)
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredBoth, ConfigImportActionTypes.NoAction);
                }
                else
                {
                    return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.UnconfiguredNetwork, ConfigImportActionTypes.NoAction);
                }
            }

            if (ourMS1.Email.ConfigFile.EmailNotificationSettingsXML == null)
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NetworkOnly, ConfigImportActionTypes.ImportIntoProject, versionInformation.DateOfGeneration);
            }

            if (versionInformation.HasTheSameVersionAs(ourMS1.Email.ConfigFile.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.NoDifference, ConfigImportActionTypes.NoAction, versionInformation.DateOfGeneration);
            }

            if (versionInformation.IsNewerThan(ourMS1.Email.ConfigFile.Version))
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkNewer, ConfigImportActionTypes.ImportIntoProject, versionInformation.DateOfGeneration);
            }
            else
            {
                return new MS1ConfigFileComparisonStatus(ConfigComparisonStatus.DifferentNetworkOlder, ConfigImportActionTypes.NoAction, versionInformation.DateOfGeneration);
            }

        }

        #endregion

        #endregion

        #region Comparison Review Methods

        /// <summary>
        /// Called from worker threads as well as from completion handlers, so subscribers run on
        /// whichever thread raises it and must marshal to the UI themselves.
        /// </summary>
        private void OnComparisonProgressChanged(Byte world, int progress)
        {
            if (this.ComparisonProgressChanged != null)
            {
                this.ComparisonProgressChanged(this, world, progress);
            }
        }
        /// <summary>
        /// Raised only by the cancellation path in this class; the error flag is passed straight
        /// through to subscribers.
        /// </summary>
        private void OnNewComparisonStatusString(Byte world, String message, Boolean error)
        {
            if (this.NewComparisonStatusString != null)
            {
                this.NewComparisonStatusString(this, world, message, error);
            }
        }

        /// <summary>
        /// Applies the universe-level results. An imported VTP user list sets its retrieval flag.
        /// Each audio comparison marked for import flags retrieval; when it came from the MS1-less
        /// path it also carries a network block, whose raw audio block and all holders are queued.
        /// The remaining entries without a network block come from the remote list.
        /// </summary>
        private void ProcessUniverseConfigComparison()
        {
            if ((_universeConfigComparisonStatus.VTPUserListComparison != null) && (_universeConfigComparisonStatus.VTPUserListComparison.ImportAction == ConfigImportActionTypes.ImportIntoProject))
            {
                this.UniverseConfigExtraction.RetrieveVTPUserList = true;
            }

            foreach (AudioFileConfigComparisonStatus audioComparison in _universeConfigComparisonStatus.AudioFileComparisons)
            {
                if (audioComparison.ImportAction == ConfigImportActionTypes.ImportIntoProject)
                {
                    if (audioComparison.NetworkConfigBlock != null)
                    {
                        this.UniverseConfigExtraction.ExtractedAudioFileConfigBlocks.Add(audioComparison.NetworkConfigBlock);

                        // The key is the block id of the raw audio or active audio files GUID
                        // recorded during comparison. That GUID was read from this table, so the
                        // entry exists.
                        this.AddUniverseBlockAndAllSourcesToRetrievalList(this.UniverseConfigBlockVersions[audioComparison.RawAudioConfigBlockGUID.BlockId.ToString()]);
                    }
                    _configurationNeedsToBeRetrieved = true;
                }
                else
                {
                    if (audioComparison.NetworkConfigBlock == null)
                    {
                        //This file isn't present either locally or on the network so we don't want to mark this file as available on the MS1
                        this.UniverseConfigExtraction.RemoteAudioFilesToRetrieve.Remove(audioComparison.AudioFileToAcquire.RemoteAudioFile.FilenameAndRelativePath);
                    }
                }
            }
            

        }

        /// <summary>
        /// Requires an extraction whose world id equals worldComparison.World, since the result of
        /// the lookup is used without a check. MS1 file and device results are turned into
        /// retrieval flags and lists. Devices that are not imported have their root blocks removed
        /// from the extraction.
        /// </summary>
        public void ProcessWorldConfigComparison(WorldConfigComparisonStatus worldComparison)
        {
            WorldConfigExtraction worldExtraction = null;

            foreach (WorldConfigExtraction w in this.UniverseConfigExtraction.WorldExtractions.Values)
            {
                if (w.World.Id == worldComparison.World)
                {
                    worldExtraction = w;
                    break;
                }
            }

            // These two flags are set for every processed world, whatever the comparison found.
            worldExtraction.RetrieveInterworldCompression = true;
            worldExtraction.RetrieveNonTeltetiaDeviceConfig = true;
            if ((worldComparison.TTSSequenceListComparison != null) && (worldComparison.TTSSequenceListComparison.ImportAction == ConfigImportActionTypes.ImportIntoProject))
            {
                worldExtraction.RetrieveTTSSequenceList = true;
                _configurationNeedsToBeRetrieved = true;
            }
            if ((worldComparison.ScheduleComparison != null) && (worldComparison.ScheduleComparison.ImportAction == ConfigImportActionTypes.ImportIntoProject))
            {
                worldExtraction.RetrieveSchedule = true;
                _configurationNeedsToBeRetrieved = true;
            }
            if ((worldComparison.VTPAudioFileListComparison != null) && (worldComparison.VTPAudioFileListComparison.ImportAction == ConfigImportActionTypes.ImportIntoProject))
            {
                worldExtraction.RetrieveVTPAudioFileList = true;
                _configurationNeedsToBeRetrieved = true;
            }

            // An imported nurse call file list requests both the list and the nurse call config
            // itself.
            if ((worldComparison.NurseCallConfigFileListComparison != null) && (worldComparison.NurseCallConfigFileListComparison.ImportAction == ConfigImportActionTypes.ImportIntoProject))
            {
                worldExtraction.RetrieveNurseCallConfigFileList = true;
                worldExtraction.RetrieveNurseCallConfig = true;
                _configurationNeedsToBeRetrieved = true;
            }

            // For each imported device, world-scoped GUIDs are queued per world. Universe-scoped
            // GUIDs are queued in the shared universe list, except raw audio blocks, which
            // ProcessUniverseConfigComparison queues later from the audio comparisons.
            foreach (DeviceConfigComparisonStatus deviceComparison in worldComparison.DeviceComparisons)
            {
                if (deviceComparison.ImportAction == ConfigImportActionTypes.ImportIntoProject)
                {
                    foreach (ConfigBlockGUIDStructure guid in deviceComparison.NetworkConfigBlocks)
                    {
                        _configurationNeedsToBeRetrieved = true;

                        if (ConfigDefinition.IsWorldScopedConfigBlock(guid))
                        {
                            this.AddConfigBlockToRetrievalList(worldExtraction, deviceComparison.RootBlock.Device.DeviceTypeId, guid);
                        }
                        else if (ConfigDefinition.IsUniverseScopedConfigBlock(guid))
                        {
                            if (!ConfigDefinition.IsARawAudioFileConfigBlock(guid.BlockId.BlockType))
                            {
                                this.AddUniverseBlockToRetrievalList(worldExtraction.World.Id, deviceComparison.RootBlock.Device.DeviceTypeId, guid);
                            }
                        }
                    }


                    // For imported MS1s, VoIP and email files are requested only where their own
                    // comparison asked for import.
                    if (deviceComparison is MS1ConfigComparisonStatus)
                    {
                        MS1ConfigComparisonStatus ms1 = (MS1ConfigComparisonStatus)deviceComparison;
                        if ((ms1.VoIPConfigFileComparison != null) && (ms1.VoIPConfigFileComparison.ImportAction == ConfigImportActionTypes.ImportIntoProject))
                        {
                            worldExtraction.RetrieveVoIPConfigFiles.Add(deviceComparison.Device);
                        }
                        if ((ms1.EmailNotificationConfigFileComparison != null) && (ms1.EmailNotificationConfigFileComparison.ImportAction == ConfigImportActionTypes.ImportIntoProject))
                        {
                            worldExtraction.RetrieveEmailNotificationConfigFiles.Add(deviceComparison.Device);
                        }
                        // RS-232, non-Teltetia device and interworld paging files are requested
                        // only from MS1s that also exist in the extraction's world.
                        if (worldExtraction.World.FindMS1ById(deviceComparison.Device.DeviceId) != null)
                        {
                            // We can retrieve the configuration for RS-232 devices, InterworldPaging and Non-Teltetia devices from this device
                            worldExtraction.RetrieveRS232ConfigFiles.Add(deviceComparison.Device);
                            worldExtraction.RetrieveNonTeltetiaDeviceList.Add(deviceComparison.Device);
                            worldExtraction.RetrieveLiveInterworldPagingConfigFiles.Add(deviceComparison.Device);
                        }

                    }

                    // Imported TTS1 entries, created from the nurse call file list, request that
                    // device's nurse call config file.
                    if (deviceComparison is TTS1ConfigComparisonStatus)
                    {
                        TTS1ConfigComparisonStatus tts1 = (TTS1ConfigComparisonStatus)deviceComparison;
                        if (deviceComparison.ImportAction == ConfigImportActionTypes.ImportIntoProject)
                        {
                            worldExtraction.RetrieveNurseCallConfigFiles.Add(deviceComparison.Device);
                        }
                    }
                }
                else
                {
                    // Removing the root block leaves in the extraction only the roots of devices
                    // chosen for import.
                    worldExtraction.RootConfigBlocks.Remove(deviceComparison.RootBlock);
                }
            }
        }

       

        /// <summary>
        /// Creates one acquisition entry for the newest copy of a universe block. The first device
        /// holding that exact GUID is the primary source and the others are added as alternatives.
        /// Example: two of three devices hold the newest GUID, giving one entry with one additional
        /// device. A new entry is always appended.
        /// </summary>
        private void AddUniverseBlockAndAllSourcesToRetrievalList(ConfigBlockVersionInfo versionInfo)
        {
            List<VersionOfConfigBlock> rootBlocks = versionInfo.GetLatestVersions();
            UniverseConfigBlockToAcquire configBlock = new UniverseConfigBlockToAcquire(rootBlocks[0].World, rootBlocks[0].GUID, rootBlocks[0].Device);
            this.UniverseConfigExtraction.UniverseBlocksToRetrieve.Add(configBlock);

            

            for (int count = 1; count < rootBlocks.Count; count++)
            {
                VersionOfConfigBlock block = rootBlocks[count];
                configBlock.AddAdditionalDevice(block.World, block.Device);
            }
        }
        /// <summary>
        /// Matches existing entries on the full GUID string, CRC included. A second device
        /// requesting the identical block becomes an additional source instead of a duplicate
        /// entry.
        /// </summary>
        private void AddUniverseBlockToRetrievalList(Byte world, DeviceTypeId device, ConfigBlockGUIDStructure guid)
        {
            UniverseConfigBlockToAcquire configBlock = null;

            foreach (UniverseConfigBlockToAcquire otherConfigBlock in this.UniverseConfigExtraction.UniverseBlocksToRetrieve)
            {
                if (otherConfigBlock.GUID.ToString() == guid.ToString())
                {
                    configBlock = otherConfigBlock;
                    break;
                }
            }

            if (configBlock == null)
            {
                configBlock = new UniverseConfigBlockToAcquire(world, guid, device);
                this.UniverseConfigExtraction.UniverseBlocksToRetrieve.Add(configBlock);
            }
            else
            {
                configBlock.AddAdditionalDevice(world, device);
            }

            
        }
        /// <summary>
        /// The world and block id must already be in WorldConfigBlockVersions, or the indexer
        /// throws. Entries are keyed by the full GUID string. A new entry starts with the
        /// requesting device and then gets every device holding the latest copy of that block id as
        /// an extra source.
        /// </summary>
        private void AddConfigBlockToRetrievalList(WorldConfigExtraction worldConfigExtraction, DeviceTypeId device, ConfigBlockGUIDStructure guid)
        {
            ConfigBlockVersionInfo versionInfo = this.WorldConfigBlockVersions[worldConfigExtraction.World.Id].ConfigBlockStates[guid.BlockId.ToString()];

            VersionOfConfigBlock configBlock = versionInfo.GetLatestVersion();

            String configBlockId = guid.ToString();

            if (worldConfigExtraction.ConfigBlocksToRetrieve.ContainsKey(configBlockId))
            {
                worldConfigExtraction.ConfigBlocksToRetrieve[configBlockId].AddAdditionalDevice(worldConfigExtraction.World.Id, device);
            }
            else
            {
                WorldConfigBlockToAcquire configToAcquire = new WorldConfigBlockToAcquire(worldConfigExtraction.World.Id, guid, device);

                foreach (VersionOfConfigBlock version in versionInfo.GetLatestVersions())
                {
                    configToAcquire.AddAdditionalDevice(version.World, version.Device);
                }

                worldConfigExtraction.ConfigBlocksToRetrieve.Add(configBlockId, configToAcquire);
            }
        }        
        
        #endregion

        #region World Config Extraction Methods

        /// <summary>
        /// Returns null when the network extraction has no entry for the project world; the Compare
        /// methods read null as "no network data".
        /// </summary>
        private WorldConfigExtraction GetWorldConfigExtractionForWorld(World world)
        {
            if (this.UniverseConfigExtraction.WorldExtractions.ContainsKey(world.Id))
            {
                return this.UniverseConfigExtraction.WorldExtractions[world.Id];
            }

            return null;
        }
        #endregion
    }
}
