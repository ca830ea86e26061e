namespace Teltetia.Core
{
    /// <summary>
    /// Defines a SecuredFeature.
    /// </summary>
    public class SecuredFeature
    {
        /// <summary>
        /// The primary key.
        /// </summary>
        private int commandId;

        /// <summary>
        /// The command name.
        /// </summary>
        private string commandType = string.Empty;

        /// <summary>
        /// Initializes a new instance of the SecuredFeature class.
        /// </summary>
        public SecuredFeature()
        {
        }

        /// <summary>
        /// Gets or sets the primary key.
        /// </summary>
        public int PrimaryKey
        {
            get
            {
                return this.commandId;
            }

            set
            {
                this.commandId = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the command.
        /// </summary>
        public string FeatureName
        {
            get
            {
                return this.commandType;
            }

            set
            {
                this.commandType = value;
            }
        }

        /// <summary>
        /// Return a string for a SecuredFeature.
        /// </summary>
        /// <returns>
        /// The result.
        /// </returns>
        public override string ToString()
        {
            return this.FeatureName;
        }
    }
}
