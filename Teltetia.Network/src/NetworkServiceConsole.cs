/*
 * Routes library log text and background-thread exceptions to whoever subscribes to two static
 * events, and filters log lines by the type of their source. Both LogToConsole overloads check a
 * per-type table first; a null source object logs nothing.
 */
using System;
namespace Teltetia.Network
{
    using System.Collections;
    using Teltetia.Network.NetworkActions;


    /// <summary>
    /// A synchronized, static (singleton) console class used for library output.   Provides information and errors discoverable event.
    /// </summary>
    public static class NetworkServiceConsole
    {
        public static event Action<string> NewConsoleOutput;

        public static event Action<Exception> UnhandledExceptionInBackgroundThread;
            
        private static Hashtable _disabledTypes = null;

        static NetworkServiceConsole()
        {
            _disabledTypes = new Hashtable();
            // Mapping DiscoverDevicesAction to false silences every log line whose source is of
            // that type; adding a type with true is the same as leaving it out.
            _disabledTypes.Add(typeof(DiscoverDevicesAction), false);
        }

        static public void LogToConsole(object src, string s)
        {
            if (src != null && IsLoggingFromThisSourceEnabled(src.GetType()))
            {
                if(NewConsoleOutput != null) NewConsoleOutput(s);
            }
        }

        static public void LogToConsole(Type type, string s)
        {
            if(IsLoggingFromThisSourceEnabled(type) && NewConsoleOutput != null)
            {
                NewConsoleOutput(s);
            }
        }

        static public void ReportUnhandledBackgroundThreadException(Exception ex)
        {
            if(UnhandledExceptionInBackgroundThread != null)
            {
                UnhandledExceptionInBackgroundThread(ex);
            }
        }

        private static bool IsLoggingFromThisSourceEnabled(System.Type type)
        {
            // The Hashtable indexer yields null for a type not in the table, so unknown types log
            // by default; only an exact type match counts, not a base type.
            var loggingFlag = _disabledTypes[type];
            if (loggingFlag == null)
            {
                return true;
            }

            return (bool)loggingFlag;
        }      
    }
}
