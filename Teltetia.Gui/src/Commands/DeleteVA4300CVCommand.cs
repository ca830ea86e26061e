/*
 * Deletes a selected VA4300CV after the user confirms. The command is disabled when the selection
 * is the secondary member of a chassis failover pair. Execute picks the confirmation text from the
 * device's failover mode, and calls the VA4300CV manager's Delete only on a yes answer.
 */
using System;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    public class DeleteVA4300CVCommand : BaseDeleteUniverseEntityCommand
    {
        public DeleteVA4300CVCommand()
        {
            this.Name = Teltetia.Resource.Resources.IdDeleteVA4300CV;
            this.Description = Teltetia.Resource.Resources.IdDeleteVA4300CV;
        }

        public override bool Enabled
        {
            get
            {
                // Starts with a type check. When the selection is not a VA4300CV, this false value
                // is what is returned.
                bool result = PagingExplorerCommand.SelectedEntityIs<VA4300CV>();

                if (result)
                {
                    VA4300CV va4300CV = PagingExplorerCommand.GetSelectedEntity<VA4300CV>();

                    // A chassis-failover secondary is always disabled. A primary, or a device
                    // outside chassis failover, falls through to the base rule, so the base
                    // conditions still apply to it.
                    if (Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va4300CV))
                    {
                        if (Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(va4300CV))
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

            VA4300CV deviceToDelete = PagingExplorerCommand.GetSelectedEntity<VA4300CV>();
            Boolean deleteDevice = false;

            // In Chassis failover mode the prompt is the primary-and-secondary text formatted with
            // the VA4300CV display name. Every other mode uses the plain VA4300CV delete prompt.
            if (deviceToDelete.FailoverMode == Teltetia.Devices.AmplifierFailoverMode.Chassis)
            {
                deleteDevice = MessageService.AskQuestion(String.Format(Teltetia.Resource.Resources.IdAskDeletePrimaryAndSecondaryAmplifier, Teltetia.Resource.Resources.IdVA4300CV), Teltetia.Resource.Resources.IdDeleteConfirm);
            }
            else
            {
                deleteDevice = MessageService.AskQuestion(Teltetia.Resource.Resources.IdDeleteAskVA4300CV, Teltetia.Resource.Resources.IdDeleteConfirm);
            }

            // Answering no leaves the device untouched.
            if (deleteDevice==true)
            {
                BusinessLayer.Managers.Manager.VA4300CV.Delete(deviceToDelete);
            }
        }
    }
}
