using System;
using System.Xml.Serialization;


namespace Teltetia.Core
{
    /// <summary>
    /// Defines an abstract base class for all named entities.
    /// </summary>
    [Serializable]
    public abstract class BaseEntity
    {
        /// <summary>
        /// PrimaryKey is excluded from XML, so it must be reassigned after loading from XML.
        /// </summary>
        private int primaryKey;
        /// <summary>
        /// Starts empty rather than null. The name constructor, however, stores whatever it is
        /// given, including null.
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected BaseEntity()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name of the entity.</param>
        protected BaseEntity(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Gets or sets the name of the entity.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the primary key of the entity.
        /// </summary>
        [XmlIgnore]
        public int PrimaryKey
        {
            get { return primaryKey; }
            set { primaryKey = value; }
        }

        /// <summary>
        /// Returns the name, which may be null if the name constructor or setter received null.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
