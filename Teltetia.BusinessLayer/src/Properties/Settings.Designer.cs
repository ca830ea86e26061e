// The application settings the business layer reads (Settings.Default): the project database version this
// build writes and converts to, and the per-world and universe system limits. Defaults are in the attributes;
// an application config file may override them.
namespace Teltetia.BusinessLayer.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.0.0.0")]
        public string DbVersion {
            get {
                return ((string)(this["DbVersion"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32")]
        public int WorldMaxAudioBackgroundInputs {
            get {
                return ((int)(this["WorldMaxAudioBackgroundInputs"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int WorldMaxWR1s {
            get {
                return ((int)(this["WorldMaxWR1s"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxVO4s {
            get {
                return ((int)(this["WorldMaxVO4s"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxVO4es {
            get {
                return ((int)(this["WorldMaxVO4es"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxVA2060s {
            get {
                return ((int)(this["WorldMaxVA2060s"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxVA4030s {
            get {
                return ((int)(this["WorldMaxVA4030s"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxVA8600s {
            get {
                return ((int)(this["WorldMaxVA8600s"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxVA8150CVs {
            get {
                return ((int)(this["WorldMaxVA8150CVs"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxVA4300CVs {
            get {
                return ((int)(this["WorldMaxVA4300CVs"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxVI6s {
            get {
                return ((int)(this["WorldMaxVI6s"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxVI8s {
            get {
                return ((int)(this["WorldMaxVI8s"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxGPIO1s {
            get {
                return ((int)(this["WorldMaxGPIO1s"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int WorldMaxTTS1s {
            get {
                return ((int)(this["WorldMaxTTS1s"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxPagingStations {
            get {
                return ((int)(this["WorldMaxPagingStations"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int WorldMaxMS1s {
            get {
                return ((int)(this["WorldMaxMS1s"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int WorldMaxLSIs {
            get {
                return ((int)(this["WorldMaxLSIs"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int WorldMaxANCs {
            get {
                return ((int)(this["WorldMaxANCs"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int WorldMaxVoIP1s {
            get {
                return ((int)(this["WorldMaxVoIP1s"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int WorldMaxPOTS1s {
            get {
                return ((int)(this["WorldMaxPOTS1s"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("999")]
        public int WorldMaxPageCodes {
            get {
                return ((int)(this["WorldMaxPageCodes"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("99")]
        public int WorldMaxEmergencyPageCodes {
            get {
                return ((int)(this["WorldMaxEmergencyPageCodes"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxEmergencyMessages {
            get {
                return ((int)(this["WorldMaxEmergencyMessages"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("256")]
        public int WorldMaxTTSSequences {
            get {
                return ((int)(this["WorldMaxTTSSequences"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32")]
        public int WorldMaxTTSSequenceElements {
            get {
                return ((int)(this["WorldMaxTTSSequenceElements"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int WorldMaxTTSVoices {
            get {
                return ((int)(this["WorldMaxTTSVoices"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("512")]
        public int WorldMaxScheduleEvents {
            get {
                return ((int)(this["WorldMaxScheduleEvents"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int UniverseMaxWorlds {
            get {
                return ((int)(this["UniverseMaxWorlds"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int UniverseMaxWorldsForLiveInterWorldPaging {
            get {
                return ((int)(this["UniverseMaxWorldsForLiveInterWorldPaging"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32")]
        public int MaxNurseCallSequenceElements {
            get {
                return ((int)(this["MaxNurseCallSequenceElements"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("256")]
        public int MaxNurseCallRules {
            get {
                return ((int)(this["MaxNurseCallRules"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int MaxNurseCallRangeSize {
            get {
                return ((int)(this["MaxNurseCallRangeSize"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("128")]
        public int WorldMaxEmergencyDevices {
            get {
                return ((int)(this["WorldMaxEmergencyDevices"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        public int WorldMaxEmergencyFaultAndAlarmDevices {
            get {
                return ((int)(this["WorldMaxEmergencyFaultAndAlarmDevices"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int MaxLogFilterLength {
            get {
                return ((int)(this["MaxLogFilterLength"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int MaxPreambleAssignment {
            get {
                return ((int)(this["MaxPreambleAssignment"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int MaxZoneID {
            get {
                return ((int)(this["MaxZoneID"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int WorldMaxEmergencyPagingStationsForRemoteControlViaLSIVtp {
            get {
                return ((int)(this["WorldMaxEmergencyPagingStationsForRemoteControlViaLSIVtp"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1073741824")]
        public long WorldMaxAudioFileSize {
            get {
                return ((long)(this["WorldMaxAudioFileSize"]));
            }
        }
    }
}
