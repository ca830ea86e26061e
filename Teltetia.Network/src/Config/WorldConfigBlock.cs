/*
 * Defines two byte-backed enums, naming the kinds of page and of timeout, with explicit values
 * counting up from zero by one.
 */
namespace Teltetia.Network.Config
{
    public enum PageTypes : byte
    {
        Live = 0,
        Delayed = 1,
        Playback = 2,
        Perpetual = 3
    }

    public enum TimeoutTypes : byte
    {
        PageDuration = 0,
        PacketRetry = 1,
        StoreDuration = 2,
        CancelDelay = 3,
        RevertToRepeatScreen = 4,
        PlaybackDuration = 5,
        MS1StoreDuration = 6,
    }
}
