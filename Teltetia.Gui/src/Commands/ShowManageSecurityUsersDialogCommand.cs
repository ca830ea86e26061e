/*
 * Shows the user management view as a modal dialog, but only to a logged-in user whose name
 * matches the IdAdmin resource, compared without regard to case. Every other user sees an
 * unauthorised-access error, as does any user who lacks write access.
 */
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ShowManageSecurityUsersDialogCommand : BaseSecurityCommand
    {
        public ShowManageSecurityUsersDialogCommand()
        {
            Name = Resources.IdManageUsers;
            Description = Resources.IdManageUsersDesc;
            Category = Resources.IdCommandsSecurity;
            Image = ImageService.GetBitmap("user.bmp");
        }

        public override void Execute()
        {
            if (!CanAccessFile()) return;

            base.Execute();
            if (!CanExecuteAlert) return;

            if (CommandCacheService.ApplicationLogin.LoginSuccessfull &&
                SecurityService.CurrentUser.UserName.Equals(Resources.IdAdmin, System.StringComparison.OrdinalIgnoreCase))
            {
                UserView userView = new UserView();
                // Users are loaded before ShowDialog so that the view opens with its list already
                // filled.
                userView.LoadUsers();
                userView.ShowDialog();
                userView.Close();
            }
            else
            {
                MessageService.ShowError(Resources.IdUnauthorisedAccess);
            }
        }
    }
}
