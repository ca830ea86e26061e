using Teltetia.Core;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Upgrade step that sets every LSI to a locally attached RS232 VTP.
    /// </summary>
    internal class ConvertLSIRS232VTPSettingsCommand : BaseCommand
    {
        public override void Execute()
        {
            bool configChanged = false;

            // Iterate through all the loaded worlds looking for any LSIs
            foreach (World world in Universe.Worlds)
            {
                foreach (LSI lsi in world.LSIs)
                {
                    // Update each LSI to default to earlier behaviour (VTP attached via local RS232 port)
                    lsi.RS232IsLocal = true;

                    // This is set for any LSI at all, so any world that has an LSI triggers a
                    // config change.
                    configChanged = true;
                }
            }

            if (configChanged)
            {
                // Config has changed so update server
                Universe.ConfigChangeMade = true;
                ConfigServerService.ConfigChangeMade();
            }
        }
    }
}
