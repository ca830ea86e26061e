/*
 * Gathers per-world configuration extraction results under world ids and merges the audio files
 * those worlds report into one set of downloads for the whole universe. The constructor indexes
 * each WorldConfigExtraction by its World.Id. ProcessConfigVersionInformationForWorlds walks every
 * indexed world once. It keeps the newest VTP user list version it finds, and passes each file in
 * the world's MS1AudioFileList to ProcessRemoteAudioFile. That method folds entries that share a
 * relative path into a single AudioFileToAcquire. The other lists, dictionaries and flags are
 * plain storage for callers. ConfigLock exposes a lock object, but nothing in this class locks on
 * it.
 */
using System.Collections.Generic;
using Teltetia.Core.Xml;
using Teltetia.Gui.Config.Extraction;
using Teltetia.Network;
using Teltetia.Network.AudioFiles;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Config
{
    public class UniverseConfigExtraction
    {
        /// <summary>
        /// Keyed by the World.Id taken in the constructor. Because the key is a byte, at most 256
        /// worlds can be held.
        /// </summary>
        private Dictionary<byte, WorldConfigExtraction> _worldConfigExtractions;

        /// <summary>
        /// Keyed by FilenameAndRelativePath. Unlike the other collection fields it is never created
        /// lazily, so it reads as null until ProcessConfigVersionInformationForWorlds runs or a
        /// caller assigns it.
        /// </summary>
        private Dictionary<string, AudioFileToAcquire> _remoteAudioFilesToRetrieve;
        List<RetrievedAudioFile> _retrievedAudioFiles;


        private List<ConfigBlockAudioFile> _extractedAudioFileConfigBlocks;

        private List<ConfigBlockAudioFile> _audioFileConfigBlocks;
        private List<UniverseConfigBlockToAcquire> _audioFileInfoBlocksToRetrieve;
        private List<UniverseConfigBlockToAcquire> _audioFileInfoBlocksUnableToRetrieve;

        private List<UniverseConfigBlockToAcquire> _universeConfigBlocksToRetrieve;
        private List<UniverseConfigBlockToAcquire> _universeConfigBlocksUnableToRetrieve;


        private Dictionary<string, ConfigBlockBase> _universeConfigBlocks;

        private VTPUserListVersionInfo _etapUserListVersion;
        private ETAPUserListXMLProxy _retrievedVTPUserList;


        private bool _retrieveVTPUserList;
        private bool _failedToRetrieveVTPUserList;

        /// <summary>
        /// Handed out through ConfigLock. No member of this class locks on it, so any serialization
        /// of access to these collections is up to the code that takes ConfigLock.
        /// </summary>
        private object _configBlockListLock = new object();


        /// <summary>
        /// Indexes the given extractions by world id. A null list fails at the foreach, and an
        /// empty list leaves WorldExtractions empty.
        /// </summary>
        public UniverseConfigExtraction(List<WorldConfigExtraction> worldTransfers)
        {
            foreach (WorldConfigExtraction worldTransfer in worldTransfers)
            {
                // Dictionary.Add throws ArgumentException when two extractions share a World.Id,
                // so the constructor rejects duplicate worlds instead of keeping one of them.
                WorldExtractions.Add(worldTransfer.World.Id, worldTransfer);
            }
        }
        #region Public Properties

        /// <summary>
        /// Created empty on first read, so a reader never gets null; assigning null only makes the
        /// next read create a fresh empty list. Every other list and dictionary property in the
        /// class uses this same pattern except RemoteAudioFilesToRetrieve.
        /// </summary>
        public List<RetrievedAudioFile> RetrievedAudioFiles
        {
            get
            {
                if (_retrievedAudioFiles == null)
                {
                    _retrievedAudioFiles = new List<RetrievedAudioFile>();
                }
                return _retrievedAudioFiles;
            }
            set { _retrievedAudioFiles = value; }
        }

        public Dictionary<string, AudioFileToAcquire> RemoteAudioFilesToRetrieve { get { return _remoteAudioFilesToRetrieve; } set { _remoteAudioFilesToRetrieve = value; } }

        public List<UniverseConfigBlockToAcquire> AudioFileConfigBlocksUnableToRetrieve
        {
            get
            {
                if (_audioFileInfoBlocksUnableToRetrieve == null)
                {
                    _audioFileInfoBlocksUnableToRetrieve = new List<UniverseConfigBlockToAcquire>();
                }
                return _audioFileInfoBlocksUnableToRetrieve;
            }
            set { _audioFileInfoBlocksUnableToRetrieve = value; }
        }

        public List<UniverseConfigBlockToAcquire> AudioFileConfigBlocksToRetrieve
        {
            get
            {
                if (_audioFileInfoBlocksToRetrieve == null)
                {
                    _audioFileInfoBlocksToRetrieve = new List<UniverseConfigBlockToAcquire>();
                }
                return _audioFileInfoBlocksToRetrieve;
            }
            set { _audioFileInfoBlocksToRetrieve = value; }
        }

        public List<ConfigBlockAudioFile> AudioFileConfigBlocks
        {
            get
            {
                if (_audioFileConfigBlocks == null)
                {
                    _audioFileConfigBlocks = new List<ConfigBlockAudioFile>();
                }
                return _audioFileConfigBlocks;
            }
            set { _audioFileConfigBlocks = value; }
        }

        public List<ConfigBlockAudioFile> ExtractedAudioFileConfigBlocks
        {
            get
            {
                if (_extractedAudioFileConfigBlocks == null)
                {
                    _extractedAudioFileConfigBlocks = new List<ConfigBlockAudioFile>();
                }
                return _extractedAudioFileConfigBlocks;
            }
            set { _extractedAudioFileConfigBlocks = value; }
        }

        public List<UniverseConfigBlockToAcquire> UniverseBlocksToRetrieve
        {
            get
            {
                if (_universeConfigBlocksToRetrieve == null)
                {
                    _universeConfigBlocksToRetrieve = new List<UniverseConfigBlockToAcquire>();
                }
                return _universeConfigBlocksToRetrieve;
            }
            set { _universeConfigBlocksToRetrieve = value; }
        }

        public List<UniverseConfigBlockToAcquire> UniverseBlocksUnableToRetrieve
        {
            get
            {
                if (_universeConfigBlocksUnableToRetrieve == null)
                {
                    _universeConfigBlocksUnableToRetrieve = new List<UniverseConfigBlockToAcquire>();
                }
                return _universeConfigBlocksUnableToRetrieve;
            }
            set { _universeConfigBlocksUnableToRetrieve = value; }
        }

        public Dictionary<string, ConfigBlockBase> ExtractedUniverseBlocks
        {
            get
            {
                if (_universeConfigBlocks == null)
                {
                    _universeConfigBlocks = new Dictionary<string, ConfigBlockBase>();
                }
                return _universeConfigBlocks;
            }
            set { _universeConfigBlocks = value; }
        }

        public Dictionary<byte, WorldConfigExtraction> WorldExtractions
        {
            get
            {
                if (_worldConfigExtractions == null)
                {
                    _worldConfigExtractions = new Dictionary<byte, WorldConfigExtraction>();
                }
                return _worldConfigExtractions;
            }
            // The setter is private, but the dictionary returned by the getter is mutable, so
            // callers can still add or remove worlds through it.
            private set { _worldConfigExtractions = value; }
        }

        /// <summary>
        /// ProcessConfigVersionInformationForWorlds writes this property. Nothing in this class
        /// reads or writes the three members that follow it.
        /// </summary>
        public VTPUserListVersionInfo VTPUserListVersion { get { return _etapUserListVersion; } set { _etapUserListVersion = value; } }
        public bool FailedToRetrieveVTPUserList { get { return _failedToRetrieveVTPUserList; } set { _failedToRetrieveVTPUserList = value; } }
        public bool RetrieveVTPUserList { get { return _retrieveVTPUserList; } set { _retrieveVTPUserList = value; } }
        public ETAPUserListXMLProxy RetrievedVTPUserList { get { return _retrievedVTPUserList; } set { _retrievedVTPUserList = value; } }
        #endregion Public Properties

        public object ConfigLock { get { return _configBlockListLock; } }

        /// <summary>
        /// Because the retrieval of audio data is processed on an MS1-by-MS1 basis a scenario could occur where different versions of the same global resource
        /// is being retrieved from different MS1s.  For example if version 29 of "Message 1.wav" was uploaded to one MS1 and only version
        /// 28 of that same file to another MS1 then there would be two versions of that file to retrieve.  We need to make sure that we use the newest version,
        /// so this method will go through each MS1 in each world and compare the date of the configuration files.  The latest configuration files in each world will
        /// be integrated with the audio data that was built using the latest files.
        ///  
        ///  Also, all preambles, emergency announcements, voip prompts, and recorded announcements are stored at the world level, and the configuration at the universe
        ///  level, so you only need to process the version information for the configs at this point.
        /// </summary>
        public void ProcessConfigVersionInformationForWorlds()
        {
            // A new dictionary is made on every call, so entries from an earlier run are dropped
            // rather than merged. The old instance is not cleared, so anyone still holding it
            // keeps its old contents.
            RemoteAudioFilesToRetrieve = new Dictionary<string, AudioFileToAcquire>();
            // Reset so that the chosen version comes only from the worlds seen in this run.
            VTPUserListVersion = null;
            foreach (WorldConfigExtraction worldConfigExtraction in WorldExtractions.Values)
            {
                // A world with no MS1 at the latest config version adds nothing to the user list
                // version, but it can still add audio files further down.
                if (worldConfigExtraction.MS1sWithLatestConfigVersion.Count > 0)
                {

                    // Only the first MS1 in the list is read; later entries never affect the user
                    // list version.
                    MS1Transfer ms1Transfer = worldConfigExtraction.MS1sWithLatestConfigVersion[0];
                    // The first seen value is taken even when it is null, and later non-null
                    // values replace it only when IsNewerThan says they are newer. Example: worlds
                    // giving v1, then null, then a newer v2 leave v1, then v1, then v2. If the
                    // first world gives null, the next world's value is taken as is, whatever it
                    // is.
                    if (VTPUserListVersion == null)
                    {
                        VTPUserListVersion = ms1Transfer.VTPUserListVersionInfo;
                    }
                    else if (ms1Transfer.VTPUserListVersionInfo != null)
                    {
                        if (ms1Transfer.VTPUserListVersionInfo.IsNewerThan(VTPUserListVersion))
                        {
                            VTPUserListVersion = ms1Transfer.VTPUserListVersionInfo;
                        }
                    }
                }
                // A world without an audio file list adds no files, though it may already have set
                // the user list version above.
                if (worldConfigExtraction.MS1AudioFileList != null)
                {
                    // Built once per world from the list's header fields. The same instance is
                    // passed for every file of that world, so all of them carry one version.
                    ConfigFileVersion ms1AudioFileListVersion = new ConfigFileVersion(
                        new ConfigId(worldConfigExtraction.MS1AudioFileList.SourceMachine,
                        worldConfigExtraction.MS1AudioFileList.ProjectCreationTime,
                        worldConfigExtraction.MS1AudioFileList.ProjectCompilationTime,
                        worldConfigExtraction.MS1AudioFileList.WasCreatedInAReleaseVersion,
                        worldConfigExtraction.MS1AudioFileList.GUIVersionNumber),
                        worldConfigExtraction.MS1AudioFileList.DateOfGeneration);

                    // All four categories go through the same merge, keyed only by path. A path
                    // listed in two categories therefore ends up in one entry, the same as if it
                    // had come from two worlds.
                    foreach (RemoteAudioFile preamble in worldConfigExtraction.MS1AudioFileList.Preambles)
                    {
                        ProcessRemoteAudioFile(worldConfigExtraction, ms1AudioFileListVersion, preamble);
                    }

                    foreach (RemoteAudioFile recordedAnnouncement in worldConfigExtraction.MS1AudioFileList.RecordedAnnouncements)
                    {
                        ProcessRemoteAudioFile(worldConfigExtraction, ms1AudioFileListVersion, recordedAnnouncement);
                    }

                    foreach (RemoteAudioFile emergencyAnnouncement in worldConfigExtraction.MS1AudioFileList.EmergencyAnnouncements)
                    {
                        ProcessRemoteAudioFile(worldConfigExtraction, ms1AudioFileListVersion, emergencyAnnouncement);
                    }

                    foreach (RemoteAudioFile voipPrompt in worldConfigExtraction.MS1AudioFileList.VOIPPrompts)
                    {
                        ProcessRemoteAudioFile(worldConfigExtraction, ms1AudioFileListVersion, voipPrompt);
                    }
                }

            }
        }

        /// <summary>
        /// Merges by FilenameAndRelativePath, using the dictionary's default string comparison,
        /// which is ordinal and case-sensitive; "A.wav" and "a.wav" stay separate. Example: "a.wav"
        /// listed by world 1 and then by world 2 gives one entry, built from world 1's
        /// RemoteAudioFile and version. AddAdditionalWorld then adds world 2 and its version to
        /// that entry. World 2's RemoteAudioFile object is not passed on.
        /// </summary>
        private void ProcessRemoteAudioFile(WorldConfigExtraction worldConfigExtraction, ConfigFileVersion ms1AudioFileListVersion, RemoteAudioFile remoteAudioFile)
        {
            if (RemoteAudioFilesToRetrieve.ContainsKey(remoteAudioFile.FilenameAndRelativePath))
            {
                RemoteAudioFilesToRetrieve[remoteAudioFile.FilenameAndRelativePath].AddAdditionalWorld(worldConfigExtraction, ms1AudioFileListVersion);
            }
            else
            {
                RemoteAudioFilesToRetrieve.Add(remoteAudioFile.FilenameAndRelativePath, new AudioFileToAcquire(remoteAudioFile, ms1AudioFileListVersion, worldConfigExtraction));
            }
        }
    }
}
