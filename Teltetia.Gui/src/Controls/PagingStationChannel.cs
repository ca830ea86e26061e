namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Channels of a paging station's main I/O bundle (bundle 0), by their bundle channel number.
    /// </summary>
    public enum PagingStationChannel : uint
    {
        /// <summary>
        /// The left playback channel: bundle 0, channel 1, the channel that stands for playback on the main
        /// I/O bundle (WR1PropertyDialog matches the same bundle and channel).
        /// </summary>
        PlaybackLeft = 1
    }
}
