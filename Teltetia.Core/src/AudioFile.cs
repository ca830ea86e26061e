/*
 * Models the audio files, their links to announcements and page codes, and the XML proxies that
 * save and compare them. AudioFile keeps a relative path, a number and a type. The path also feeds
 * the inherited Name and ToString, so all three always show the same text. Filename is worked out
 * from that path each time it is read and is never stored.
 */
using System;
using System.IO;

using Teltetia.Devices;

namespace Teltetia.Core
{
    [Serializable]
    public class AudioFile : UniverseEntity
    {
        /// <summary>
        /// Starts empty rather than null, so Filename and ToString return an empty string until a
        /// path is set.
        /// </summary>
        private string relativeFilePath = string.Empty;

        private ushort audioFileNo;

        private AudioFileTypes audioFileType;

        public AudioFileTypes AudioFileType
        {
            get { return audioFileType; }
            set { audioFileType = value; }
        }

        public string FilenameAndRelativePath
        {
            get { return relativeFilePath; }
            // Each set also copies the path into Name, so renaming the file renames the entity.
            set
            {
                relativeFilePath = value;
                Name = relativeFilePath;
            }
        }

        public string Filename
        {
            get
            {
                // Drops both the folders and the extension, e.g. "Sounds/chime.wav" gives "chime".
                return Path.GetFileNameWithoutExtension(relativeFilePath);
            }
        }

        public ushort AudioFileNo
        {
            get { return audioFileNo; }
            set { audioFileNo = value; }
        }

        public AudioFile This
        {
            get { return this; }
        }

        public AudioFile()
        {
            // Nothing to do here.
        }

        public override string ToString()
        {
            return FilenameAndRelativePath;
        }
    }
}
