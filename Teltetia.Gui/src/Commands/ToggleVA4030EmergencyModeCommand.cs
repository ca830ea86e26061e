/*
 * Flips the selected VA4030 between its standard and E-variant forms. For a chassis failover pair,
 * both members are flipped together. The two aux power fault alarm flags are set to match the new
 * variant state. Afterwards the config server is told a change was made, and UpdateCoreCommand
 * runs for the selected device.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ToggleVA4030EmergencyModeCommand : PagingExplorerCommand
    {
        public ToggleVA4030EmergencyModeCommand()
        {
            // This fixed text is only a default. The bool constructor replaces it with a resource
            // label.
            this.Name = "Toggle VA4030 Emergency Mode";
            this.Image = Teltetia.Gui.Services.ImageService.GetBitmap("Properties.bmp");
        }

        public ToggleVA4030EmergencyModeCommand(bool isEmergency)
            : this()
        {
            // With isEmergency true, both the label and the description use the IdConvertToVA4030
            // resources; with false, they use the IdConvertToVA4030e ones.
            this.Name = isEmergency ? Teltetia.Resource.Resources.IdConvertToVA4030 : Teltetia.Resource.Resources.IdConvertToVA4030e;
            this.Description = isEmergency ? Teltetia.Resource.Resources.IdConvertToVA4030Desc : Teltetia.Resource.Resources.IdConvertToVA4030eDesc;
        }

        public override bool Enabled
        {
            get
            {
                // The command is disabled while a property dialog is open for the selected VA4030,
                // so the variant cannot change underneath an open editor.
                return !Teltetia.Gui.Dialogs.DialogController.IsPropertyDialogOpenFor(PagingExplorerCommand.GetSelectedEntity<VA4030>());
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (!this.CanExecuteAlert)
            {
                return;
            }

            VA4030 va4030 = PagingExplorerCommand.GetSelectedEntity<VA4030>();

            if (va4030 != null)
            {
                if (Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va4030))
                {
                    VA4030 primaryVA4030 = null;
                    VA4030 secondaryVA4030 = null;

                    // Whichever member of the pair is selected, the primary and secondary are
                    // resolved from it, so the same updates apply to both.
                    if (Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.IsPrimaryDeviceInChassisFailover(va4030))
                    {
                        primaryVA4030 = va4030;
                        secondaryVA4030 = va4030.Secondary as VA4030;
                    }
                    else
                    {
                        primaryVA4030 = va4030.Primary as VA4030;
                        secondaryVA4030 = va4030;
                    }

                    // The primary takes the negation of the selected device's state. Example: if
                    // the selected secondary has IsAnEVariant false, the primary becomes true, and
                    // both aux alarm flags become true.
                    primaryVA4030.IsAnEVariant = !va4030.IsAnEVariant;
                    primaryVA4030.Aux1PowerFaultTriggersAlarm = primaryVA4030.IsAnEVariant;
                    primaryVA4030.Aux2PowerFaultTriggersAlarm = primaryVA4030.IsAnEVariant;

                    // The secondary copies the primary's variant and its three alarm flags. That
                    // includes SecondaryNetworkFaultTriggersAlarm, which this command does not
                    // change, so the two members end up matching.
                    secondaryVA4030.IsAnEVariant = primaryVA4030.IsAnEVariant;
                    secondaryVA4030.SecondaryNetworkFaultTriggersAlarm = primaryVA4030.SecondaryNetworkFaultTriggersAlarm;
                    secondaryVA4030.Aux1PowerFaultTriggersAlarm = primaryVA4030.Aux1PowerFaultTriggersAlarm;
                    secondaryVA4030.Aux2PowerFaultTriggersAlarm = primaryVA4030.Aux2PowerFaultTriggersAlarm;
                }
                else
                {
                    // An unlinked device toggles alone, and its aux alarm flags follow its new
                    // variant value.
                    va4030.IsAnEVariant = !va4030.IsAnEVariant;
                    va4030.Aux1PowerFaultTriggersAlarm = va4030.IsAnEVariant;
                    va4030.Aux2PowerFaultTriggersAlarm = va4030.IsAnEVariant;
                }

                // The config-change notice runs before the core update, for both the paired and
                // the single-device paths.
                Network.Services.ConfigServerService.ConfigChangeMade();

                BusinessLayer.Commands.UpdateCoreCommand.Execute(va4030, true);
            }
        }
    }
}
