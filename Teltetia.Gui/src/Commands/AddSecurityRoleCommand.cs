/*
 * Opens a role dialog on a new, empty Role and, when the user confirms with OK, reloads the role
 * list of the attached RoleView. The write-access check runs first, then the base command's
 * checks, and either one can stop the command before any dialog appears.
 */
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class AddSecurityRoleCommand : BaseSecurityCommand
    {
        #region Data Members

        /// <summary>
        /// Must be set before Execute runs, because the OK branch calls LoadRoles on it.
        /// </summary>
        private RoleView _roleView;

        #endregion

        public AddSecurityRoleCommand()
        {
            Name = Resources.IdNewRole;
            Description = Resources.IdNewRoleDesc;
            Category = Resources.IdCommandsSecurity;
            Image = ImageService.GetBitmap("new.bmp");
        }

        #region Properties

        public RoleView RoleView
        {
            get { return _roleView; }
            set { _roleView = value; }
        }

        #endregion

        #region Command Members

        public override void Execute()
        {
            if (!CanAccessFile()) return;

            base.Execute();
            if (!CanExecuteAlert) return;

            RoleDialog dlg = new RoleDialog(new Role());

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                RoleView.LoadRoles();
            }

            dlg.Close();
        }

        #endregion
    }
}
