namespace Teltetia.Devices
{
	/// <summary>
	/// Mapping of value to amplifier type for an amplifier.
	/// </summary>
    public enum AmplifierTypeValue : byte
	{
        /// <summary>
        /// No member is defined for zero, so a default value of this enum matches no named type.
        /// </summary>
        SA1 = 1,
    }
}
