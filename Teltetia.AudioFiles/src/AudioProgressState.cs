namespace Teltetia.AudioFiles
{
    /// <summary>
    /// Stages that a progress report can name.
    /// </summary>
    public enum AudioProgressState
    {
        Reading,
        MixDown,
        Sampling,
        Normalising,
        Finished,
        /// <summary>
        /// A stage of unknown length is under way (shown as a marquee).
        /// </summary>
        IndeterminateProgress,
        /// <summary>
        /// Every stage for the file is over.
        /// </summary>
        OverallTaskCompleted,
        Done
    }
}
