/*
 * Deletes the users selected in an attached UserView once the user confirms, removing each one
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
    public class DeleteSecurityUserCommand : BaseSecurityCommand
    {
        #region Data Members

        private UserView _userView;

        #endregion

        public DeleteSecurityUserCommand()
        {
            Name = Resources.IdDeleteUser;
            Description = Resources.IdDeleteUserDesc;
            Category = Resources.IdCommandsSecurity;
            Image = ImageService.GetBitmap("delete.bmp");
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

            ListView userList = UserView.ListView;

            // The confirmation question appears only when at least one row is selected, because &&
            // stops evaluating once the selection proves empty.
            if (userList.SelectedItems != null && userList.SelectedItems.Count > 0 &&
                MessageService.AskQuestion(Resources.IdDeleteSelectedItems, Resources.IdConfirmDelete))
            {
                foreach (UserItem item in userList.SelectedItems)
                {
                    try
                    {
                        // The row is removed only after DeleteUser returns, so a user that the
                        // workgroup refuses to delete stays in the list.
                        Workgroup.DeleteUser(item.User);
                        userList.Items.Remove(item);
                    }
                    catch (System.Security.SecurityException ex)
                    {
                        // A SecurityException for one user is reported as a warning, and the loop
                        // carries on with the next selected user. Other exception types are not
                        // caught here.
                        MessageService.ShowWarning(ex.Message);
                    }
                }
            }
        }

        #endregion
    }
}
