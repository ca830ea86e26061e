/*
 * Builds a veth pair with the ip tool, captures on one end and sends raw Kermit frames from the
 * other. It checks what the program's receive path delivers: a discovery request reaching the
 * discovery handler, and a world's emergency state through the emergency service. The emergency
 * case includes a service restart while the state manager is still reporting a reset. Each test
 * resends its frame every 100 ms until the receiving side shows it, and deletes the pair in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Emergency;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.DiscoveryProtocol;
using Teltetia.Network.Protocols.EmergencyProtocol;
using Teltetia.Network.Services;
using Xunit;

namespace Teltetia.Network.Tests
{
    /// <summary>
    /// A discovery request goes out through NetworkDevice on one end of a veth pair made here, and
    /// the other end's capture loop (RawNetworkDevice, KermitPacketReceiver) hands it to the
    /// discovery handler. Needs root, ip and libpcap.
    /// </summary>
    public class RawFrameTests
    {
        [Fact]
        public void DiscoveryRequestSentOnOneVethEndReachesTheDiscoveryHandlerOnTheOther()
        {
            // The pid suffix keeps runs in different processes apart; deleting a later removes b
            // as well.
            string a = "tnA" + Process.GetCurrentProcess().Id % 100000, b = "tnB" + Process.GetCurrentProcess().Id % 100000;
            Ip("link add " + a + " type veth peer name " + b);
            try
            {
                Ip("link set " + a + " up");
                Ip("link set " + b + " up");
                NetworkInterfaces.RefreshList();
                NetworkInterfaceInfo sender = NetworkInterfaces.DeviceList.Find(n => n.Name == a);
                NetworkInterfaceInfo receiver = NetworkInterfaces.DeviceList.Find(n => n.Name == b);
                Assert.NotNull(sender);
                // The receiver's MAC from the interface list must match the address the kernel
                // reports in sysfs, in the upper-case form MacOf returns.
                Assert.Equal(receiver.MACAddress, MacOf(b));

                BaseKermitPacket arrived = null;
                // The handler only stores the packet; this thread reads it after the loop.
                KermitPacketArrivedHandler handler = (s, world, packet, subType) => arrived = packet;
                DiscoveryProtocolHandler.DiscoveryRequestPacketArrived += handler;
                // The capture is selected by the receiver's MAC and started before the sender
                // opens; sends are skipped until IsCapturing turns true, so no early frame is
                // lost.
                RawNetworkDevice capture = NetworkInterfaces.SelectDevice(receiver.MACAddress);
                capture.StartCapturing();
                sender.Device.Open();
                try
                {
                    var request = new DiscoveryRequestPacket(new DeviceTypeId(DeviceType.GUI, 1),
                        new List<DeviceTypeId> { new DeviceTypeId(DeviceType.VI6, 3) });
                    request.Source = sender.MACAddressAsBytes;
                    // At most 50 tries 100 ms apart, about five seconds, stopping as soon as a
                    // packet has arrived.
                    for (int i = 0; i < 50 && arrived == null; i++)
                    {
                        if (capture.IsCapturing)
                            sender.Device.SendPacket(request.Bytes);
                        Thread.Sleep(100);
                    }
                }
                finally
                {
                    // The handler is removed before capture stops, so no later packet can change
                    // arrived while the asserts run.
                    DiscoveryProtocolHandler.DiscoveryRequestPacketArrived -= handler;
                    capture.StopCapturing();
                    sender.Device.Close();
                }

                // The asserts run after cleanup, so a failure still leaves the handler removed and
                // the capture stopped.
                var received = Assert.IsType<DiscoveryRequestPacket>(arrived);
                Assert.Equal(sender.MACAddressAsBytes, received.Source);
                Assert.Equal(new DeviceTypeId(DeviceType.GUI, 1), received.DeviceSection.DeviceTypeId);
                Assert.Equal(new[] { new DeviceTypeId(DeviceType.VI6, 3) }, received.DeviceListSection.DeviceList);
            }
            finally
            {
                Ip("link del " + a);
            }
        }

        [Fact]
        public void WorldWhoseEmergencyUpdatesStopIsReportedOutOfEmergencyAfterTheTimeout()
        {
            string a = "tnA" + Process.GetCurrentProcess().Id % 100000, b = "tnB" + Process.GetCurrentProcess().Id % 100000;
            Ip("link add " + a + " type veth peer name " + b);
            // Each state report is appended under a lock, since reports arrive on the service's
            // threads.
            var states = new List<bool>();
            var resetReported = new ManualResetEvent(false);
            var letGo = new ManualResetEvent(false);
            WorldEmergencyStateUpdatedHandler updated = e =>
            {
                lock (states) states.Add(e.IsInEmergency);
                // The manager's first reset report holds it, past its stop check, until the test lets it go.
                if (!e.IsInEmergency && !resetReported.WaitOne(0))
                {
                    resetReported.Set();
                    letGo.WaitOne(30000);
                }
            };
            try
            {
                Ip("link set " + a + " up");
                Ip("link set " + b + " up");
                NetworkInterfaces.RefreshList();
                NetworkInterfaceInfo sender = NetworkInterfaces.DeviceList.Find(n => n.Name == a);
                RawNetworkDevice capture = NetworkInterfaces.SelectDevice(NetworkInterfaces.DeviceList.Find(n => n.Name == b).MACAddress);
                EmergencyService.InitialiseService();
                EmergencyService.WorldEmergencyStateUpdated += updated;
                capture.StartCapturing();
                sender.Device.Open();
                try
                {
                    // One device tells of zone 3 in emergency, then sends no more updates.
                    var command = new EmergencyCommandPacket(new DeviceTypeId(DeviceType.MS1, 1), 1, EmergencyStatus.MasterReady, 0,
                        new List<EmergencyZoneInformation> { new EmergencyZoneInformation(3, true, EmergencyZoneStates.Announce) });
                    command.Source = sender.MACAddressAsBytes;
                    Action tellOfEmergency = () =>
                    {
                        // Each call resends until the service says the local world is in emergency
                        // or 50 tries pass; the assert then fails if it never was.
                        for (int i = 0; i < 50 && !EmergencyService.IsWorldInEmergency(NetworkService.LocalWorldID); i++)
                        {
                            if (capture.IsCapturing)
                                sender.Device.SendPacket(command.Bytes);
                            Thread.Sleep(100);
                        }
                        Assert.True(EmergencyService.IsWorldInEmergency(NetworkService.LocalWorldID));
                    };
                    tellOfEmergency();

                    // While the manager reports the reset, the service restarts and the device tells of the
                    // emergency once more before it falls silent again.
                    Assert.True(resetReported.WaitOne(20000));
                    // Restarting and re-telling the emergency while the first reset report is
                    // still held is the order under test; letGo then releases the held report.
                    EmergencyService.RestartService();
                    tellOfEmergency();
                    letGo.Set();
                    // Waits up to 200 × 100 ms, 20 s, for the world to leave emergency a second
                    // time, then 500 ms more so any late report still lands in states.
                    for (int i = 0; i < 200 && EmergencyService.IsWorldInEmergency(NetworkService.LocalWorldID); i++)
                        Thread.Sleep(100);
                    Thread.Sleep(500);
                }
                finally
                {
                    // Releasing letGo here as well keeps a failed test from leaving the held
                    // report blocked for up to 30 s while the service is finalised.
                    letGo.Set();
                    EmergencyService.WorldEmergencyStateUpdated -= updated;
                    capture.StopCapturing();
                    sender.Device.Close();
                    EmergencyService.FinaliseService();
                }

                // Each time the reset world is reported out of emergency, as the last word its listeners get.
                Assert.Equal(new[] { true, false, true, false }, states);
            }
            finally
            {
                Ip("link del " + a);
            }
        }

        /// <summary>
        /// Reads the kernel's address for the named interface and normalises it to trimmed upper
        /// case for comparison.
        /// </summary>
        private static string MacOf(string name)
        {
            return System.IO.File.ReadAllText("/sys/class/net/" + name + "/address").Trim().ToUpperInvariant();
        }

        /// <summary>
        /// Runs ip with the given arguments and fails the test with ip's error output when it exits
        /// non-zero; ProtocolTests uses it too.
        /// </summary>
        internal static void Ip(string arguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo("ip", arguments) { UseShellExecute = false, RedirectStandardError = true }))
            {
                // Reading stderr to its end before WaitForExit keeps a full pipe buffer from
                // blocking ip and hanging the wait.
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, "ip " + arguments + ": " + error);
            }
        }
    }
}
