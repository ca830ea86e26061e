/*
 * Holds the SQL script paths and command-script type names that GetScriptsToRun collects; both
 * lists start empty.
 */
using System.Collections.Generic;

namespace Teltetia.DataLayer.Database
{
    internal class ScriptData
    {
        public ScriptData()
        {
            SqlScripts = new List<string>();
            CommandScripts = new List<string>();
        }

        public List<string> SqlScripts { get; set; }

        public List<string> CommandScripts { get; set; }
    }
}
