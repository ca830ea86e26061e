/*
 * Adds a VO4e device to the world of the selected explorer entity, subject to a device limit.
 * Execute runs the base step and stops if CanExecuteAlert is false. It resolves the world and
 * calls CanAdd with messages on, and only then calls the VO4e manager's Add.
 */
using System;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class AddVO4eCommand : PagingExplorerCommand
    {
        public AddVO4eCommand() : base()
        {
            this.Name = Teltetia.Resource.Resources.IdAddVO4e;
            // The description uses its own resource, separate from the name.
            this.Description = Teltetia.Resource.Resources.IdAddVO4eDesc;
            this.Image = Teltetia.Gui.Services.ImageService.GetBitmap(Teltetia.Devices.DeviceType.VO4e);
        }

        public override void Execute()
        {
            base.Execute();

            if (!this.CanExecuteAlert)
            {
                return;
            }

            World selectedWorld = PagingExplorerCommand.GetWorldOfSelectedEntity();

            // A refused world never reaches Add; the warning has already been shown by CanAdd.
            if (!CanAdd(true, selectedWorld))
            {
                return;
            }

            BusinessLayer.Managers.Manager.VO4e.Add(selectedWorld);
        }

        #region Static Methods

        /// <summary>
        /// Checks whether a new VO4e can be added to the world and optionally displays a message to the user.
        /// </summary>
        /// <param name="showMessage">Boolean indicating whether the message should be displayed.</param>
        /// <param name="world">The world.</param>
        /// <returns></returns>
        public static bool CanAdd(bool showMessage, World world)
        {
            bool result = true;

            // The manager decides the limit; the warning names SystemLimits.MaxVO4es as the
            // maximum. With showMessage false, the result comes back with no dialog.
            if (!Teltetia.BusinessLayer.Managers.Manager.VO4e.CanAdd(world))
            {
                if (showMessage)
                {
                    MessageService.ShowWarning(String.Format(Teltetia.Resource.Resources.IdVO4eLimit, Teltetia.BusinessLayer.SystemLimits.MaxVO4es));
                }
                result = false;
            }

            return result;
        }

        #endregion
    }
}
