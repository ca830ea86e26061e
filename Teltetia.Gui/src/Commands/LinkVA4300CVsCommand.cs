/*
 * Links a selected VA4300CV to another VA4300CV as a chassis failover pair. Enabled needs an
 * unlinked device and a possible partner reported by the manager. Execute refuses while any
 * VA4300CV property dialog is open, and asks for extra confirmation when channel-based failover is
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
    public class LinkVA4300CVsCommand : PagingExplorerCommand
    {
        public LinkVA4300CVsCommand()
        {
            this.Name = Teltetia.Resource.Resources.IdAddFailoverLink;
            this.Description = Teltetia.Resource.Resources.IdAddFailoverLink;
            // If the bitmap cannot be loaded, the command simply has no image. Otherwise white is
            // made transparent before it is assigned.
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
                VA4300CV va4300CV = PagingExplorerCommand.GetSelectedEntity<VA4300CV>();
                BaseNetworkedAmplifierProcessorManager<VA4300CV> manager = Teltetia.BusinessLayer.Managers.Manager.VA4300CV;

                // All three must hold: a VA4300CV is selected, it is not already in chassis
                // failover, and the manager reports another device of the same type that can be a
                // partner. The null test comes first so the later calls never receive null.
                if (va4300CV != null
                    && !Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va4300CV)
                    && manager.DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(va4300CV))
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
            // Linking is blocked while a VA4300CV property dialog is open, and the user is told to
            // close it. Nothing is linked in that case.
            if (Teltetia.Gui.Dialogs.DialogController.IsPropertyDialogOpenFor(typeof(VA4300CV)))
            {
                MessageService.ShowInformation(Teltetia.Resource.Resources.IdCloseVA4300CVDialogs);
            }
            else
            {
                VA4300CV va4300CV = PagingExplorerCommand.GetSelectedEntity<VA4300CV>();

                if (va4300CV != null)
                {
                    // Thanks to short-circuiting, the confirmation is asked only when the device
                    // uses channel-based failover. A "no" there ends the command. Devices without
                    // channel-based failover go straight to the partner dialog.
                    if ((BusinessLayer.Managers.Manager.VA4300CV.IsConfiguredForChannelBasedFailover(va4300CV)
                        && MessageService.AskQuestion(Teltetia.Resource.Resources.IdConfirmAddFailoverLink, Teltetia.Resource.Resources.IdAddFailoverLink)) 
                        || !BusinessLayer.Managers.Manager.VA4300CV.IsConfiguredForChannelBasedFailover(va4300CV))
                    {
                        ChooseAmplifierDialog dlg = new ChooseAmplifierDialog(va4300CV);

                        // Cancelling the dialog, or closing it with no device chosen, leaves both
                        // devices unlinked.
                        if (dlg.ShowDialog(MainWindowView.MainWindow) == System.Windows.Forms.DialogResult.OK)
                        {
                            if (dlg.SelectedDevice != null)
                            {
                                Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair(va4300CV, dlg.SelectedDevice);
                            }
                        }
                    }
                }
            }
        }
    }
}
