/*
 * Event data carrying an event log message and its entry type, raised after a successful write.
 */
using System;
using System.Diagnostics;

namespace Teltetia.Framework.Logging.Windows
{
	public class WindowsEventLogArgs : EventArgs
	{
		private readonly string entry;
		private readonly EventLogEntryType eventLogEntryType;

		#region Constructor
		public WindowsEventLogArgs( string entry, EventLogEntryType eventType )
		{
			this.entry = entry;
			this.eventLogEntryType = eventType;
		}
		#endregion Constructor


		#region Public Properties
		public EventLogEntryType EventLogEntryType
		{
			get
			{
				return eventLogEntryType;
			}
		}

		public string Entry
		{
			get
			{
				return entry;
			}
		}
		#endregion Public Properties

		/// <summary>
		/// Gives, for example, "Warning: disk low" for a Warning entry with that text.
		/// </summary>
		public override string ToString()
		{
			return string.Format( "{0}: {1}", EventLogEntryType, Entry );
		}
	}
}
