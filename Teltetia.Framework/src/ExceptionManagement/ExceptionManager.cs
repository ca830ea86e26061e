/*
 * Writes an exception report to a fixed trace file in the local application data folder.
 * LogException gathers the exception's own details, each inner exception in turn and the name of
 * every loaded assembly into a dictionary, wraps it in an Error LogEntry and hands it to a
 * FlatFileLogger.
 */
using System;
using System.Diagnostics;
using Teltetia.Framework.Logging;
using System.Reflection;
using System.IO;

namespace Teltetia.Framework.ExceptionManagement
{
	public static class ExceptionManager
	{
		#region constants.
		private const string traceFile = "trace.log";
		/// <summary>
		/// Evaluated once when the type is first used; CreateDirectory returns the folder whether
		/// or not it already existed.
		/// </summary>
		private static readonly string path = Directory.CreateDirectory( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ) ).FullName;
		#endregion

		#region Public methods.
		public static void LogException( Exception e )
		{
			// A new logger per call; it appends, so earlier reports stay in the file.
			FlatFileLogger log = new FlatFileLogger( Path.Combine( path, traceFile ) );

			System.Collections.Generic.Dictionary< string, string > dict = new System.Collections.Generic.Dictionary< string, string >();

			if ( e.HelpLink != null )
			{
				dict.Add( "HelpLink", e.HelpLink );
			}

			if ( e.Source != null )
			{
				dict.Add( "Source", e.Source );
			}

			if ( e.StackTrace != null )
			{
				dict.Add( "StackTrace", e.StackTrace );
			}

			if ( e.TargetSite != null )
			{
				dict.Add( "TargetSite", e.TargetSite.Name );
			}

			// Inner exceptions are numbered from 0 outward, so a chain of two yields keys
			// "InnerException(0)" and "InnerException(1)".
			Exception baseException = e.InnerException;

			int i = 0;
			while ( baseException != null )
			{
				dict.Add( String.Format( "InnerException({0})", i ), baseException.ToString() );
				dict.Add( String.Format( "Message({0})", i ), baseException.Message );

				if ( baseException.Source != null )
				{
					dict.Add( String.Format( "Source({0})", i ), baseException.Source );
				}

				if ( baseException.StackTrace != null )
				{
					dict.Add( String.Format( "StackTrace({0})", i ), baseException.StackTrace );
				}

				if ( baseException.TargetSite != null )
				{
					dict.Add( String.Format( "TargetSite({0})", i ), baseException.TargetSite.Name );
				}

				baseException = baseException.InnerException;
				++i;
			}

			Assembly[] list = AppDomain.CurrentDomain.GetAssemblies();

			i = 0;
			foreach ( Assembly assembly in list )
			{
				dict.Add( String.Format( "Loaded Assembly {0}", i ), assembly.FullName );
				++i;
			}

			// Category and title are both the exception's type name; EventId 0 makes the formatter
			// leave out the EventId line.
			LogEntry entry = new LogEntry(
					  e.Message
					, e.GetType().ToString()
					, 0
					, 0
					, Severity.Error
					, e.GetType().ToString()
					, dict
					);

			log.LogEntry( entry );
		}
		#endregion Public methods.
	}
}
