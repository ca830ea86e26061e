/*
 * Holds the shared state for pulling a configuration out of a world, one MS1 at a time. The
 * constructor builds one MS1Transfer per MS1 in the world, each starting as WaitingToTry, and
 * sorts them. Callers pick units with GetNextMS1ToTransferWith and record outcomes with the Mark
 * methods. IsComplete and WorldTransferFailed read the per-unit states to decide what to do next.
 * After a round, ProcessConfigVersionInformationForMS1s picks the newest configuration version
 * among finished units, queues the units that match it for another round, and splits that
 * version's config block GUIDs into root and other lists. The remaining members are request flags,
 * result slots and failure records that callers fill in.
 */
namespace Teltetia.Gui.Config
{
    using System;
    using System.Collections.Generic;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Network.Config;
    using Teltetia.Network.AudioFiles;
    using Teltetia.Core.Xml;
    using Teltetia.Gui.Config.Extraction;

    // Class for extracting a world config from a world
    public class WorldConfigExtraction
    {
        /// <summary>
        /// The world whose MS1s were copied into MS1s by the constructor; replacing it later
        /// through the World setter does not rebuild that list.
        /// </summary>
        private World _world;

        // The transfer / extraction of data from an MS1
        List<MS1Transfer> _ms1s;

        /// <summary>
        /// Filled only by ProcessConfigVersionInformationForMS1s, which appends to it without
        /// clearing it first; it is null until the property getter or that method creates it.
        /// </summary>
        List<MS1Transfer> _ms1sWithLatestConfigVersion;

        /// <summary>
        /// Becomes true at the end of ProcessConfigVersionInformationForMS1s, even when no MS1 had
        /// finished; nothing in this class sets it back to false.
        /// </summary>
        bool _configurationVersionInformationHasBeenProcessed = false;

        /// <summary>
        /// Only stored here; the class never reads it when it chooses or marks units.
        /// </summary>
        MS1Transfer _activeMS1Transfer; // The MS1 that we are currently querying.

        /// <summary>
        /// Only stored here; IsComplete and WorldTransferFailed work from the per-MS1 states and
        /// never read this flag.
        /// </summary>
        bool _transferFromWorldIsCompleted;  // is transfer from the world done?  All data is on PC now.

        // Config block extraction
        private List<ConfigBlockRoot> _rootConfigBlocks; // List of all the root config blocks, will eventually have them all.
        /// <summary>
        /// Created on first access through ConfigBlocksToRetrieve; this class only hands it out and
        /// never adds entries itself.
        /// </summary>
        private Dictionary<string, WorldConfigBlockToAcquire> _configBlocksToRetrieve; // List of config blocks that we need to retrieve.
        private List<WorldConfigBlockToAcquire> _configBlocksUnableToBeRetrieved;// List of all the config blocks that we are unable to retrieve.
        /// <summary>
        /// Exposed as ExtractedConfigBlocks. That property has no setter, so once this dictionary
        /// has been created, callers share the same instance.
        /// </summary>
        private Dictionary<string, ConfigBlockBase> _configBlockHashtable;

        /// <summary>
        /// Null until ProcessConfigVersionInfo runs. After that it holds, in input order, the GUIDs
        /// whose block type is the root config type.
        /// </summary>
        private List<string> _rcbsOnMS1GuidsList;
        /// <summary>
        /// Null until ProcessConfigVersionInfo runs. After that it holds every GUID that is not of
        /// the root config type.
        /// </summary>
        private List<string> _configBlocksOnMS1GuidList;

        // Audio Files Extraction
        private MS1AudioFileList _ms1AudioFileList;

        // TTS Voice List extraction
        private bool _retrieveTTSVoiceList;

        /// <summary>
        /// The Retrieve flags default to false and only record what a caller asked for; this class
        /// does not act on them.
        /// </summary>
        private bool _retrieveTTSSequenceList;

        // Nurse Call Config File List extraction
        private bool _retrieveNurseCallConfigFileList;

        /// <summary>
        /// A single flag, separate from both the file-list flag above and the per-device list in
        /// _retrieveNurseCallConfigFiles.
        /// </summary>
        private bool _retrieveNurseCallConfig;

        // Schedule Extraction
        private bool _retrieveSchedule;

        // Audio File List Extraction
        private bool _retrieveVTPAudioFileList;

        // Interworld compression file extraction
        private bool _retrieveInterworldCompression;

        // Non-Teltetia devices extraction
        private bool _retrieveNonTeltetiaDeviceConfig;

        // Voip Config File List extraction
        private List<DeviceTypeId> _retrieveVoIPConfigFiles;

        // Email Notification Config File List extraction
        private List<DeviceTypeId> _retrieveEmailNotificationConfigFiles;

        // RS232 Config File List extraction
        private List<DeviceTypeId> _retrieveRS232ConfigFiles;

        // Nurse Call Config File List extraction
        private List<DeviceTypeId> _retrieveNurseCallConfigFiles;

        // Non-Teltetia Device List extraction
        private List<DeviceTypeId> _retrieveNonTeltetiaDeviceList;

        // Live Interworld Paging Config File list extraction
        private List<DeviceTypeId> _retrieveLiveInterworldPagingConfigFiles;

        // TTS Voice List (extracted)
        private TTSVoiceListXMLProxy _retrievedTTSVoiceList;

        // TTS Sequence List (extracted);
        private TTSSequenceListXMLProxy _retrievedTTSSequenceList;

        // Nurse Call Config Files List (extracted);
        private NurseCallConfigFileListXMLProxy _retrievedNurseCallConfigFileList;

        // Schedule (extracted)
        private ScheduleXMLProxy _retrievedSchedule;

        // Audio File List (extracted)
        private VTPAudioFileListXmlProxy _retrievedAudioFileList;

        // InterworldCompressionXmlProxyList
        private Teltetia.Core.Xml.InterworldCompressionXmlProxyList _retrievedIWCompressionProxyList;

        /// <summary>
        /// The result dictionaries are keyed by DeviceTypeId, one entry per device, and are created
        /// on first access through their properties.
        /// </summary>
        private Dictionary<DeviceTypeId, VoIPConfigXmlProxy> _retrievedVoIPConfigFiles; // VoIP Config Files List (extracted)

        private Dictionary<DeviceTypeId, EmailNotificationConfigXMLProxy> _retrievedEmailNotificationConfigFiles; // Email Notification Config Files List (extracted)

        private Dictionary<DeviceTypeId, RS232XmlProxy> _retrievedRS232ConfigFiles; // RS232 Config Files List (extracted)

        private Dictionary<DeviceTypeId, NurseCallConfigXMLProxy> _retrievedNurseCallConfigFiles; // Nurse Call Config Files List (extracted)


        private Dictionary<DeviceTypeId, NonTeltetiaDeviceConfig> _retrievedNonTeltetiaDeviceList; // Non-Teltetia Device List (extracted)

        private Dictionary<DeviceTypeId, LiveInterworldPagingConfigXMLProxy> _retrievedLiveInterworldPagingConfigFiles; // Live Interworld Paging Config Files List (extracted)


        // Failure tracking
        bool _failedToRetrieveTTSVoiceList;
        /// <summary>
        /// The failure flags default to false; only callers set them, through the matching
        /// properties.
        /// </summary>
        bool _failedToRetrieveTTSSequenceList;
        bool _failedToRetrieveNurseCallConfigFileList;
        bool _failedToRetrieveSchedule;
        bool _failedToRetrieveVTPAudioFileList;
        /// <summary>
        /// This whole-list flag sits alongside the per-device list in
        /// _failedToRetrieveRS232ConfigFiles, and the two are set independently.
        /// </summary>
        bool _failedToRetrieveRS232ConfigFileList;
        bool _failedToRetrieveInterworldConfigFile;
        bool _failedToRetrieveNonTeltetiaDeviceConfig;

        /// <summary>
        /// The per-device failure lists are created on first access and hold DeviceTypeIds that
        /// callers add.
        /// </summary>
        List<DeviceTypeId> _failedToRetrieveVoIPConfigFiles;
        List<DeviceTypeId> _failedToRetrieveEmailNotificationConfigFiles;
        List<DeviceTypeId> _failedToRetrieveRS232ConfigFiles;
        List<DeviceTypeId> _failedToRetrieveNurseCallConfigFiles;
        List<DeviceTypeId> _failedToRetrieveNonTeltetiaDeviceList;
        List<DeviceTypeId> _failedToRetrieveLiveInterworldPagingConfigFiles;

        // Lock object
        private object _configBlockListLock = new object();

        // Accessors

        public object ConfigLock
        {
            // This is the same object that the Mark and Reset methods lock on. Code on other
            // threads that changes MS1 states or the shared collections can lock on it to stay in
            // step with them. IsComplete, WorldTransferFailed and the lookup methods read without
            // taking the lock.
            get { return _configBlockListLock; }
        }

        /// <summary>
        /// Reads world.MS1s once. MS1s added to the world afterwards are not tracked unless the
        /// MS1s property is replaced.
        /// </summary>
        public WorldConfigExtraction(World world)
        {
            World = world;
            MS1s = new List<MS1Transfer>(world.MS1s.Count);

            foreach (MS1 ms1 in world.MS1s)
            {
                // Every unit starts in WaitingToTry, so GetNextMS1ToTransferWith can hand out any
                // of them in the first round.
                MS1s.Add(new MS1Transfer(ms1, MS1Transfer.TransferState.WaitingToTry));
            }

            // The order set here is the order in which GetNextMS1ToTransferWith offers units. It
            // also decides which unit wins a version tie in
            // ProcessConfigVersionInformationForMS1s.
            MS1s.Sort(new MS1TransferComparer());
        }

        public World World
        {
            get { return _world; }
            set { _world = value; }
        }

        /// <summary>
        /// The setter swaps in a new list as given; it is not sorted again.
        /// </summary>
        public List<MS1Transfer> MS1s
        {
            get { return _ms1s; }
            set { _ms1s = value; }
        }

        /// <summary>
        /// Created on demand so callers can read it before any version processing without getting
        /// null.
        /// </summary>
        public List<MS1Transfer> MS1sWithLatestConfigVersion
        {
            get
            {
                if (_ms1sWithLatestConfigVersion == null)
                {
                    _ms1sWithLatestConfigVersion = new List<MS1Transfer>();
                }
                return _ms1sWithLatestConfigVersion;
            }
            set { _ms1sWithLatestConfigVersion = value; }
        }

        public bool ConfigurationVersionInformationHasBeenProcessed
        {
            get { return _configurationVersionInformationHasBeenProcessed; }
        }

        public bool TransferFromWorldIsCompleted
        {
            get { return _transferFromWorldIsCompleted; }
            set { _transferFromWorldIsCompleted = value; }
        }

        public MS1Transfer ActiveMS1Transfer
        {
            get { return _activeMS1Transfer; }
            set { _activeMS1Transfer = value; }
        }

        /// <summary>
        /// Created on demand the first time it is read; the setter can replace it, and a null
        /// assigned here is replaced by a new empty list on the next read.
        /// </summary>
        public List<ConfigBlockRoot> RootConfigBlocks
        {
            get
            {
                if (_rootConfigBlocks == null)
                {
                    _rootConfigBlocks = new List<ConfigBlockRoot>();
                }
                return _rootConfigBlocks;
            }
            set { _rootConfigBlocks = value; }
        }

        /// <summary>
        /// Lazily created and has no setter, so callers fill it in place.
        /// </summary>
        public Dictionary<String, ConfigBlockBase> ExtractedConfigBlocks
        {
            get
            {
                if (_configBlockHashtable == null)
                {
                    _configBlockHashtable = new Dictionary<string, ConfigBlockBase>();
                }
                return _configBlockHashtable;
            }
        }

        /// <summary>
        /// Lazily created and has no setter, so callers add to and remove from the shared instance.
        /// </summary>
        public Dictionary<String, WorldConfigBlockToAcquire> ConfigBlocksToRetrieve
        {
            get
            {
                if (_configBlocksToRetrieve == null)
                {
                    _configBlocksToRetrieve = new Dictionary<string, WorldConfigBlockToAcquire>();
                }
                return _configBlocksToRetrieve;
            }
        }

        /// <summary>
        /// Lazily created and has no setter; callers append the blocks that could not be fetched.
        /// </summary>
        public List<WorldConfigBlockToAcquire> ConfigBlocksUnableToBeRetrieved
        {
            get
            {
                if (_configBlocksUnableToBeRetrieved == null)
                {
                    _configBlocksUnableToBeRetrieved = new List<WorldConfigBlockToAcquire>();
                }
                return _configBlocksUnableToBeRetrieved;
            }
        }

        /// <summary>
        /// Returns null until ProcessConfigVersionInfo has run, because unlike the lazy properties
        /// this getter does not create a list.
        /// </summary>
        public List<String> RootConfigBlockGUIDs
        {
            get { return _rcbsOnMS1GuidsList; }
            private set { _rcbsOnMS1GuidsList = value; }
        }

        /// <summary>
        /// Also null until ProcessConfigVersionInfo has run; it holds the GUIDs that were not
        /// classified as root blocks.
        /// </summary>
        public List<String> OtherConfigBlockGUIDs
        {
            get { return _configBlocksOnMS1GuidList; }
            private set { _configBlocksOnMS1GuidList = value; }
        }


        /// <summary>
        /// A plain slot with no default; it stays null until a caller assigns it.
        /// </summary>
        public MS1AudioFileList MS1AudioFileList
        {
            get { return _ms1AudioFileList; }
            set { _ms1AudioFileList = value; }
        }

        /// <summary>
        /// A request flag that is false by default.
        /// </summary>
        public bool RetrieveTTSVoiceList
        {
            get { return _retrieveTTSVoiceList; }
            set { _retrieveTTSVoiceList = value; }
        }

        public bool RetrieveTTSSequenceList
        {
            get { return _retrieveTTSSequenceList; }
            set { _retrieveTTSSequenceList = value; }
        }

        public bool RetrieveSchedule
        {
            get { return _retrieveSchedule; }
            set { _retrieveSchedule = value; }
        }

        public bool RetrieveInterworldCompression
        {
            get { return _retrieveInterworldCompression; }
            set { _retrieveInterworldCompression = value; }
        }

        public bool RetrieveNonTeltetiaDeviceConfig
        {
            get { return _retrieveNonTeltetiaDeviceConfig; }
            set { _retrieveNonTeltetiaDeviceConfig = value; }
        }

        public bool RetrieveVTPAudioFileList
        {
            get { return _retrieveVTPAudioFileList; }
            set { _retrieveVTPAudioFileList = value; }
        }

        public bool RetrieveNurseCallConfigFileList
        {
            get { return _retrieveNurseCallConfigFileList; }
            set { _retrieveNurseCallConfigFileList = value; }
        }

        /// <summary>
        /// Kept separate from RetrieveNurseCallConfigFileList and RetrieveNurseCallConfigFiles;
        /// each is set on its own.
        /// </summary>
        public bool RetrieveNurseCallConfig
        {
            get { return _retrieveNurseCallConfig; }
            set { _retrieveNurseCallConfig = value; }
        }

        /// <summary>
        /// A per-device request list, created empty on first read; an empty list means no VoIP
        /// files were requested.
        /// </summary>
        public List<DeviceTypeId> RetrieveVoIPConfigFiles
        {
            get
            {
                if (_retrieveVoIPConfigFiles == null)
                {
                    _retrieveVoIPConfigFiles = new List<DeviceTypeId>();
                }
                return _retrieveVoIPConfigFiles;
            }
            set { _retrieveVoIPConfigFiles = value; }
        }

        public List<DeviceTypeId> RetrieveLiveInterworldPagingConfigFiles
        {
            get
            {
                if (_retrieveLiveInterworldPagingConfigFiles == null)
                {
                    _retrieveLiveInterworldPagingConfigFiles = new List<DeviceTypeId>();
                }
                return _retrieveLiveInterworldPagingConfigFiles;
            }
            set { _retrieveLiveInterworldPagingConfigFiles = value; }
        }

        public List<DeviceTypeId> RetrieveEmailNotificationConfigFiles
        {
            get
            {
                if (_retrieveEmailNotificationConfigFiles == null)
                {
                    _retrieveEmailNotificationConfigFiles = new List<DeviceTypeId>();
                }
                return _retrieveEmailNotificationConfigFiles;
            }
            set { _retrieveEmailNotificationConfigFiles = value; }
        }

        public List<DeviceTypeId> RetrieveRS232ConfigFiles
        {
            get
            {
                if (_retrieveRS232ConfigFiles == null)
                {
                    _retrieveRS232ConfigFiles = new List<DeviceTypeId>();
                }
                return _retrieveRS232ConfigFiles;
            }
            set { _retrieveRS232ConfigFiles = value; }
        }

        public List<DeviceTypeId> RetrieveNurseCallConfigFiles
        {
            get
            {
                if (_retrieveNurseCallConfigFiles == null)
                {
                    _retrieveNurseCallConfigFiles = new List<DeviceTypeId>();
                }
                return _retrieveNurseCallConfigFiles;
            }
            set { _retrieveNurseCallConfigFiles = value; }
        }

        public List<DeviceTypeId> RetrieveNonTeltetiaDeviceList
        {
            get
            {
                if (_retrieveNonTeltetiaDeviceList == null)
                {
                    _retrieveNonTeltetiaDeviceList = new List<DeviceTypeId>();
                }
                return _retrieveNonTeltetiaDeviceList;
            }
            set { _retrieveNonTeltetiaDeviceList = value; }
        }

        /// <summary>
        /// Null until a caller stores the result; the same holds for every single-object Retrieved
        /// property.
        /// </summary>
        public TTSVoiceListXMLProxy RetrievedTTSVoiceList
        {
            get { return _retrievedTTSVoiceList; }
            set { _retrievedTTSVoiceList = value; }
        }

        public TTSSequenceListXMLProxy RetrievedTTSSequenceList
        {
            get { return _retrievedTTSSequenceList; }
            set { _retrievedTTSSequenceList = value; }
        }

        public NurseCallConfigFileListXMLProxy RetrievedNurseCallConfigFileList
        {
            get { return _retrievedNurseCallConfigFileList; }
            set { _retrievedNurseCallConfigFileList = value; }
        }

        public VTPAudioFileListXmlProxy RetrievedVTPAudioFileList
        {
            get { return _retrievedAudioFileList; }
            set { _retrievedAudioFileList = value; }
        }

        /// <summary>
        /// Lazily created, so reading it before anything is stored returns an empty dictionary
        /// rather than null.
        /// </summary>
        public Dictionary<DeviceTypeId, VoIPConfigXmlProxy> RetrievedVoIPConfigFiles
        {
            get
            {
                if (_retrievedVoIPConfigFiles == null)
                {
                    _retrievedVoIPConfigFiles = new Dictionary<DeviceTypeId, VoIPConfigXmlProxy>();
                }
                return _retrievedVoIPConfigFiles;
            }
            set { _retrievedVoIPConfigFiles = value; }
        }

        public Dictionary<DeviceTypeId, LiveInterworldPagingConfigXMLProxy> RetrievedLiveInterworldPagingConfigFiles
        {
            get
            {
                if (_retrievedLiveInterworldPagingConfigFiles == null)
                {
                    _retrievedLiveInterworldPagingConfigFiles = new Dictionary<DeviceTypeId, LiveInterworldPagingConfigXMLProxy>();
                }
                return _retrievedLiveInterworldPagingConfigFiles;
            }
            set { _retrievedLiveInterworldPagingConfigFiles = value; }
        }


        public Dictionary<DeviceTypeId, EmailNotificationConfigXMLProxy> RetrievedEmailNotificationConfigFiles
        {
            get
            {
                if (_retrievedEmailNotificationConfigFiles == null)
                {
                    _retrievedEmailNotificationConfigFiles = new Dictionary<DeviceTypeId, EmailNotificationConfigXMLProxy>();
                }
                return _retrievedEmailNotificationConfigFiles;
            }
            set { _retrievedEmailNotificationConfigFiles = value; }
        }

        public Dictionary<DeviceTypeId, RS232XmlProxy> RetrievedRS232ConfigFiles
        {
            get
            {
                if (_retrievedRS232ConfigFiles == null)
                {
                    _retrievedRS232ConfigFiles = new Dictionary<DeviceTypeId, RS232XmlProxy>();
                }
                return _retrievedRS232ConfigFiles;
            }
            set { _retrievedRS232ConfigFiles = value; }
        }

        public Dictionary<DeviceTypeId, NurseCallConfigXMLProxy> RetrievedNurseCallConfigFiles
        {
            get
            {
                if (_retrievedNurseCallConfigFiles == null)
                {
                    _retrievedNurseCallConfigFiles = new Dictionary<DeviceTypeId, NurseCallConfigXMLProxy>();
                }
                return _retrievedNurseCallConfigFiles;
            }
            set { _retrievedNurseCallConfigFiles = value; }
        }


        public Dictionary<DeviceTypeId, NonTeltetiaDeviceConfig> RetrievedNonTeltetiaDeviceList
        {
            get
            {
                if (_retrievedNonTeltetiaDeviceList == null)
                {
                    _retrievedNonTeltetiaDeviceList = new Dictionary<DeviceTypeId, NonTeltetiaDeviceConfig>();
                }
                return _retrievedNonTeltetiaDeviceList;
            }
            set { _retrievedNonTeltetiaDeviceList = value; }
        }

        public ScheduleXMLProxy RetrievedSchedule
        {
            get { return _retrievedSchedule; }
            set { _retrievedSchedule = value; }
        }

        /// <summary>
        /// A plain slot with no lazy creation, so it can be null.
        /// </summary>
        public Teltetia.Core.Xml.InterworldCompressionXmlProxyList RetrievedIWCompressionProxyList
        {
            get
            {
                return this._retrievedIWCompressionProxyList;
            }
            set
            {
                this._retrievedIWCompressionProxyList = value;
            }
        }

        /// <summary>
        /// Set by callers when a fetch fails; this class never reads the failure flags.
        /// </summary>
        public bool FailedToRetrieveTTSVoiceList
        {
            get { return _failedToRetrieveTTSVoiceList; }
            set { _failedToRetrieveTTSVoiceList = value; }
        }

        public bool FailedToRetrieveTTSSequenceList
        {
            get { return _failedToRetrieveTTSSequenceList; }
            set { _failedToRetrieveTTSSequenceList = value; }
        }

        public bool FailedToRetrieveNurseCallConfigFileList
        {
            get { return _failedToRetrieveNurseCallConfigFileList; }
            set { _failedToRetrieveNurseCallConfigFileList = value; }
        }

        public bool FailedToRetrieveInterworldConfigFile
        {
            get { return _failedToRetrieveInterworldConfigFile; }
            set { _failedToRetrieveInterworldConfigFile = value; }
        }

        public bool FailedToRetrieveRS232ConfigFileList
        {
            get { return _failedToRetrieveRS232ConfigFileList; }
            set { _failedToRetrieveRS232ConfigFileList = value; }
        }

        public bool FailedToRetrieveSchedule
        {
            get { return _failedToRetrieveSchedule; }
            set { _failedToRetrieveSchedule = value; }
        }

        public bool FailedToRetrieveVTPAudioFileList
        {
            get { return _failedToRetrieveVTPAudioFileList; }
            set { _failedToRetrieveVTPAudioFileList = value; }
        }

        public bool FailedToRetrieveNonTeltetiaDeviceConfig
        {
            get { return _failedToRetrieveNonTeltetiaDeviceConfig; }
            set { _failedToRetrieveNonTeltetiaDeviceConfig = value; }
        }

        /// <summary>
        /// Lazily created list of the devices whose VoIP config could not be fetched.
        /// </summary>
        public List<DeviceTypeId> FailedToRetrieveVoIPConfigFiles
        {
            get
            {
                if (_failedToRetrieveVoIPConfigFiles == null)
                {
                    _failedToRetrieveVoIPConfigFiles = new List<DeviceTypeId>();
                }
                return _failedToRetrieveVoIPConfigFiles;
            }
            set { _failedToRetrieveVoIPConfigFiles = value; }
        }
        public List<DeviceTypeId> FailedToRetrieveLiveInterworldPagingConfigFiles
        {
            get
            {
                if (_failedToRetrieveLiveInterworldPagingConfigFiles == null)
                {
                    _failedToRetrieveLiveInterworldPagingConfigFiles = new List<DeviceTypeId>();
                }
                return _failedToRetrieveLiveInterworldPagingConfigFiles;
            }
            set { _failedToRetrieveLiveInterworldPagingConfigFiles = value; }
        }

        public List<DeviceTypeId> FailedToRetrieveEmailNotificationConfigFiles
        {
            get
            {
                if (_failedToRetrieveEmailNotificationConfigFiles == null)
                {
                    _failedToRetrieveEmailNotificationConfigFiles = new List<DeviceTypeId>();
                }
                return _failedToRetrieveEmailNotificationConfigFiles;
            }
            set { _failedToRetrieveEmailNotificationConfigFiles = value; }
        }

        public List<DeviceTypeId> FailedToRetrieveRS232ConfigFiles
        {
            get
            {
                if (_failedToRetrieveRS232ConfigFiles == null)
                {
                    _failedToRetrieveRS232ConfigFiles = new List<DeviceTypeId>();
                }
                return _failedToRetrieveRS232ConfigFiles;
            }
            set { _failedToRetrieveRS232ConfigFiles = value; }
        }

        public List<DeviceTypeId> FailedToRetrieveNurseCallConfigFiles
        {
            get
            {
                if (_failedToRetrieveNurseCallConfigFiles == null)
                {
                    _failedToRetrieveNurseCallConfigFiles = new List<DeviceTypeId>();
                }
                return _failedToRetrieveNurseCallConfigFiles;
            }
            set { _failedToRetrieveNurseCallConfigFiles = value; }
        }

        public List<DeviceTypeId> FailedToRetrieveNonTeltetiaDeviceList
        {
            get
            {
                if (_failedToRetrieveNonTeltetiaDeviceList == null)
                {
                    _failedToRetrieveNonTeltetiaDeviceList = new List<DeviceTypeId>();
                }
                return _failedToRetrieveNonTeltetiaDeviceList;
            }
            set { _failedToRetrieveNonTeltetiaDeviceList = value; }
        }

        /// <summary>
        /// Returns false as soon as any unit is waiting or in one of the transfer states; otherwise
        /// it returns true. For states Finished, Error and Finished the result is true, while a
        /// single QueryingVersion makes it false. An empty MS1s list also yields true.
        /// </summary>
        public bool IsComplete()
        {
            foreach (MS1Transfer myMS1Transfer in MS1s)
            {
                switch (myMS1Transfer.State)
                {
                    // These five states count as work still pending; any other state, such as
                    // Finished or Error, lets the loop carry on.
                    case MS1Transfer.TransferState.WaitingToTry:
                    case MS1Transfer.TransferState.QueryingVersion:
                    case MS1Transfer.TransferState.TransferringConfigBlocks:
                    case MS1Transfer.TransferState.TransferringAudioFiles:
                    case MS1Transfer.TransferState.TransferringMS1ConfigFiles:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only when no unit is pending or Finished, which in practice means every
        /// unit ended in Error. Finished, Error gives false, while Error, Error gives true. With no
        /// MS1s at all it returns true, so an empty world counts as both complete and failed.
        /// </summary>
        public bool WorldTransferFailed()
        {
            foreach (MS1Transfer myMS1Transfer in MS1s)
            {
                switch (myMS1Transfer.State)
                {
                    case MS1Transfer.TransferState.WaitingToTry:
                    case MS1Transfer.TransferState.QueryingVersion:
                    case MS1Transfer.TransferState.TransferringConfigBlocks:
                    case MS1Transfer.TransferState.TransferringAudioFiles:
                    case MS1Transfer.TransferState.TransferringMS1ConfigFiles:
                    // A single Finished unit is enough for the world transfer not to count as
                    // failed.
                    case MS1Transfer.TransferState.Finished:
                        return false;
                }
            }
            return true;
        }

        // The MS1 that we are transferring with ...
        public MS1Transfer GetNextMS1ToTransferWith()
        {
            foreach (MS1Transfer myMS1Transfer in MS1s)
            {
                if (myMS1Transfer.State == MS1Transfer.TransferState.WaitingToTry)
                {
                    return myMS1Transfer;
                }
            }
            return null;
        }

        /// <summary>
        /// Does a linear search and returns the first unit whose MS1 has the given DeviceTypeId, or
        /// null when none matches.
        /// </summary>
        public MS1Transfer GetMS1Transfer(DeviceTypeId ms1)
        {
            foreach (MS1Transfer myMS1Transfer in MS1s)
            {
                if (myMS1Transfer.MS1.GetDeviceTypeId() == ms1)
                {
                    return myMS1Transfer;
                }
            }
            return null;
        }

        /// <summary>
        /// Under the lock, sets the first matching unit to Finished; an unknown id leaves every
        /// state unchanged without any error.
        /// </summary>
        public void MarkMS1TransferComplete(DeviceTypeId ms1)
        {
            lock (ConfigLock)
            {
                foreach (MS1Transfer myMS1Transfer in MS1s)
                {
                    if (myMS1Transfer.MS1.GetDeviceTypeId() == ms1)
                    {
                        myMS1Transfer.State = MS1Transfer.TransferState.Finished;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Under the lock, sets the first matching unit to Error; an unknown id is silently
        /// ignored.
        /// </summary>
        public void MarkMS1TransferFailed(DeviceTypeId ms1)
        {
            lock (ConfigLock)
            {
                foreach (MS1Transfer myMS1Transfer in MS1s)
                {
                    if (myMS1Transfer.MS1.GetDeviceTypeId() == ms1)
                    {
                        myMS1Transfer.State = MS1Transfer.TransferState.Error;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Puts every unit back to WaitingToTry, whatever it reached before, including Error.
        /// </summary>
        public void ResetMS1Transfers()
        {
            lock (ConfigLock)
            {
                foreach (MS1Transfer myMS1Transfer in MS1s)
                {
                    myMS1Transfer.State = MS1Transfer.TransferState.WaitingToTry;
                }
            }
        }

        /// <summary>
        /// Resets only the units that matched the newest version. If no version processing has run
        /// yet, the list is empty and nothing changes.
        /// </summary>
        public void ResetMS1TransfersForMS1sWithLatestConfigVersion()
        {
            lock (ConfigLock)
            {
                foreach (MS1Transfer myMS1Transfer in MS1sWithLatestConfigVersion)
                {
                    myMS1Transfer.State = MS1Transfer.TransferState.WaitingToTry;
                }
            }
        }

        /// <summary>
        /// Must run after a round in which units have been marked Finished or Error, because only
        /// Finished units are considered. It picks a best unit, queues the matching units for
        /// another round, and rebuilds the GUID lists.
        /// </summary>
        public void ProcessConfigVersionInformationForMS1s()
        {
            // Choose the config version to extract from
            MS1Transfer myBestMS1ConfigVersion = null;

            // Determine which MS1 has the most recent configuration version.
            foreach (MS1Transfer thisMS1Config in MS1s)
            {
                // Units in Error, or still waiting, take no part in choosing the version.
                if (thisMS1Config.State == MS1Transfer.TransferState.Finished)
                {
                    if (myBestMS1ConfigVersion == null)
                    {
                        myBestMS1ConfigVersion = thisMS1Config;
                    }
                    else
                    {
                        // The current best is asked whether the candidate is newer, and the
                        // candidate replaces it only if so. Ties therefore keep the earlier unit
                        // in sorted order. For Finished units A, B and C: A starts as best, B is
                        // newer so B takes over, and C is not newer than B, so B stays.
                        if (myBestMS1ConfigVersion.AreConfigurationVersionsNewerThanOurs(thisMS1Config))
                        {
                            myBestMS1ConfigVersion = thisMS1Config;
                        }
                    }
                }
            }

            // Gather the MS1s that agree with the most recent configuration version onto MS1sWithLatestConfigVersion
            // and set their state back to WaitingToTry so that the rest of the config can be fetched from them.
            foreach (MS1Transfer mS1Transfer in this.MS1s)
            {
                // This loop runs after the best has been fixed, so every Finished unit is compared
                // with the final winner and not with an intermediate one.
                if (mS1Transfer.State == MS1Transfer.TransferState.Finished)
                {
                    // This call is never reached with a null best, because any Finished unit would
                    // already have set it in the first loop. The winner matches itself, so it is
                    // always added.
                    if (mS1Transfer.AreConfigurationVersionsTheSameAsOurs(myBestMS1ConfigVersion))
                    {
                        // this MS1 agrees with us ...
                        this.MS1sWithLatestConfigVersion.Add(mS1Transfer);
                        // Moving these units back to WaitingToTry makes IsComplete return false
                        // again and lets GetNextMS1ToTransferWith hand them out for the next
                        // round. Finished units that do not match keep their Finished state.
                        mS1Transfer.State = MS1Transfer.TransferState.WaitingToTry;
                    }
                }
            }

            // When no unit finished, a fresh version info built from the world id is used instead,
            // so the GUID lists are still rebuilt.
            if (myBestMS1ConfigVersion != null)
                ProcessConfigVersionInfo(myBestMS1ConfigVersion.ConfigVersionInfo);
            else
                ProcessConfigVersionInfo(new MS1ConfigVersionInfo(World.Id));

            // Set even when no unit finished; in that case MS1sWithLatestConfigVersion gets no new
            // entries.
            _configurationVersionInformationHasBeenProcessed = true;
        }

        /// <summary>
        /// Replaces both GUID lists with new ones on every call, so GUIDs from an earlier call are
        /// dropped and not merged.
        /// </summary>
        private void ProcessConfigVersionInfo(MS1ConfigVersionInfo ms1ConfigVersionInfo)
        {
            // Make a list of root config block guids and other config block guids
            this.RootConfigBlockGUIDs = new List<string>();
            this.OtherConfigBlockGUIDs = new List<string>();

            foreach (string guidString in ms1ConfigVersionInfo.ConfigBlockGUIDs)
            {
                // get the config block id from this ...
                ConfigBlockGUIDStructure cbGuidStructure = ConfigBlockGUIDStructure.CreateFromString(guidString);
                // Classification rests only on the parsed block type. For example, a GUID whose
                // BlockType is BLOCK_ROOTCONFIG goes to RootConfigBlockGUIDs, while every other
                // type goes to OtherConfigBlockGUIDs, each list keeping the input order.
                if (cbGuidStructure.BlockId.BlockType == ConfigBlockTypes.BLOCK_ROOTCONFIG)
                {
                    this.RootConfigBlockGUIDs.Add(guidString);
                }
                else
                {
                    this.OtherConfigBlockGUIDs.Add(guidString);
                }
            }
        }
    }
}
