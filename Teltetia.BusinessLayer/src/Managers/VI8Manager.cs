using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// Manages the eight-input interface: eight audio inputs, five control outputs and nine control
    /// inputs, plus emergency, logic event and CobraNet bundle queries over them.
    /// </summary>
    public class VI8Manager : DeviceManager<VI8>
    {
        /// <summary>
        /// Gets the maximum number of <see cref="VI8" /> instances.
        /// </summary>
        protected override int SystemLimit
        {
            get
            {
                return SystemLimits.MaxVI8s;
            }
        }

        /// <summary>
        /// Verifies whether a <see cref="VI8" /> instance can be add to a <see cref="World" />.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>
        /// Returns true if the device can be added to the world; otherwise, false.
        /// </returns>
        public override bool CanAdd(World world)
        {
            // False once the world holds SystemLimit interfaces; the limit is checked by count,
            // not by Id.
            return world.VI8s.Count < this.SystemLimit;
        }

        /// <summary>
        /// Adds the <see cref="VI8" /> instance to a <see cref="World" />.
        /// </summary>
        /// <param name="world">The <see cref="World" /> to which to add.</param>
        /// <param name="vi8">The <see cref="VI8" /> instance to add.</param>
        protected override void AddDeviceToWorld(World world, VI8 vi8)
        {
            world.VI8s.Add(vi8);

            OnEntityAdded(this, vi8);
        }

        /// <summary>
        /// Creates a new, unconfigured <see cref="VI8" /> instance.
        /// It is not added to a <see cref="World" />.
        /// </summary>
        /// <returns>
        /// Returns a new, unconfigured <see cref="VI8" /> instance.
        /// </returns>
        public override VI8 Create()
        {
            VI8 vi8 = new VI8();
            vi8.Name = string.Format("{0}", Resources.IdVI8);
            vi8.Description = Resources.IdVI8;
            // Both secondary alarms start enabled on every new interface.
            vi8.SecondaryNetworkFaultTriggersAlarm = true; // default secondary network error alarm to be true in accordance with Accepted Design_SRS Section 2.2.2
            vi8.SecondaryPSUFaultTriggersAlarm = true; // default secondary PSU error alarm to be true in accordance with Accepted Design_SRS Section 2.2.2

            // Create input channels
            for (int channelNumber = 1; channelNumber <= 8; channelNumber++)
            {
                // Each input starts with a route volume of 0, no source, contact signal detection,
                // line level and AGC dynamics disabled but configured.
                double audioRouteVolume = 0;
                DeviceAudioInputChannel inputChannel = Default.InputChannel(vi8, (byte)channelNumber, audioRouteVolume);
                inputChannel.SourceType = InputChannelSourceTypes.Disabled;
                inputChannel.SignalPresent = SignalPresentMode.ControlInput;
                inputChannel.InputLevelType = InputLevelType.Line;
                // Each channel gets its own Vox and AGC objects, so editing one channel's settings
                // never changes another's.
                inputChannel.Vox = this.CreateVox();
                inputChannel.AGCDynamicsEnabled = false;
                inputChannel.AGCDynamics = this.CreateAGCDynamics();
                vi8.InputChannels.Add(inputChannel);
            }

            // Create control outputs
            for (int controlIndex = 1; controlIndex <= 5; controlIndex++)
            {
                DeviceControlOutput controlOutput = Default.ControlOutput(vi8, (byte)controlIndex);
                vi8.ControlOutputs.Add(controlOutput);
            }

            // Create control inputs
            for (int controlIndex = 1; controlIndex <= 9; controlIndex++)
            {
                DigitalControlInput controlInput = Default.DigitalControlInput(vi8, (ushort)controlIndex);
                vi8.ControlInputs.Add(controlInput);
            }

            return vi8;
        }

        /// <summary>
        /// Creates a default <see cref="AGCDynamics"/> instance.
        /// </summary>
        /// <returns>Returns the newly created <see cref="AGCDynamics"/> instance.</returns>
        public AGCDynamics CreateAGCDynamics()
        {
            return new AGCDynamics()
            {
                TargetLeveldBFullScale = 0,
                ThresholddBFullScale = -30,
                HoldTimeSamples = 60,
                MaximumGainChangedB = 5,
                MaximumGainChangedBNegative = 20,
                MaximumRateSamples = 5,
                LimiterEnable = true,
                VoicingSwitch = true,
                NoiseFloorSensitivitydB = 15,
                LimiterThresholdLinear = 0,
                NoiseFloorMinimumdBFullScale = -95
            };
        }

        /// <summary>
        /// Creates a default <see cref="Vox"/> instance.
        /// </summary>
        /// <returns>Returns the newly created <see cref="Vox"/> instance.</returns>
        public Vox CreateVox()
        {
            return new Vox()
            {
                PeakEnabled = false,
                DetectorAttack = 0.007620599f,
                DetectorRelease = 0.007620599f,
                HoldAttack = 1,
                HoldRelease = 1,
                Threshold = -30,
                DebouncerDelayOn = 500,
                DebouncerDelayOff = 500,
            };
        }

        /// <summary>
        /// Creates a new <see cref="VI8" /> instance and assigns the next available identifier.
        /// </summary>
        /// <param name="world">The <see cref="World" /> to which the <see cref="VI8" /> instance will be added.</param>
        /// <returns>
        /// Returns a new <see cref="VI8" /> instance.
        /// </returns>
        public override VI8 CreateAndAssignId(World world)
        {
            VI8 vi8 = this.Create();
            vi8.World = world;
            IdManager.AssignNextAvailableId(vi8);
            vi8.Name = string.Format("{0} ({1})", Resources.IdVI8, vi8.Id);
            return vi8;
        }

        /// <summary>
        /// Validates all configured logic events and sources associated with the specified VI8 instance.
        /// </summary>
        /// <param name="vi8">The VI8 instance.</param>
        public void Update(VI8 vi8)
        {
            // Emergency message events are checked across the whole world, not only this device,
            // since other events may refer to its inputs.
            LogicEventManager.ValidateEmegencyMessageEvents(vi8.World);
            // Passing false resolves transmitters for an existing device; Delete passes true to
            // drop references to a removed one.
            Manager.NonTeltetiaCobraNetDeviceManager.ResolveVI8CobraNetInputTransmitters(vi8, false); // resolve transmitter to use for each input
        }

        /// <summary>
        /// Deletes the specified <see cref="VI8" /> instance and all associated configurations.
        /// </summary>
        /// <param name="vi8">The <see cref="VI8" /> instance.</param>
        /// <returns>Returns true if the device is deleted; otherwise, false.</returns>
        public override bool Delete(VI8 vi8)
        {
            // Nothing is cleaned up unless the interface was in the world's list; otherwise the
            // call returns false.
            if (vi8.World.VI8s.Remove(vi8))
            {
                // Validate emergency input events
                LogicEventManager.ValidateEmegencyMessageEvents(vi8.World);

                // Remove associated background sources with this device
                this.RemoveBackgroundSourceReferences(vi8);

                // Remove associated schedule events with this device
                RemoveScheduleEventReferences(vi8);

                // Remove logic event references to the input channels
                RemoveControlInputReferences(vi8);

                // Remove circular reference to this VI8 from any CobraNet transmitter device (this must be after the logic has already been cleaned up as it checks for any other references as well)
                Manager.NonTeltetiaCobraNetDeviceManager.ResolveVI8CobraNetInputTransmitters(vi8, true);

                // Remove the device itself
                OnEntityDeleted(this, vi8);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks to see if page codes configured on this input channel can be supported.
        /// </summary>
        /// <param name="pageCode">The page code.</param>
        /// <returns></returns>
        public static bool IsPageCodeSupportedForInputChannels(PageCode pageCode)
        {
            // Input channels only support a plain live page that lasts indefinitely: any preamble,
            // delayed release, auto repeat, recording or store-and-forward rules it out.
            if (pageCode.PlayPreamble)
                return false;
            if (pageCode.DelayedRelease)
                return false;
            if (pageCode.AutoRepeat.Enabled)
                return false;
            if (pageCode.IsRecordedAnnouncement)
                return false;
            if (pageCode.StoreAndForward)
                return false;
            if (pageCode.LivePageLengthType != LivePageLengthType.Infinite)
                return false;

            // Every zone must belong to the page code's own world; one zone from another world
            // makes the code unsupported, while a code with no zones passes.
            foreach (var zone in pageCode.Zones)
            {
                if (zone.World != pageCode.World)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks to see if emergency page codes configured on this input channel can be supported.
        /// </summary>
        /// <param name="emergencyPageCode">The emergency page code.</param>
        /// <returns></returns>
        public static bool IsEmergencyPageCodeSupported(EmergencyPageCode emergencyPageCode)
        {
            if (emergencyPageCode.PlayPreamble)
                return false;
            if (emergencyPageCode.StoreAndForward)
                return false;
            // Emergency page codes are checked for fewer features than normal page codes: only
            // preamble, store-and-forward and length matter.
            if (emergencyPageCode.EmergencyPageLengthType != LivePageLengthType.Infinite)
                return false;

            return true;
        }

        /// <summary>
        /// Get the number of devices configured with emergency control input events.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns></returns>
        public static int GetEmergencyControlInputEventDeviceCount(World world)
        {
            // Counts devices, not control inputs; an interface with several emergency inputs adds
            // one.
            var count = 0;
            foreach (var device in world.VI8s)
            {
                if (IsConfiguredWithEmergencyControlInputEvents(device))
                    count++;
            }

            return count;
        }

        /// <summary>
        /// Determines whether the specified VI8 has input channels configured with emergency page codes.
        /// </summary>
        /// <param name="vi8">The vi8.</param>
        /// <returns></returns>
        public static bool IsConfiguredWithEmergencyPagingInputChannels(VI8 vi8)
        {
            foreach (var inputChannel in vi8.InputChannels)
            {
                // A channel with no source is ignored even when it still holds an emergency page
                // code.
                if (inputChannel.SourceType != InputChannelSourceTypes.Disabled && inputChannel.EmergencyPageCode != null)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified VI8 has control inputs configured with emergency logic events.
        /// </summary>
        /// <param name="vi8">The vi8.</param>
        /// <returns></returns>
        public static bool IsConfiguredWithEmergencyControlInputEvents(VI8 vi8)
        {
            foreach (var controlInput in vi8.ControlInputs)
            {
                // Any one of these three input event types marks the device; other types fall
                // through and keep scanning.
                switch (controlInput.LogicEventType)
                {
                    case LogicInputEventType.EmergencyFault:
                    case LogicInputEventType.EmergencyPageCode:
                    case LogicInputEventType.EmergencyZoneAlarm:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether the specified VI8 has control outputs configured with emergency logic events.
        /// </summary>
        /// <param name="vi8">The vi8.</param>
        /// <returns></returns>
        public static bool IsConfiguredWithEmergencyControlOutputEvents(VI8 vi8)
        {
            foreach (var controlOutput in vi8.ControlOutputs)
            {
                // Both the start and the end side of emergency notification count as emergency
                // output events.
                switch (controlOutput.LogicEventType)
                {
                    case LogicOutputEventType.EmergencyMessage:
                    case LogicOutputEventType.EmergencyIndicator:
                    case LogicOutputEventType.SystemInAlarm:
                    case LogicOutputEventType.AudioSystemFault:
                    case LogicOutputEventType.SystemTrouble:
                    case LogicOutputEventType.BarrierGatewayFault:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets a list of emergency messages assigned to the specified emergency zone for the specified device.
        /// </summary>
        /// <param name="emergencyZone">The emergency zone.</param>
        /// <param name="includeMuteMessage">if set to <c>true</c> include mute message.</param>
        /// <param name="vi8">The vi8.</param>
        /// <returns></returns>
        public static List<EmergencyMessage> GetAssignedEmergencyMessages(EmergencyZone emergencyZone, bool includeMuteMessage, VI8 vi8)
        {
            var emergencyMessages = new List<EmergencyMessage>();
            // A null zone gives an empty list rather than matching inputs that have no zone.
            if (emergencyZone != null)
            {
                foreach (var controlInput in vi8.ControlInputs)
                {
                    var logicEvent = controlInput.LogicEvent as EmergencyZoneAlarmLogicEvent;
                    if (logicEvent != null && logicEvent.EmergencyZone == emergencyZone)
                    {
                        if (logicEvent.EmergencyMessage != null)
                        {
                            // Mute messages are left out unless requested, and each message
                            // appears once even when several inputs use it.
                            if (includeMuteMessage == true || logicEvent.EmergencyMessage.IsMuteMessage == false)
                            {
                                if (!emergencyMessages.Contains(logicEvent.EmergencyMessage))
                                {
                                    emergencyMessages.Add(logicEvent.EmergencyMessage);
                                }
                            }
                        }
                    }
                }
            }

            return emergencyMessages;
        }

        /// <summary>
        /// Determines whether the specified emergency zone is assigned to at least one emergency input.
        /// </summary>
        /// <param name="emergencyZone">The emergency zone.</param>
        /// <param name="vi8">The vi8.</param>
        /// <returns></returns>
        public static bool IsEmergencyZoneUsed(EmergencyZone emergencyZone, VI8 vi8)
        {
            // A null zone always gives false.
            if (emergencyZone != null)
            {
                foreach (var controlInput in vi8.ControlInputs)
                {
                    var logicEvent = controlInput.LogicEvent as EmergencyZoneAlarmLogicEvent;
                    if (logicEvent != null && logicEvent.EmergencyZone == emergencyZone)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified emergency message is assigned to an emergency input.
        /// </summary>
        /// <param name="emergencyZone">The emergency zone.</param>
        /// <param name="emergencyMessage">The emergency message.</param>
        /// <param name="world">The world.</param>
        /// <returns></returns>
        public static bool IsEmergencyMessageAssignedToEmergencyInput(EmergencyZone emergencyZone, EmergencyMessage emergencyMessage, World world)
        {
            foreach (var device in world.VI8s)
            {
                foreach (var controlInput in device.ControlInputs)
                {
                    var logicEvent = controlInput.LogicEvent as EmergencyZoneAlarmLogicEvent;
                    // A null zone and null message match inputs whose alarm event has neither,
                    // because reference equality is used.
                    if (logicEvent != null && logicEvent.EmergencyZone == emergencyZone && logicEvent.EmergencyMessage == emergencyMessage)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the CobraNet bundles used by paging input channels of all VI8 devices, keyed by bundle number.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns></returns>
        public static SortedDictionary<ushort, VI8> GetAssignedCobraNetBundles(World world)
        {
            // Keyed by bundle number, so when several channels or devices share a bundle the last
            // one scanned is kept.
            var list = new SortedDictionary<ushort, VI8>();
            foreach (var device in world.VI8s)
            {
                foreach (var channel in device.InputChannels)
                {
                    if (channel.SourceType == InputChannelSourceTypes.CobraNet)
                    {
                        // Verify that channel receives valid zone & event types
                        if (channel.PageCode != null || channel.EmergencyPageCode != null)
                        {                            
                            var bundle = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VI8, device.Id, channel.BundleIndex);
                            list[bundle] = device;
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gets a list of all the input channels in the specified VI8 assigned to the specified CobraNet bundle number.
        /// </summary>
        /// <param name="bundle">The bundle.</param>
        /// <param name="vi8">The vi8.</param>
        /// <returns></returns>
        public static List<DeviceAudioInputChannel> GetAudioInputChannelsAssignedToCobraNetBundle(ushort bundle, VI8 vi8)
        {
            var list = new List<DeviceAudioInputChannel>();
            if (vi8 != null)
            {
                foreach (var inputChannel in vi8.InputChannels)
                {
                    if (inputChannel.SourceType == InputChannelSourceTypes.CobraNet)
                    {
                        // Verify that channel receives valid zone & event types
                        if (BundleAllocation.GetAllocatedBundleNumber(DeviceType.VI8, vi8.Id, inputChannel.BundleIndex) == bundle)
                        {
                            if (inputChannel.PageCode != null || inputChannel.EmergencyPageCode != null)
                            {                                
                                list.Add(inputChannel);
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the numbers of all input channels in the specified VI8 assigned to the specified CobraNet bundle number.
        /// </summary>
        /// <param name="bundle">The bundle.</param>
        /// <param name="vi8">The vi8.</param>
        /// <returns></returns>
        public static List<byte> GetAudioInputChannelNumbersAssignedToCobraNetBundle(ushort bundle, VI8 vi8)
        {
            var list = new List<byte>();
            if (vi8 != null)
            {
                foreach (var inputChannel in vi8.InputChannels)
                {
                    if (inputChannel.SourceType == InputChannelSourceTypes.CobraNet)
                    {
                        // Verify that channel receives valid zone & event types
                        if (BundleAllocation.GetAllocatedBundleNumber(DeviceType.VI8, vi8.Id, inputChannel.BundleIndex) == bundle)
                        {
                            if (inputChannel.PageCode != null || inputChannel.EmergencyPageCode != null)
                            {                                
                                list.Add(inputChannel.ChannelNumber);
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the active paging input channels.
        /// </summary>
        /// <param name="vi8">The VI8 instance.</param>
        /// <returns></returns>
        public static int GetActivePagingInputChannels(VI8 vi8)
        {
            var count = 0;
            foreach (var inputChannel in vi8.InputChannels)
            {
                // Counts channels with any page code whatever their source type, including
                // channels with no source.
                if (inputChannel.PageCode != null || inputChannel.EmergencyPageCode != null)
                {                    
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// gets a list of cobra net bundle throughs by
        /// bundle number and channel amount
        /// </summary>
        /// <param name="vi8">the input device</param>
        /// <returns>list</returns>
        public static Dictionary<ushort, byte> GetActiveCobraNetPagingChannelDetails(VI8 vi8)
        {
            var usedChannels = new Dictionary<ushort, byte>();

            foreach (var inputChannel in vi8.InputChannels)
            {
                if (inputChannel.PageCode != null || inputChannel.EmergencyPageCode != null)
                {
                    if (inputChannel.SourceType == InputChannelSourceTypes.CobraNet)
                    {
                        ushort bundlenumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VI8, vi8.Id, inputChannel.BundleIndex);
                        // Keeps, for each bundle, the highest bundle channel in use; channels 2
                        // and 5 on one bundle give an entry of 5.
                        if (!usedChannels.ContainsKey(bundlenumber))
                        {
                            usedChannels.Add(bundlenumber, inputChannel.BundleChannel);
                        }
                        else if (usedChannels[bundlenumber] < inputChannel.BundleChannel)
                        {
                            usedChannels[bundlenumber] = inputChannel.BundleChannel;
                        }
                    }
                }
            }

            return usedChannels;
        }

        #region Private Method

        private static void RemoveControlInputReferences(VI8 vi8)
        {
            // Zone state events lose their background source and user input events lose their
            // input channel when it belongs to this device; the events themselves stay.
            foreach (var logicEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<ZoneStateLogicEvent>(vi8.World, LogicInputEventType.ZoneState))
            {
                foreach (var channel in vi8.InputChannels)
                {                    
                    if (logicEvent.BackgroundSource == channel)
                    {
                        logicEvent.BackgroundSource = null;
                        break;
                    }
                }
            }

            foreach (var logicEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<UserInputLogicEvent>(vi8.World, LogicInputEventType.UserInput))
            {
                foreach (var channel in vi8.InputChannels)
                {
                    if (logicEvent.InputChannel == channel)
                    {
                        logicEvent.InputChannel = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the schedule event references by the specified VI8.
        /// </summary>
        /// <param name="vi8">The vi8.</param>
        private static void RemoveScheduleEventReferences(VI8 vi8)
        {
            foreach (var eventItem in vi8.World.ScheduleEvents)
            {
                if (eventItem.EventType == ScheduleEventType.Background)
                {
                    var backgroundEvent = eventItem as BackgroundEvent;
                    // Walks the list backwards because matching entries are removed during the
                    // loop, which would skip items going forwards.
                    for (int index = backgroundEvent.BackgroundZoneAssignmentList.Count - 1; index >= 0; index--)
                    {
                        var zoneAssignment = backgroundEvent.BackgroundZoneAssignmentList[index];
                        foreach (var channel in vi8.InputChannels)
                        {
                            if (zoneAssignment.BackgroundSourceChannel == channel)
                            {
                                backgroundEvent.BackgroundZoneAssignmentList.Remove(zoneAssignment);
                                break;
                            }
                        }
                    }
                }
                else if (eventItem.EventType == ScheduleEventType.UserAudioInput)
                {
                    // User audio input events keep existing with a null input channel instead of
                    // being removed.
                    var audioInputEvent = eventItem as UserAudioInputEvent;
                    foreach (var channel in vi8.InputChannels)
                    {
                        if (audioInputEvent.InputChannel == channel)
                        {
                            audioInputEvent.InputChannel = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes references to audio inputs configured to zone background sources in any Zone,
        /// for audio inputs configured on the specified VI8.
        /// </summary>
        /// <param name="vi8">The VI8 instance.</param>
        private void RemoveBackgroundSourceReferences(VI8 vi8)
        {
            foreach (var zone in vi8.World.Zones)
            {
                // Iterates backwards because matching background sources are removed in the loop;
                // each removal is announced separately.
                for (int index = zone.BackgroundChannels.Count - 1; index >= 0; index--)
                {
                    var backgroundSource = zone.BackgroundChannels[index];
                    foreach (var channel in vi8.InputChannels)
                    {
                        if (backgroundSource.AudioInputChannel == channel)
                        {
                            zone.BackgroundChannels.Remove(backgroundSource);
                            ObserverService.OnZoneBackgroundSourceEntityDeleted(this, backgroundSource);
                            break;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
