using System.ComponentModel;

namespace Teltetia.Core
{
	/// <summary>Value of SIP header 'Insecure'. No idea what this does.</summary>
	public enum Insecure
	{
		/// <summary>Property 'Insecure' not assigned (may mean: 'not insecure')</summary>
		No = 0,
		/// <summary>Explanation not available</summary>
		Invite = 1,
		/// <summary>Explanation not available</summary>
		Port = 2,
		/// <summary>Explanation not available</summary>
		[Description(@"IdInvitePort")] InvitePort = 3,
		/// <summary>Explanation not available</summary>
		Yes = 4,
		/// <summary>Explanation not available</summary>
		Very = 5,
		/// <summary>Value of a later scheme that ConvertVoIPInsecureSettingCommand converts to</summary>
		Secure = 6,
		/// <summary>Value of a later scheme that ConvertVoIPInsecureSettingCommand converts to</summary>
		RecommendedSecure = 7,
		/// <summary>Value of a later scheme that ConvertVoIPInsecureSettingCommand converts to</summary>
		RecommendedSecureAccepted = 8,
		/// <summary>Value of a later scheme that ConvertVoIPInsecureSettingCommand converts to</summary>
		MandatorySecure = 9
	}
}
