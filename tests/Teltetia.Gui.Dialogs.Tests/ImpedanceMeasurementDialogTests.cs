/*
 * Checks that the impedance measurement dialog, given a simulated loudspeaker line, completes a
 * measurement and enables only some of the amplifier's bands. It also checks that the nominal
 * impedances of those bands pass unchanged into the band values dialog. Each test builds a fresh
 * project in its own temporary folder. Dispose closes the project before deleting that folder,
 * because the project file lives inside it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using Xunit;

namespace Teltetia.Gui.Dialogs.Tests
{
    public class ImpedanceMeasurementDialogTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Dialogs.Tests", Guid.NewGuid().ToString("N"));

        public ImpedanceMeasurementDialogTests()
        {
            Directory.CreateDirectory(folder);
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
        }

        public void Dispose()
        {
            Project.CloseProject();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void BandsFoundOnALineWithFewerBandsThanTheDeviceReachTheBandValuesDialog()
        {
            VA8600 amplifier = Manager.VA8600.Add(Project.Universe.Worlds[0]);
            int bandCount = ImpedanceMonitoringDefaultAndLimits.GetBandCount(amplifier.DeviceType);
            using (ImpedanceMeasurementDialog dialog = new ImpedanceMeasurementDialog(amplifier, bandCount, bandCount, 1))
            {
                // A 49 ohm line of loudspeakers: voice coil with its inductance and the bass resonance at 150 Hz.
                dialog.DataSource = ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(amplifier.DeviceType).Select(f =>
                {
                    // detune is zero at the 150 Hz resonance and grows on either side of it. r
                    // adds a resonance peak to a fixed resistance, and x adds the coil's rising
                    // reactance less the resonance term. At 150 Hz: detune is 0, r is 4.8 and x is
                    // 0.04, so the point is about 49 × 4.8 ≈ 235 ohms.
                    double detune = 1.5 * (f / 150.0 - 150.0 / f), r = 0.8 + 4 / (1 + detune * detune), x = 0.8 * f / 3000 - 4 * detune / (1 + detune * detune);
                    return new ImpedanceChartDataPoint(f, (float)(49 * Math.Sqrt(r * r + x * x)), 0, 0, 0);
                }).ToList();
                dialog.Show();
                ((Button)typeof(ImpedanceMeasurementDialog).GetField("startStopButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
                dialog.SetProgress(100);

                Assert.Equal(ImpedanceMeasurementDialog.Status.Completed, dialog.TestStatus);
                // At least one band must be found, but fewer than the device has.
                Assert.InRange(dialog.BandResult.Count(b => b.Enabled), 1, bandCount - 1);
                using (AcceptingImpedanceMonitoringBandValuesDialog accept = new AcceptingImpedanceMonitoringBandValuesDialog(false, bandCount))
                {
                    accept.SetBandDetails(dialog.BandResult);
                    // Bands are read back by index over the full band count. Only enabled bands
                    // are compared, in order, against the enabled bands of the result.
                    Assert.Equal(dialog.BandResult.Where(b => b.Enabled).Select(b => b.NominalImpedance),
                        Enumerable.Range(0, bandCount).Select(accept.GetBandDetails).Where(b => b.Enabled).Select(b => b.NominalImpedance));
                }
            }
        }
    }
}
