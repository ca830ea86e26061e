using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A category that can be updated.
    /// </summary>
    public interface IUpdatableCategory
    {
        /// <summary>
        /// The world the category belongs to.
        /// </summary>
        World World { get; }

        /// <summary>
        /// The category name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Has the category been deleted?
        /// </summary>
        bool IsDeleted { get; }

        /// <summary>
        /// Is this the default category?
        /// </summary>
        bool IsDefaultCategory { get; }
    }

    /// <summary>
    /// An adapter holding updatable emergency messages.
    /// </summary>
    public interface IUpdatableEmergencyMessageAdapter
    {
        /// <summary>
        /// The emergency messages.
        /// </summary>
        List<UpdatableEmergencyMessage> EmergencyMessages { get; }

        /// <summary>
        /// Find the updatable emergency message for a message.
        /// </summary>
        /// <param name="message">The emergency message.</param>
        /// <returns>The updatable emergency message.</returns>
        UpdatableEmergencyMessage Find(EmergencyMessage message);
    }
}
