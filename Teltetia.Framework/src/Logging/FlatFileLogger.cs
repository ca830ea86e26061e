/*
 * Appends each formatted LogEntry to a text file at the path given to the constructor.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;

namespace Teltetia.Framework.Logging
{
	public class FlatFileLogger : ILogger
	{
		private readonly string path = String.Empty;
		public string Path { get { return path; } }

		public FlatFileLogger( string path )
		{
			this.path = path;
		}

		public void LogEntry( LogEntry entry )
		{
			FileInfo fi = new FileInfo( Assembly.GetExecutingAssembly().Location );

			// Opened in append mode with UTF-8; the file is created if it does not exist.
			using ( StreamWriter sr = new StreamWriter( path, true, Encoding.UTF8 ) )
			{
				sr.Write( LogStringFormatter.Format( entry ) );
			}
		}
	}
}
