using System;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// This data structure maintains version information for a configuration file.
    /// </summary>
    public class ConfigFileVersion
    {
        private ConfigId _configId;
        private DateTime _dateOfGeneration;

        #region Constructor
        public ConfigFileVersion(){}
        /// <summary>
        /// Both values take part in the comparisons below, so they are normally set together.
        /// </summary>
        public ConfigFileVersion(ConfigId configVersion, DateTime dateOfGeneration)
        {
            ConfigVersion = configVersion;
            DateOfGeneration = dateOfGeneration;
        }
        #endregion

        #region Properties     
        public DateTime DateOfGeneration
        {
            get { return _dateOfGeneration; }
            set { _dateOfGeneration = value; }
        }
        public ConfigId ConfigVersion
        {
            get { return _configId; }
            set { _configId = value; }
        }
        #endregion

        /// <summary>
        /// Returns true if 'this' is newer than the input object
        /// </summary>
        /// <param name="configFileVersion"></param>
        /// <returns></returns>
        public virtual bool IsNewerThan(ConfigFileVersion configFileVersion)
        {
            // If either version is missing, this instance counts as newer only when it has a
            // version and the other does not. When both are missing, the result is false.
            if (ConfigVersion == null || configFileVersion.ConfigVersion == null)
            {
                if (ConfigVersion != null)
                {
                    return true;
                }
                return false;
            }

            // Both conditions must hold: a newer compile time in the version and a strictly later
            // generation date. A later date alone is not enough.
            if (ConfigVersion.HasANewerCompileTime(configFileVersion.ConfigVersion) && DateOfGeneration > configFileVersion.DateOfGeneration)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if 'this' was generated at the same time as the input object.
        /// </summary>
        /// <param name="configFileVersion"></param>
        /// <returns></returns>
        public virtual bool HasTheSameVersionAs(ConfigFileVersion configFileVersion)
        {
            // When this version is missing, the result depends only on whether the other version
            // is also missing.
            if (ConfigVersion == null)
            {
                if (configFileVersion.ConfigVersion == null)
                {
                    // Intentionally NOT checking for date of generation when we have no config version.
                    return true;
                }
                return false;
            }

            // Equal versions with a different generation date count as different.
            return ConfigVersion.IsEqualTo(configFileVersion.ConfigVersion) && DateOfGeneration == configFileVersion.DateOfGeneration;
        }

        public override string ToString()
        {
            return this.ConfigVersion + " " + this.DateOfGeneration.ToLongDateString();
        }
    }
}
