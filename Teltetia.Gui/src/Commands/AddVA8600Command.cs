using System.Drawing;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that adds a <see cref="Teltetia.Core.VA8600"/> to a <see cref="World"/>.
    /// </summary>
    public class AddVA8600Command : PagingExplorerCommand
    {
        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public AddVA8600Command()
        {
            Name = Teltetia.Resource.Resources.IdAddVA8600;
            Description = Teltetia.Resource.Resources.IdAddVA8600Desc;
            Image = ImageService.GetBitmap(DeviceType.VA8600);
        }

        /// <summary>
        /// This method executes the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert)
            {
                return;
            }
            World world = PagingExplorerCommand.GetWorldOfSelectedEntity();
            // When the world is at its limit, the user is warned and nothing is added.
            if (!CanAdd(true, world))
            {
                return;
            }
            Manager.VA8600.Add(world);
        }

        /// <summary>
        /// Checks if a new <see cref="Teltetia.Core.VA8600"/> can be added to the specified world.
        /// </summary>
        /// <param name="showMessage">True shows a message if  an VA8600 can't be added.</param>
        /// <param name="world">The World in which to check the limit.</param>
        /// <returns>True if a new VA8600 can be added.</returns>
        public static bool CanAdd(bool showMessage, Teltetia.Core.World world)
        {
            bool canAdd = true;
            // The limit is decided by Manager.VA8600.CanAdd. MaxVA8600s only fills in the warning
            // text.
            if (!Manager.VA8600.CanAdd(world))
            {
                if (showMessage)
                {
                    MessageService.ShowWarning(string.Format(Teltetia.Resource.Resources.IdVA8600Limit, Teltetia.BusinessLayer.SystemLimits.MaxVA8600s));
                }
                canAdd = false;
            }
            return canAdd;
        }
    }
}
