using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Tool to validate system iunits.
    /// </summary>
    public static class ValidationRuleLSIVTPRelayRequiresAtLeastOneLSIWithTCPorRS232LocalVTPConfigured
    {
        /// <summary>
        /// Checks the world if it uses LSI VTP relays and makes sure there is a local LSI configured to handle the connection.
        /// </summary>
        /// <param name="world">World with LSIs.</param>
        public static ValidationMessage Validate(World world)
        {
            bool usesLSIVTPRelay = false;
            bool hasTCPorRS232Configured = false;

            // An LSI with remote RS232 counts only as a relay user, never as a local handler,
            // because the else branch is skipped for it.
            foreach (LSI lsi in world.LSIs)
            {
                if (lsi.RS232Enabled && lsi.RS232IsLocal == false)
                {
                    usesLSIVTPRelay = true;
                }
                else if ((lsi.RS232Enabled && lsi.RS232IsLocal == true) || lsi.TCPEnabled)
                {
                    hasTCPorRS232Configured = true;
                }
            }
               
            // An error is raised only when relays exist and no LSI has local RS232 or TCP; a world
            // with no LSIs returns null, meaning no problem.
            if(usesLSIVTPRelay && !hasTCPorRS232Configured)
            {
                return new ValidationMessage(ValidationMessageType.Error,
                                             world,
                                             Teltetia.Resource.Resources.IdErrLSIVTPRelayRequiresAtLeastOneLSIUsesALocalRS232orTCPVTPConnection,
                                             (ValidationAutoCorrection)null,
                                             (ValidationManualResolver)null);
            }

            return null;
        }
    }
}
