namespace Teltetia.Devices
{
    public enum DigitalControlInputThresholdLevels : byte
	{
		TTL = 0, //Transistor to Transistor Logic, internal use only
		/// <summary>
		/// HighRangeMonitored also treats 8V to 11V as a transition region, which is used for line
		/// monitoring.
		/// </summary>
		HighRange = 1, //Active states 60V to 413V, Inactive states 0V to 8V
		HighRangeMonitored = 2,  //Active states 60V to 413V, Transition region for monitoring is 8V to 11V.  Inactive states 0V to 8V.
		ContactClosure = 3, //Active state connected to Dig In. Inactive state disconnected to Dig In.
	}
}
