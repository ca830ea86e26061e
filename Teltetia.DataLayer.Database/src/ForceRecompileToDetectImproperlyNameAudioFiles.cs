using Teltetia.Core;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Raises a config change so that the server recompiles; no data is altered.
    /// </summary>
    internal class ForceRecompileToDetectImproperlyNameAudioFiles : BaseCommand
    {
        public override void Execute()
        {
            // All we are going to do is force a config change as if we added a new audio file
            Universe.ConfigChangeMade = true;
            ConfigServerService.ConfigChangeMade();
        }
    }
}
