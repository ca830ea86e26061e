namespace Teltetia.Core
{
	/// <summary>To increase user friendliness, a text-input should be restricted to using only sensible characters.</summary>
	public enum TextInputMode
	{
		/// <summary>Any character is allowed, i.e. no restrictions</summary>
		Normal = 0,
		/// <summary>Only numbers (0..9) are allowed</summary>
		Numeric = 1,
		/// <summary>Only alphabet letters (a..z, A..Z) are allowed</summary>
		Alpha = 2,
		/// <summary>Numbers (0..9) and alphabet letters (a..z, A..Z) are allowed</summary>
		Alphanumeric = 3
	}
}
