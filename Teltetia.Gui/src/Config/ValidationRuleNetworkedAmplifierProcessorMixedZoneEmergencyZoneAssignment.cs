/*
 * Reports primary networked amplifier processors in Three2One or Seven2One failover mode whose
 * primary channels mix emergency and non-emergency assignments. Validate walks the world's primary
 * processors and gathers, per processor, whether any primary channel has an EmergencyZone. It also
 * collects the channels that have a Zone. At most one Error is added per processor, with a
 * resolver that opens that processor's property dialog.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Tool to validate r8600s with right channel assignments for failover mode: all primary channels must be assigned to emergency zones if any of them has an emergency zone.
    /// </summary>
    public static class ValidationRuleNetworkedAmplifierProcessorMixedZoneEmergencyZoneAssignment
    {
        /// <summary>
        /// Validates a world for R8600s.
        /// </summary>
        /// <param name="world"></param>
        /// <returns></returns>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> result = new List<ValidationMessage>();

            // Only processors returned by GetPrimaryNetworkedAmplifierProcessors are examined.
            foreach (NetworkedAmplifierProcessor networkedAmplifierProcessor in world.GetPrimaryNetworkedAmplifierProcessors())
            {
                if (networkedAmplifierProcessor.FailoverMode == AmplifierFailoverMode.Three2One || networkedAmplifierProcessor.FailoverMode == AmplifierFailoverMode.Seven2One || networkedAmplifierProcessor.FailoverMode == AmplifierFailoverMode.Three2One)
                {
                    // Both are rebuilt for each processor, so findings never carry over between
                    // processors.
                    bool hasEmergencyZone = false;
                    List<DeviceAudioOutputChannel> zoneChannels = new List<DeviceAudioOutputChannel>();

                    foreach(DeviceAudioOutputChannel deviceAudioOutputChannel in networkedAmplifierProcessor.OutputChannels)
                    {
 if(networkedAmplifierProcessor.FailoverMode == AmplifierFailoverMode.Three2One||networkedAmplifierProcessor.FailoverMode == AmplifierFailoverMode.Seven2One)

                        {
                            // Channels that IsPrimaryChannel does not report as primary are
                            // ignored for both the emergency flag and the zone list.
                            if(!NetworkedAmplifierProcessorManager.IsPrimaryChannel(networkedAmplifierProcessor,deviceAudioOutputChannel))
                            continue;
                        }
                        if(deviceAudioOutputChannel.EmergencyZone!=null)
                        {
                            hasEmergencyZone = true;
                        }

                        // Only channels with a Zone are candidates for the error. A channel with
                        // neither Zone nor EmergencyZone is never reported.
                        if(deviceAudioOutputChannel.Zone != null)
                        {
                            zoneChannels.Add(deviceAudioOutputChannel);
                        }
                    }

                    // Example: channel A has a Zone and an EmergencyZone, and channel B has only a
                    // Zone. The flag is set, B lacks an emergency zone, and an error is raised. If
                    // no primary channel has an emergency zone, nothing is reported.
                    if(hasEmergencyZone == true)
                    {
                        foreach(DeviceAudioOutputChannel deviceAudioOutputChannel in zoneChannels)
                        {
                            if(deviceAudioOutputChannel.EmergencyZone==null)
                            {
                                ValidationMessage result2=new ValidationMessage(ValidationMessageType.Error,networkedAmplifierProcessor,Resources.IdDeviceOrNto1FailoverModeRequiresEmergencyZonesAssignedToAllConfiguredChannels,(ValidationAutoCorrection)null,new ValidationManualResolver(ManualResolver));
                                result.Add(result2);
                                // Stops at the first offending channel, giving one message per
                                // processor.
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            // A direct cast, so the entity is expected to be the NetworkedAmplifierProcessor
            // stored in the message above.
            Gui.Dialogs.DialogController.ShowPropertyDialogFor((NetworkedAmplifierProcessor)message.Entity);
        }
    }
}
