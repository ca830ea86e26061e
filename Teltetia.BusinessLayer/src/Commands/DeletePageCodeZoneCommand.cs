using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
    /// <summary>
    /// Deletes a zone from a PageCode instance.
    /// </summary>
    public class DeletePageCodeZoneCommand : BaseCommand
    {
        private PageCode pageCode;
        private Zone zone;

        /// <summary>
        /// Initialises a new <see cref="DeletePageCodeZoneCommand"/>
        /// </summary>
        public DeletePageCodeZoneCommand(PageCode pageCode, Zone zone)
        {
            this.pageCode = pageCode;
            this.zone = zone;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            OnEntityUpdated(this, pageCode, true);

            // notify observers
            ObserverService.OnPageCodeZoneDeleted(this, new PageCodeZoneEventArgs(pageCode, zone));
        }

        /// <summary>
        /// Executes the command
        /// </summary>
        public static void Execute(PageCode pageCode, Zone zone)
        {
            // Removal happens here, before Execute, so calling the instance Execute directly
            // reports a deletion without changing Zones.
            if (pageCode.Zones.Remove(zone))
            {
                new DeletePageCodeZoneCommand(pageCode, zone).Execute();
            }
        }
    }
}
