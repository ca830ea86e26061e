using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that unlinks 2 <see cref="VO4e"/> from each other if they are themselves linked in a pair.
    /// The pair may be used for hardware failover or for peak power configurations, depending upon which amplifiers types are used.
    /// Also allows manual re-enabling of amplifiers after site re-configuration.
    /// </summary>
    public class UnlinkVO4esCommand : PagingExplorerCommand
    {
        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public UnlinkVO4esCommand()
        {
            this.Name = Teltetia.Resource.Resources.IdRemoveFailoverLink;
            this.Description = Teltetia.Resource.Resources.IdRemoveFailoverLink;
            Bitmap image = ImageService.GetBitmap("VF1_Linked_16.bmp");
            if (image != null)
            {
                image.MakeTransparent(Color.White);
                this.Image = image;
            }
        }

        /// <summary>
        /// Gets if the command is available.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                bool enabled = false;

                enabled = PagingExplorerCommand.SelectedEntityIs<Teltetia.Core.VO4e>();

                if (enabled)
                {
                    VO4e vo4e = PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VO4e>();
                    if (vo4e != null)
                    {
                        enabled = NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(vo4e);
                    }
                }

                return enabled;
            }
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
            if (DialogController.IsPropertyDialogOpenFor(typeof(VO4e)))
            {
                MessageService.ShowInformation(Resources.IdCloseVO4eDialogs);
                return;
            }
            
            if (MessageService.AskQuestion(Resources.IdConfirmRemoveFailoverLink, Resources.IdConfirmDelete))
            {
                VO4e primaryVO4e = PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VO4e>();
                // The selected device is assumed to be the secondary only when it has a Primary.
                // Otherwise it is used as its own secondary.
                VO4e secondaryVO4e = primaryVO4e;

                if (primaryVO4e.Primary != null)//if this device is the secondary, change the target of ELD fault for the primary
                {
                    secondaryVO4e = (VO4e)primaryVO4e.Primary;
                }

                VO4e tempVO4e = (VO4e)secondaryVO4e.Secondary;



                // The unlink is done through the selected device, whichever side of the pair it is
                // on.
                NetworkedAmplifierProcessorManager.UnlinkChassisFailoverPair(primaryVO4e);

                // This is set after unlinking. It clears the ELD-fault failover trigger on the
                // device reached through Primary, or on the selected device, so that a former
                // partner no longer triggers failover.
                secondaryVO4e.ELDFaultTriggersFailover = false;

            }
        }
    }
}
