using System.ComponentModel;

namespace Teltetia.Devices
{
	/// <summary>
	/// Enumeration of the possible set speed for an ethernet port.
	/// </summary>
	public enum EthernetSpeed : byte
	{
		/// <summary>
		/// The numbering starts at 1.
		/// </summary>
		[Description("10")]
		Speed10 = 1,
		[Description("100")]
		Speed100 = 2,
		[Description("Auto")]
		SpeedAuto = 3,
	}
}
