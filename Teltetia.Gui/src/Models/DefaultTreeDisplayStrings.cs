/*
 * Gathers the localized strings the main tree shows for device status, configuration state, column
 * captions and compile state. Each field captures its Resources value once, when the class is
 * initialized, so later reads return that captured text and do not query Resources again.
 */
using Teltetia.Resource;

namespace Teltetia.Gui.Models
{
    public static class DefaultTreeDisplayStrings
    {
        /// <summary>
        /// None of these fields is readonly, so an assignment anywhere replaces the text for every
        /// later reader.
        /// </summary>
        public static string Online = Resources.IdOnline;
        public static string Offline = Resources.IdOffline;
        public static string Unknown = Resources.IdUnknown;

        public static string DeviceConfigurationIncomplete = Resources.IdDeviceConfigurationIncomplete;
        public static string DeviceConfigurationIsNewer = Resources.IdDeviceConfigurationIsNewer;
        public static string DeviceConfigurationIsOlder = Resources.IdDeviceConfigurationIsOlder;
        public static string DeviceConfigured = Resources.IdDeviceConfigured;
        public static string DeviceIsConfiguring = Resources.IdDeviceIsConfiguring;
        public static string DeviceIsUnconfigured = Resources.IdDeviceIsUnconfigured;
        public static string DeviceIsUpdatingFirmware = Resources.IdDeviceIsUpdatingFirmware;
        public static string DeviceIsWaitingForFirmwareUpdate = Resources.IdDeviceIsWaitingForFirmwareUpdate;
        public static string DeviceNotIncludedInConfiguration = Resources.IdDeviceNotIncludedInConfiguration;

        /// <summary>
        /// These column captions also serve as keys: FolderEntityAdapter, for example, passes
        /// ItemColumn to NodeColumnColors.Set to pick the cell it colors.
        /// </summary>
        public static string FirmwareVersionColumn = Resources.IdFirmwareVersionColumn;
        public static string StatusColumn = Resources.IdStatusColumn;
        public static string ItemColumn = Resources.IdItemColumn;
        public static string ConfigIdColumn = Resources.IdConfigIdColumn;
        public static string ConfigStatusColumn = Resources.IdConfigStatusColumn;
        public static string IdColumn = Resources.IdIdColumn;
        public static string TypeColumn = Resources.IdTypeColumn;
        public static string DescriptionColumn = Resources.IdDescriptionColumn;

        public static string CompilationRequired = Resources.IdCompilationRequired;
        public static string NoCompiledConfigExists = Resources.IdNoCompiledConfigExists;
        public static string NeedsCompileForLiveControlChange = Resources.IdLiveControlChangesCompilationRequired;
        public static string Compiled = Resources.IdCompiled;

        public static string CurrentConfiguration = Resources.IdCurrentConfiguration;
    }
}
