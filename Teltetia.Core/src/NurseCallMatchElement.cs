namespace Teltetia.Core
{
	/// <summary>
	/// Sets how an incoming caller ID field is compared with the configured match string in a nurse
	/// call rule.
	/// </summary>
	public enum NurseCallMatchElement
	{
		/// <summary>Match if incoming field starts with match string</summary>
		StartsWith = 0,
		/// <summary>Match if incoming field contains match string</summary>
		Contains = 1,
		/// <summary>Match if incoming field ends with match string</summary>
		EndsWith = 2,
		/// <summary>Match if incoming field equals match string</summary>
		Equals = 3,
	}
}
