/*
 * Emergency message output actions; values 0 to 3 match the first four of ControlOutputActionType.
 */
namespace Teltetia.Devices
{
    public enum EmergencyMessageActionType : byte
    {
        StaticHigh = 0,
        StaticLow,     
        PulseHigh, 
        PulseLow,  
    }
}
