using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;
using Teltetia.Resource;
using Teltetia.Gui.Services;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that adds a <see cref="Teltetia.Core.VI6"/> to a <see cref="World"/>.
    /// </summary>
    public class AddVI6Command : PagingExplorerCommand
    {
        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public AddVI6Command()
        {
            Name = Teltetia.Resource.Resources.IdAddI6;
            Description = Teltetia.Resource.Resources.IdAddI6Desc;
            Image = ImageService.GetBitmap(DeviceType.VI6);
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
            // When the limit is reached, a warning is shown and no VI6 is added.
            if (!CanAdd(true, world))
            {
                return;
            }
            Manager.VI6.Add(world);
        }

        /// <summary>
        /// Checks if a new <see cref="Teltetia.Core.VI6"/> can be added to the specified world.
        /// </summary>
        /// <param name="showMessage">True shows a message if  an VI6 can't be added.</param>
        /// <param name="world">The World in which to check the limit.</param>
        /// <returns>True if a new VI6 can be added.</returns>
        public static bool CanAdd(bool showMessage, Teltetia.Core.World world)
        {
            bool canAdd = true;
            // The limit is decided by Manager.VI6.CanAdd. MaxVI6s only fills in the message.
            if (!Manager.VI6.CanAdd(world))
            {
                if (showMessage)
                {
                    MessageService.ShowWarning(string.Format(Teltetia.Resource.Resources.IdVI6Limit, Teltetia.BusinessLayer.SystemLimits.MaxVI6s));
                }
                canAdd = false;
            }
            return canAdd;
        }
    }
}
