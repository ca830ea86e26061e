/*
 * Removes the chassis failover link of a selected VA8150CV. The command is enabled only for a
 * VA8150CV in chassis failover. Execute refuses while any VA8150CV property dialog is open, and
 * otherwise unlinks the pair after the user confirms.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using System.Drawing;

namespace Teltetia.Gui.Commands
{
    public class UnlinkVA8150CVsCommand : PagingExplorerCommand
    {
        public UnlinkVA8150CVsCommand()
        {
            this.Name = Teltetia.Resource.Resources.IdRemoveFailoverLink;
            this.Description = Teltetia.Resource.Resources.IdRemoveFailoverLink;
            // The link bitmap is reused for unlinking. If it is missing, no image is set;
            // otherwise white is made transparent.
            Bitmap unlinkImage = Teltetia.Gui.Services.ImageService.GetBitmap("VF1_Linked_16.bmp");

            if (unlinkImage != null)
            {
                unlinkImage.MakeTransparent(Color.White);
                this.Image = unlinkImage;
            }
        }

        public override bool Enabled
        {
            get
            {
                bool result = false;

                // The type check sets the result first. The chassis-failover test then replaces it
                // only when the typed lookup returns a device; if the lookup is null, the true
                // result stands.
                result = PagingExplorerCommand.SelectedEntityIs<VA8150CV>();

                if (result)
                {
                    VA8150CV va8150CV = PagingExplorerCommand.GetSelectedEntity<VA8150CV>();

                    if (va8150CV != null)
                    {
                        result = Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va8150CV);
                    }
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

            // Unlinking is blocked while a VA8150CV property dialog is open, and the user is asked
            // to close it.
            if (Teltetia.Gui.Dialogs.DialogController.IsPropertyDialogOpenFor(typeof(VA8150CV)))
            {
                MessageService.ShowInformation(Teltetia.Resource.Resources.IdCloseVA8150CVDialogs);
            }
            else
            {
                if (MessageService.AskQuestion(Teltetia.Resource.Resources.IdConfirmRemoveFailoverLink, Teltetia.Resource.Resources.IdConfirmDelete))
                {
                    // The selected device is passed as it is, so it may be either member of the
                    // pair.
                    Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.UnlinkChassisFailoverPair(PagingExplorerCommand.GetSelectedEntity<VA8150CV>());
                }
            }
        }
    }
}
