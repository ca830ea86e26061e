/*
 * Validates live inter-world streaming of pages. Validate() adds one warning for the universe when
 * streaming is enabled but no page code in any world streams live. Validate(World) checks the
 * world's MS1 devices against the enabled setting, and checks each streaming page code against
 * that setting and against its zones.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleLiveInterworldStreaming
    {
        /// <summary>
        /// Returns an empty list at the first page code found streaming live. The warning is added
        /// only after every world has been scanned, and nothing is reported while streaming is
        /// disabled.
        /// </summary>
        public static List<ValidationMessage> Validate()
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            if (Teltetia.BusinessLayer.Project.Universe.EnabledLiveStreamInterWorldPaging)
            {
                foreach(World world in Teltetia.BusinessLayer.Project.Universe.Worlds)
                {
                    foreach(PageCode pc in world.PageCodes)
                    {
                        if (pc.StreamLiveToRemoteWorlds)
                        {
                            return messages;
                        }
                    }
                }

                ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, Teltetia.BusinessLayer.Project.Universe, Resources.IdValidationWarningNoLiveStreamingPageCodeDefined,null,new ValidationManualResolver(ManualResolver));
                messages.Add(message);
            }
            
            return messages;
        }
        
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            if (Teltetia.BusinessLayer.Project.Universe.EnabledLiveStreamInterWorldPaging)
            {
                // nonMS1HasBeenFound becomes true when any MS1 in the world reports
                // IsExtendedHardware. If none does, including a world with no MS1s at all, the
                // world gets one error.
                bool nonMS1HasBeenFound = false;
                foreach(MS1 device in world.MS1s)
                {
                    // One device can add two errors: one for having VoIP enabled and one for not
                    // being extended hardware.
                    if (device.VoipEnabled)
                    {
                        ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, device, string.Format(Resources.IdValidationErrorMS1HasVoipEnabledButUniverseInterworldLiveStreamIsEnabled, device.DeviceTypeDisplayString), null, new ValidationManualResolver(ManualResolver));
                        messages.Add(message);
                    }

                    if (device.IsExtendedHardware)
                    {
                        nonMS1HasBeenFound = true;
                    }
                    else
                    {
                        // These messages, and the world-level one below, are built without a
                        // resolver.
                        messages.Add(new ValidationMessage(ValidationMessageType.Error, device, Resources.IdValidationErrorNonMS1esPresentInWorld, null, null));
                    }
                }

                if (!nonMS1HasBeenFound)
                {
                    messages.Add(new ValidationMessage(ValidationMessageType.Error, world, Resources.IdValidationErrorMS1eNeededInAWorld, null, null));
                }
            }

            // Runs whether or not streaming is enabled, so a page code that streams while the
            // universe setting is off is still caught.
            foreach(PageCode pc in world.PageCodes)
            {
                if (pc.StreamLiveToRemoteWorlds)
                {
                    if (!Teltetia.BusinessLayer.Project.Universe.EnabledLiveStreamInterWorldPaging)
                    {
                        ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, pc, Resources.IdValidationErrorUniversePageCodeEnableInterworldLiveStreaminMissmatch, null, new ValidationManualResolver(ManualResolver));
                        messages.Add(message);
                    }

                    // A streaming page code needs at least one zone from another world. A page
                    // code with no zones, or with only this world's zones, is an error, and it can
                    // also carry the mismatch error above.
                    bool foundZoneFromOtherWorld = false;
                    foreach(Zone zone in pc.Zones)
                    {
                        if (zone.World != world)
                        {
                            foundZoneFromOtherWorld = true;
                            break;
                        }
                    }

                    if (!foundZoneFromOtherWorld)
                    {
                        messages.Add(new ValidationMessage(ValidationMessageType.Error, pc, Resources.IdValidationErrorPageCodeEnableInterworldLiveStreamingUsesOnlyLocalZones,null,new ValidationManualResolver(ManualResolver)));
                    }
                }
            }

            return messages;
        }
        
        /// <summary>
        /// When the message has no entity, no dialog is opened.
        /// </summary>
        public static void ManualResolver(Teltetia.Gui.Config.ValidationMessage message)
        {
            if (message.Entity != null)
            {
                DialogController.ShowPropertyDialogFor(message.Entity);
            }
        }
    }
}
