/*
 * Upgrades one database's schema from the project's version to the newest version listed in the
 * embedded schema XML. Execute collects the SQL scripts and command-script type names for every
 * newer version and stops with an error when there are none. It then runs all the SQL in one
 * batch, loads a Universe from the upgraded store and runs each command script against it. The
 * connection is closed in a finally block whether or not a step fails. For the Teltetia database
 * the new version and a conversion note are also saved.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Xml;
using Teltetia.Core;
using Teltetia.Data.Schema;
using Teltetia.DataLayer;
using Teltetia.DataLayer.Database;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
    public class SchemaUpdateCommand
    {
        /// <summary>
        /// Data store path handed to InitializeTeltetiaDataStore before any script runs.
        /// </summary>
        private string path;

        private Version requiredDatabaseVersion;
        private Version projectDatabaseVersion;
        /// <summary>
        /// Full name such as "Teltetia.Database": the part before the first dot selects the version
        /// list, and the whole name selects which script runner is used.
        /// </summary>
        private string databaseName;
        /// <summary>
        /// Null until Execute has loaded the upgraded store.
        /// </summary>
        private Universe universe;
        /// <summary>
        /// Handed to every command script before it executes.
        /// </summary>
        private readonly ProjectConversionInfo conversionInfo;

        public Universe Universe => universe;

        public SchemaUpdateCommand( string path, Version projectDatabaseVersion, Version requiredDatabaseVersion, string databaseName, ProjectConversionInfo conversionInfo )
        {
            this.path = path;
            this.projectDatabaseVersion = projectDatabaseVersion;
            this.requiredDatabaseVersion = requiredDatabaseVersion;
            this.databaseName = databaseName;
            this.conversionInfo = conversionInfo;
        }

        public Version ProjectDatabaseVersion => projectDatabaseVersion;

        public Version RequiredDatabaseVersion => requiredDatabaseVersion;

        public void Execute()
        {
            Version highestVersion;  // returned from called method

            ScriptData scriptData = GetScriptsToRun( projectDatabaseVersion, out highestVersion );

            if ( ( scriptData.SqlScripts == null || scriptData.SqlScripts.Count == 0 )
                && ( scriptData.CommandScripts == null || scriptData.CommandScripts.Count == 0 ) )
            {
                throw new ApplicationException( Resources.IdNoConversionRequired );
            }

            // The store is opened before any script runs; the finally below closes the connection
            // named Teltetia.Database.
            ConfigurationManager.InitializeTeltetiaDataStore( path, false );

            try
            {
                RunSqlScripts( scriptData, highestVersion );

                // The universe is loaded only after the SQL scripts, so command scripts see the
                // upgraded schema and data.
                universe = new DataStore().Load();

                RunCommandScripts( scriptData, universe );
            }
            catch ( SqlCeException exception )
            {
                // Only the message is carried into DataStoreException. ApplicationException from
                // the script steps is not caught here and passes through.
                throw new DataStoreException( exception.Message );
            }
            finally
            {
                DatabaseFactory.CloseConnection( "Teltetia.Database" );
            }
        }

        // Called before the script is run
        private ScriptData GetScriptsToRun( Version startVersionNumber, out Version highestVersion )
        {
            var scriptData = new ScriptData();
            highestVersion = startVersionNumber;

            var schemaXml = new XmlDocument();
            schemaXml.LoadXml( SchemaResourceHelper.GetSchemaXml() );

            // Each database has its own version list, named by the first part of its name
            // (Teltetia, Security, Logging).
            XmlNodeList listOfVersions = schemaXml.SelectNodes( "Databases/" + databaseName.Split( '.' )[ 0 ] + "/Versions/Version" );

            // Versions are read in document order, and only those greater than the starting
            // version contribute; a version with no child scripts never raises highestVersion.
            // highestVersion ends as the last qualifying version in that order, for example start
            // 1.2 with entries 1.2, 1.3 and 1.4 gives 1.4.
            foreach ( XmlNode node in listOfVersions )
            {
                Version thisNodeVersionNumber;

                if ( TryParseVersion( node.Attributes[@"number"].Value, out thisNodeVersionNumber ) )
                {
                    if ( thisNodeVersionNumber > startVersionNumber )
                    {
                        string folder = node.Attributes[@"folder"].Value;

                        XmlNode scriptNode = node.SelectSingleNode( @"Scripts" );

                        if ( scriptNode.ChildNodes.Count > 0 )
                        {
                            for ( int i = 0; i < scriptNode.ChildNodes.Count; i++ )
                            {
                                if ( scriptNode.ChildNodes[ i ].Name.Equals( "SqlScript", StringComparison.OrdinalIgnoreCase ) )
                                {
                                    // The folder attribute and the file name are joined with no
                                    // separator added.
                                    string script = folder + scriptNode.ChildNodes[ i ].InnerText;
                                    scriptData.SqlScripts.Add( script );
                                }
                                else if ( scriptNode.ChildNodes[ i ].Name.Equals( "CommandScript", StringComparison.OrdinalIgnoreCase ) )
                                {
                                    scriptData.CommandScripts.Add( scriptNode.ChildNodes[ i ].InnerText );
                                }
                            }
                            highestVersion = thisNodeVersionNumber;
                        }
                    }
                }
            }

            return scriptData;
        }

        /// <summary>
        /// Never returns false: any number that cannot be parsed throws ApplicationException
        /// instead. For example, "1" fails because Version needs at least two components.
        /// </summary>
        private static bool TryParseVersion( string value, out Version version )
        {
            version = null;
            try
            {
                version = new Version( value );

                return true;
            }
            catch ( ArgumentException )
            {
                throw new ApplicationException( Resources.IdDatabaseUnknown );
            }
            catch ( FormatException )
            {
                throw new ApplicationException( Resources.IdDatabaseUnknown );
            }
            catch ( OverflowException )
            {
                throw new ApplicationException( Resources.IdDatabaseUnknown );
            }
        }

        private bool RunSqlScripts( ScriptData scriptData, Version highestVersion )
        {
            bool success = true;

            var linesOfSqlToRun = new List<string>();

            // Script files are concatenated in collection order into one list of lines, so all
            // selected versions run in a single call. A file that yields no lines aborts the
            // upgrade before any SQL runs.
            for ( int i = 0; i < scriptData.SqlScripts.Count; i++ )
            {
                List<string> scriptLines = SchemaResourceHelper.ReadAllTextToList( scriptData.SqlScripts [ i ] );

                if ( scriptLines == null || scriptLines.Count == 0 )
                {
                    throw new ApplicationException( Resources.IdDatabaseScriptsNotFound );
                }

                linesOfSqlToRun.AddRange( scriptLines );
            }

            if ( linesOfSqlToRun != null )
            {
                try
                {
                    // Any other database name matches no case, so no SQL runs and no error is
                    // raised.
                    switch ( databaseName )
                    {
                        case "Teltetia.Database":
                            SchemaHelper.RunScriptsTeltetia( linesOfSqlToRun.ToArray() );
                            // The version and conversion note are only written for the Teltetia
                            // database, after its scripts commit.
                            DictionaryDA.SaveDatabaseVersion( highestVersion.ToString() );
                            // The note reads like "Teltetia 1.2 -> 1.4 @" followed by the current
                            // time, formatted with the installed UI culture.
                            DictionaryDA.SaveProjectConversionInfo( highestVersion.ToString(),
                                                            string.Format( CultureInfo.InstalledUICulture, "Teltetia {0} -> {1} @{2}",
                                                            new object[] { projectDatabaseVersion, highestVersion, DateTime.Now } ) );

                            break;
                        case "Security.Database":
                            SchemaHelper.RunScriptsSecurity( linesOfSqlToRun.ToArray() );
                            break;
                        case "Logging.Database":
                            SchemaHelper.RunScriptsDeviceLog( linesOfSqlToRun.ToArray() );
                            break;
                    }
                }
                catch ( SqlCeException exception )
                {
                    // The inner exception's message is appended as its own paragraph when one is
                    // present.
                    string message = $"{Resources.IdProjectConversionFailed}. {exception.Message}.";
                    if ( exception.InnerException != null )
                    {
                        message += $"\n\n{exception.InnerException.Message}";
                    }

                    throw new ApplicationException( message, exception );
                }
            }

            return success;
        }

        private bool RunCommandScripts( ScriptData scriptData, Universe universe )
        {
            bool success = true;

            if ( scriptData != null )
            {
                foreach ( string scriptClass in scriptData.CommandScripts )
                {
                    try
                    {
                        // Each entry is a type name resolved with Type.GetType and created through
                        // its parameterless constructor, and it must derive from BaseCommand.
                        // Scripts run in the order collected, and the first failure stops the rest
                        // after the SQL has already been applied.
                        Type type = Type.GetType( scriptClass );

                        var command = Activator.CreateInstance( type ) as BaseCommand;

                        command.Universe = universe;
                        command.ConversionInfo = conversionInfo;
                        command.Execute();
                    }
                    catch ( Exception exception )
                    {
                        string message = $"{Resources.IdProjectConversionFailed}. {exception.Message}.";

                        // Any exception, including a type that cannot be found or created, is
                        // wrapped with the conversion-failed message.
                        throw new ApplicationException( message, exception );
                    }
                }
            }

            return success;
        }
    }
}
