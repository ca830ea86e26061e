/*
 * Drives the project lifecycle through static state: Project.NewProject opens a project, Manager
 * adds devices to its world, SaveProjectCommand writes the file, Project.CloseProject drops it,
 * and LoadProjectCommand reads it back so the values can be compared. Other tests use the same
 * open project to check refusing and converting an older file, cut, copy and paste between worlds,
 * CobraNet bundle numbering for non-Teltetia devices, schedule compilation and the VTP audio file
 * list. Project, the clipboard and the managers are static, so tests run one at a time. xUnit
 * calls Dispose after each test, which closes whatever project that test left open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.DataLayer.Database;
using Teltetia.Devices;
using Teltetia.Network;
using Xunit;

// Project, the clipboard and the managers keep the open project as static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Teltetia.BusinessLayer.Tests
{
    public class ProjectTests : IDisposable
    {
        /// <summary>
        /// Each call makes a new folder named by a GUID in "N" format, so files from different
        /// tests or runs never share a path. The folder is created up front, so the path handed to
        /// NewProject and the save commands points into a directory that exists; nothing here
        /// deletes it.
        /// </summary>
        private static string TempFile(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "Teltetia.BusinessLayer.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }

        /// <summary>
        /// Runs even when a test fails partway, so the next test never starts with the last one's
        /// universe or clipboard still loaded.
        /// </summary>
        public void Dispose()
        {
            Project.CloseProject();
        }

        [Fact]
        public void NewProjectIsSavedClosedAndLoadedBack()
        {
            string path = TempFile("site.vop");
            // The first argument comes back from Project.CreationGUIBuildNumber after a reload;
            // "Site" becomes the universe name and "Main" the name of the single world it starts
            // with.
            Project.NewProject(1234, path, "Site", "Main", "00:11:22:33:44:55", false);

            // A new project starts dirty, and the save below clears the flag.
            Assert.True(Project.IsDirty);
            World world = Assert.Single(Project.Universe.Worlds);
            Assert.Equal("Main", world.Name);
            Assert.Equal(Project.DatabaseVersion, Project.Universe.ProjectInfo.DatabaseVersion);
            // The changes cover a device name, a nested EQ gain, a field on the universe and an
            // enum inside impedance monitoring data, so the reload checks that each kind of value
            // is written and read.
            VI6 vi6 = Manager.VI6.Add(world);
            vi6.Name = "Lobby inputs";
            vi6.InputChannels[0].BiquadEqs[0].Gain = 6;
            Project.Universe.WeekendDay1 = 5;
            Manager.VA8600.Add(world).OutputChannels[0].ImpedanceMonitoringData.SpeakerType = ImpedanceMonitoringSpeakerTypes.Horn;

            // Universe is null after closing, so the values asserted after loading can only have
            // come from the file.
            new SaveProjectCommand(path, Project.Universe).Execute();
            Assert.False(Project.IsDirty);
            Project.CloseProject();
            Assert.Null(Project.Universe);

            new LoadProjectCommand(path).Execute();

            // Loading also makes the loaded path the current file name.
            Assert.Equal(path, Project.CurrentFileName);
            Assert.Equal("Site", Project.Universe.Name);
            Assert.Equal(5, Project.Universe.WeekendDay1);
            Assert.Equal(1234u, Project.CreationGUIBuildNumber);
            world = Assert.Single(Project.Universe.Worlds);
            Assert.Equal("Main", world.Name);
            vi6 = Assert.Single(world.VI6s);
            Assert.Equal("Lobby inputs", vi6.Name);
            Assert.Equal(6, vi6.InputChannels[0].BiquadEqs[0].Gain);
            Assert.Equal(ImpedanceMonitoringSpeakerTypes.Horn, Assert.Single(world.VA8600s).OutputChannels[0].ImpedanceMonitoringData.SpeakerType);
        }

        [Fact]
        public void PagingStationsKeepTheirPageCodeAssignmentModeWhenSavedAndLoaded()
        {
            string path = TempFile("stations.vop");
            Project.NewProject(1234, path, "Site", "Main", "00:11:22:33:44:55", false);
            World world = Project.Universe.Worlds[0];
            // One PageCode object is shared by the DS10's button assignment and the WS10's page
            // code list. After the reload, both are checked through its PageNo of 100.
            PageCode allCall = new PageCode { Name = "All call", PageNo = 100, World = world };
            world.PageCodes.Add(allCall);
            DS10 buttons = Manager.DS10.Add(world);
            buttons.PageCodeAssignmentMode = PageCodeAssignmentModes.ButtonBasedAssignment;
            buttons.ButtonBasedPageCodeAssignments[0].PageCode = allCall;
            WS10 pageCodes = Manager.WS10.Add(world);
            pageCodes.PageCodeAssignmentMode = PageCodeAssignmentModes.PageCodeBasedAssignment;
            pageCodes.PageCodes.Add(allCall);
            new SaveProjectCommand(path, Project.Universe).Execute();
            Project.CloseProject();

            new LoadProjectCommand(path).Execute();

            world = Project.Universe.Worlds[0];
            buttons = Assert.Single(world.DS10s);
            Assert.Equal(PageCodeAssignmentModes.ButtonBasedAssignment, buttons.PageCodeAssignmentMode);
            // Only slot 0 was given a page code, so exactly one assignment comes back non-null;
            // Single throws if there are more.
            Assert.Equal(100, buttons.ButtonBasedPageCodeAssignments.Single(b => b.PageCode != null).PageCode.PageNo);
            pageCodes = Assert.Single(world.WS10s);
            Assert.Equal(PageCodeAssignmentModes.PageCodeBasedAssignment, pageCodes.PageCodeAssignmentMode);
            Assert.Equal(100, Assert.Single(pageCodes.PageCodes).PageNo);
            // The WS10 set to page-code mode still comes back with ten button-based assignment
            // slots.
            Assert.Equal(10, pageCodes.ButtonBasedPageCodeAssignments.Count);
        }

        [Fact]
        public void AVirtualControlInputThatPagesEveryEmergencyZoneIsSavedAndLoadedBack()
        {
            string path = TempFile("telco.vop");
            Project.NewProject(1234, path, "Site", "Main", "00:11:22:33:44:55", false);
            VoIP1 voip1 = Manager.VoIP1.Add(Project.Universe.Worlds[0]);
            // The event type is passed to the constructor, while the channel and description are
            // set as properties; all three are compared after the reload.
            voip1.ControlInputs.Add(new DeviceControlInput(LogicInputEventType.EmergencyPageCodeAllZones) { ChannelNumber = 1, Description = "Evacuate" });
            new SaveProjectCommand(path, Project.Universe).Execute();
            Project.CloseProject();

            new LoadProjectCommand(path).Execute();

            DeviceControlInput input = Assert.Single(Assert.Single(Project.Universe.Worlds[0].VoIP1s).ControlInputs);
            Assert.Equal(LogicInputEventType.EmergencyPageCodeAllZones, input.LogicEventType);
            Assert.Equal(1, input.ChannelNumber);
            Assert.Equal("Evacuate", input.Description);
        }

        [Fact]
        public void OlderProjectFileIsRefusedThenConverted()
        {
            string path = TempFile("old.vop");
            Project.NewProject(1234, path, "Old site", "Main", "00:11:22:33:44:55", false);
            Manager.VI6.Add(Project.Universe.Worlds[0]);
            string currentVersion = Project.DatabaseVersion;
            // Saving with "0.9" stamps the file as older than the program's DatabaseVersion, which
            // is kept in currentVersion for the checks that follow.
            Project.Universe.ProjectInfo.DatabaseVersion = "0.9";
            new SaveProjectCommand(path, Project.Universe).Execute();
            Project.CloseProject();

            // The load throws instead of opening the file; IsOlder and IsNewer tell the two
            // mismatch directions apart.
            ProjectVersionNotSupportedException refused = Assert.Throws<ProjectVersionNotSupportedException>(() => new LoadProjectCommand(path).Execute());
            Assert.True(refused.IsOlder);
            Assert.False(refused.IsNewer);

            // Convert is passed the version the file claims. Afterwards Project.Universe holds the
            // converted project, and the file itself, read directly through DataStore, carries the
            // current version.
            Project.Convert(path, new Version(0, 9));

            Assert.Equal("Old site", Project.Universe.Name);
            Assert.Single(Assert.Single(Project.Universe.Worlds).VI6s);
            Assert.Equal(currentVersion, DataStore.CreateInstance().GetDatabaseVersion(path));
            // The converted file now opens.
            new LoadProjectCommand(path).Execute();
            Assert.Equal(currentVersion, Project.DatabaseVersion);
        }

        [Fact]
        public void DeviceIsCutFromOneWorldAndPastedIntoAnother()
        {
            Project.NewProject(1234, TempFile("clip.vop"), "Site", "First", "00:11:22:33:44:55", false);
            World first = Project.Universe.Worlds[0];
            // The new world has to be created with an id and then added to the universe before it
            // can be a paste target.
            World second = Manager.World.CreateAndAssignId();
            Manager.World.AddExistingWorldToUniverse(second);
            VI6 vi6 = Manager.VI6.Add(first);
            vi6.Name = "Foyer";
            vi6.Description = "Foyer inputs";

            // A device can be cut, but a world cannot.
            Assert.True(CutManager.CanCut(vi6));
            Assert.False(CutManager.CanCut(first));
            // Cutting takes the same object out of its world and holds it as
            // ClipboardManager.Original.
            CutManager.CutDevice(vi6);

            Assert.Empty(first.VI6s);
            Assert.Same(vi6, ClipboardManager.Original);
            Assert.True(PasteManager.CanPaste(second));
            // A world accepts a paste; the universe does not.
            Assert.False(PasteManager.CanPaste(Project.Universe));

            // The pasted device is in the second world only, points back at that world and keeps
            // its name and description.
            HardwareDevice pasted = PasteManager.PasteDevice(second);
            Assert.Same(pasted, Assert.Single(second.VI6s));
            Assert.Same(second, pasted.World);
            Assert.Equal("Foyer", pasted.Name);
            Assert.Equal("Foyer inputs", pasted.Description);

            // A copy leaves the device where it is, and pastes as a second one.
            CopyManager.Copy(pasted);
            // After a copy, the source stays in place, and pasting again adds a second device with
            // its own id.
            HardwareDevice again = PasteManager.PasteDevice(second);
            Assert.Equal(2, second.VI6s.Count);
            Assert.NotEqual(pasted.Id, again.Id);

            Project.CloseProject();
            // Closing the project also empties the clipboard's copy.
            Assert.Null(ClipboardManager.Copy);
        }

        [Fact]
        public void NonTeltetiaTransmitterToALocalInputSendsOnTheBundleThatInputReceives()
        {
            Project.NewProject(1234, TempFile("cobranet.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            World world = Project.Universe.Worlds[0];
            VA2060 amplifier = Manager.VA2060.Add(world);
            VO4 vo4 = Manager.VO4.Add(world);

            // For each device, the transmitter built by TransmitterBundle must get the number that
            // BundleAllocation gives for that device's type, id and local input index.
            Assert.Equal(BundleAllocation.GetAllocatedBundleNumber(DeviceType.VA2060, amplifier.Id, BundleAllocation.VA2060LocalInputIndex), TransmitterBundle(amplifier));
            Assert.Equal(BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4, vo4.Id, BundleAllocation.VO4LocalInputIndex), TransmitterBundle(vo4));
        }

        [Fact]
        public void NonTeltetiaReceiverOnANetworkOutputListensOnTheBundleThatOutputSends()
        {
            Project.NewProject(1234, TempFile("cobranet-rx.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            World world = Project.Universe.Worlds[0];
            VO4 vo4 = Manager.VO4.Add(world);
            VO4e vo4e = Manager.VO4e.Add(world);
            // Both outputs are enabled so that GetCobraNetOutputEnabledDevices lists both devices.
            vo4.CobraNetOutputEnabled = true;
            vo4e.CobraNetOutputEnabled = true;

            // The devices a receiver is offered, as the non-Teltetia devices panel lists them.
            Dictionary<HardwareDevice, ushort> bundles = Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetOutputEnabledDevices(world).ToDictionary(device => device, device =>
                Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetReceiverBundleNumber(new CobraNetReceiver { Type = CobraNetReceiverType.CobraNetOutput, Assignment = new ReceiverForCobraNetOutput(device) }));

            // The indexer throws KeyNotFoundException if the manager left a device out of the
            // list, so this lookup also checks that the device is listed.
            Assert.Equal(BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4, vo4.Id, BundleAllocation.VO4CobraNetOutputIndex), bundles[vo4]);
            Assert.Equal(BundleAllocation.GetAllocatedBundleNumber(DeviceType.VO4e, vo4e.Id, BundleAllocation.VO4eCobraNetOutputIndex), bundles[vo4e]);
        }

        [Fact]
        public void MultiUnicastNonTeltetiaBundleIsRenumberedFromTheUnicastNumbersWhenTheAllocationChanges()
        {
            Project.NewProject(1234, TempFile("renumber.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            World world = Project.Universe.Worlds[0];
            // The three bundles are added in this order: Unicast, MultiUnicast, Multicast.
            foreach (CobraNetBundleTypes type in new[] { CobraNetBundleTypes.Unicast, CobraNetBundleTypes.MultiUnicast, CobraNetBundleTypes.Multicast })
            {
                NonTeltetiaBundle bundle = Manager.NonTeltetiaCobraNetDeviceManager.CreateBundle(type);
                bundle.World = world;
                // Count is taken before each Add, so the bundles start as 65000, 65001 and 65002.
                bundle.BundleNumber = (ushort)(65000 + world.NonTeltetiaBundles.Count);
                world.NonTeltetiaBundles.Add(bundle);
            }

            // The Unicast and MultiUnicast bundles take the first two numbers of the unicast pool
            // in their existing order, and the Multicast bundle takes the first multicast number.
            Manager.NonTeltetiaCobraNetDeviceManager.ReassignBundleNumbersAsAlgorithmHasChanged();

            // The two unicast pool bundles take the first two free numbers in their old order.
            List<ushort> unicastNumbers = BundleAllocation.GetUnicastAndMultiUnicastBundlesAvailableForNonTeltetiaDevices();
            Assert.Equal(unicastNumbers.Take(2), world.NonTeltetiaBundles.Take(2).Select(bundle => bundle.BundleNumber));
            Assert.Equal(BundleAllocation.GetFirstMulticastBundleAvilableForNonTeltetiaDevices(), world.NonTeltetiaBundles[2].BundleNumber);
        }

        [Fact]
        public void ScheduleWithADigitalSignageEventIsCompiledAndMatchesTheWorldWhenReadBack()
        {
            Project.NewProject(1234, TempFile("signage.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            World world = Project.Universe.Worlds[0];
            // The zone's id of 3 is what the compiled proxy's zone entry carries.
            Zone hall = new Zone { World = world, Id = 3, Name = "Hall" };
            world.Zones.Add(hall);
            DigitalSignageEvent signage = new DigitalSignageEvent { World = world, SignageText = "Doors close at six", Duration = 30 };
            signage.ZoneList.Add(new DigitalSignageEventZone(hall));
            world.ScheduleEvents.Add(signage);
            // The scheduler is switched on before compiling.
            world.SchedulerEnabled = true;

            // Compiling stores serialized XML bytes on world.Schedule. The event had no id set
            // here, and it comes back with EventId 1.
            ScheduleManager.CompileScheduleXML(world, 1234, DateTime.Now);

            // What an MS1 is sent, read back as the program reads the network's schedule.
            ScheduleXMLProxy sent = Framework.Xml.GenericXmlStreamer.RunDeSerialization<ScheduleXMLProxy>(world.Schedule.ScheduleXMLInBytes);
            DigitalSignageEventXmlProxy proxy = Assert.IsType<DigitalSignageEventXmlProxy>(Assert.Single(sent.ScheduleEvents));
            Assert.Equal(1, proxy.EventId);
            Assert.Equal("Doors close at six", proxy.SignageText);
            Assert.Equal(3, Assert.Single(proxy.DigitalSignageZoneList).Zone);
            // A schedule that was just compiled and read back must match the world it came from.
            Assert.True(world.DoesScheduleMatchXmlProxy(sent));
        }

        [Fact]
        public void AnAcquiredVTPAudioFileListNamingAFileTheProjectLacksStillCompiles()
        {
            Project.NewProject(1234, TempFile("vtp.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            World world = Project.Universe.Worlds[0];
            // Only chime.wav is added to the universe.
            AudioFileManager.AddAudioFileToUniverse(new AudioFile { AudioFileType = AudioFileTypes.RecordedAnnouncements, FilenameAndRelativePath = "/Recorded/chime.wav" });
            // The acquired list names chime.wav as entry 1 and gone.wav as entry 2, a file the
            // project never had.
            VTPAudioFileListXmlProxy acquired = new VTPAudioFileListXmlProxy { WorldId = world.Id, VTPAudioFiles = new List<VTPAudioFileXmlProxy> { new VTPAudioFileXmlProxy("/Recorded/chime.wav", 1), new VTPAudioFileXmlProxy("/Recorded/gone.wav", 2) } };
            // Importing the list must not fail because gone.wav is unknown.
            VTPAudioFileListManager.UpdateWorldFromImportedXML(world, acquired);

            VTPAudioFileListManager.CompileVTPAudioFileListXML(world, 1234, DateTime.Now);

            // The file that the project has is sent; the one it lacks is left out.
            VTPAudioFileXmlProxy sent = Assert.Single(world.VTPAudioFileList.VTPAudioFileListXml.VTPAudioFiles);
            Assert.Equal("/Recorded/chime.wav", sent.AudioFilenameAndRelativePath);
        }

        /// <summary>
        /// Builds a transmitter on the device's local CobraNet input and asks the manager which
        /// bundle number it sends on.
        /// </summary>
        private static ushort TransmitterBundle(HardwareDevice device)
        {
            CobraNetTransmitter transmitter = new CobraNetTransmitter { Type = CobraNetTransmitterType.LocalCobraNetInput, Assignment = new TransmitterForLocalCobraNetInput(device) };
            return Manager.NonTeltetiaCobraNetDeviceManager.GetCobraNetTransmitterBundleNumber(transmitter);
        }
    }
}
