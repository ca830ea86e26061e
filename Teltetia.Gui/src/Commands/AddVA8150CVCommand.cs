/*
 * Adds a VA8150CV device to the world of the selected explorer entity, within a device limit.
 * Execute runs the base step and stops if CanExecuteAlert is false. It then resolves the world and
 * calls CanAdd with messages on. Only if that passes does it call the VA8150CV manager's Add.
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
    public class AddVA8150CVCommand : PagingExplorerCommand
    {
        public AddVA8150CVCommand() : base()
        {
            this.Name = Teltetia.Resource.Resources.IdAddVA8150CV;
            this.Description = Teltetia.Resource.Resources.IdAddVA8150CV;
            this.Image = Teltetia.Gui.Services.ImageService.GetBitmap(Teltetia.Devices.DeviceType.VA8150CV);
        }

        public override void Execute()
        {
            base.Execute();

            if (!this.CanExecuteAlert)
            {
                return;
            }

            World selectedWorld = PagingExplorerCommand.GetWorldOfSelectedEntity();

            // The check comes before Add so that a refused world never reaches the manager; any
            // warning has already been shown inside CanAdd.
            if (!CanAdd(true, selectedWorld))
            {
                return;
            }

            BusinessLayer.Managers.Manager.VA8150CV.Add(selectedWorld);
        }

        #region Static Methods

        /// <summary>
        /// Checks whether a VA8150CV can be added to the world and optionally displays a message to the user.
        /// </summary>
        /// <param name="showMessage">Boolean indicating whether the message should be displayed.</param>
        /// <param name="world">The world.</param>
        /// <returns></returns>
        public static bool CanAdd(bool showMessage, World world)
        {
            bool result = true;

            // The manager decides the limit. When it refuses, the warning is formatted with
            // SystemLimits.MaxVA8150CVs so the user sees the configured maximum. With showMessage
            // false, the answer comes back without a dialog.
            if (!Teltetia.BusinessLayer.Managers.Manager.VA8150CV.CanAdd(world))
            {
                if (showMessage)
                {
                    MessageService.ShowWarning(String.Format(Teltetia.Resource.Resources.IdVA8150CVLimit, Teltetia.BusinessLayer.SystemLimits.MaxVA8150CVs));
                }
                result = false;
            }

            return result;
        }

        #endregion
    }
}
