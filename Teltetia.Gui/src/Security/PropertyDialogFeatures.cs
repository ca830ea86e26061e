using Teltetia.Resource;

namespace Teltetia.Gui.Security
{
	/// <summary>
	/// This section controls access to the LiveControl property forms and the contact closures
    /// associated with them.
	/// </summary>
	public class PropertyDialogsEditLiveControlFeature: ISecuredFeature
	{
		public virtual string Name { get { return Resources.IdEditLiveControl; } }
		public virtual string Category { get { return Resources.IdCommandsProperty; } }
	}

	// ----------------------------------------------------------------------------------
	// ----------------------------------------------------------------------------------

	/// <summary>
	/// This section controls access to the zone LiveControl property form and the contact closures
    /// associated with them.
	/// </summary>
	public class PropertyDialogsEditZoneLiveControlFeature : ISecuredFeature
	{
		public virtual string Name { get { return Resources.IdEditZoneLiveControl; } }
		public virtual string Category { get { return Resources.IdCommandsProperty; } }
	}

	// ----------------------------------------------------------------------------------
	// ----------------------------------------------------------------------------------

	/// <summary>
	/// This section controls access to the zone LiveControl property form and the contact closures
    /// associated with them.
	/// </summary>
	public class PropertyDialogsViewZoneLiveControlFeature : ISecuredFeature
	{
		public virtual string Name { get { return Resources.IdViewZoneLiveControl; } }
		public virtual string Category { get { return Resources.IdCommandsProperty; } }
	}

	// ----------------------------------------------------------------------------------
	// ----------------------------------------------------------------------------------

	public class WorldDialogViewScheduleFeature : ISecuredFeature
	{
		/// <summary>
		/// Not virtual, unlike the property dialog features, so subclasses cannot override these
		/// names.
		/// </summary>
		public string Name { get { return Resources.IdViewSchedule; } }
		public string Category { get { return Resources.IdCommandsProperty; } }
	}

	public class WorldDialogEditScheduleFeature : ISecuredFeature
	{
		public string Name { get { return Resources.IdEditSchedule; } }
		public string Category { get { return Resources.IdCommandsProperty; } }
	}

	// ----------------------------------------------------------------------------------
	// ----------------------------------------------------------------------------------

	/// <summary>
	/// This section controls access to the configuration property forms and configuration command.
	/// </summary>
	public class WorldDialogEditConfigurationEN54AccessLevel3Feature : PropertyDialogsEditConfigurationFeature
	{
		public override string Name { get { return Resources.IdEditWorldConfigurationEN54Level3; } }
	}

	// ----------------------------------------------------------------------------------
	// ----------------------------------------------------------------------------------

	/// <summary>
	/// This section controls access to the LiveControl property forms and the contact closures
    /// associated with them.
	/// </summary>
	public class PropertyDialogsViewLiveControlFeature : ISecuredFeature
	{
		public virtual string Name { get { return Resources.IdViewLiveControl; } }
		public virtual string Category { get { return Resources.IdCommandsProperty; } }
	}

	// ----------------------------------------------------------------------------------
	// ----------------------------------------------------------------------------------

	/// <summary>
	/// This section controls access to the amplifier alarms property form and command.
	/// </summary>
	public class PropertyDialogsViewAlarmsAndLoggingFeature : ISecuredFeature
	{
		public virtual string Name { get { return Resources.IdViewAlarmsAndLogs; } }
		public virtual string Category { get { return Resources.IdCommandsProperty; } }
	}

	// ----------------------------------------------------------------------------------
	// ----------------------------------------------------------------------------------

    /// <summary>
    /// This section controls access to the configuration property forms and configuration command.
	/// </summary>
	public class PropertyDialogsViewConfigurationFeature : ISecuredFeature
	{
		public virtual string Name { get { return Resources.IdViewConfiguration; } }
        public virtual string Category { get { return Resources.IdCommandsProperty; } }
	}

	/// <summary>
	/// This section controls access to the configuration property forms and configuration command.
	/// </summary>
	public class PropertyDialogsEditConfigurationFeature : ISecuredFeature
	{
		public virtual string Name { get { return Resources.IdEditConfiguration; } }
		public virtual string Category { get { return Resources.IdCommandsProperty; } }
	}
}
