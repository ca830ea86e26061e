namespace Teltetia.Devices
{
    /// <summary>
    /// The type of firmware that is stored in the current image type, either the PowerPC code or 
    /// </summary>
    public enum FirmwareImageType : ushort
    {
        /// <summary>
        /// Values 0 to 6. None is last, so it is not zero.
        /// </summary>
        Boot                  = 0,
        Image1                = 1,
        Image2                = 2,
        CobraNetBootloader    = 3,
        CobraNetDSPA          = 4,
        CobraNetDSPB          = 5,
        None                  = 6
    }
}
