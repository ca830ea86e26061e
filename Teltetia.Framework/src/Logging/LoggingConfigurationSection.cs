/*
 * Configuration section holding the type name of the logger LoggerFactory should create.
 */
using Teltetia.Framework.Configuration;

namespace Teltetia.Framework.Logging
{
	public class LoggingConfigurationSection : ConfigurationSection
	{
		private string logger = string.Empty;

		public string Logger
		{
			get { return logger; }
			set { logger = value; }
		}
	}
}
