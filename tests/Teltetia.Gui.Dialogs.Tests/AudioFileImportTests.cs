/*
 * Imports generated wave files into the local audio file repository with
 * AddLocalFilesToAudioFileRepositoryCommand, then checks what the repository holds and how GUI
 * controls take files from it. WriteTone builds each source file, and Import runs the command and
 * blocks until it reports Finished or Failed. The tests then query AudioFileService, or drive a
 * preamble grid, an emergency message control, or folder moves and renames. The constructor points
 * the documents root at a fresh folder and restarts the service before every test. Dispose closes
 * any project and the service before deleting that folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Teltetia.AudioFiles;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Commands.AudioFiles;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using Xunit;

// The services and the open project are static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Teltetia.Gui.Dialogs.Tests
{
    public class AudioFileImportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Dialogs.Tests", Guid.NewGuid().ToString("N"));

        public AudioFileImportTests()
        {
            Directory.CreateDirectory(folder);
            EnvironmentService.TeltetiaDocumentsRootDirectory = Path.Combine(folder, "Documents");
            // The service is static, so it is finalised and then initialised again, and the parse
            // below starts from the documents root set just above.
            AudioFileService.FinaliseService();
            AudioFileService.InitialiseService();
            AudioFileService.ParseLocalAudioFileRepository();
        }

        public void Dispose()
        {
            // Only some tests open a project; it is closed before the service stops and before the
            // folder holding the project file is deleted.
            Project.CloseProject();
            AudioFileService.FinaliseService();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A 16-bit PCM file holding a 1 kHz tone on every channel.
        /// </summary>
        private string WriteTone(string name, int rate, short channels, double seconds)
        {
            string path = Path.Combine(folder, name);
            // At 44100 Hz for 0.5 s this gives 22050 frames; the cast drops any fraction.
            int frames = (int)(rate * seconds);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // Two bytes per 16-bit sample per channel, so 22050 stereo frames give 88200
                // bytes.
                int dataSize = frames * channels * 2;
                // RIFF/WAVE layout: the RIFF size counts everything after its own field, which is
                // the 36 header bytes from WAVE up to the data size, plus the samples.
                w.Write("RIFF".ToCharArray()); w.Write(36 + dataSize); w.Write("WAVEfmt ".ToCharArray());
                // A 16-byte format chunk with format 1 (PCM), then the byte rate and block align
                // from the channel count. Stereo at 44100 Hz gives 176400 bytes a second and 4
                // bytes a frame.
                w.Write(16); w.Write((short)1); w.Write(channels); w.Write(rate); w.Write(rate * channels * 2); w.Write((short)(channels * 2)); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(dataSize);
                // Each frame writes the same sine sample to every channel, so a stereo file holds
                // identical channels.
                for (int i = 0; i < frames; i++)
                    for (int c = 0; c < channels; c++)
                        w.Write((short)(8000 * Math.Sin(2 * Math.PI * 1000 * i / rate)));
            }
            return path;
        }

        /// <summary>
        /// Runs the command as the audio file manager does and waits for it to finish.
        /// </summary>
        private static AddLocalFilesToAudioFileRepositoryCommand Import(params string[] files)
        {
            // Without a type, files go in as recorded announcements.
            return Import(AudioFileTypes.RecordedAnnouncements, files);
        }

        private static AddLocalFilesToAudioFileRepositoryCommand Import(AudioFileTypes type, params string[] files)
        {
            AddLocalFilesToAudioFileRepositoryCommand command = new AddLocalFilesToAudioFileRepositoryCommand(
                type, null, string.Empty, new List<string>(files));
            using (ManualResetEvent finished = new ManualResetEvent(false))
            {
                command.OverallProgressChanged += (sender, progress, message, state) =>
                {
                    // Either end state releases the wait, so a failed import still returns, and
                    // the asserts on the command show the failure.
                    if (state == CommandStates.Finished || state == CommandStates.Failed) finished.Set();
                };
                command.Execute();
                // The test blocks here until an end state arrives, and fails if none comes within
                // two minutes.
                Assert.True(finished.WaitOne(TimeSpan.FromMinutes(2)));
            }
            return command;
        }

        [Fact]
        public void StereoFileIsStoredAsMonoAtTheSystemRate()
        {
            // Half a second of stereo at 44100 Hz; the stored copy is checked for one channel and
            // the type's own rate.
            string source = WriteTone("chime.wav", 44100, 2, 0.5);

            AddLocalFilesToAudioFileRepositoryCommand command = Import(source);

            Assert.Empty(command.InvalidFiles);
            AudioFileStatus stored = Assert.Single(AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.RecordedAnnouncements));
            TeltetiaWaveFile wave = new TeltetiaWaveFile(stored.FullPath);
            Assert.Equal(AudioFileService.GetSampleRateForAudioFileType(AudioFileTypes.RecordedAnnouncements), wave.FormatSubchunk.SampleRate);
            Assert.Equal(1, wave.FormatSubchunk.NumChannels);
            // The source tone lasts 500 ms; the 480 to 520 window allows the length to shift
            // slightly in conversion.
            Assert.InRange(wave.LengthInMilliseconds, 480, 520);
            Assert.Equal((uint)AudioFileTypes.RecordedAnnouncements, wave.SgpsSubchunk.AudioFileType);
            // The source file is left as it was.
            Assert.Equal(44100u, new TeltetiaWaveFile(source).FormatSubchunk.SampleRate);
        }

        [Fact]
        public void FileThatIsNotAWaveFileIsRejectedAndNothingIsStored()
        {
            string source = Path.Combine(folder, "notes.wav");
            File.WriteAllText(source, "not a wave file");

            AddLocalFilesToAudioFileRepositoryCommand command = Import(source);

            // The text file has a .wav name, so it is rejected on its content and not on its
            // extension.
            InvalidAudioFile invalid = Assert.Single(command.InvalidFiles);
            Assert.Equal(source, invalid.FilenameAndPath);
            Assert.Empty(AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.RecordedAnnouncements));
        }

        [Fact]
        public void APreamblePickedByTheNameItIsListedUnderIsFound()
        {
            Import(AudioFileTypes.Preambles, WriteTone("chime.wav", 44100, 1, 0.5));

            // A preamble row lists each file by its path below the preambles folder and looks the
            // picked one up by it.
            AudioFileStatus stored = Assert.Single(AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.Preambles));
            // A file at the root of the preambles folder is listed by its bare file name.
            Assert.Equal(Path.GetFileName(stored.FullPath), stored.FilenameAndPartialRelativePath);
            // The lookup by that name returns the same status object held in the list.
            Assert.Same(stored, AudioFileService.GetAudioFileStatus(AudioFileTypes.Preambles, stored.FilenameAndPartialRelativePath));
        }

        [Fact]
        public void APreamblePickedOnARowIsKeptByTheRow()
        {
            Import(AudioFileTypes.Preambles, WriteTone("chime.wav", 44100, 1, 0.5));
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);

            using (Form form = new Form())
            {
                PreamblePriorityPanel panel = new PreamblePriorityPanel();
                form.Controls.Add(panel);
                form.Show();
                // This is the only row, so handle 0 below is that row.
                panel.DataSource.Add(new PreambleViewData(PreambleManager.Create()));
                GridView view = panel.GridView;
                view.FocusedRowHandle = 0;
                view.FocusedColumn = view.Columns["AudioFile"];
                view.ShowEditor();
                ComboBoxEdit combo = (ComboBoxEdit)view.ActiveEditor;
                combo.ShowPopup();
                // The pick goes through the WinForms ComboBox inside the open popup; index 1 must
                // be the one stored file, as the asserts below check.
                combo.Controls.OfType<ComboBox>().Single().SelectedIndex = 1;
                view.CloseEditor();

                // The pick also sets the row's length; the row keeps the file it was set from.
                AudioFileStatus stored = Assert.Single(AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.Preambles));
                Assert.Equal(stored.FilenameAndRelativePath, panel.DataSource[0].AudioFile?.FilenameAndRelativePath);
                Assert.Equal(stored.FilenameAndPartialRelativePath, view.GetRowCellDisplayText(0, view.FocusedColumn));
                // The panel's handlers are detached before the form disposes of the panel.
                panel.RemoveEventHandlers();
            }
        }

        [Fact]
        public void ANewEmergencyMessageTakesTheAudioFileAddedToIt()
        {
            Import(AudioFileTypes.EmergencyAnnouncements, WriteTone("evacuate.wav", 44100, 1, 0.5));
            // The import runs before any project exists; the message control then uses the world
            // of the project opened here.
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;

            using (Form form = new Form())
            {
                // Shown, as in the world dialog: the list reports a selection once it has a window.
                EmergencyMessageCreationControl control = new EmergencyMessageCreationControl();
                form.Controls.Add(control);
                form.Show();
                control.SetControlDetail(Project.Universe.Worlds[0], null);
                control.RunCmdAddNew();

                // The file is picked in the panel's tree and added with its Add button.
                AudioFileListCreationPanel panel = (AudioFileListCreationPanel)typeof(EmergencyMessageCreationControl).GetField("uxpAudioPanel", flags).GetValue(control);
                BasicAudioFileTree tree = (BasicAudioFileTree)typeof(AudioFileListCreationPanel).GetField("basicAudioFileTree", flags).GetValue(panel);
                DevExpress.XtraTreeList.Nodes.TreeListNode node = tree.Tree.Nodes[0];
                // Walks down the first branch to its deepest node, which is taken to be the one
                // imported file.
                while (node.Nodes.Count > 0)
                    node = node.Nodes[0];
                tree.Tree.FocusedNode = node;
                node.Selected = true;
                ((ToolStripButton)typeof(AudioFileListCreationPanel).GetField("_add", flags).GetValue(panel)).PerformClick();

                UpdatableEmergencyMessage message = Assert.Single(control.EmergencyMessages);
                EmergencyMessageAudioFile added = Assert.Single(message.EmergencyMessageAudioFiles);
                // The message holds exactly one audio file, and it is the same repository entry as
                // the one stored.
                Assert.Equal(Assert.Single(AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.EmergencyAnnouncements)).FilenameAndRelativePath, added.AudioFile.FilenameAndRelativePath);
            }
        }

        [Fact]
        public void RenamingAFolderLeavesTheFilesOfAFolderWhoseNameItBeginsAlone()
        {
            Import(WriteTone("chime.wav", 44100, 1, 0.5), WriteTone("gong.wav", 44100, 1, 0.5));
            List<AudioFileStatus> stored = AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.RecordedAnnouncements);
            AudioFileStatus chime = stored.Single(file => file.FilenameAndRelativePath.EndsWith("chime.wav"));
            AudioFileStatus gong = stored.Single(file => file.FilenameAndRelativePath.EndsWith("gong.wav"));
            // If chime sits in folder X, this is X plus Hall, and the next folder is X plus
            // Hallway, so the two names share the prefix Hall.
            string hall = Path.GetDirectoryName(chime.FilenameAndRelativePath) + Path.DirectorySeparatorChar + "Hall";
            AudioFileService.CreateFolderInRepository(hall);
            AudioFileService.CreateFolderInRepository(hall + "way");
            AudioFileService.MoveFileInRepository(chime, hall);
            AudioFileService.MoveFileInRepository(gong, hall + "way");

            // Only Hall is renamed; a match on the path prefix alone would also catch gong.wav in
            // Hallway.
            AudioFileService.RenameFolderInRepository(AudioFileTypes.RecordedAnnouncements, hall, "Lobby");

            // The chime status object itself now carries the new folder, so the rename updates
            // repository entries in place.
            Assert.EndsWith(Path.DirectorySeparatorChar + "Lobby" + Path.DirectorySeparatorChar + "chime.wav", chime.FilenameAndRelativePath);
            // gong keeps both its relative path and its file on disk.
            Assert.Equal(hall + "way" + Path.DirectorySeparatorChar + "gong.wav", gong.FilenameAndRelativePath);
            Assert.True(File.Exists(gong.FullPath));
        }
    }
}
