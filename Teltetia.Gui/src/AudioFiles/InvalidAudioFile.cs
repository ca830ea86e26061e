/*
 * Records one rejected audio file and turns that record into a user-facing message. Each record
 * holds the file path, the reason it was rejected and, for length rejections, the allowed maximum
 * in seconds. Path and reason are fixed at construction, and only MaxSeconds can change
 * afterwards. Localise switches on the reason to pick a resource string.
 */
namespace Teltetia.Gui.AudioFiles
{
    using Teltetia.Resource;

    public class InvalidAudioFile
    {
        private string filenameAndPath;
        private InvalidAudioFileReasons invalidReason;
        /// <summary>
        /// Stays 0 unless the three-argument constructor or the setter supplies it; only the Length
        /// message reads it.
        /// </summary>
        private int maxSeconds;

        public InvalidAudioFile(string filenameAndPath, InvalidAudioFileReasons invalidReason)
        {
            this.filenameAndPath = filenameAndPath;
            this.invalidReason = invalidReason;
        }

        public InvalidAudioFile(string filenameAndPath, InvalidAudioFileReasons invalidReason, int maxSeconds)
        {
            this.filenameAndPath = filenameAndPath;
            this.invalidReason = invalidReason;
            this.maxSeconds = maxSeconds;
        }

        public string FilenameAndPath
        {
            get
            {
                return this.filenameAndPath;
            }
        }

        public InvalidAudioFileReasons InvalidReason
        {
            get
            {
                return this.invalidReason;
            }
        }

        public int MaxSeconds
        {
            get
            {
                return this.maxSeconds;
            }

            set
            {
                this.maxSeconds = value;
            }
        }

        /// <summary>
        /// Takes the whole record rather than just the reason because the Length message needs
        /// MaxSeconds. For example, a Length record with MaxSeconds 30 gets 30 substituted into the
        /// IdFileIsTooLong text.
        /// </summary>
        public static string Localise(InvalidAudioFile reason)
        {
            switch (reason.InvalidReason)
            {
                case InvalidAudioFileReasons.FileFormatting:
                    return Resources.IdFileFormatting;

                case InvalidAudioFileReasons.FileNameOrFolderHasUnsupportedCharacters:
                    return Resources.IdFileOrFolderHasUnsupportedCharacters;

                case InvalidAudioFileReasons.FileIsCorrupt:
                    return Resources.IdFileIsCorrupt;

                case InvalidAudioFileReasons.Length:
                    return string.Format(Resources.IdFileIsTooLong, reason.MaxSeconds);

                case InvalidAudioFileReasons.NormalisationWouldCauseClipping:
                    return Resources.IdNormalisationWouldCauseClipping;

                case InvalidAudioFileReasons.WaveFileType:
                    return Resources.IdWaveFileType;

                case InvalidAudioFileReasons.AccessDenied:
                    // AccessDenied comes from folder scanning or an unreadable file, so the message
                    // says the item was skipped rather than invalid.
                    return string.Format("{0}. {1}", Resources.IdSkipped, Resources.IdAccessWasDenied);

                // Any reason without a case above returns an unlocalised marker text instead of a
                // resource string, rather than throwing.
                default:
                    return "NOT LOCALISED???: " + reason.ToString();
            }
        }
    }
}
