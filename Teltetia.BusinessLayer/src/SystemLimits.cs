/*
 * Exposes capacity limits as read-only static properties. The static constructor copies each value
 * once from Settings.Default when the class is first touched, so later changes to those settings
 * are not seen for the rest of the process. Other code reads them; for example, Project.NewProject
 * uses MaxZoneId for a new world's MaxZoneId.
 */
using Teltetia.BusinessLayer.Properties;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer
{
    /// <summary>
    /// There are no setters; the fields are written only in the static constructor.
    /// </summary>
    public static class SystemLimits
    {
        #region Private Fields

        /// <summary>
        /// Filled from the setting WorldMaxAudioBackgroundInputs. Its name differs from the field
        /// name, so the link between them exists only in the constructor.
        /// </summary>
        private static int maxCobraNetBackgroundInputs;
        private static int maxPagingStations;
        private static int maxWR1s;
        private static int maxLSIs;
        private static int maxTTS1s;
        private static int maxVO4s;
        private static int maxVI6s;
        private static int maxVI8s;
        private static int maxGPIO1s;
        private static int maxANCs;
        private static int maxVA2060s;
        private static int maxVA4030s;
        private static int maxVA8600s;
        private static int maxVA8150CVs;
        private static int maxVA4300CVs;
        private static int maxVO4es;
        private static int maxMS1s;
        private static int maxVoIP1s;
        private static int maxPOTS1s;
        private static int maxPageCodes;
        private static int maxEmergencyPageCodes;
        private static int maxEmergencyMessages;
        private static int maxTtsSequences;
        private static int maxTtsSequenceElements;
        private static int maxTtsVoices;
        private static int maxScheduleEvents;
        /// <summary>
        /// Read from UniverseMaxWorlds, not from a World-prefixed setting; the same holds for the
        /// live inter-world paging limit below it.
        /// </summary>
        private static int maxWorlds;
        private static int maxWorldsForLiveInterWorldPaging;
        /// <summary>
        /// The nurse-call, log-filter, preamble and zone-id limits come from settings without the
        /// World prefix.
        /// </summary>
        private static int maxNurseCallSequenceElements;
        private static int maxNurseCallRules;
        private static int maxNurseCallRangeSize;
        private static int maxWorldEmergencyDevices;
        private static int maxWorldEmergencyFaultAndAlarmDevices;
        private static int maxLogFilterLength;
        private static int maxPreambleAssignment;
        /// <summary>
        /// Used when creating a world in Project.NewProject, where it is narrowed to a byte.
        /// </summary>
        private static int maxZoneId;
        private static int maxEmergencyPagingStationsForRemoteControlViaLSIVtp;
        /// <summary>
        /// The only limit held as a long, so MaxWorldAudioFileSize can exceed the int range.
        /// </summary>
        private static long maxWorldAudioFileSize;
        #endregion

        #region Constructors

        /// <summary>
        /// Runs once, before the first member access. If reading any setting throws, the type fails
        /// to initialise, and every later access throws TypeInitializationException.
        /// </summary>
        static SystemLimits()
        {
            maxCobraNetBackgroundInputs = Settings.Default.WorldMaxAudioBackgroundInputs;
            maxWR1s = Settings.Default.WorldMaxWR1s;
            maxVO4s = Settings.Default.WorldMaxVO4s;
            maxVO4es = Settings.Default.WorldMaxVO4es;
            maxVA2060s = Settings.Default.WorldMaxVA2060s;
            maxVA4030s = Settings.Default.WorldMaxVA4030s;
            maxVA8600s = Settings.Default.WorldMaxVA8600s;
            maxVA8150CVs = Settings.Default.WorldMaxVA8150CVs;
            maxVA4300CVs = Settings.Default.WorldMaxVA4300CVs;
            maxVI6s = Settings.Default.WorldMaxVI6s;
            maxVI8s = Settings.Default.WorldMaxVI8s;
            maxGPIO1s = Settings.Default.WorldMaxGPIO1s;
            maxTTS1s = Settings.Default.WorldMaxTTS1s;
            maxPagingStations = Settings.Default.WorldMaxPagingStations;
            maxMS1s = Settings.Default.WorldMaxMS1s;
            maxLSIs = Settings.Default.WorldMaxLSIs;
            maxANCs = Settings.Default.WorldMaxANCs;
            maxVoIP1s = Settings.Default.WorldMaxVoIP1s;
            maxPOTS1s = Settings.Default.WorldMaxPOTS1s;
			maxPageCodes = Settings.Default.WorldMaxPageCodes;
			maxEmergencyPageCodes = Settings.Default.WorldMaxEmergencyPageCodes;
            maxEmergencyMessages = Settings.Default.WorldMaxEmergencyMessages;
            maxTtsSequences = Settings.Default.WorldMaxTTSSequences;
            maxTtsSequenceElements = Settings.Default.WorldMaxTTSSequenceElements;
            maxTtsVoices = Settings.Default.WorldMaxTTSVoices;
            maxScheduleEvents = Settings.Default.WorldMaxScheduleEvents;
            maxWorlds = Settings.Default.UniverseMaxWorlds;
            maxWorldsForLiveInterWorldPaging = Settings.Default.UniverseMaxWorldsForLiveInterWorldPaging;
            maxNurseCallSequenceElements = Settings.Default.MaxNurseCallSequenceElements;
            maxNurseCallRules = Settings.Default.MaxNurseCallRules;
            maxNurseCallRangeSize = Settings.Default.MaxNurseCallRangeSize;
            maxWorldEmergencyDevices = Settings.Default.WorldMaxEmergencyDevices;
            maxWorldEmergencyFaultAndAlarmDevices = Settings.Default.WorldMaxEmergencyFaultAndAlarmDevices;
            maxLogFilterLength = Settings.Default.MaxLogFilterLength;
            maxPreambleAssignment = Settings.Default.MaxPreambleAssignment;
            maxZoneId = Settings.Default.MaxZoneID;
            maxEmergencyPagingStationsForRemoteControlViaLSIVtp = Settings.Default.WorldMaxEmergencyPagingStationsForRemoteControlViaLSIVtp;
            maxWorldAudioFileSize = Settings.Default.WorldMaxAudioFileSize;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each property returns the value cached by the static constructor without reading the
        /// settings again.
        /// </summary>
        public static int MaxPreambleAssignment => maxPreambleAssignment;

	    /// <summary>
	    /// Backed by the WorldMaxAudioBackgroundInputs setting.
	    /// </summary>
	    public static int MaxCobraNetBackgroundInputs => maxCobraNetBackgroundInputs;

	    public static int MaxPagingStations => maxPagingStations;

	    public static int MaxZoneId => maxZoneId;

	    public static int MaxWR1s => maxWR1s;

        public static int MaxLSIs => maxLSIs;

        public static int MaxTTS1s => maxTTS1s;

        public static int MaxVO4s => maxVO4s;

        public static int MaxVI6s => maxVI6s;

        public static int MaxVI8s => maxVI8s;

        public static int MaxGPIO1s => maxGPIO1s;

        public static int MaxANCs => maxANCs;

        public static int MaxVA2060s => maxVA2060s;

        public static int MaxVA4030s => maxVA4030s;

        public static int MaxVA8600s => maxVA8600s;

        public static int MaxVA8150CVs => maxVA8150CVs;

        public static int MaxVA4300CVs => maxVA4300CVs;

        public static int MaxVO4es => maxVO4es;

        public static int MaxMS1s => maxMS1s;

        public static int MaxVoIP1s => maxVoIP1s;

        public static int MaxPOTS1s => maxPOTS1s;

        public static int MaxPageCodes => maxPageCodes;

        public static int MaxEmergencyPageCodes => maxEmergencyPageCodes;

        public static int MaxEmergencyMessages => maxEmergencyMessages;

        public static int MaxTTSSequences => maxTtsSequences;

        public static int MaxTTSSequenceElements => maxTtsSequenceElements;

        public static int MaxTTSVoices => maxTtsVoices;

        public static int MaxScheduleEvents => maxScheduleEvents;

        /// <summary>
        /// Comes from a Universe-prefixed setting, unlike the World-prefixed limits above.
        /// </summary>
        public static int MaxWorlds => maxWorlds;

        public static int MaxWorldsForLiveInterWorldPaging => maxWorldsForLiveInterWorldPaging;

        public static int MaxNurseCallSequenceElements => maxNurseCallSequenceElements;

        public static int MaxNurseCallRules => maxNurseCallRules;

        public static int MaxNurseCallRangeSize => maxNurseCallRangeSize;

	    public static int MaxWorldEmergencyDevices => maxWorldEmergencyDevices;

	    public static int MaxWorldEmergencyFaultAndAlarmDevices => maxWorldEmergencyFaultAndAlarmDevices;

	    public static int MaxLogFilterLength => maxLogFilterLength;

	    public static int MaxEmergencyPagingStationsForRemoteControlViaLSIVtp => maxEmergencyPagingStationsForRemoteControlViaLSIVtp;
	    /// <summary>
	    /// Returned as a long, unlike every other limit here.
	    /// </summary>
	    public static long MaxWorldAudioFileSize => maxWorldAudioFileSize;

	    #endregion
    }
}
