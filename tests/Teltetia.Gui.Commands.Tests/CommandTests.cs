/*
 * Tests of the GUI's command objects, each run inside a SmallUniverse using block, that drive
 * commands through Execute and check the project they leave behind. Several tests reach private
 * members by reflection, through Call or GetField, GetProperty and GetNestedType, so they depend
 * on those members keeping their names and signatures. Commands that finish on another thread,
 * such as compilation and audio file deletion, are awaited through their progress events with a
 * timeout rather than assumed done when Execute returns. Static state such as
 * DialogController.OpenViews, AudioFileService.AudioFileDeleted and the main window outlives each
 * test, so tests that touch it undo their changes in finally blocks or reuse what already exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DevExpress.XtraTreeList.Nodes;
using ICSharpCode.SharpZipLib.Zip;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Commands.AudioFiles;
using Teltetia.Gui.Config;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Xunit;

namespace Teltetia.Gui.Commands.Tests
{
    /// <summary>
    /// Every test relies on the services started once by the static constructor, and most work on
    /// the project a SmallUniverse sets up.
    /// </summary>
    public class CommandTests
    {
        /// <summary>
        /// If the private method is renamed, GetMethod returns null and the Invoke throws inside
        /// the type initializer, which fails every test of the class with a
        /// TypeInitializationException.
        /// </summary>
        static CommandTests()
        {
            // The program's start without the splash (the /ns switch), once for the class.
            typeof(Program).GetMethod("InitialiseServicesWithNoSplash", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// Finds a non-public instance method on the runtime type of target and invokes it,
        /// returning its result boxed; private methods declared on a base class are not found,
        /// overloads with the same name make GetMethod throw AmbiguousMatchException, and an
        /// exception from the method arrives wrapped in a TargetInvocationException.
        /// </summary>
        private static object Call(object target, string method, params object[] arguments)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
        }

        [Fact]
        public void ValidationReportsAPageCodeWithoutZonesUntilItHasOne()
        {
            using (SmallUniverse universe = new SmallUniverse())
            {
                // The page code is added with an empty Zones collection, which is the only thing
                // the first validation is expected to object to.
                PageCode empty = new PageCode { Name = "Empty", PageNo = 8, PagingPriority = 3 };
                new AddPageCodeCommand(universe.World, empty).Execute();
                ConfigValidateCommand validate = new ConfigValidateCommand();
                validate.Execute();

                Assert.True(validate.ErrorsDetectedDuringValidation);
                Assert.Contains(validate.ValidationMessageList, m => m.MessageType == ValidationMessageType.Error && m.Entity == empty);

                // The world's first zone is added directly to the collection, and a new command is
                // run so its messages come only from the changed project.
                empty.Zones.Add(universe.World.Zones[0]);
                validate = new ConfigValidateCommand();
                validate.Execute();
                // Only an error on this page code must be gone; other messages about the universe
                // may remain.
                Assert.DoesNotContain(validate.ValidationMessageList, m => m.MessageType == ValidationMessageType.Error && m.Entity == empty);
            }
        }

        [Fact]
        public void TheSameValidationRunsAgainWithTheSameMessages()
        {
            using (SmallUniverse universe = new SmallUniverse())
            {
                ConfigValidateCommand validate = new ConfigValidateCommand();
                validate.Execute();
                int messages = validate.ValidationMessageList.Count;

                // Running the same instance again must leave the same count, so each run rebuilds
                // the message list instead of appending to the previous run's messages.
                validate.Execute();
                Assert.Equal(messages, validate.ValidationMessageList.Count);
            }
        }

        [Fact]
        public void AVTPUserPasswordIsKeptWhenTheUserIsSavedAgain()
        {
            using (SmallUniverse universe = new SmallUniverse())
            {
                // The plain text goes into EncryptedPassword on the updatable user; the stored
                // user later holds the value derived from it with its Seed.
                UpdatableEtapUser user = new UpdatableEtapUser { Name = "Reception", EncryptedPassword = "1234" };
                user.Execute();
                // Renaming and executing again must update the stored user, not add a second one,
                // which Assert.Single checks.
                user.Name = "Front desk";
                user.Execute();

                VTPUser stored = Assert.Single(Project.Universe.VTPUsers);
                Assert.Equal("Front desk", stored.Name);
                // The stored value must still be GenerateEncryptedPassword of the original text
                // with the stored Seed, so the second save must not derive it again from the
                // already stored value.
                Assert.Equal(VTPUserListManager.GenerateEncryptedPassword("1234", stored.Seed), stored.EncryptedPassword);
            }
        }

        [Fact]
        public void CompiledConfigurationIsCachedForTheWorld()
        {
            using (SmallUniverse universe = new SmallUniverse())
            {
                // Network audio resources are allocated first, because their results are what
                // ConfigCompileCommand takes.
                NetworkAudioResourceCompileCommand allocate = new NetworkAudioResourceCompileCommand();
                allocate.Execute();
                ConfigCompileCommand compile = new ConfigCompileCommand(allocate.ResultsOfNetworkAudioResourceCompilation);
                // With saving requested, the compile ends by saving the project, which the final
                // assertion sees as ConfigChangeMade being false.
                compile.ProjectShouldBeSavedAfterCompilation = true;
                ManualResetEvent done = new ManualResetEvent(false);
                // Progress is raised for each world; only world 0 reaching 100 sets the event,
                // from whichever thread raises it.
                compile.CompileProgressChanged += (sender, world, progress) => { if (world == 0 && progress == 100) done.Set(); };
                compile.Execute();

                // Waits at most 60 seconds, so a compile that never finishes fails the test
                // instead of hanging it.
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)));
                // One root config block per device of the world.
                Assert.Equal(universe.World.GetListOfAllDevices().Count, ConfigServerService.GetCachedRootConfigBlocks(universe.World.Id).Count);
                Assert.False(Project.Universe.ConfigChangeMade);
            }
        }

        [Fact]
        public void AWorldWithANewControlHandleIsSavedAndOpenedAgain()
        {
            using (SmallUniverse universe = new SmallUniverse())
            {
                // The handle is created with only a name, so its description is whatever the
                // command leaves by default.
                new UpdatableControlHandle(universe.World) { Name = "Chime" }.Execute();
                // Saves under the file name the project already has, which is read back below
                // before the project is closed.
                new Teltetia.BusinessLayer.Commands.SaveProjectCommand(Project.CurrentFileName, Project.Universe).Execute();
                string path = Project.CurrentFileName;
                // Closing before loading ensures that the handle checked afterwards comes from the
                // file and not from memory.
                Project.CloseProject();

                new LoadProjectCommand(path).Execute();

                ControlHandle handle = Assert.Single(Project.Universe.Worlds[0].ControlHandles);
                Assert.Equal("Chime", handle.Name);
                // A description never set comes back as an empty string, not null.
                Assert.Equal(string.Empty, handle.Description);
            }
        }

        [Fact]
        public void ExportedBundleIsRecognisedAndImportedBack()
        {
            using (SmallUniverse universe = new SmallUniverse())
            {
                // The project is saved first so the exported bundle and the later byte comparison
                // use the file as it is on disk.
                new Teltetia.BusinessLayer.Commands.SaveProjectCommand(Project.CurrentFileName, Project.Universe).Execute();
                string bundle = Path.Combine(universe.Folder, "site.zip");
                ExportBundleCommand export = new ExportBundleCommand { IncludeConfigurationData = true };
                // CreateBundleZipFile is private and returns whether the zip was written.
                Assert.True((bool)Call(export, "CreateBundleZipFile", bundle));

                string imported = Path.Combine(universe.Folder, "imported.vop");
                // The import is built on the bundle and then pointed at imported.vop in the test
                // folder through its private ConfigurationFileName setter.
                ImportBundleCommand import = new ImportBundleCommand(bundle);
                import.GetType().GetProperty("ConfigurationFileName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(import, imported);
                Assert.True((bool)Call(import, "IsTeltetiaZipFile", bundle));
                // Parsing the bundle extracts its configuration to imported.vop, which must match
                // the saved project byte for byte.
                Assert.True((bool)Call(import, "OpenAndParseBundle", bundle));
                Assert.Equal(File.ReadAllBytes(Project.CurrentFileName), File.ReadAllBytes(imported));

                // A zip without the bundle comment is not a bundle.
                string plain = Path.Combine(universe.Folder, "plain.zip");
                // Written with no zip comment, holding one entry of a single byte.
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(plain)))
                {
                    zip.PutNextEntry(new ZipEntry("readme.txt"));
                    zip.Write(new byte[] { 65 }, 0, 1);
                }
                Assert.False((bool)Call(import, "IsTeltetiaZipFile", plain));
            }
        }

        [Fact]
        public void ACopyOfAnExecutedBackgroundEventOnACobraNetChannelIsExecutedOnThatChannel()
        {
            using (SmallUniverse universe = new SmallUniverse())
            {
                World world = universe.World;
                CobraNetBackgroundInput bundle = new CobraNetBackgroundInput { World = world, Name = "Bundle", Bundle = 1 };
                // Eight active channels, with bundle channel numbers 1 to 8.
                for (byte channel = 1; channel <= 8; channel++)
                {
                    bundle.InputChannels.Add(new CobraNetAudioInputBundleChannel { CobraNetBackgroundInput = bundle, Name = "Music " + channel, BundleChannel = channel, Active = true });
                }
                world.CobraNetBackgroundInputs.Add(bundle);
                // Index 1 is the second channel, bundle channel 2, so a lookup that fell back to
                // the first channel would not pass.
                CobraNetAudioInputBundleChannel music = bundle.InputChannels[1];
                BackgroundEvent morning = new BackgroundEvent { World = world, Description = "Morning music" };
                morning.BackgroundZoneAssignmentList.Add(new BackgroundEventSourceZone(world.Zones[0], music));
                world.ScheduleEvents.Add(morning);
                // The world dialog lists emergency zones under their category.
                world.EmergencyZones[0].Category = world.EmergencyZoneCategories[0];

                // With the world dialog open: once executed, the event's zones hold the core bundle channel, and a copy of it
                // is executed as the dialog's Apply executes a pasted event.
                WorldPropertyDialog worldDialog = new WorldPropertyDialog(world);
                // OpenViews is static and outlives this test, so the dialog registered for the
                // world is removed again in the finally block.
                DialogController.OpenViews[world] = worldDialog;
                try
                {
                    // SetFormDetail fills the dialog from the world before either command runs.
                    worldDialog.SetFormDetail();
                    UpdatableBackgroundEvent applied = new UpdatableBackgroundEvent(world, morning);
                    applied.Execute();
                    // CreateCopy builds a new command from the executed one, and that copy is then
                    // executed as a paste would be.
                    UpdatableBackgroundEvent pasted = applied.CreateCopy();
                    pasted.Execute();

                    // The pasted event's single assignment must hold the very music object, not an
                    // equal channel.
                    Assert.Same(music, Assert.Single(pasted.BackgroundEvent.BackgroundZoneAssignmentList).BackgroundSourceChannel);
                }
                finally
                {
                    DialogController.OpenViews.Remove(world);
                }
            }
        }

        [Fact]
        public void AZoneSavedWithNoWorldDialogOpenKeepsItsCobraNetBackgroundChannel()
        {
            using (SmallUniverse universe = new SmallUniverse())
            {
                World world = universe.World;
                CobraNetBackgroundInput bundle = new CobraNetBackgroundInput { World = world, Name = "Bundle", Bundle = 1 };
                CobraNetAudioInputBundleChannel music = new CobraNetAudioInputBundleChannel { CobraNetBackgroundInput = bundle, Name = "Music", BundleChannel = 1, Active = true };
                bundle.InputChannels.Add(music);
                world.CobraNetBackgroundInputs.Add(bundle);
                Zone lobby = world.Zones[0];
                // The zone's background entry is built from the bundle channel by the collection's
                // factory method.
                lobby.BackgroundChannels.Add(ZoneBackgroundChannelCollection.CreateZoneBackgroundSourceEntity(music));

                // A zone with no category goes under the world's first, as the world dialog puts it.
                UpdatableZone edited = new UpdatableZone(lobby, new UpdatableZoneCategory(world.ZoneCategories[0], false), false);
                edited.Description = "Front entrance";
                edited.Execute();

                Assert.Equal("Front entrance", lobby.Description);
                // After Execute the zone must still have one background channel, and it must refer
                // to the same music object.
                Assert.Same(music, Assert.Single(lobby.BackgroundChannels).AudioInputChannel);
            }
        }

        [Fact]
        public void PreamblesPastedFromOneTelcoDeviceOntoAnotherReachItsLines()
        {
            // The main window, logged in as the command line's account, with the target selected in its tree.
            Program.CommandLineArguments.UserName = "Admin";
            // These credentials are set on the shared command line arguments before the login
            // command reads them.
            Program.CommandLineArguments.Password = "admin";
            CommandCacheService.ApplicationLogin.Execute();
            // MainWindow is static, so a window created by an earlier test is reused rather than a
            // second one made.
            MainWindowView window = MainWindowView.MainWindow ?? new MainWindowView();
            // Its tree takes the project's changes through its window, as on screen.
            Assert.NotEqual(IntPtr.Zero, window.Handle);
            using (SmallUniverse universe = new SmallUniverse())
            {
                VoIP1 source = Manager.VoIP1.Add(universe.World);
                VoIP1 target = Manager.VoIP1.Add(universe.World);
                source.Lines[0].PreambleMode = PreambleMode.Custom;
                // Copying the source puts it in CopyManager, where the Paste Special items take it
                // from.
                CopyManager.Copy(source);
                // find starts as null so that the lambda assigned to it can call itself for child
                // nodes.
                Func<TreeListNodes, TreeListNode> find = null;
                // Checks every node at one level for an adapter that wraps target, then searches
                // each node's children in order; it returns null when no node anywhere matches.
                find = nodes => nodes.FirstOrDefault(node => ((MainTreeEntityAdapter)window.MainTreeView.GetDataRecordByNode(node)).UniverseEntity == target)
                    ?? nodes.Select(node => find(node.Nodes)).FirstOrDefault(node => node != null);
                // Focusing the node makes target the selected entity, whose adapter supplies the
                // Paste Special items; Single on those items throws unless exactly one has the
                // Preambles text.
                window.MainTreeView.FocusedNode = find(window.MainTreeView.Nodes);

                // Edit > Paste Special > Preambles.
                window.MainTreeListController.SelectedEntityAdapter.PasteSpecialToolStripMenuItems.Single(item => item.Text == Resources.IdPreambles).PerformClick();

                // Only the first line's mode is checked, because that is the only one set on the
                // source.
                Assert.Equal(PreambleMode.Custom, target.Lines[0].PreambleMode);
            }
        }

        [Fact]
        public void TheScheduleIsRetrievedFromTheServerThatIsNewerInOneDateAndOlderInNeither()
        {
            // Two servers that answered with the same config version: the first with the older dates, the second newer
            // in one of them (generation, then scheduler enabled change) and equal in the other.
            ConfigId config = new ConfigId(7, new DateTime(2020, 1, 1), new DateTime(2020, 2, 1), true);
            // The first entry of each array is the second server's generation date, the second its
            // scheduler enabled change date; the first server has older for both.
            DateTime older = new DateTime(2020, 3, 1), newer = new DateTime(2020, 4, 1);
            // First case: second is newer in generation and equal in the other date; second case:
            // equal in generation and newer in the other. Both must choose second.
            foreach (DateTime[] dates in new[] { new[] { newer, older }, new[] { older, newer } })
            {
                MS1 first = new MS1 { Name = "First" }, second = new MS1 { Name = "Second" };
                RetrieveScheduleForWorldCommand command = new RetrieveScheduleForWorldCommand();
                // MS1ScheduleVersion is a private nested type, so the dictionary for the private
                // field is built with MakeGenericType to match that field's type.
                Type version = typeof(RetrieveScheduleForWorldCommand).GetNestedType("MS1ScheduleVersion", BindingFlags.NonPublic);
                IDictionary versions = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(typeof(MS1), version));
                // CreateInstance matches the nested type's constructor by these argument types; if
                // that constructor changes, it throws MissingMethodException.
                versions.Add(first, Activator.CreateInstance(version, first, new ScheduleVersionInfo(config, older, true, older), true));
                versions.Add(second, Activator.CreateInstance(version, second, new ScheduleVersionInfo(config, dates[0], true, dates[1]), true));
                // The private field is replaced directly, so FindMS1WithLatestSchedule runs
                // without any server being contacted.
                typeof(RetrieveScheduleForWorldCommand).GetField("_scheduleVersionsInWorld", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(command, versions);

                // Assert.Same checks the chosen MS1 by reference.
                Assert.Same(second, Call(command, "FindMS1WithLatestSchedule"));
            }
        }

        [Fact]
        public void ADeletionOfLocalAudioFilesThatFailsIsReportedAsFailed()
        {
            // The repository service fails once the file is gone from its list, as the deletion is announced.
            AudioFileEventHandler failing = deleted => { throw new IOException("The file is in use."); };
            // AudioFileDeleted is static, so the throwing handler is removed in finally and cannot
            // fail later tests.
            AudioFileService.AudioFileDeleted += failing;
            try
            {
                AudioFileNode chime = new AudioFileNode(new AudioFileStatus(AudioFileTypes.Preamble, "chime.wav", AudioFileLocation.LocalOnly, string.Empty, 1000));
                DeleteLocalFilesFromAudioFileRepositoryCommand delete = new DeleteLocalFilesFromAudioFileRepositoryCommand(new List<AudioFileNode> { chime });
                // Nullable, so the loop can tell no end reported yet from any end state.
                CommandStates? end = null;
                // Any state other than Running counts as the end and is recorded from whichever
                // thread raises the event.
                delete.ProgressChanged += (sender, progress, message, state) => { if (state != CommandStates.Running) end = state; };
                delete.Execute();

                // Polls for at most 30 seconds; on timeout end stays null and the assertion below
                // fails.
                DateTime deadline = DateTime.Now.AddSeconds(30);
                while (end == null && DateTime.Now < deadline)
                {
                    // The worker's completion comes through the test thread's message loop where it has one.
                    System.Windows.Forms.Application.DoEvents();
                    // Sleeping between polls keeps the loop from spinning at full speed while the
                    // worker runs.
                    Thread.Sleep(20);
                }
                // The thrown IOException must end the command as Failed, not as any other final
                // state.
                Assert.Equal(CommandStates.Failed, end);
            }
            finally
            {
                AudioFileService.AudioFileDeleted -= failing;
            }
        }
    }
}
