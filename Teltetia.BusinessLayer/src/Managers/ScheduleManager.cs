namespace Teltetia.BusinessLayer.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Resource;
    using Teltetia.Framework.Xml;

    /// <summary>
    /// Builds each world's schedule XML and its serialized bytes, either compiled from the
    /// configured events or taken from an import.
    /// </summary>
    public static class ScheduleManager
    {
        /// <summary>
        /// Updates the world from imported XML.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="importedXML">The imported XML.</param>        
        public static void UpdateWorldFromImportedXML(World world, ScheduleXMLProxy importedXML)
        {
            // Duck levels are clamped before the XML is stored, so the stored object and its bytes
            // hold the clamped values.
            ValidateUserAudioInputEvents(importedXML);
            world.Schedule.ScheduleXML = importedXML;
            // The bytes are serialized again after every change so they match the XML object held
            // by the schedule.
            world.Schedule.ScheduleXMLInBytes = GenericXmlStreamer.RunSerializationToBytes(world.Schedule.ScheduleXML);
        }

        /// <summary>
        /// Compiles the schedule XML.
        /// </summary>
        /// <param name="world">The world.</param>
        public static void CompileScheduleXML(World world, uint guiBuildNumber, DateTime generationTime)
        {
            //
            // A new Schedule xml is created because there could have been several changes to the schedule
            // configuration since the last time the xml was created. We don't track when changes are made so we
            // will not know if the existing xml is not up to date.
            //
            world.Schedule.ScheduleXML = new ScheduleXMLProxy();            
            // Version and origin data come from the project's last configuration, so that
            // configuration must exist before compiling.
            world.Schedule.ScheduleXML.DateOfGeneration = generationTime;
            world.Schedule.ScheduleXML.ProjectCompilationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime;
            world.Schedule.ScheduleXML.ProjectCreationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCreationTime;
            world.Schedule.ScheduleXML.SourceMachine = Project.Universe.LastConfig.ConfigVersion.SourceMachine;
            world.Schedule.ScheduleXML.ConfigVersionNumber = Project.Universe.LastConfig.ConfigVersion.Version;            
            world.Schedule.ScheduleXML.SchedulerEnabled = world.SchedulerEnabled;
            world.Schedule.ScheduleXML.WasCreatedInAReleaseVersion = Project.IsTeltetiaReleaseVersion;
            world.Schedule.ScheduleXML.GUIVersionNumber = guiBuildNumber;
            world.Schedule.ScheduleXML.ScheduleEvents = new List<ScheduleEventXmlProxy>();

            // Event ids are one based and follow the order of world.ScheduleEvents; they are
            // renumbered on every compile.
            int eventId = 1;
            foreach (ScheduleEvent ev in world.ScheduleEvents)
            {
                ScheduleEventXmlProxy scheduleEvent = null;
                switch (ev.EventType)
                {
                    case ScheduleEventType.Background:
                        scheduleEvent = new BackgroundEventXmlProxy(ev as BackgroundEvent);
                        break;
                    case ScheduleEventType.ControlHandle:
                        scheduleEvent = new ControlHandleEventXmlProxy(ev as ControlHandleEvent);
                        break;
                    case ScheduleEventType.RecordedAnnouncement:
                        // Recorded announcements and user audio input events are written with the
                        // 1Point6 proxy types.
                        scheduleEvent = new RecordedAnnouncementEventXmlProxy1Point6(ev as RecordedAnnouncementEvent);
                        break;
                    case ScheduleEventType.UserAudioInput:                        
                        scheduleEvent = new UserAudioInputEventXmlProxy1Point6(ev as UserAudioInputEvent);                        
                        break;
                    case ScheduleEventType.DigitalSignage:
                        scheduleEvent = new DigitalSignageEventXmlProxy(ev as DigitalSignageEvent);
                        break;
                }
                scheduleEvent.EventId = eventId;
                eventId = ++eventId;
                world.Schedule.ScheduleXML.ScheduleEvents.Add(scheduleEvent);
            }
            world.Schedule.ScheduleXMLInBytes = GenericXmlStreamer.RunSerializationToBytes(world.Schedule.ScheduleXML);
        }

        /// <summary>
        ///  If The ducking value is not within the acceptable values, set it to the valid min or max as appropriate
        /// </summary>
        /// <param name="importedXML">The imported XML.</param>
        private static void ValidateUserAudioInputEvents(ScheduleXMLProxy importedXML)
        {
            // The allowed duck range is -100 to -3 dB, ends included; for example, -1 becomes -3
            // and -120 becomes -100.
            const float MinDuckLevel = -100.0f;
            const float MaxDuckLevel = -3.0f;

            foreach (ScheduleEventXmlProxy ev in importedXML.ScheduleEvents)
            {
                // Only user audio input events are checked; other event types pass through
                // unchanged.
                UserAudioInputEventXmlProxy evt = ev as UserAudioInputEventXmlProxy;
                if (evt != null)
                {
                    if (evt.DuckLevel > MaxDuckLevel)
                    {
                        evt.DuckLevel = MaxDuckLevel;
                    }
                    else if (evt.DuckLevel < MinDuckLevel)
                    {
                        evt.DuckLevel = MinDuckLevel;
                    }
                }
            }
        }
    }
}
