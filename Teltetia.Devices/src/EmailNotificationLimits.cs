namespace Teltetia.Devices
{
	/// <summary>
	/// Enumeration of the upper limit of the total number of email notification settings
	/// that can be stored in a configuration.
	/// </summary>
	public enum EmailNotificationLimits
	{
		/// <summary>
		/// Upper limit of the number of email notification settings that can be configured.
		/// </summary>
        MaximumNumberOfEmailNotificationSettings = 50,
    }
}
