/*
 * Holds audio files and looks one up by primary key. The constructor is internal, so only this
 * assembly can create the collection.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class AudioFileCollection : BaseList<AudioFile>
    {
        internal AudioFileCollection()
        {
            // Nothing to do here
        }

        /// <summary>
        /// Scans the list in order and returns the first file whose PrimaryKey matches, or null
        /// when none does or the list is empty.
        /// </summary>
        public AudioFile FindByPrimaryKey(int audioFilePrimaryKey)
        {
            foreach (AudioFile relativeFilePath in this)
            {
                if (relativeFilePath.PrimaryKey == audioFilePrimaryKey)
                    return relativeFilePath;
            }

            return null;
        }
    }
}
