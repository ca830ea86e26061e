/*
 * Turns off background CobraNet bundle allocation optimisation in the project info, then always
 * flags the configuration as changed and notifies the config server.
 */
using Teltetia.Core;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
    internal class DisableBackgroundChannelOptimisation : BaseCommand
    {
        public override void Execute()
        {
            Universe.ProjectInfo.OptimiseBackgroundCobraNetBundleAllocation = false;

            Universe.ConfigChangeMade = true;
            ConfigServerService.ConfigChangeMade();
        }
    }
}
