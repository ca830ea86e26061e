using System;

namespace Teltetia.Core
{
	/// <summary>
	/// The available TTS models.
	/// </summary>
	public enum TTSModel
	{
		/// <summary>
		/// Text to Speech Version 1.
		/// </summary>
		TTS1 = 0,
		/// <summary>
		/// Enhanced Text to Speech Version 1 Model.
		/// </summary>
		TTS1e = 1,
		/// <summary>
		/// Text to Speech Version 2.
		/// </summary>
		TTS2 = 2
	}
}
