/*
 * Static helper that writes messages to the Windows Application event log under ApplicationName as
 * the source and raises NewEventLogEntry after each successful write.
 */
using System;
using System.Diagnostics;

namespace Teltetia.Framework.Logging.Windows
{
	public static class WindowsEventLogService
	{
		/// <summary>
		/// Used as the event source; set it before the first write, since the source is registered
		/// under whatever name is current.
		/// </summary>
		public static string ApplicationName = "Teltetia.Unknown";

		public static event EventHandler<WindowsEventLogArgs> NewEventLogEntry;

		public static bool WriteError( string entry )
		{
			return WriteEvent( entry, EventLogEntryType.Error );
		}

		public static bool WriteInformation( string entry )
		{
			return WriteEvent( entry, EventLogEntryType.Information );
		}

		public static bool WriteWarning( string entry )
		{
			return WriteEvent( entry, EventLogEntryType.Warning );
		}

		public static bool WriteEvent( string entry, EventLogEntryType eventType )
		{
			return WriteEvent( entry, ApplicationName, eventType, "Application" );
		}

		private static bool WriteEvent( string entry, string appName, EventLogEntryType eventType, string logName )
		{
			EventLog eventLog = new EventLog();
			try
			{
				// The source is created in the given log on first use; this usually needs
				// administrative rights.
				if ( EventLog.SourceExists( appName ) == false )
				{
					EventLog.CreateEventSource( appName, logName );
				}
				eventLog.Source = appName;
				eventLog.WriteEntry( entry, eventType );
				// Subscribers are notified only after WriteEntry returns without throwing.
				OnNewEventLogEntry( entry, eventType );

				return true;
			}
			catch ( System.ComponentModel.InvalidEnumArgumentException )
			{
			}
			catch ( System.InvalidOperationException )
			{
				return false;
			}
			catch ( System.Security.SecurityException )
			{
				return false;
			}
			catch ( ArgumentException )
			{
				return false;
			}
			catch ( System.ComponentModel.Win32Exception )
			{
				return false;
			}
			return true;
		}

		private static void OnNewEventLogEntry( string entry, EventLogEntryType eventType )
		{
			if ( NewEventLogEntry != null )
			{
				// The service is static, so the sender is always null.
				NewEventLogEntry( null, new WindowsEventLogArgs( entry, eventType ) );
			}
		}
	}
}
