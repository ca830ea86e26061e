/*
 * Switches a selected VA2060 between its standard and e variant, and keeps a chassis failover pair
 * on the same variant. The command is enabled whenever no property dialog is open for the
 * selection. After the change, the config server is told a change was made, and the core is
 * updated for the selected device.
 */
using System.Drawing;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Network.Services;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Command to toggle the IsEmergency state of a VA2060.
    /// </summary>
    public class ToggleVA2060EmergencyModeCommand : PagingExplorerCommand
    {
        

        /// <summary>
        /// Initializes a new instance of the <see cref="ToggleVA2060EmergencyModeCommand"/> class.
        /// </summary>
        public ToggleVA2060EmergencyModeCommand()
        {
            Name = "Toggle VA4030 Emergency Mode";
            Image = ImageService.GetBitmap("Properties.bmp");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToggleVA2060EmergencyModeCommand"/> class.
        /// </summary>
        public ToggleVA2060EmergencyModeCommand(bool isEmergency) : this()
        {
            // The label names the state the command converts to: true gives the standard VA2060
            // text, false the e-variant text.
            Name = isEmergency ? Resources.IdConvertToVA2060 : Resources.IdConvertToVA2060e;
            Description = isEmergency ? Resources.IdConvertToVA2060Desc : Resources.IdConvertToVA2060eDesc;
        }




        public override bool Enabled
        {
            get
            {
                return !DialogController.IsPropertyDialogOpenFor(GetSelectedEntity<VA2060>());
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }


            var va2060 = GetSelectedEntity<VA2060>();

            if (va2060 != null)
            {
                // In chassis failover both devices must end up on the same variant, so the pair is
                // resolved first, whichever half was selected.
                if (NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va2060))
                {
                    VA2060 primaryVA2060 = null;
                    VA2060 secondaryVA2060 = null;
                    if (NetworkedAmplifierProcessorManager.IsPrimaryDeviceInChassisFailover(va2060))
                    {
                        primaryVA2060 = va2060;
                        secondaryVA2060 = va2060.Secondary as VA2060;
                    }
                    else
                    {
                        primaryVA2060 = va2060.Primary as VA2060;
                        secondaryVA2060 = va2060;
                    }

                    // The new value is the negation of the selected device's flag, and the
                    // primary's two aux power fault alarms follow it. For example, selecting a
                    // standard secondary makes the primary an e variant with both aux alarms on.
                    primaryVA2060.IsAnEVariant = !va2060.IsAnEVariant;
                    primaryVA2060.Aux1PowerFaultTriggersAlarm = primaryVA2060.IsAnEVariant;
                    primaryVA2060.Aux2PowerFaultTriggersAlarm = primaryVA2060.IsAnEVariant;

                    // The secondary copies the variant and all three alarm flags from the primary.
                    // This includes the secondary network fault alarm, which this command never
                    // changes on the primary.
                    secondaryVA2060.IsAnEVariant = primaryVA2060.IsAnEVariant;
                    secondaryVA2060.SecondaryNetworkFaultTriggersAlarm = primaryVA2060.SecondaryNetworkFaultTriggersAlarm;
                    secondaryVA2060.Aux1PowerFaultTriggersAlarm = primaryVA2060.Aux1PowerFaultTriggersAlarm;
                    secondaryVA2060.Aux2PowerFaultTriggersAlarm = primaryVA2060.Aux2PowerFaultTriggersAlarm;
                }
                else
                {
                    // Outside failover the device toggles on its own, and both aux power fault
                    // alarms are set to match its new variant.
                    va2060.IsAnEVariant = !va2060.IsAnEVariant;
                    va2060.Aux1PowerFaultTriggersAlarm = va2060.IsAnEVariant;
                    va2060.Aux2PowerFaultTriggersAlarm = va2060.IsAnEVariant;
                }

                ConfigServerService.ConfigChangeMade();
                // Only the selected device is passed to the core update, even when its pair
                // partner changed as well.
                UpdateCoreCommand.Execute(va2060, true);
            }
        }
    }
}
