using System;

namespace Teltetia.AudioFiles
{
    /// <summary>
    /// One progress report about one audio file: its stage, percentage, status text, and whether
    /// the progress is indeterminate (a marquee).
    /// </summary>
    public class AudioFileProgress : EventArgs
    {
        public AudioFileProgress(AudioProgressState state, int progressPercentage, string progressText, string fileName, bool showMarquee)
        {
            State = state;
            ProgressPercentage = progressPercentage;
            ProgressText = progressText;
            FileName = fileName;
            ShowMarquee = showMarquee;
        }

        public AudioProgressState State { get; private set; }

        /// <summary>
        /// 0 to 100.
        /// </summary>
        public int ProgressPercentage { get; private set; }

        public string ProgressText { get; private set; }

        public string FileName { get; private set; }

        public bool ShowMarquee { get; private set; }
    }
}
