/*
 * Severity of a log event, held in one byte.
 */
namespace Teltetia.Network.Logging
{
    public enum LogEventSeverity : byte
    {
        Normal  = 0x00,
        Fault   = 0x01,
        Debug   = 0x02,
    }
}
