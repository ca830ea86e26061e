namespace Teltetia.Devices
{
    /// <summary>
    /// These are the minimum and maxmum bytes that ASCII characters must
    /// have their values set.  This is then used as a means to check
    /// if a byte value being set inside a Helpers ASCII string is allowed.
    /// </summary>
    public enum AllowedASCIICharacterLimits : byte
    {
        /// <summary>
        /// The minimum value which the ASCII character must be
        /// </summary>
        MininumCharacterByte = 32,
        /// <summary>
        /// The maximum value which the ASCII character can be
        /// </summary>
        MaximumCharacterByte = 126
    }
}
