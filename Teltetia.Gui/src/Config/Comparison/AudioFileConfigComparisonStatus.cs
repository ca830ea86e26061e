using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Config.Extraction;
using Teltetia.Network.Config;
using System;

namespace Teltetia.Gui.Config.Comparison
{
    /// <summary>
    /// Class AudioFileConfigComparisonStatus. Stores the results of comparison between the local
    /// configblock and audio file and a remote (networked) configblock and audio file.
    /// </summary>
    public class AudioFileConfigComparisonStatus
    {
        /// <summary>
        /// The result of comparing the local and remote audio files.
        /// </summary>
        private AudioFileStatus _audioFileStatus;
        /// <summary>
        /// The config status
        /// </summary>
        private ConfigComparisonStatus _configStatus;
        /// <summary>
        /// The import action
        /// </summary>
        private ConfigImportActionTypes _importAction;
        /// <summary>
        /// The compilation time of the local audio file (if there is one)
        /// </summary>
        private DateTime _compilationTime;
        /// <summary>
        /// The remote audio file
        /// </summary>
        private AudioFileToAcquire _remoteAudioFile;
        /// <summary>
        /// The local config block
        /// </summary>
        private ConfigBlockAudioFile _configBlock;
        /// <summary>
        /// The unique identifier
        /// </summary>
        private ConfigBlockGUIDStructure _rawAudioConfigBlockGUID;

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioFileConfigComparisonStatus" /> class.
        /// </summary>
        /// <param name="audioFileStatus">The audio file status.</param>
        /// <param name="configBlock">The config block.</param>
        /// <param name="rawAudioBlockGUID">The raw audio block unique identifier.</param>
        /// <param name="configStatus">The config status.</param>
        /// <param name="importAction">The import action.</param>
        /// <param name="compilationTime">The compilation time.</param>
        public AudioFileConfigComparisonStatus(AudioFileStatus audioFileStatus, ConfigBlockAudioFile configBlock,
            ConfigBlockGUIDStructure rawAudioBlockGUID,
            ConfigComparisonStatus configStatus,
            ConfigImportActionTypes importAction,
            DateTime compilationTime)
        {
            // This constructor is for the local config block side. AudioFileToAcquire stays null,
            // so the file name is taken from the config block.
            _audioFileStatus = audioFileStatus;
            _configBlock = configBlock;
            _configStatus = configStatus;
            _importAction = importAction;
            _compilationTime = compilationTime;
            _rawAudioConfigBlockGUID = rawAudioBlockGUID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioFileConfigComparisonStatus" /> class.
        /// </summary>
        /// <param name="audioFileStatus">The audio file status.</param>
        /// <param name="remoteAudioFile">The remote audio file.</param>
        /// <param name="configStatus">The config status.</param>
        /// <param name="importAction">The import action.</param>
        /// <param name="compilationTime">The compilation time.</param>
        public AudioFileConfigComparisonStatus(AudioFileStatus audioFileStatus,
            AudioFileToAcquire remoteAudioFile,
            ConfigComparisonStatus configStatus,
            ConfigImportActionTypes importAction,
            DateTime compilationTime)
        {
            // This constructor is for the remote file side. NetworkConfigBlock and
            // RawAudioConfigBlockGUID stay null unless they are set later.
            _audioFileStatus = audioFileStatus;
            _remoteAudioFile = remoteAudioFile;
            _configStatus = configStatus;
            _importAction = importAction;
            _compilationTime = compilationTime;
        }

        /// <summary>
        /// Gets or sets the config comparison status.
        /// </summary>
        /// <value>The config comparison.</value>
        public ConfigComparisonStatus ConfigComparison
        {
            get { return _configStatus; }
            set { _configStatus = value; }
        }

        /// <summary>
        /// Gets or sets the audio file status of the local audio file on this machine.
        /// </summary>
        /// <value>The local audio file status.</value>
        public AudioFileStatus LocalAudioFileStatus
        {
            get { return _audioFileStatus; }
            set { _audioFileStatus = value; }
        }

        /// <summary>
        /// Gets or sets the import action for the config block.
        /// </summary>
        /// <value>The import action.</value>
        public ConfigImportActionTypes ImportAction
        {
            get { return _importAction; }
            set { _importAction = value; }
        }

        /// <summary>
        /// Gets the audio file name and relative path.
        /// </summary>
        /// <value>The name of the audio file.</value>
        public string AudioFileNameAndRelativePath
        {
            get
            {
                // The remote file is preferred whenever it is set. If neither it nor
                // NetworkConfigBlock is set, the fallback dereference throws
                // NullReferenceException.
                if (AudioFileToAcquire != null)
                {
                    return AudioFileToAcquire.RemoteAudioFile.FilenameAndRelativePath;
                }
                return NetworkConfigBlock.FilenameAndRelativePath;
            }
        }

        /// <summary>
        /// Gets the compilation time.
        /// </summary>
        /// <value>The compilation time.</value>
        public DateTime CompilationTime
        {
            // Fixed at construction; there is no setter.
            get { return _compilationTime; }
        }

        /// <summary>
        /// Gets or sets the config block.
        /// </summary>
        /// <value>The network config block.</value>
        public ConfigBlockAudioFile NetworkConfigBlock
        {
            get { return _configBlock; }
            set { _configBlock = value; }
        }

        /// <summary>
        /// Gets or sets the raw audio configuration block unique identifier.
        /// </summary>
        /// <value>The raw audio configuration block unique identifier.</value>
        public ConfigBlockGUIDStructure RawAudioConfigBlockGUID
        {
            get { return _rawAudioConfigBlockGUID; }
            set { _rawAudioConfigBlockGUID = value; }
        }

        /// <summary>
        /// Gets or sets the audio file to acquire.
        /// </summary>
        /// <value>The remote audio file.</value>
        public AudioFileToAcquire AudioFileToAcquire
        {
            get { return _remoteAudioFile; }
            set { _remoteAudioFile = value; }
        }
    }
}
