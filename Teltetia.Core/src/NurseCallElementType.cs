namespace Teltetia.Core
{
	/// <summary>Alerting element type for Nurse Call</summary>
	public enum NurseCallElementType
	{
		/// <summary>Use a constant text string</summary>
		Text = 0,
		/// <summary>Extract a text string from the incoming caller ID field</summary>
		TextFromField = 1,
		/// <summary>Use a range of characters from the caller ID field</summary>
		TextRange = 2,
		/// <summary>Use a constant audio file</summary>
		AudioFile = 3,
		/// <summary>Extract an audio file name from the incoming caller ID field</summary>
		AudioFromField = 4,
		/// <summary>Use a range of characters from the caller ID field to pick an audio file</summary>
		AudioFileRange = 5,
	}
}
