/*
 * Copies the universe's store duration into the MS1 store duration, then always flags the
 * configuration as changed and notifies the config server.
 */
using Teltetia.Core;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
    internal class ConvertRecordedAnnouncementStoreDurationCommand : BaseCommand
    {
        public override void Execute()
        {
            Universe.MS1StoreDuration = Universe.StoreDuration;

            Universe.ConfigChangeMade = true;
            ConfigServerService.ConfigChangeMade();
        }
    }
}
