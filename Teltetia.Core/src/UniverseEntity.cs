using System;


namespace Teltetia.Core
{
    /// <summary>
    /// Defines an abstract base class for all objects that belong to the universe.
    /// </summary>
    [Serializable]
    public abstract class UniverseEntity : BaseEntity
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        protected UniverseEntity()
            : base()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name of the entity.</param>
        protected UniverseEntity(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this entity is the universe.
        /// </summary>
        public bool IsUniverse
        {
            // These checks use runtime type tests, so subclasses of Universe, World or
            // HardwareDevice also answer true.
            get { return this is Universe; }
        }

        /// <summary>
        /// Gets a value indicating whether this entity is a world.
        /// </summary>
        public bool IsWorld
        {
            get { return this is World; }
        }

        /// <summary>
        /// Gets a value indicating whether this entity is a hardware device.
        /// </summary>
        public bool IsHardware
        {
            get { return this is HardwareDevice; }
        }
    }
}
