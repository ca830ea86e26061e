using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Teltetia.Framework.Logging
{
	public class LogEntry
	{
		private int eventId;
		private Severity severity;

		/// <summary>
		/// XmlIgnore has no effect on a private field, because XmlSerializer only handles public
		/// members anyway.
		/// </summary>
		[XmlIgnore()]
		private System.Collections.IDictionary extendedProperties;

		private string appDomainName;

		private string processId;

		private string processName;

		private string threadName;

		private string message = string.Empty;

		/// <summary>
		/// Holds the message that is to be logged.
		/// </summary>
		public string Message
		{
			get { return message; }
			set { message = value; }
		}

		private string title = string.Empty;

		private string category = string.Empty;

		/// <summary>
		/// This category defines what the log entry is about. 
		/// This can be used as a mean to filter a log by category.
		/// </summary>
		public string Category
		{
			get
			{
				if ( category == null )
					return string.Empty;
				else
					return category;
			}
			set { category = value; }
		}

		/// <summary>
		/// -1 is the value before any priority is assigned.
		/// </summary>
		private int priority = -1;

		/// <summary>
		/// Priority is used to determine this log's priority when 
		/// compared to other logs.
		/// </summary>
		public int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		/// <summary>
		/// This is a custom Id to identify an entry in the log.
		/// The event id can be used to identify a type of event that generated this log.
		/// </summary>
		public int EventId
		{
			get { return eventId; }
			set { eventId = value; }
		}

		/// <summary>
		/// This level represents the severity of the log.
		/// </summary>
		public Severity Severity
		{
			get { return severity; }
			set { severity = value; }
		}

		/// <summary>
		/// This property gets and sets the logged severity by casting it to
		/// an integer value
		/// </summary>
		public int LoggedSeverity
		{
			get { return (int)severity; }
			set
			{
				// Rejects any integer that is not a named Severity value, so an undefined enum
				// value can never be stored through this property.
				if ( Enum.IsDefined( typeof( Severity ), value ) == false )
				{
					throw new ArgumentException( "Logged Severity not defined." );
				}

				severity = (Severity)Enum.Parse( typeof( Severity ), value.ToString( CultureInfo.InvariantCulture ) );
			}
		}

		/// <summary>
		/// Use this property to assign a title to your log.
		/// </summary>
		[XmlElement( "Title" )]
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// MaxValue is only the value before initialization; every constructor overwrites it with
		/// DateTime.Now.
		/// </summary>
		private DateTime timeStamp = DateTime.MaxValue;

		/// <summary>
		/// This is when the log was created (actual date time on the machine).
		/// </summary>
		public DateTime TimeStamp
		{
			get { return timeStamp; }
			set { timeStamp = value; }
		}

		private string machineName = string.Empty;

		/// <summary>
		/// This is the machine's name to identify where the error is.
		/// </summary>
		public string MachineName
		{
			get { return machineName; }
			set { machineName = value; }
		}

		/// <summary>
		/// Name of the application domain (if any) at the source.
		/// </summary>
		public string AppDomainName
		{
			get { return appDomainName; }
			set { appDomainName = value; }
		}

		/// <summary>
		/// ID of the process at the source location (as string).
		/// </summary>
		[XmlElement( ElementName = "ProcessId" )]
		public string ProcessId
		{
			get { return processId; }
			set { processId = value; }
		}

		/// <summary>
		/// Name of the process at the source location.
		/// </summary>
		[XmlElement( ElementName = "ProcessName" )]
		public string ProcessName
		{
			get { return processName; }
			set { processName = value; }
		}

		/// <summary>
		/// Name of the current managed thread (if any, else empty string).
		/// </summary>
		[XmlElement( ElementName = "ManagedThreadName" )]
		public string ManagedThreadName
		{
			get { return threadName; }
			set { threadName = value; }
		}

		/// <summary>
		/// Dictionary yielding a set of key-value pairs for extended properties for this log.
		/// </summary>
		[XmlElement( ElementName = "ExtendedProperties" )]
		public System.Collections.IDictionary ExtendedProperties
		{
			// Never returns null: a missing dictionary is replaced by an empty Hashtable when
			// first read.
			get
			{
				if ( extendedProperties == null )
				{
					extendedProperties = new System.Collections.Hashtable();
				}

				return extendedProperties;
			}
			set { extendedProperties = value; }
		}

		/// <summary>
		/// Gets TimeStamp property as string
		/// </summary>
		[XmlIgnore()]
		public string TimeStampString
		{
			// Uses the current culture, so the text format changes from machine to machine.
			get { return this.TimeStamp.ToString( CultureInfo.CurrentCulture ); }
		}

		public LogEntry()
		{
			CollectIntrinsticProperties();
		}

		/// <summary>
		/// A null message throws NullReferenceException on the ToString call.
		/// </summary>
		public LogEntry( object message, string category, int priority, int eventId, Severity severity, string title, System.Collections.IDictionary properties )
			: this()
		{
			this.Message = message.ToString();
			this.Priority = priority;
			this.Category = category;
			this.EventId = eventId;
			this.Severity = severity;
			this.Title = title;
			// The caller's dictionary is kept by reference, and later changes to it show up in
			// this entry.
			this.ExtendedProperties = properties;
		}

		#region Clone
		/// <summary>
		/// This method is used to clone this log.
		/// </summary>
		/// <returns>Returns an exact copy of this log.</returns>
		public object Clone()
		{
			LogEntry entry = new LogEntry();
			entry.Message = this.Message;
			entry.Category = this.Category;
			entry.EventId = this.EventId;
			entry.Title = this.Title;
			entry.Severity = this.Severity;
			entry.Priority = this.Priority;
			entry.TimeStamp = this.TimeStamp;
			entry.MachineName = this.MachineName;
			entry.AppDomainName = this.AppDomainName;
			entry.ProcessId = this.ProcessId;
			entry.ProcessName = this.ProcessName;
			entry.ManagedThreadName = this.ManagedThreadName;

			// Dictionaries that cannot be cloned are not copied. The clone then lazily creates an
			// empty Hashtable of its own. Hashtable.Clone is shallow, so the values are shared
			// with the original.
			if ( extendedProperties is ICloneable )
			{
				entry.ExtendedProperties = (System.Collections.IDictionary)( (ICloneable)extendedProperties ).Clone();
			}

			return entry;
		}
		#endregion

		#region CollectIntrinsticProperties
		/// <summary>
		/// Initializes intrinsic properties such AppDomainName, MachineName, etc.
		/// </summary>
		private void CollectIntrinsticProperties()
		{
			TimeStamp = DateTime.Now;

			try
			{
				MachineName = System.Environment.MachineName;
			}
			catch ( Exception ex )
			{
				MachineName = ex.Message;
			}

			try
			{
				System.Diagnostics.Process thisProcess = System.Diagnostics.Process.GetCurrentProcess();
				processId = thisProcess.Id.ToString();
				processName = thisProcess.ProcessName;
			}
			catch ( Exception ex )
			{
				processId = string.Empty;
				processName = ex.Message;
			}

			try
			{
				appDomainName = System.AppDomain.CurrentDomain.FriendlyName;
			}
			catch ( Exception ex )
			{
				appDomainName = ex.Message;
			}

			try
			{
				// Thread.Name is null for unnamed threads, so this can be null rather than empty.
				threadName = System.Threading.Thread.CurrentThread.Name;
			}
			catch ( Exception ex )
			{
				threadName = ex.Message;
			}
		}
		#endregion
	}
}
