/*
 * Builds a ConfigurationContext from a full path, made by joining the file name with a backslash
 * onto a base folder. The base folder is either the folder holding the executing assembly or a
 * special folder.
 */
using System;
using System.IO;
using System.Reflection;

namespace Teltetia.Framework.Configuration
{
	public static class ConfigurationManager
	{
		public static ConfigurationContext CreateContext(string configName, string fileName)
		{
			
			// The path is resolved beside this assembly's file, not the current working directory.
			FileInfo objModuleInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);

            string fullFileName = string.Format("{0}\\{1}", objModuleInfo.DirectoryName, fileName);

            return new ConfigurationContext(configName, fullFileName);
		}

		public static ConfigurationContext CreateContext(string configName, Environment.SpecialFolder specialFolder, string fileName)
		{
			string fullFileName = string.Format("{0}\\{1}", 
                                  Environment.GetFolderPath(specialFolder), fileName);

            return new ConfigurationContext(configName, fullFileName);
		}
	}
}
