/*
 * Adds a VA4030 to the world of the selected entity, or shows a warning once the manager reports
 * the limit reached. The variant flag chosen at construction picks the label and is passed to the
 * manager when the device is created. The parameterless constructor leaves the flag false.
 */
using System.Windows.Forms;
using System.Drawing;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class AddVA4030Command : PagingExplorerCommand
    {
        private bool isEVariant;
        public AddVA4030Command()
        {
            Name = Resources.IdAddVA4030;
            Description = Resources.IdAddVA4030Desc;
            Image = ImageService.GetBitmap(Devices.DeviceType.VA4030);
        }

        public AddVA4030Command(bool isEVariant)
        {
            this.isEVariant = isEVariant;
            Name = isEVariant ? Resources.IdAddVA4030e : Resources.IdAddVA4030;
            Description = isEVariant ? Resources.IdAddVA4030eDesc : Resources.IdAddVA4030Desc;
            Image = ImageService.GetBitmap(Devices.DeviceType.VA4030);
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            var world = GetWorldOfSelectedEntity();
            if (!CanAdd(true, world))
            {
                return;
            }

            Manager.VA4030.Add(world,isEVariant);
        }

        /// <summary>
        /// Returns true unless the manager refuses another VA4030 for this world. With showMessage
        /// false the check is silent, so a caller can test availability without a warning showing
        /// up.
        /// </summary>
        public static bool CanAdd(bool showMessage, World world)
        {
            var canAdd = true;

            if (!Manager.VA4030.CanAdd(world))
            {
                if (showMessage)
                {
                    MessageService.ShowWarning(string.Format(Resources.IdVA4030Limit, SystemLimits.MaxVA4030s));
                }
                canAdd = false;
            }

            return canAdd;
        }
    }
}
