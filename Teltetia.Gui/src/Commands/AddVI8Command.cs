/*
 * Adds a VI8 device to the world of the selected explorer entity after a limit check. Execute runs
 * the base step, stops if CanExecuteAlert is false, then calls CanAdd with messages on before the
 * VI8 manager's Add.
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
    public class AddVI8Command : PagingExplorerCommand
    {
        public AddVI8Command() : base()
        {
            this.Name = Teltetia.Resource.Resources.IdAddVI8;
            this.Description = Teltetia.Resource.Resources.IdAddVI8;
            this.Image = Teltetia.Gui.Services.ImageService.GetBitmap(DeviceType.VI8);
        }

        public override void Execute()
        {
            base.Execute();

            if (!this.CanExecuteAlert)
            {
                return;
            }

            World selectedWorld = PagingExplorerCommand.GetWorldOfSelectedEntity();

            // Any limit warning is shown inside CanAdd, so this branch only needs to stop.
            if (!CanAdd(true, selectedWorld))
            {
                return;
            }

            BusinessLayer.Managers.Manager.VI8.Add(selectedWorld);
        }

        #region Static Methods

        /// <summary>
        /// Returns the VI8 manager's CanAdd answer for the world. When the answer is false and
        /// showMessage is true, it warns with the limit text formatted with SystemLimits.MaxVI8s;
        /// with showMessage false the check is silent.
        /// </summary>
        public static bool CanAdd(bool showMessage, World world)
        {
            bool result = true;

            if (!Teltetia.BusinessLayer.Managers.Manager.VI8.CanAdd(world))
            {
                if (showMessage)
                {
                    MessageService.ShowWarning(String.Format(Teltetia.Resource.Resources.IdVI8Limit, Teltetia.BusinessLayer.SystemLimits.MaxVI8s));
                }
                result = false;
            }

            return result;
        }

        #endregion
    }
}
