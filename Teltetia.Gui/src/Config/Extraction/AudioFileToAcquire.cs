using System.Collections.Generic;
using Teltetia.Gui.AudioFiles;
using Teltetia.Network.AudioFiles;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Config.Extraction
{
    /// <summary>
    /// Class AudioFileToAcquire.
    /// </summary>
    public class AudioFileToAcquire
    {
        /// <summary>
        /// The being acquired.
        /// </summary>
        private bool _beingAcquired;
        /// <summary>
        /// The remote audio file
        /// </summary>
        private RemoteAudioFile _remoteAudioFile;
        /// <summary>
        /// The audio file list version
        /// </summary>
        private ConfigFileVersion _audioFileListVersion;
        /// <summary>
        /// The worlds with audio file.
        /// </summary>
        private Dictionary<byte, WorldConfigExtraction> _worldsWithAudioFile;

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioFileToAcquire" /> class.
        /// </summary>
        /// <param name="remoteAudioFile">The remote audio file.</param>
        /// <param name="audioFileListVersion">The audio file list version.</param>
        /// <param name="worldConfigExtraction">The world configuration extraction.</param>
        public AudioFileToAcquire(RemoteAudioFile remoteAudioFile, ConfigFileVersion audioFileListVersion, WorldConfigExtraction worldConfigExtraction)
        {
            // The first world goes through AddAdditionalWorld so the version rule below also sets
            // AudioFileListVersion; assigning the version directly would leave the world
            // dictionary empty.
            RemoteAudioFile = remoteAudioFile;
            AddAdditionalWorld(worldConfigExtraction, audioFileListVersion);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [being acquired].
        /// </summary>
        /// <value><c>true</c> if [being acquired]; otherwise, <c>false</c>.</value>
        public bool BeingAcquired
        {
            get { return _beingAcquired; }
            set { _beingAcquired = value; }
        }

        /// <summary>
        /// Gets or sets the remote audio file.
        /// </summary>
        /// <value>The remote audio file.</value>
        public RemoteAudioFile RemoteAudioFile
        {
            get { return _remoteAudioFile; }
            set { _remoteAudioFile = value; }
        }

        /// <summary>
        /// Gets or sets the worlds with audio file.
        /// </summary>
        /// <value>The worlds with audio file.</value>
        public Dictionary<byte, WorldConfigExtraction> WorldsWithAudioFile
        {
            // Created on first read so callers never get null, even after the setter has been
            // given null.
            get
            {
                if (_worldsWithAudioFile == null)
                {
                    _worldsWithAudioFile = new Dictionary<byte, WorldConfigExtraction>();
                }
                return _worldsWithAudioFile;
            }
            set { _worldsWithAudioFile = value; }
        }

        /// <summary>
        /// Gets the audio file list version.
        /// </summary>
        /// <value>The audio file list version.</value>
        public ConfigFileVersion AudioFileListVersion
        {
            get { return _audioFileListVersion; }
            private set { _audioFileListVersion = value; }
        }

        /// <summary>
        /// Adds the additional world.
        /// </summary>
        /// <param name="worldConfigExtraction">The world configuration extraction.</param>
        /// <param name="audioFileListVersion">The audio file list version.</param>
        public void AddAdditionalWorld(WorldConfigExtraction worldConfigExtraction, ConfigFileVersion audioFileListVersion)
        {
            // World.Id is read before any check, so a null extraction or world throws before
            // anything is changed.
            byte worldId = worldConfigExtraction.World.Id;

            // A newer audio file list version supersedes every world recorded so far: they are
            // dropped and only this world is kept. Example: worlds 1 and 2 are held at version A
            // and world 3 arrives at newer version B, leaving only world 3 with version B. The
            // null check makes the first call always take this branch.
            if (AudioFileListVersion == null || audioFileListVersion.IsNewerThan(AudioFileListVersion))
            {
                WorldsWithAudioFile.Clear();
                WorldsWithAudioFile.Add(worldId, worldConfigExtraction);
                AudioFileListVersion = audioFileListVersion;
            }
            else if (AudioFileListVersion.HasTheSameVersionAs(audioFileListVersion) && !WorldsWithAudioFile.ContainsKey(worldId))
            {
                // A world with the same version is added once. An older version is ignored, so the
                // dictionary only ever holds worlds at the newest version seen.
                WorldsWithAudioFile.Add(worldId, worldConfigExtraction);
            }
        }
    }
}
