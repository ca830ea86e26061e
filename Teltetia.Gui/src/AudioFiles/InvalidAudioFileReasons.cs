namespace Teltetia.Gui.AudioFiles
{
    /// <summary>
    /// Invalid audio reason types.
    /// </summary>
    public enum InvalidAudioFileReasons
    {
        /// <summary>
        /// Invalid wave audio format type.
        /// </summary>
        WaveFileType = 0,
        /// <summary>
        /// Invalid file length.
        /// </summary>
        Length,
        /// <summary>
        /// Invalid file formatting.
        /// </summary>
        FileFormatting,
        /// <summary>
        /// File name has illegal characters.
        /// </summary>
        FileNameOrFolderHasUnsupportedCharacters,
        /// <summary>
        /// A file corruption error.
        /// </summary>
        FileIsCorrupt,
        /// <summary>
        /// File would clip if normalised.
        /// </summary>
        NormalisationWouldCauseClipping,
        /// <summary>
        /// Access for the file was denied.
        /// </summary>
        AccessDenied
    }
}
