namespace Teltetia.Core
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines a Role.
    /// </summary>
    public class Role
    {
        /// <summary>
        /// The primary key.
        /// </summary>
        private int primaryKey;
        
        /// <summary>
        /// The role name.
        /// </summary>
        private string roleName = string.Empty;

        /// <summary>
        /// The collection of secured features.
        /// </summary>
        private List<SecuredFeature> features;

        /// <summary>
        /// Initializes a new instance of the Role class.
        /// </summary>
        public Role()
        {
            this.features = new List<SecuredFeature>();
        }
        
        /// <summary>
        /// Gets or sets the primary key.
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
        /// Gets or sets the name of the role.
        /// </summary>
        public string RoleName
        {
            get
            {
                return this.roleName;
            }

            set
            {
                this.roleName = value;
            }
        }

        /// <summary>
        /// Gets attached security features.
        /// </summary>
        public List<SecuredFeature> SecuredFeatures
        {
            get
            {
                return this.features;
            }
        }
    }
}
