/*
 * Turns a LogEntry into a multi-line text block shared by the file and event log loggers.
 */
using System;
using System.Text;

namespace Teltetia.Framework.Logging
{
	internal static class LogStringFormatter
	{
		public static string Format( LogEntry entry )
		{
			StringBuilder result = new StringBuilder();

			// Each block starts with a line of 80 '=' characters so consecutive entries in a file
			// can be told apart.
			result.Append( '=', 80 );
			result.Append( Environment.NewLine );

			result.AppendFormat( "{0}: {1}{2}", "TimeStamp", entry.TimeStampString, Environment.NewLine );
			// The title is written on its own line with no label.
			result.AppendLine( entry.Title );

			result.Append( '-', 80 );
			result.Append( Environment.NewLine );

			// An EventId of 0 is treated as unset and the line is left out, as happens for
			// ExceptionManager entries.
			if ( entry.EventId != 0 )
			{
				result.AppendFormat( "{0}: {1}{2}", "EventId", entry.EventId.ToString(), Environment.NewLine );
			}

			result.AppendFormat( "{0}: {1}{2}", "Message", entry.Message, Environment.NewLine );
			result.AppendFormat( "{0}: {1}{2}", "Category", entry.Category, Environment.NewLine );
			result.AppendFormat( "{0}: {1}{2}", "Severity", entry.Severity.ToString(), Environment.NewLine );

			result.Append( '-', 80 );
			result.Append( Environment.NewLine );

			result.AppendFormat( "{0}: {1}{2}", "AppDomainName", entry.AppDomainName, Environment.NewLine );
			result.AppendFormat( "{0}: {1}{2}", "MachineName", entry.MachineName, Environment.NewLine );
			result.AppendFormat( "{0}: {1}{2}", "ManagedThreadName", entry.ManagedThreadName, Environment.NewLine );
			result.AppendFormat( "{0}: {1}{2}", "Priority", entry.Priority.ToString(), Environment.NewLine );
			result.AppendFormat( "{0}: {1}{2}", "ProcessId", entry.ProcessId, Environment.NewLine );
			result.AppendFormat( "{0}: {1}{2}", "ProcessName", entry.ProcessName, Environment.NewLine );

			// The extended properties block, with its own separator and heading, appears only when
			// the dictionary has at least one entry.
			if ( entry.ExtendedProperties != null && entry.ExtendedProperties.Count > 0 )
			{
				result.Append( '-', 80 );
				result.Append( Environment.NewLine );
				result.AppendLine( "Extended Properties:" );

				System.Collections.IDictionaryEnumerator e = entry.ExtendedProperties.GetEnumerator();
				while ( e.MoveNext() )
				{
					// Entries with a null value are skipped; keys are printed in whatever order
					// the dictionary enumerates them.
					if ( e.Value != null )
						result.AppendFormat( "{0}: {1}{2}", e.Key.ToString(), e.Value.ToString(), Environment.NewLine );
				}
			}

			return result.ToString();
		}
	}
}
