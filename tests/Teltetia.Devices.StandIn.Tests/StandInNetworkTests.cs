using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Teltetia.BusinessLayer.Managers;
using Teltetia.DeviceStandIn;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.ControlHandles;
using Teltetia.Network.Firmware;
using Teltetia.Network.FTP;
using Teltetia.Network.Logging;
using Teltetia.Network.Metering;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.ControlHandleProtocol;
using Teltetia.Network.Protocols.MeteringProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.VTP;
using Xunit;

namespace Teltetia.DeviceStandIn.Tests
{
    /// <summary>
    /// A veth pair on this machine: the program's network service on one end, the stand-in devices
    /// (an MS1 and a VI8) on the other. Made for the tests and deleted after.
    /// </summary>
    public sealed class VethNetwork : IDisposable
    {
        public const string ProgramEnd = "vstA";
        public const string DeviceEnd = "vstB";

        /// <summary>The MS1's control address: an address of this machine, on the devices' end.</summary>
        public static readonly IPAddress MS1Address = IPAddress.Parse("127.0.0.3");

        public VethNetwork()
        {
            // Removes a link left by an earlier run; failure is ignored because usually there is
            // none. Deleting one end of a veth pair removes its peer as well.
            Ip("link del " + ProgramEnd, false);
            // Creating and raising the link must succeed; otherwise Ip throws with the tool's
            // error output and the fixture, and with it every test in the class, fails.
            Ip("link add " + ProgramEnd + " type veth peer name " + DeviceEnd, true);
            Ip("link set " + ProgramEnd + " up", true);
            Ip("link set " + DeviceEnd + " up", true);

            StandIn = new Teltetia.DeviceStandIn.StandIn(DeviceEnd);
            // Every device is added with a device type id, the value 1 and a firmware string; for
            // the VI8, the part after the asterisk, "3.0.1", is what the discovery test expects to
            // see reported as its firmware.
            MS1 = StandIn.AddDevice(new DeviceTypeId(DeviceType.MS1, 1), 1, "2.0*4.1.7");
            // Actions that talk to the MS1 over its control line (FTP, update complete, schedules,
            // VTP) connect to this address.
            MS1.ControlIPAddress = MS1Address;
            VI8 = StandIn.AddDevice(new DeviceTypeId(DeviceType.VI8, 2), 1, "2.0*3.0.1");
            // Amplifier and Backup are both VA8600s, with device ids 3 and 4; the failover test
            // pairs them as primary and backup.
            Amplifier = StandIn.AddDevice(new DeviceTypeId(DeviceType.VA8600, 3), 1, "2.0*3.0.1");
            Backup = StandIn.AddDevice(new DeviceTypeId(DeviceType.VA8600, 4), 1, "2.0*3.0.1");
            // The ELD has the same device id as the MS1 but a different type, so the two ids stay
            // distinct; the ELD tests use only its MAC.
            ELD = StandIn.AddDevice(new DeviceTypeId(DeviceType.ELD, 1), 1, "2.0*1.0.0");
            // Tracing is on whenever STANDIN_TRACE is set, to any value, including an empty one.
            StandIn.Trace = Environment.GetEnvironmentVariable("STANDIN_TRACE") != null;
            if (StandIn.Trace)
                NetworkServiceConsole.NewConsoleOutput += Console.WriteLine;
            StandIn.Start();

            // The list is re-read so that the newly created ProgramEnd appears in it; a list read
            // before the link existed would not hold it.
            NetworkInterfaces.RefreshList();
            NetworkInterfaceInfo programEnd = NetworkInterfaces.DeviceList.First(i => i.Name == ProgramEnd);
            NetworkService.NetworkInterface = NetworkInterfaces.SelectDevice(programEnd);
            // The service is initialised on the selected interface before it is set online below.
            NetworkService.InitialiseService();
            // Discovery events arrive on network threads while tests read the list, so both sides
            // take the lock on Discovered itself.
            DiscoveryService.DeviceDiscovered += e => { lock (Discovered) Discovered.Add(e); };
            NetworkService.Online = true;
        }

        /// <summary>Every discovery the program's discovery service reported.</summary>
        public List<DeviceDiscoveredEventArgs> Discovered = new List<DeviceDiscoveredEventArgs>();

        /// <summary>
        /// The MAC the discovery service holds for a device; asking for one it does not hold sends a
        /// discovery request for it.
        /// </summary>
        public byte[] Discover(DeviceTypeId device)
        {
            // Polls up to 50 times, 200 ms apart, so about 10 seconds; the result stays null if
            // the device is never found, which callers check with Assert.NotNull or Assert.Equal.
            byte[] mac = null;
            for (int attempt = 0; attempt < 50 && mac == null; attempt++)
            {
                // The first call for an unknown device sends the discovery request, and later
                // calls pick up the MAC once the reply has been handled.
                mac = DiscoveryService.GetDevicesMACAddress(NetworkService.LocalWorldID, device);
                if (mac == null)
                    Thread.Sleep(200);
            }
            return mac;
        }

        public Teltetia.DeviceStandIn.StandIn StandIn { get; private set; }
        public StandInDevice MS1 { get; private set; }
        public StandInDevice VI8 { get; private set; }
        public StandInDevice Amplifier { get; private set; }
        public StandInDevice Backup { get; private set; }
        public StandInDevice ELD { get; private set; }

        public void Dispose()
        {
            NetworkService.Online = false;
            StandIn.Stop();
            Ip("link del " + ProgramEnd, false);
        }

        /// <summary>
        /// Runs the ip command, waiting for it to finish. Only standard error is redirected, so
        /// that a failure can carry the tool's message in the exception.
        /// </summary>
        private static void Ip(string arguments, bool mustSucceed)
        {
            var ip = Process.Start(new ProcessStartInfo("ip", arguments) { UseShellExecute = false, RedirectStandardError = true });
            ip.WaitForExit();
            if (mustSucceed && ip.ExitCode != 0)
                throw new InvalidOperationException("ip " + arguments + ": " + ip.StandardError.ReadToEnd());
        }
    }

    /// <summary>
    /// xUnit builds one VethNetwork for the whole class and disposes it after the last test, so
    /// every test shares the link, the devices and whatever state earlier tests left on them.
    /// </summary>
    public class StandInNetworkTests : IClassFixture<VethNetwork>
    {
        private readonly VethNetwork _network;

        public StandInNetworkTests(VethNetwork network)
        {
            _network = network;
        }

        [Fact]
        public void DiscoveryServiceFindsTheStandInDevicesWithTheirMACAndFirmware()
        {
            // Discover polls the discovery service, which asks for the VI8 if it does not yet hold
            // it.
            Assert.Equal(_network.VI8.MACAddress, _network.Discover(_network.VI8.Id));
            Assert.Equal(_network.MS1.MACAddress, _network.Discover(_network.MS1.Id));

            // The VI8 only answers when asked, so it was reported through a discovery reply.
            DeviceDiscoveredEventArgs found;
            // Last takes the most recent report for the VI8 and throws if the list has none; the
            // lock matches the one in the fixture's event handler.
            lock (_network.Discovered)
                found = _network.Discovered.Last(e => e.Device == _network.VI8.Id);
            Assert.Equal(_network.VI8.MACAddress, found.MACAddress);
            // "3.0.1" is the part after the asterisk of the firmware string the fixture gave the
            // VI8.
            Assert.Equal("3.0.1", found.FirmwareVersion.Firmware);
        }

        [Fact]
        public void ConfigurationSentToTheStandInIsAcquiredBackEqual()
        {
            byte world = NetworkService.LocalWorldID;
            DeviceTypeId vi8 = _network.VI8.Id;
            // The same config id goes into the universal cache and the root block below, so the
            // root belongs to the configuration that the server holds.
            var configId = new ConfigId(0x1234, new DateTime(2026, 1, 2, 3, 4, 5), new DateTime(2026, 1, 2, 3, 4, 6), false, 17);

            // A block larger than one packet (sent in numbered parts) and the root block that lists it.
            var description = new ConfigBlockDescription(new string('d', 1500), vi8.DeviceType, vi8.DeviceId, false);
            // The root block lists the description block, so the device can fetch it by the GUID
            // it reads from the root.
            var root = new ConfigBlockRoot(new ConfigStructureConfigID(world, configId), "VI8 by the tests", vi8.DeviceType, vi8.DeviceId,
                                           new List<ConfigBlockBase> { description }, false);

            // As the program compiles a configuration: the config server then serves its blocks.
            ConfigServerService.InitialiseService();
            // Caches are built between BeginConfigUpdate and EndConfigUpdate, which bracket one
            // configuration update.
            ConfigServerService.BeginConfigUpdate();
            // The universal cache holds no blocks but carries the config id.
            ConfigServerService.CreateUniversalConfigCache(new List<ConfigBlockBase>(), configId, new ConfigId());
            // The world cache holds both the description and the root, so the device can request
            // either one by GUID.
            ConfigServerService.CreateWorldConfigCache(world, new List<ConfigBlockBase> { description, root }, new ConfigId());
            ConfigServerService.EndConfigUpdate();

            // The program sends to discovered devices.
            Assert.NotNull(_network.Discover(vi8));

            // Send: the root block goes to the device, which then asks the config server for the block it lists.
            Assert.True(Run(new ConfigBlockUpgradeAction(world, vi8, root.GUID)));
            // Waits up to about 10 seconds for the VI8 to hold two blocks, the root and the
            // description it fetched from the config server.
            for (int wait = 0; wait < 100 && _network.VI8.Blocks.Count < 2; wait++)
                Thread.Sleep(100);

            // Acquire: the root block, then each block it lists.
            var rootRetrieval = new ConfigBlockRetrievalAction(world, vi8);
            // Without a GUID, the retrieval action fetches the device's root block; equality is
            // checked on the serialised bytes, not on the object.
            Assert.True(Run(rootRetrieval));
            Assert.Equal(root.GetBytes(), rootRetrieval.ConfigBlock.GetBytes());

            var acquiredRoot = (ConfigBlockRoot)rootRetrieval.ConfigBlock;
            // Single throws unless the acquired root lists exactly one GUID, the description's.
            var blockRetrieval = new ConfigBlockRetrievalAction(world, vi8, acquiredRoot.GUIDs.Single());
            Assert.True(Run(blockRetrieval));
            Assert.Equal(description.GetBytes(), blockRetrieval.ConfigBlock.GetBytes());

            // Interrogation: the device holds this root block, so it needs no reconfiguration.
            var interrogation = new DeviceConfigurationInterrogationAction(world, vi8, null, (uint)root.GetBytes().Length, root.RCBGUIDCRC32);
            Assert.True(Run(interrogation));
            Assert.False(interrogation.RequiresReconfiguration);
        }

        [Fact]
        public void MS1AnswersOnItsControlLineAndKeepsTheConfigurationSentToIt()
        {
            byte world = NetworkService.LocalWorldID;
            DeviceTypeId ms1 = _network.MS1.Id;

            // This discovery goes to the MS1's control address directly, not through the discovery
            // service.
            var discover = new DiscoverMS1Action(world, ms1, VethNetwork.MS1Address);
            Assert.True(Run(discover));
            Assert.Equal(ms1, discover.RetrievedDeviceTypeId);
            Assert.False(discover.FtpsSupported);

            // As the program sends an MS1 its configuration: a tar of blocks over FTP, then "update complete".
            var block = new ConfigBlockDescription("MS1 by the tests", ms1.DeviceType, ms1.DeviceId, false);
            string user, password;
            int port;
            FTPConnection.GetCredentials(false, out user, out password, out port);
            // The connection is rooted at the MS1's folder for config blocks, where the upgrade
            // action uploads its tar.
            var connection = new FTPConnection(VethNetwork.MS1Address, port, user, password, MS1ConfigurationSettings.CurrentSettings.RemoteDownloadConfigBlocksFolder, false);
            // Uploads the blocks, with the versions XML given as bytes, and succeeds once the
            // transfer is done.
            Assert.True(Run(new ConfigServerUpgradeConfigurationAction(world, ms1, connection, new List<ConfigBlockBase> { block }, Encoding.ASCII.GetBytes("<versions/>"))));
            // Only after update complete does the MS1 take the uploaded blocks as its
            // configuration, so this must follow the upload.
            Assert.True(Run(new ConfigServerFTPUpdateCompleteAction(world, ms1, VethNetwork.MS1Address)));

            // The blocks to retrieve are named by GUID strings; the results come back in
            // RetreivedConfigBlocks, which is keyed by the same strings.
            var retrieval = new ConfigServerRetrieveConfigurationAction(world, ms1, VethNetwork.MS1Address, port, user, password, false, new List<string> { block.GUID.ToString() });
            Assert.True(Run(retrieval));
            Assert.Equal(block.GetBytes(), retrieval.RetreivedConfigBlocks[block.GUID.ToString()].GetBytes());
        }

        [Fact]
        public void LiveControlValueWrittenToTheDeviceIsReadBack()
        {
            byte world = NetworkService.LocalWorldID;
            DeviceTypeId vi8 = _network.VI8.Id;
            Assert.NotNull(_network.Discover(vi8));

            // Writes a level trim of -6 to the VI8 live, without a configuration update.
            var written = new ConfigBlockDSPLevelTrim(-6, vi8.DeviceType, vi8.DeviceId, 1, false);
            Assert.True(Run(new LiveControlSetAction(world, vi8, written)));

            // Asked about the same block with another value, the device answers with the one it holds.
            var request = new LiveControlRequestAction(world, vi8, new List<ConfigBlockLiveControl> { new ConfigBlockDSPLevelTrim(0, vi8.DeviceType, vi8.DeviceId, 1, false) });
            Assert.True(Run(request));
            // Single throws unless exactly one live control block comes back.
            Assert.Equal(written.GetBytes(), request.ReceivedLiveControlBlocks.Single().GetBytes());
        }

        [Fact]
        public void ControlHandleSetOnTheDeviceIsReadBack()
        {
            byte world = NetworkService.LocalWorldID;
            DeviceTypeId vi8 = _network.VI8.Id;
            Assert.NotNull(_network.Discover(vi8));

            // As the control handle service sets zone 7's state on the devices of the zone.
            Assert.True(Run(new ControlHandleSetAction(world, new List<DeviceTypeId> { vi8 }, new ControlHandle(7, 0x2801, 3))));

            // Asked with another state, the device answers with the one it holds.
            ControlHandleReplyPacket reply = null;
            // The handler keeps the last reply packet; it is added before the request and removed
            // afterwards, so only replies to this request are caught.
            KermitPacketArrivedHandler replied = (sender, w, packet, subType) => reply = (ControlHandleReplyPacket)packet;
            ControlHandleProtocolHandler.ControlHandleReplyPacketArrived += replied;
            // The request carries zone 7 with state and sequence 0, so non-zero values in the
            // reply come from the device.
            Assert.True(Run(new ControlHandleRequestAction(world, new ControlHandle(7, 0, 0))));
            ControlHandleProtocolHandler.ControlHandleReplyPacketArrived -= replied;
            Assert.Equal(0x2801u, reply.ControlHandleSection.ControlHandleState);
            Assert.Equal(3u, reply.ControlHandleSection.SequenceNumber);
        }

        [Fact]
        public void ELDStatusNamesTheAmplifierChannelItIsAssignedTo()
        {
            byte world = NetworkService.LocalWorldID;
            DeviceTypeId amplifier = _network.Amplifier.Id;
            Assert.NotNull(_network.Discover(amplifier));

            // Before any end-of-line block lists its MAC, the ELD is not known to any amplifier.
            var unassigned = new ELDStatusRequestAction(world, _network.ELD.MACAddress);
            Assert.True(Run(unassigned));
            Assert.False(unassigned.Known);

            // As the ELD assignment does: the channel's end-of-line block, listing the ELD, is written live.
            var eol = new ConfigBlockEOL(amplifier.DeviceType, amplifier.DeviceId, 2, 20000, 100, 20, ELDType.ELDs, "Hall", true, 0, 1,
                                         new List<ConfigStructureELDLocation> { new ConfigStructureELDLocation(_network.ELD.MACAddress, "Hall") }, false);
            // Written live to the amplifier, so the amplifier now answers for the ELD.
            Assert.True(Run(new LiveControlSetAction(world, amplifier, eol)));

            var assigned = new ELDStatusRequestAction(world, _network.ELD.MACAddress);
            Assert.True(Run(assigned));
            Assert.True(assigned.Known);
            // The status names the amplifier and the channel from the end-of-line block.
            Assert.Equal(amplifier, assigned.Device);
            Assert.Equal(2, assigned.Channel);
        }

        [Fact]
        public void PLDDetectionAnswersWithItsSequenceAndTheLineMeasuredByChirpThenTone()
        {
            byte world = NetworkService.LocalWorldID;
            DeviceTypeId amplifier = _network.Amplifier.Id;
            Assert.NotNull(_network.Discover(amplifier));

            // The amplifier's configuration (channel 1 a 100 V line of 100 W), then its PLD written live.
            SendAmplifierConfiguration();
            // A PLD1 end-of-line block on channel 1 with 19000 as its frequency; the chirp below
            // must find its notch near that value.
            var pld = new ConfigBlockEOL(amplifier.DeviceType, amplifier.DeviceId, 1, 19000, 0, 20, ELDType.PLD1, "Hall", false, -55, 0, new List<ConfigStructureELDLocation>(), false);
            Assert.True(Run(new LiveControlSetAction(world, amplifier, pld)));

            // Only finished PLD frames, with TestInProgress false, are kept. The handler runs on
            // network threads, so it and the readers lock the list.
            var results = new List<PLDMeteringData>();
            KermitPacketArrivedHandler metering = (sender, w, packet, subType) =>
            {
                lock (results) results.AddRange(((MeteringDataPacket)packet).GetMeteringData().OfType<PLDMeteringData>().Where(d => !d.TestInProgress));
            };
            MeteringProtocolHandler.MeteringDataPacketArrived += metering;

            // Starts PLD detection on channel 1; the return value is the sequence number under
            // which the chirp result is reported, and 0 would mean no sequence.
            var start = new RemoteAction(world, amplifier, (uint)NetworkAmplifierRemoteHandles.detectPLD, 1, false);
            Assert.True(Run(start));
            Assert.NotEqual(0u, start.ReturnValue);
            // Polls for up to 50 checks, sleeping 100 ms after each, and returns the first
            // finished frame with the given sequence, or null if none arrives.
            Func<uint, PLDMeteringData> result = sequence =>
            {
                for (int wait = 0; wait < 50; wait++, Thread.Sleep(100))
                    lock (results)
                        if (results.Any(r => r.AutocharacterisationSequenceNumber == sequence))
                            return results.First(r => r.AutocharacterisationSequenceNumber == sequence);
                return null;
            };

            // The chirp: the line's lowest impedance lies at the PLD's centre frequency.
            PLDMeteringData chirp = result(start.ReturnValue);
            Assert.Equal(ImpedanceMonitoringStimulusSource.Chirp, chirp.StimulsSource);
            Assert.Equal(100, chirp.DataConvergeProgress);
            // Frequencies and Impedance are parallel arrays, so the frequency at the index of the
            // lowest impedance is the notch.
            float notch = chirp.Frequencies[chirp.Impedance.IndexOf(chirp.Impedance.Min())];
            // A notch within 400 Hz of the block's 19000 passes: 18700 would pass, 18500 would
            // fail.
            Assert.True(Math.Abs(notch - 19000) < 400);

            // The tone at the notch, under the next sequence, as the program writes it.
            Assert.True(Run(new LiveControlSetAction(world, amplifier, new ConfigBlockPLDChirp(amplifier.DeviceType, amplifier.DeviceId, 1, notch, start.ReturnValue + 1, false))));
            PLDMeteringData tone = result(start.ReturnValue + 1);
            Assert.Equal(ImpedanceMonitoringStimulusSource.ToneGenerator, tone.StimulsSource);
            // The tone gives a single impedance, which must equal the chirp's minimum when both
            // are rounded to 0 decimal places.
            Assert.Equal(chirp.Impedance.Min(), tone.Impedance.Single(), 0);
            // Unsubscribes, so later tests' metering packets do not reach this list.
            MeteringProtocolHandler.MeteringDataPacketArrived -= metering;
        }

        [Fact]
        public void ResetInitialiseIsAcknowledgedAndTheDeviceForgetsItsConfiguration()
        {
            byte world = NetworkService.LocalWorldID;
            DeviceTypeId vi8 = _network.VI8.Id;
            var configId = new ConfigId(0x1234, new DateTime(2026, 1, 2, 3, 4, 5), new DateTime(2026, 1, 2, 3, 4, 9), false, 17);
            // A root with no listed blocks, so holding this root alone is the device's whole
            // configuration.
            var root = new ConfigBlockRoot(new ConfigStructureConfigID(world, configId), "VI8", vi8.DeviceType, vi8.DeviceId, new List<ConfigBlockBase>(), false);
            ConfigServerService.InitialiseService();
            ConfigServerService.BeginConfigUpdate();
            ConfigServerService.CreateUniversalConfigCache(new List<ConfigBlockBase>(), configId, new ConfigId());
            ConfigServerService.CreateWorldConfigCache(world, new List<ConfigBlockBase> { root }, new ConfigId());
            ConfigServerService.EndConfigUpdate();
            Assert.NotNull(_network.Discover(vi8));
            Assert.True(Run(new ConfigBlockUpgradeAction(world, vi8, root.GUID)));
            // GUIDs are compared through their strings, and a null root counts as not holding it.
            Func<bool> holdsRoot = () => _network.VI8.RootBlock != null && _network.VI8.RootBlock.GUID.ToString() == root.GUID.ToString();
            // Waits up to about 10 seconds for the VI8 to take the root it fetched from the config
            // server.
            for (int wait = 0; wait < 100 && !holdsRoot(); wait++)
                Thread.Sleep(100);
            Assert.True(holdsRoot());

            // As the tree's Reset Initialise sends it: acknowledged, and the device holds no configuration.
            Assert.True(Run(new RemoteAction(world, vi8, (uint)HardwareDeviceRemoteHandles.ResetInitialise, 0, true)));
            Assert.Null(_network.VI8.RootBlock);
            Assert.Empty(_network.VI8.Blocks);
        }

        [Fact]
        public void DeviceFailoverHandsTheChassisOfAChassisPairFromThePrimaryToItsBackup()
        {
            byte world = NetworkService.LocalWorldID;
            DeviceTypeId primary = _network.Amplifier.Id, backup = _network.Backup.Id;
            // Re-initialised, so chassis state left by earlier tests does not count here.
            DeviceService.InitialiseService();
            // As the compiler builds a chassis pair: each amplifier block names the other amplifier.
            var configId = new ConfigId(0x1234, new DateTime(2026, 1, 2, 3, 4, 5), new DateTime(2026, 1, 2, 3, 4, 10), false, 17);
            var blocks = new List<ConfigBlockBase>();
            var roots = new Dictionary<DeviceTypeId, ConfigBlockRoot>();
            // Each pair is (this amplifier, its partner), so each amplifier's block names the
            // other amplifier, and only the first one, the primary, is flagged as primary.
            foreach (var pair in new[] { Tuple.Create(primary, backup), Tuple.Create(backup, primary) })
            {
                // The block sets chassis failover mode, the partner's device id and the primary
                // flag; the remaining flags are all false.
                var amplifierBlock = new ConfigBlockTeltetiaAmplifier(pair.Item1.DeviceType, pair.Item1.DeviceId, AmplifierFailoverMode.Chassis, pair.Item2.DeviceId, pair.Item1.Equals(primary),
                    false, false, false, false, false, false, false, false, false, false, false, false, false);
                // Each amplifier gets its own root listing only its amplifier block; both roots
                // share one config id.
                roots[pair.Item1] = new ConfigBlockRoot(new ConfigStructureConfigID(world, configId), "VA8600", pair.Item1.DeviceType, pair.Item1.DeviceId, new List<ConfigBlockBase> { amplifierBlock }, false);
                // Both amplifier blocks and both roots go into the one world cache, so each device
                // can fetch its blocks by GUID.
                blocks.Add(amplifierBlock);
                blocks.Add(roots[pair.Item1]);
            }
            ConfigServerService.InitialiseService();
            ConfigServerService.BeginConfigUpdate();
            ConfigServerService.CreateUniversalConfigCache(new List<ConfigBlockBase>(), configId, new ConfigId());
            ConfigServerService.CreateWorldConfigCache(world, blocks, new ConfigId());
            ConfigServerService.EndConfigUpdate();
            // Each amplifier is discovered before its upgrade, since the program sends only to
            // discovered devices.
            foreach (var root in roots)
            {
                Assert.NotNull(_network.Discover(root.Key));
                Assert.True(Run(new ConfigBlockUpgradeAction(world, root.Key, root.Value.GUID)));
            }

            // Its configuration whole, the primary tells the program that it carries the chassis.
            for (int wait = 0; wait < 50 && !DeviceService.IsChassisActive(world, primary); wait++)
                Thread.Sleep(100);
            Assert.True(DeviceService.IsChassisActive(world, primary));
            // At the start, only the primary carries the chassis.
            Assert.False(DeviceService.IsChassisActive(world, backup));

            // As the primary's dialog triggers device failover: the backup takes the chassis, and both tell the program.
            var trigger = new RemoteAction(world, primary, (uint)NetworkAmplifierRemoteHandles.SimulateChassisFault, 0, true);
            Assert.True(Run(trigger));
            Assert.Equal((uint)VAXXXXFaultReturnCodes.AllOK, trigger.ReturnValue);
            // Up to about 5 seconds for the backup's report that it now carries the chassis.
            for (int wait = 0; wait < 50 && !DeviceService.IsChassisActive(world, backup); wait++)
                Thread.Sleep(100);
            Assert.True(DeviceService.IsChassisActive(world, backup));
            // After failover, the roles have swapped: the backup is active and the primary is not.
            Assert.False(DeviceService.IsChassisActive(world, primary));
        }

        [Fact]
        public void ImpedanceTestStartedByTheManualTestBlockReportsTheLineUntilItConverges()
        {
            byte world = NetworkService.LocalWorldID;
            DeviceTypeId amplifier = _network.Amplifier.Id;
            Assert.NotNull(_network.Discover(amplifier));
            // Channel 1 a 100 V line of 100 W: speakers of 100 ohm.
            SendAmplifierConfiguration();

            // Every impedance monitoring frame is kept, finished or not, so the progress before
            // convergence can be checked; the handler and the readers lock the list.
            var frames = new List<ImpedanceMonitoringBaseMeteringData>();
            KermitPacketArrivedHandler metering = (sender, w, packet, subType) =>
            {
                lock (frames) frames.AddRange(((MeteringDataPacket)packet).GetMeteringData().OfType<ImpedanceMonitoringBaseMeteringData>());
            };
            MeteringProtocolHandler.MeteringDataPacketArrived += metering;

            // As Auto Characterise Line starts pink noise on channel 1 (index 0), then meters the channel.
            var start = new ConfigBlockImpedanceMonitoringManualTest(amplifier.DeviceType, amplifier.DeviceId, 0, 0, ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest,
                -100f, -20f, -100f, -100f, -100f, 77, 0, 0x12c, false, false, 150, ImpedanceMonitoringStimulusSource.PinkNoiseGenerator, false);
            Assert.True(Run(new LiveControlSetAction(world, amplifier, start)));
            // The metering request is only started, not awaited; its frames arrive through the
            // handler above.
            new MeteringRequestAction(world, amplifier, 1).ExecuteAsync();
            // Waits up to about 5 seconds; the break leaves the loop as soon as any frame reports
            // full convergence.
            for (int wait = 0; wait < 50; wait++, Thread.Sleep(100))
                lock (frames)
                    if (frames.Any(f => f.DataConvergeProgress == 100))
                        break;
            MeteringProtocolHandler.MeteringDataPacketArrived -= metering;

            // Keeps only this test's frames; others on the list are ignored.
            List<ImpedanceMonitoringBaseMeteringData> test = frames.Where(f => f.AutocharacterisationSequenceNumber == 77).ToList();
            // Every frame of the test must be a non-PLD pink noise test on channel index 0.
            Assert.True(test.All(f => f.NoPLDTest && f.ChannelNumber == 0 && f.StimulsSource == ImpedanceMonitoringStimulusSource.PinkNoiseGenerator));
            // The first frame shows the test still running and not yet converged, so progress is
            // reported before the end.
            Assert.True(test.First().TestInProgress && test.First().DataConvergeProgress < 100);
            // The last frame is the converged one that ended the wait.
            ImpedanceMonitoringBaseMeteringData converged = test.Last();
            Assert.Equal(100, converged.DataConvergeProgress);
            Assert.False(converged.TestInProgress);
            // Above the speakers' bass resonance, the line comes down to their nominal impedance.
            float[] frequencies = ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(amplifier.DeviceType);
            // The lowest impedance between 500 and 5000 Hz must be between 75 and 100 ohm, at or
            // below the 100 ohm nominal value.
            Assert.InRange(converged.Impedance.Where((z, i) => frequencies[i] > 500 && frequencies[i] < 5000).Min(), 75f, 100f);
        }

        [Fact]
        public void MS1ChecksTheSystemPasswordOfTheConfigurationItHolds()
        {
            byte world = NetworkService.LocalWorldID;
            DeviceTypeId ms1 = _network.MS1.Id;
            var configId = new ConfigId(0x1234, new DateTime(2026, 1, 2, 3, 4, 5), new DateTime(2026, 1, 2, 3, 4, 7), false, 17);
            // Sets the system password on the config server; its stored form is read back and used
            // both in the password block and as the value to check.
            ConfigServerService.SpecifySystemPassword("secret");
            byte[] hash = ConfigServerService.SystemPassword;

            // A configuration without a password leaves the system unsecured.
            var description = new ConfigBlockDescription("MS1 by the tests", ms1.DeviceType, ms1.DeviceId, false);
            // The first configuration holds a description block but no password block.
            SendToMS1(new ConfigBlockRoot(new ConfigStructureConfigID(world, configId), "MS1", ms1.DeviceType, ms1.DeviceId, new List<ConfigBlockBase> { description }, false), description);
            // With no password in its configuration, the MS1 reports the password as verified and
            // the system as not secured.
            var unsecured = new MS1ValidateSystemPasswordAction(world, ms1, VethNetwork.MS1Address, hash);
            Assert.True(Run(unsecured));
            Assert.True(unsecured.SystemPasswordVerified);
            Assert.False(unsecured.SystemIsSecured);

            var password = new ConfigBlockSystemPassword(hash, false);
            // The second configuration replaces the first and holds the system password block.
            SendToMS1(new ConfigBlockRoot(new ConfigStructureConfigID(world, configId), "MS1", ms1.DeviceType, ms1.DeviceId, new List<ConfigBlockBase> { password }, false), password);
            var right = new MS1ValidateSystemPasswordAction(world, ms1, VethNetwork.MS1Address, hash);
            Assert.True(Run(right));
            // With the password block held, the matching value is verified and the system is
            // secured.
            Assert.True(right.SystemPasswordVerified && right.SystemIsSecured);
            var wrong = new MS1ValidateSystemPasswordAction(world, ms1, VethNetwork.MS1Address, new byte[16]);
            Assert.True(Run(wrong));
            // A value other than the stored one is not verified.
            Assert.False(wrong.SystemPasswordVerified);
        }

        [Fact]
        public void MS1SystemLogHoldsTheDevicesLogEntries()
        {
            string user, password;
            int port;
            FTPConnection.GetCredentials(false, out user, out password, out port);
            // A short line and an empty one after the log's first line cost only themselves.
            string log = MS1ConfigurationSettings.CurrentSettings.RemoteLogFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteLogFileName;
            string text = Encoding.ASCII.GetString(_network.MS1.Files.Read(log));
            // Inserts a short line and an empty line right after the first newline: "A\nB" becomes
            // "A\n1234 short\n\nB". With no newline, IndexOf gives -1, so they go at the start.
            _network.MS1.Files.Write(log, Encoding.ASCII.GetBytes(text.Insert(text.IndexOf('\n') + 1, "1234 short\n\n")));
            // Fetches the log file over FTP with the program's credentials.
            var request = new MS1SystemLogRequestAction(NetworkService.LocalWorldID, _network.MS1.Id, VethNetwork.MS1Address, port, user, password, false);
            Assert.True(Run(request));

            // The retrieved bytes are parsed as the program parses a PC log file.
            var entries = PCLogFile.ExtractPCLogFileEntries(new System.IO.MemoryStream(request.RetrievedSystemLogFile));
            // Entries from both the VI8 and the MS1 are still found despite the inserted lines.
            Assert.Contains(entries, e => e.Device == _network.VI8.Id);
            Assert.Contains(entries, e => e.Device == _network.MS1.Id);
        }

        [Fact]
        public void FileSentTwoFoldersDeepIntoFoldersTheMS1LacksIsKeptThere()
        {
            string user, password;
            int port;
            FTPConnection.GetCredentials(false, out user, out password, out port);
            // A temporary local file holding "chime" is the file to send.
            string local = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(local, Encoding.ASCII.GetBytes("chime"));
            string root = MS1ConfigurationSettings.CurrentSettings.RemoteDownloadAudioFilesRootFolder;
            var connection = new FTPConnection(VethNetwork.MS1Address, port, user, password, root, false);

            // The remote path goes two folders below the audio root; SendFileToServer must create
            // them on the MS1 and report success.
            Assert.True(connection.SendFileToServer(local, "Lobby/Chimes/chime.wav"));
            Assert.Equal(Encoding.ASCII.GetBytes("chime"), _network.MS1.Files.Read(root + "/Lobby/Chimes/chime.wav"));
        }

        [Fact]
        public void MS1SchedulerIsEnabledAndDisabledInTheScheduleItHolds()
        {
            byte world = NetworkService.LocalWorldID;
            DeviceTypeId ms1 = _network.MS1.Id;
            string user, password;
            int port;
            FTPConnection.GetCredentials(false, out user, out password, out port);
            // As the program sends a schedule: the file, "U", then the scheduler's state, read back by "Q".
            byte[] schedule = Encoding.ASCII.GetBytes("<ScheduleXMLProxy><SourceMachine>4660</SourceMachine><ProjectCompilationTime>2026-01-02T03:04:06</ProjectCompilationTime>"
                + "<ProjectCreationTime>2026-01-02T03:04:05</ProjectCreationTime><GUIVersionNumber>17</GUIVersionNumber><WasCreatedInAReleaseVersion>true</WasCreatedInAReleaseVersion>"
                + "<DateOfGeneration>2026-01-02T03:05:00</DateOfGeneration><SchedulerEnabled>false</SchedulerEnabled></ScheduleXMLProxy>");
            Assert.True(Run(new ScheduleUpdateAction(world, ms1, VethNetwork.MS1Address, port, user, password, false, schedule)));
            // Update completed is sent only after the schedule file is uploaded.
            Assert.True(Run(new ScheduleUpdateCompletedAction(world, ms1, VethNetwork.MS1Address)));
            // Sets true, then false, and queries after each, so every query follows a change of
            // state.
            foreach (bool enabled in new[] { true, false })
            {
                Assert.True(Run(new SchedulerSetEnabledAction(world, ms1, VethNetwork.MS1Address, enabled)));
                var query = new SchedulerQueryVersionInfoAction(world, ms1, VethNetwork.MS1Address);
                Assert.True(Run(query));
                // The query reads the scheduler state back from the schedule the MS1 holds.
                Assert.Equal(enabled, query.SchedulerEnabled);
            }
        }

        [Fact]
        public void RemovingAVoiceThatTheDeviceKeepsRejectingEndsAtTheRetryLimit()
        {
            // The MS1 answers a remove voice command with BAD, as a TTS1 that rejects it does.
            var remove = new TTS1RemoveVoiceAction(NetworkService.LocalWorldID, _network.MS1.Id, VethNetwork.MS1Address, "EN-US#TOM$5.2^", "Tom");
            // The event waits for the first finished status; ended starts at 0 and is set only
            // when the action finishes.
            var finished = new ManualResetEvent(false);
            NetworkActionStatus ended = 0;
            remove.ProgressChanged += (sender, status, percent, text) =>
            {
                if (NetworkAction.IsActionFinished(status))
                {
                    ended = status;
                    finished.Set();
                }
            };
            remove.ExecuteAsync();
            // Waits up to 30 seconds; the action must give up within that time instead of retrying
            // endlessly.
            Assert.True(finished.WaitOne(30000));
            // The status is tested as flags: only the FailedTooManyRetries bit has to be set, and
            // other bits may accompany it.
            Assert.Equal(NetworkActionStatus.FailedTooManyRetries, ended & NetworkActionStatus.FailedTooManyRetries);
        }

        [Fact]
        public void FirmwareAndPackageDownloadReturnsWhenTheFirmwareFails()
        {
            string user, password;
            int port;
            FTPConnection.GetCredentials(false, out user, out password, out port);
            // An empty file holds no firmware package, so the firmware step fails.
            var firmware = new PCFirmwareDownloader(System.IO.Path.GetTempFileName(), NetworkService.LocalWorldID, _network.MS1.Id, VethNetwork.MS1Address, port, user, password, false, false);
            // No installed packages query and no packages, so the firmware step alone decides the
            // result.
            var download = new PCFirmwareAndPackageDownloader(null, new List<FirmwarePackageDetails>(), firmware);
            // Execute runs synchronously on a background thread, so a hang would not keep the test
            // process alive; Join waits up to 30 seconds.
            var run = new Thread(download.Execute) { IsBackground = true };
            run.Start();
            Assert.True(run.Join(30000));
            // The synchronous status must show failure, so the download returned because of the
            // firmware step.
            Assert.False(NetworkAction.WasActionSuccessful(download.StatusForSynchronousActions));
        }

        [Fact]
        public void FirmwareAndPackageDownloadFinishesOnceThePackagesAreSent()
        {
            string user, password;
            int port;
            FTPConnection.GetCredentials(false, out user, out password, out port);
            // A firmware package of one file, and an add-on package that the device does not hold.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            string image = System.IO.Path.Combine(folder, "image.bin"), list = System.IO.Path.Combine(folder, "files.txt"), addOn = System.IO.Path.Combine(folder, "addon.pkg");
            System.IO.File.WriteAllBytes(image, new byte[300]);
            // The file list names the image by its full path, one line.
            System.IO.File.WriteAllLines(list, new[] { image });
            System.IO.File.WriteAllBytes(addOn, Encoding.ASCII.GetBytes("add-on"));
            // Builds the firmware file from the image and list; the output name is given without
            // extension.
            Assert.True(XPCBinFile.CreateXPCBinFile("MS1", "all", "4.2.0", image, list, System.IO.Path.Combine(folder, "firmware")));
            // The created file is the given name with XPCBinFile.FileExtension added, so the same
            // is added here.
            var firmware = new PCFirmwareDownloader(System.IO.Path.Combine(folder, "firmware") + XPCBinFile.FileExtension, NetworkService.LocalWorldID, _network.MS1.Id, VethNetwork.MS1Address, port, user, password, false, false);
            // The MS1's folder for firmware, as one that took firmware before holds it.
            _network.MS1.Files.Write(firmware.RemoteDevicePath + "/TransferEnd", new byte[0]);
            // Re-initialised before the download, so config server state left by earlier tests
            // does not carry over.
            ConfigServerService.InitialiseService();
            // The query reports no installed packages, so the add-on package has to be sent along
            // with the firmware.
            var download = new PCFirmwareAndPackageDownloader(new NoPackagesInstalled(_network.MS1.Id), new List<FirmwarePackageDetails> { new FirmwarePackageDetails(addOn, "AddOn", 1, 0) }, firmware);

            // What the device holds, and the progress, when the action first says it has finished.
            byte[] sent = null;
            int percent = 0;
            download.ProgressChanged += (sender, status, p, text) =>
            {
                // The check on sent keeps only the first finished report; later ones would
                // overwrite the snapshot.
                if (NetworkAction.IsActionFinished(status) && sent == null)
                {
                    // A missing file becomes an empty array, so the snapshot is taken even then,
                    // and the comparison below fails on content.
                    sent = _network.MS1.Files.Read(firmware.RemoteDevicePath + "/addon.pkg") ?? new byte[0];
                    percent = p;
                }
            };
            Assert.True(Run(download));
            Assert.Equal(Encoding.ASCII.GetBytes("add-on"), sent);
            // Progress is already 100 when the action first reports finishing.
            Assert.Equal(100, percent);
        }

        /// <summary>A query of the installed packages that finds none.</summary>
        private class NoPackagesInstalled : QueryInstalledPackagesAction
        {
            /// <summary>
            /// The base is given the MS1's control address and port 8030.
            /// </summary>
            public NoPackagesInstalled(DeviceTypeId device) : base(NetworkService.LocalWorldID, device, VethNetwork.MS1Address, 8030)
            {
            }

            /// <summary>
            /// Reports the query command as sent without sending anything over the network.
            /// </summary>
            protected override bool SendQueryInstalledPackagesCommand()
            {
                return true;
            }
        }

        [Fact]
        public void AutoRepeatMessageManagerLogsInAsTheVTPUserSentAndListsAndCancelsARepeatingAnnouncement()
        {
            // A project whose world holds the stand-in MS1, and a VTP user.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            // A new project; the same 1234 is passed when the VTP user list is compiled below.
            BusinessLayer.Project.NewProject(1234, System.IO.Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            Core.World world = BusinessLayer.Project.Universe.Worlds[0];
            Core.MS1 ms1 = BusinessLayer.Managers.Manager.MS1.Add(world);
            ms1.ControlIPAddress = VethNetwork.MS1Address;
            // The password is encrypted with the user's seed, and the session later logs in with
            // the encrypted form.
            string seed = VTPUserListManager.GenerateSeed();
            var user = new Core.VTPUser { Name = "console", Seed = seed, EncryptedPassword = VTPUserListManager.GenerateEncryptedPassword("page", seed) };
            BusinessLayer.Project.Universe.VTPUsers.Add(user);
            var manager = new AutoRepeatMessageManager(world);
            // An AutoResetEvent resets after each wait, so the same event serves both connection
            // attempts.
            var attempted = new AutoResetEvent(false);
            manager.ConnectionAttemptComplete += (s, e) => attempted.Set();
            try
            {
                // The MS1 holds no VTP user list yet: no login.
                manager.Connect();
                Assert.True(attempted.WaitOne(10000));
                Assert.Equal(AutoRepeatMessageManager.ConnectionStatus.NotConnected, manager.IsConnected);

                // The user list sent as the program sends it, then an announcement repeated 3 times a minute.
                VTPUserListManager.CompileVTPUserListXML(1234, DateTime.Now);
                ConfigServerService.InitialiseService();
                string ftpUser, ftpPassword;
                int port;
                FTPConnection.GetCredentials(false, out ftpUser, out ftpPassword, out port);
                // The user list goes over FTP, then update completed tells the MS1 to take it.
                Assert.True(Run(new VTPUserListUpdateAction(NetworkService.LocalWorldID, _network.MS1.Id, VethNetwork.MS1Address, port, ftpUser, ftpPassword, false, BusinessLayer.Project.Universe.VTPUserList.VTPUserListXMLInBytes)));
                Assert.True(Run(new VTPUserListUpdateCompletedAction(NetworkService.LocalWorldID, _network.MS1.Id, VethNetwork.MS1Address)));
                // The console session uses port 8020 with the user's name and encrypted password.
                var console = new VTPSession(VethNetwork.MS1Address, 8020, user.Name, user.EncryptedPassword);
                Assert.True(console.Connect(true));
                // Both settings must succeed before the playback request.
                Assert.True(console.SpecifyRepetitionCount(3) && console.SpecifyRepetitionInterval(60));
                // Playback request 42, the id the manager lists below.
                Assert.True(console.SendCompletePlaybackRequest(new List<byte> { 1, 2 }, new List<string> { "/audio/chime.wav" }, 42, false, 100));
                // The console disconnects before the manager makes its connection.
                console.Disconnect();

                // The second attempt comes after the user list, so the login must succeed.
                manager.Connect();
                Assert.True(attempted.WaitOne(10000));
                Assert.Equal(AutoRepeatMessageManager.ConnectionStatus.Connected, manager.IsConnected);
                // Assert.Single fails unless exactly one repeating announcement is listed.
                AutoRepeatMessageManager.AutoRepeatMessageEx message = Assert.Single(manager.GetAutoRepeatMessages());
                // Elements are compared one by one with Equals, so their types must match: a uint
                // id, the count as the string "3", a ushort interval, a uint playback count and
                // the project's MS1 object.
                Assert.Equal(new object[] { 42u, "3", (ushort)60, 1u, ms1 }, new object[] { message.Id, message.RepeatCount, message.RepeatInterval, message.PlaybackCount, message.MS1 });

                // After cancelling, the list must be empty.
                manager.CancelRepeatingAnnouncement(message.MS1, message.Id);
                Assert.Empty(manager.GetAutoRepeatMessages());
            }
            finally
            {
                // Runs even after a failed assert, so the manager's connection and the project do
                // not carry over to other tests.
                manager.Disconnect();
                BusinessLayer.Project.CloseProject();
            }
        }

        /// <summary>As the program sends an MS1 its configuration blocks: a tar over FTP, then "update complete".</summary>
        private static void SendToMS1(params ConfigBlockBase[] blocks)
        {
            // The MS1 id is built here as (MS1, 1), the same as the fixture's MS1.
            byte world = NetworkService.LocalWorldID;
            var ms1 = new DeviceTypeId(DeviceType.MS1, 1);
            string user, password;
            int port;
            FTPConnection.GetCredentials(false, out user, out password, out port);
            // The connection is rooted at the config blocks folder, as in the MS1 configuration
            // test.
            var connection = new FTPConnection(VethNetwork.MS1Address, port, user, password, MS1ConfigurationSettings.CurrentSettings.RemoteDownloadConfigBlocksFolder, false);
            // Every block given, root included, goes into one upload.
            Assert.True(Run(new ConfigServerUpgradeConfigurationAction(world, ms1, connection, blocks.ToList(), Encoding.ASCII.GetBytes("<versions/>"))));
            // Update complete follows the upload, so the MS1 then holds the configuration it was
            // sent.
            Assert.True(Run(new ConfigServerFTPUpdateCompleteAction(world, ms1, VethNetwork.MS1Address)));
        }

        /// <summary>As the program sends the amplifier its configuration: channel 1 a 100 V line of 100 W.</summary>
        private void SendAmplifierConfiguration()
        {
            byte world = NetworkService.LocalWorldID;
            DeviceTypeId amplifier = _network.Amplifier.Id;
            var configId = new ConfigId(0x1234, new DateTime(2026, 1, 2, 3, 4, 5), new DateTime(2026, 1, 2, 3, 4, 8), false, 17);
            // Channel 1 set to a 100 V line of 100 W.
            var powerAmp = new ConfigBlockPowerAmplifier(amplifier.DeviceType, amplifier.DeviceId, 1, AmplifierImpedances.OneHundredVolts, AmplifierPowerLevels.OneHundredWatts, 0, 0, false);
            var root = new ConfigBlockRoot(new ConfigStructureConfigID(world, configId), "VA8600", amplifier.DeviceType, amplifier.DeviceId, new List<ConfigBlockBase> { powerAmp }, false);
            // The config server is rebuilt with just this root and block, replacing whatever an
            // earlier test loaded.
            ConfigServerService.InitialiseService();
            ConfigServerService.BeginConfigUpdate();
            ConfigServerService.CreateUniversalConfigCache(new List<ConfigBlockBase>(), configId, new ConfigId());
            ConfigServerService.CreateWorldConfigCache(world, new List<ConfigBlockBase> { powerAmp, root }, new ConfigId());
            ConfigServerService.EndConfigUpdate();
            // Callers discover the amplifier before this, since the program sends only to
            // discovered devices.
            Assert.True(Run(new ConfigBlockUpgradeAction(world, amplifier, root.GUID)));
            // Waits up to about 10 seconds for the amplifier to hold both blocks; it does not fail
            // if they never arrive.
            for (int wait = 0; wait < 100 && _network.Amplifier.Blocks.Count < 2; wait++)
                Thread.Sleep(100);
        }

        /// <summary>Runs an action to its end; true when it succeeded.</summary>
        private static bool Run(NetworkAction action)
        {
            // succeeded is set by the handler on the action's thread before the event is set, and
            // is read here only after the wait.
            var finished = new ManualResetEvent(false);
            bool succeeded = false;
            // The handler is added before ExecuteAsync, so a finish that comes at once is not
            // missed.
            action.ProgressChanged += (sender, status, percent, text) =>
            {
                if (NetworkAction.IsActionFinished(status))
                {
                    succeeded = NetworkAction.WasActionSuccessful(status);
                    finished.Set();
                }
            };
            action.ExecuteAsync();
            // A timeout after 30 seconds returns false without reading succeeded, and so does a
            // failed action.
            return finished.WaitOne(30000) && succeeded;
        }
    }
}
