using System;
using System.Diagnostics;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// Writes the application's information and error traces to the System.Diagnostics trace
    /// listeners.
    /// </summary>
    public static class TraceService
    {
        public static void WriteInformationTrace(string message)
        {
            Trace.TraceInformation(message);
        }

        public static void WriteExceptionTrace(string message)
        {
            Trace.TraceError(message);
        }

        public static void WriteExceptionTrace(string message, Exception e)
        {
            Trace.TraceError("{0}{1}{2}", message, Environment.NewLine, e);
        }
    }
}
