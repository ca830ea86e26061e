using System;


namespace Teltetia.Core
{
    /// <summary>
    /// Defines an abstract base class for world entities that are told apart by a byte id
    /// (zones, emergency zones and hardware devices). Id 0 means no id is assigned yet.
    /// </summary>
    [Serializable]
    public abstract class IdEntity : WorldEntity
    {
        /// <summary>
        /// Zero until an id is assigned.
        /// </summary>
        private byte id;
        private string description = string.Empty;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected IdEntity()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets the id of the entity within its world.
        /// </summary>
        public byte Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the description of the entity.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
}
