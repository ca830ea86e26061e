/*
 * Tests of configuration compilation, validation and import, each working on a project built fresh
 * in its own temporary folder. The constructor creates a one-world project with two zones, a page
 * code that calls both and one MS1, and Dispose closes the project and deletes the folder. Compile
 * runs the network audio resource compilation for the world, passes the results to
 * ConfigurationCompiler and returns that world's compilation. Import feeds compiled blocks back
 * through a WorldConfigExtraction and ConfigImporter. Tests change the project after compiling and
 * check that importing restores the compiled values. xUnit makes a new instance for every test, so
 * no project or folder is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Config;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Xunit;

namespace Teltetia.Gui.Config.Tests
{
    /// <summary>
    /// The fields hold the world and entities the constructor builds, for the test methods to
    /// change and check.
    /// </summary>
    public class ConfigTests : IDisposable
    {
        /// <summary>
        /// The same time is passed to every compilation, so two compiles in one test see the same
        /// time.
        /// </summary>
        private static readonly DateTime CompileTime = new DateTime(2026, 12, 14, 12, 0, 0);
        /// <summary>
        /// Each instance gets its own folder under the temp path; the N format gives 32 hex digits
        /// with no hyphens.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Config.Tests", Guid.NewGuid().ToString("N"));
        private readonly World world;
        private readonly Zone hall;
        private readonly Zone lobby;
        private readonly PageCode allCall;

        public ConfigTests()
        {
            Directory.CreateDirectory(folder);
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);

            // An MS1 world with two zones and a page code that calls both.
            world = Project.Universe.Worlds[0];
            // Ids 1 and 2 are the values the compiled page code zone list is expected to carry.
            hall = new Zone { Name = "Hall", Id = 1, World = world };
            lobby = new Zone { Name = "Lobby", Id = 2, World = world };
            world.Zones.Add(hall);
            world.Zones.Add(lobby);
            // PageNo 100 is the key by which the compiled page code blocks are looked up.
            allCall = new PageCode { Name = "All call", PageNo = 100, World = world };
            allCall.Zones.Add(hall);
            allCall.Zones.Add(lobby);
            world.PageCodes.Add(allCall);
            world.MS1s.Add(new MS1 { Id = 1, Name = "MS1", World = world });
        }

        public void Dispose()
        {
            // The project is closed first, then the folder is deleted recursively along with
            // everything compiled or saved into it.
            Project.CloseProject();
            Directory.Delete(folder, true);
        }

        private WorldCompilation Compile()
        {
            Dictionary<World, ResultsOfNetworkAudioResourceCompilation> networkAudio = new Dictionary<World, ResultsOfNetworkAudioResourceCompilation>();
            // Network audio is compiled for this one world only, and the dictionary keyed by world
            // carries the results to the compiler.
            networkAudio.Add(world, new NetworkAudioResourceCompiler().CompileNetworkAudioResourcesForWorld(world, false));
            ConfigurationCompiler compiler = new ConfigurationCompiler();
            // Compiles the whole universe into the test folder at the fixed time.
            compiler.CompileConfig(Project.Universe, 1, CompileTime, folder, networkAudio);
            // The indexer throws KeyNotFoundException if no compilation exists for the world's Id.
            return compiler.WorldCompilations[world.Id];
        }

        [Fact]
        public void CompiledBlocksTravelThroughTheConfigProtocol()
        {
            WorldCompilation compilation = Compile();

            // Exactly one zone list block is expected for page code 100, with world 0 and the zone
            // ids 1 and 2 of hall and lobby.
            ConfigBlockPageCodeWorldZoneList zones = Assert.Single(compilation.PageCodeWorldZoneListConfigBlocks[100]);
            Assert.Equal(0, zones.World);
            Assert.Equal(new List<byte> { 1, 2 }, zones.Zonelist);
            Assert.True(compilation.PageCodeConfigBlocks.ContainsKey(100));
            // The MS1's zone definition list names the zones in the order they were added.
            ConfigBlockZoneDefinitionList ms1Zones = Assert.Single(compilation.WorldConfigBlocks.OfType<ConfigBlockZoneDefinitionList>());
            Assert.Equal(new[] { "Hall", "Lobby" }, ms1Zones.Zones.Select(z => z.Name));

            // Each block is sent in a config block section and read back from its bytes.
            foreach (ConfigBlockBase block in compilation.WorldConfigBlocks)
            {
                ConfigBlockSection section = new ConfigBlockSection(block);
                byte[] bytes = new byte[section.SectionLength * 2];
                section.ConvertSectionToBytes(bytes, 0);

                // Parsing the bytes back must yield a block of the same type, block type and CRC,
                // so the round trip keeps every content the CRC covers.
                ConfigBlockBase received = Assert.IsAssignableFrom<ConfigBlockBase>(new ConfigBlockSection(bytes, 0).ConfigBlock);
                Assert.Equal(block.GetType(), received.GetType());
                Assert.Equal(block.GUID.BlockId.BlockType, received.GUID.BlockId.BlockType);
                Assert.Equal(block.GUID.CRC, received.GUID.CRC);
            }
        }

        [Fact]
        public void PageCodeWithoutZonesFailsValidationUntilAZoneIsGiven()
        {
            // With no zones, the page code must be the only entity the rule reports for the world.
            allCall.Zones.Clear();
            ValidationMessage error = Assert.Single(ValidationRulePageCodeZoneAllocation.Validate(world));
            Assert.Equal(ValidationMessageType.Error, error.MessageType);
            Assert.Same(allCall, error.Entity);

            allCall.Zones.Add(lobby);
            // A single zone is enough for the rule to report nothing.
            Assert.Empty(ValidationRulePageCodeZoneAllocation.Validate(world));
        }

        [Fact]
        public void ANewWorldLeavesRoomForAnEmergencyZoneAboveItsZones()
        {
            // An emergency zone with id 1 alongside zones 1 and 2 must not produce any ZoneSplitId
            // message.
            world.EmergencyZones.Add(new EmergencyZone { Name = "Evacuation", Id = 1, World = world });
            Assert.Empty(ValidationRuleZoneSplitId.Validate(world));
        }

        [Fact]
        public void ComparisonFindsTheBlocksOfTheOneZoneThatDiffers()
        {
            // Two configurations compare block by block: the same block id with another CRC
            // holds other contents.
            Dictionary<string, uint> before = Compile().WorldConfigBlocks.ToDictionary(b => b.GUID.BlockId.ToString(), b => b.GUID.CRC);
            // Renaming one zone is the only change between the two compilations.
            lobby.Name = "Reception";
            List<ConfigBlockBase> after = Compile().WorldConfigBlocks;

            // The set of block ids must be unchanged, so every new block has a counterpart in
            // before.
            Assert.Equal(before.Keys.OrderBy(k => k), after.Select(b => b.GUID.BlockId.ToString()).OrderBy(k => k));
            // The indexing into before relies on the previous assertion, which guarantees each key
            // exists.
            List<ConfigBlockTypes> different = after.Where(b => before[b.GUID.BlockId.ToString()] != b.GUID.CRC).Select(b => b.GUID.BlockId.BlockType).ToList();
            // The MS1's zone definitions, and its root block that lists them.
            Assert.Equal(new[] { ConfigBlockTypes.BLOCK_ROOTCONFIG, ConfigBlockTypes.BLOCK_ZONEDEF_LIST }, different.OrderBy(t => t).ToArray());
        }
    
        [Fact]
        public void AmplifiersCompileWithTheirLocalInputsOnTheBundleTheyTransmitTheirInputsOn()
        {
            // Compilation assigns bundle numbers to the amplifiers' input channels, which are
            // checked afterwards.
            VA2060 va2060 = Manager.VA2060.Add(world);
            VA4030 va4030 = Manager.VA4030.Add(world);
            Compile();

            // The first input channel must be on the bundle that LocalInputBundle computes for the
            // device.
            Assert.Equal(LocalInputBundle(va2060), va2060.InputChannels[0].Bundle);
            Assert.Equal(LocalInputBundle(va4030), va4030.InputChannels[0].Bundle);
        }

        [Fact]
        public void PastedWorldKeepsItsVA2060eAndValidatesAsItsSource()
        {
            // A second world is created and added to the universe, then given a VA2060 with the
            // true flag, which the assertion later reads as its e variant.
            World source = Manager.World.CreateAndAssignId();
            Manager.World.AddExistingWorldToUniverse(source);
            Manager.VA2060.Add(source, true);
            CopyManager.Copy(source);
            // Pasting builds a new world from the copied one.
            World pasted = PasteManager.PasteWorld();

            Assert.True(Assert.Single(pasted.VA2060s).IsAnEVariant);
            // The ELD rule must give the same messages, in the same order, for the source and the
            // pasted world.
            Assert.Equal(ValidationRuleELD.Validate(source).Select(m => m.Message), ValidationRuleELD.Validate(pasted).Select(m => m.Message));
        }

        [Fact]
        public void TwoRecordedAnnouncementsOfTheUniverseCompileUnderNumbersOfTheirOwn()
        {
            // Both files are recorded announcements, so they are numbered in one sequence.
            AudioFile first = new AudioFile { AudioFileType = Devices.AudioFileTypes.RecordedAnnouncements, FilenameAndRelativePath = "/Recorded/first.wav" };
            AudioFile second = new AudioFile { AudioFileType = Devices.AudioFileTypes.RecordedAnnouncements, FilenameAndRelativePath = "/Recorded/second.wav" };
            AudioFileManager.AddAudioFileToUniverse(first);
            AudioFileManager.AddAudioFileToUniverse(second);

            // Numbers count from 1 in the order the files were added.
            Assert.Equal(1, first.AudioFileNo);
            Assert.Equal(2, second.AudioFileNo);
            // The compile must then run through with the two numbered announcements without
            // throwing.
            Compile();
        }

        /// <summary>
        /// Returns the bundle number BundleAllocation gives for the device's type, its id and the
        /// bundle index the manager picks for its local CobraNet input.
        /// </summary>
        private static ushort LocalInputBundle(NetworkedAmplifierProcessor amplifier)
        {
            return BundleAllocation.GetAllocatedBundleNumber(amplifier.DeviceType, amplifier.Id, NetworkedAmplifierProcessorManager.GetBundleIndexForLocalCobraNetInput(amplifier));
        }

        [Fact]
        public void AVI8WhoseControlInputsTriggerItsChannelsCompiles()
        {
            // A channel whose signal present mode is its control input gives that input the
            // SignalPresent event, as the VI8's properties do.
            VI8 vi8 = Manager.VI8.Add(world);
            // Only the first control input gets an event, an UnassignedLogicEvent under
            // SignalPresent.
            vi8.ControlInputs[0].AssignEvent(Devices.LogicInputEventType.SignalPresent, new UnassignedLogicEvent());

            ConfigBlockVI8Inputs inputs = Assert.Single(Compile().WorldConfigBlocks.OfType<ConfigBlockVI8Inputs>());
            // The block has one input entry for each of the VI8's control inputs.
            Assert.Equal(vi8.ControlInputs.Count, inputs.Inputs.Count);
        }

        [Fact]
        public void InstantOnPagesOfAVI8TakeTheirShareOfTheSimultaneousPages()
        {
            Manager.VI8.Add(world);
            ResultsOfNetworkAudioResourceCompilation results = new NetworkAudioResourceCompiler().CompileNetworkAudioResourcesForWorld(world, false);

            // With one VI8 in the world, regular pages are one fewer than the maximum, the
            // remaining one being the VI8's instant-on page.
            Assert.Equal(TeltetiaCobraNetNetworkUsage.MaximumAllowedSimultaneousPages - 1, results.NumberOfSimultaneousRegularPagesForWorld);
            // The rule returns exactly one message, of type Message rather than an error.
            Assert.Equal(ValidationMessageType.Message, ValidationRuleSimultaneousPagingCapability.Validate(results).Single().MessageType);
        }

        // Imports the compiled blocks as Network > Extract would have read them back, from the
        // devices whose root blocks the filter passes.
        private void Import(WorldCompilation compilation, Func<ConfigBlockRoot, bool> devices)
        {
            WorldConfigExtraction extraction = new WorldConfigExtraction(world);
            foreach (ConfigBlockBase block in compilation.WorldConfigBlocks)
            {
                // Blocks that are not roots are kept under their GUID string; root blocks are
                // added only if the filter passes them.
                ConfigBlockRoot root = block as ConfigBlockRoot;
                if (root == null)
                {
                    extraction.ExtractedConfigBlocks[block.GUID.ToString()] = block;
                }
                else if (devices(root))
                {
                    extraction.RootConfigBlocks.Add(root);
                }
            }
            // The config server service is initialised again before each import.
            ConfigServerService.InitialiseService();
            new ConfigImporter(new UniverseConfigExtraction(new List<WorldConfigExtraction> { extraction })).Import();
        }

        [Fact]
        public void AVO4sControlInputEventComesBackWhenItsConfigurationIsExtracted()
        {
            VO4 vo4 = Manager.VO4.Add(world);
            // Three inputs are assigned before compiling: a page code, system mute, and a zone
            // state whose background source comes from a new VI6.
            vo4.ControlInputs[0].AssignEvent(Devices.LogicInputEventType.PageCode, new PageCodeLogicEvent(allCall));
            vo4.ControlInputs[1].AssignEvent(Devices.LogicInputEventType.SystemMute, null);
            ZoneStateLogicEvent zoneState = new ZoneStateLogicEvent(new SortedZoneList { hall }) { BackgroundSourceEnabled = true, BackgroundSource = Manager.VI6.Add(world).InputChannels[0] };
            vo4.ControlInputs[2].AssignEvent(Devices.LogicInputEventType.ZoneState, zoneState);
            WorldCompilation compilation = Compile();
            // Each is then changed in the project, so only the import can bring the compiled
            // assignments back.
            vo4.ControlInputs[0].AssignEvent(Devices.LogicInputEventType.None, null);
            vo4.ControlInputs[1].AssignEvent(Devices.LogicInputEventType.PageCode, new PageCodeLogicEvent(allCall));
            zoneState.BackgroundSourceEnabled = false;

            Import(compilation, root => true);
            // Input 0 must get back a page code event for allCall, while the zone state object
            // already held is updated in place, as zoneState shows.
            Assert.Same(allCall, Assert.IsType<PageCodeLogicEvent>(vo4.ControlInputs[0].LogicEvent).PageCode);
            Assert.Equal(Devices.LogicInputEventType.SystemMute, vo4.ControlInputs[1].LogicEventType);
            Assert.True(zoneState.BackgroundSourceEnabled);
        }

        [Fact]
        public void AVI8InputWhoseEventCannotToggleIsRefusedOnlyAToggleState()
        {
            DigitalControlInput input = Manager.VI8.Add(world).ControlInputs[0];
            input.AssignEvent(Devices.LogicInputEventType.EmergencyPageCode, new EmergencyPageCodeLogicEvent(null));
            Predicate<ValidationMessage> toggleError = m => m.Message.EndsWith(Resources.IdToggleStatesOnEmergencyEventsNotAllowed);

            // Low is not a toggle state, so no toggle error is expected; ToggleLow on an emergency
            // event must produce one.
            input.ActiveState = Devices.DigitalControlInputActiveLogicStates.Low;
            Assert.DoesNotContain(ValidationRuleControlInputs.Validate(world), toggleError);
            input.ActiveState = Devices.DigitalControlInputActiveLogicStates.ToggleLow;
            Assert.Contains(ValidationRuleControlInputs.Validate(world), toggleError);
        }

        [Fact]
        public void AFourBandScheduleIsImportedOnAChannelWithFewerBands()
        {
            ImpedanceMonitoringData monitoring = Manager.VA8150CV.Add(world).OutputChannels[0].ImpedanceMonitoringData;
            // compiled is the opposite of the default, so a value restored by the import cannot be
            // confused with the default.
            bool compiled = !monitoring.ProgramAudioFirst;
            monitoring.ProgramAudioFirst = compiled;
            WorldCompilation compilation = Compile();
            monitoring.ProgramAudioFirst = !compiled;
            // Removing band index 3 leaves the channel with fewer bands than the schedule that was
            // compiled.
            monitoring.Bands.RemoveAt(3);

            Import(compilation, root => true);
            Assert.Equal(compiled, monitoring.ProgramAudioFirst);
        }

        [Fact]
        public void AnOfflinePrimaryTakesTheConfigurationExtractedFromItsSecondary()
        {
            // A world without an MS1, where the amplifiers hold their own configuration.
            world.MS1s.Clear();
            VA8600 primary = Manager.VA8600.Add(world);
            VA8600 secondary = Manager.VA8600.Add(world);
            // Links the two amplifiers as a failover pair before compiling.
            NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair(primary, secondary);
            primary.OutputChannels[0].Name = "Stage";
            WorldCompilation compilation = Compile();
            primary.OutputChannels[0].Name = "Renamed";

            // Only root blocks whose device type id matches the secondary's GetDeviceTypeId are
            // imported, so the restored name can only come from the secondary's configuration.
            Import(compilation, root => root.Device.DeviceTypeId == secondary.GetDeviceTypeId());
            Assert.Equal("Stage", primary.OutputChannels[0].Name);
        }

        [Fact]
        public void ExtractedAmplifiersKeepTheirFailoverModeAndPair()
        {
            // One amplifier with channel failover from output 0 to output 1, and a separate linked
            // pair.
            VA8600 channelFailover = Manager.VA8600.Add(world);
            channelFailover.FailoverMode = Devices.AmplifierFailoverMode.One2One;
            channelFailover.OutputChannels[0].FailoverChannel = channelFailover.OutputChannels[1];
            VA8600 primary = Manager.VA8600.Add(world);
            VA8600 secondary = Manager.VA8600.Add(world);
            NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair(primary, secondary);
            WorldCompilation compilation = Compile();
            // The pair is unlinked in the project, and the extraction links it again.
            NetworkedAmplifierProcessorManager.UnlinkChassisFailoverPair(primary);

            Import(compilation, root => true);
            Assert.Equal(Devices.AmplifierFailoverMode.One2One, channelFailover.FailoverMode);
            Assert.Same(secondary, primary.Secondary);
            // The import relinks the existing devices and adds no VA8600, so the count stays at
            // three.
            Assert.Equal(3, world.VA8600s.Count);
        }

        [Fact]
        public void ASystemMuteOnAVO4ePairCountsForBothDevices()
        {
            VO4e primary = Manager.VO4e.Add(world);
            // The primary is linked to a second VO4e created inline.
            NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair(primary, Manager.VO4e.Add(world));
            primary.ControlInputs[0].AssignEvent(Devices.LogicInputEventType.SystemMute, null);
            // A VO4 with system mute as well, so with the pair counted as two devices, three
            // devices carry system mute, one more than the rule allows.
            Manager.VO4.Add(world).ControlInputs[0].AssignEvent(Devices.LogicInputEventType.SystemMute, null);

            Assert.Contains(ValidationRuleSystemMuteAssigment.Validate(world), m => m.Message == Resources.IdOnlyTwoDevicesAllowedSystemMute);
        }
    }
}
