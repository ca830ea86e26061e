/*
 * Runs the MS1 maintenance program's discovery end to end on Linux. It makes a veth pair, starts a
 * StandIn device on one end and starts the program's services with the other end's MAC as their
 * argument. The main window then runs on its own STA thread while the test thread polls the
 * window's discovered list. It needs root for ip link and an X display, which a private Xvfb
 * provides when DISPLAY is unset. Cleanup in finally stops the StandIn, deletes the link and kills
 * any Xvfb it started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.MS1.DeviceMaintenance;
using Teltetia.Network;
using Teltetia.Network.NetworkInterface;
using Xunit;

namespace Teltetia.MS1.DeviceMaintenance.Tests
{
    public class DiscoveryTests
    {
        private const string ProgramEnd = "vmtA";
        private const string DeviceEnd = "vmtB";

        /// <summary>
        /// The program started with the NIC's MAC on its command line goes online on it, and its
        /// main window lists the MS1 the stand-in plays, with the IP settings the MS1 answered.
        /// </summary>
        [Fact]
        public void MainWindowListsTheMS1OnTheNICGivenOnTheCommandLine()
        {
            Process xvfb = StartXvfbIfNoDisplay();
            // Removes a pair left over from an earlier run; failure is ignored because usually
            // there is none. Deleting one end of a veth pair removes both ends.
            Ip("link del " + ProgramEnd, false);
            Ip("link add " + ProgramEnd + " type veth peer name " + DeviceEnd, true);
            var standIn = new Teltetia.DeviceStandIn.StandIn(DeviceEnd);
            try
            {
                Ip("link set " + ProgramEnd + " up", true);
                Ip("link set " + DeviceEnd + " up", true);
                // The returned device carries the Id and MAC that the discovered row is compared
                // against later.
                var ms1 = standIn.AddDevice(new DeviceTypeId(DeviceType.MS1, 1), 1, "2.0*4.1.7");
                standIn.Start();

                NetworkInterfaces.RefreshList();
                string nic = NetworkInterfaces.DeviceList.First(i => i.Name == ProgramEnd).MACAddress;
                Type program = typeof(MainWindow).Assembly.GetType("Teltetia.MS1.DeviceMaintenance.Program");
                // Arguments must be set before InitialiseServices, because the services take the
                // NIC from it.
                program.GetProperty("Arguments").SetValue(null, new[] { nic });
                program.GetMethod("InitialiseServices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

                MainWindow window = null;
                var shown = new ManualResetEvent(false);
                // Windows Forms needs an STA thread with its own message loop, and Application.Run
                // blocks that thread until the window closes. The Shown event tells the test
                // thread the window is up, with a 30 s limit.
                var ui = new Thread(() =>
                {
                    window = new MainWindow();
                    window.Shown += (s, e) => shown.Set();
                    Application.Run(window);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Assert.True(shown.WaitOne(30000));

                DiscoveredMS1 row = null;
                // Polls up to 120 times at 500 ms, which is 60 s in all, until a row exists and
                // carries its ControlIP. The list is read through Invoke on the UI thread that
                // owns it. If the row never appears it stays null, and NotNull fails after the
                // window has closed.
                for (int wait = 0; wait < 120 && (row == null || row.ControlIP == null); wait++)
                {
                    Thread.Sleep(500);
                    row = (DiscoveredMS1)window.Invoke(new Func<DiscoveredMS1>(() => window.DiscoveredMS1s.FirstOrDefault()));
                }

                // Closing the window ends Application.Run so the UI thread exits. Join waits for
                // it for at most 10 s.
                window.Invoke(new Action(window.Close));
                ui.Join(10000);

                Assert.NotNull(row);
                Assert.Equal(ms1.Id, row.Device);
                Assert.True(MACAddress.IsTheSameMACAddress(ms1.MACAddress, row.MACAddress));
                Assert.Equal("255.255.255.0", row.SubnetMaskAsString);
            }
            finally
            {
                standIn.Stop();
                Ip("link del " + ProgramEnd, false);
                if (xvfb != null)
                {
                    xvfb.Kill();
                }
            }
        }

        /// <summary>Windows Forms under Mono needs an X display; a private Xvfb gives one.</summary>
        private static Process StartXvfbIfNoDisplay()
        {
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
            {
                return null;
            }
            // Picks a display number from 100 to 899 from the process id; for example, pid 4321
            // gives 100 + 321 = 421. Numbers whose lock file exists are skipped. The loop below
            // then waits up to 50 × 100 ms = 5 s for the server's socket to appear.
            int display = 100 + Process.GetCurrentProcess().Id % 800;
            while (File.Exists("/tmp/.X" + display + "-lock"))
            {
                display++;
            }
            Process xvfb = Process.Start(new ProcessStartInfo("Xvfb", ":" + display + " -nolisten tcp") { UseShellExecute = false });
            for (int wait = 0; wait < 50 && !File.Exists("/tmp/.X11-unix/X" + display); wait++)
            {
                Thread.Sleep(100);
            }
            Environment.SetEnvironmentVariable("DISPLAY", ":" + display);
            return xvfb;
        }

        private static void Ip(string arguments, bool mustSucceed)
        {
            // Runs ip and waits for it to finish. When mustSucceed is set and the exit code is
            // non-zero, it throws with ip's error output in the message.
            var ip = Process.Start(new ProcessStartInfo("ip", arguments) { UseShellExecute = false, RedirectStandardError = true });
            ip.WaitForExit();
            if (mustSucceed && ip.ExitCode != 0)
            {
                throw new InvalidOperationException("ip " + arguments + ": " + ip.StandardError.ReadToEnd());
            }
        }
    }
}
