/*
 * Maps alarm codes to a severity and to display text taken from the AlarmResources resource
 * manager. A static table, built once in the type initializer, holds the severity for each listed
 * code, and codes not in it report as unknown. The text methods use enum member names as resource
 * keys, and the verbose variant adds a suffix to the key. Depending on the code, a sub-ID is shown
 * as resource text, as one-based hex or as plain decimal. CodeSupportsLocalisedSubIds names the
 * same special codes that LocaliseSubId handles apart, so the two must change together.
 */
using System.Collections.Generic; using System.Globalization; using System.Resources;
namespace Teltetia.Devices
{
public static class AlarmUtilites
{   private static Dictionary<AlarmCodes, AlarmSeverities> alarmCodesToSeverities;
    /// <summary>
    /// Runs once, before the first member of the class is used. Dictionary.Add throws on a key that
    /// is already present, so listing a code twice makes this initializer fail, and every later
    /// call into the class then throws TypeInitializationException. The order of the Add calls has
    /// no effect on lookups.
    /// </summary>
    static AlarmUtilites()
    {
        // Split up to make it clearer
        alarmCodesToSeverities = new Dictionary<AlarmCodes, AlarmSeverities>();

        // CobraNet Alarms
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_MODE_CHANGE, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_SWITCH_LINK_DOWN, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_CODEC_INPUT_REFERENCE_LOST, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_BUNDLE_COLLISION, AlarmSeverities.ALARM_TYPE_MAJOR);
        // Some codes map to ALARM_TYPE_UNKNOWN explicitly. MapAlarmCodeToSeverity returns the same
        // value for a code with no entry, so deleting such a line changes no reported severity,
        // but listing the code records that its severity was considered.
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_MISSING_PRIMARY_BUNDLE, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_MISSING_SECONDARY_BUNDLE, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_LAST_MODE_CHANGE, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_CODEC_INPUT_REFERENCE_GAINED, AlarmSeverities.ALARM_TYPE_MINOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_LAST_SWITCH_LINK_DOWN, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_PHANTOM_POWER_REBOOT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_INTEROP_BUNDLE_COLLISION, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_DUPLICATE_IP_ADDRESS, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_DUPLICATE_ARP_RESPONSE, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_DUPLICATE_DEVICE_ID, AlarmSeverities.ALARM_TYPE_MINOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_DUPLICATE_CONDUCTOR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_AMBIGUOUS_DEVICE_ID, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_DUPLICATE_GHOST_NODE, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_DUPLICATE_GM_ID, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_UPSTREAM_INTERNAL_MUTE, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.COBRANET_DOWNSTREAM_INTERNAL_MUTE, AlarmSeverities.ALARM_TYPE_MINOR);
        
        // Teltetia Device Alarms
        alarmCodesToSeverities.Add(AlarmCodes.TELTETIA_ALARM_EMERGENCY, AlarmSeverities.ALARM_TYPE_MAJOR);
        // LocaliseSubId shows the sub-ID of this code as one-based hex rather than as resource
        // text or decimal.
        alarmCodesToSeverities.Add(AlarmCodes.TTS1_MS1_PING_ALARM, AlarmSeverities.ALARM_TYPE_MINOR);
        alarmCodesToSeverities.Add(AlarmCodes.TELTETIA_DEVICE_ID_NOT_SET, AlarmSeverities.ALARM_TYPE_MAJOR);
        
        // Installer Utility Alarms
        alarmCodesToSeverities.Add(AlarmCodes.INSTALLER_UTILITY_EVENT, AlarmSeverities.ALARM_TYPE_MINOR);
        alarmCodesToSeverities.Add(AlarmCodes.INSTALLER_UTILITY_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);

        // Sound channel alarms
        alarmCodesToSeverities.Add(AlarmCodes.CHANNEL_OVERCURRENT, AlarmSeverities.ALARM_TYPE_MINOR);
        alarmCodesToSeverities.Add(AlarmCodes.CHANNEL_MUTED_FOR_ABNORMAL_CURRENT, AlarmSeverities.ALARM_TYPE_MINOR);
        alarmCodesToSeverities.Add(AlarmCodes.CHANNEL_MUTED_FOR_HIGH_POWER, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.CHANNEL_DISCONNECTED, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.CHANNEL_THERMAL_LIMITING, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.CHANNEL_MODERATE_POWER_LIMITING, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.CHANNEL_RAIL_VOLTAGE_LIMITING, AlarmSeverities.ALARM_TYPE_MINOR);
        
        // Amplifier Alarms
        alarmCodesToSeverities.Add(AlarmCodes.AMP_INTERNAL_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.AMP_POWER_TRANSFORMER_FAIL, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.AMP_HIGH_TEMPERATURE, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.AMP_FAN_FAIL, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.AMP_CRITICAL_TEMPERATURE, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.AMP_DC_POWER_FAIL, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.AMP_CRITICAL_VOLTAGE_LIMITING, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.AMP_SOFT_CLIPPING, AlarmSeverities.ALARM_TYPE_MAJOR);
        
        // Signal Chain Alarms
        alarmCodesToSeverities.Add(AlarmCodes.SIGNAL_CHAIN_SIGNAL_LOST, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.SIGNAL_CHAIN_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.SIGNAL_CHAIN_MICROPHONE_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.SIGNAL_CHAIN_PHANTOM_POWER, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.SIGNAL_CHAIN_LIMITING, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.SIGNAL_CHAIN_CLIPPING, AlarmSeverities.ALARM_TYPE_MAJOR);
        
        // Panel Alarms
        alarmCodesToSeverities.Add(AlarmCodes.PANEL_POWER_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.PANEL_CLOCK_SYNC_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.PANEL_FAN_FAIL, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.PANEL_HIGH_TEMPERATURE, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.PANEL_FIRMWARE_CORRUPT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.PANEL_CPU_USAGE_WARNING, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.PANEL_CPU_USAGE_CRITICAL, AlarmSeverities.ALARM_TYPE_MAJOR);
        
        // DS Alarms
        alarmCodesToSeverities.Add(AlarmCodes.DS_AUDIO_ERROR, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        alarmCodesToSeverities.Add(AlarmCodes.DS_SCREEN_ERROR, AlarmSeverities.ALARM_TYPE_MINOR);
        alarmCodesToSeverities.Add(AlarmCodes.DS_JOYSTICK_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.DS_GUI_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.DS_MICROPHONE_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.DS_SOURCE_REDUNDANCY_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.DS_NETWORK_REDUNDANCY_ERROR, AlarmSeverities.ALARM_TYPE_MINOR);
        alarmCodesToSeverities.Add(AlarmCodes.DS_BATTERY_ALARM, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.DS_OVERHEAT_ALARM, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.DS_SERVICES_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.DS_FIRMWARE_CORRUPT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.DS_FIRMWARE_NOT_FOUND, AlarmSeverities.ALARM_TYPE_MAJOR);
        
        // VI Alarms
        alarmCodesToSeverities.Add(AlarmCodes.VI_AUDIO_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VI_SCREEN_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VI_NETWORK_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VI_OVERHEAT_ALARM, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VI_FIRMWARE_CORRUPT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VI_FIRMWARE_NOT_FOUND, AlarmSeverities.ALARM_TYPE_MAJOR);
        
        // MS Alarms
        alarmCodesToSeverities.Add(AlarmCodes.MS_NOT_CONFIGURED, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.MS_LOCKOUT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.MS_DUPLICATE_CHANNEL_UNITS, AlarmSeverities.ALARM_TYPE_MAJOR);
        
        // TTS Alarms
        alarmCodesToSeverities.Add(AlarmCodes.TTS_CONNECT_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.TTS_DUPLICATE_CHANNEL_UNITS, AlarmSeverities.ALARM_TYPE_MAJOR);

        alarmCodesToSeverities.Add(AlarmCodes.VIRTUAL_MONITOR_FILTER_OVERLOAD, AlarmSeverities.ALARM_TYPE_MAJOR);
        
        // LSI17 Alarms
        alarmCodesToSeverities.Add(AlarmCodes.IO_CHANGE_NOTIFICATION, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        // The LSI17 port codes below are also matched as one range, PORT_1 to PORT_50 by
        // underlying enum value, in LocaliseSubId and CodeSupportsLocalisedSubIds. Each port code
        // still needs its own entry here to get a severity other than unknown.
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_POWER_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_COMMUNICATION_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_1_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_2_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_3_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_4_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_5_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_6_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_7_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_8_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_9_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_10_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_11_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_12_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_13_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_14_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_15_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_16_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_17_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_18_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_19_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_20_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_21_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_22_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_23_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_24_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_25_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_26_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_27_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_28_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_29_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_30_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_31_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_32_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_33_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_34_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_35_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_36_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_37_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_38_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_39_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_40_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_41_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_42_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_43_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_44_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_45_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_46_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_47_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_48_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_49_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.LSI17_PORT_50_FAULT, AlarmSeverities.ALARM_TYPE_MAJOR);
        
        // VA Alarms
        alarmCodesToSeverities.Add(AlarmCodes.VA_AUDIO_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_LIMITING_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_OVERTEMPERATURE, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_FAN_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_SHUTDOWN_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_240VAC_POWER_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_24VDC_POWER_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_CPU_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_FILTER_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_NETWORK_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_FIRMWARE_UPDATE_FILE_MISSING, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_CYCLE_POWER_REQUIRED, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_BOOTVERSION_REQUIRED, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.VA_PANELVERSION_REQUIRED, AlarmSeverities.ALARM_TYPE_MAJOR);
        
        // DSPG level alarms
        alarmCodesToSeverities.Add(AlarmCodes.DSPG_CONFIGURATION_MISSING, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        // Every DSPG entry maps to ALARM_TYPE_UNKNOWN, which is the same result an absent entry
        // would give.
        alarmCodesToSeverities.Add(AlarmCodes.DSPG_INCOMPATIBLE_FIRMWARE, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        alarmCodesToSeverities.Add(AlarmCodes.DSPG_DSP_RESET, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        alarmCodesToSeverities.Add(AlarmCodes.DSPG_DUPLICATE_ADDRESS, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        alarmCodesToSeverities.Add(AlarmCodes.DSPG_DSP_BOOT_FAILED, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        alarmCodesToSeverities.Add(AlarmCodes.DSPG_DSP_NO_COMMUNICATION, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        alarmCodesToSeverities.Add(AlarmCodes.DSPG_INVALID_OP_CODE, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        alarmCodesToSeverities.Add(AlarmCodes.DSPG_FORMAT_ERROR, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        alarmCodesToSeverities.Add(AlarmCodes.DSPG_INVALID_PARAM_VALUE, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        alarmCodesToSeverities.Add(AlarmCodes.DSPG_INVALID_PARAM_ADDRESS, AlarmSeverities.ALARM_TYPE_UNKNOWN);
        
        // STM Level Alarms
        alarmCodesToSeverities.Add(AlarmCodes.CFG_MALFORMED_XML_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.CFG_INVALID_YEAR_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.CFG_INVALID_MONTH_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.CFG_INVALID_DAY_OF_WEEK_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.CFG_INVALID_HOUR_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.CFG_INVALID_MINUTE_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.CFG_ZERO_LENGTH_TYPE_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        alarmCodesToSeverities.Add(AlarmCodes.CFG_ZERO_LENGTH_ZONE_ASSIGNMENT_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
        // In this configuration group only this code and the illegal-UTF-8 code are minor; all the
        // other CFG codes are major.
        alarmCodesToSeverities.Add(AlarmCodes.CFG_INSUFFICIENT_EMERGENCY_TYPES_ERROR, AlarmSeverities.ALARM_TYPE_MINOR);
        alarmCodesToSeverities.Add(AlarmCodes.CFG_ILLEGAL_BYTE_IN_UTF8_STRING_ERROR, AlarmSeverities.ALARM_TYPE_MINOR);
        alarmCodesToSeverities.Add(AlarmCodes.CFG_DUPLICATE_EMERGENCY_PRIORITY_ERROR, AlarmSeverities.ALARM_TYPE_MAJOR);
    }

    /// <summary>
    /// Returns the table entry for a listed code and ALARM_TYPE_UNKNOWN otherwise. Because of this,
    /// an unlisted code, including a number cast to AlarmCodes that has no member, never throws
    /// here.
    /// </summary>
    public static AlarmSeverities MapAlarmCodeToSeverity(AlarmCodes code)
    {
        // The ContainsKey check guards the indexer, which would throw KeyNotFoundException for a
        // code that is not in the table.
        if (alarmCodesToSeverities.ContainsKey(code))
        {
            return alarmCodesToSeverities[code];
        }
        else
        {
            // Callers get the same value for codes mapped to unknown on purpose, so they cannot
            // tell the two cases apart.
            return AlarmSeverities.ALARM_TYPE_UNKNOWN;
        }
    }
    
    // characters used in sub id strings are in https://msdn.microsoft.com/en-us/library/ywe3thhc(v=vs.110).aspx
    public static string LocaliseSubId(AlarmCodes code, byte subID)
    {
        // The alarm code selects how the sub-ID is rendered. Emergency sub-IDs become resource
        // text, ping and LSI17 port sub-IDs become one-based hex, and every other code gives the
        // raw byte in decimal. For example, sub-ID 12 on an amplifier code gives "12".
        switch (code)
        {
            case AlarmCodes.TELTETIA_ALARM_EMERGENCY:
                // The name of the cast byte in EmergencyAlarmSubIds is the resource key.
                // ResourceManager.GetString returns null when the resources hold no such key, so
                // this method can return null.
                return AlarmResources.ResourceManager.GetString(((EmergencyAlarmSubIds)subID).ToString());

            // ping alarms are 1-based !!
            case AlarmCodes.TTS1_MS1_PING_ALARM:
                // The addition is done in uint, so the byte cannot wrap. Sub-ID 0 gives "01", 9
                // gives "0A", and 255 gives "100", because X2 sets a minimum of two uppercase
                // digits, not a maximum.
                return ((uint)subID + 1).ToString("X2");

            default:
                // This compares underlying enum values, so every code whose value lies between
                // these two counts as a port fault. The test holds only while the fifty port codes
                // stay contiguous and in order.
                if (code >= AlarmCodes.LSI17_PORT_1_FAULT && code <= AlarmCodes.LSI17_PORT_50_FAULT) // port faults
                {
                    // Same one-based hex form as the ping alarm. For example, sub-ID 15 becomes 16
                    // and gives "10".
                    return ((uint)subID + 1).ToString("X2");
                }
                // Every other code shows the byte in decimal with no offset, so sub-ID 0 gives "0"
                // and 200 gives "200".
                return subID.ToString();
        }
    }

    public static bool CodeSupportsLocalisedSubIds(AlarmCodes code)
    {
        // Returns true for exactly the codes that LocaliseSubId renders specially: the emergency
        // alarm, the ping alarm and the LSI17 port range. A true result means the sub-ID text is
        // something other than the plain decimal byte.
        if (code == AlarmCodes.TELTETIA_ALARM_EMERGENCY || code == AlarmCodes.TTS1_MS1_PING_ALARM)
        {
            return true;
        }
        // This is the same underlying-value range test as in LocaliseSubId, and both must change
        // together if the port codes are renumbered or extended.
        if (code >= AlarmCodes.LSI17_PORT_1_FAULT && code <= AlarmCodes.LSI17_PORT_50_FAULT) // port faults
        { 
             return true;
        }
        else
        {
            return false;
        }
    }
    public static string LocaliseAlarmState(AlarmStates state)
    {
        // The AlarmStates member name is the resource key, so renaming a member breaks its lookup
        // until the resource is renamed as well. A missing key yields null.
        return AlarmResources.ResourceManager.GetString(state.ToString());
    }


    public static string LocaliseAlarmCode(AlarmCodes code)
    {
        // The key is the AlarmCodes member name; for example, CHANNEL_DISCONNECTED looks up
        // "CHANNEL_DISCONNECTED". This gives no sub-ID detail, which LocaliseSubId supplies
        // separately.
        return AlarmResources.ResourceManager.GetString(code.ToString());
    }

    public static string LocalisedAlarmCodeVerbose(AlarmCodes code, byte subID)
    {
        // Only the emergency alarm picks its verbose text by sub-ID: the key is the sub-ID's enum
        // name plus "_VERBOSE", so each emergency sub-ID has its own text. Ping and port alarms
        // fall to the branch below and share one text for the whole code.
        if (code == AlarmCodes.TELTETIA_ALARM_EMERGENCY)
        {
            return AlarmResources.ResourceManager.GetString(((EmergencyAlarmSubIds)subID).ToString() + "_VERBOSE");
        }
        else
        { 
            // The subID is ignored here. For example, AMP_FAN_FAIL looks up
            // "AMP_FAN_FAIL_VERBOSE", and the result is null if that resource is absent.
            return AlarmResources.ResourceManager.GetString(code.ToString() + "_VERBOSE");
        }
    }

    public static string LocaliseAlarmSeverity(AlarmSeverities severity)
    {
        // The key is the AlarmSeverities member name, so ALARM_TYPE_MAJOR looks up
        // "ALARM_TYPE_MAJOR"; the result is null if no resource has that key.
        return AlarmResources.ResourceManager.GetString(severity.ToString());
    }
}
}
