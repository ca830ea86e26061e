using System.ComponentModel;

namespace Teltetia.Devices
{
	/// <summary>
	/// An audio output has 4 channels and 4 matrixes.
	/// There is one matrix for each output channel. This enumeration is 
	/// used to explicitly define which matrix to retrieve.
	/// </summary>
	public enum AudioOutputChannelTypes
	{
		/// <summary>
		/// The discreet output channel
		/// </summary>
		[Description("IdChannel")]
		Channel,

		/// <summary>
		/// The interconnect 1 between Channel 1 and Channel 2.
		/// </summary>
		[Description("IdGroup1")]
		Group1,

		/// <summary>
		/// The interconnect 2 between Channel 3 and Channel 4
		/// </summary>
		[Description("IdGroup2")]
		Group2,

		/// <summary>
		/// The interconnect 3 between Channel 1 and Channel 4
		/// </summary>
		[Description("IdGroup3")]
		Group3,

		/// <summary>
		/// The common output, this is equivalent to the other output terminal on the audio output device
		/// </summary>
		[Description("IdGroup4")]
		Group4,

        /// <summary>
        /// MS1 exclusive Multiway 1 routing channel
        /// </summary>
        [Description ("IdMultiway1")]
        Multiway1,

        /// <summary>
        /// MS1 exclusive Multiway 2 routing channel
        /// </summary>
        [Description ("IdMultiway2")]
        Multiway2,

        /// <summary>
        /// MS1 exclusive Multiway 3 routing channel
        /// </summary>
        [Description ("IdMultiway3")]
        Multiway3,

        /// <summary>
        /// MS1 exclusive Multiway 4 routing channel
        /// </summary>
        [Description ("IdMultiway4")]
        Multiway4,
	}
}
