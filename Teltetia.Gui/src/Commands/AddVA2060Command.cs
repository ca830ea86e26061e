using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that adds a <see cref="Teltetia.Core.VA2060"/> to a <see cref="World"/>.
    /// </summary>
    public class AddVA2060Command : PagingExplorerCommand
    {
        /// <summary>
        /// The flag is fixed at construction and passed through to Manager.VA2060.Add. It decides
        /// both the menu text and which variant gets added.
        /// </summary>
        bool isEVariant;

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public AddVA2060Command()
            : this(false)
        {
        }

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        /// <param name="isEVariant">True if it is for the extended hardware architecture.</param>
        public AddVA2060Command(bool isEVariant)
        {
            this.isEVariant = isEVariant;
            this.Name = isEVariant ? Resources.IdAddVA2060e : Resources.IdAddVA2060;
            this.Description = isEVariant ? Resources.IdAddVA2060eDesc : Resources.IdAddVA2060Desc;
            this.Image = ImageService.GetBitmap(DeviceType.VA2060);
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
            // With showMessage true, the user sees the limit warning and nothing is added.
            if (!CanAdd(true, world))
            {
                return;
            }
            Manager.VA2060.Add(world, isEVariant);
        }

        /// <summary>
        /// Checks if a new <see cref="Teltetia.Core.VA2060"/> can be added to the specified world.
        /// </summary>
        /// <param name="showMessage">True shows a message if  an VA2060 can't be added.</param>
        /// <param name="world">The World in which to check the limit.</param>
        /// <returns>True if a new VA2060 can be added.</returns>
        public static bool CanAdd(bool showMessage, Teltetia.Core.World world)
        {
            bool canAdd = true;
            // Whether a device can be added is decided only by Manager.VA2060.CanAdd. MaxVA2060s
            // only fills in the message.
            if (!Manager.VA2060.CanAdd(world))
            {
                if (showMessage)
                {
                    MessageService.ShowWarning(string.Format(Teltetia.Resource.Resources.IdVA2060Limit, Teltetia.BusinessLayer.SystemLimits.MaxVA2060s));
                }
                canAdd = false;
            }
            return canAdd;
        }
        
    }
}
