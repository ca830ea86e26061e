using Teltetia.Core;
using Teltetia.Network.Services;
using Teltetia.Devices;

namespace Teltetia.DataLayer.Database
{
    internal class ConvertBetaReleaseProjectCommand : BaseCommand
    {
        /// <summary>
        /// This project GUI version is treated as a full release rather than a beta.
        /// </summary>
        private const string validReleaseVersion = "41283";
        
        /// <summary>
        /// This command is used to setup the release project now that release comes 
        /// with a different GUI version number.
        /// </summary>
        public override void Execute()
        {
            bool success = false;

            // Projects already marked as release are skipped, so running the command twice changes
            // nothing.
            if (!Universe.ProjectInfo.WasCreatedWithAReleaseVersion)
            {
                //Was created with a beta release we need to identify it.
                if (validReleaseVersion.Equals(Universe.ProjectInfo.CreationGUIVersion, System.StringComparison.OrdinalIgnoreCase))
                {
                    //We know this is a release
                    Universe.ProjectInfo.WasCreatedWithAReleaseVersion = true;
                    success = true;
                }
            }

            
            // The change is only flagged when a project was actually reclassified, which avoids
            // marking unchanged projects as modified.
            if (success)
            {
                Universe.ConfigChangeMade = true;
                ConfigServerService.ConfigChangeMade();
            }
        }
    }
}
