/*
 * Builds non-Teltetia CobraNet devices with disabled placeholder transmitters and receivers, and
 * resizes those lists when a device's type changes. For each link it works out a bundle number,
 * channel count and bundle type by switching on the link type and casting its assignment to the
 * matching subtype; any mismatch gives 0 or Unicast. The Resolve methods walk every non-Teltetia
 * device in a world and clear assignment references that point at a deleted source, or at one
 * whose CobraNet feature is no longer active. Static members write the world's devices and bundles
 * to XML bytes through the world's config proxy and read them back, and renumber bundles across
 * all worlds. The two link comparers sort by enabled state, type and bundle number, and store the
 * computed bundle number on each link as they go.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Network;
using Teltetia.Network.Services;
using System.Xml;
using Teltetia.Core.Xml;
using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// Per-type transmitter, receiver and channel limits for non-Teltetia devices, plus lookups that
    /// resolve each link's bundle number, channel count and bundle type.
    /// </summary>
    public class NonTeltetiaCobraNetDeviceManager
    {
        #region Constant Values
        public const int MaximumNumberOfNonTeltetiaDevices = 100;
        /// <summary>
        /// Link counts per device type, read by GetDeviceTransmitterCount and
        /// GetDeviceReceiverCount. Audia, OtherCM1Based and TesiraOneCard all share the CM1 values,
        /// while OtherCM2Based has fewer transmitters (4) than receivers (8).
        /// </summary>
        public const byte TesiraTwoCardsTransmitterCount = 32;
        public const byte TesiraTwoCardsReceiverCount = 32;
        public const byte CM1BasedTransmitterCount = 16;
        public const byte CM1BasedReceiverCount = 16;
        public const byte CM2BasedTransmitterCount = 4;
        public const byte CM2BasedReceiverCount = 8;

        /// <summary>
        /// Channel totals per device type, read by GetMaximumTransmitChannelCount and
        /// GetMaximumReceiveChannelCount. These are device-wide limits and differ from the link
        /// counts: a CM1-based device has 16 transmitters but 32 transmit channels in all.
        /// </summary>
        public const byte TesiraTwoCardsTransmitChannelCount = 64;
        public const byte TesiraTwoCardsReceiveChannelCount = 64;
        public const byte CM1BasedTransmitChannelCount = 32;
        public const byte CM1BasedReceiveChannelCount = 32;
        public const byte CM2BasedTransmitChannelCount = 16;
        public const byte CM2BasedReceiveChannelCount = 16;
        #endregion Constants

        #region Public Methods
        /// <summary>
        /// A new device starts as TesiraOneCard with 16 transmitters and 16 receivers, which
        /// matches the CM1 counts that UpdateDeviceTransmittersAndReceivers would give for that
        /// type. Every link is disabled and has Type None.
        /// </summary>
        public NonTeltetiaCobraNetDevice CreateDevice()
        {
            NonTeltetiaCobraNetDevice device = new NonTeltetiaCobraNetDevice();
            device.Name = Resources.IdNonTeltetiaCobraNetDevice;
            device.Description = Resources.IdNonTeltetiaCobraNetDevice;
            device.Type = NonTeltetiaCobraNetDeviceType.TesiraOneCard;
            // Ids are 1-based: loop index 0 creates Id 1, and index 15 creates Id 16.
            for (int i = 0; i < CM1BasedTransmitterCount; i++)
            {
                device.Transmitters.Add(CreateTransmitter((byte)(i + 1), device));
            }
            for (int i = 0; i < CM1BasedTransmitterCount; i++)
            {
                device.Receivers.Add(CreateReceiver((byte)(i + 1), device));
            }

            return device;
        }

        /// <summary>
        /// Placeholder transmitter. Its base assignment matches none of the subtypes the lookups
        /// cast to, and its Type None matches no lookup case, so its bundle number and channel
        /// count come out as 0.
        /// </summary>
        private CobraNetTransmitter CreateTransmitter(byte id, NonTeltetiaCobraNetDevice device)
        {
            return new CobraNetTransmitter()
            {
                Device = device,
                Id = id,
                Enabled = false,
                Type = CobraNetTransmitterType.None,
                Assignment = new TransmitterAssignmentBase()
            };
        }


        /// <summary>
        /// Placeholder receiver, built the same way as CreateTransmitter. With Type None and a base
        /// assignment, every receiver lookup returns 0 or Unicast for it.
        /// </summary>
        private CobraNetReceiver CreateReceiver(byte id, NonTeltetiaCobraNetDevice device)
        {
            return new CobraNetReceiver()
            {
                Device = device,
                Id = id,
                Enabled = false,
                Type = CobraNetReceiverType.None,
                Assignment = new ReceiverAssignmentBase()
            };
        }

        /// <summary>
        /// Builds an unnamed bundle of the requested type with 8 channels. BundleNumber is not
        /// assigned here; ReassignBundleNumbersAsAlgorithmHasChanged is the only code in this class
        /// that sets it.
        /// </summary>
        public NonTeltetiaBundle CreateBundle(CobraNetBundleTypes type)
        {
            NonTeltetiaBundle bundle = new NonTeltetiaBundle() { Type = type };
            bundle.Name = String.Empty;
            bundle.Description = Resources.IdNonTeltetiaBundle;
            bundle.ChannelCount = 8;
            return bundle;
        }

        /// <summary>
        /// Resizes both link lists to the counts for the device's current type. Links are trimmed
        /// from the end and appended at the end, so surviving links keep their Ids and assignments.
        /// New links take Id = position + 1, which assumes existing Ids already follow list
        /// positions.
        /// </summary>
        public void UpdateDeviceTransmittersAndReceivers(NonTeltetiaCobraNetDevice device)
        {
            byte numberOfTransmitters = GetDeviceTransmitterCount(device.Type);
            byte numberOfReceivers = GetDeviceReceiverCount(device.Type);

            // Example: changing TesiraTwoCards (32 transmitters) to OtherCM2Based (4) calls
            // RemoveRange(4, 28) and keeps Ids 1 to 4. Changing back runs the loop from index 4 to
            // 31 and adds Ids 5 to 32. A type with no case in the count switch gives 0, which
            // removes every link.
            if (device.Transmitters.Count > numberOfTransmitters)
            {
                device.Transmitters.RemoveRange(numberOfTransmitters, device.Transmitters.Count - numberOfTransmitters);
            }
            else if (device.Transmitters.Count < numberOfTransmitters)
            {
                for (int i = device.Transmitters.Count; i < numberOfTransmitters; i++)
                {
                    device.Transmitters.Add(CreateTransmitter((byte)(i + 1), device));
                }
            }

            // Receivers follow the same rule using the receiver count. For OtherCM2Based,
            // RemoveRange(8, 24) leaves receivers 1 to 8 out of 32.
            if (device.Receivers.Count > numberOfReceivers)
            {
                device.Receivers.RemoveRange(numberOfReceivers, device.Receivers.Count - numberOfReceivers);
            }
            else if (device.Receivers.Count < numberOfReceivers)
            {
                for (int i = device.Receivers.Count; i < numberOfReceivers; i++)
                {
                    device.Receivers.Add(CreateReceiver((byte)(i + 1), device));
                }
            }
        }

        /// <summary>
        /// Any type not listed in the switch gives 0.
        /// </summary>
        public byte GetDeviceTransmitterCount(NonTeltetiaCobraNetDeviceType type)
        {
            byte count = 0;
            switch (type)
            {
                case NonTeltetiaCobraNetDeviceType.TesiraTwoCards: count = TesiraTwoCardsTransmitterCount; break;
                case NonTeltetiaCobraNetDeviceType.Audia: 
                case NonTeltetiaCobraNetDeviceType.OtherCM1Based: 
                case NonTeltetiaCobraNetDeviceType.TesiraOneCard: 
                    count = CM1BasedTransmitterCount; break;
                case NonTeltetiaCobraNetDeviceType.OtherCM2Based: count = CM2BasedTransmitterCount; break;
            }
            return count;
        }

        /// <summary>
        /// Any type not listed in the switch gives 0. The Audia, OtherCM1Based and TesiraOneCard
        /// cases fall through to the shared CM1 value.
        /// </summary>
        public byte GetDeviceReceiverCount(NonTeltetiaCobraNetDeviceType type)
        {
            byte count = 0;
            switch (type)
            {
                case NonTeltetiaCobraNetDeviceType.TesiraTwoCards: count = TesiraTwoCardsReceiverCount; break;
                case NonTeltetiaCobraNetDeviceType.Audia: 
                case NonTeltetiaCobraNetDeviceType.OtherCM1Based: case NonTeltetiaCobraNetDeviceType.TesiraOneCard:
                    count = CM1BasedReceiverCount; break;
                case NonTeltetiaCobraNetDeviceType.OtherCM2Based: count = CM2BasedReceiverCount; break;
            }
            return count;
        }
        
        /// <summary>
        /// Returns 0 when the transmitter is null, when its type has no case, when its assignment
        /// is not the subtype that matches the type, or when the assignment's source reference has
        /// been cleared (see the Resolve methods). CompareCobraNetTransmitter uses this value to
        /// order transmitters of the same type.
        /// </summary>
        public ushort GetCobraNetTransmitterBundleNumber(CobraNetTransmitter transmitter)
        {
            ushort bundleNumber = 0;
            if (transmitter != null)
            {
                CobraNetTransmitterType type = transmitter.Type;
                switch (type)
                {
                    case CobraNetTransmitterType.LocalCobraNetInput:
                        // For a local input, the number is allocated from the source device's
                        // model and Id, plus a fixed third argument that differs by model. For
                        // example, a VA2060 with Id 3 leads to GetAllocatedBundleNumber(VA2060, 3,
                        // 0x01).
                        TransmitterForLocalCobraNetInput localInput = transmitter.Assignment as TransmitterForLocalCobraNetInput;
                        if (localInput != null && localInput.Device != null)
                        {
                            // Models without a case here leave the result at 0.
                            switch (localInput.Device.DeviceType)
                            {
                                case DeviceType.VA8150CV:
                                    bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VA8150CV, localInput.Device.Id, 0x04);
                                    break;
                                case DeviceType.VA2060:
                                    bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VA2060, localInput.Device.Id, 0x01);
                                    break;
                                case DeviceType.VA4030:
                                    bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VA4030, localInput.Device.Id, 0x02);
                                    break;
                                case DeviceType.VO4:
                                    bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4, localInput.Device.Id, 0x01);
                                    break;
                                case DeviceType.VO4e:
                                    bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4e, localInput.Device.Id, 0x03);
                                    break;
                                case DeviceType.VA8600:
                                    bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VA8600, localInput.Device.Id, 0x04);
                                    break;
                                case DeviceType.VA4300CV:
                                    bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VA4300CV, localInput.Device.Id, 0x02);
                                    break;
                            }
                        }
                        break;

                    case CobraNetTransmitterType.CobraNetBackgroundInput:
                        // A background input carries its own bundle number, which is read
                        // directly.
                        TransmitterForCobraNetBackgroundInput backgroundInput = transmitter.Assignment as TransmitterForCobraNetBackgroundInput;
                        if (backgroundInput != null && backgroundInput.BackgroundInput != null)
                        {
                            bundleNumber = backgroundInput.BackgroundInput.Bundle;
                        }
                        break;

                    case CobraNetTransmitterType.VI8CobraNetInput:
                        // The bundle number is stored on the assignment itself, but it is returned
                        // only while Device is set. After ResolveVI8CobraNetInputTransmitters
                        // clears Device, the result is 0 even though Bundle still holds a value.
                        TransmitterForVI8CobraNetInput vi8Input = transmitter.Assignment as TransmitterForVI8CobraNetInput;
                        if (vi8Input != null && vi8Input.Device != null)
                        {
                            bundleNumber = vi8Input.Bundle;
                        }
                        break;

                    case CobraNetTransmitterType.NonTeltetiaBundle:
                        // A non-Teltetia bundle supplies its own BundleNumber, as set by
                        // ReassignBundleNumbersAsAlgorithmHasChanged.
                        TransmitterForNonTeltetiaBundle nonTeltetiaBundle = transmitter.Assignment as TransmitterForNonTeltetiaBundle;
                        if (nonTeltetiaBundle != null && nonTeltetiaBundle.Bundle != null)
                        {
                            bundleNumber = nonTeltetiaBundle.Bundle.BundleNumber;
                        }
                        break;
                }
            }
            return bundleNumber;
        }

        /// <summary>
        /// Mirrors GetCobraNetTransmitterBundleNumber for receivers. Only CobraNetOutput sources on
        /// a VO4 or VO4e, and non-Teltetia bundles, produce a nonzero number; every other case
        /// gives 0.
        /// </summary>
        public ushort GetCobraNetReceiverBundleNumber(CobraNetReceiver receiver)
        {
            ushort bundleNumber = 0;
            if (receiver != null)
            {
                CobraNetReceiverType type = receiver.Type;
                switch (type)
                {
                    case CobraNetReceiverType.CobraNetOutput:
                        ReceiverForCobraNetOutput audioOutput = receiver.Assignment as ReceiverForCobraNetOutput;
                        if (audioOutput != null && audioOutput.Device != null)
                        {
                            // Only VO4 and VO4e outputs are allocated a number here. Any other
                            // output device leaves the result at 0.
                            switch (audioOutput.Device.DeviceType)
                            {
                                case DeviceType.VO4:
                                    bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4, audioOutput.Device.Id, 0x00);
                                    break;
                                case DeviceType.VO4e:
                                    bundleNumber = BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4e, audioOutput.Device.Id, 0x02);
                                    break;
                            }
                        }
                        break;

                    case CobraNetReceiverType.NonTeltetiaBundle:
                        ReceiverForNonTeltetiaBundle nonTeltetiaBundle = receiver.Assignment as ReceiverForNonTeltetiaBundle;
                        if (nonTeltetiaBundle != null && nonTeltetiaBundle.Bundle != null)
                        {
                            bundleNumber = nonTeltetiaBundle.Bundle.BundleNumber;
                        }
                        break;
                }
            }
            return bundleNumber;
        }

        /// <summary>
        /// Returns what channel count is used for a given transmitter
        /// </summary>
        /// <param name="transmitter">the transmitter object</param>
        /// <returns></returns>
        public int GetCobraNetTransmitterChannelCount(CobraNetTransmitter transmitter)
        {
            int channelCount = 0;
            if (transmitter != null)
            {
                CobraNetTransmitterType type = transmitter.Type;
                switch (type)
                {
                        // LocalCobraNetInput is from a locally controlled device's locally controlled CobraNet output.
                    case CobraNetTransmitterType.LocalCobraNetInput:
                        TransmitterForLocalCobraNetInput localInput = transmitter.Assignment as TransmitterForLocalCobraNetInput;
                        if (localInput != null && localInput.Device != null)
                        {
                            // The count equals the number of output channels with local CobraNet
                            // input enabled. That helper handles only NetworkedAmplifierProcessor
                            // and VO4 devices and returns an empty list for anything else, so any
                            // other device type counts as 0 channels.
                            List<byte> outputChannels = GetLocalCobraNetInputEnabledOutputChannelNumbers(localInput.Device);
                            if (outputChannels != null)
                            {
                                channelCount = outputChannels.Count();
                            }
                        }
                        break;

                    case CobraNetTransmitterType.CobraNetBackgroundInput:
                        TransmitterForCobraNetBackgroundInput backgroundInput = transmitter.Assignment as TransmitterForCobraNetBackgroundInput;
                        if (backgroundInput != null && backgroundInput.BackgroundInput != null)
                        {
                            // Counts the active channels of the background input through its own
                            // manager, rather than using a stored value.
                            channelCount = Manager.CobraNetBackgroundInput.GetNumberOfActiveChannelsInCobraNetBackground(backgroundInput.BackgroundInput);
                        }
                        break;

                    case CobraNetTransmitterType.VI8CobraNetInput:
                        TransmitterForVI8CobraNetInput vi8Input = transmitter.Assignment as TransmitterForVI8CobraNetInput;
                        if (vi8Input != null && vi8Input.Device != null)
                        {
                            // The VI8 reports its active paging bundles as a map from bundle
                            // number to channel count. If the assigned bundle is no longer active,
                            // the key is missing and the count stays 0.
                            Dictionary<ushort, byte> bundleList = VI8Manager.GetActiveCobraNetPagingChannelDetails(vi8Input.Device);
                            if (bundleList.ContainsKey(vi8Input.Bundle))
                                channelCount = bundleList[vi8Input.Bundle];
                        }
                        break;

                    case CobraNetTransmitterType.NonTeltetiaBundle:
                        TransmitterForNonTeltetiaBundle nonTeltetiaBundle = transmitter.Assignment as TransmitterForNonTeltetiaBundle;
                        if (nonTeltetiaBundle != null && nonTeltetiaBundle.Bundle != null)
                        {
                            // Uses the bundle's configured ChannelCount, which is 8 for a bundle
                            // made by CreateBundle unless it has been changed.
                            channelCount = nonTeltetiaBundle.Bundle.ChannelCount;
                        }
                        break;

                    case CobraNetTransmitterType.Dummy:
                        // A dummy assignment has no source object, so only the assignment itself
                        // is checked for null and its own ChannelCount is used.
                        TransmitterForDummyCobraNetBundle dummyBundle = transmitter.Assignment as TransmitterForDummyCobraNetBundle;
                        if (dummyBundle != null)
                        {
                            channelCount = dummyBundle.ChannelCount;
                        }
                        break;
                }
            }
            return channelCount;
        }

        /// <summary>
        /// Returns what channel count is used for a given receiver
        /// </summary>
        /// <param name="receiver">receiver object</param>
        /// <returns></returns>
        public int GetCobraNetReceiverChannelCount(CobraNetReceiver receiver)
        {
            // Mirrors GetCobraNetTransmitterChannelCount for receivers. The result is 0 for a null
            // receiver, an unmatched type, the wrong assignment subtype or a cleared source.
            int channelCount = 0;
            if (receiver != null)
            {
                CobraNetReceiverType type = receiver.Type;
                switch (type)
                {
                    case CobraNetReceiverType.CobraNetOutput:
                        ReceiverForCobraNetOutput audioOutput = receiver.Assignment as ReceiverForCobraNetOutput;
                        if (audioOutput != null && audioOutput.Device != null)
                        {
                            // VO4 is tried first and VO4e second. An output device that is neither
                            // of these gives 0 channels.
                            VO4 vo4Device = audioOutput.Device as VO4;
                            if (vo4Device != null)
                            {
                                channelCount = Manager.VO4.GetNumberOfActiveChannelsInCobraNetOutput(vo4Device);
                            }
                            else
                            {
                                VO4e vo4eDevice = audioOutput.Device as VO4e;
                                if (vo4eDevice != null)
                                {
                                    channelCount = Manager.VO4e.GetNumberOfActiveChannelsInCobraNetOutput(vo4eDevice);
                                }
                            }
                        }
                        break;

                    case CobraNetReceiverType.NonTeltetiaBundle:
                        ReceiverForNonTeltetiaBundle nonTeltetiaBundle = receiver.Assignment as ReceiverForNonTeltetiaBundle;
                        if (nonTeltetiaBundle != null && nonTeltetiaBundle.Bundle != null)
                        {
                            channelCount = nonTeltetiaBundle.Bundle.ChannelCount;
                        }
                        break;

                    case CobraNetReceiverType.Dummy:
                        ReceiverForDummyCobraNetBundle dummyBundle = receiver.Assignment as ReceiverForDummyCobraNetBundle;
                        if (dummyBundle != null)
                        {
                            channelCount = dummyBundle.ChannelCount;
                        }
                        break;
                }
            }
            return channelCount;
        }

        /// <summary>
        /// Background inputs are always multicast and consoles always multi-unicast. A non-Teltetia
        /// bundle follows its own type, and every other case, including a missing bundle, is
        /// unicast.
        /// </summary>
        public CobraNetBundleTypes GetTransmitterCobraNetBundleType(CobraNetTransmitterType type, TransmitterAssignmentBase assignment)
        {
            CobraNetBundleTypes bundleType = CobraNetBundleTypes.Unicast;
            switch (type)
            {
                case CobraNetTransmitterType.CobraNetBackgroundInput:
                    bundleType = CobraNetBundleTypes.Multicast;
                    break;
                case CobraNetTransmitterType.NonTeltetiaBundle:
                    TransmitterForNonTeltetiaBundle nonTeltetiaOutput = assignment as TransmitterForNonTeltetiaBundle;
                    // Only a NonTeltetiaBundle assignment that still has its Bundle can override
                    // the Unicast default.
                    if (nonTeltetiaOutput != null && nonTeltetiaOutput.Bundle != null)
                        bundleType = nonTeltetiaOutput.Bundle.Type;
                    break;
                case CobraNetTransmitterType.Dummy:
                    bundleType = CobraNetBundleTypes.MultiUnicast;
                    break;
            }
            return bundleType;
        }

        /// <summary>
        /// Receivers have no background case, so no receiver type is forced to Multicast. Only a
        /// non-Teltetia bundle's own type or a Dummy link (MultiUnicast) changes the Unicast
        /// default.
        /// </summary>
        public CobraNetBundleTypes GetReceiverCobraNetBundleType(CobraNetReceiverType type, ReceiverAssignmentBase assignment)
        {
            CobraNetBundleTypes bundleType = CobraNetBundleTypes.Unicast;
            switch (type)
            {
                case CobraNetReceiverType.NonTeltetiaBundle:
                    ReceiverForNonTeltetiaBundle nonTeltetiaInput = assignment as ReceiverForNonTeltetiaBundle;
                    if (nonTeltetiaInput != null && nonTeltetiaInput.Bundle != null)
                        bundleType = nonTeltetiaInput.Bundle.Type;
                    break;
                case CobraNetReceiverType.Dummy:
                    bundleType = CobraNetBundleTypes.MultiUnicast;
                    break;
            }
            return bundleType;
        }

        /// <summary>
        /// For a device that has changed or been deleted (isDeleted), clears the Device reference
        /// on every non-Teltetia transmitter sourced from it. This happens when the device is gone,
        /// or when none of its output channels still enable local CobraNet input. The transmitter
        /// keeps its type and enabled flag, so its bundle number and channel count then come out as
        /// 0.
        /// </summary>
        public void ResolveLocalCobraNetInputTransmitters(HardwareDevice outputDevice, bool isDeleted)
        {
            foreach (NonTeltetiaCobraNetDevice nonTeltetiaDevice in outputDevice.World.NonTeltetiaDevices)
            {
                foreach (CobraNetTransmitter transmitter in nonTeltetiaDevice.Transmitters)
                {
                    TransmitterForLocalCobraNetInput localSource = transmitter.Assignment as TransmitterForLocalCobraNetInput;
                    // Transmitters are matched to the device by reference equality on the
                    // assignment's Device.
                    if (localSource != null && localSource.Device == outputDevice)
                    {
                        if (isDeleted)
                        {
                            localSource.Device = null;
                        }
                        else
                        {
                            // VO4 is checked before NetworkedAmplifierProcessor. A surviving
                            // device of any other type keeps its references unchanged.
                            VO4 vo4Device = outputDevice as VO4;
                            if (vo4Device != null)
                            {
                                if (!AudioOutputDeviceManager<HardwareDevice>.IsLocalCobraNetInputEnabled(vo4Device.OutputChannels))
                                {
                                    localSource.Device = null;
                                }
                            }
                            else
                            {
                                NetworkedAmplifierProcessor networkedAmpDevice = outputDevice as NetworkedAmplifierProcessor;
                                if (networkedAmpDevice != null)
                                {
                                    if (!AudioOutputDeviceManager<HardwareDevice>.IsLocalCobraNetInputEnabled(networkedAmpDevice.OutputChannels))
                                    {
                                        localSource.Device = null;
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears transmitter references to the given background input when it is deleted, or when
        /// it has no active channels left. A background input with at least one active channel
        /// stays assigned.
        /// </summary>
        public void ResolveCobraNetBackgroundInputTransmitters(CobraNetBackgroundInput backgroundInput, bool isDeleted)
        {
            foreach (NonTeltetiaCobraNetDevice nonTeltetiaDevice in backgroundInput.World.NonTeltetiaDevices)
            {
                foreach (CobraNetTransmitter transmitter in nonTeltetiaDevice.Transmitters)
                {
                    TransmitterForCobraNetBackgroundInput backgroundSource = transmitter.Assignment as TransmitterForCobraNetBackgroundInput;
                    if (backgroundSource != null && backgroundSource.BackgroundInput == backgroundInput)
                    {
                        if (isDeleted)
                        {
                            backgroundSource.BackgroundInput = null;
                        }
                        else if (Manager.CobraNetBackgroundInput.GetBundleActiveChannelNumbers(backgroundInput).Count == 0)
                        {
                            backgroundSource.BackgroundInput = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears transmitter references to the given VI8 when it is deleted, or when the
        /// transmitter's bundle is no longer one of the VI8's active paging bundles. Bundle itself
        /// is left as it is.
        /// </summary>
        public void ResolveVI8CobraNetInputTransmitters(VI8 vi8, bool isDeleted)
        {
            foreach (NonTeltetiaCobraNetDevice nonTeltetiaDevice in vi8.World.NonTeltetiaDevices)
            {
                foreach (CobraNetTransmitter transmitter in nonTeltetiaDevice.Transmitters)
                {
                    TransmitterForVI8CobraNetInput vi8Source = transmitter.Assignment as TransmitterForVI8CobraNetInput;
                    if (vi8Source != null && vi8Source.Device == vi8)
                    {
                        if (isDeleted)
                        {
                            vi8Source.Device = null;
                        }
                        else if (!VI8Manager.GetActiveCobraNetPagingChannelDetails(vi8Source.Device).ContainsKey(vi8Source.Bundle))
                        {
                            vi8Source.Device = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Receiver counterpart of the transmitter Resolve methods. References to the device are
        /// cleared when it is deleted, or when a VO4 or VO4e has CobraNetOutputEnabled turned off.
        /// Other device types are left unchanged unless deleted.
        /// </summary>
        public void ResolveCobraNetOutputReceivers(HardwareDevice outputDevice, bool isDeleted)
        {
            foreach (NonTeltetiaCobraNetDevice nonTeltetiaDevice in outputDevice.World.NonTeltetiaDevices)
            {
                foreach (CobraNetReceiver receiver in nonTeltetiaDevice.Receivers)
                {
                    ReceiverForCobraNetOutput audioOutput = receiver.Assignment as ReceiverForCobraNetOutput;
                    if (audioOutput != null && audioOutput.Device == outputDevice)
                    {
                        if (isDeleted)
                        {
                            audioOutput.Device = null;
                        }
                        else
                        {
                            VO4 vo4Device = outputDevice as VO4;
                            if (vo4Device != null)
                            {
                                if (!vo4Device.CobraNetOutputEnabled)
                                {
                                    audioOutput.Device = null;
                                }
                            }
                            else
                            {
                                VO4e vo4eDevice = outputDevice as VO4e;
                                if (vo4eDevice != null)
                                {
                                    if (!vo4eDevice.CobraNetOutputEnabled)
                                    {
                                        audioOutput.Device = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the channel numbers of the CobraNet output channels that the VO4 or VO4e
        /// manager reports as active, in the order the manager returns them. Any other device gives
        /// an empty list, never null.
        /// </summary>
        public List<byte> GetActiveOutputChannelNumbersForCobraNetOutput(HardwareDevice hardwareDevice)
        {
            List<byte> channelNumbers = new List<byte>();
            List<DeviceAudioOutputChannel> outputChannels = null;
            VO4 vo4Device = hardwareDevice as VO4;
            if (vo4Device != null)
            {
                outputChannels = Manager.VO4.GetActiveOutputChannelsForCobraNetOutput(vo4Device);
            }
            else
            {
                VO4e vo4eDevice = hardwareDevice as VO4e;
                if (vo4eDevice != null)
                {
                    outputChannels = Manager.VO4e.GetActiveOutputChannelsForCobraNetOutput(vo4eDevice);
                }
            }

            if (outputChannels != null)
            {
                foreach (DeviceAudioOutputChannel outputChannel in outputChannels)
                {
                    channelNumbers.Add(outputChannel.ChannelNumber);
                }
            }

            return channelNumbers;
        }

        /// <summary>
        /// Collects the channel numbers of outputs with local CobraNet input enabled.
        /// NetworkedAmplifierProcessor is checked first, then VO4. Any other device gives an empty
        /// list, never null.
        /// </summary>
        public List<byte> GetLocalCobraNetInputEnabledOutputChannelNumbers(HardwareDevice hardwareDevice)
        {
            List<byte> channelNumbers = new List<byte>();
            List<DeviceAudioOutputChannel> outputChannels = null;
            NetworkedAmplifierProcessor networkedAmpProcessor = hardwareDevice as NetworkedAmplifierProcessor;
            if (networkedAmpProcessor != null)
            {
                outputChannels = NetworkedAmplifierProcessorManager.GetLocalCobraNetInputEnabledOutputChannels(networkedAmpProcessor);
            }
            else
            {
                VO4 vo4Device = hardwareDevice as VO4;
                if (vo4Device != null)
                {
                    outputChannels = Manager.VO4.GetLocalCobraNetInputEnabledOutputChannels(vo4Device);
                }
            }

            if (outputChannels != null)
            {
                foreach (DeviceAudioOutputChannel outputChannel in outputChannels)
                {
                    channelNumbers.Add(outputChannel.ChannelNumber);
                }
            }

            return channelNumbers;
        }

        /// <summary>
        /// Any type not listed in the switch gives 0. TesiraTwoCards allows 64 channels, CM1-based
        /// types 32 and CM2-based 16.
        /// </summary>
        public byte GetMaximumTransmitChannelCount(NonTeltetiaCobraNetDeviceType type)
        {
            byte count = 0;
            switch (type)
            {
                case NonTeltetiaCobraNetDeviceType.TesiraTwoCards: count = TesiraTwoCardsTransmitChannelCount; break;
                case NonTeltetiaCobraNetDeviceType.Audia:
                case NonTeltetiaCobraNetDeviceType.OtherCM1Based:
                case NonTeltetiaCobraNetDeviceType.TesiraOneCard:
                    count = CM1BasedTransmitChannelCount; break;
                case NonTeltetiaCobraNetDeviceType.OtherCM2Based: count = CM2BasedTransmitChannelCount; break;
            }
            return count;
        }

        /// <summary>
        /// Any type not listed in the switch gives 0. The values match the transmit limits for each
        /// type.
        /// </summary>
        public byte GetMaximumReceiveChannelCount(NonTeltetiaCobraNetDeviceType type)
        {
            byte count = 0;
            switch (type)
            {
                case NonTeltetiaCobraNetDeviceType.TesiraTwoCards: count = TesiraTwoCardsReceiveChannelCount; break;
                case NonTeltetiaCobraNetDeviceType.Audia:
                case NonTeltetiaCobraNetDeviceType.OtherCM1Based:
                case NonTeltetiaCobraNetDeviceType.TesiraOneCard:
                    count = CM1BasedReceiveChannelCount; break;
                case NonTeltetiaCobraNetDeviceType.OtherCM2Based: count = CM2BasedReceiveChannelCount; break;
            }
            return count;
        }

        /// <summary>
        /// Gathers local-CobraNet-input-enabled devices of seven models from their own managers.
        /// The result is ordered by model (VO4, VO4e, VA8600, VA8150CV, VA4300CV, VA4030, VA2060),
        /// and within each model by the order that model's manager returns.
        /// </summary>
        public List<HardwareDevice> GetLocalCobraNetInputEnabledOutputDevices(World world)
        {
            List<HardwareDevice> devices = new List<HardwareDevice>();

            List<VO4> vo4Devices = Manager.VO4.GetLocalCobraNetInputEnabledVO4s(world);
            devices.AddRange(vo4Devices);

            List<VO4e> vo4eDevices = Manager.VO4e.GetLocalCobraNetInputEnabledVO4es(world);
            devices.AddRange(vo4eDevices);

            List<VA8600> va8600Devices = Manager.VA8600.GetLocalCobraNetInputEnabledVA8600s(world);
            devices.AddRange(va8600Devices);

            List<VA8150CV> va8150cvDevices = Manager.VA8150CV.GetLocalCobraNetInputEnabledVA8150CVs(world);
            devices.AddRange(va8150cvDevices);

            List<VA4300CV> va4300cvDevices = Manager.VA4300CV.GetLocalCobraNetInputEnabledVA4300CVs(world);
            devices.AddRange(va4300cvDevices);

            List<VA4030> va4030Devices = Manager.VA4030.GetLocalCobraNetInputEnabledVA4030s(world);
            devices.AddRange(va4030Devices);

            List<VA2060> va2060Devices = Manager.VA2060.GetLocalCobraNetInputEnabledVA2060s(world);
            devices.AddRange(va2060Devices);

            return devices;
        }

        /// <summary>
        /// Gathers CobraNet-output-enabled devices, VO4s first and then VO4es. These are the same
        /// two models handled by the receiver lookups above.
        /// </summary>
        public List<HardwareDevice> GetCobraNetOutputEnabledDevices(World world)
        {
            List<HardwareDevice> devices = new List<HardwareDevice>();

            List<VO4> vo4Devices = Manager.VO4.GetCobraNetOutputEnabledVO4s(world);
            devices.AddRange(vo4Devices);

            List<VO4e> vo4eDevices = Manager.VO4e.GetCobraNetOutputEnabledVO4es(world);
            devices.AddRange(vo4eDevices);

            return devices;
        }
        #endregion Public Methods

        #region Secondary Methods
        /// <summary>
        /// Sort order: null first, then enabled before disabled, then typed before None, then by
        /// enum order of Type, then by bundle number. For example, enabled x against disabled y
        /// gives true.CompareTo(false) = 1, which returns -1, so x comes first.
        /// </summary>
        public static int CompareCobraNetTransmitter(CobraNetTransmitter x, CobraNetTransmitter y)
        {
            if (x == null)
            {
                if (y == null)
                    return 0;
                else
                    return -1;
            }

            if (y == null)
                return 1;

            int retval = x.Enabled.CompareTo(y.Enabled);
            if (retval > 0)
                return -1;
            if (retval < 0)
                return 1;

            // None is checked before the enum comparison, so None links sort last whatever their
            // enum value, and two None links count as equal.
            if (x.Type == CobraNetTransmitterType.None)
            {
                if (y.Type == CobraNetTransmitterType.None)
                    return 0;
                else
                    return 1;
            }
            else
            {
                if (y.Type == CobraNetTransmitterType.None)
                    return -1;
            }

            retval = x.Type.CompareTo(y.Type);
            if (retval == 0)
            {
                // Bundle numbers are recomputed on every tie and written into each link's
                // BundleNumber property, so sorting changes that property. Links whose source has
                // been cleared get 0 and sort ahead of resolved links of the same type. The method
                // is static, so it reaches the lookup through the Manager instance.
                x.BundleNumber = Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterBundleNumber(x);
                y.BundleNumber = Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterBundleNumber(y);
                return x.BundleNumber.CompareTo(y.BundleNumber);
            }
            return retval;
        }

        /// <summary>
        /// Same ordering as CompareCobraNetTransmitter: null, enabled state, None last, type, then
        /// bundle number. Ties also write each receiver's computed BundleNumber.
        /// </summary>
        public static int CompareCobraNetReceiver(CobraNetReceiver x, CobraNetReceiver y)
        {
            if (x == null)
            {
                if (y == null)
                    return 0;
                else
                    return -1;
            }

            if (y == null)
                return 1;

            int retval = x.Enabled.CompareTo(y.Enabled);
            if (retval > 0)
                return -1;
            if (retval < 0)
                return 1;

            if (x.Type == CobraNetReceiverType.None)
            {
                if (y.Type == CobraNetReceiverType.None)
                    return 0;
                else
                    return 1;
            }
            else
            {
                if (y.Type == CobraNetReceiverType.None)
                    return -1;
            }

            retval = x.Type.CompareTo(y.Type);
            if (retval == 0)
            {
                // Like the transmitter comparer, this overwrites BundleNumber on both receivers
                // each time the types tie.
                x.BundleNumber = Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetReceiverBundleNumber(x);
                y.BundleNumber = Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetReceiverBundleNumber(y);
                return x.BundleNumber.CompareTo(y.BundleNumber);
            }
            return retval;
        }
        #endregion Secondary Methods

        #region IXmlCompiler Interface

        /// <summary>
        /// This method will take the non-Teltetia devices, and the non-Teltetia bundles in this given world object and write a configuration XML
        /// byte array to world.NonTeltetiaDeviceConfig.XmlBytes.
        /// </summary>
        /// <param name="world"></param>
        /// <param name="guiBuildNumber">Current GUI build number</param>
        /// <param name="generationTime">Current Project generation Time</param>
        public static void CompileXml(World world, uint guiBuildNumber, DateTime generationTime)
        {
            // Reuses the world's existing proxy object. It stamps the proxy with version and
            // timing details from the project's last configuration and the GUI build number, then
            // serializes it.
            NonTeltetiaDeviceXmlProxy xmlSource = world.NonTeltetiaDeviceConfig.Proxy;
            xmlSource.DateOfGeneration = generationTime;
            xmlSource.ProjectCompilationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime;
            xmlSource.ProjectCreationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCreationTime;
            xmlSource.SourceMachine = Project.Universe.LastConfig.ConfigVersion.SourceMachine;
            xmlSource.ConfigVersionNumber = Project.Universe.LastConfig.ConfigVersion.Version;
            xmlSource.WasCreatedInAReleaseVersion = Project.IsTeltetiaReleaseVersion;
            xmlSource.GUIVersionNumber = guiBuildNumber;
            xmlSource.World = world.Id;

            // Clearing before AddRange replaces the proxy lists rather than appending to them, so
            // compiling twice does not duplicate devices or bundles.
            xmlSource.NonTeltetiaCobraNetDevices.Clear();
            xmlSource.NonTeltetiaCobraNetDevices.AddRange(world.NonTeltetiaDevices);
            xmlSource.NonTeltetiaBundles.Clear();
            xmlSource.NonTeltetiaBundles.AddRange(world.NonTeltetiaBundles);

            world.NonTeltetiaDeviceConfig.XmlBytes = xmlSource.ToByteArray();
        }

        /// <summary>
        /// Replaces the world's non-Teltetia bundles and devices with those parsed from the given
        /// UTF-8 XML bytes. The stored bytes are replaced before parsing. If the XML fails to load,
        /// XmlBytes is already updated but the two lists keep their old contents.
        /// </summary>
        public static void UpdateFromXml(World world, byte[] xmlBytes)
        {
            world.NonTeltetiaDeviceConfig.XmlBytes = xmlBytes;

            string xmlString = System.Text.Encoding.UTF8.GetString(xmlBytes);
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the XML are not fetched
            // during LoadXml.
            doc.XmlResolver = null;
            doc.LoadXml(xmlString);

            // The world's two lists are refilled only after LoadFromXml returns. From then on the
            // world and the proxy lists hold the same device and bundle objects.
            world.NonTeltetiaDeviceConfig.Proxy.LoadFromXml(doc, world);

            world.NonTeltetiaBundles.Clear();
            world.NonTeltetiaBundles.AddRange(world.NonTeltetiaDeviceConfig.Proxy.NonTeltetiaBundles);

            world.NonTeltetiaDevices.Clear();
            world.NonTeltetiaDevices.AddRange(world.NonTeltetiaDeviceConfig.Proxy.NonTeltetiaCobraNetDevices);
        }

        #endregion

        #region Bundle Numbering

        /// <summary>
        /// TesiraTwoCards counts as two modules. Every other type, including any unlisted one,
        /// counts as one.
        /// </summary>
        public static int GetNumberOfModulesPerNonTeltetiaDevice(NonTeltetiaCobraNetDeviceType type)
        {
            if (type == NonTeltetiaCobraNetDeviceType.TesiraTwoCards)
                return 2;
            return 1;
        }

        /// <summary>
        /// Renumbers every non-Teltetia bundle in every world. Multicast bundles are numbered one
        /// after another from the first multicast number free for non-Teltetia devices. Unicast,
        /// multi-unicast and private bundles take numbers from the free unicast list in turn.
        /// Sorting by the old numbers first keeps each group in its previous relative order.
        /// </summary>
        public void ReassignBundleNumbersAsAlgorithmHasChanged()
        {
            // Set as soon as any bundle in any world gets a number. If no world has bundles, the
            // project is not marked dirty and no change is announced.
            bool changed = false;
            foreach (World world in Project.Universe.Worlds)
            {
                List<NonTeltetiaBundle> multicastBundles = new List<NonTeltetiaBundle>();
                List<NonTeltetiaBundle> unicastBundles = new List<NonTeltetiaBundle>();
                foreach (NonTeltetiaBundle bundle in world.NonTeltetiaBundles)
                {
                    switch (bundle.Type)
                    {
                        case CobraNetBundleTypes.Multicast:
                            multicastBundles.Add(bundle);
                            break;
                        case CobraNetBundleTypes.Unicast:
                        case CobraNetBundleTypes.MultiUnicast:
                        case CobraNetBundleTypes.Default:
                            unicastBundles.Add(bundle);
                            break;
                        default:
                            // Any bundle type other than multicast, unicast, multi-unicast or
                            // private stops the whole renumbering with this exception. Worlds
                            // renumbered before this one keep their new numbers, and the project
                            // is not marked dirty.
                            throw new NotSupportedException("Other bundle types are not supported");
                    }
                }

                // Sorting by the old numbers before renumbering preserves each group's relative
                // order. For example, old unicast numbers 40, 12 and 25 are renumbered in the
                // order 12, 25, 40.
                multicastBundles.Sort(NonTeltetiaBundleBundleNumberComparer);
                unicastBundles.Sort(NonTeltetiaBundleBundleNumberComparer);

                // Multicast numbers are handed out as a chain. Each bundle's number is passed to
                // BundleAllocation to get the next free multicast number.
                ushort bundleNumber = BundleAllocation.GetFirstMulticastBundleAvilableForNonTeltetiaDevices();
                foreach (NonTeltetiaBundle bundle in multicastBundles)
                {
                    bundle.BundleNumber = bundleNumber;
                    bundleNumber = BundleAllocation.GetNextMulticastBundleAvilableForNonTeltetiaDevices(bundleNumber);
                    changed = true;
                }

                // The free unicast numbers are used in turn and wrap around. With three free
                // numbers [a, b, c] and five bundles, the bundles get a, b, c, a, b, so numbers
                // repeat once the bundles outnumber the free numbers. If the list is empty, the
                // first index access throws ArgumentOutOfRangeException.
                List<ushort> availableBundles = BundleAllocation.GetUnicastAndMultiUnicastBundlesAvailableForNonTeltetiaDevices();
                int index = 0;
                foreach (NonTeltetiaBundle bundle in unicastBundles)
                {
                    bundle.BundleNumber = availableBundles[index];
                    index++;
                    index %= availableBundles.Count;
                    changed = true;
                }
            }

            // One change anywhere marks the universe changed, sets the project dirty and notifies
            // the config server, once for all worlds.
            if (changed)
            {
                Project.Universe.ConfigChangeMade = true;
                Project.SetDirty(true);
                ConfigServerService.ConfigChangeMade();
            }
        }

        /// <summary>
        /// Orders bundles by ascending BundleNumber. The ushort values are promoted to int before
        /// subtracting, so the difference cannot wrap: 5 - 300 gives -295.
        /// </summary>
        private static int NonTeltetiaBundleBundleNumberComparer(NonTeltetiaBundle x, NonTeltetiaBundle y)
        {
            return x.BundleNumber - y.BundleNumber;
        }

        #endregion
    }
}
