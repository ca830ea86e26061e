using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Xunit;

namespace Teltetia.Gui.Controls.Tests
{
    /// <summary>Cut, copy and paste on the world dialog's pages, the dialog loaded as it is opened, and of devices in the project tree.</summary>
    public class ClipboardTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Controls.Tests", Guid.NewGuid().ToString("N"));
        private readonly World world;

        public ClipboardTests()
        {
            Directory.CreateDirectory(folder);
            EnvironmentService.TeltetiaDocumentsRootDirectory = Path.Combine(folder, "Documents");
            AudioFileService.InitialiseService();
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            world = Project.Universe.Worlds[0];
        }

        public void Dispose()
        {
            Project.CloseProject();
            AudioFileService.FinaliseService();
            Directory.Delete(folder, true);
        }

        // The world dialog is not disposed: that leaves a disposed audio file tree subscribed to the audio file service.
        private WorldPropertyDialog OpenWorldDialog()
        {
            WorldPropertyDialog worldDialog = new WorldPropertyDialog(world);
            worldDialog.SetFormDetail();
            return worldDialog;
        }

        [Fact]
        public void DuplicatingADigitalSignageEventAddsACopyWithItsText()
        {
            world.ScheduleEvents.Add(new DigitalSignageEvent { World = world, Description = "Sign", SignageText = "Welcome", Duration = 900 });
            WorldPropertyDialog worldDialog = OpenWorldDialog();
            ScheduleEventListControl list = Find<ScheduleEventListControl>(worldDialog);

            // What the Duplicate button runs on the selected rows.
            list.SelectAll();
            list.Copy();
            list.Paste();

            Assert.Equal(2, worldDialog.ScheduleEventList.Count);
            Assert.All(worldDialog.ScheduleEventList, scheduleEvent => Assert.Equal("Welcome", Assert.IsType<UpdatableDigitalSignageEvent>(scheduleEvent).SignageText));
        }

        [Fact]
        public void CuttingSeveralZonesAndPastingThemBackKeepsEveryZone()
        {
            for (byte id = 1; id <= 2; id++)
            {
                world.Zones.Add(new Zone { World = world, Id = id, Name = "Zone " + id, Description = "Zone " + id, Category = world.ZoneCategories[0] });
            }
            ZoneList zones = Find<ZoneList>(Find<ZoneCreationControl>(OpenWorldDialog()));

            // Both zones selected, then Cut and Paste from the list's context menu. A list view keeps a selection
            // only once its window exists, as it does on screen.
            Assert.NotEqual(IntPtr.Zero, zones.Handle);
            foreach (ListViewItem item in zones.Items)
            {
                item.Selected = true;
            }
            zones.ContextMenuStrip.Items[0].PerformClick();
            Assert.Empty(zones.Items);
            zones.ContextMenuStrip.Items[2].PerformClick();

            Assert.Equal(new[] { "Zone 1", "Zone 2" }, zones.Items.Cast<ListViewItem>().Select(item => ((UpdatableZone)item.Tag).Name).OrderBy(name => name));
        }

        [Fact]
        public void CopyingATTS2AndPastingItKeepsItsVivokaNurseCallVoice()
        {
            // A TTS2 as Project > Add TTS2 makes it, copied and pasted into its world as Edit > Copy and Paste do.
            TTS1 tts2 = Manager.TTS1.Add(world);
            tts2.Model = TTSModel.TTS2;
            tts2.DefaultNurseCallVoice = Project.Universe.TTSVoices.GetDefaultVivokaVoice();
            CopyManager.Copy(tts2);
            TTS1 pasted = Assert.IsType<TTS1>(PasteManager.PasteDevice(world));

            Assert.Equal(TTSModel.TTS2, pasted.Model);
            Assert.Same(tts2.DefaultNurseCallVoice, pasted.DefaultNurseCallVoice);
        }

        private static T Find<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault()
                ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(found => found != null);
        }
    }
}
