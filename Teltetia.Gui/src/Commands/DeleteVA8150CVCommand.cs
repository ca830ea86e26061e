/*
 * Deletes a selected VA8150CV after the user confirms. The command is disabled when the selection
 * is the secondary member of a chassis failover pair. Execute picks the confirmation text from the
 * device's failover mode, and calls the VA8150CV manager's Delete only on a yes answer.
 */
using System;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    public class DeleteVA8150CVCommand : BaseDeleteUniverseEntityCommand
    {
        public DeleteVA8150CVCommand()
        {
            this.Name = Teltetia.Resource.Resources.IdDeleteVA8150CV;
            this.Description = Teltetia.Resource.Resources.IdDeleteVA8150CV;
        }

        public override bool Enabled
        {
            get
            {
                // Starts with a type check. When the selection is not a VA8150CV, this false value
                // is what is returned.
                bool result = PagingExplorerCommand.SelectedEntityIs<VA8150CV>();

                if (result)
                {
                    VA8150CV va8150CV = PagingExplorerCommand.GetSelectedEntity<VA8150CV>();

                    // A chassis-failover secondary is always disabled. A primary, or a device
                    // outside chassis failover, falls through to the base rule, so the base
                    // conditions still apply to it.
                    if (Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va8150CV))
                    {
                        if (Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(va8150CV))
                        {
                            return false;
                        }
                        else
                        {
                            return base.Enabled;
                        }
                    }
                    else
                    {
                        return base.Enabled;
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

            VA8150CV deviceToDelete = PagingExplorerCommand.GetSelectedEntity<VA8150CV>();
            Boolean deleteDevice = false;

            // In Chassis failover mode the prompt is the primary-and-secondary text formatted with
            // the VA8150CV display name. Every other mode uses the plain VA8150CV delete prompt.
            if (deviceToDelete.FailoverMode == Teltetia.Devices.AmplifierFailoverMode.Chassis)
            {
                deleteDevice = MessageService.AskQuestion(String.Format(Teltetia.Resource.Resources.IdAskDeletePrimaryAndSecondaryAmplifier, Teltetia.Resource.Resources.IdVA8150CV), Teltetia.Resource.Resources.IdDeleteConfirm);
            }
            else
            {
                deleteDevice = MessageService.AskQuestion(Teltetia.Resource.Resources.IdDeleteAskVA8150CV, Teltetia.Resource.Resources.IdDeleteConfirm);
            }

            // Answering no leaves the device untouched.
            if (deleteDevice==true)
            {
                BusinessLayer.Managers.Manager.VA8150CV.Delete(deviceToDelete);
            }
        }
    }
}
