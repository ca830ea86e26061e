/*
 * Holds fixed names shared by the data layer: the database keys handed to
 * DatabaseFactory.GetDatabase, string keys for stored settings, and a channel-type enum.
 */
namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Each value is a key passed to DatabaseFactory.GetDatabase. Every data-access class in this
    /// document opens Teltetia.
    /// </summary>
    public static class DatabaseName
    {
        public const string Teltetia = "Teltetia.Database";
        public const string Security = "Security.Database";
        public const string DeviceLog = "Logging.Database";
    }

    /// <summary>
    /// Key strings for named settings. The stored text differs from several member names, so match
    /// on the value: ConfigSendPermissionLevel, for example, is stored as CompileAccessLevel.
    /// </summary>
    internal static class DictionaryConstants
    {
        public const string DatabaseVersion = "DbVersion";
        public const string NicMacAddress = "NicMacAddress";
        public const string GuiVersion = "GuiVersion";
        public const string FinalRelease = "FinalRelease";
        public const string ProjectConversion = "Conversion";
        public const string SkipInterrogationFlag = "SkipInterrogation";
        public const string CheckFirmwareVersion = "CheckFirmwareVersion";
        public const string ConfigSendPermissionLevel = "CompileAccessLevel";
        public const string OptimiseCobraNetBundleAllocation = "OptimiseBundleAlloc";
        public const string SupportLargeMasterSlaveEmergencySystems = "SupportLargeEmergMS";
        public const string SupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2 = "SupportHighIMOnCh";
    }

    /// <summary>
    /// The values are explicit, so reordering the members does not change the stored numbers 0 to
    /// 3.
    /// </summary>
    internal enum ChannelType
    { 
        Input = 0, 
        Output = 1,
        Telco = 2,
        None = 3
    }
}
