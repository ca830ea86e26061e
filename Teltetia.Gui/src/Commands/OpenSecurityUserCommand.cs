/*
 * Opens the first selected user of an attached UserView in a user dialog, after the write-access
 * and base command checks. The user list is reloaded only when the dialog returns OK.
 */
using System.Windows.Forms;
using Teltetia.Gui.Security;
using Teltetia.Resource;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    public class OpenSecurityUserCommand : BaseSecurityCommand
    {
        #region Data Members

        private UserView _userView;

        #endregion

        public OpenSecurityUserCommand()
        {
            Name = Resources.IdOpenUser;
            Description = Resources.IdOpenUserDesc;
            Category = Resources.IdCommandsSecurity;
            Image = ImageService.GetBitmap("open.bmp");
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
            // When nothing is selected the command does nothing. When several rows are selected,
            // only SelectedItems[0] is edited.
            if (userList.SelectedItems != null && userList.SelectedItems.Count > 0)
            {
                // Each selected row must be a UserItem, or the cast throws InvalidCastException.
                UserDialog dlg = new UserDialog(((UserItem)userList.SelectedItems[0]).User);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    UserView.LoadUsers();
                }

                dlg.Close();
            }
        }

        #endregion
    }
}
