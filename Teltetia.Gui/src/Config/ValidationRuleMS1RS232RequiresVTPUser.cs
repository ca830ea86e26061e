/*
 * Returns one error against the universe when at least one MS1 in any world has RS232 enabled but
 * the universe has no VTP users, and null otherwise; the resolver opens the universe's property
 * dialog.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleMS1RS232RequiresVTPUser
    {
        #region Public methods
        public static ValidationMessage Validate()
        {
            //First find if there is atleast one ms1 which has RS232 enabled.
            bool IsMs1RS232Present = false;
            foreach (World world in Project.Universe.Worlds)
            {
                foreach (MS1 ms in world.MS1s)
                {
                    if (ms.RS232Enabled)
                    {
                        IsMs1RS232Present = true;
                        // Only the inner loop is left here, and the outer loop goes on over the
                        // remaining worlds, which does not change the result once the flag is set.
                        break;
                    }
                }
            }
            if ((IsMs1RS232Present) && (Project.Universe.VTPUsers.Count == 0))
            {
                var message = new ValidationMessage(ValidationMessageType.Error, Project.Universe,
                        Resources.IdMS1RS232RequiresVTPUser, null, ManualResolver);
                return message;
            }
            return null;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(Project.Universe);
        }

        #endregion
    }
}
