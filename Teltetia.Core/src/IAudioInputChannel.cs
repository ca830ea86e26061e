/*
 * Read-only contract for an audio input source: its names, its bundle and channel position, its
 * input and source types, and the device it comes from.
 */
using Teltetia.Devices;


namespace Teltetia.Core
{
	/// <summary>
	/// Interface for audio output sources
	/// </summary>
	public interface IAudioInputChannel
	{
		string Name { get; }

		string DisplayName { get; }

		ushort Bundle { get; }

		byte BundleChannel { get; }

		byte UniqueChannelId { get; }

		InputChannelType InputChannelType { get; }

		InputChannelSourceTypes SourceType { get; }

		DeviceTypeId DeviceTypeId { get; }

		string DeviceSource { get; }
	}
}
