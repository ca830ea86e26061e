using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Teltetia.Data.Schema
{
    /// <summary>
    /// Reads the schema version list (Schema.xml) and the conversion scripts it names, embedded in this assembly
    /// under "Teltetia.Data.Schema.". A script name is the version's folder prefix followed by the script file
    /// name, for example "V1_1.AddColumns.sql".
    /// </summary>
    internal static class SchemaResourceHelper
    {
        private const string ResourcePrefix = "Teltetia.Data.Schema.";

        public static string GetSchemaXml()
        {
            return ReadAllText("Schema.xml");
        }

        /// <summary>
        /// One SQL statement per line, as SQL Server Compact runs one statement per command. Blank lines and
        /// "--" comment lines are left out. A script that is not embedded gives null.
        /// </summary>
        public static List<string> ReadAllTextToList(string scriptName)
        {
            string text = ReadAllText(scriptName);
            if (text == null)
                return null;

            List<string> lines = new List<string>();
            using (StringReader reader = new StringReader(text))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length > 0 && !line.StartsWith("--"))
                        lines.Add(line);
                }
            }

            return lines;
        }

        private static string ReadAllText(string name)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourcePrefix + name))
            {
                if (stream == null)
                    return null;

                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
