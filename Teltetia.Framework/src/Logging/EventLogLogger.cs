/*
 * Writes a formatted LogEntry to the Windows Application event log under a fixed source name,
 * mapping the entry's severity to an event type.
 */
using System.Diagnostics;

namespace Teltetia.Framework.Logging
{
	public class EventLogLogger : ILogger
	{
		#region Public Methods.
		public void LogEntry( LogEntry entry )
		{
			// Creating an event source usually requires administrative rights.
			if ( EventLog.SourceExists( "Creative.Framework.Logging" ) == false )
			{
				EventLog.CreateEventSource( "Creative.Framework.Logging", "Application" );
			}

			EventLogEntryType type = EventLogEntryType.Information;

			// Unspecified and any value not listed fall back to Information.
			switch ( entry.Severity )
			{
				case Severity.Error:
					type = EventLogEntryType.Error;
					break;
				case Severity.Information:
					type = EventLogEntryType.Information;
					break;
				case Severity.Unspecified:
					type = EventLogEntryType.Information;
					break;
				case Severity.Warning:
					type = EventLogEntryType.Warning;
					break;
			}

			EventLog.WriteEntry( "Creative.Framework.Logging", LogStringFormatter.Format( entry ), type );
		}
		#endregion Public Methods.
	}
}
