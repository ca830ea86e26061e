namespace Teltetia.Core
{
	/// <summary>Defines specific default settings for VoIP connections.</summary>
	public enum VoIPDefaultSettings
	{
		/// <summary>Lowest possible value of concurrent VoIP conversations.</summary>
		CallLimit = 1,
		/// <summary>Maximum value of VoIP registration time (one hour).</summary>
		MaxRegistrationTime = 3600,
		/// <summary>Minimum value of VoIP registration time (sixty seconds).</summary>
		MinRegistrationTime = 60,
		/// <summary>Default value of VoIP registration time (two minutes).</summary>
		DefaultRegistrationTime = 120,
		/// <summary>Value of SIP T1Timer.</summary>
		SipT1Timer = 500,
		/// <summary>Value of RtpTimeout.</summary>
		RtpTimeout = 60,
		/// <summary>Maximum allowed value of jitter buffer.</summary>
		MaxJitterBuffer = 200,
		/// <summary>Value of IP precedence.</summary>
		IpPrecedence = 6,
		/// <summary>Max time to wait for digits to arrive after receiving the first digit</summary>
		DtmfTonesWaitTimeout = 30,
	}
}
