/*
 * Gives the security commands a shared write-access check that shows an unauthorised-access error
 * and returns false when SecurityService reports no write access.
 */
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public abstract class BaseSecurityCommand: SecureCommand
    {
        #region Protected Methods

        protected bool CanAccessFile()
        {
            bool accessGranted = Gui.Services.SecurityService.WriteAccess;
            if (!accessGranted)
            {
                MessageService.ShowError(Resources.IdUnauthorisedAccess);
            }
            return accessGranted;
        }
        #endregion
    }
}
