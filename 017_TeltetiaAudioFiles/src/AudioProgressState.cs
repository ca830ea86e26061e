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
        Finished
    }
}
