using System;

using Teltetia.Core;

namespace Teltetia.Gui.Models.Adapters
{
    /// <summary>
    /// Tree list node adapter that wraps a <see cref="Teltetia.Core.UniverseEntity"/>.
    /// </summary>
    public abstract class TreeListEntityAdapter : TreeListNodeAdapter
    {
        /// <summary>
        /// Gets or sets the wrapped entity.
        /// </summary>
        public virtual UniverseEntity UniverseEntity { get; set; }

        /// <summary>
        /// Gets the name of the wrapped entity, or an empty string if there is none.
        /// </summary>
        public virtual string Item
        {
            get
            {
                if (UniverseEntity != null)
                {
                    return UniverseEntity.Name;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Gets the id of a hardware device as a hex string, or the id of a world.
        /// </summary>
        public virtual string HexId
        {
            get
            {
                // Like Item and HexIdByte, this property checks for a null entity and gives an
                // empty string when there is none.
                string hexId = String.Empty;
                // An entity that is neither hardware nor a world yields an empty string.
                if (UniverseEntity != null && UniverseEntity.IsHardware)
                {
                    // Hardware ids come from the device type id's hex conversion, while world ids
                    // are shown in decimal.
                    hexId = (UniverseEntity as HardwareDevice).GetDeviceTypeId().DeviceIdToHexString();
                }
                else if (UniverseEntity != null && UniverseEntity.IsWorld)
                {
                    hexId = (UniverseEntity as World).Id.ToString();
                }
                return hexId;
            }
        }

        /// <summary>
        /// Gets the type of the wrapped entity as a string.
        /// </summary>
        public virtual string Type
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Gets the world the wrapped entity belongs to, or the entity itself if it is a world.
        /// </summary>
        public virtual World World
        {
            get
            {
                World world = null;
                // Here type tests are used instead of the IsHardware and IsWorld flags the other
                // properties use; other entities give null.
                if (UniverseEntity is HardwareDevice)
                {
                    world = (UniverseEntity as HardwareDevice).World;
                }
                else if (UniverseEntity is World)
                {
                    world = UniverseEntity as World;
                }
                return world;
            }
        }

        /// <summary>
        /// Gets the id of a hardware device or world as a byte.
        /// </summary>
        public virtual byte HexIdByte
        {
            get
            {
                // Returns 0 when there is no entity or it is neither hardware nor a world, so 0
                // cannot be told apart from a real id of 0.
                byte id = 0;
                if (UniverseEntity != null)
                {
                    if (UniverseEntity.IsHardware)
                    {
                        id = (UniverseEntity as HardwareDevice).Id;
                    }
                    else if (UniverseEntity.IsWorld)
                    {
                        id = (UniverseEntity as World).Id;
                    }
                }
                return id;
            }
        }

        /// <summary>
        /// Constructs a <see cref="TreeListEntityAdapter"/>.
        /// </summary>
        /// <param name="entity">The entity to wrap.</param>
        public TreeListEntityAdapter(UniverseEntity entity)
        {
            UniverseEntity = entity;
            // A virtual call from the base constructor runs a derived override before that class's
            // own constructor body, so the override must not rely on fields that body sets.
            AssignCommandList();
        }

        /// <summary>
        /// Assigns the commands that apply to this adapter.
        /// </summary>
        protected virtual void AssignCommandList()
        {
        }

        /// <summary>
        /// Gets the display value for the given column.
        /// </summary>
        /// <param name="column">Name of the column.</param>
        /// <returns>The value to display, or an empty string for an unknown column.</returns>
        public virtual string GetValue(string column)
        {
            string value = String.Empty;
            // Column names must match exactly, with case, and an unknown name gives an empty
            // string.
            switch (column)
            {
                case "ItemColumn":
                    value = Item;
                    break;
                case "IdColumn":
                    value = HexId;
                    break;
                case "TypeColumn":
                    value = Type;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Handles an event sent to this adapter.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="arguments">Event arguments.</param>
        public virtual void ConsumeEvent(EventType eventType, object arguments)
        {
        }
    }
}
