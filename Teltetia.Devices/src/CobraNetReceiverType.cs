using System.ComponentModel;

namespace Teltetia.Devices
{
	/// <summary>
	/// GUI enum of the available audio sources
	/// </summary>
	public enum CobraNetReceiverType
	{
		/// <summary>
		/// Description strings are resource IDs.
		/// </summary>
		[Description("IdNone")] None = 0,
        [Description("IdCobraNetOutput")] CobraNetOutput = 1, //Cobranet bundle selected by use
        [Description("IdNonTeltetiaBundle")] NonTeltetiaBundle = 2, //CobraNet bundle which is not a Teltetia bundle. There maybe multiple of these. This is a read-only field for the GUI
        /// <summary>
        /// For non-Teltetia bundles, the bundle number is combined with this value. The other numbers
        /// must stay below it.
        /// </summary>
        Dummy = 3, //Default.  This value is set automatically by firmware if all other sources become unavailable
		// bundle number is overlayed on this value for non-teltetia bundles
	}
}
