namespace Teltetia.Network.Config
{
    /// <summary>
    /// Byte positions in an audio file block's 4-byte specific id: a zero byte, the file type,
    /// then the 16-bit file number.
    /// </summary>
    internal static class AudioFileIdIndex
    {
        public const int ByteConstantZero = 0;
        public const int ByteTypeOfAudioFileId = 1;
        public const int IndexAudioFileId = 2;
    }

    /// <summary>
    /// Sizes shared by the config block structures.
    /// </summary>
    internal static class ConfigStructureConstants
    {
        /// <summary>
        /// The block header in front of every config block body (GUID, CRC and block length).
        /// </summary>
        public const int ConfigSizeofConfigPacketBlockHeader = 14;
    }

    /// <summary>
    /// LSI-16e indicator group numbers start here; group = StartNum + list index - 1.
    /// </summary>
    internal static class LSI16IconGroupNumberConstants
    {
        public const int StartNum = 1;
    }
}
