/*
 * Produces the networked-audio bundle report for non-Teltetia devices, and runs only when the
 * configuration server is compiled. LoadTableData picks one of three paths per device: two-card
 * Tesira devices are split into modules by NetworkAudioResourceCompiler, one-card Tesira devices
 * are wrapped in a single module, and all other types are written straight from their own lists.
 * Both module paths go through FullyUtiliseModuleTransmittersAndReceivers, which swaps in
 * renumbered entries from the copy helpers, resolves them, drops disabled entries and pads with
 * disabled dummies. CreateDataRowsForModule then writes the rows, including the disabled ones. The
 * row builders share BuildBundleInfo and the channel-info helpers to format their text cells.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Config;
using static Teltetia.Gui.Reporting.ReportData;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Builds the report of bundle usage for non-Teltetia networked audio devices. cBRS8 and Tesira
    /// dual-card devices are shown per module and padded with disabled dummy transmitters and
    /// receivers up to the module's channel capacity. Other types list only their enabled entries.
    /// </summary>
    public class ReportNonTeltetiaDevicesCommand : BaseReportCommand<NonTeltetiaDeviceIODataTable>
    {
        public ReportNonTeltetiaDevicesCommand()
            : base(Resources.IdNonTeltetiaCobraNetDevices, "Teltetia.Gui.Reporting.NonTeltetiaDevices.rdlc", "ReportData_NonTeltetiaDevice", new NonTeltetiaDeviceIODataTable(), true)
        {
        }

        public override void Execute()
        {
            // Only ask for a refresh if the Configuration Server service is actually running
            if (ConfigServerService.State == ConfigState.Compiled)
            {
                base.Execute();
            }
            else
            {
                // Any state other than Compiled skips the report entirely and only shows the
                // needs-compilation message.
                MessageService.ShowInformation(Resources.IdNonTeltetiaDevicesReportNeedsCompilation);
            }
        }

        protected override void LoadTableData(NonTeltetiaDeviceIODataTable dataTable)
        {
            // Clearing first means a repeated run rebuilds the table instead of appending to
            // earlier rows.
            dataTable.Clear();
            
            foreach (World world in Project.Universe.Worlds)
            {
                foreach (NonTeltetiaCobraNetDevice device in world.NonTeltetiaDevices)
                {
                    // Tesira Dual cards are treated differently since they can be considered two cBRS8s
                    if (device.Type == NonTeltetiaCobraNetDeviceType.TesiraTwoCards)
                    {
                        // Each module the compiler returns is padded with sorting turned on and
                        // written under its own ModuleIndex. One device can therefore yield rows
                        // under several module indexes.
                        List<NonTeltetiaDeviceCobraNetModule> modules = NetworkAudioResourceCompiler.GenerateBundleAllocationsForATesiraTwoCardNonTeltetiaDevice(device);

                        foreach (NonTeltetiaDeviceCobraNetModule module in modules)
                        {
                            FullyUtiliseModuleTransmittersAndReceivers(device, module, true);
                            CreateDataRowsForModule(module, world, dataTable);
                        }
                    }
                    else if (device.Type == NonTeltetiaCobraNetDeviceType.TesiraOneCard)
                    {
                        // The module starts with the device's own entries in the device's order,
                        // and sort is false here, so renumbering keeps that order. The padding
                        // step replaces slots by index and removes or adds entries only in the
                        // module's lists, so the device's Transmitters and Receivers lists keep
                        // their original entries.
                        NonTeltetiaDeviceCobraNetModule module = new NonTeltetiaDeviceCobraNetModule(device.Type, 1);
                        module.Transmitters.AddRange(device.Transmitters);
                        module.Receivers.AddRange(device.Receivers);
                        FullyUtiliseModuleTransmittersAndReceivers(device, module, false);
                        CreateDataRowsForModule(module, world, dataTable);
                    }
                    else
                    {
                        // Other types skip copying and padding. Rows come straight from the
                        // device's lists, only enabled entries are written, and the module index
                        // is 1.
                        CreateTransmitterDataRows(device, 1, dataTable, false);
                        CreateReceiverDataRows(device, 1, dataTable, false);
                    }
                }
            }
        }

        /// <summary>
        /// The holder has only World set and carries the module's entries, because the row builders
        /// read World and both lists from a device. Device names in the rows come from each entry's
        /// own Device, not from this holder.
        /// </summary>
        private void CreateDataRowsForModule(NonTeltetiaDeviceCobraNetModule module, World world, NonTeltetiaDeviceIODataTable dataTable)
        {
            // Create a dummy non teltetia device to use as a holder for the bundle resources in the module
            NonTeltetiaCobraNetDevice device = new NonTeltetiaCobraNetDevice();
            device.World = world;
            device.Transmitters.AddRange(module.Transmitters);
            device.Receivers.AddRange(module.Receivers);

            CreateTransmitterDataRows(device, module.ModuleIndex, dataTable, true);
            CreateReceiverDataRows(device, module.ModuleIndex, dataTable, true);
        }

        /// <summary>
        /// Rewrites the module's lists in place, in a fixed order. It sorts if asked, replaces each
        /// entry with the copy helper's result for device and renumbers ids from 1, resolves the
        /// new entries, drops the disabled ones, and then tops up the remaining channel capacity
        /// with disabled dummies. Padding has to come after the removal, because used channels are
        /// counted only over the entries that survive.
        /// </summary>
        private void FullyUtiliseModuleTransmittersAndReceivers(NonTeltetiaCobraNetDevice device, NonTeltetiaDeviceCobraNetModule module, bool sort)
        {
            CopyCobraNetTransmitter copyTransmitter = new CopyCobraNetTransmitter();
            CopyCobraNetReceiver copyReceiver = new CopyCobraNetReceiver();

            CobraNetTransmitterResolver transmitterResolver = new CobraNetTransmitterResolver();
            CobraNetReceiverResolver receiverResolver = new CobraNetReceiverResolver();

            if (sort)
            {
                module.Transmitters.Sort(NonTeltetiaCobraNetDeviceManager.CompareCobraNetTransmitter);
                module.Receivers.Sort(NonTeltetiaCobraNetDeviceManager.CompareCobraNetReceiver);
            }

            // Copy each of the transmitters and receivers from the non teltetia device, so we don't alter the database
            for (int i = 0; i < module.Transmitters.Count; i++)
            {
                CobraNetTransmitter otx = module.Transmitters[i];
                CobraNetTransmitter ntx = copyTransmitter.Copy(otx, device);

                // Ids follow list position, so the first entry gets 1. Three entries become 1, 2
                // and 3 whatever their earlier ids were.
                ntx.Id = (byte)(i + 1);

                module.Transmitters[i] = ntx;
            }

            for (int i = 0; i < module.Receivers.Count; i++)
            {
                CobraNetReceiver orx = module.Receivers[i];
                CobraNetReceiver nrx = copyReceiver.Copy(orx, device);

                nrx.Id = (byte)(i + 1);

                module.Receivers[i] = nrx;
            }

            // Resolving runs on the renumbered entries with the real device, after every slot has
            // been replaced.
            transmitterResolver.Resolve(module.Transmitters, device);
            receiverResolver.Resolve(module.Receivers, device);

            // Remove any that aren't used
            module.Transmitters.RemoveAll(t => !t.Enabled);

            // Used channels are summed over the surviving enabled transmitters only.
            int usedTransmitChannelCount = 0;
            foreach (CobraNetTransmitter transmitter in module.Transmitters)
            {
                usedTransmitChannelCount += Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterChannelCount(transmitter);
            }

            // Capacity always comes from the one-card Tesira maximum, whichever path built the
            // module, so each module counts as one card. If the used count meets or passes that
            // maximum, the remainder is zero or negative and no padding is added.
            int remainingTransmitChannelCount = Manager.NonTeltetiaCobraNetDeviceManager.GetMaximumTransmitChannelCount(NonTeltetiaCobraNetDeviceType.TesiraOneCard) - usedTransmitChannelCount;
            
            // Fully utilise this module's transmitter configurations
            int maxTransmitters = 16 - module.Transmitters.Count;
            
            // Padding stops at 16 entries in total, survivors included. With 19 free channels and
            // 5 survivors, the dummies get 8 (11 left), then 8 (3 left), then 3, and the loop
            // breaks. With 15 survivors only one dummy of 8 fits, and the other 11 channels stay
            // unfilled.
            if (remainingTransmitChannelCount > 0 && maxTransmitters > 0)
            {
                // Ids may have gaps from removed entries, so next one follows the highest tx id
                int txNum = module.Transmitters.Count > 0 ? module.Transmitters.Max(t => (int)t.Id) + 1 : 1;
                // If the surviving ids are 1 and 3, the first dummy gets 4 and later dummies get
                // 5, 6 and so on.
                for (int i = 0; i < maxTransmitters; i++)
                {
                    // Now add a set of dummy transmitters to fill out any remaining channels
                    if (remainingTransmitChannelCount > 8)
                    {
                        // A remainder above 8 takes a full 8-channel dummy and the loop continues.
                        // Exactly 8 or fewer goes to the else branch, which adds one last dummy
                        // with all remaining channels and leaves the loop.
                        CobraNetTransmitter tx = CreateDummyTransmitter(device, txNum++, 8);
                        module.Transmitters.Add(tx);
                        remainingTransmitChannelCount -= 8;
                    }
                    else
                    {
                        CobraNetTransmitter tx = CreateDummyTransmitter(device, txNum++, remainingTransmitChannelCount);
                        module.Transmitters.Add(tx);
                        break;
                    }
                }
            }

            // Remove any that aren't used
            module.Receivers.RemoveAll(r => !r.Enabled);

            // Receivers repeat the transmitter steps with their own counters, so the two sides are
            // padded independently. A full transmit side can still receive dummy receivers.
            int usedReceiveChannelCount = 0;
            foreach (CobraNetReceiver receieve in module.Receivers)
            {
                usedReceiveChannelCount += Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetReceiverChannelCount(receieve);
            }

            // Receive capacity likewise comes from the one-card Tesira maximum, whatever the
            // device type.
            int remainingReceiveChannelCount = Manager.NonTeltetiaCobraNetDeviceManager.GetMaximumReceiveChannelCount(NonTeltetiaCobraNetDeviceType.TesiraOneCard) - usedReceiveChannelCount;

            // Fully utilise this module's receiver configurations
            int maxReceivers = 16 - module.Receivers.Count;
            
            if (remainingReceiveChannelCount > 0 && maxReceivers > 0)
            {
                // Ids may have gaps from removed entries, so next one follows the highest rx id
                int rxNum = module.Receivers.Count > 0 ? module.Receivers.Max(r => (int)r.Id) + 1 : 1;
                for (int i = 0; i < maxReceivers; i++)
                {
                    // Now add a set of dummy receivers to fill out any remaining channels
                    if (remainingReceiveChannelCount > 8)
                    {
                        CobraNetReceiver rx = CreateDummyReceiver(device, rxNum++, 8);
                        module.Receivers.Add(rx);
                        remainingReceiveChannelCount -= 8;
                    }
                    else
                    {
                        // As with transmitters, the final dummy takes whatever remains, which is 8
                        // or fewer.
                        CobraNetReceiver rx = CreateDummyReceiver(device, rxNum++, remainingReceiveChannelCount);
                        module.Receivers.Add(rx);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Dummies are disabled and typed Dummy, so they show up only where disabled entries are
        /// written, which is the module path. The channel count is at most 8 here and is stored in
        /// the dummy bundle assignment. The id is narrowed to a byte.
        /// </summary>
        private CobraNetReceiver CreateDummyReceiver(NonTeltetiaCobraNetDevice device, int id, int channelCount)
        {
            return new CobraNetReceiver()
                       {
                           Device = device,
                           Id = (byte) id,
                           Enabled = false,
                           Type = CobraNetReceiverType.Dummy,
                           Assignment = new ReceiverForDummyCobraNetBundle((byte)channelCount)
                       };
        }

        /// <summary>
        /// Transmitter counterpart of CreateDummyReceiver, setting the same fields.
        /// </summary>
        private CobraNetTransmitter CreateDummyTransmitter(NonTeltetiaCobraNetDevice device, int id, int channelCount)
        {
            return new CobraNetTransmitter()
                       {
                           Device = device,
                           Id = (byte)id,
                           Enabled = false,
                           Type = CobraNetTransmitterType.Dummy,
                           Assignment = new TransmitterForDummyCobraNetBundle((byte)channelCount)
                       };
        }

        /// <summary>
        /// The condition reduces to Enabled or showDisabledReceivers. Every row written gets the
        /// world, the device name, the module index, a block label made of the input resource text
        /// plus the receiver id, and the bundle info. Assignment type, assigned value and channel
        /// info are set only for enabled receivers, so disabled and dummy rows leave them unset.
        /// </summary>
        private void CreateReceiverDataRows(NonTeltetiaCobraNetDevice device, int moduleIndex, NonTeltetiaDeviceIODataTable dataTable, bool showDisabledReceivers)
        {
            foreach (CobraNetReceiver receiver in device.Receivers)
            {
                if (receiver.Enabled || ((!receiver.Enabled) && showDisabledReceivers))
                {
                    NonTeltetiaDeviceIORow row = dataTable.NewNonTeltetiaDeviceIORow();
                    row.WorldName = device.World.Name;
                    row.WorldId = device.World.Id;
                    row.DeviceName = receiver.Device.Name;
                    row.ModuleIndex = moduleIndex;
                    row.BlockTypeNumber = string.Format("{0} {1}", Resources.IdInput, receiver.Id);
                    // Bundle type, number and channel count are requested from the manager for
                    // disabled receivers too, so every row written carries bundle info.
                    CobraNetBundleTypes bundleType = Manager.NonTeltetiaCobraNetDeviceManager.GetReceiverCobraNetBundleType(receiver.Type, receiver.Assignment);
                    ushort bundleNumber = Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetReceiverBundleNumber(receiver);
                    int bundleChannelCount = Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetReceiverChannelCount(receiver);

                    row.BundleInfo = BuildBundleInfo(bundleType, bundleNumber, bundleChannelCount);

                    row.Enabled = receiver.Enabled;
                    if (receiver.Enabled)
                    {
                        row.AssignmentType = EnumHelper.GetDescription(receiver.Type);
                        row.AssignedValue = receiver.Assignment.ToString();
                        row.ChannelInfo = BuildReceiverAssociatedChannelInfo(receiver.Type, receiver.Assignment);
                    }

                    dataTable.AddNonTeltetiaDeviceIORow(row);
                }
            }
        }

        /// <summary>
        /// Mirrors CreateReceiverDataRows for transmitters. It labels the block with the output
        /// resource text and uses the transmitter variants of the manager calls and of the
        /// channel-info helper.
        /// </summary>
        private void CreateTransmitterDataRows(NonTeltetiaCobraNetDevice device, int moduleIndex, NonTeltetiaDeviceIODataTable dataTable, bool showDisabledTransmitters)
        {
            foreach (CobraNetTransmitter transmitter in device.Transmitters)
            {
                if (transmitter.Enabled || ((!transmitter.Enabled) && showDisabledTransmitters))
                {
                    NonTeltetiaDeviceIORow row = dataTable.NewNonTeltetiaDeviceIORow();
                    row.WorldName = device.World.Name;
                    row.WorldId = device.World.Id;
                    row.DeviceName = transmitter.Device.Name;
                    row.ModuleIndex = moduleIndex;
                    row.BlockTypeNumber = string.Format("{0} {1}", Resources.IdOutput, transmitter.Id);
                    CobraNetBundleTypes bundleType = Manager.NonTeltetiaCobraNetDeviceManager.GetTransmitterCobraNetBundleType(transmitter.Type, transmitter.Assignment);
                    ushort bundleNumber = Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterBundleNumber(transmitter);
                    int bundleChannelCount = Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterChannelCount(transmitter);

                    row.BundleInfo = BuildBundleInfo(bundleType, bundleNumber, bundleChannelCount);

                    row.Enabled = transmitter.Enabled;
                    if (transmitter.Enabled)
                    {
                        row.AssignmentType = EnumHelper.GetDescription(transmitter.Type);
                        row.AssignedValue = transmitter.Assignment.ToString();
                        row.ChannelInfo = BuildTransmitterAssociatedChannelInfo(transmitter.Type, transmitter.Assignment);
                    }

                    dataTable.AddNonTeltetiaDeviceIORow(row);
                }
            }
        }

        /// <summary>
        /// Returns three lines separated by newlines: type, number and size. A bundle number of 0
        /// is shown as the not-applicable resource text, so number 0 with size 8 gives a number
        /// line with that text and a size line of 8.
        /// </summary>
        private string BuildBundleInfo(CobraNetBundleTypes bundleType, ushort bundleNumber, int bundleSize)
        {
            StringBuilder bundleInfo = new StringBuilder();

            bundleInfo.AppendFormat("{0}: {1}\n", Resources.IdType, EnumHelper.GetDescription(bundleType));
            bundleInfo.AppendFormat("{0}: {1}\n", Resources.IdNumber, (bundleNumber != 0) ? bundleNumber.ToString() : Resources.IdNotApplicable);
            bundleInfo.AppendFormat("{0}: {1}", Resources.IdSize, bundleSize);

            return bundleInfo.ToString();
        }

        /// <summary>
        /// Produces text only for a CobraNetOutput receiver whose assignment casts to
        /// ReceiverForCobraNetOutput and has a device. The text is a heading plus one "[channel]
        /// name" line per channel from GetCobraNetOutputChannelsAssignedToZones. Any other type, or
        /// a failed cast, returns an empty string.
        /// </summary>
        private string BuildReceiverAssociatedChannelInfo(CobraNetReceiverType type, ReceiverAssignmentBase assignment)
        {
            StringBuilder associatedChannelInfo = new StringBuilder();

            if (type == CobraNetReceiverType.CobraNetOutput)
            {
                ReceiverForCobraNetOutput rx = assignment as ReceiverForCobraNetOutput;
                if ((rx != null) && (rx.Device != null))
                {
                    List<DeviceAudioOutputChannel> outputChannels = GetCobraNetOutputChannelsAssignedToZones(rx.Device);
                    associatedChannelInfo.AppendFormat("{0}:\n", Resources.IdOutputChannels);
                    foreach (DeviceAudioOutputChannel oc in outputChannels)
                    {
                        associatedChannelInfo.AppendFormat("[{0}] {1}\n", oc.ChannelNumber, oc.Name);
                    }
                }
            }

            return associatedChannelInfo.ToString();
        }

        /// <summary>
        /// Handles three transmitter types. Each one needs its assignment to cast to the matching
        /// class and a non-null source, and each adds a heading plus one line per channel. Every
        /// other type returns an empty string.
        /// </summary>
        private string BuildTransmitterAssociatedChannelInfo(CobraNetTransmitterType type, TransmitterAssignmentBase assignment)
        {
            StringBuilder associatedChannelInfo = new StringBuilder();

            switch (type)
            {
                case CobraNetTransmitterType.LocalCobraNetInput:
                    TransmitterForLocalCobraNetInput lcn = assignment as TransmitterForLocalCobraNetInput;
                    if ((lcn != null) && (lcn.Device != null))
                    {
                        List<DeviceAudioOutputChannel> outputChannels = GetLocalCobraNetInputEnabledOutputChannels(lcn.Device);
                        associatedChannelInfo.AppendFormat("{0}:\n", Resources.IdOutputChannels);
                        foreach (DeviceAudioOutputChannel oc in outputChannels)
                        {
                            associatedChannelInfo.AppendFormat("[{0}] {1}\n", oc.ChannelNumber, oc.Name);
                        }
                    }

                    break;
                case CobraNetTransmitterType.CobraNetBackgroundInput:
                    TransmitterForCobraNetBackgroundInput bi = assignment as TransmitterForCobraNetBackgroundInput;
                    if ((bi != null) && (bi.BackgroundInput != null))
                    {
                        // Background inputs list the bundle's active channels by bundle channel
                        // number rather than by device channel number.
                        List<CobraNetAudioInputBundleChannel> bundleChannels = Manager.CobraNetBackgroundInput.GetBundleActiveChannels(bi.BackgroundInput);
                        associatedChannelInfo.AppendFormat("{0}:\n", Resources.IdBundleChannels);
                        foreach (CobraNetAudioInputBundleChannel bc in bundleChannels)
                        {
                            associatedChannelInfo.AppendFormat("[{0}] {1}\n", bc.BundleChannel, bc.Name);
                        }
                    }

                    break;
                case CobraNetTransmitterType.VI8CobraNetInput:
                    TransmitterForVI8CobraNetInput vi = assignment as TransmitterForVI8CobraNetInput;
                    if ((vi != null) && (vi.Device != null))
                    {
                        // VI8 lines also append each input channel's bundle channel after its
                        // number and name.
                        List<DeviceAudioInputChannel> inputChannels = VI8Manager.GetAudioInputChannelsAssignedToCobraNetBundle(vi.Bundle, vi.Device);
                        associatedChannelInfo.AppendFormat("{0}:\n", Resources.IdInputChannels);
                        foreach (DeviceAudioInputChannel ic in inputChannels)
                        {
                            associatedChannelInfo.AppendFormat("[{0}] {1}; {2} {3}\n", ic.ChannelNumber, ic.Name, Resources.IdBundleChannel, ic.BundleChannel);
                        }
                    }

                    break;
            }

            return associatedChannelInfo.ToString();
        }

        /// <summary>
        /// Asks the VO4 manager or the VO4e manager, trying VO4 first. Any other device type gets
        /// null.
        /// </summary>
        private List<DeviceAudioOutputChannel> GetCobraNetOutputChannelsAssignedToZones(HardwareDevice hardwareDevice)
        {
            List<DeviceAudioOutputChannel> activeChannels = null;

            VO4 vo4 = hardwareDevice as VO4;
            if (vo4 != null)
            {
                activeChannels = Manager.VO4.GetActiveOutputChannelsForCobraNetOutput(vo4);
            }
            else
            {
                VO4e vo4e = hardwareDevice as VO4e;
                if (vo4e != null)
                {
                    activeChannels = Manager.VO4e.GetActiveOutputChannelsForCobraNetOutput(vo4e);
                }
            }

            return activeChannels;
        }

        /// <summary>
        /// Follows the same pattern for local inputs, trying VO4 first and then
        /// NetworkedAmplifierProcessor. Any other device type gets null.
        /// </summary>
        private List<DeviceAudioOutputChannel> GetLocalCobraNetInputEnabledOutputChannels(HardwareDevice hardwareDevice)
        {
            List<DeviceAudioOutputChannel> activeChannels = null;

            VO4 vo4 = hardwareDevice as VO4;
            if (vo4 != null)
            {
                activeChannels = Manager.VO4.GetLocalCobraNetInputEnabledOutputChannels(vo4);
            }
            else
            {
                NetworkedAmplifierProcessor nap = hardwareDevice as NetworkedAmplifierProcessor;
                if (nap != null)
                {
                    activeChannels = NetworkedAmplifierProcessorManager.GetLocalCobraNetInputEnabledOutputChannels(nap);
                }
            }

			return activeChannels;
		}
	}
}
