/*
 * Opens the VA4300CV property dialog on an amplifier added to a fresh project. It changes one
 * control through the dialog's private members, calls ApplyChanges, and checks that the change
 * reached the amplifier. The private fields and the handler are reached by reflection, so renaming
 * any of them fails these tests at run time with a null reference rather than at compile time.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;
using Teltetia.Gui.Controls.DspControls;
using Teltetia.Gui.Services;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using Xunit;

namespace Teltetia.Gui.Dialogs.Tests
{
    public class AmplifierGroundFaultTests : IDisposable
    {
        /// <summary>
        /// xunit builds a new instance for each test, so each test gets its own empty folder under
        /// the temp directory.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Dialogs.Tests", Guid.NewGuid().ToString("N"));

        public AmplifierGroundFaultTests()
        {
            Directory.CreateDirectory(folder);
            DeviceService.InitialiseService();
            SettingsService.InitialiseService();
            // Both services are started before the project is created, and Dispose stops them in
            // reverse order after closing it.
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
        }

        public void Dispose()
        {
            Project.CloseProject();
            SettingsService.FinaliseService();
            DeviceService.FinaliseService();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AChannelGroundFaultAlarmClearedInTheVA4300CVDialogReachesTheAmplifier()
        {
            VA4300CV amplifier = Manager.VA4300CV.Add(Project.Universe.Worlds[0]);
            using (VAXXXXCVPropertyDialog dialog = new VAXXXXCVPropertyDialog(amplifier))
            {
                dialog.Show();
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                CheckBox channel2 = (CheckBox)typeof(BaseAmplifierDialog).GetField("chan2GroundFaultTriggersAlarmCheckBox", flags).GetValue(dialog);
                // The box must sit two levels below the ground fault options panel, inside a
                // container held by that panel.
                Assert.Same(typeof(BaseAmplifierDialog).GetField("panelGroundFaultOptions", flags).GetValue(dialog), channel2.Parent.Parent);
                Assert.True(channel2.Checked);
                // The box starts checked, so unchecking it is the one change ApplyChanges has to
                // carry to the amplifier.
                channel2.Checked = false;
                dialog.ApplyChanges();
            }

            // Channel 1 was not touched and keeps its alarm; only channel 2 is cleared.
            Assert.True(amplifier.GetChannelGroundFaultTriggersAlarm(1));
            Assert.False(amplifier.GetChannelGroundFaultTriggersAlarm(2));
        }

        [Fact]
        public void TheDevicesCrossoverTakenByTheVA4300CVDialogAndAnEditAfterItReachTheAmplifier()
        {
            VA4300CV amplifier = Manager.VA4300CV.Add(Project.Universe.Worlds[0]);
            using (VAXXXXCVPropertyDialog dialog = new VAXXXXCVPropertyDialog(amplifier))
            {
                dialog.Show();
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                DeviceTypeId id = amplifier.GetDeviceTypeId();
                CrossoverEq lpf = new CrossoverEq { SubType = CrossoverEqSubTypes.LowPass, Frequency = 500, IsActive = true };
                CrossoverEq hpf = new CrossoverEq { SubType = CrossoverEqSubTypes.HighPass, Frequency = 200, IsActive = true };
                // A channel-2 block with a 500 Hz low-pass and a 200 Hz high-pass, passed to the
                // dialog's live block handler as if the device had sent it.
                ConfigBlockFloatingPointDSPCrossover block = new ConfigBlockFloatingPointDSPCrossover(lpf, hpf, id.DeviceType, id.DeviceId, 2, Project.IsTeltetiaReleaseVersion);
                typeof(BaseAmplifierDialog).GetMethod("OnLiveControlBlockRequestReceived", flags).Invoke(dialog, new object[] { block });
                object crossoverControl = typeof(BaseAmplifierDialog).GetField("crossoverEqControl", flags).GetValue(dialog);
                object table = typeof(CrossoverEqControl).GetField("_eqTable", flags).GetValue(crossoverControl);
                ((NumericUpDown)typeof(CrossoverEqTable2).GetField("chan2HpfNumericUpDown", flags).GetValue(table)).Value = 300;
                // The high-pass spinner was set to 300 after the block arrived, so applying must
                // carry both the block's low-pass and that later edit.
                dialog.ApplyChanges();
            }

            // Channel 2 is read from OutputChannels[1]: the 500 comes from the block, and the 300
            // is the edit that replaced its 200.
            Assert.Equal(500, amplifier.OutputChannels[1].CrossOverLow.CrossoverFrequency);
            Assert.Equal(300, amplifier.OutputChannels[1].CrossOverHigh.CrossoverFrequency);
        }
    }
}
