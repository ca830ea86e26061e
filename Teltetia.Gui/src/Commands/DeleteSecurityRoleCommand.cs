/*
 * Deletes the roles selected in an attached RoleView once the user confirms, removing each one
 * from the workgroup and then from the list. The write-access and base command checks come first,
 * and no question is asked when no row is selected.
 */
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class DeleteSecurityRoleCommand : BaseSecurityCommand
    {
        #region Data Members

        private RoleView _roleView;

        #endregion

        public DeleteSecurityRoleCommand()
        {
            Name = Resources.IdDeleteRole;
            Description = Resources.IdDeleteRoleDesc;
            Category = Resources.IdCommandsSecurity;
            Image = ImageService.GetBitmap("delete.bmp");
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

            ListView roleList = RoleView.ListView;

            // The confirmation question appears only when at least one row is selected, because &&
            // stops evaluating once the selection proves empty.
            if (roleList.SelectedItems != null && roleList.SelectedItems.Count > 0 &&
                MessageService.AskQuestion(Resources.IdDeleteSelectedItems, Resources.IdConfirmDelete))
            {
                foreach (RoleItem item in roleList.SelectedItems)
                {
                    try
                    {
                        // The row is removed only after DeleteRole returns, so a role that the
                        // workgroup refuses to delete stays in the list.
                        Workgroup.DeleteRole(item.Role);
                        roleList.Items.Remove(item);
                    }
                    catch (System.Security.SecurityException ex)
                    {
                        // A SecurityException for one role is reported as a warning, and the loop
                        // carries on with the next selected role. Other exception types are not
                        // caught here.
                        MessageService.ShowWarning(ex.Message);
                    }
                }
            }
        }

        #endregion
    }
}
