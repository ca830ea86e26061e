/*
 * Opens the first selected role of an attached RoleView in a role dialog and reloads the role list
 * when the dialog ends with OK. Only the first selected row is used even when several are
 * selected, and nothing happens when nothing is selected.
 */
using System.Windows.Forms;

using Teltetia.Gui.Security;
using Teltetia.Resource;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    public class OpenSecurityRoleCommand : BaseSecurityCommand
    {
        #region Data Members

        private RoleView _roleView;

        #endregion

        public OpenSecurityRoleCommand()
        {
            Name = Resources.IdOpenRole;
            Description = Resources.IdOpenRoleDesc;
            Category = Resources.IdCommandsSecurity;
            Image = ImageService.GetBitmap("open.bmp");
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
            if (roleList.SelectedItems != null && roleList.SelectedItems.Count > 0)
            {
                RoleDialog dlg = null;
                try
                {
                    // The wait cursor covers only the building of the dialog. The finally block
                    // restores the default cursor even if the RoleDialog constructor throws.
                    RoleView.Cursor = Cursors.WaitCursor;
                    dlg = new RoleDialog(((RoleItem)roleList.SelectedItems[0]).Role);
                }
                finally
                {
                    RoleView.Cursor = Cursors.Default;        
                }

                try
                {
                    // If the constructor threw, the exception has already left the method, so dlg
                    // is set by the time this block runs.
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        RoleView.LoadRoles();
                    }
                }
                finally
                {
                    // The dialog is closed and disposed whether ShowDialog returns normally or
                    // throws.
                    if (dlg != null)
                    {
                        dlg.Close();   
                        dlg.Dispose();
                    }
                }
            }
        }

        #endregion
    }
}
