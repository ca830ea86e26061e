/*
 * Resolves the settings object shared across the process. At type initialisation it looks for
 * NetworkSettings.cfg beside the executing assembly and accepts a deserialized
 * CustomNetworkSettingsProvider only if its Version matches the constant 1. Otherwise it installs
 * a new DefaultNetworkSettingsProvider, logging which path it took.
 */
using System;

namespace Teltetia.Network.Settings
{
    public static class NetworkSettingsProvider
    {
        public const int Version = 1;
        private const string NetworkSettingsFilename = "NetworkSettings.cfg";

        private static INetworkSettingsProvider _settings;

        public static INetworkSettingsProvider Settings 
        {
            get
            {
                if(_settings == null)
                {
                    // Reached only if no provider is stored yet. LoadFromDisk leaves one set every
                    // time unless it throws.
                    LoadFromDisk();
                }
                return _settings; 
            }
            
            private set
            {
                _settings = value;
            }
        }

        static NetworkSettingsProvider()
        {
            LoadFromDisk();
        }

        private static void LoadFromDisk()
        {
            string location = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Joins the parts with the platform separator, so the file sits in the assembly's own
            // directory.
            string fullFilepath = location + System.IO.Path.DirectorySeparatorChar + NetworkSettingsFilename;

            if (System.IO.File.Exists(fullFilepath))
            {
                CustomNetworkSettingsProvider custom = Framework.Xml.GenericXmlStreamer.RunDeSerialization<CustomNetworkSettingsProvider>(fullFilepath);

                if(custom != null)
                {
                    if(custom.Version == Version)
                    {
                        Settings = custom;
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(typeof(NetworkSettingsProvider), "Ignoring custom network settings as version does not equal: " + Version);
                    }
                }
                else
                {
                    NetworkServiceConsole.LogToConsole(typeof(NetworkSettingsProvider), "Unable to deserialize custom network settings: " + fullFilepath);
                } 
            }
            
            // Covers all three failures: no file, a null result, or a mismatched Version.
            if(_settings == null)
            {
                NetworkServiceConsole.LogToConsole(typeof(NetworkSettingsProvider), "Using Default Network Settings");
                Settings = new DefaultNetworkSettingsProvider();
            }
        }
        public static void SaveSettingsAsCustom()
        {
            string location = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string fullFilepath = location + System.IO.Path.DirectorySeparatorChar + NetworkSettingsFilename;

            // Writes a fresh instance, so the file holds the default values and Version 1, not
            // whatever Settings currently returns. The file is read back only when LoadFromDisk
            // runs.
            if (!Framework.Xml.GenericXmlStreamer.RunSerialization<CustomNetworkSettingsProvider>( new CustomNetworkSettingsProvider() , fullFilepath))
            {
                NetworkServiceConsole.LogToConsole(typeof(NetworkSettingsProvider), "Failed to save custom network settings");
            }
        }
    }
}
