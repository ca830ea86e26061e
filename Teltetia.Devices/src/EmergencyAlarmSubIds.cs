namespace Teltetia.Devices
{
	/// <summary>
	/// which specifies the alarm type for an Emergency subsystem.
	/// The lower level subsystem is found by subtracting the policy base from the
	/// actual alarm id.
	/// </summary>
	public enum EmergencyAlarmSubIds : ushort
	{
		/// <summary>
		/// The values are implicit, 0 to 22. Each is an offset from the subsystem's base ID, so any
		/// new member must be added at the end.
		/// </summary>
		TELTETIA_ALARM_EMERGENCY_STATE,
		TELTETIA_ALARM_EMERGENCY_SYSTEM_FAULT,
		TELTETIA_ALARM_EMERGENCY_GENERAL_FAULT,
		TELTETIA_ALARM_EMERGENCY_POWER,
		TELTETIA_ALARM_EMERGENCY_PROTECTION,
		TELTETIA_ALARM_EMERGENCY_TX_PATH,
		TELTETIA_ALARM_EMERGENCY_AVAILABLE,
		TELTETIA_ALARM_EMERGENCY_CONFIGURATION,
		TELTETIA_ALARM_EMERGENCY_MULTIPLE_MASTERS,//when multiple emergency masters exist at the device on the subsystem
		TELTETIA_ALARM_EMERGENCY_MASTER_TIMEOUT,//when a master goes offline
		TELTETIA_ALARM_EMERGENCY_AUDIO_PATH,
		TELTETIA_ALARM_EMERGENCY_VISUAL_GENERATOR,
		TELTETIA_ALARM_EMERGENCY_SOFTWARE,
		TELTETIA_ALARM_EMERGENCY_MEMORY,
		TELTETIA_ALARM_EMERGENCY_DEVICE_OFFLINE,//When one or more of the boards in the devcie is offline
		TELTETIA_ALARM_EMERGENCY_DEVICE_UNKNOWN,//When a board of the emergency device is in an unknown status, this can occur due to a fast restart of a board which was missed by the supervisor.
		TELTETIA_ALARM_EMERGENCY_DEVICE_RESTART,//device restarted
		TELTETIA_ALARM_EMERGENCY_LSI_SYSTEM_FAULT,//LSI-16 in the system has a system fault
		TELTETIA_ALARM_EMERGENCY_MASTER_RESTART,//device restarted
		TELTETIA_ALARM_EMERGENCY_REMOTE_ETHERNET_FAULT,
		TELTETIA_ALARM_EMERGENCY_INPUT_MONITORING_FAULT,
		TELTETIA_ALARM_EMERGENCY_OUTPUT_MONITORING_FAULT,
		TELTETIA_ALARM_EMERGENCY_REMOTE_PSU_FAULT
	}
}
