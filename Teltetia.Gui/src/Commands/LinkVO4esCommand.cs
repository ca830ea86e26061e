/*
 * Links the selected VO4e with another VO4e chosen in ChooseAmplifierDialog to form a failover
 * pair. Enabled needs a selected VO4e that is not already in a chassis failover pair, and the
 * manager must report another device of the same type. Execute refuses while a VO4e property
 * dialog is open. It asks for confirmation when the device already uses channel-based failover. It
 * links the pair through NetworkedAmplifierProcessorManager only if the dialog returns OK with a
 * VO4e.
 */
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that links 2 <see cref="VO4e"/> together to make a pair.
    /// This may be used for hardware failover or for peak power configurations, depending upon which amplifiers types are used.
    /// </summary>
    public class LinkVO4esCommand : PagingExplorerCommand
    {

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public LinkVO4esCommand()
        {
            this.Name = Teltetia.Resource.Resources.IdAddFailoverLink;
            this.Description = Teltetia.Resource.Resources.IdAddFailoverLink;
            // If the bitmap is missing, Image is left unset; otherwise white pixels are made
            // transparent before the icon is used.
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
                VO4e vo4e = PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VO4e>();
                // A device that is already linked for chassis failover cannot be linked again, so
                // the command stays disabled for it.
                if ((vo4e != null) && (!NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(vo4e)))
                {
                    if (Manager.VO4e.DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(vo4e))
                    {
                        if (Manager.VO4e.DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(vo4e))
                        {
                            enabled = true;
                        }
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
            VO4e vo4e = PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VO4e>();
            if (vo4e != null)
            {
                // If the device already uses channel-based failover, the user must confirm;
                // declining returns before the chooser opens.
                if (Manager.VO4e.IsConfiguredForChannelBasedFailover(vo4e))
                {
                    if (!MessageService.AskQuestion(Resources.IdConfirmAddFailoverLink, Resources.IdAddFailoverLink))
                    {
                        return;
                    }
                }
                ChooseAmplifierDialog dialog = new ChooseAmplifierDialog(
                    vo4e);
                if (dialog.ShowDialog(MainWindowView.MainWindow) == DialogResult.OK)
                {
                    // A null selection or a device that is not a VO4e gives null here, and nothing
                    // is linked.
                    VO4e failoverVO4 = dialog.SelectedDevice as VO4e;
                    if (failoverVO4 != null)
                    {
                        NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair(vo4e, failoverVO4);
                    }
                }
            }
        }
    }
}
