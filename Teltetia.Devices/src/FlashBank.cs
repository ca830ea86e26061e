namespace Teltetia.Devices
{
    /// <summary>
    /// The Flash Bank the device is currently set to use
    /// </summary>
    public enum FlashBank : ushort
    {
        /// <summary>
        /// Unknown is 0, so a default value reads as unknown.
        /// </summary>
        Unknown       = 0,
        CodeBank1     = 1,
        CodeBank2     = 2
    }
}
