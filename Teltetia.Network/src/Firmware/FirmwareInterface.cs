namespace Teltetia.Network.Firmware
    {
    /// <summary>
    /// Defines the possible firmware file types
    /// </summary>
    public enum FirmwareFileTypes
        {
        EmbeddedDevice,
        PCBasedDevice
        }

    /// <summary>
    /// Defines the way that a embedded host can update firmware
    /// </summary>
    public enum EmbeddedHostFirmwareUpdateTypes
        {
        /// <summary>
        /// Decides from the version numbers whether to update; the other two members force an
        /// update.
        /// </summary>
        BasedOnVersionNumbers,
        ForceMainOnly,
        ForceBootloaderAndMain,      
        }

    }
