/*
 * Checks a world's non-Teltetia CobraNet devices and turns each problem into an error
 * ValidationMessage. Validate builds four pools of items that should be fed to or from such
 * devices. It then validates each device's transmitters and receivers, which remove the items they
 * validly use from those pools as a side effect. Items left over are reported only when no device
 * produced an error, and world-wide bundle pairing checks run last. Error messages carry
 * ManualResolver, which opens a property dialog for the offending device, or for a new device when
 * the message belongs to the world.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Network;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Holds no state: every method builds its own lists, so calls share data only through the
    /// lists a caller passes in and, for some methods, mutates.
    /// </summary>
    public static class ValidationRuleNonTeltetiaCobraNetDevices
    {
        /// <summary>
        /// Runs per-device checks first and pool leftovers second, because the leftover test
        /// depends on the Remove calls the per-device checks make; world-level bundle checks run
        /// last, whatever happened before.
        /// </summary>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            // Reused scratch list for one device's strings, cleared at the top of each device loop
            // so messages are not attached to the wrong device.
            List<String> messagesForDevice = new List<string>();

            // Pool of devices that should be assigned to some LocalCobraNetInput transmitter;
            // ValidateCobraNetTransmitter removes each one it sees validly assigned.
            List<HardwareDevice> localCobraNetInputEnabledOutputDevices = Manager.NonTeltetiaCobraNetDeviceManager.GetLocalCobraNetInputEnabledOutputDevices(world);
            // Copied into a new list so the Remove calls during transmitter validation shrink this
            // copy and never world.CobraNetBackgroundInputs itself.
            List<CobraNetBackgroundInput> cobraNetBackgroundInputs = new List<CobraNetBackgroundInput>();
            cobraNetBackgroundInputs.AddRange(world.CobraNetBackgroundInputs);

            // Keyed by bundle number; a valid VI8CobraNetInput transmitter removes its bundle's
            // entry, so whatever remains was never picked up by a transmitter.
            SortedDictionary<ushort, VI8> vi8CobraNetBundleDetails = VI8Manager.GetAssignedCobraNetBundles(world);

            // Pool of output-enabled devices; each valid CobraNetOutput receiver removes its
            // device, and leftovers mean no receiver was assigned to them.
            List<HardwareDevice> cobraNetOutputEnabledDevices = Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetOutputEnabledDevices(world);

            foreach (NonTeltetiaCobraNetDevice device in world.NonTeltetiaDevices)
            {
                messagesForDevice.Clear();

                foreach (CobraNetTransmitter transmitter in device.Transmitters)
                {
                    // The pools are passed by reference and mutated here, so this loop must finish
                    // for all devices before the leftover check below reads their counts.
                    messagesForDevice.AddRange(ValidateCobraNetTransmitter(transmitter, localCobraNetInputEnabledOutputDevices, cobraNetBackgroundInputs, vi8CobraNetBundleDetails));
                }

                foreach (CobraNetReceiver receiver in device.Receivers)
                {
                    messagesForDevice.AddRange(ValidateCobraNetReceiver(receiver, cobraNetOutputEnabledDevices));
                }

                // Channel totals are checked per device even when its transmitters or receivers
                // already produced errors.
                messagesForDevice.AddRange(ValidateDeviceTransmitAndReceiveChannelCounts(device));

                // Add the messages for this device as validation messages
                foreach (String message in messagesForDevice)
                {
                    // Each string becomes an Error whose entity is the device, so ManualResolver
                    // opens that device's own property dialog.
                    messages.Add(new ValidationMessage(ValidationMessageType.Error, device, message, ManualResolver));
                }
            }

            // Leftovers are judged only when no per-device error exists. An invalid assignment
            // never removes its item, so the item would also look unassigned. For example, a
            // LocalCobraNetInput transmitter with a null Device gives one device error, and the
            // unremoved device is not reported a second time.
            if (world.NonTeltetiaDevices.Count > 0 && messages.Count == 0)
            {
                if (localCobraNetInputEnabledOutputDevices.Count > 0)
                {
                    // These leftover messages have the world as entity, so resolving one opens a
                    // dialog for a new non-Teltetia device in that world.
                    messages.Add(new ValidationMessage(ValidationMessageType.Error, world, Resources.IdLocalCobraNetInputEnabledOutputDeviceNotAssignedToNonTeltetiaDevice, ManualResolver));
                }

                if (cobraNetBackgroundInputs.Count > 0)
                {
                    messages.Add(new ValidationMessage(ValidationMessageType.Error, world, Resources.IdCobraNetBackgroundInputNotAssignedToNonTeltetiaDevice, ManualResolver));
                }

                if (vi8CobraNetBundleDetails.Count > 0)
                {
                    messages.Add(new ValidationMessage(ValidationMessageType.Error, world, Resources.IdVI8CobraNetPagingInputNotAssignedToNonTeltetiaDevice, ManualResolver));
                }

                if (cobraNetOutputEnabledDevices.Count > 0)
                {
                    messages.Add(new ValidationMessage(ValidationMessageType.Error, world, Resources.IdCobraNetOutputDeviceNotAssignedToNonTeltetiaDevice, ManualResolver));
                }
            }


            // Runs even when errors exist above; its strings are attached to the world rather than
            // to any single device.
            messagesForDevice = ValidateNonTeltetiaBundleAssignmentsInTheWorld(world, world.NonTeltetiaDevices);
            foreach (String message in messagesForDevice)
            {
                messages.Add(new ValidationMessage(ValidationMessageType.Error, world, message, ManualResolver));
            }

            return messages;
        }

        /// <summary>
        /// Returns null rather than an empty result when no details are needed, so callers must
        /// test for null before adding the message.
        /// </summary>
        public static ValidationMessage ValidateWhetherTheUserNeedsToProvideNonTeltetiaDeviceInformation(ResultsOfNetworkAudioResourceCompilation resultsOfNetworkAudioResourceCompilationForWorld)
        {
            if (resultsOfNetworkAudioResourceCompilationForWorld.UserNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem)
            {
                return new ValidationMessage(ValidationMessageType.Error, resultsOfNetworkAudioResourceCompilationForWorld.World, Resources.IdDueToTheLargeNumberOfCobraNetInputsAndOutputsMoreInformationRegardingTheConfigurationOfNonTeltetiaCobraNetDevicesIsRequiredForThisWorld, ManualResolver);
            }
            return null;
        }

        public static ValidationMessage ValidateWhetherACompilerGeneratedNonTeltetiaDeviceWasUsedDuringCompilation(ResultsOfNetworkAudioResourceCompilation resultsOfNetworkAudioResourceCompilationForWorld)
        {
            if (resultsOfNetworkAudioResourceCompilationForWorld.ACompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation)
            {
                // A Message, not an Error, and built without a resolver, so there is nothing for
                // the user to open from it.
                return new ValidationMessage(ValidationMessageType.Message, resultsOfNetworkAudioResourceCompilationForWorld.World, Resources.IdOnlyTeltetiaSpecificCobraNetTrafficWasConsideredDuringThisCompilation);
            }
            return null;
        }

        /// <summary>
        /// Returns an empty list for a null or disabled receiver. Type None gives one message. Any
        /// other type is valid only when Assignment is the matching subclass with its target set. A
        /// valid CobraNetOutput receiver also removes its device from the caller's list.
        /// </summary>
        public static List<String> ValidateCobraNetReceiver(CobraNetReceiver receiver, List<HardwareDevice> cobraNetOutputEnabledDevices)
        {
            List<String> messages = new List<string>();

            if (receiver != null && receiver.Enabled)
            {
                if (receiver.Type == CobraNetReceiverType.None)
                {
                    messages.Add(String.Format(Resources.IdCobraNetReceiverTypeMustBeSelected, receiver.Id));
                }
                else
                {
                    // Stays false for any type not handled below, so an unhandled receiver type is
                    // reported as having no valid assignment.
                    Boolean isAssignedValid = false;

                    switch (receiver.Type)
                    {
                        case CobraNetReceiverType.CobraNetOutput:
                            // The as cast yields null when Assignment is a different subclass, so
                            // a CobraNetOutput receiver holding a bundle assignment is reported as
                            // invalid.
                            ReceiverForCobraNetOutput receiverForCobraNetOutput = receiver.Assignment as ReceiverForCobraNetOutput;
                            if (receiverForCobraNetOutput != null && receiverForCobraNetOutput.Device != null)
                            {
                                isAssignedValid = true;
                                // List.Remove removes the first match and does nothing when the
                                // device is absent, so a second receiver on the same device
                                // neither throws nor adds an error here.
                                cobraNetOutputEnabledDevices.Remove(receiverForCobraNetOutput.Device);
                            }
                            break;

                        case CobraNetReceiverType.NonTeltetiaBundle:
                            // No pool is consumed for bundles; bundle pairing is checked for the
                            // whole world by ValidateNonTeltetiaBundleAssignmentsInTheWorld.
                            ReceiverForNonTeltetiaBundle receiverForNonTeltetiaBundle = receiver.Assignment as ReceiverForNonTeltetiaBundle;
                            if (receiverForNonTeltetiaBundle != null && receiverForNonTeltetiaBundle.Bundle != null)
                            {
                                isAssignedValid = true;
                            }
                            break;

                        default:
                            break;
                    }
                   
                    if (!isAssignedValid)
                    {
                        messages.Add(String.Format(Resources.IdCobraNetReceiverMustHaveValidAssignedValue, receiver.Id));
                    }
                }
            }

            return messages;
        }

        /// <summary>
        /// Follows the receiver check: disabled or null transmitters give nothing, type None gives
        /// one message, and each handled type needs its matching assignment subclass with a
        /// non-null target. A valid source is removed from the corresponding caller-owned pool.
        /// </summary>
        public static List<String> ValidateCobraNetTransmitter(CobraNetTransmitter transmitter, List<HardwareDevice> localCobraNetInputEnabledOutputDevices, List<CobraNetBackgroundInput> cobraNetBackgroundInputs, SortedDictionary<ushort, VI8> vi8CobraNetBundleDetails)
        {
            List<String> messages = new List<string>();

            if (transmitter != null && transmitter.Enabled)
            {
                if (transmitter.Type == CobraNetTransmitterType.None)
                {
                    messages.Add(String.Format(Resources.IdCobraNetTransmitterTypeMustBeSelected, transmitter.Id));
                }
                else
                {
                    Boolean isAssignedValid = false;

                    switch (transmitter.Type)
                    {
                        case CobraNetTransmitterType.LocalCobraNetInput:
                            TransmitterForLocalCobraNetInput localCobraNetInput = transmitter.Assignment as TransmitterForLocalCobraNetInput;
                            if (localCobraNetInput != null && localCobraNetInput.Device != null)
                            {
                                isAssignedValid = true;
                                // Marks this device as used by a transmitter, so Validate does not
                                // count it among the unassigned leftovers.
                                localCobraNetInputEnabledOutputDevices.Remove(localCobraNetInput.Device);
                            }
                            break;

                        case CobraNetTransmitterType.CobraNetBackgroundInput:
                            TransmitterForCobraNetBackgroundInput backgroundInput = transmitter.Assignment as TransmitterForCobraNetBackgroundInput;
                            if (backgroundInput != null && backgroundInput.BackgroundInput != null)
                            {
                                isAssignedValid = true;
                                // Same role as the device removal above, for the copied
                                // background-input pool.
                                cobraNetBackgroundInputs.Remove(backgroundInput.BackgroundInput);
                            }
                            break;

                        case CobraNetTransmitterType.VI8CobraNetInput:
                            TransmitterForVI8CobraNetInput vi8CobraNetInput = transmitter.Assignment as TransmitterForVI8CobraNetInput;
                            // Validity rests on Device being set, while the pool entry removed is
                            // the one keyed by the transmitter's Bundle number;
                            // SortedDictionary.Remove returns false and changes nothing for an
                            // absent key.
                            if (vi8CobraNetInput != null && vi8CobraNetInput.Device != null)
                            {
                                isAssignedValid = true;
                                vi8CobraNetBundleDetails.Remove(vi8CobraNetInput.Bundle);
                            }
                            break;

                        case CobraNetTransmitterType.NonTeltetiaBundle:
                            TransmitterForNonTeltetiaBundle nonTeltetiaBundle = transmitter.Assignment as TransmitterForNonTeltetiaBundle;
                            // Only checks that a bundle object is present; whether it is also
                            // received somewhere is decided at world level.
                            if (nonTeltetiaBundle != null && nonTeltetiaBundle.Bundle != null)
                            {
                                isAssignedValid = true;
                            }
                            break;
                        default:
                            break;
                    }

                    if (!isAssignedValid)
                    {
                        messages.Add(String.Format(Resources.IdCobraNetTransmitterMustHaveValidAssignedValue, transmitter.Id));
                    }
                }
            }

            return messages;
        }

        /// <summary>
        /// Collects the source of every enabled, validly assigned transmitter across the given
        /// devices, by type. It then reports each source used more than once. Transmitters whose
        /// assignment does not match their type are skipped silently here rather than reported.
        /// </summary>
        public static List<String> ValidateTransmitterAssignmentInTheWorld(List<NonTeltetiaCobraNetDevice> devices)
        {
            List<String> messages = new List<string>();

            List<HardwareDevice> localCobraNetInputEnabledOutputDevices = new List<HardwareDevice>();
            List<CobraNetBackgroundInput> cobraNetBackgroundInputs = new List<CobraNetBackgroundInput>();
            // Despite its name this holds VI8 bundle numbers, one entry per transmitter, so
            // duplicates are expected and counted below.
            List<ushort> vi8CobraNetBundleDetails = new List<ushort>();
            List<ushort> nonTeltetiaBundleNumbers = new List<ushort>();

            foreach (NonTeltetiaCobraNetDevice device in devices)
            {
                foreach (CobraNetTransmitter transmitter in device.Transmitters)
                {
                    if (transmitter.Enabled)
                    {
                        switch (transmitter.Type)
                        {
                            case CobraNetTransmitterType.LocalCobraNetInput:
                                TransmitterForLocalCobraNetInput localCobraNetInput = transmitter.Assignment as TransmitterForLocalCobraNetInput;
                                if (localCobraNetInput != null && localCobraNetInput.Device != null)
                                {
                                    localCobraNetInputEnabledOutputDevices.Add(localCobraNetInput.Device);
                                }
                                break;

                            case CobraNetTransmitterType.CobraNetBackgroundInput:
                                TransmitterForCobraNetBackgroundInput backgroundInput = transmitter.Assignment as TransmitterForCobraNetBackgroundInput;
                                if (backgroundInput != null && backgroundInput.BackgroundInput != null)
                                {
                                    cobraNetBackgroundInputs.Add(backgroundInput.BackgroundInput);
                                }
                                break;

                            case CobraNetTransmitterType.VI8CobraNetInput:
                                TransmitterForVI8CobraNetInput vi8CobraNetInput = transmitter.Assignment as TransmitterForVI8CobraNetInput;
                                if (vi8CobraNetInput != null && vi8CobraNetInput.Device != null)
                                {
                                    vi8CobraNetBundleDetails.Add(vi8CobraNetInput.Bundle);
                                }
                                break;

                            case CobraNetTransmitterType.NonTeltetiaBundle:
                                TransmitterForNonTeltetiaBundle nonTeltetiaBundle = transmitter.Assignment as TransmitterForNonTeltetiaBundle;
                                if (nonTeltetiaBundle != null && nonTeltetiaBundle.Bundle != null)
                                {
                                    nonTeltetiaBundleNumbers.Add(nonTeltetiaBundle.Bundle.BundleNumber);
                                }
                                break;
                            default:
                                break;

                        }
                    }
                }
            }

            // Distinct drives the loop so each repeated source is reported once: for [A, A, B], A
            // counts 2 and gets one message, and B counts 1 and gets none.
            foreach (HardwareDevice device in localCobraNetInputEnabledOutputDevices.Distinct().ToList())
            {
                if (localCobraNetInputEnabledOutputDevices.Count(d => d == device) > 1)
                {
                    messages.Add(String.Format(Resources.IdLocalCobraNetInputDeviceAssignedMoreThanOnce, device.ToString()));
                }
            }

            foreach (CobraNetBackgroundInput backgroundInput in cobraNetBackgroundInputs.Distinct().ToList())
            {
                if (cobraNetBackgroundInputs.Count(b => b == backgroundInput) > 1)
                {
                    messages.Add(String.Format(Resources.IdCobraNetBackgroundInputAssignedMoreThanOnce, backgroundInput.Name));
                }
            }

            foreach (ushort bundle in vi8CobraNetBundleDetails.Distinct().ToList())
            {
                if (vi8CobraNetBundleDetails.Count(b => b == bundle) > 1)
                {
                    // VI8 and non-Teltetia duplicates are identified by bundle number rather than
                    // by an object name.
                    messages.Add(String.Format(Resources.IdVI8CobraNetInputAssignedMoreThanOnce, bundle));
                }
            }

            foreach (ushort bundle in nonTeltetiaBundleNumbers.Distinct().ToList())
            {
                if (nonTeltetiaBundleNumbers.Count(b => b == bundle) > 1)
                {
                    messages.Add(String.Format(Resources.IdNonTeltetiaBundleAssignedMoreThanOnce, bundle));
                }
            }

            return messages;
        }

        /// <summary>
        /// Groups the receiving devices by destination, with one list entry per enabled receiver,
        /// so a device with two receivers on one destination appears twice. CobraNet outputs and
        /// the three bundle types use separate dictionaries, so a unicast and a multicast bundle
        /// with the same number are tallied apart. Limits: at most four devices per output or
        /// multi-unicast bundle, one per unicast bundle, and none for multicast.
        /// </summary>
        public static List<String> ValidateReceiverAssignmentsInTheWorld(List<NonTeltetiaCobraNetDevice> devices)
        {
            List<String> messages = new List<string>();

            Dictionary<HardwareDevice, List<NonTeltetiaCobraNetDevice>> cobraNetOutputDevicesAndNumberOfNonTeltetiaDevicesToWhichAssigned = new Dictionary<HardwareDevice, List<NonTeltetiaCobraNetDevice>>();
            Dictionary<ushort, List<NonTeltetiaCobraNetDevice>> nonTeltetiaUnicastBundlesAndNumberOfNonTeltetiaDevicesToWhichAssigned = new Dictionary<ushort, List<NonTeltetiaCobraNetDevice>>();
            Dictionary<ushort, List<NonTeltetiaCobraNetDevice>> nonTeltetiaMultiUnicastBundlesAndNumberOfNonTeltetiaDevicesToWhichAssigned = new Dictionary<ushort, List<NonTeltetiaCobraNetDevice>>();
            Dictionary<ushort, List<NonTeltetiaCobraNetDevice>> nonTeltetiaMulticastBundlesAndNumberOfNonTeltetiaDevicesToWhichAssigned = new Dictionary<ushort, List<NonTeltetiaCobraNetDevice>>();

            // Shared scratch references, reassigned in each loop and never carried over between
            // destinations.
            List<NonTeltetiaCobraNetDevice> devicesAssignedToDestination = null;
            List<NonTeltetiaCobraNetDevice> distinctDevicesToWhichAssigned = null;

            foreach (NonTeltetiaCobraNetDevice device in devices)
            {

                foreach (CobraNetReceiver receiver in device.Receivers)
                {
                    if (receiver.Enabled)
                    {
                        switch (receiver.Type)
                        {
                            case CobraNetReceiverType.CobraNetOutput:
                                ReceiverForCobraNetOutput receiverForCobraNetOutput = receiver.Assignment as ReceiverForCobraNetOutput;
                                if (receiverForCobraNetOutput != null && receiverForCobraNetOutput.Device != null)
                                {
                                    // First sighting of a destination creates its list; later
                                    // receivers append to the same list, whether they are on the
                                    // same device or another.
                                    if (cobraNetOutputDevicesAndNumberOfNonTeltetiaDevicesToWhichAssigned.ContainsKey(receiverForCobraNetOutput.Device))
                                    {
                                        devicesAssignedToDestination = cobraNetOutputDevicesAndNumberOfNonTeltetiaDevicesToWhichAssigned[receiverForCobraNetOutput.Device];
                                        devicesAssignedToDestination.Add(device);
                                    }
                                    else
                                    {
                                        devicesAssignedToDestination = new List<NonTeltetiaCobraNetDevice>();
                                        devicesAssignedToDestination.Add(device);
                                        cobraNetOutputDevicesAndNumberOfNonTeltetiaDevicesToWhichAssigned[receiverForCobraNetOutput.Device] = devicesAssignedToDestination;
                                    }
                                }
                                break;

                            case CobraNetReceiverType.NonTeltetiaBundle:
                                ReceiverForNonTeltetiaBundle receiverForNonTeltetiaBundle = receiver.Assignment as ReceiverForNonTeltetiaBundle;
                                if (receiverForNonTeltetiaBundle != null && receiverForNonTeltetiaBundle.Bundle != null)
                                {
                                    ushort bundleNumber = receiverForNonTeltetiaBundle.Bundle.BundleNumber;

                                    Dictionary<ushort, List<NonTeltetiaCobraNetDevice>> dictionaryForType = null;

                                    // Only these three bundle types are mapped; the lookup below
                                    // relies on dictionaryForType having been set by one of them.
                                    switch (receiverForNonTeltetiaBundle.Bundle.Type)
                                    {
                                        case CobraNetBundleTypes.Unicast:
                                            dictionaryForType = nonTeltetiaUnicastBundlesAndNumberOfNonTeltetiaDevicesToWhichAssigned;
                                            break;

                                        case CobraNetBundleTypes.Multicast:
                                            dictionaryForType = nonTeltetiaMulticastBundlesAndNumberOfNonTeltetiaDevicesToWhichAssigned;
                                            break;

                                        case CobraNetBundleTypes.MultiUnicast:
                                            dictionaryForType = nonTeltetiaMultiUnicastBundlesAndNumberOfNonTeltetiaDevicesToWhichAssigned;
                                            break;
                                    }
                                    
                                    if (dictionaryForType.ContainsKey(bundleNumber))
                                    {
                                        devicesAssignedToDestination = dictionaryForType[bundleNumber];
                                        devicesAssignedToDestination.Add(device);
                                    }
                                    else
                                    {
                                        devicesAssignedToDestination = new List<NonTeltetiaCobraNetDevice>();
                                        devicesAssignedToDestination.Add(device);
                                        dictionaryForType[bundleNumber] = devicesAssignedToDestination;
                                    }
                                }
                                break;
                        }
                    }
                }
            }

            foreach (KeyValuePair<HardwareDevice, List<NonTeltetiaCobraNetDevice>> destinationAndCountOfDevices in cobraNetOutputDevicesAndNumberOfNonTeltetiaDevicesToWhichAssigned)
            {
                devicesAssignedToDestination = destinationAndCountOfDevices.Value;
                // Distinct gives the number of devices, while the raw list still gives the number
                // of receivers per device for the inner check.
                distinctDevicesToWhichAssigned = devicesAssignedToDestination.Distinct().ToList();

                // Example: five devices each receiving output X gives five distinct devices and
                // one message. In that branch the per-device receiver check is skipped, so only
                // the device-count error is shown.
                if (distinctDevicesToWhichAssigned.Count > 4)
                {
                    messages.Add(String.Format(Resources.IdCobraNetOutputBundleAssignedToMoreThanFourReceivingDevices, destinationAndCountOfDevices.Key.ToString(), (byte)4));
                }
                else
                {
                    foreach (NonTeltetiaCobraNetDevice device in distinctDevicesToWhichAssigned)
                    {
                        // Only these three device types are limited to one receiver per
                        // destination; other device types may hold several receivers on the same
                        // destination without error.
                        if (device.Type == NonTeltetiaCobraNetDeviceType.Audia || device.Type == NonTeltetiaCobraNetDeviceType.OtherCM1Based || device.Type == NonTeltetiaCobraNetDeviceType.OtherCM2Based)
                        {
                            // Example: an Audia device with two receivers on output X leaves that
                            // device twice in the raw list, so the count is 2 and a message names
                            // X and the device.
                            if (devicesAssignedToDestination.Count(d => d == device) > 1)
                            {
                                messages.Add(String.Format(Resources.IdCobraNetOutputBundleAssignedToMoreThanOneReceiverInADevice, destinationAndCountOfDevices.Key.ToString(), device.Name));
                            }
                        }
                    }
                }
            }

            foreach (KeyValuePair<ushort, List<NonTeltetiaCobraNetDevice>> destinationAndCountOfDevices in nonTeltetiaUnicastBundlesAndNumberOfNonTeltetiaDevicesToWhichAssigned)
            {
                devicesAssignedToDestination = destinationAndCountOfDevices.Value;
                distinctDevicesToWhichAssigned = devicesAssignedToDestination.Distinct().ToList();

                // A unicast bundle allows a single receiving device, so two different devices on
                // bundle 20 give one message and skip the per-device check.
                if (distinctDevicesToWhichAssigned.Count > 1)
                {
                    messages.Add(String.Format(Resources.IdUnicastBundleAssignedToMoreThanOneReceivingDevice, destinationAndCountOfDevices.Key));
                }
                else
                {
                    foreach (NonTeltetiaCobraNetDevice device in distinctDevicesToWhichAssigned)
                    {
                        if (device.Type == NonTeltetiaCobraNetDeviceType.Audia || device.Type == NonTeltetiaCobraNetDeviceType.OtherCM1Based || device.Type == NonTeltetiaCobraNetDeviceType.OtherCM2Based)
                        {
                            if (devicesAssignedToDestination.Count(d => d == device) > 1)
                            {
                                messages.Add(String.Format(Resources.IdUnicastBundleAssignedToMoreThanOneReceiverInADevice, destinationAndCountOfDevices.Key, device.Name));
                            }
                        }
                    }
                }
            }

            foreach (KeyValuePair<ushort, List<NonTeltetiaCobraNetDevice>> destinationAndCountOfDevices in nonTeltetiaMultiUnicastBundlesAndNumberOfNonTeltetiaDevicesToWhichAssigned)
            {
                devicesAssignedToDestination = destinationAndCountOfDevices.Value;
                distinctDevicesToWhichAssigned = devicesAssignedToDestination.Distinct().ToList();

                // Multi-unicast shares the four-device limit of CobraNet outputs.
                if (distinctDevicesToWhichAssigned.Count > 4)
                {
                    messages.Add(String.Format(Resources.IdMultiUnicastBundleAssignedToMoreThanFourReceivingDevices, destinationAndCountOfDevices.Key, (byte)4));
                }
                else
                {
                    foreach (NonTeltetiaCobraNetDevice device in distinctDevicesToWhichAssigned)
                    {
                        if (device.Type == NonTeltetiaCobraNetDeviceType.Audia || device.Type == NonTeltetiaCobraNetDeviceType.OtherCM1Based || device.Type == NonTeltetiaCobraNetDeviceType.OtherCM2Based)
                        {
                            if (devicesAssignedToDestination.Count(d => d == device) > 1)
                            {
                                messages.Add(String.Format(Resources.IdMultiUnicastBundleAssignedToMoreThanOneReceiverInADevice, destinationAndCountOfDevices.Key, device.Name));
                            }
                        }
                    }
                }
            }

            // Multicast has no device-count limit; only the per-device receiver check applies.
            foreach (KeyValuePair<ushort, List<NonTeltetiaCobraNetDevice>> destinationAndCountOfDevices in nonTeltetiaMulticastBundlesAndNumberOfNonTeltetiaDevicesToWhichAssigned)
            {
                devicesAssignedToDestination = destinationAndCountOfDevices.Value;
                distinctDevicesToWhichAssigned = devicesAssignedToDestination.Distinct().ToList();

                foreach (NonTeltetiaCobraNetDevice device in distinctDevicesToWhichAssigned)
                {
                    if (device.Type == NonTeltetiaCobraNetDeviceType.Audia || device.Type == NonTeltetiaCobraNetDeviceType.OtherCM1Based || device.Type == NonTeltetiaCobraNetDeviceType.OtherCM2Based)
                    {
                        if (devicesAssignedToDestination.Count(d => d == device) > 1)
                        {
                            messages.Add(String.Format(Resources.IdMultiCastBundleAssignedToMoreThanOneReceiverInADevice, destinationAndCountOfDevices.Key, device.Name));
                        }
                    }
                }
            }

            return messages;
        }

        /// <summary>
        /// The ref lists are replaced, not appended to, so whatever the caller passes in is
        /// discarded. On return each list holds distinct bundle numbers. A device that both
        /// transmits and receives the same non-Teltetia bundle is reported.
        /// </summary>
        public static List<String> ValidateNonTeltetiaBundleAssignmentsInOneDevice(NonTeltetiaCobraNetDevice device, ref List<ushort> transmitBundles, ref List<ushort> receiveBundles)
        {
            // The messages come solely from the transmit/receive overlap test at the end; the two
            // collection loops only fill the ref lists.
            List<String> messages = new List<string>();

            transmitBundles = new List<ushort>();
            receiveBundles = new List<ushort>();

            foreach (CobraNetTransmitter transmitter in device.Transmitters)
            {
                if (transmitter.Enabled)
                {
                    // Type is not consulted here: any enabled transmitter whose Assignment is a
                    // TransmitterForNonTeltetiaBundle counts, whatever its Type says.
                    TransmitterForNonTeltetiaBundle nonTeltetiaBundle = transmitter.Assignment as TransmitterForNonTeltetiaBundle;
                    if (nonTeltetiaBundle != null && nonTeltetiaBundle.Bundle != null)
                    {
                        if (!transmitBundles.Contains(nonTeltetiaBundle.Bundle.BundleNumber))
                        {
                            transmitBundles.Add(nonTeltetiaBundle.Bundle.BundleNumber);
                        }
                    }
                }
            }

            foreach (CobraNetReceiver receiver in device.Receivers)
            {
                if (receiver.Enabled)
                {
                    ReceiverForNonTeltetiaBundle nonTeltetiaBundle = receiver.Assignment as ReceiverForNonTeltetiaBundle;
                    if (nonTeltetiaBundle != null && nonTeltetiaBundle.Bundle != null)
                    {
                        if (!receiveBundles.Contains(nonTeltetiaBundle.Bundle.BundleNumber))
                        {
                            receiveBundles.Add(nonTeltetiaBundle.Bundle.BundleNumber);
                        }
                    }
                }
            }

            // Example: transmit {10, 12} and receive {12} give one message for bundle 12.
            foreach (ushort transmitBundle in transmitBundles)
            {
                if (receiveBundles.IndexOf(transmitBundle) > -1)
                {
                    messages.Add(String.Format(Resources.IdNonTeltetiaBundleMustNotBeTransmittedAndReceivedBySameDevice, device.Name, transmitBundle));
                }
            }

            return messages;
        }

        /// <summary>
        /// Works in three gated stages. If the world's bundle list has a duplicate, only that is
        /// reported. Otherwise per-device overlap is checked. If that is also clean, transmitters
        /// and receivers are paired across all devices and world bundles used by neither side are
        /// reported.
        /// </summary>
        public static List<String> ValidateNonTeltetiaBundleAssignmentsInTheWorld(World world, List<NonTeltetiaCobraNetDevice> devices)
        {
            List<String> messages = new List<string>();


            List<ushort> transmitBundles = new List<ushort>();
            List<ushort> receiveBundles = new List<ushort>();
            // This list is consumed by Remove below. Whether that changes the world's own data
            // depends on GetListOfNonTeltetiaBundleNumbers returning a fresh list.
            List<ushort> bundlesInWorld = world.GetListOfNonTeltetiaBundleNumbers();


            List<ushort> bundlesForDistinctTest = new List<ushort>();
            foreach (ushort bundle in bundlesInWorld)
            {
                if (bundlesForDistinctTest.Contains(bundle))
                {
                    messages.Add(String.Format(Resources.IdNonTeltetiaBundleMustBeUnique, bundle));
                    // Stops at the first duplicate, so [5, 7, 5, 7] gives a single message for 5.
                    break;
                }
                else
                {
                    bundlesForDistinctTest.Add(bundle);
                }
            }

            // Pairing and per-device results are skipped while bundle numbers are not unique,
            // because matching by number would be ambiguous.
            if (messages.Count == 0)
            {
                foreach (NonTeltetiaCobraNetDevice device in devices)
                {
                    List<ushort> devicesTransmitBundles = null;
                    List<ushort> devicesReceiveBundles = null;
                    List<String> devicesMessages = ValidateNonTeltetiaBundleAssignmentsInOneDevice(device, ref devicesTransmitBundles, ref devicesReceiveBundles);
                    messages.AddRange(devicesMessages);

                    // Each device's lists are distinct, but the combined lists are not: if devices
                    // A and B both transmit 10, transmitBundles holds [10, 10].
                    transmitBundles.AddRange(devicesTransmitBundles);
                    receiveBundles.AddRange(devicesReceiveBundles);
                }
            }

            // Pairing runs only if every device passed its own overlap check.
            if (messages.Count == 0)
            {
                foreach (ushort transmitBundle in transmitBundles)
                {
                    // Remove drops one occurrence, which is enough because stage one has shown the
                    // world list holds each number once.
                    bundlesInWorld.Remove(transmitBundle);
                    if (receiveBundles.Contains(transmitBundle))
                    {
                        // RemoveAll clears every receiver of this bundle, so after the loop
                        // receiveBundles holds only received-but-never-transmitted numbers.
                        // Example: transmit [10] and receive [10, 10, 11] leave [11], giving one
                        // message for 11.
                        receiveBundles.RemoveAll(delegate(ushort b) { return b == transmitBundle;});
                    }
                    else
                    {
                        messages.Add(String.Format(Resources.IdNonTeltetiaBundleAssignedToTransmitterMustBeAssignedToReceiver, transmitBundle));
                    }  
                }

                foreach (ushort receiveBundle in receiveBundles)
                {
                    // Received-only bundles still count as used, so they are removed from the
                    // world list before the unused check.
                    bundlesInWorld.Remove(receiveBundle);
                    messages.Add(String.Format(Resources.IdNonTeltetiaBundleAssignedToReceiverMustBeAssignedToTransmitter, receiveBundle));
                }

                if (bundlesInWorld.Count > 0)
                {
                    // One message with no bundle number, however many world bundles remain unused.
                    messages.Add(Resources.IdNonTeltetiaBundleNotAssignedToNonTeltetiaDevice);
                }
            }


            return messages;
        }

        /// <summary>
        /// Sums the channel counts of enabled transmitters and receivers, as reported by the
        /// manager, and compares each total with the per-type maximum for the device. Example: a
        /// transmit total of 40 against a maximum of 32 gives one message carrying both numbers.
        /// </summary>
        public static List<String> ValidateDeviceTransmitAndReceiveChannelCounts(NonTeltetiaCobraNetDevice device)
        {
            List<String> messages = new List<string>();

            int transmitChannelTotal = 0;
            int receiveChannelTotal = 0;

            foreach (CobraNetTransmitter transmitter in device.Transmitters)
            {
                if (transmitter.Enabled)
                {
                    transmitChannelTotal += Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterChannelCount(transmitter);
                }
            }

            foreach (CobraNetReceiver receiver in device.Receivers)
            {
                if (receiver.Enabled)
                {
                    receiveChannelTotal += Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetReceiverChannelCount(receiver);
                }
            }

            byte maximumTransmitChannelCount = Manager.NonTeltetiaCobraNetDeviceManager.GetMaximumTransmitChannelCount(device.Type);
            byte maximumReceiveChannelCount = Manager.NonTeltetiaCobraNetDeviceManager.GetMaximumReceiveChannelCount(device.Type);

            // The byte maximum is widened to int for the comparison, so a total equal to the
            // maximum passes.
            if (transmitChannelTotal > maximumTransmitChannelCount)
            {
                messages.Add(String.Format(Resources.IdDeviceTransmitChannelCountExceedsMaximum, transmitChannelTotal, maximumTransmitChannelCount));
            }

            if (receiveChannelTotal > maximumReceiveChannelCount)
            {
                messages.Add(String.Format(Resources.IdDeviceReceiveChannelCountExceedsMaximum, receiveChannelTotal, maximumReceiveChannelCount));
            }

            return messages;
        }

        /// <summary>
        /// Dispatches on the message's entity. A device opens its own dialog and returns. A world
        /// opens a dialog for a fresh device. Any other entity type does nothing.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            NonTeltetiaCobraNetDevice selectedNonTeltetiaDevice =  message.Entity as NonTeltetiaCobraNetDevice;
            if (selectedNonTeltetiaDevice != null)
            {
                DialogController.ShowPropertyDialogFor(selectedNonTeltetiaDevice);
                return;
            }


            World selectedWorld = message.Entity as World;
            if (selectedWorld != null)
            {
                // Only the World reference is set on the new device before the dialog opens; this
                // method does not add it to the world's device list itself.
                NonTeltetiaCobraNetDevice newNonTeltetiaCobraNetDevice = new NonTeltetiaCobraNetDevice();
                newNonTeltetiaCobraNetDevice.World = selectedWorld;
                DialogController.ShowPropertyDialogFor(newNonTeltetiaCobraNetDevice);
            }
        }

    }
}
