using System.ComponentModel;

namespace Teltetia.Core
{
	/// <summary>Settings for VoIP with regards to DTMF (Dual Tone MultiFrequency) signalling</summary>
	public enum DualToneMultiFrequency
	{
		/// <summary>Send DTMF using RFC 2833 payloads</summary>
		[Description(@"RFC 2833")]Rfc2833 = 0,
		/// <summary>Send DTMF as audio tones</summary>
		Inband = 1,
		/// <summary>Send DTMF using the INFO message (SIP - Proprietary)</summary>
		Info = 2,
		/// <summary>Send DTMF using Inband if the audio codec supports it and the audio codec is either PCMA or PCMU, Info otherwise</summary>
		Auto = 3,
	}
}
