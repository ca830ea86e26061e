/*
 * Breaks the chassis failover link of the selected VA2060 after the user confirms. The command is
 * enabled only when a VA2060 is selected and it is configured for chassis failover. Execute stops
 * with an information message while any VA2060 property dialog is open. Otherwise it asks the
 * removal question and unlinks only on a yes.
 */
using System.Drawing;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    ///  Unlinks a primary VA2060 and a Secondary VA2060
    /// </summary>
    public class UnlinkVA2060sCommand : PagingExplorerCommand
    {
        private bool isEmergency;
        #region Constructor

        public UnlinkVA2060sCommand()
        {
            Name = Resources.IdRemoveFailoverLink;
            Description = Resources.IdRemoveFailoverLink;
            // The icon is optional: a null bitmap leaves Image unset, and otherwise white is made
            // transparent.
            var image = ImageService.GetBitmap("VF1_Linked_16.bmp");

            if (image != null)
            {
                image.MakeTransparent(System.Drawing.Color.White);
                Image = image;
            }
        }

        public UnlinkVA2060sCommand(bool emergency)
            : this()
        {
            isEmergency = emergency;
        }

        #endregion

        public override bool Enabled
        {
            get
            {
                bool enable = false;
                
                // The type check comes first, so the entity is fetched only for a VA2060
                // selection. A null result then leaves the command disabled.
                enable = SelectedEntityIs<VA2060>();
                if (enable)
                {
                    var selectedEntity = GetSelectedEntity<VA2060>();
                    if (selectedEntity != null)
                    {
                        enable = NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(selectedEntity);
                    }
                }
                return enable;            
            }
        }
        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            // Check that no VA2060 Property Dialogs are open.
            if (DialogController.IsPropertyDialogOpenFor(typeof(VA2060)))
            {
                MessageService.ShowInformation(Resources.IdCloseVA2060Dialogs);
                return;
            }

            // The selected device is read again at the moment of unlinking, after the question has
            // been answered.
            if (MessageService.AskQuestion(Resources.IdConfirmRemoveFailoverLink, Resources.IdConfirmDelete))
            {
                NetworkedAmplifierProcessorManager.UnlinkChassisFailoverPair(GetSelectedEntity<VA2060>());
            }
        }
    }
}
