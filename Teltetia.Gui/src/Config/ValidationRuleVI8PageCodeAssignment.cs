/*
 * Checks the page code assignments on a VI8's audio input channels and returns one error per
 * problem. Each error points at the VI8 and has a resolver that opens its property dialog.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleVI8PageCodeAssignment
    {
        public static List<ValidationMessage> Validate(VI8 vi8)
        {
            List<ValidationMessage> results = new List<ValidationMessage>();

            // Delegates with all of the device's input channels; the second overload accepts any
            // list of channels.
            results.AddRange(Validate(vi8, vi8.InputChannels));

            return results;
        }

        public static List<ValidationMessage> Validate(VI8 vi8, List<DeviceAudioInputChannel> audioInputChannels)
        {
            List<ValidationMessage> results = new List<ValidationMessage>();

            // The two support checks run on every channel, disabled ones included, so one channel
            // can yield both errors. The missing-code check needs both codes to be null, so it
            // never fires alongside them.
            foreach (DeviceAudioInputChannel channel in audioInputChannels)
            {
                if (channel.PageCode != null && !VI8Manager.IsPageCodeSupportedForInputChannels(channel.PageCode))
                {
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, vi8, String.Format(Resources.IdErrVI8InvalidPageCodeAssignment, channel.ChannelNumber), new ValidationManualResolver(ManualResolver));
                    results.Add(message);
                }

                if(channel.EmergencyPageCode != null && !VI8Manager.IsEmergencyPageCodeSupported(channel.EmergencyPageCode))
                {
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, vi8, String.Format(Resources.IdErrVI8InvalidEmergencyPageCodeAssignment, channel.ChannelNumber), new ValidationManualResolver(ManualResolver));
                    results.Add(message);
                }

                // A disabled channel may have no code at all; every other source type needs a page
                // code or an emergency page code.
                if (channel.SourceType != Teltetia.Devices.InputChannelSourceTypes.Disabled && channel.PageCode == null && channel.EmergencyPageCode == null)
                {
                    // A literal prefix is placed before the resource text, so channel 3 gives
                    // "Input channel 3 " followed by the resource string.
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, vi8, String.Format("Input channel {0} " + Resources.IdNoPageCodeSelected, channel.ChannelNumber), new ValidationManualResolver(ManualResolver));
                    results.Add(message);
                }
            }

            return results;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            // We're going to open the Assignment Wizard
            DialogController.ShowPropertyDialogFor(message.Entity as VI8);
        }
    }
}
