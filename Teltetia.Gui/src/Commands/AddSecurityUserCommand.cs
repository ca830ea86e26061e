/*
 * Opens a user dialog on a new, empty User and, when the user confirms with OK, reloads the user
 * list of the attached UserView. The write-access check runs first, then the base command's
 * checks, and either one can stop the command before any dialog appears.
 */
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Security;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class AddSecurityUserCommand : BaseSecurityCommand
    {
        #region Data Members

        /// <summary>
        /// Must be set before Execute runs, because the OK branch calls LoadUsers on it.
        /// </summary>
        private UserView _userView;

        #endregion

        public AddSecurityUserCommand()
        {
            Name = Resources.IdNewUser;
            Description = Resources.IdNewUserDesc;
            Category = Resources.IdCommandsSecurity;
            Image = ImageService.GetBitmap("new.bmp");
        }

        #region Properties

        public UserView UserView
        {
            get { return _userView; }
            set { _userView = value; }
        }

        #endregion

        #region Command Members

        public override void Execute()
        {
            if (!CanAccessFile()) return;

            base.Execute();
            if (!CanExecuteAlert) return;

            UserDialog dlg = new UserDialog(new User());

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                UserView.LoadUsers();
            }

            dlg.Close();
        }

        #endregion
    }
}
