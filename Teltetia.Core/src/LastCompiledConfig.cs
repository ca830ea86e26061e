namespace Teltetia.Core
{
    using System;
    using System.Collections.Generic;
    using Teltetia.Network.Config;
    using Teltetia.Network.Services;

    /// <summary>
    /// Defines a LastCompiledConfig.
    /// </summary>
    [Serializable]
    public class LastCompiledConfig
    {
        /// <summary>
        /// The ConfigVersion.
        /// </summary>
        private ConfigVersion configVersion = new ConfigVersion();

        /// <summary>
        /// The config blocks for each world.
        /// </summary>
        private Dictionary<int, List<ConfigBlockBase>> worldConfigBlocks = new Dictionary<int, List<ConfigBlockBase>>();

        /// <summary>
        /// The config blocks for the Universe.
        /// </summary>
        private List<ConfigBlockBase> universeConfigBlocks = new List<ConfigBlockBase>();

        /// <summary>
        /// Initializes a new instance of the LastCompiledConfig class.
        /// </summary>
        public LastCompiledConfig()
        {
        }

        /// <summary>
        /// Gets or sets the universe config blocks.
        /// </summary>
        public List<ConfigBlockBase> UniverseConfigBlocks
        {
            get
            {
                return this.universeConfigBlocks;
            }

            set
            {
                this.universeConfigBlocks = value;
            }
        }

        /// <summary>
        /// Gets or sets the world config blocks.
        /// </summary>
        public Dictionary<int, List<ConfigBlockBase>> WorldConfigBlocks
        {
            get
            {
                return this.worldConfigBlocks;
            }

            set
            {
                this.worldConfigBlocks = value;
            }
        }

        /// <summary>
        /// Gets or sets the config version.
        /// </summary>
        public ConfigVersion ConfigVersion
        {
            get
            {
                return this.configVersion;
            }

            set
            {
                this.configVersion = value;
            }
        }

        /// <summary>
        /// Save last compile.
        /// </summary>
        public void SaveLastCompile()
        {
            this.configVersion.Version = ConfigServerService.VersionNo;
            this.configVersion.SourceMachine = ConfigServerService.CurrentConfigVersion.SourceMachineId;
            this.configVersion.ProjectCreationTime = ConfigServerService.CurrentConfigVersion.ProjectCreationTime;
            this.configVersion.ProjectCompilationTime = ConfigServerService.CurrentConfigVersion.ProjectCompilationTime;
        }
    }
}
