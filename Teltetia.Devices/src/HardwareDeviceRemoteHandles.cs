namespace Teltetia.Devices
{
    public enum HardwareDeviceRemoteHandles : uint
    {
        /// <summary>
        /// This handle number is fixed at 53.
        /// </summary>
        ResetInitialise = 53, //removed from use: FactoryReset is the only Reset method moving forward

    }
}
