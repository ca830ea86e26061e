namespace Teltetia.Devices
{
    /// <summary>
    /// The type of action to take place with a control output when a zone is triggered or an external input is triggered.
    /// </summary>
    public enum ControlOutputActionType : byte
    {
        /// <summary>
        /// Action on excitation is to switch to a fixed high state and then 
        /// </summary>
        StaticHigh = 0,   
        /// <summary>
        /// The values are implicit, 1 to 5, and follow StaticHigh = 0. Reordering the members
        /// changes the stored values.
        /// </summary>
        StaticLow,        
        PulseHigh,        
        PulseLow,         
        MonitoredStaticHigh, 
        MonitoredStaticLow,
        Flash
    }
}
