/*
 * Delegate type for callbacks that take one LogFileEntryEx and return nothing.
 */
namespace Teltetia.Gui.Logging
{
    public delegate void LogEventHandler(LogFileEntryEx log);
}
