/*
 * Checks the CobraNet input channels of VI8 devices for bundle conflicts and returns Error
 * messages whose ManualResolver opens the device's property dialog. The world-level Validate first
 * runs the per-device overload on each VI8. That overload catches a bundle index and channel pair
 * used twice on one device, and a CobraNet channel with no bundle chosen. It then compares each
 * channel's allocated bundle number and bundle channel against the CobraNet channels of every
 * other VI8. Bundle numbers come from BundleAllocation.GetAllocatedBundleNumber, using the device
 * type, the device Id and the channel's bundle index.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Network;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    // Device Settings:
    // -----------------------------
    // Restricts each of the VI8 Bundle settings to be unique
    public static class ValidationRuleCobraNetBundles
    {
        #region Public Methods

        /// <summary>
        /// Cost grows with the number of CobraNet channels times all channels on the other VI8s,
        /// because every pair across devices is compared.
        /// </summary>
        public static List<ValidationMessage> Validate(Teltetia.Core.World world)
        {
            List<ValidationMessage> messagesToReturn = new List<ValidationMessage>();
            
            foreach (VI8 vi8 in world.VI8s)
            {
                // Per-device duplicate and missing-bundle errors come first in the returned list,
                // ahead of the cross-device clashes for that VI8.
                messagesToReturn.AddRange(Validate(vi8, vi8.InputChannels));

                foreach (DeviceAudioInputChannel channel in vi8.InputChannels)
                {
                    // Channels with a bundle index of 4 or more have no bundle chosen; the
                    // per-device overload already reports them, so they are skipped here.
                    if (channel.SourceType == InputChannelSourceTypes.CobraNet && channel.BundleIndex < 4)
                    {
                        ushort bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VI8, vi8.Id, channel.BundleIndex);

                        // If >1 channels have same bundle number on one VI8, or if those bundles are assigned to a 
                        // different VI8 in the system then this is invalid
                        foreach (VI8 vi8InSystem in vi8.World.VI8s)
                        {
                            // The device itself is skipped because its internal duplicates are
                            // handled by the per-device overload.
                            if (vi8InSystem != vi8)
                            {
                                foreach (DeviceAudioInputChannel inputChannelInSystem in vi8InSystem.InputChannels)
                                {
                                    if (inputChannelInSystem.SourceType == InputChannelSourceTypes.CobraNet)
                                    {
                                        ushort bundleInSystem = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VI8, vi8InSystem.Id, inputChannelInSystem.BundleIndex);
                                        // The comparison uses allocated bundle numbers, not
                                        // indices, because the same index on two VI8s maps to
                                        // different numbers through each device's Id.
                                        if (bundleInSystem == bundleNumber)
                                        {
                                            // A clash needs both the same bundle number and the
                                            // same bundle channel. The message is attached to the
                                            // other VI8, so a clash between VI8s A and B is
                                            // reported twice: once naming B while A is checked,
                                            // and once naming A while B is checked.
                                            if (inputChannelInSystem.BundleChannel == channel.BundleChannel)
                                                messagesToReturn.Add(new ValidationMessage(ValidationMessageType.Error, vi8InSystem, string.Format(Resources.IdValidationErrorBundleAndBundleNumberAssignedMoreThanOne, channel.Bundle, channel.BundleChannel), ManualResolver));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return messagesToReturn;
        }

        /// <summary>
        /// Groups this device's CobraNet channels by bundle index, recording the bundle channels
        /// seen so far. Example: channels at (index 0, channel 1), (0, 2), (0, 1) give one error,
        /// on the third. A fourth (0, 1) gives another error, so n uses of one pair yield n−1
        /// messages.
        /// </summary>
        public static List<ValidationMessage> Validate(VI8 vi8, BaseList<DeviceAudioInputChannel> inputsChannels)
        {
            List<ValidationMessage> messagesToReturn = new List<ValidationMessage>();

            Dictionary<ushort, List<byte>> bundlesAndChannelsInUse = new Dictionary<ushort, List<byte>>();

            foreach (DeviceAudioInputChannel channel in inputsChannels)
            {
                if (channel.SourceType == InputChannelSourceTypes.CobraNet)
                {
                    // An index below 4 selects one of this VI8's bundles; any other value means no
                    // bundle is chosen.
                    if (channel.BundleIndex < 4)
                    {
                        if (!bundlesAndChannelsInUse.ContainsKey((ushort)channel.BundleIndex))
                        {
                            List<byte> channelsForThisBundle = new List<byte>();
                            bundlesAndChannelsInUse.Add((ushort)channel.BundleIndex, channelsForThisBundle);
                        }

                        // If >1 channels have same bundle number on one VI8, or if those bundles are assigned to a 
                        // different VI8 in the system then this is invalid
                        List<byte> bundles = bundlesAndChannelsInUse[(ushort)channel.BundleIndex];
                        if (bundles.Contains(channel.BundleChannel))
                        {
                            // The bundle number is worked out only for the message text, so the
                            // user sees the allocated number rather than the index.
                            ushort bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VI8, vi8.Id, channel.BundleIndex);
                            messagesToReturn.Add(new ValidationMessage(ValidationMessageType.Error, vi8, string.Format(Resources.IdValidationErrorBundleAndChannelMultipleAssigned, bundleNumber, channel.BundleChannel), ManualResolver));
                        }
                        else
                        {
                            bundlesAndChannelsInUse[(ushort)channel.BundleIndex].Add(channel.BundleChannel);
                        }
                        
                    }
                    else
                    {
                        // One error for each CobraNet channel without a bundle, identified by its
                        // ChannelNumber.
                        messagesToReturn.Add(new ValidationMessage(ValidationMessageType.Error, vi8, string.Format(Resources.IdValidationErrorCobraNetRequiresBundleNumber, channel.ChannelNumber), ManualResolver));
                    }
                }
            }

            return messagesToReturn;
        }

        /// <summary>
        /// Opens the property dialog of the entity the message was created with, here a VI8.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

        #endregion Public Methods
    }
}
