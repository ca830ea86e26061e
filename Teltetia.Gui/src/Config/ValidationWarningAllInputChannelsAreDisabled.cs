using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// This class validates the input channels on a device to ensure that there is at least one that 
    /// is configured to be able to function as either an input, or a bridged output to another device.  
    /// All other device types are ignored.
    /// </summary>
    public static class ValidationWarningAllInputChannelsAreDisabled
    {
        /// <summary>
        /// Validates that a device that has input channels has at least one that is configured to disable output bridging.  If no 
        /// channels are configured to disable bridging and only bridged output is selected, this represents an error condition 
        /// where the configuration will not work and the error still needs to be recorded and corrected.
        /// </summary>
        /// <param name="device">VI6 or VI8 device to validate.</param>
        public static ValidationMessage Validate(HardwareDevice device)
        {
            // Stays null for any device that is neither a VI6 nor a VI8, so the overload below
            // returns null and no message is raised.
            BaseList<DeviceAudioInputChannel> inputChannels = null;

            VI6 vi6 = device as VI6;
            if (vi6 != null)
            {
                inputChannels = vi6.InputChannels;
            }

            // Both casts are tried in turn; if a type were ever both, the VI8 channel list would
            // win because it is assigned last.
            VI8 vi8 = device as VI8;
            if (vi8 != null)
            {
                inputChannels = vi8.InputChannels;
            }

            return Validate(inputChannels, device);
        }

        /// <summary>
        /// Validates that a device that has input channels has at least one that is configured to disable output bridging.  If no 
        /// channels are configured to disable bridging and only bridged output is selected, this represents an error condition 
        /// where the configuration will not work and the error still needs to be recorded and corrected.
        /// </summary>
        /// <param name="channels">Set of input channels to be validated to ensure one is disabled for bridging.</param>
        /// <param name="device">Owner device of the channels.</param>
        public static ValidationMessage Validate(BaseList<DeviceAudioInputChannel> channels, HardwareDevice device)
        {
            ValidationMessage validationMessage = null;

            if (channels != null)
            {
                // Starts true so that a device whose channels all keep the input-only setting is
                // flagged; any single channel with a different setting clears it.
                bool allChannelsAreInputTypeOnly = true;
                // Guards against an empty channel list or an unhandled device type: with no
                // iterations, or no matching case, this stays false and no warning is raised.
                bool hasApplicableDevice = false;

                foreach (DeviceAudioInputChannel channel in channels)
                {
                    // The device type is checked per channel, but it does not change inside the
                    // loop; VI6 and VI8 test different channel properties for the same condition.
                    switch (device.DeviceType)
                    {
                        case DeviceType.VI6:
                        {
                            hasApplicableDevice = true;

                            if (channel.InputChannelType != InputChannelType.User)
                            {
                                allChannelsAreInputTypeOnly = false;
                            }
                            break;
                        }
                        case DeviceType.VI8:
                        {
                            hasApplicableDevice = true;

                            if (channel.SourceType != InputChannelSourceTypes.Analog)
                            {
                                allChannelsAreInputTypeOnly = false;
                            }

                            break;
                        }
                    }
                }

                // An empty list never reaches here with hasApplicableDevice set, so zero channels
                // never produce a warning.
                if (hasApplicableDevice && allChannelsAreInputTypeOnly)
                {
                    validationMessage = new ValidationMessage(ValidationMessageType.Warning, device, Resources.IdValidationWarningAllInputChannelsAreDisabled, new ValidationManualResolver(ManualResolver));
                }
            }

            return validationMessage;
        }

        /// <summary>
        /// This is called when the user wishes to resolve the validation error manually by changing the settings on the 
        /// device.
        /// </summary>
        /// <param name="message">Validation message whose entity is shown.</param>
        public static void ManualResolver(ValidationMessage message)
        {
            // Every message from this rule carries the device as its entity, so this opens that
            // device's property dialog.
            DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
