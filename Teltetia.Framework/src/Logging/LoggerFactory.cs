/*
 * Creates the logger named in the "LoggerFactory" section of logging.config. The context and
 * section are loaded lazily and held in static fields, and a missing section is written with
 * FlatFileLogger as the default, so the file is filled in on first use.
 */
using System;
using Teltetia.Framework.Caching;
using Teltetia.Framework.Configuration;

namespace Teltetia.Framework.Logging
{
	public static class LoggerFactory
	{
		private static ConfigurationContext configurationContext = null;
		private static ConfigurationContext ConfigurationContext
		{
			get
			{
				if ( configurationContext == null )
				{
					// Created once and reused; the file name is passed as given, so it is resolved
					// against the current directory.
					configurationContext = ConfigurationManager.CreateContext( "logging", "logging.config" );
				}
				return configurationContext;
			}
		}

		private static LoggingConfigurationSection configurationSection = null;
		private static LoggingConfigurationSection ConfigurationSection
		{
			get
			{
				if ( configurationSection == null )
				{
					configurationSection = (LoggingConfigurationSection)ConfigurationContext.ReadSection( "LoggerFactory" );

					// No stored section: a default is built and saved so the file shows the logger
					// setting for editing.
					if ( configurationSection == null )
					{
						configurationSection = new LoggingConfigurationSection();
						configurationSection.SectionName = "LoggerFactory";
						// The type's full name without the assembly is stored.
						configurationSection.Logger = typeof(FlatFileLogger).ToString();

						ConfigurationContext.WriteSection( configurationSection );
					}
				}

				return configurationSection;
			}
		}

		/// <summary>
		/// Returns an instance of a logger based on the configuration
		/// </summary>
		public static ILogger GetLogger()
		{
			// Type.GetType with a name that is not assembly-qualified only searches this library
			// and the core library, so loggers defined elsewhere need an assembly-qualified name
			// in the file.
			return GetLogger( Type.GetType( LoggerFactory.ConfigurationSection.Logger ) );
		}

		/// <summary>
		/// Returns an instance of a logger of the specified type
		/// </summary>
		public static ILogger GetLogger( Type logger )
		{
			// The logger type must have a public parameterless constructor and implement ILogger.
			return (ILogger)Activator.CreateInstance( logger );
		}
	}
}
