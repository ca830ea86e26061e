namespace Teltetia.Devices
{
    /// <summary>
    /// This class converts the log file header device type to a usable device.
    /// </summary>
    public static class SystemLogDeviceType
    {
        #region Public Methods

        /// <summary>
        /// This method takes the header string within the log and converts it inot a 
        /// usable device type.  If the string is unknown, returns DeviceType.NONE.
        /// </summary>
        /// <param name="devTypeString">The string within the log containing the device type.</param>
        /// <returns>The device type as found within the log.</returns>
        public static DeviceType GetDeviceType(string devTypeString)
        {
            DeviceType devType = DeviceType.NONE;

            // Matching is exact and case-sensitive; a null string falls through to the default and
            // gives NONE.
            switch (devTypeString)
            {
                // The log header names carry a suffix after the type, so LSI16, ANC1 and ELD1 are
                // the only strings that map to a device type.
                case "LSI16":
                    devType = DeviceType.LSI;
                    break;
                case "ANC1":
                    devType = DeviceType.ANC;
                    break;
                case "ELD1":
                    devType = DeviceType.ELD;
                    break;
                default:
                    devType = DeviceType.NONE;
                    break;
            }

            return devType;
        }
        #endregion
    }
}
