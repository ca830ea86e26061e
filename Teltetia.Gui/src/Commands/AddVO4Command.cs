using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that adds a <see cref="Teltetia.Core.VO4"/> to a <see cref="World"/>.
    /// </summary>
    public class AddVO4Command : PagingExplorerCommand
    {
        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public AddVO4Command()
        {
            Name = Teltetia.Resource.Resources.IdAddO4;
            Description = Teltetia.Resource.Resources.IdAddO4Desc;
            Image = ImageService.GetBitmap(DeviceType.VO4);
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
            if (!CanAdd(true, world))
            {
                return;
            }
            // The add is reached only after CanAdd has passed, so an over-limit world is never
            // changed.
            Manager.VO4.Add(world);
        }

        /// <summary>
        /// Checks if a new <see cref="Teltetia.Core.VO4"/> can be added to the specified world.
        /// </summary>
        /// <param name="showMessage">True shows a message if  an VO4 can't be added.</param>
        /// <param name="world">The World in which to check the limit.</param>
        /// <returns>True if a new VO4 can be added.</returns>
        public static bool CanAdd(bool showMessage, Teltetia.Core.World world)
        {
            bool canAdd = true;
            // The limit is decided by Manager.VO4.CanAdd. MaxVO4s only fills in the warning text.
            if (!Manager.VO4.CanAdd(world))
            {
                if (showMessage)
                {
                    MessageService.ShowWarning(string.Format(Teltetia.Resource.Resources.IdVO4Limit, Teltetia.BusinessLayer.SystemLimits.MaxVO4s));
                }
                canAdd = false;
            }
            return canAdd;
        }
    }
}
