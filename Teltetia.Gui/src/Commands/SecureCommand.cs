/*
 * Base for commands gated by the security service: permission is looked up for the concrete
 * runtime type, so each subclass is checked as its own feature. CanExecuteAlert also shows a
 * permission-denied box when refused; Execute adds no check of its own, so callers test CanExecute
 * first.
 */
using System.Windows.Forms;
using Teltetia.Gui.Services;
using Teltetia.Gui.Security;

namespace Teltetia.Gui.Commands
{
    public abstract class SecureCommand : BaseCommand, ISecuredFeature
    {
        public bool CanExecute
        {
            get { return SecurityService.CurrentUserHasPermissionForFeature(GetType()); }
        }

        public bool CanExecuteAlert
        {
            get
            {
                if (!CanExecute)
                {
                    MessageBox.Show(Resource.Resources.IdPermissionDenied,
                        Resource.Resources.IdSecurity,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return false;
                }

                return true;
            }
        }

        public SecureCommand()
            : base()
        {
        }

        public override void Execute()
        {
            base.Execute();
        }
    }
}
