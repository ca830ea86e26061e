/*
 * Places an audio file at a position within a page code. IsEqual compares the file and the
 * position but not the base entity fields, and the copy constructor produces a second entry that
 * shares the same AudioFile object.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class PageCodeAudioFile : UniverseEntity
    {
        private AudioFile audioFile;

        private int order;

        public AudioFile AudioFile
        {
            get { return audioFile; }
            set { audioFile = value; }
        }

        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// other must not be null. The file is compared with the != operator and the position by
        /// value.
        /// </summary>
        public bool IsEqual(PageCodeAudioFile other)
        {
            if (this.audioFile != other.audioFile)
                return false;

            if (this.order != other.order)
                return false;

            return true;
        }

        public PageCodeAudioFile()
        {
        }

        /// <summary>
        /// Copies only the file reference and the order. Base entity fields start fresh, so the
        /// copy is a new entity that points at the same AudioFile.
        /// </summary>
        public PageCodeAudioFile(PageCodeAudioFile other)
        {
            this.audioFile = other.audioFile;
            this.order = other.order;
        }
    }
}
