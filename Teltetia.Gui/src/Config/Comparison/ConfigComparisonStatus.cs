namespace Teltetia.Gui.Config.Comparison
{
    /// <summary>
    /// Enumeration for the possible states of a config comparison.
    /// </summary>
    public enum ConfigComparisonStatus
    {
        /// <summary>
        /// Configured the same.
        /// </summary>
        NoDifference,
        /// <summary>
        /// The gui is newer.
        /// </summary>
        DifferentNetworkOlder,
        /// <summary>
        /// The hardware is newer.
        /// </summary>
        DifferentNetworkNewer,
        /// <summary>
        /// Different contents not related to version.
        /// </summary>
        DifferentContents,
        /// <summary>
        /// The GUI has it but not the hardware.
        /// </summary>
        GUIOnly,
        /// <summary>
        /// The hardware has it but not the GUI.
        /// </summary>
        NetworkOnly,
        /// <summary>
        /// Version mismatched.
        /// </summary>
        SameContentsDifferentConfigVersion,
        /// <summary>
        /// unconfigged
        /// </summary>
        UnconfiguredBoth,
        /// <summary>
        /// unconfigged
        /// </summary>
        UnconfiguredNetwork
    }
}
