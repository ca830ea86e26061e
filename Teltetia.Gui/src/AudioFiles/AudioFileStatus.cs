using System;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Network.AudioFiles;
using Teltetia.AudioFiles;
using System.Collections.Generic;
using System.IO;

namespace Teltetia.Gui.AudioFiles
{
    /// <summary>
    /// Audio File Locations.
    /// </summary>
    public enum AudioFileLocation
    {
        /// <summary>
        /// Missing makes LengthInBytes and LengthInMilliseconds return LengthUnavailable without
        /// reading the repository.
        /// </summary>
        Missing,
        LocalOnly,
        RemoteOnly,
        LocalAndRemote
    }

    /// <summary>
    /// Encapsulates the state of an audio file.
    /// </summary>
    public class AudioFileStatus
    {
        private string _fileNameAndPath;
        private string _textAssociation;
        private AudioFileLocation _location;
        private AudioFileTypes _audioFileType;
        private List<World> _worldsUsedIn;

        /// <summary>
        /// Invalid length says we don't know.
        /// </summary>
        public const int InvalidLength = -1;

        /// <summary>
        /// Length zero says we know, but it's zero.
        /// </summary>
        public const int LengthUnavailable = 0;

        /// <summary>
        /// InvalidLength (-1) marks a length not yet read; the getters load it on first use and
        /// cache it.
        /// </summary>
        private int _lengthInMilliseconds = InvalidLength;
        private int _lengthInBytes = InvalidLength;
        private AudioFileDescription mAudioFileDescription;

        /// <summary>
        /// The constructor for the audio file status.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="filenameAndPath">The filename and relative path from the root repository directory.</param>
        /// <param name="location">The location of the file.</param>
        public AudioFileStatus(AudioFileTypes type, string filenameAndPath, AudioFileLocation location)
        {
            AudioFileType = type;
            FilenameAndRelativePath = filenameAndPath;

            Location = location;

            // A null wave file leaves the text association null and the length at InvalidLength,
            // so the getter retries the read later.
            TeltetiaWaveFile teltetiaWave = AudioFileService.GetTeltetiaWaveFile(FilenameAndRelativePath);
            if(teltetiaWave != null )
            {
                _textAssociation = AudioFileService.GetAudioFileTextAssociation(teltetiaWave);
                _lengthInMilliseconds = AudioFileService.GetRepositoryAudioFileLengthInMilliseconds(teltetiaWave);
            }
            
        }
        /// <summary>
        /// Constructor for the Audio File Status.
        /// </summary>
        /// <param name="audioFileType">The type of the file.</param>
        /// <param name="filenameAndPath">The path and filename of the file.</param>
        /// <param name="location">The file's location.</param>
        /// <param name="textAssociation">A text string attached to the file.</param>
        /// <param name="lengthInMilliseconds">The length of the file in millisecnds.</param>
        public AudioFileStatus(AudioFileTypes audioFileType, string filenameAndPath, AudioFileLocation location, string textAssociation, int lengthInMilliseconds)
        {
            // This overload writes the fields directly and never reads the repository, so the
            // given length is cached as is.
            _audioFileType = audioFileType;
            _fileNameAndPath = filenameAndPath;
            _location = location;
            _textAssociation = textAssociation;
            _lengthInMilliseconds = lengthInMilliseconds;
        }

        /// <summary>
        /// Returns this object.
        /// </summary>
        public AudioFileStatus This
        {
            get { return this; }
        }

        /// <summary>
        /// The file location.
        /// </summary>
        public AudioFileLocation Location
        {
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// The filename associated with the audio file.
        /// </summary>
        public string FilenameAndRelativePath
        {
            get { return _fileNameAndPath; }
            set { _fileNameAndPath = value; }
        }

        /// <summary>
        /// The just the filename of the filename and relative path.
        /// </summary>
        public string Filename
        {
            get { return Path.GetFileName(_fileNameAndPath); }          
        }

        /// <summary>
        /// Strips the type's root directory and leading backslashes from the relative path.
        /// Example: "Preambles\Site\a.wav" with root "Preambles" gives "Site\a.wav". An unmatched
        /// root or a type with no root returns the path unchanged.
        /// </summary>
        public string FilenameAndPartialRelativePath
        {
            get
            {
                var filenameAndPartialRelativePath = _fileNameAndPath;

                var rootDir = string.Empty;

                switch (AudioFileType)
                {
                    case AudioFileTypes.EmergencyAnnouncements:
                        rootDir = AudioFileService.EmergencyAnnouncementsRootDirectory;
                        break;
                    case AudioFileTypes.Preambles:
                        rootDir = AudioFileService.PreamblesRootDirectory;
                        break;
                    case AudioFileTypes.RecordedAnnouncements:
                        rootDir = AudioFileService.RecordedAnnouncementsRootDirectory;
                        break;
                    case AudioFileTypes.TelephonePrompts:
                        rootDir = AudioFileService.VOIPPromptsRootDirectory;
                        break;
                    default:
                        break;
                }

                if(rootDir.Length > 0) 
                {
                    // IndexOf finds the first match anywhere in the path, so a root name that also
                    // appears inside a folder name is removed from there.
                    int index = _fileNameAndPath.IndexOf(rootDir);
                    if(index > -1)
                    {
                        filenameAndPartialRelativePath = _fileNameAndPath.Remove(index, rootDir.Length);
                        filenameAndPartialRelativePath = filenameAndPartialRelativePath.TrimStart(new char[]{Path.DirectorySeparatorChar});
                    }
                }

                return filenameAndPartialRelativePath;
            }
        }

        /// <summary>
        /// A text string attached to the file for the file's location.
        /// </summary>
        public string TextAssociation
        {
            get { return _textAssociation; }
            set { _textAssociation = value; }
        }

        /// <summary>
        /// The type of the audio file.
        /// </summary>
        public AudioFileTypes AudioFileType
        {
            get { return _audioFileType; }
            set { _audioFileType = value; }
        }

        /// <summary>
        /// A list of worlds that this file is used in.
        /// </summary>
        public List<World> WorldsUsedIn
        {
            get { return _worldsUsedIn; }
            set { _worldsUsedIn = value; }
        }

        /// <summary>
        /// The full path.
        /// </summary>
        public string FullPath
        {
            // Plain concatenation, so RepositoryPath must end with a separator for the result to
            // be a valid path.
            get { return AudioFileService.RepositoryPath + FilenameAndRelativePath; }
        }

        /// <summary>
        /// Indicates if the file is present on the local system.
        /// </summary>
        public bool IsPresentLocally
        {
            get { return (this.Location == AudioFileLocation.LocalOnly || this.Location == AudioFileLocation.LocalAndRemote); }
        }
        /// <summary>
        /// The length of the file in bytes.
        /// </summary>
        public int LengthInBytes
        {
            get
            {
                // A missing file reports 0 but leaves the cache untouched, so a later Location
                // change reads the real length.
                if (Location == AudioFileLocation.Missing)
                {
                    return LengthUnavailable;
                }
                else
                {
                    // A file that really has 0 bytes is cached as 0 and never read again; only -1
                    // triggers a read.
                    if (_lengthInBytes == InvalidLength)
                    {
                        _lengthInBytes = AudioFileService.GetRepositoryAudioFileLengthInBytes(FilenameAndRelativePath);
                    }
                    return _lengthInBytes;
                }
            }
            private set { _lengthInBytes = value; }
        }

        /// <summary>
        /// The length of the file in milliseconds.
        /// </summary>
        public int LengthInMilliseconds
        {
            get
            {
                if (Location == AudioFileLocation.Missing)
                {
                    return LengthUnavailable;
                }
                else
                {
                    if (_lengthInMilliseconds == InvalidLength)
                    {
                        _lengthInMilliseconds = AudioFileService.GetRepositoryAudioFileLengthInMilliseconds(FilenameAndRelativePath);
                    }
                    return _lengthInMilliseconds;
                }
            }
            private set { _lengthInMilliseconds = value; }
        }

        /// <summary>
        /// Length in seconds.
        /// </summary>
        public float LengthInSeconds
        {
            get
            {
                // Integer milliseconds become float seconds, for example 2500 gives 2.5; a missing
                // file gives 0.
                return LengthInMilliseconds / 1000f;
            }
        }

        /// <summary>
        /// AudioFileDescription
        /// </summary>
        public AudioFileDescription AudioFileDescription
        {
            get
            {
                // Built once from the type and path at first access; later changes to either do
                // not rebuild it.
                if (mAudioFileDescription == null)
                {
                    mAudioFileDescription = new AudioFileDescription(AudioFileType, FilenameAndRelativePath);
                }
                return mAudioFileDescription;
            }
        }


        /// <summary>
        /// To string method.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            return Path.GetFileName(FilenameAndRelativePath);
        }

        /// <summary>
        /// Duplicates the Audio File Status.
        /// </summary>
        /// <returns>AudioFileStatus.</returns>
        public AudioFileStatus Duplicate()
        {

            // The copy rereads text and length from the repository through the first constructor,
            // and does not carry WorldsUsedIn or any TextAssociation set later.
            return new AudioFileStatus(AudioFileType, FilenameAndRelativePath, Location);
        }


    }


}
