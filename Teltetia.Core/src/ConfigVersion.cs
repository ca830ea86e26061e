namespace Teltetia.Core
{
    using System;

    /// <summary>
    /// Defines a ConfigVersion.
    /// </summary>
    [Serializable]
    public class ConfigVersion
    {
        /// <summary>
        /// The primary key.
        /// </summary>
        private int primaryKey;

        /// <summary>
        /// The version.
        /// </summary>
        private uint version;

        /// <summary>
        /// Created.
        /// </summary>
        private DateTime projectCreationTime;

        /// <summary>
        /// Compiled.
        /// </summary>
        private DateTime projectCompilationTime;

        /// <summary>
        /// UID of the machine where it's created from.
        /// </summary>
        private uint sourceMachine;

        /// <summary>
        /// Initializes a new instance of the ConfigVersion class.
        /// </summary>
        public ConfigVersion()
        {
        }

        /// <summary>
        /// Gets or sets the primary Key.
        /// </summary>
        public int PrimaryKey
        {
            get
            {
                return this.primaryKey;
            }

            set
            {
                this.primaryKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        public uint Version
        {
            get
            {
                return this.version;
            }

            set
            {
                this.version = value;
            }
        }

        /// <summary>
        /// Gets or sets the source machine.
        /// </summary>
        public uint SourceMachine
        {
            get
            {
                return this.sourceMachine;
            }

            set
            {
                this.sourceMachine = value;
            }
        }

        /// <summary>
        /// Gets or sets the project compilation time.
        /// </summary>
        public DateTime ProjectCompilationTime
        {
            get
            {
                return this.projectCompilationTime;
            }

            set
            {
                this.projectCompilationTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the project creation time.
        /// </summary>
        public DateTime ProjectCreationTime
        {
            get
            {
                return this.projectCreationTime;
            }

            set
            {
                this.projectCreationTime = value;
            }
        }
    }
}
