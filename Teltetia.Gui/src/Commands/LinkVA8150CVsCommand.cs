/*
 * Links a selected VA8150CV to another VA8150CV as a chassis failover pair. Enabled needs an
 * unlinked device and a possible partner reported by the manager. Execute refuses while any
 * VA8150CV property dialog is open, and asks for extra confirmation when channel-based failover is
 * configured. The partner comes from ChooseAmplifierDialog, and the shared manager creates the
 * link.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Commands;
using System.Drawing;

namespace Teltetia.Gui.Commands
{
    public class LinkVA8150CVsCommand : PagingExplorerCommand
    {
        public LinkVA8150CVsCommand()
        {
            this.Name = Teltetia.Resource.Resources.IdAddFailoverLink;
            this.Description = Teltetia.Resource.Resources.IdAddFailoverLink;
            // If the bitmap cannot be loaded, the command has no image. Otherwise white is made
            // transparent before it is assigned.
            Bitmap linkImage = Teltetia.Gui.Services.ImageService.GetBitmap("VF1_Linked_16.bmp");

            if (linkImage != null)
            {
                linkImage.MakeTransparent(Color.White);
                this.Image = linkImage;
            }
        }

        public override bool Enabled
        {
            get
            {
                bool result = false;
                VA8150CV va8150CV = PagingExplorerCommand.GetSelectedEntity<VA8150CV>();
                BaseNetworkedAmplifierProcessorManager<VA8150CV> manager = Teltetia.BusinessLayer.Managers.Manager.VA8150CV;

                // All three must hold: a VA8150CV is selected, it is not already in chassis
                // failover, and the manager reports another same-type device that can be a
                // partner. The null test comes first so the later calls never receive null.
                if (va8150CV != null
                    && !Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va8150CV)
                    && manager.DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(va8150CV))
                {
                    result = true;
                }

                return result;
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (!this.CanExecuteAlert)
            {
                return;
            }
            // Linking is blocked while a VA8150CV property dialog is open, and the user is told to
            // close it. Nothing is linked in that case.
            if (Teltetia.Gui.Dialogs.DialogController.IsPropertyDialogOpenFor(typeof(VA8150CV)))
            {
                MessageService.ShowInformation(Teltetia.Resource.Resources.IdCloseVA8150CVDialogs);
            }
            else
            {
                VA8150CV va8150CV = PagingExplorerCommand.GetSelectedEntity<VA8150CV>();

                if (va8150CV != null)
                {
                    // Because of short-circuiting, the confirmation is asked only when the device
                    // uses channel-based failover. A "no" there ends the command. Devices without
                    // channel-based failover go straight to the partner dialog.
                    if ((BusinessLayer.Managers.Manager.VA8150CV.IsConfiguredForChannelBasedFailover(va8150CV)
                        && MessageService.AskQuestion(Teltetia.Resource.Resources.IdConfirmAddFailoverLink, Teltetia.Resource.Resources.IdAddFailoverLink)) 
                        || !BusinessLayer.Managers.Manager.VA8150CV.IsConfiguredForChannelBasedFailover(va8150CV))
                    {
                        ChooseAmplifierDialog dlg = new ChooseAmplifierDialog(va8150CV);

                        // Cancelling the dialog, or closing it with no device chosen, leaves both
                        // devices unlinked.
                        if (dlg.ShowDialog(MainWindowView.MainWindow) == System.Windows.Forms.DialogResult.OK)
                        {
                            if (dlg.SelectedDevice != null)
                            {
                                Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair(va8150CV, dlg.SelectedDevice);
                            }
                        }
                    }
                }
            }
        }
    }
}
