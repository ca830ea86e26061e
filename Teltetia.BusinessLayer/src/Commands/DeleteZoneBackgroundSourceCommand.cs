/*
 * Removes a background source entity from a zone, first clearing zone-state logic events that
 * point at the source's audio input channel. RemoveReferences runs even when the source is not in
 * the zone's list, but the deletion notifications are raised only when
 * zone.BackgroundChannels.Remove succeeds.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Commands
{
    /// <summary>
    /// Deletes a ZoneBackgroundSourceEntity
    /// </summary>
    public class DeleteZoneBackgroundSourceCommand : WorldBaseCommand
    {
        private ZoneBackgroundSourceEntity backgroundSource;
        private Zone zone;

        /// <summary>
        /// Initialises a new <see cref="DeleteZoneBackgroundSourceCommand"/>
        /// </summary>
        public DeleteZoneBackgroundSourceCommand(World world, Zone zone, ZoneBackgroundSourceEntity backgroundSource)
            : base(world)
        {
            this.backgroundSource = backgroundSource;
            this.zone = zone;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // Runs before the removal, so the logic events are cleared even if the source is
            // missing from the zone's list.
            RemoveReferences();

            if (zone.BackgroundChannels.Remove(backgroundSource))
            {
                OnEntityDeleted(this, backgroundSource);

                // notify observers
                ObserverService.OnZoneBackgroundSourceEntityDeleted(this, backgroundSource);
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public static void Execute(World world, Zone zone, ZoneBackgroundSourceEntity backgroundSource)
        {
            // Static shortcut that builds a single command instance and executes it.
            new DeleteZoneBackgroundSourceCommand(world, zone, backgroundSource).Execute();
        }

        private void RemoveReferences()
        {
            // remove usages of the background source
            foreach (ZoneStateLogicEvent logicEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<ZoneStateLogicEvent>(World, LogicInputEventType.ZoneState))
            {
                // The event stores the entity's AudioInputChannel rather than the entity itself,
                // so that channel is what gets compared.
                if (logicEvent.BackgroundSource == backgroundSource.AudioInputChannel)
                {
                    logicEvent.BackgroundSource = null;
                }
            }
        }
    }
}
