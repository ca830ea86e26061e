namespace Teltetia.Devices
{
	/// <summary>
	/// Routers that exist inside the DSP of the amplifier.
	/// </summary>
    public enum AmplifierDSPRouters : byte
	{
        /// <summary>
        /// Router which is capable of routing the crossover and has 12 input and output bits.
        /// </summary>
        CrossoverRouter = 0, //this routeris 12 bits in and out2

        /// <summary>
        /// Router which can route 6 bits in and 6 bits out.
        /// </summary>
        GroupToChannel = 1,  //this has 6 bits in and out
    }
}
