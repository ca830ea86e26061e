/*
 * Opens the TTS1 property dialog on a device in a temporary project. It turns nurse call off and
 * on again while passive mode is ticked. It then checks that heart-beat monitoring stays unticked,
 * both on screen and after the dialog writes its values back to the device.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Network.Services;
using Xunit;

namespace Teltetia.Gui.Dialogs.Tests
{
    public class TTS1PropertyDialogTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own GUID-named folder under the temp path, so repeated or
        /// parallel runs do not share project files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Dialogs.Tests", Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The folder must exist before the project file is created in it, and the device service
        /// is started before the project.
        /// </summary>
        public TTS1PropertyDialogTests()
        {
            Directory.CreateDirectory(folder);
            DeviceService.InitialiseService();
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
        }

        /// <summary>
        /// Tears down in reverse order: the project is closed, then the service stops, then the
        /// folder and the project file in it are deleted.
        /// </summary>
        public void Dispose()
        {
            Project.CloseProject();
            DeviceService.FinaliseService();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ReenablingNurseCallOnAPholderryInPassiveModeLeavesHeartBeatMonitoringOff()
        {
            TTS1 tts = Manager.TTS1.Add(Project.Universe.Worlds[0]);
            tts.Model = TTSModel.TTS2;
            using (TTS1PropertyDialog dialog = new TTS1PropertyDialog(tts))
            {
                // Show raises the form's Load, so the controls hold the device's values before the
                // test changes them.
                dialog.Show();
                // The checkboxes are private fields reached by name through reflection; if one is
                // renamed, GetField returns null and the test fails.
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                CheckBox nurseCall = (CheckBox)typeof(TTS1PropertyDialog).GetField("uxpNurseCallEnabled", flags).GetValue(dialog);
                CheckBox passiveMode = (CheckBox)typeof(TTS1PropertyDialog).GetField("uxpNurseCallPassiveMode", flags).GetValue(dialog);
                CheckBox heartBeat = (CheckBox)typeof(TTS1PropertyDialog).GetField("uxpHeartBeatEnabled", flags).GetValue(dialog);
                nurseCall.Checked = true;
                passiveMode.Checked = true;
                nurseCall.Checked = false;
                nurseCall.Checked = true;
                Assert.False(heartBeat.Checked);
                // ApplyChanges copies the dialog's state to the device before the using block
                // disposes the dialog, so the final asserts read the device rather than the
                // controls.
                dialog.ApplyChanges();
            }

            Assert.True(tts.NurseCallCommunicationsSettings.PassiveModeEnable);
            Assert.False(tts.HeartBeatEnabled);
        }
    }
}
