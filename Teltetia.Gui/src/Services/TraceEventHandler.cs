using System.Diagnostics;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// A trace event.
    /// </summary>
    /// <param name="eventType">The type of the trace event.</param>
    /// <param name="message">The message.</param>
    public delegate void TraceEventHandler(TraceEventType eventType, string message);
}
