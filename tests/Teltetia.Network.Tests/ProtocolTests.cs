/*
 * Builds Kermit packets, config blocks and bit-packed zone states, turns them into bytes and
 * parses them back, checking that the fields survive the round trip. One section is parsed from
 * hand-made bytes and written out again, and a frame with a broken length must be rejected. An
 * alarm listing is checked after a clear. The last test creates a veth pair with the ip tool,
 * brings the network service online on one end and injects another GUI's semaphore frame from the
 * other. It therefore needs the rights to create network links.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.Alarms;
using Teltetia.Network.Config;
using Teltetia.Network.ControlHandles;
using Teltetia.Network.Emergency;
using Teltetia.Network.Metering;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.NetworkSemaphores;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.ConfigProtocol;
using Teltetia.Network.Protocols.DiscoveryProtocol;
using Teltetia.Network.Protocols.EmergencyProtocol;
using Teltetia.Network.Protocols.MeteringProtocol;
using Teltetia.Network.Protocols.NetworkSemaphoreProtocol;
using Teltetia.Network.Protocols.PagingProtocol;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Services;
using Xunit;

namespace Teltetia.Network.Tests
{
    /// <summary>
    /// The Kermit encoders and decoders the discovery, config transfer and emergency jobs rest on:
    /// each packet is built, turned into frame bytes and read back from them.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// The 0x02 bit of the first byte marks a locally administered unicast address; it serves
        /// as source, and as destination where one is set.
        /// </summary>
        private static readonly byte[] Mac = { 0x02, 0x00, 0x00, 0x00, 0x00, 0x01 };

        [Fact]
        public void DiscoveryReplyIsReadBackFromItsFrame()
        {
            var configId = new ConfigId(0x12345678, new DateTime(2020, 1, 2, 3, 4, 5), new DateTime(2021, 6, 7, 8, 9, 10), true, 42);
            // No destination is set, yet the parsed copy's destination is the control multicast
            // address, so the reply supplies it itself.
            var reply = new DiscoveryReplyPacket(null, 3, new DeviceTypeId(DeviceType.VI6, 7), configId, "1.2*3.4",
                FlashBank.CodeBank2, OperatingModes.Configured | OperatingModes.SupportsFtps);
            reply.Source = Mac;

            // The byte-array constructor is the reverse of Bytes; every asserted field comes from
            // this parsed copy.
            var read = new DiscoveryReplyPacket(reply.Bytes);

            Assert.Equal(KermitMACAddress.ControlMulticastMACAddress, read.Destination);
            Assert.Equal(new DeviceTypeId(DeviceType.VI6, 7), read.DeviceSection.DeviceTypeId);
            Assert.Equal(3, read.ConfigIdSection.World);
            Assert.Equal(configId, read.ConfigId);
            Assert.Equal(OperatingModes.Configured | OperatingModes.SupportsFtps, read.OpMode);
            Assert.Equal(FlashBank.CodeBank2, read.FirmwareVersion.FlashBank);
            // Worked case: the firmware text passed in was "1.2*3.4", and only the part after the
            // asterisk, "3.4", comes back as Firmware.
            Assert.Equal("3.4", read.FirmwareVersion.Firmware);
        }

        [Fact]
        public void DeviceConfigPacketCarriesAConfigBlockThatTheFactoryRebuilds()
        {
            // A level of -20.5 on channel 2 of VO4 device 3; the level is later compared to one
            // decimal place rather than exactly.
            var block = new ConfigBlockDSPOutputLevel(-20.5, DeviceType.VO4, 3, 2, true);
            var packet = new DeviceConfigPacket(1, new DeviceTypeId(DeviceType.GUI, 1), new ConfigId(),
                new DeviceTypeId(DeviceType.VO4, 3), block);
            packet.Destination = Mac;
            packet.Source = Mac;

            var read = new DeviceConfigPacket(packet.Bytes);

            // The parsed packet's block is rebuilt by the factory from its bytes, so its concrete
            // type must be the one sent.
            var readBlock = Assert.IsType<ConfigBlockDSPOutputLevel>(read.ConfigBlockSection.ConfigBlock);
            Assert.Equal(-20.5, readBlock.Level, 1);
            Assert.Equal(2, readBlock.Channel);
            Assert.Equal(block.GUID.CRC, readBlock.GUID.CRC);
            Assert.Equal(new[] { new DeviceTypeId(DeviceType.VO4, 3) }, read.DeviceListSection.DeviceList);
        }

        [Fact]
        public void EmergencyCommandIsReadBackWithItsZones()
        {
            var zones = new List<EmergencyZoneInformation>
            {
                new EmergencyZoneInformation(4, true, EmergencyZoneStates.Announce),
                new EmergencyZoneInformation(9, false, EmergencyZoneStates.Mute),
            };
            // Two zones: 4 announcing and available, 9 muted and unavailable. The asserts check
            // the serials, the zone order and the second zone's state and flag.
            var command = new EmergencyCommandPacket(new DeviceTypeId(DeviceType.LSI, 2), 77, EmergencyStatus.GeneralAlarm, 76, zones);
            command.Source = Mac;

            var read = new EmergencyCommandPacket(command.Bytes).EmergencyCommandSection;

            Assert.Equal(77u, read.EmergencyCommandSerial);
            Assert.Equal(EmergencyStatus.GeneralAlarm, read.EmergencyCommandStatus);
            Assert.Equal(76u, read.EmergencyCommandAcknowledgeSerial);
            Assert.Equal(new byte[] { 4, 9 }, read.EmergencyZoneStates.ConvertAll(z => z.Zone).ToArray());
            Assert.Equal(EmergencyZoneStates.Mute, read.EmergencyZoneStates[1].EmergencyZoneState);
            Assert.False(read.EmergencyZoneStates[1].IsAvailable);
        }

        [Fact]
        public void MeteringDataIsReadBackFromItsFrame()
        {
            var levels = new List<uint> { 1, 2, 3, 4, 5, 6, 7, 8 };
            var packet = new MeteringDataPacket(new DeviceTypeId(DeviceType.VO4, 1),
                new List<BaseMeteringData> { new SimpleMeteringData(MeteringDataTypes.AudioOutput, levels) });
            packet.Destination = Mac;
            packet.Source = Mac;

            var read = new MeteringDataPacket(packet.Bytes);

            var data = Assert.IsType<SimpleMeteringData>(Assert.Single(read.GetMeteringData()));
            Assert.Equal(MeteringDataTypes.AudioOutput, data.DataType);
            Assert.Equal(levels, data.MeterData);
        }

        [Fact]
        public void DiagnosticSectionIsWrittenBackAsItWasRead()
        {
            // Two groups of two channels: type and count, then the type and a float per channel.
            var bytes = new byte[28];
            // Worked size: 4 header bytes, then per type 2 bytes plus two channels of a type byte
            // and a 4-byte big-endian float, 2 + 2 × 5 = 12. That gives 4 + 2 × 12 = 28, the
            // array's length.
            bytes[0] = 14;
            // The section tag sits in the second byte shifted left by two bits, leaving its low
            // two bits clear.
            bytes[1] = (byte)((byte)KermitSectionTags.DiagnosticSection << 2);
            bytes[2] = (byte)MeteringDataTypes.AudioOutput;
            bytes[3] = 2;
            int offset = 4;
            foreach (var type in new[] { DiagnosticType.InputLevel, DiagnosticType.ChannelTemperature })
            {
                bytes[offset++] = (byte)type;
                bytes[offset++] = 2;
                for (int channel = 1; channel <= 2; channel++)
                {
                    bytes[offset++] = (byte)type;
                    // Each value is the type's byte times 10 plus the channel number, so every
                    // float is distinct and tied to its group and channel.
                    offset += BigEndian.InsertBytes((byte)type * 10f + channel, bytes, offset);
                }
            }
            var written = new byte[bytes.Length];

            // The section is parsed from the hand-made bytes and written into a zeroed array of
            // the same length; byte-for-byte equality shows nothing is reordered, dropped or
            // padded.
            new DiagnosticSection(bytes, 0).ConvertSectionToBytes(written, 0);

            Assert.Equal(bytes, written);
            // Parsing the written bytes again gives ChannelTemperature's floats; 71 and 72 follow
            // from its byte value 7 times 10, plus channels 1 and 2.
            Assert.Equal(new[] { 71f, 72f }, new DiagnosticSection(written, 0).DiagnosticData[DiagnosticType.ChannelTemperature]);
        }

        [Fact]
        public void PageEndIsReadBackWithItsZonesPageCodeAndOwner()
        {
            // Only the zone list, page code, page owner and owner serial are checked; zones 3 and
            // 7 must come back in that order.
            var end = new PagingEndPacket(new DeviceTypeId(DeviceType.GUI, 1), 5, 6, 2, new List<byte> { 3, 7 },
                1, new DeviceTypeId(DeviceType.MS1, 1), 0, 9);
            end.Source = Mac;

            var read = new PagingEndPacket(end.Bytes);

            Assert.Equal(new byte[] { 3, 7 }, read.ZoneListSection.ZoneList.ToArray());
            Assert.Equal(5, read.PageCodeSection.PageCode);
            Assert.Equal(new DeviceTypeId(DeviceType.MS1, 1), read.PageOwnerSection.Device);
            Assert.Equal(9u, read.PageOwnerSection.Serial);
        }

        [Fact]
        public void SectionLongerThanTheFrameIsRejected()
        {
            var request = new DiscoveryRequestPacket(new DeviceTypeId(DeviceType.GUI, 1), new List<DeviceTypeId>());
            request.Source = Mac;
            byte[] frame = request.Bytes;
            // Setting the low two bits of byte 18 and all of byte 19 gives a section length larger
            // than this short request frame, and parsing must then throw
            // KermitPacketParsingException.
            frame[18] |= 0x03;
            frame[19] = 0xFF;

            Assert.Throws<KermitPacketParsingException>(() => new DiscoveryRequestPacket(frame));
        }

        [Fact]
        public void ControlHandleBlockIsReadBackWithItsInitialValue()
        {
            var devices = new List<ConfigStructureDevice> { new ConfigStructureDevice(DeviceType.VO4, 3) };
            var block = new ConfigBlockControlHandle(12, "Volume", devices, 40, 1, true, "Hall volume");

            // The block's own bytes go straight to the factory at offset 0, with no packet around
            // them.
            var read = Assert.IsType<ConfigBlockControlHandle>(ConfigBlockFactory.GenerateConfigBlock(block.GetBytes(), 0));

            Assert.Equal(40u, read.InitialValue);
            Assert.Equal(block.GUID.CRC, read.GUID.CRC);
        }

        [Fact]
        public void InputBlocksAreReadBackWithTheInputsTheyWereBuiltWith()
        {
            var lsiInputs = new[]
            {
                new ConfigStructureLSIInputConfig(null, null, LSIInputs.Fault, EmergencyFaultTypes.PSUFault),
                new ConfigStructureLSIInputConfig("Hall", "Hall alarm", LSIInputs.ZoneAlarm, 201, EmergencyZoneStates.Mute),
                new ConfigStructureLSIInputConfig("Stage", null, LSIInputs.ZoneReset, 202, 0),
            };
            var lsiBlock = new ConfigBlockLSIInputs(2, lsiInputs, true);
            // The VI8 block carries only the second LSI input, so exactly one input, named "Hall",
            // must come back.
            var vi8Block = new ConfigBlockVI8Inputs(DeviceType.VI8, 2, 1, 0, 1, new[] { lsiInputs[1] }, true);

            var lsiRead = Assert.IsType<ConfigBlockLSIInputs>(ConfigBlockFactory.GenerateConfigBlock(lsiBlock.GetBytes(), 0));
            var vi8Read = Assert.IsType<ConfigBlockVI8Inputs>(ConfigBlockFactory.GenerateConfigBlock(vi8Block.GetBytes(), 0));

            // The first input was built with a null name and comes back as an empty string.
            Assert.Equal(new[] { "", "Hall", "Stage" }, lsiRead.Inputs.ConvertAll(input => input.Name).ToArray());
            Assert.Equal(EmergencyFaultTypes.PSUFault, lsiRead.Inputs[0].FaultType);
            Assert.Equal(lsiBlock.GUID.CRC, lsiRead.GUID.CRC);
            Assert.Equal("Hall", Assert.Single(vi8Read.Inputs).Name);
            Assert.Equal(vi8Block.GUID.CRC, vi8Read.GUID.CRC);
        }

        [Fact]
        public void ClearedAlarmListingReportsNoActiveAlarm()
        {
            // As a device coming online has its alarms cleared before its alarm reply.
            var listing = new DeviceAlarmListing(1, new DeviceTypeId(DeviceType.VO4, 1));
            // After a clear with no records at all, the summary must not be ALARM_BAD, and an
            // update with an empty list must return false.
            listing.ClearAlarms();

            Assert.NotEqual(AlarmStates.ALARM_BAD, listing.AlarmSummaryState);
            Assert.False(listing.UpdateAlarms(new List<AlarmRecord>()));
        }

        [Fact]
        public void ZoneStateIsPackedInTheLayoutOfTheZoneStateEvent()
        {
            // The asserts show how the arguments land: the top four bits hold exactly the BgmMute
            // and PageInhibit enable masks. The VolumeLevelEnabledMask bits, shifted down 20, read
            // 0xFF, while ExtractZoneLevel still gives 100, so those enable bits and the level are
            // separate fields. The bundle is 0x1234 and the channel is 5.
            uint state = ZoneProtocol.GenerateZoneControlState(true, false, true, false, 100, 0x1234, 5);

            Assert.Equal(ConfigBlockZoneStateInputEvent.BgmMuteEnabledMask | ConfigBlockZoneStateInputEvent.PageInhibitEnabledMask,
                state & 0xF0000000);
            Assert.Equal(0xFFu, (state & ConfigBlockZoneStateInputEvent.VolumeLevelEnabledMask) >> 20);
            Assert.Equal(100, ZoneProtocol.ExtractZoneLevel(state));
            Assert.Equal(0x1234, ZoneProtocol.ExtractBackgroundBundleFromControlHandle(state));
            Assert.Equal(5, ZoneProtocol.ExtractBackgroundChannelFromControlHandle(state));
            Assert.True(ZoneProtocol.ExtractBackgroundMuted(state) && ZoneProtocol.ExtractPageInhibited(state));
            Assert.False(ZoneProtocol.ExtractZoneMuted(state) || ZoneProtocol.ExtractAllowPageInhibit(state));
        }

        [Fact]
        public void ControlHandleSetTakesTheNetworkSemaphoreAndStopsWhileAnotherDeviceHoldsIt()
        {
            // The program's network service on one end of a veth pair; another GUI's frames come from the other end.
            string a = "tcA" + Process.GetCurrentProcess().Id % 100000, b = "tcB" + Process.GetCurrentProcess().Id % 100000;
            RawFrameTests.Ip("link add " + a + " type veth peer name " + b);
            try
            {
                RawFrameTests.Ip("link set " + a + " up");
                RawFrameTests.Ip("link set " + b + " up");
                NetworkInterfaces.RefreshList();
                // The service is bound to end a before it starts and goes online; end b is opened
                // on its own for raw sends.
                NetworkService.NetworkInterface = NetworkInterfaces.SelectDevice(NetworkInterfaces.DeviceList.Find(n => n.Name == a));
                NetworkService.InitialiseService();
                NetworkService.Online = true;
                NetworkInterfaceInfo other = NetworkInterfaces.DeviceList.Find(n => n.Name == b);
                other.Device.Open();
                try
                {
                    // The local world id comes from the running service, so both sets and the
                    // injected semaphore use the same world.
                    byte world = NetworkService.LocalWorldID;

                    // With no one holding it, the set goes ahead under the semaphore, now leased by us.
                    var set = new ControlHandleSetAction(world, new List<DeviceTypeId>(), new ControlHandle(1201, 5, 1));
                    set.Execute();
                    Assert.True(NetworkAction.WasActionSuccessful(set.StatusForSynchronousActions));
                    Assert.True(ControlHandleService.IsNetworkSemaphoreForControlHandleIdAcquiredByUs(world, 1201));

                    // Another GUI announces it holds handle 1202's semaphore; a set of that handle does not go ahead.
                    var otherGui = new DeviceTypeId(DeviceType.GUI, 9);
                    // The expiry is fixed when the packet is built, so every resend in the loop
                    // carries the same time, about three seconds after this line.
                    var held = new NetworkSemaphorePacket(otherGui, new NetworkSemaphore(world, NetworkSemaphoreTypes.ControlHandleProtocol, 1202, 0, 3000,
                        DateTime.Now.AddMilliseconds(3000), otherGui, NetworkSemaphoreStates.Granted));
                    held.Source = other.MACAddressAsBytes;
                    // Resends up to 50 times, 100 ms apart, about five seconds in all, until the
                    // service records the other GUI as holder; if that never happens, only the
                    // last assertion fails.
                    for (int i = 0; i < 50 && !ControlHandleService.IsNetworkSemaphoreForControlHandleIdAcquiredBySomeoneElse(world, 1202); i++)
                    {
                        other.Device.SendPacket(held.Bytes);
                        Thread.Sleep(100);
                    }
                    set = new ControlHandleSetAction(world, new List<DeviceTypeId>(), new ControlHandle(1202, 5, 1));
                    set.Execute();
                    Assert.False(NetworkAction.WasActionSuccessful(set.StatusForSynchronousActions));
                }
                finally
                {
                    // The raw end is closed and the service taken offline before the link is
                    // deleted; deleting one veth end removes its peer, so only a is deleted.
                    other.Device.Close();
                    NetworkService.Online = false;
                }
            }
            finally
            {
                RawFrameTests.Ip("link del " + a);
            }
        }
    }
}
