/*
 * Collects an error for each name in a world that ValidationToolCheckStringCharacters.Validate
 * rejects. The names checked are those of page codes, emergency page codes and zones, each zone's
 * local input name, the active channels of CobraNet background input bundles, and the input
 * channels of each VI6 device. Each message is tied to an owning entity, so ManualResolver can
 * open that entity's property dialog. The message text is built by putting a label-and-name string
 * into the IdContainsInvalidCharacters format.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleCheckInvalidCharacters
    {
        /// <summary>
        /// Walks the collections in a fixed order, so the returned messages are grouped by kind,
        /// from page codes first to VI6 channels last. A world with no failing names gives an empty
        /// list. Every check passes false as the second argument.
        /// </summary>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            foreach(PageCode pageCode in world.PageCodes)
            {
                if (!ValidationToolCheckStringCharacters.Validate(pageCode.Name, false))
                {
                    // The inner format builds the label followed by the quoted name, e.g. a label
                    // and 'Lobby'. That whole string then fills the first placeholder of
                    // IdContainsInvalidCharacters.
                    string message = string.Format(Resources.IdContainsInvalidCharacters, string.Format("{0} '{1}'", Resources.IdName, pageCode.Name));
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, pageCode, message, null, new ValidationManualResolver(ManualResolver));
                    messages.Add(validationMessage);
                }
            }

            foreach(EmergencyPageCode epageCode in world.EmergencyPageCodes)
            {
                if (!ValidationToolCheckStringCharacters.Validate(epageCode.Name, false))
                {
                    string message = string.Format(Resources.IdContainsInvalidCharacters, string.Format("{0} '{1}'", Resources.IdName, epageCode.Name));
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, epageCode, message, null, new ValidationManualResolver(ManualResolver));
                    messages.Add(validationMessage);
                }
            }

            foreach(Zone zone in world.Zones)
            {
                if (!ValidationToolCheckStringCharacters.Validate(zone.Name, false))
                {
                    string message = string.Format(Resources.IdContainsInvalidCharacters, string.Format("{0} '{1}'", Resources.IdName, zone.Name));
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, zone, message, null, new ValidationManualResolver(ManualResolver));
                    messages.Add(validationMessage);
                }

                // The local input name is checked only when LocalInput is set, so a name stored on
                // a zone without local input is ignored. One zone can give two messages, one for
                // each failing name.
                if (zone.LocalInput  &&  !ValidationToolCheckStringCharacters.Validate(zone.LocalInputName, false))
                {
                    string message = string.Format(Resources.IdContainsInvalidCharacters, string.Format("{0} '{1}'", Resources.IdLocalInputName, zone.LocalInputName));
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, zone, message, null, new ValidationManualResolver(ManualResolver));
                    messages.Add(validationMessage);
                }
            }

            foreach(CobraNetBackgroundInput bundle in world.CobraNetBackgroundInputs)
            {
                foreach(CobraNetAudioInputBundleChannel channel in bundle.InputChannels)
                {
                    // Inactive channels are skipped. The message points at the bundle rather than
                    // the channel, so the resolver opens the bundle's dialog. Several failing
                    // channels give several messages for the same bundle.
                    if (channel.Active   &&  !ValidationToolCheckStringCharacters.Validate(channel.Name, false))
                    {
                        string message = string.Format(Resources.IdContainsInvalidCharacters, string.Format("{0} '{1}'", Resources.IdName, channel.Name));
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, bundle, message, null, new ValidationManualResolver(ManualResolver));
                        messages.Add(validationMessage);
                    }
                }
            }

            foreach(Teltetia.Core.VI6 device in world.VI6s)
            {
                foreach(DeviceAudioInputChannel channel in device.InputChannels)
                {
                    if (!ValidationToolCheckStringCharacters.Validate(channel.Name, false))
                    {
                        // The channel number is part of the text so the user can tell which
                        // channel failed, e.g. the input-channel label, 3, the name label, then
                        // 'Mic'.
                        string message = string.Format(Resources.IdContainsInvalidCharacters, string.Format("{0} {1} {2} '{3}'", Resources.IdInputChannel, channel.ChannelNumber, Resources.IdName, channel.Name));
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, message, null, new ValidationManualResolver(ManualResolver));
                        messages.Add(validationMessage);
                    }
                }
            }

            return messages;
        }
        
        /// <summary>
        /// Resolver used by every message from this rule; it opens the property dialog for the
        /// entity stored in the message.
        /// </summary>
        public static void ManualResolver(Teltetia.Gui.Config.ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
