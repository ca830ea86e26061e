/*
 * Reports an error for each VO4e and VO4 device that has CobraNet output enabled while none of its
 * output channels is assigned to a zone or an emergency zone. ManualResolver opens the flagged
 * device's property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleCobraNetOutputDevicesRequireZone
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            foreach(VO4e voipEmergency in world.VO4es)
            {
                // Devices with CobraNet output disabled are never flagged, whatever their channel
                // assignments are.
                if (voipEmergency.CobraNetOutputEnabled&&  !OutputChannelsAssigned(voipEmergency.OutputChannels))
                {
                    Teltetia.Gui.Config.ValidationMessage message=new ValidationMessage(ValidationMessageType.Error,voipEmergency,Teltetia.Resource.Resources.IdCobraNetOutputEnabledRequiresZone,new ValidationManualResolver(ManualResolver));
                    validationMessages.Add(message);
                }
            }

            foreach(VO4 voip in world.VO4s)
            {
                if (voip.CobraNetOutputEnabled&&  !OutputChannelsAssigned(voip.OutputChannels))
                {
                    Teltetia.Gui.Config.ValidationMessage message=new ValidationMessage(ValidationMessageType.Error,voip,Teltetia.Resource.Resources.IdCobraNetOutputEnabledRequiresZone,new ValidationManualResolver(ManualResolver));
                    validationMessages.Add(message);
                }
            }
            
            return validationMessages;
        }

        /// <summary>
        /// Returns true as soon as one channel has either a zone or an emergency zone. An empty
        /// channel list returns false, so an enabled device with no channels is flagged.
        /// </summary>
        private static bool OutputChannelsAssigned(SortedDeviceAudioOutputChannelList outputChannels)
        {
            foreach(DeviceAudioOutputChannel channel in outputChannels)
            {
                if (channel.Zone != null  ||  channel.EmergencyZone != null)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Each message from this rule holds the device as its entity, so this opens the device's
        /// dialog.
        /// </summary>
        public static void ManualResolver(Teltetia.Gui.Config.ValidationMessage message)
        {
            Teltetia.Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity);
        }
        
    }
}
