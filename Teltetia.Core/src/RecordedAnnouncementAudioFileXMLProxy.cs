/*
 * Saves an announcement audio file as its relative path and playback order instead of an object
 * reference. IsTheSameAs checks a saved entry against a live one, and a missing audio file counts
 * as matching an empty or null path.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class RecordedAnnouncementAudioFileXMLProxy
    {
        private string filenameAndRelativePath;
        private int order;

        public RecordedAnnouncementAudioFileXMLProxy()
        {
        }

        /// <summary>
        /// rawf must not be null. A null AudioFile is written as String.Empty, so a path is always
        /// present.
        /// </summary>
        public RecordedAnnouncementAudioFileXMLProxy(RecordedAnnouncementAudioFile rawf)
        {
            if (rawf.AudioFile != null)
                FilenameAndRelativePath = rawf.AudioFile.FilenameAndRelativePath;
            else
                FilenameAndRelativePath = String.Empty;

            Order = rawf.Order;
        }

        public string FilenameAndRelativePath
        {
            get { return filenameAndRelativePath; }
            set { filenameAndRelativePath = value; }
        }

        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// Example: a live entry with no AudioFile and Order 2 matches a saved entry whose path is
        /// "" or null and whose Order is 2. A saved "a.wav" does not match it.
        /// </summary>
        public bool IsTheSameAs(RecordedAnnouncementAudioFile rawf)
        {
            if (rawf.AudioFile != null)
            {
                if (FilenameAndRelativePath != rawf.AudioFile.FilenameAndRelativePath)
                    return false;

            }
            else
            {
                if (!String.IsNullOrEmpty(FilenameAndRelativePath))
                    return false;
            }

            if (Order != rawf.Order)
                return false;

            return true;
        }
    }
}
