/*
 * A contract for sinks that receive one LogEntry per call.
 */
namespace Teltetia.Framework.Logging
{
    public interface ILogger
    {
        void LogEntry(LogEntry entry);
    }
}
