/*
 * Reports an error for each output channel that has LocalCobraNetInputEnabled but no zone, across
 * the networked amplifier processors and VO4 devices of a world; an emergency zone alone does not
 * clear it. Messages name the device and the channel number, and ManualResolver opens the device's
 * property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
    public class ValidationRuleOutputChannelCobraNetInputsRequireZone
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            foreach(NetworkedAmplifierProcessor device in world.GetNetworkedAmplifierProcessors())
            {
                messages.AddRange(Validate(device.OutputChannels, device));
            }

            foreach(VO4 device in world.VO4s)
            {
                messages.AddRange(Validate(device.OutputChannels, device));
            }

            return messages;
        }

        /// <summary>
        /// Returns one message for each offending channel, or an empty list when none fail. The
        /// device, not the channel, is the message entity, so the resolver opens the device's
        /// dialog.
        /// </summary>
        public static List<ValidationMessage> Validate(SortedDeviceAudioOutputChannelList outputChannels, HardwareDevice device)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            foreach(DeviceAudioOutputChannel channel in outputChannels)
            {
                if (channel.LocalCobraNetInputEnabled  &&  channel.Zone == null)
                {
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, device, string.Format(Teltetia.Resource.Resources.IdOutputChannelCobraNetEnabledWithoutZone, channel.ChannelNumber), null, new ValidationManualResolver(ManualResolver));
                    messages.Add(message);
                }
            }

            return messages;
        }
       
        public static void ManualResolver(Teltetia.Gui.Config.ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
