/*
 * Decides whether a schedule event can be used in a target world, and re-links its references
 * there. Find hands each event to IsValid. IsValid switches on the event type, swaps zone, input
 * channel, control handle and audio file references for the target world's objects through the two
 * resolvers or world lookups, and then reports success. Find returns the same event on success and
 * null on failure.
 */
using System;
using System.Linq;

using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class ScheduleEventResolver : WorldEntityResolver<ScheduleEvent>
    {
        /// <summary>
        /// Created once per resolver and reused for every event passed to Find.
        /// </summary>
        private readonly ZoneResolver zoneResolver;
        private readonly AudioFileResolver audioFileResolver;

        public ScheduleEventResolver()
        {
            zoneResolver = new ZoneResolver();
            audioFileResolver = new AudioFileResolver();
        }

        /// <summary>
        /// Re-links the event's references in place and reports whether it is still usable. Edits
        /// can remain on an event that is then rejected.
        /// </summary>
        private bool IsValid(ScheduleEvent scheduleEvent, World world)
        {
            ScheduleEventType scheduleEventType = scheduleEvent.EventType;
            // Each case casts to the class that matches EventType, so an event whose type value
            // and runtime class disagree throws InvalidCastException.
            switch (scheduleEventType)
            {
                case ScheduleEventType.ControlHandle:
                    // An empty ControlHandleList resolves nothing and passes. Entries before a
                    // failing one stay re-linked to the target.
                    foreach (var controlHandleEventControlHandle in ((ControlHandleEvent)scheduleEvent).ControlHandleList)
                    {
                        // Every handle must exist in the target and come from a control console. A
                        // single failure rejects the whole event.
                        controlHandleEventControlHandle.ControlHandle = world.FindControlHandleByHandleId(controlHandleEventControlHandle.ControlHandle.HandleId);
                        if (controlHandleEventControlHandle.ControlHandle == null)
                        {
                            return false;
                        }

                        // Only SchedulerVTP handles are accepted. A handle that exists in the
                        // target with any other input source rejects the event.
                        if (controlHandleEventControlHandle.ControlHandle.InputSource != ControlHandleInputSource.SchedulerVTP)
                        {
                            return false;
                        }
                    }
                    break;

                case ScheduleEventType.Background:
                    BackgroundEvent backgroundEvent = (BackgroundEvent)scheduleEvent;

                    // Iterates backwards so RemoveAt is safe. Invalid pairings are dropped
                    // individually, and the event fails only when none remain.
                    for (int index = backgroundEvent.BackgroundZoneAssignmentList.Count - 1; index >= 0; index--)
                    {
                        BackgroundEventSourceZone zoneAssignment = backgroundEvent.BackgroundZoneAssignmentList[index];

                        // The zone and the source are both replaced before the null check, so a
                        // miss on either one removes the pairing.
                        zoneAssignment.Zone = zoneResolver.Resolve(zoneAssignment.Zone, world);

                        // Analog sources are looked up by device type, device id and channel id.
                        // Every other source kind is looked up by bundle and bundle channel.
                        if (zoneAssignment.BackgroundSourceChannel.SourceType == InputChannelSourceTypes.Analog)
                        {
                            zoneAssignment.BackgroundSourceChannel = world.FindAudioInputChannel(zoneAssignment.BackgroundSourceChannel.DeviceTypeId.DeviceType,
                                zoneAssignment.BackgroundSourceChannel.DeviceTypeId.DeviceId, zoneAssignment.BackgroundSourceChannel.UniqueChannelId);
                        }
                        else
                        {
                            zoneAssignment.BackgroundSourceChannel = world.FindAudioInputChannelByBundle(zoneAssignment.BackgroundSourceChannel.Bundle,
                                zoneAssignment.BackgroundSourceChannel.BundleChannel);
                        }

                        // For example, three pairings where the middle zone is missing in the
                        // target leave two pairings, so the event is still valid.
                        if (zoneAssignment.Zone == null || zoneAssignment.BackgroundSourceChannel == null)
                        {
                            backgroundEvent.BackgroundZoneAssignmentList.RemoveAt(index);
                            continue;
                        }
                        // A source is valid for a zone only if the zone lists it among its
                        // background channels.
                        if (!zoneAssignment.Zone.BackgroundChannels.Contains(zoneAssignment.BackgroundSourceChannel))
                        {
                            backgroundEvent.BackgroundZoneAssignmentList.RemoveAt(index);
                            continue;
                        }
                    }
                    // A list that starts empty, or loses every pairing, returns false.
                    return backgroundEvent.BackgroundZoneAssignmentList.Count > 0;

                case ScheduleEventType.RecordedAnnouncement:
                    RecordedAnnouncementEvent recordedAnnouncementEvent = (RecordedAnnouncementEvent)scheduleEvent;

                    // Recorded announcements need every zone and every audio file to resolve. Any
                    // miss rejects the event.
                    foreach (var zoneEvent in recordedAnnouncementEvent.ZoneList)
                    {
                        // The first zone that fails returns at once. Later zones and all audio
                        // files keep their old references.
                        zoneEvent.Zone = zoneResolver.Resolve(zoneEvent.Zone, world);
                        if (zoneEvent.Zone == null)
                        {
                            return false;
                        }
                    }

                    foreach (RecordedAnnouncementAudioFile messageAudioFile in recordedAnnouncementEvent.AnnouncementList)
                    {
                        // Audio files are resolved without the world argument, unlike zones.
                        messageAudioFile.AudioFile = audioFileResolver.Resolve(messageAudioFile.AudioFile);
                        if (messageAudioFile.AudioFile == null)
                        {
                            return false;
                        }
                    }
                    // Empty zone and announcement lists both pass this case.
                    break;

                case ScheduleEventType.UserAudioInput:
                    UserAudioInputEvent userAudioInputEvent = (UserAudioInputEvent)scheduleEvent;

                    // Non-device input channels keep their reference but must still be paging
                    // inputs.
                    if (userAudioInputEvent.InputChannel.SourceType == InputChannelSourceTypes.Analog)
                    {
                        // Only analog channels are looked up again, with the unique channel id
                        // cast to int. A failed lookup yields null, which the next check rejects.
                        userAudioInputEvent.InputChannel = (IAudioInputChannel)world.FindAudioInputChannel(userAudioInputEvent.InputChannel.DeviceTypeId.DeviceType,
                            userAudioInputEvent.InputChannel.DeviceTypeId.DeviceId, (int)userAudioInputEvent.InputChannel.UniqueChannelId);
                    }

                    // Both a missing channel and a channel that is not a paging input reject the
                    // event before any zone is touched.
                    if (userAudioInputEvent.InputChannel == null || userAudioInputEvent.InputChannel.InputChannelType != InputChannelType.Paging)
                    {
                        return false;
                    }
                    
                    // Zones are resolved only after the channel has passed. A single missing zone
                    // rejects the event.
                    foreach (var zoneEvent in userAudioInputEvent.ZoneList)
                    {
                        zoneEvent.Zone = zoneResolver.Resolve(zoneEvent.Zone, world);
                        if (zoneEvent.Zone == null)
                        {
                            return false;
                        }
                    }
                    break;
            }
            // Event types not listed are accepted unchanged.
            return true;
        }

        /// <summary>
        /// Validation rewrites the passed event itself, so a non-null result is that same instance,
        /// re-linked to targetWorld.
        /// </summary>
        protected override ScheduleEvent Find(ScheduleEvent item, World targetWorld)
        {
            bool isValid = IsValid(item, targetWorld);
            return isValid ? item : null;
        }
    }
}
