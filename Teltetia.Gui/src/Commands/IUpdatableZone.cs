using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A zone that can be updated.
    /// </summary>
    public interface IUpdatableZone
    {
        /// <summary>
        /// The zone name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// The name shown to the user.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// The world the zone belongs to.
        /// </summary>
        World World { get; set; }

        /// <summary>
        /// The zone id.
        /// </summary>
        byte Id { get; set; }

        /// <summary>
        /// The category of the zone.
        /// </summary>
        IUpdatableCategory Category { get; }

        /// <summary>
        /// Has the zone been deleted?
        /// </summary>
        bool IsDeleted { get; set; }
    }

}
