using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that unlinks 2 <see cref="VA1200"/> or 2 <see cref="VA2400"/> or 2 <see cref="VA4800"/> or 2 <see cref="VA8600"/> from each other if they are linked in a pair.
    /// The pair may be used for hardware failover or for peak power configurations, depending upon which amplifiers types are used.
    /// Also allows manual re-enabling of amplifiers after site re-configuration.
    /// </summary>
    public class UnlinkVA8600sCommand : PagingExplorerCommand
    {
        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public UnlinkVA8600sCommand()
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

                // The type check comes first, so only a VA8600 is ever passed on to
                // IsConfiguredForChassisFailover.
                enabled = PagingExplorerCommand.SelectedEntityIs<Teltetia.Core.VA8600>();

                if (enabled)
                {
                    VA8600 va8600 = PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VA8600>();
                    if (va8600 != null)
                    {
                        // Unlinking is offered only when the device is already part of a chassis
                        // failover pair.
                        enabled = NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va8600);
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
            // The rule about open dialogs is the same as for linking. Unlinking is refused while a
            // VA8600 dialog is open.
            if (DialogController.IsPropertyDialogOpenFor(typeof(VA8600)))
            {
                MessageService.ShowInformation(Resources.IdCloseVA8600Dialogs);
                return;
            }
            if (MessageService.AskQuestion(Resources.IdConfirmRemoveFailoverLink, Resources.IdConfirmDelete))
            {
                // The selection is passed straight in. Enabled has already checked that it is a
                // linked VA8600.
                NetworkedAmplifierProcessorManager.UnlinkChassisFailoverPair(PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VA8600>());
            }
        }
    }
}
