/*
 * Checks end-of-line supervision settings on the output channels of networked amplifier processors
 * and on the ELD devices assigned to them. Validate(World) visits amplifiers with no Primary whose
 * device type supports at least one ELD type. Validate(amplifier) walks the primary's channels and
 * skips failover targets, and Validate(channel, entity) applies the per-channel PLD, tone and zone
 * rules. ValidateELD1Assignements checks primary/failover pairs, then ELD counts, then duplicate
 * MACs in one world; each stage runs only if the earlier stages added no messages.
 * CheckForDuplicateELDUsage compares MACs across all worlds of the project's universe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleELD
    {
        /// <summary>
        /// An amplifier with a Primary set is skipped here. An amplifier is validated only when it
        /// has no Primary and its device type lists at least one supported ELD type.
        /// </summary>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            foreach(NetworkedAmplifierProcessor amplifier in world.GetNetworkedAmplifierProcessors())
            {
                if(amplifier.Primary == null)
                {
                    if (ELDDefaultAndLimits.GetSupportedELDType(amplifier.DeviceType).Count > 0)
                    {
                        messages.AddRange(ValidationRuleELD.Validate(amplifier));
                    }
                }
            }

            return messages;
        }


        /// <summary>
        /// When the amplifier passed in has a Primary, the primary's channels are validated
        /// instead, but the messages still name the amplifier that was passed in.
        /// </summary>
        public static List<ValidationMessage> Validate(NetworkedAmplifierProcessor amplifier)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();
            NetworkedAmplifierProcessor primary = amplifier;
            if (amplifier.Primary != null)
            {
                primary = amplifier.Primary;
            }
            
            // Holds the channels named as failover targets by the channels visited so far. For
            // example, if channel 1 fails over to channel 2, channel 2 is added while visiting
            // channel 1 and is then skipped. The add runs before the check, so a channel listed as
            // its own failover is skipped too.
            List<DeviceAudioOutputChannel> processedChannels = new List<DeviceAudioOutputChannel>();
            foreach(DeviceAudioOutputChannel primaryChannel in primary.OutputChannels)
            {
                if (primaryChannel.FailoverChannel != null)
                {
                    processedChannels.Add(primaryChannel.FailoverChannel);
                }

                if (processedChannels.IndexOf(primaryChannel) < 0)
                {
                    messages.AddRange(ValidationRuleELD.Validate(primaryChannel, amplifier));
                }
            }
            
            return messages; 
        }

        /// <summary>
        /// Applies the per-channel rules; a channel whose ELDType is None gives no messages.
        /// dialogValidation suppresses only the warning for an uncalibrated PLD. Pilot tone limits
        /// are checked only when entity is a NetworkedAmplifierProcessor, because the limits are
        /// looked up by its DeviceType.
        /// </summary>
        public static List<ValidationMessage> Validate(DeviceAudioOutputChannel channel, UniverseEntity entity, bool dialogValidation = false)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            if (channel.ELDType != ELDType.None)
            {
                // Label used in every message from this method, e.g. the output-channel resource
                // text, a space, then 3.
                string channelID = Teltetia.Resource.Resources.IdOutputChannel + " " + channel.ChannelNumber.ToString();

                if (ELDDefaultAndLimits.IsPLD(channel.ELDType))
                {
                    if (ELDDefaultAndLimits.IsPLD(channel.ELDType) &&  NetworkedAmplifierProcessorManager.GetPowerUsageInWatts(channel.PowerLevel) > 300)
                    {
                        messages.Add(new ValidationMessage(ValidationMessageType.Error, entity, string.Format(Teltetia.Resource.Resources.IdValidationErrorPLDAssignedToPowerGreaterAs300W, channelID),new ValidationManualResolver(ManualResolver)));
                    }

                    // For a PLD, only the 100 V and 70 V impedance settings are accepted.
                    if (channel.Impedance != AmplifierImpedances.OneHundredVolts &&  channel.Impedance != AmplifierImpedances.SeventyVolts)
                    {
                        messages.Add(new ValidationMessage(ValidationMessageType.Error, entity, string.Format(Teltetia.Resource.Resources.IdValidationErrorPLDAssignedButNoConstantVolage, channelID), new ValidationManualResolver(ManualResolver)));
                    }

                    if (!dialogValidation && !channel.Pld.IsConfigured)
                    {
                        messages.Add(new ValidationMessage(ValidationMessageType.Warning, entity, string.Format(Teltetia.Resource.Resources.IdValidationWarningPLDAssignedButNotCalibrated, channelID), new ValidationManualResolver(ManualResolver)));
                    }
                }
                else if (channel.ELDType == ELDType.Tone)
                {
                    NetworkedAmplifierProcessor amp = entity as NetworkedAmplifierProcessor;
                    if (amp != null)
                    {
                        float limit = ELDDefaultAndLimits.GetPilotToneMaxLevel(amp.DeviceType);
                        // The level must lie between the device type's minimum and maximum. A
                        // level equal to either limit passes, and each message carries the limit
                        // that was exceeded.
                        if (channel.Pld.Level > limit)
                        {
                            messages.Add(new ValidationMessage(ValidationMessageType.Error, entity, string.Format(Teltetia.Resource.Resources.IdValidationErrorPLDLevelIsToHigh, channelID, limit), new ValidationManualResolver(ManualResolver)));
                        }
                        limit = ELDDefaultAndLimits.GetPilotToneMinLevel(amp.DeviceType);
                        if (channel.Pld.Level < limit)
                        {
                            messages.Add(new ValidationMessage(ValidationMessageType.Error, entity, string.Format(Teltetia.Resource.Resources.IdValidationErrorPLDLevelIsToLow, channelID, limit), new ValidationManualResolver(ManualResolver)));
                        }
                    }
                }

                // A channel that has an ELD type but neither a zone nor an emergency zone gets one
                // error, worded by its type. Any other ELD type falls through without a message.
                if (channel.Zone ==null  &&  channel.EmergencyZone == null)
                {
                    if (ELDDefaultAndLimits.IsPLD(channel.ELDType))
                    {
                        messages.Add(new ValidationMessage(ValidationMessageType.Error, entity,  string.Format(Teltetia.Resource.Resources.IdValidationErrorPLDAssignedButNoZoneOnChannelAssigned, channelID),new ValidationManualResolver(ManualResolver)));
                    }
                    else if (channel.ELDType == ELDType.ELDs)
                    {
                        messages.Add(new ValidationMessage(ValidationMessageType.Error, entity, string.Format(Teltetia.Resource.Resources.IdValidationErrorELDAssignedButNoZoneOnChannelAssigned, channelID), new ValidationManualResolver(ManualResolver)));
                    }
                    else if (channel.ELDType == ELDType.Tone)
                    {
                        messages.Add(new ValidationMessage(ValidationMessageType.Error, entity, string.Format(Teltetia.Resource.Resources.IdValidationErrorToneAssignedButNoZoneOnChannelAssigned, channelID), new ValidationManualResolver(ManualResolver)));
                    }
                }
            }

            return messages;
        }

        public static List<ValidationMessage> ValidateELD1Assignements(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();
            
            // This list is reused in the duplicate-MAC stage to recognise primary/failover pairs
            // on one amplifier.
            List<NetworkedAmplifierProcessor> configuredPrimaries = world.GetPrimaryNetworkedAmplifierProcessors(); 

            foreach(NetworkedAmplifierProcessor primary in configuredPrimaries)
            {
                // When there is a Secondary amplifier, channels are paired by number across the
                // two devices. Without one, each pair comes from a channel's own FailoverChannel
                // on the same amplifier.
                if (primary.Secondary != null)
                {
                    foreach(DeviceAudioOutputChannel primaryChannel in primary.OutputChannels)
                    {
                        // The secondary's channel with the same number is compared. If the
                        // secondary lacks that number, the channel is skipped.
                        DeviceAudioOutputChannel failoverChannel = GetMatchingChannelFromFailoverAmplifier(primary.Secondary, primaryChannel.ChannelNumber);
                        if (failoverChannel != null)
                        {
                            CheckThatELDAssignmentIsValidForFailoverChannelPair(messages, primary, primaryChannel, failoverChannel);
                        }
                    }
                }
                else
                {
                    foreach(DeviceAudioOutputChannel primaryChannel in primary.OutputChannels)
                    {
                        if (primaryChannel.FailoverChannel != null)
                        {
                            CheckThatELDAssignmentIsValidForFailoverChannelPair(messages, primary, primaryChannel, primaryChannel.FailoverChannel);
                        }
                    }
                }
            }

            // check that the number of ELDs is correct
            if (messages.Count == 0)
            {
                // Runs only when the pair checks found nothing. The break stops at the first
                // over-full channel, so each primary gives at most one such message. A channel
                // with fewer ELDs than EldCount is not reported.
                foreach(NetworkedAmplifierProcessor primary in world.GetPrimaryNetworkedAmplifierProcessors())
                {
                    foreach(DeviceAudioOutputChannel channel in primary.OutputChannels)
                    {
                        if (channel.ELDs.Count > channel.EldCount)
                        {
                            messages.Add(new ValidationMessage(ValidationMessageType.Error, channel.HardwareDevice, string.Format("Channel {0} has more ELD's than expected. Expects {1} but has {2} assigned", channel.ChannelNumber, channel.EldCount, channel.ELDs.Count), new ValidationManualResolver(ManualResolver)));
                            break;
                        }
                    }
                }
            }


            // check that eld macs are assigned only once
            if (messages.Count == 0)
            {
                // Maps each MAC to every channel it appears on. A channel is repeated once for
                // each time the MAC is listed on it.
                Dictionary<string, List<DeviceAudioOutputChannel>> eldMacs = new Dictionary<string, List<DeviceAudioOutputChannel>>();
                
                foreach(NetworkedAmplifierProcessor net in world.GetNetworkedAmplifierProcessors())
                {
                    // In One2One or Chassis failover mode, channels that IsFailoverChannel reports
                    // are left out of the map; in other modes every channel counts.
                    // IsFailoverChannel is given ChannelNumber minus one. This loop covers all
                    // networked amplifiers, secondaries included.
                    bool ignoreFailoverChannels = (net.FailoverMode == AmplifierFailoverMode.One2One  ||  net.FailoverMode == AmplifierFailoverMode.Chassis);
                    
                    foreach(DeviceAudioOutputChannel channel in net.OutputChannels)
                    {
                        if (!ignoreFailoverChannels  ||  !NetworkedAmplifierProcessorManager.IsFailoverChannel(net, channel.ChannelNumber-1))
                        {
                            foreach(ELD eld in channel.ELDs)
                            {
                                if (!eldMacs.ContainsKey(eld.MACAddress))
                                {
                                    List<DeviceAudioOutputChannel> channels = new List<DeviceAudioOutputChannel>();
                                    channels.Add(channel);
                                    eldMacs.Add(eld.MACAddress, channels);
                                }
                                else
                                {
                                    eldMacs[eld.MACAddress].Add(channel);
                                }
                            }
                        }
                    }
                }

                // Compares every pair of channels that share a MAC and skips channels already
                // reported for it. The same channel appearing twice means the MAC is listed twice
                // on one channel, which gives one error. Different channels are accepted when they
                // are a primary/failover pair on one configured primary, or have matching numbers
                // on an amplifier and its Secondary. Any other pair marks both channels and adds
                // one error. An accepted pair ends the inner loop for c1. Example: a MAC on
                // channel 2 of amplifier A and on channel 2 of A's Secondary B is accepted.
                foreach(string eldMac in eldMacs.Keys)
                {
                    List<DeviceAudioOutputChannel> processedChannels = new List<DeviceAudioOutputChannel>();
                    List<DeviceAudioOutputChannel> channels = eldMacs[eldMac];
                    if (channels.Count > 1)
                    {
                        for(int index=0; index < channels.Count; ++index)
                        {
                            DeviceAudioOutputChannel c1 = channels[index];
                            if (!processedChannels.Contains(c1))
                            {
                                for(int index2=0; index2 < channels.Count; ++index2)
                                {
                                    DeviceAudioOutputChannel c2 = channels[index2];

                                    if (!processedChannels.Contains(c2))
                                    {
                                        if (index != index2)
                                        {

                                            if (c1 == c2)
                                            {
                                                messages.Add(new ValidationMessage(ValidationMessageType.Error, c1.HardwareDevice, string.Format(Teltetia.Resource.Resources.IdELDIsAssignedMoreThanOnce, eldMac), new ValidationManualResolver(ManualResolver)));
                                                processedChannels.Add(c1);
                                                break;  // do not add one channel multiple times
                                            }
                                            else
                                            {
                                                NetworkedAmplifierProcessor amp1 = c1.HardwareDevice as NetworkedAmplifierProcessor;
                                                if (c1.HardwareDevice == c2.HardwareDevice  &&  (c1.FailoverChannel == c2  ||  c2.FailoverChannel == c1) && configuredPrimaries.Contains(amp1))
                                                {
                                                    // they are a primary<-->failover pair
                                                    break;
                                                }
                                                NetworkedAmplifierProcessor amp2 = c2.HardwareDevice as NetworkedAmplifierProcessor;
                                                if (amp1 != amp2  &&  (amp1.Secondary == amp2  ||  amp2.Secondary == amp1) &&  c1.ChannelNumber == c2.ChannelNumber)
                                                {
                                                    // they are two networked amplifiers which are in failover mode, with equals output channels. The associated ELDs are configured identically.
                                                    break;
                                                }

                                                messages.Add(new ValidationMessage(ValidationMessageType.Error, c1.HardwareDevice, string.Format(Teltetia.Resource.Resources.IdELDIsAssignedMoreThanOnce, eldMac), new ValidationManualResolver(ManualResolver)));
                                                processedChannels.Add(c1);
                                                processedChannels.Add(c2);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }            

            return messages;
        }

        /// <summary>
        /// Linear search by channel number. It returns the first match, or null when the amplifier
        /// has no channel with that number.
        /// </summary>
        private static DeviceAudioOutputChannel GetMatchingChannelFromFailoverAmplifier(NetworkedAmplifierProcessor amplifier, byte channelNumber)
        {
            foreach(DeviceAudioOutputChannel channel in amplifier.OutputChannels)
            {
                if (channel.ChannelNumber == channelNumber)
                {
                    return channel;
                }
            }

            return null;
        }

        /// <summary>
        /// Different ELD counts give one error and end the check. With equal counts, the pair is
        /// flagged only when some failover MACs are found on the primary and others are not; all
        /// matching or none matching passes. Example: primary {A,B} and failover {A,C} give an
        /// error, while primary {A,B} and failover {C,D} do not.
        /// </summary>
        private static void CheckThatELDAssignmentIsValidForFailoverChannelPair(List<ValidationMessage> messages, NetworkedAmplifierProcessor amplifier, DeviceAudioOutputChannel primaryChannel, DeviceAudioOutputChannel failoverChannel)
        {
            if (primaryChannel.ELDs.Count != failoverChannel.ELDs.Count)
            {
                messages.Add(new ValidationMessage(ValidationMessageType.Error, amplifier, string.Format(Teltetia.Resource.Resources.IdELDsAreAssignedIncorrectlyOnOutputChannel, primaryChannel.Name), new ValidationManualResolver(ManualResolver)));
                return;
            }

            Dictionary<string, ELD> primaryChannelELDs = new Dictionary<string, ELD>();
            foreach(ELD eld in primaryChannel.ELDs)
            {
                // A MAC listed twice on the primary channel is kept once here.
                primaryChannelELDs[eld.MACAddress] = eld;
            }

            bool foundELDsInBoth = false;
            bool foundELDsInPrimaryButNotFailover = false;
            foreach(ELD eld in failoverChannel.ELDs)
            {
                if (primaryChannelELDs.ContainsKey(eld.MACAddress))
                {
                    foundELDsInBoth=true;
                }
                else
                {
                    // Set for a failover MAC that does not appear on the primary channel.
                    foundELDsInPrimaryButNotFailover = true;
                }

                // Once both flags are set the result is decided, so the scan stops early.
                if (foundELDsInBoth &&  foundELDsInPrimaryButNotFailover)
                {
                    break;
                }
            }

            if (foundELDsInBoth && foundELDsInPrimaryButNotFailover)
            {
                messages.Add(new ValidationMessage(ValidationMessageType.Error, amplifier, string.Format(Teltetia.Resource.Resources.IdELDsAreAssignedIncorrectlyOnOutputChannel, primaryChannel.Name), new ValidationManualResolver(ManualResolver)));
            }
        }

        /// <summary>
        /// Makes two passes over the worlds of the project's universe. The first records, for each
        /// MAC, the Id of the first world in iteration order that uses it. The second reports each
        /// ELD occurrence found in any other world. Example: a MAC used in worlds 1 and 3 gives one
        /// message for world 3, naming both Ids. Duplicates inside one world are not reported here.
        /// The entity is the universe, and Tag holds the amplifier for the resolver.
        /// </summary>
        public static List<ValidationMessage> CheckForDuplicateELDUsage()
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();
            Dictionary<string, byte> eldMacs = new Dictionary<string, byte>();
            
            foreach(World world in Teltetia.BusinessLayer.Project.Universe.Worlds)
            {
                foreach(NetworkedAmplifierProcessor net in world.GetNetworkedAmplifierProcessors())
                {
                    foreach(DeviceAudioOutputChannel channel in net.OutputChannels)
                    {
                        foreach(ELD eld in channel.ELDs)
                        {
                            if (!eldMacs.ContainsKey(eld.MACAddress))
                            {
                                eldMacs[eld.MACAddress] = world.Id;
                            }
                        }
                    }
                }
            }

            foreach(World world2 in Teltetia.BusinessLayer.Project.Universe.Worlds)
            {
                foreach(NetworkedAmplifierProcessor net in world2.GetNetworkedAmplifierProcessors())
                {
                    foreach(DeviceAudioOutputChannel channel in net.OutputChannels)
                    {
                        foreach(ELD eld in channel.ELDs)
                        {
                            // Every MAC met in this pass was recorded by the first pass over the
                            // same worlds, so the lookup finds its key.
                            if (eldMacs[eld.MACAddress] != world2.Id)
                            {
                                messages.Add(new ValidationMessage(ValidationMessageType.Error, Teltetia.BusinessLayer.Project.Universe, string.Format(Teltetia.Resource.Resources.IdELDDuplicatesDetectedInMultipleWorlds, eld.MACAddress, eldMacs[eld.MACAddress], world2.Id), new ValidationManualResolver(ManualResolverELDDuplicates)) { Tag = net });
                            }
                        }
                    }
                }
            }


            return messages;
        }

        /// <summary>
        /// The as cast passes null to the dialog controller when the entity is not a
        /// HardwareDevice.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as HardwareDevice);
        }

        /// <summary>
        /// Reads Tag, which holds the amplifier in CheckForDuplicateELDUsage messages, because the
        /// entity of those messages is the universe.
        /// </summary>
        public static void ManualResolverELDDuplicates(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Tag as HardwareDevice);
        }
        
    }
}
