/*
 * Adds a VA4300CV device to the world that owns the currently selected explorer entity, but only
 * within a device limit. Execute runs the base step and stops if CanExecuteAlert is false. It then
 * resolves the world and calls CanAdd with messages on. Only if that passes does it ask the
 * VA4300CV manager to add the device.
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
    public class AddVA4300CVCommand : PagingExplorerCommand
    {
        public AddVA4300CVCommand() : base()
        {
            this.Name = Teltetia.Resource.Resources.IdAddVA4300CV;
            this.Description = Teltetia.Resource.Resources.IdAddVA4300CV;
            this.Image = Teltetia.Gui.Services.ImageService.GetBitmap(Teltetia.Devices.DeviceType.VA4300CV);
        }

        public override void Execute()
        {
            base.Execute();

            if (!this.CanExecuteAlert)
            {
                return;
            }

            World selectedWorld = PagingExplorerCommand.GetWorldOfSelectedEntity();

            // CanAdd runs before Add so that a world the manager refuses never reaches Add; the
            // warning has already been shown inside CanAdd.
            if (!CanAdd(true, selectedWorld))
            {
                return;
            }

            BusinessLayer.Managers.Manager.VA4300CV.Add(selectedWorld);
        }

        #region Static Methods

        /// <summary>
        /// Checks whether a VA4300CV can be added to the world and optionally displays a message to the user.
        /// </summary>
        /// <param name="showMessage">Boolean indicating whether the message should be displayed.</param>
        /// <param name="world">The world.</param>
        /// <returns></returns>
        public static bool CanAdd(bool showMessage, World world)
        {
            bool result = true;

            // The manager alone decides whether another device fits. On refusal the limit message
            // is formatted with SystemLimits.MaxVA4300CVs, so the user sees the configured
            // maximum. With showMessage false, a caller gets the same answer without any dialog.
            if (!Teltetia.BusinessLayer.Managers.Manager.VA4300CV.CanAdd(world))
            {
                if (showMessage)
                {
                    MessageService.ShowWarning(String.Format(Teltetia.Resource.Resources.IdVA4300CVLimit, Teltetia.BusinessLayer.SystemLimits.MaxVA4300CVs));
                }
                result = false;
            }

            return result;
        }

        #endregion
    }
}
