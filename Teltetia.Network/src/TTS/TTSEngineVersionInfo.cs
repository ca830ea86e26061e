/*
 * Holds an engine version string and a build version string and turns each into a System.Version.
 * ExtractEngineInfoFromRegistry finds an install folder through a registry key, reads a text file
 * there, joins the file's lines with Separator and hands the result to FromString, which splits on
 * Separator again. ToString joins the two raw strings with the same separator, so its output can
 * be fed back into FromString.
 */
using System;
using System.Linq;

namespace Teltetia.Network.TTS
{
    using Microsoft.Win32;
    using System.IO;
    using System.Security;

    public class TTSEngineVersionInfo
    {
        public const string Separator = "#";

        private string _engineVersionRaw;
        private string _buildVersionRaw;

        public TTSEngineVersionInfo()
        {
            _engineVersionRaw = string.Empty;
            _buildVersionRaw = string.Empty;
        }

        /// <summary>
        /// A null or empty argument leaves its field null rather than empty; the Version getters
        /// treat both alike, but the raw-string properties then return null.
        /// </summary>
        public TTSEngineVersionInfo(string engineVersionRaw, string buildVersionRaw)
        {
            if (string.IsNullOrEmpty(engineVersionRaw) == false)
            {
                _engineVersionRaw = engineVersionRaw;
            }

            if (string.IsNullOrEmpty(buildVersionRaw) == false)
            {
                _buildVersionRaw = buildVersionRaw;
            }
        }

        public Version EngineVersion
        {
            get
            {
                if (string.IsNullOrEmpty(_engineVersionRaw) == true)
                {
                    return new Version();
                }
                // The fixed product prefix is removed before parsing, so that prefix followed by
                // 5.2.1 gives Version 5.2.1; leftover text not in major.minor[.build[.revision]]
                // form makes the Version constructor throw.
                return new Version(_engineVersionRaw.Replace("VOCALIZER FOR NETWORK ", string.Empty));
            }

        }

        public Version BuildVersion
        {
            get
            {
                if (string.IsNullOrEmpty(_buildVersionRaw) == true)
                {
                    return new Version();
                }
                return new Version(_buildVersionRaw.Replace("VOCALIZER FOR NETWORK BUILD ID ", string.Empty));
            }
        }

        public string EngineVersionRawString
        {
            get
            {
                return _engineVersionRaw;
            }
        }

        public string BuildVersionRawString
        {
            get
            {
                return _buildVersionRaw;
            }
        }

        public void FromString(string value)
        {
            if (string.IsNullOrEmpty(value) == false)
            {
                // RemoveEmptyEntries drops empty pieces, so "a##b" yields a and b, but "#b" yields
                // only b, which then lands in the engine field. Pieces after the second are
                // ignored, and a value with no separator sets only the engine string, leaving the
                // build string as it was.
                var splits = value.Split(Separator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (splits.Length > 0)
                {
                    _engineVersionRaw = splits[0];
                }
                if (splits.Length > 1)
                {
                    _buildVersionRaw = splits[1];
                }
            }
        }

        public override string ToString()
        {
            return _engineVersionRaw + Separator + _buildVersionRaw;
        }

        /// <summary>
        /// Let's try finding the Nuance build version information.  We're going to cheat and go grab it from the registry... 
        /// because I live in the real world.
        /// </summary>
        /// <returns></returns>
        public static TTSEngineVersionInfo ExtractEngineInfoFromRegistry()
        {
            TTSEngineVersionInfo engineInfo = new TTSEngineVersionInfo();
            try
            {
                // A missing key, value or file, an IO error while reading, or any of the three
                // caught exception types returns the object with both strings still empty.
                var nuanceVocalizerNetworkKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Nuance\\Vocalizer for Network 5.0\\");
                if(nuanceVocalizerNetworkKey != null)
                {
                    var installFolderObj = nuanceVocalizerNetworkKey.GetValue("InstallPath");
                    if(installFolderObj != null)
                    {
                        var versionDir = System.IO.Path.Combine(installFolderObj.ToString(), "Version");
                        var versionFile = System.IO.Path.Combine(versionDir, "version.txt");
                        if(System.IO.File.Exists(versionFile))
                        {
                            try
                            {
                                var version = System.IO.File.ReadAllLines(versionFile);
                                // join the lines and then use string separator in the FromString() method.
                                engineInfo.FromString(string.Join(Separator, version));
                            }
                            catch(System.IO.IOException)
                            {
                            }
                        }
                    }
                }
            }
            catch(ObjectDisposedException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }
            catch(ArgumentException)
            {
            }
            return engineInfo;
        }
    }
}
