/*
 * Copy(ScheduleEvent) reads EventType, casts the source to the matching subclass and builds a new
 * instance of that subclass. CopyCommonData fills in the fields every schedule event shares, and
 * then each case copies its own settings and rebuilds its child lists. Zones, audio files, control
 * handles and input channels inside those lists are copied through the helper fields, and
 * CopyInputChannel picks the channel copy by runtime type. The list overload calls the
 * single-event Copy once per element. An EventType that no case handles gives null.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Deep-copies schedule events by their EventType. The shared helper instances are reused for
    /// every event.
    /// </summary>
    public class CopyScheduleEvent
    {
        /// <summary>
        /// Each helper is created once in the constructor and then used by every Copy call, so one
        /// CopyScheduleEvent can copy a whole list of events.
        /// </summary>
        private CopyZone copyZone;
        private CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;
        private CopyCobranetAudioInputChannel copyCobranetAudioInputChannel;
        private CopyAudioFile copyAudioFile;
        private CopyControlHandle copyControlHandle;

        public CopyScheduleEvent()
        {
            copyZone = new CopyZone();
            copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();
            copyCobranetAudioInputChannel = new CopyCobranetAudioInputChannel();
            copyAudioFile = new CopyAudioFile();
            copyControlHandle = new CopyControlHandle();
        }

        /// <summary>
        /// Device channels keep the source's HardwareDevice reference, unlike the logic event copy,
        /// which builds a new device. Any other channel type gives null.
        /// </summary>
        private IAudioInputChannel CopyInputChannel(IAudioInputChannel source)
        {
            // The device channel type is tested first, then the CobraNet bundle type. A null
            // source fails both "as" tests and gives null instead of throwing.
            DeviceAudioInputChannel copyDeviceSourceChannel = source as DeviceAudioInputChannel;
            if (copyDeviceSourceChannel != null)
            {
                // Passing null for the device and then assigning the source's HardwareDevice means
                // the copy and the source share one device object. A change to that device shows
                // up through both channels.
                DeviceAudioInputChannel copyOfDevice = copyDeviceAudioInputChannel.Copy(copyDeviceSourceChannel, null);
                copyOfDevice.HardwareDevice = copyDeviceSourceChannel.HardwareDevice;
                return copyOfDevice;
            }

            CobraNetAudioInputBundleChannel copyCobraNetSourceChannel = source as CobraNetAudioInputBundleChannel;
            if (copyCobraNetSourceChannel != null)
            {
                return copyCobranetAudioInputChannel.Copy(copyCobraNetSourceChannel);
            }

            return null;
        }

        /// <summary>
        /// Every case in Copy calls this right after it constructs the target and before it sets
        /// any type-specific field. EventType is copied here as well, so the copy reports the same
        /// type as the source.
        /// </summary>
        private void CopyCommonData(ScheduleEvent source, ScheduleEvent target)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.Enabled = source.Enabled;
            target.EventType = source.EventType;
            target.FinishDate = source.FinishDate;
            target.StartDate = source.StartDate;
            target.StartTime = source.StartTime;
            target.UsingDaysOfWeek = source.UsingDaysOfWeek;
            target.World = source.World;
            // New arrays are allocated so that editing the copy's active days or months never
            // changes the source schedule. A null source array throws here.
            target.ActiveDaysOfMonth = new bool[source.ActiveDaysOfMonth.Length];
            System.Array.Copy(source.ActiveDaysOfMonth, target.ActiveDaysOfMonth, source.ActiveDaysOfMonth.Length);
            target.ActiveDaysOfWeek = new bool[source.ActiveDaysOfWeek.Length];
            System.Array.Copy(source.ActiveDaysOfWeek, target.ActiveDaysOfWeek, source.ActiveDaysOfWeek.Length);
            target.ActiveMonthsOfYear = new bool[source.ActiveMonthsOfYear.Length];
            System.Array.Copy(source.ActiveMonthsOfYear, target.ActiveMonthsOfYear, source.ActiveMonthsOfYear.Length);
            target.ActiveWeeksOfMonth = new bool[source.ActiveWeeksOfMonth.Length];
            System.Array.Copy(source.ActiveWeeksOfMonth, target.ActiveWeeksOfMonth, source.ActiveWeeksOfMonth.Length);
        }

        public void Copy(System.Collections.Generic.List<ScheduleEvent> source, System.Collections.Generic.List<ScheduleEvent> target)
        {
            // The target is emptied first, so it ends up holding only the copies. Events whose
            // type is unsupported give null and are skipped, which can leave fewer entries than
            // the source has.
            target.Clear();
            // Example: a source list of three events whose second has an unhandled EventType gives
            // a target of two copies, the first and third, in their original order.
            for (int i = 0; i < source.Count; i++)
            {
                ScheduleEvent copy = Copy(source[i]);
                if (copy != null)
                {
                    target.Add(copy);
                }
            }
        }

        /// <summary>
        /// Copies the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        public ScheduleEvent Copy(ScheduleEvent source)
        {
            // The casts below are direct casts. If EventType does not match the object's runtime
            // type, they throw InvalidCastException. A null source throws when EventType is read.
            switch (source.EventType)
            {
                case ScheduleEventType.ControlHandle:
                    ControlHandleEvent eventSource = (ControlHandleEvent)source;
                    ControlHandleEvent target = new ControlHandleEvent();

                    CopyCommonData(eventSource, target);

                    // These settings are assigned directly from the source and are not
                    // deep-copied.
                    target.ControlHandleEventType = eventSource.ControlHandleEventType;
                    target.RepeatMode = eventSource.RepeatMode;
                    target.RepetitionRate = eventSource.RepetitionRate;
                    target.SetValue = eventSource.SetValue;
                    // The target starts fresh. Each handle is deep-copied and wrapped in a new
                    // assignment object.
                    target.ControlHandleList.Clear();
                    foreach (ControlHandleEventControlHandle controlHandleEvent in eventSource.ControlHandleList)
                    {
                        ControlHandle copied = copyControlHandle.Copy(controlHandleEvent.ControlHandle);
                        target.ControlHandleList.Add(new ControlHandleEventControlHandle(copied));
                    }

                    return target;
                case ScheduleEventType.Background:
                    BackgroundEvent backgroundEvent = (BackgroundEvent)source;
                    BackgroundEvent backgroundCopy = new BackgroundEvent();

                    CopyCommonData(backgroundEvent, backgroundCopy);
                    // Clearing first means the copy holds exactly one assignment for each source
                    // assignment, in the same order as the source.
                    backgroundCopy.BackgroundZoneAssignmentList.Clear();
                    foreach (BackgroundEventSourceZone zoneAssignment in backgroundEvent.BackgroundZoneAssignmentList)
                    {
                        Zone zoneCopy = copyZone.Copy(zoneAssignment.Zone);
                        // A channel of an unsupported type gives null, and the zone assignment is
                        // still added with no source.
                        IAudioInputChannel channelCopy = CopyInputChannel(zoneAssignment.BackgroundSourceChannel);

                        // Each new assignment pairs the zone copy with the channel chosen by
                        // CopyInputChannel. A device channel therefore still shares its
                        // HardwareDevice with the source event.
                        BackgroundEventSourceZone copiedEventZone = new BackgroundEventSourceZone(zoneCopy, channelCopy);
                        backgroundCopy.BackgroundZoneAssignmentList.Add(copiedEventZone);
                    }

                    return backgroundCopy;

                case ScheduleEventType.RecordedAnnouncement:

                    // The source is cast directly here as well, so a non-matching event object
                    // throws at this line.
                    RecordedAnnouncementEvent recordedAnnouncementEvent = (RecordedAnnouncementEvent)source;
                    RecordedAnnouncementEvent recordedAnnouncementCopy = new RecordedAnnouncementEvent();
                    CopyCommonData(recordedAnnouncementEvent, recordedAnnouncementCopy);
                    recordedAnnouncementCopy.RepeatMode = recordedAnnouncementEvent.RepeatMode;
                    recordedAnnouncementCopy.RepetitionRate = recordedAnnouncementEvent.RepetitionRate;
                    recordedAnnouncementCopy.Priority = recordedAnnouncementEvent.Priority;
                    recordedAnnouncementCopy.PreambleFlag = recordedAnnouncementEvent.PreambleFlag;
                    recordedAnnouncementCopy.SignageEnabled = recordedAnnouncementEvent.SignageEnabled;
                    recordedAnnouncementCopy.SignageText = recordedAnnouncementEvent.SignageText;
                    // Unlike the control handle and background cases, ZoneList is not cleared
                    // first. Zone copies are added to whatever the new event's list already holds.
                    foreach (RecordedAnnouncementEventZone zoneAssignment in recordedAnnouncementEvent.ZoneList)
                    {
                        RecordedAnnouncementEventZone zone = new RecordedAnnouncementEventZone(copyZone.Copy(zoneAssignment.Zone));
                        // The back-reference must point at the new event. If it pointed at the
                        // source, edits would cross over.
                        zone.RecordedAnnouncementEvent = recordedAnnouncementCopy;
                        recordedAnnouncementCopy.ZoneList.Add(zone);
                    }

                    // AnnouncementList is also appended to without a Clear. Each audio file is
                    // deep-copied through the shared CopyAudioFile helper.
                    foreach (RecordedAnnouncementAudioFile recordedAnnouncementAudioFile in recordedAnnouncementEvent.AnnouncementList)
                    {
                        // Order is kept, so playback sequence is the same as in the source.
                        RecordedAnnouncementAudioFile copy = new RecordedAnnouncementAudioFile(copyAudioFile.Copy(recordedAnnouncementAudioFile.AudioFile), recordedAnnouncementAudioFile.Order);
                        // Like the zone entries above, each announcement entry points back at the
                        // new event, not the source.
                        copy.RecordedAnnouncementEvent = recordedAnnouncementCopy;
                        recordedAnnouncementCopy.AnnouncementList.Add(copy);
                    }

                    return recordedAnnouncementCopy;

                case ScheduleEventType.UserAudioInput:

                    // This case follows the same pattern as the recorded announcement case. Common
                    // data comes first, then the scalar settings, and then the zone list with its
                    // back-references.
                    UserAudioInputEvent userAudioEvent = (UserAudioInputEvent)source;
                    UserAudioInputEvent eventCopy = new UserAudioInputEvent();
                    CopyCommonData(userAudioEvent, eventCopy);
                    eventCopy.Duration = userAudioEvent.Duration;
                    eventCopy.Priority = userAudioEvent.Priority;
                    eventCopy.BackgroundMode = userAudioEvent.BackgroundMode;
                    eventCopy.DuckLevel = userAudioEvent.DuckLevel;
                    eventCopy.SignageEnabled = userAudioEvent.SignageEnabled;
                    eventCopy.SignageText = userAudioEvent.SignageText;
                    // ZoneList on the new event is appended to without clearing, the same as in
                    // the recorded announcement case.
                    foreach (UserAudioInputEventZone zoneAssignment in userAudioEvent.ZoneList)
                    {
                        UserAudioInputEventZone zone = new UserAudioInputEventZone(copyZone.Copy(zoneAssignment.Zone));
                        zone.UserAudioInputEvent = eventCopy;
                        eventCopy.ZoneList.Add(zone);
                    }

                    // InputChannel stays at its default when the source has none.
                    if (userAudioEvent.InputChannel != null)
                    {
                        // If the channel is neither a device channel nor a CobraNet bundle,
                        // CopyInputChannel gives null, and InputChannel is set to null here.
                        eventCopy.InputChannel = CopyInputChannel(userAudioEvent.InputChannel);
                    }

                    return eventCopy;

            }
            // An EventType that no case handles reaches this line. The list overload leaves such
            // events out of its target.
            return null;
        }
    }
}
