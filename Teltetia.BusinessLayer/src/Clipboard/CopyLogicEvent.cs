/*
 * Builds a new logic event that mirrors an existing one. How it copies is chosen by an input-event
 * or output-event type passed alongside the event. Each case casts the source to the event class
 * for that type. It copies nested objects such as control handles, page codes, zones, emergency
 * zones and messages, and audio channels through their own copier classes when they are present.
 * It then passes them to the new event's constructor or properties. A type with no case yields
 * null, and every helper copier is created inside the call, so the two overloads keep no state
 * between calls.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public static class CopyLogicEvent
    {
        /// <summary>
        /// Copies the specified source type.
        /// </summary>
        /// <param name="sourceType">Type of the source.</param>
        /// <param name="source">The source.</param>
        public static LogicEventBase CreateCopy(LogicInputEventType sourceType, LogicEventBase source)
        {
            // This is declared before the switch because both emergency zone cases assign it. It
            // stays null when their source has no zone.
            EmergencyZone emergencyZone = null;
            // sourceType must match the runtime class of source. Each case uses an as-cast and
            // then reads a member of the result, so a mismatched or null source throws a
            // NullReferenceException.
            switch (sourceType)
            {
                case LogicInputEventType.ControlHandle:
                    ControlHandleLogicEvent controlHandleLogicEvent = source as ControlHandleLogicEvent;

                    ControlHandle controlHandle = null;
                    // A missing control handle is passed on as null, so the new event has an empty
                    // handle too.
                    if (controlHandleLogicEvent.ControlHandle != null)
                    {
                        controlHandle = new CopyControlHandle().Copy(controlHandleLogicEvent.ControlHandle);
                    }

                    return new ControlHandleLogicEvent(controlHandle);
                // Plain and prerecorded page code events share one class and are copied the same
                // way. Only the copied page code is passed to the new event.
                case LogicInputEventType.PageCode:
                case LogicInputEventType.PreRecordedPageCode:
                    PageCodeLogicEvent pageCodeLogicEvent = source as PageCodeLogicEvent;

                    PageCode pageCode = null;
                    if (pageCodeLogicEvent.PageCode != null)
                    {
                        pageCode = new CopyPageCode().Copy(pageCodeLogicEvent.PageCode);
                    }

                    return new PageCodeLogicEvent(pageCode);
                case LogicInputEventType.UserInput:
                    UserInputLogicEvent userInputLogicEvent = source as UserInputLogicEvent;
                    CopyDeviceAudioInputChannel copy = new CopyDeviceAudioInputChannel();
                    DeviceAudioInputChannel inputChannel = null;

                    if (userInputLogicEvent.InputChannel != null)
                    {
                        // The channel is copied with a null device. Its HardwareDevice is then set
                        // to what DeviceFactory returns for the source device's type id with all
                        // four flags false. The source channel must therefore have a non-null
                        // HardwareDevice.
                        inputChannel = copy.Copy(userInputLogicEvent.InputChannel, null);
                        inputChannel.HardwareDevice = Teltetia.BusinessLayer.Factories.DeviceFactory.CreateDevice(userInputLogicEvent.InputChannel.HardwareDevice.GetDeviceTypeId(), false, false, false, false);
                    }

                    UserInputLogicEvent copiedLogicEvent = new UserInputLogicEvent(inputChannel);
                    // Zones starts as an empty SortedZoneList even when the source has none, so
                    // the copy never holds null zones. CopyZone fills this list in place only when
                    // the source list exists.
                    copiedLogicEvent.Zones = new SortedZoneList();
                    copiedLogicEvent.PagingPriority = userInputLogicEvent.PagingPriority;
                    copiedLogicEvent.BackGroundMode = userInputLogicEvent.BackGroundMode;
                    copiedLogicEvent.SignageEnabled = userInputLogicEvent.SignageEnabled;
                    copiedLogicEvent.SignageText = userInputLogicEvent.SignageText;
                    if (userInputLogicEvent.Zones != null)
                    {
                        CopyZone copyZone = new CopyZone();
                        copyZone.Copy(userInputLogicEvent.Zones, copiedLogicEvent.Zones);
                    }

                    return copiedLogicEvent;
                case LogicInputEventType.ZoneState:
                    ZoneStateLogicEvent zoneStateLogicEvent = source as ZoneStateLogicEvent;
                    // This defaults to an empty list, so the new event still gets an empty
                    // SortedZoneList when the source zones are null.
                    System.Collections.Generic.List<Zone> zonesCopy = new System.Collections.Generic.List<Zone>();
                    if (zoneStateLogicEvent.Zones != null)
                    {
                        zonesCopy = new CopyZone().Copy(zoneStateLogicEvent.Zones);
                    }

                    ZoneStateLogicEvent copiedZoneStateEvent = new ZoneStateLogicEvent(new SortedZoneList(zonesCopy));

                    // The bundle check comes first, so a CobraNet bundle channel goes to the
                    // CobraNet copier. Any other device input channel goes to the device channel
                    // copier. A null source or one of any other kind leaves BackgroundSource unset
                    // on the copy.
                    CobraNetAudioInputBundleChannel backgroundBundle = zoneStateLogicEvent.BackgroundSource as CobraNetAudioInputBundleChannel;
                    if (backgroundBundle != null)
                    {
                        copiedZoneStateEvent.BackgroundSource = new CopyCobranetAudioInputChannel().Copy(backgroundBundle);
                    }
                    else
                    {
                        DeviceAudioInputChannel inputChannel2 = zoneStateLogicEvent.BackgroundSource as DeviceAudioInputChannel;
                        if (inputChannel2 != null)
                        {
                            CopyDeviceAudioInputChannel copy2 = new CopyDeviceAudioInputChannel();

                            // Unlike the user input case, the device is created first and handed
                            // to the copier as the channel's device.
                            HardwareDevice hardwareDevice = Teltetia.BusinessLayer.Factories.DeviceFactory.CreateDevice(inputChannel2.HardwareDevice.GetDeviceTypeId(), false, false, false, false);

                            copiedZoneStateEvent.BackgroundSource = copy2.Copy(inputChannel2, hardwareDevice);
                        }
                    }

                    // Each zone setting is copied together with its paired Enabled flag, so every
                    // setting and its flag match the source.
                    copiedZoneStateEvent.AllowPageInhibit = zoneStateLogicEvent.AllowPageInhibit;
                    copiedZoneStateEvent.AllowPageInhibitEnabled = zoneStateLogicEvent.AllowPageInhibitEnabled;
                    copiedZoneStateEvent.BackgroundSourceEnabled = zoneStateLogicEvent.BackgroundSourceEnabled;
                    copiedZoneStateEvent.BgmMuted = zoneStateLogicEvent.BgmMuted;
                    copiedZoneStateEvent.BgmMuteEnabled = zoneStateLogicEvent.BgmMuteEnabled;
                    copiedZoneStateEvent.PageInhibit = zoneStateLogicEvent.PageInhibit;
                    copiedZoneStateEvent.PageInhibitEnabled = zoneStateLogicEvent.PageInhibitEnabled;
                    copiedZoneStateEvent.VolumeLevel = zoneStateLogicEvent.VolumeLevel;
                    copiedZoneStateEvent.VolumeLevelEnabled = zoneStateLogicEvent.VolumeLevelEnabled;
                    copiedZoneStateEvent.ZoneMuted = zoneStateLogicEvent.ZoneMuted;
                    copiedZoneStateEvent.ZoneMuteEnabled = zoneStateLogicEvent.ZoneMuteEnabled;

                    return copiedZoneStateEvent;
                case LogicInputEventType.EmergencyFault:
                    EmergencyFaultLogicEvent faultEvent = source as EmergencyFaultLogicEvent;
                    // A fault event carries only its fault type, which is passed to the new event
                    // as it is.
                    return new EmergencyFaultLogicEvent(faultEvent.FaultType);
                case LogicInputEventType.EmergencyZoneAlarm:

                    EmergencyZoneAlarmLogicEvent emergencyZoneAlarmLogicEvent = source as EmergencyZoneAlarmLogicEvent;
                    EmergencyMessage emergencyMessage = null;

                    // The zone and the message are copied independently, so either may be null in
                    // the new event.
                    if (emergencyZoneAlarmLogicEvent.EmergencyZone != null)
                    {
                        emergencyZone = new CopyEmergencyZone().Copy(emergencyZoneAlarmLogicEvent.EmergencyZone);
                    }

                    if (emergencyZoneAlarmLogicEvent.EmergencyMessage != null)
                    {
                        emergencyMessage = new CopyEmergencyMessage().Copy(emergencyZoneAlarmLogicEvent.EmergencyMessage);
                    }

                    return new EmergencyZoneAlarmLogicEvent(emergencyZone, emergencyMessage);
                case LogicInputEventType.EmergencyZoneReset:

                    EmergencyZoneResetLogicEvent emergencyZoneResetLogicEvent = source as EmergencyZoneResetLogicEvent;
                    // This reuses the emergencyZone local, which is still null here because only
                    // one case runs per call.
                    if (emergencyZoneResetLogicEvent.EmergencyZone != null)
                    {
                        emergencyZone = new CopyEmergencyZone().Copy(emergencyZoneResetLogicEvent.EmergencyZone);
                    }
                    return new EmergencyZoneResetLogicEvent(emergencyZone);
                case LogicInputEventType.EmergencyPageCode:
                    EmergencyPageCodeLogicEvent emergencyPageCodeLogicEvent = source as EmergencyPageCodeLogicEvent;
                    EmergencyPageCode emergencyPageCode = null;
                    if (emergencyPageCodeLogicEvent.EmergencyPageCode != null)
                    {
                        emergencyPageCode = new CopyEmergencyPageCode().Copy(emergencyPageCodeLogicEvent.EmergencyPageCode);
                    }
                    return new EmergencyPageCodeLogicEvent(emergencyPageCode);
            }
            // This is reached for any input type without a case above, so callers must handle a
            // null result.
            return null;
        }

        /// <summary>
        /// Copies the specified source type.
        /// </summary>
        /// <param name="sourceType">Type of the source.</param>
        /// <param name="source">The source.</param>
        public static LogicEventBase CreateCopy(LogicOutputEventType sourceType, LogicEventBase source)
        {
            // These locals are shared by several cases below. They start null on each call, and a
            // case that finds no nested object leaves them null.
            EmergencyZone emergencyZone = null;
            Zone zoneTemp = null;
            PageCode pageCode = null;

            switch (sourceType)
            {
                case LogicOutputEventType.ControlHandle:
                    ControlHandleLogicEvent controlHandleLogicEvent = source as ControlHandleLogicEvent;

                    ControlHandle controlHandle = null;
                    if (controlHandleLogicEvent.ControlHandle != null)
                    {
                        controlHandle = new CopyControlHandle().Copy(controlHandleLogicEvent.ControlHandle);
                    }

                    return new ControlHandleLogicEvent(controlHandle);
                case LogicOutputEventType.EmergencyMessage:
                    // The output overload uses direct casts, so a source of the wrong class throws
                    // InvalidCastException here. A null source passes the cast and fails on the
                    // next member access.
                    EmergencyMessageLogicEvent emergencyMessageLogicEvent = (EmergencyMessageLogicEvent)source;
                    if (emergencyMessageLogicEvent.EmergencyZone != null)
                    {
                        emergencyZone = new CopyEmergencyZone().Copy(emergencyMessageLogicEvent.EmergencyZone);
                    }

                    // The list starts empty and CopyEmergencyMessage fills it in place, so the new
                    // event gets a list even when the source list is null.
                    System.Collections.Generic.List<EmergencyMessage> emergencyMessagesCopy = new System.Collections.Generic.List<EmergencyMessage>();
                    if (emergencyMessageLogicEvent.EmergencyMessages != null)
                    {
                        new CopyEmergencyMessage().Copy(emergencyMessageLogicEvent.EmergencyMessages, emergencyMessagesCopy);
                    }

                    return new EmergencyMessageLogicEvent(emergencyZone, emergencyMessagesCopy);

                case LogicOutputEventType.EmergencyIndicator:
                    EmergencyIndicatorLogicEvent emergencyIndicatorLogicEvent = (EmergencyIndicatorLogicEvent)source;

                    // Status and LSI are handed to the constructor without going through any
                    // copier.
                    return new EmergencyIndicatorLogicEvent(emergencyIndicatorLogicEvent.Status, emergencyIndicatorLogicEvent.LSI);


                case LogicOutputEventType.PagingActivity:
                    PagingActivityLogicEvent pagingActivityLogicEvent = (PagingActivityLogicEvent)source;
                    if (pagingActivityLogicEvent.Zone != null)
                    {
                        zoneTemp = new CopyZone().Copy(pagingActivityLogicEvent.Zone);
                    }
                    if (pagingActivityLogicEvent.EmergencyZone != null)
                    {
                        emergencyZone = new CopyEmergencyZone().Copy(pagingActivityLogicEvent.EmergencyZone);
                    }

                    // Priority goes through the constructor and the rest through an object
                    // initializer. The initializer runs after the constructor, so these values
                    // replace whatever the constructor set for the same properties.
                    return new PagingActivityLogicEvent(pagingActivityLogicEvent.Priority)
                    {
                        DeviceTypeId = pagingActivityLogicEvent.DeviceTypeId,
                        PagingActivitySource = pagingActivityLogicEvent.PagingActivitySource,
                        Zone = zoneTemp,
                        EmergencyZone = emergencyZone,
                        AudioChannelNumber = pagingActivityLogicEvent.AudioChannelNumber,
                        UseEmergencyMessagePriority = pagingActivityLogicEvent.UseEmergencyMessagePriority
                    };

                case LogicOutputEventType.PageCode:
                    PageCodeZoneLogicEvent pageCodeZoneLogicEvent = (PageCodeZoneLogicEvent)source;
                    // The page code and the zone are copied independently; a null in the source
                    // stays null in the new event.
                    if (pageCodeZoneLogicEvent.PageCode != null)
                    {
                        pageCode = new CopyPageCode().Copy(pageCodeZoneLogicEvent.PageCode);
                    }
                    if (pageCodeZoneLogicEvent.Zone != null)
                    {
                        zoneTemp = new CopyZone().Copy(pageCodeZoneLogicEvent.Zone);
                    }
                    return new PageCodeZoneLogicEvent(pageCode, zoneTemp);

            }
            // This is returned for any output type without a case above, so callers must handle
            // null.
            return null;
        }
    }
}
