using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that links 2 <see cref="VA1200"/> or 2 <see cref="VA2400"/> or 2 <see cref="VA4800"/> or 2 <see cref="VA8600"/> together to make a pair.
    /// This may be used for hardware failover or for peak power configurations, depending upon which amplifiers types are used.
    /// </summary>
    public class LinkVA8600sCommand : PagingExplorerCommand
    {

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public LinkVA8600sCommand()
        {
            this.Name = Teltetia.Resource.Resources.IdAddFailoverLink;
            this.Description = Teltetia.Resource.Resources.IdAddFailoverLink;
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
                VA8600 va8600 = PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VA8600>();
                // Linking is offered only for a VA8600 that is not already in a chassis failover
                // pair and that has a partner of the same type available. Otherwise the chooser
                // would have nothing to offer.
                if ((va8600 != null) && (!NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va8600)))
                {
                    if (Manager.VA8600.DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(va8600))
                    {
                        enabled = true;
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
            // Linking is refused while any VA8600 property dialog is open, so that an open dialog
            // does not keep showing the state from before the link.
            if (DialogController.IsPropertyDialogOpenFor(typeof(VA8600)))
            {
                MessageService.ShowInformation(Resources.IdCloseVA8600Dialogs);
                return;
            }

            VA8600 va8600 = PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VA8600>();
            if (va8600 != null)
            {
                // A device already set up for channel-based failover needs confirmation before
                // chassis linking goes ahead. Declining stops the command.
                if (Manager.VA8600.IsConfiguredForChannelBasedFailover(va8600))
                {
                    if (!MessageService.AskQuestion(Resources.IdConfirmAddFailoverLink, Resources.IdAddFailoverLink))
                    {
                        return;
                    }
                }
                ChooseAmplifierDialog dialog = new ChooseAmplifierDialog(
                    va8600);
                // Both the OK result and a chosen device are required. Cancel, or OK with nothing
                // selected, leaves both devices unlinked.
                if (dialog.ShowDialog(MainWindowView.MainWindow) == DialogResult.OK && dialog.SelectedDevice != null)
                {
                    NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair(va8600, dialog.SelectedDevice);
                }
            }
        }
    }
}
