namespace Teltetia.Core
{
	public enum SecurityRole
	{
		//Roles should not have value 0
		//Lowest authority level should have value 5
		//Higher authority level should have lower value.

		/// <summary>
		/// Highest level access.  
		/// Full system configuration changes are allowed, such as add, remove, change devices or call points
		/// Full system paging access including priority paging sequences
		/// </summary>
		Administrator = 1,

		/// <summary>
		/// Normal level access.
		/// Standard paging (and emergency paging for authorized users)
		/// Select zone (and up to 10 page source) monitoring
		/// </summary>
		Operator = 2,

		/// <summary>
		/// Read-only standard and emergency paging using callpoints that are set for Standby only (No zone / line-in monitoring)
		/// </summary>
		EN54 = 3,

		/// <summary>
		/// Read-only standard paging using callpoints that are set for Standby only (No emergency paging, zone / line-in monitoring)
		/// </summary>
		Guest = 4,

		/// <summary>
		/// Uses 5, the slot the rules above give to the lowest authority level, so a comparison of
		/// values ranks it below Guest.
		/// </summary>
		ConfigurationSent = 5,
	}
}
