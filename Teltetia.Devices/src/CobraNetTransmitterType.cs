using System.ComponentModel;

namespace Teltetia.Devices
{
	/// <summary>
	/// This list the CobraNet transmit type
	/// </summary>
	public enum CobraNetTransmitterType
	{
		/// <summary>
		/// Description strings are resource IDs. Values 0 to 4 are chosen by the user or shown
		/// read-only.
		/// </summary>
		[Description( "IdNone" )] None = 0,
        [Description("IdCobraNetBackgroundInput")] CobraNetBackgroundInput = 1, //Cobranet bundle transmitting background music from one system to another
        [Description("IdLocalCobraNetInput")] LocalCobraNetInput = 2, //Cobranet bundle selected by use to route to the local mixer
        [Description("IdVI8CobraNetPagingInput")] VI8CobraNetInput = 3, //Cobranet bundle selected by use to route to the local mixer
        [Description("IdNonTeltetiaBundle")] NonTeltetiaBundle = 4, //CobraNet bundle which is not a Teltetia bundle. There maybe multiple of these. This is a read-only field for the GUI
        //Processor specific
        Dummy = 5, //Default.  This value is set automatically by firmware if all other sources become unavailable
		// bundle number is oerlayed on this value
	}
}
