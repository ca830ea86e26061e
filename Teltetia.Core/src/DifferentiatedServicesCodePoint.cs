namespace Teltetia.Core
{
	/// <summary>Defines bit patterns for a quality of service specification of a VoIP connection.</summary>
	public enum DifferentiatedServicesCodePoint
	{
		/// <summary>Bulk (low priority, mostly background, e.g. file download)</summary>
		cs1 = 8,
		/// <summary>Bulk (high drop precedence)</summary>
		af11 = 10,
		/// <summary>Bulk (high drop precedence)</summary>
		af12 = 12,
		/// <summary>Bulk (high drop precedence)</summary>
		af13 = 14,
		/// <summary>File/system management (e.g. logging)</summary>
		cs2 = 16,
		/// <summary>Small low-latency data (email)</summary>
		af21 = 18,
		/// <summary>Small low-latency data (email)</summary>
		af22 = 20,
		/// <summary>Small low-latency data (email)</summary>
		af23 = 22,
		/// <summary>Main interactive applications</summary>
		cs3 = 24,
		/// <summary>Streaming, large low-latency data</summary>
		af31 = 26,
		/// <summary>Streaming, large low-latency data</summary>
		af32 = 28,
		/// <summary>Streaming, large low-latency data</summary>
		af33 = 30,
		/// <summary>Controlling operations (critical web applications?)</summary>
		cs4 = 32,
		/// <summary>Multimedia streaming, large high-throughput,</summary>
		af41 = 34,
		/// <summary>low-latency, and protection from long password/key exposure</summary>
		af42 = 36,
		/// <summary>low-latency, and protection from long password/key exposure</summary>
		af43 = 38,
		/// <summary>Highly interactive broadcast mission critical</summary>
		cs5 = 40,
		/// <summary>"Expedited forwarding",Very low latency (for VoIP, plain old telephony (POTS), videoAudio and RTP traffic)</summary>
		ef = 46,
		/// <summary>Network control (radio, navigation, routing, etc.)</summary>
		cs6 = 48,
		/// <summary>Material that is going to be shifted to class 6(for internal use only)</summary>
		cs7 = 56
	}
}
