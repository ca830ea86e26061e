/*
 * Exercises Windows Forms panels, dialogs, live controllers and small helpers from the GUI layer.
 * Each test builds its model objects by hand and checks what a control reads from them or writes
 * back to them. Most tests need no project. Those that call Project.NewProject first make a unique
 * folder under the temp path, then close the project and delete the folder in a finally block, so
 * a failed assertion leaves no open project for the next test. Where a test attaches a panel's
 * event handlers, it releases them in the same kind of finally block. The private Descendants
 * helper walks nested controls, so a test can reach a child control by type or name without
 * knowing the layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Gui.Wizards;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Metering;
using Xunit;

namespace Teltetia.Gui.Controls.Tests
{
    /// <summary>
    /// The class holds no constructor or fields, so each test sets up and tears down whatever
    /// project or service it uses on its own.
    /// </summary>
    public class ControlsTests
    {
        [Fact]
        public void AmplifierInputChannelCarriesTheModelValuesThereAndBack()
        {
            // Channel 3 has a trim of -4.5 and one active EQ band with a gain of -3, which gives
            // known values to follow through ConvertFrom and back through CopyTo.
            DeviceAudioInputChannel model = new DeviceAudioInputChannel
            {
                ChannelNumber = 3,
                Name = "Lectern",
                InputGainTrim = -4.5,
                PhantomPower = true,
                FinalLevelTrim = 2,
                CompLimiterEnabled = true
            };
            model.BiquadEqs.Add(new DeviceBiquadEq { Frequency = 1000, Gain = -3, Q = 0.7, IsActive = true });

            // ConvertFrom builds the screen-side channel, and the model's ChannelNumber comes out
            // as ChannelId.
            AmplifierInputChannel screen = AmplifierInputChannel.ConvertFrom(model);
            Assert.Equal(3, screen.ChannelId);
            Assert.Equal(-4.5, screen.InputGainTrim);
            Assert.True(screen.PhantomPower);
            Assert.Single(screen.BiquadEqs);

            // An edit on the screen reaches the model only through CopyTo, onto the model's own EQ objects.
            screen.InputGainTrim = 6;
            // The EQ edit goes to the screen's own band object. The next assertion shows the
            // model's band still reads -3, so ConvertFrom did not hand over the model's band
            // objects.
            screen.BiquadEqs[0].Gain = 4;
            Assert.Equal(-3, model.BiquadEqs[0].Gain);

            // The model's band is kept here so that, after CopyTo, Assert.Same can show the new
            // values were written into that same object rather than into a replacement.
            DeviceBiquadEq eq = model.BiquadEqs[0];
            AmplifierInputChannel.CopyTo(screen, model);
            Assert.Equal(6, model.InputGainTrim);
            Assert.Same(eq, model.BiquadEqs[0]);
            Assert.Equal(4, model.BiquadEqs[0].Gain);
            // Fields that were not edited on the screen (frequency, name and the
            // compressor-limiter flag) keep their model values after the copy.
            Assert.Equal(1000, model.BiquadEqs[0].Frequency);
            Assert.Equal("Lectern", model.Name);
            Assert.True(model.CompLimiterEnabled);
        }

        [Fact]
        public void VoIPToneControllerSendsTheLineToneSettingsForTheLineAsked()
        {
            // The controller reads its values from the VoIP1LineLiveControl assigned to
            // LiveControl. Each property gets a distinct value, so a swapped field would show in
            // the block.
            VoIP1TonesLiveController controller = new VoIP1TonesLiveController();
            controller.LiveControl = new VoIP1LineLiveControl
            {
                CallProgressToneLevel = -12.5f,
                DtmfOnTime = 80,
                DtmfOffTime = 60,
                LocalDtmfLevel = -6f,
                LocalDtmfMute = true,
                OutOfBandDtmfEnable = true,
                OutOfBandDtmfPayload = 101
            };
            // The last argument, 2, comes back from GetLiveControlChannel, and the controller must
            // not report multi-channel control.
            controller.SetControlDeviceTypeForLiveControl(1, new DeviceTypeId(DeviceType.VI6, 4), 2);

            Assert.Equal(2, controller.GetLiveControlChannel());
            Assert.False(controller.MultiChannelControl);

            // The block is requested for 1 and must be the line-tones type. The integer timings
            // and payload arrive as unsigned values, and OutOfBandDtmfPayload is carried into
            // OutOfBandDtmfPayloadType.
            ConfigBlockVoIP1LineTones block = Assert.IsType<ConfigBlockVoIP1LineTones>(controller.GetLiveControlConfigBlock(1));
            Assert.Equal(-12.5f, block.CallProgressToneLevel);
            Assert.Equal(80u, block.DtmfOnTime);
            Assert.Equal(60u, block.DtmfOffTime);
            Assert.Equal(-6f, block.LocalDtmfLevel);
            Assert.True(block.LocalDtmfMute);
            Assert.True(block.OutOfBandDtmfEnable);
            Assert.Equal(101u, block.OutOfBandDtmfPayloadType);
        }

        [Fact]
        public void AGCLiveControlSendsBackTheLimiterThresholdAndNoiseFloorMinimumTheDeviceGave()
        {
            // LayoutControl is given the VI8 AGC limits before any device type or block is loaded.
            LiveCtrlAGCDynamics control = new LiveCtrlAGCDynamics();
            control.AGCDynamicsControl.LayoutControl(VI8Limits.AGCDynamics);
            control.SetControlDeviceTypeForLiveControl(1, new DeviceTypeId(DeviceType.VI8, 1), 1);
            AGCDynamics agc = Manager.VI8.CreateAGCDynamics();
            // Every argument except the limiter threshold (-6) and the noise floor minimum (-80)
            // is copied from a default AGCDynamics, so those two distinct values are the ones the
            // round trip checks.
            control.SetLiveControl(new ConfigBlockAGCDynamics(true, agc.ThresholddBFullScale, agc.NoiseFloorSensitivitydB, agc.TargetLeveldBFullScale,
                agc.HoldTimeSamples, agc.MaximumRateSamples, agc.MaximumGainChangedB, agc.MaximumGainChangedBNegative, -6f, agc.LimiterEnable,
                agc.VoicingSwitch, -80f, DeviceType.VI8, 1, 1, true));

            // The block built back from the control must carry -6 and -80 unchanged.
            ConfigBlockAGCDynamics block = Assert.IsType<ConfigBlockAGCDynamics>(control.GetLiveControlConfigBlock(1));
            Assert.Equal(-6f, block.LimiterThresholdLinear);
            Assert.Equal(-80f, block.NoiseFloorMinimumdBFullScale);
        }

        [Fact]
        public void CallActionWizardKeepsTheIdOfAnInputsCallActionAndNumbersNewOnesFrom1001()
        {
            // This is the input that already owns action 1007 through an existing proxy.
            DeviceControlInput served = new DeviceControlInput();
            CallActionProxy existing = new CallActionProxy(new CallAction { ActionId = 1007, ControlInput = served },
                new VirtualControlInputLogicEventProxy(served, false), false);
            List<CallActionProxy> existingActions = new List<CallActionProxy> { existing };

            // For its own input, the existing id 1007 is kept. For an input with no action, the
            // lowest free id from 1001 is taken: with 1007 used that is 1001, and with 1001, 1002
            // and 1007 used it is 1003.
            Assert.Equal(1007, CallActionWizard.ComputeActionId(served, new[] { 1007 }, existingActions));
            Assert.Equal(1001, CallActionWizard.ComputeActionId(new DeviceControlInput(), new[] { 1007 }, existingActions));
            Assert.Equal(1003, CallActionWizard.ComputeActionId(new DeviceControlInput(), new[] { 1001, 1002, 1007 }, existingActions));
        }

        [Fact]
        public void TheVirtualControlPanelOfAVoIP1AndAPOTS1AddsInputs()
        {
            // The world is given one emergency page code before either panel is set up.
            World world = new World();
            world.EmergencyPageCodes.Add(new EmergencyPageCode { World = world });
            // The same checks run for a VoIP1 and for a POTS1, and each panel is given that
            // device's own control inputs.
            foreach (TelcoDevice device in new TelcoDevice[] { new VoIP1 { World = world }, new POTS1 { World = world } })
            {
                DeviceVirtualControlInputPanel panel = new DeviceVirtualControlInputPanel();
                panel.SetControlDetail(device, device.ControlInputs);
                Assert.True(panel.CanAddControlInput);
                Assert.True(panel.CanEnableWizard);
            }
        }

        [Fact]
        public void NurseCallRuleTreeHandsBackEachRuleOnceWhenItsGroupsAreReadTwice()
        {
            NurseCallGroup group = new NurseCallGroup { Name = "Ward" };
            group.Rules.Add(new NurseCallRule { Name = "Bed 1" });
            NurseCallRuleTree tree = new NurseCallRuleTree();
            // The tree is loaded with one group holding one rule, under a RaulandResponder
            // protocol definition.
            tree.SetControlDetail(new World(), new List<NurseCallGroup> { group }, new NurseCallProtocolDefinition(NurseCallProtocol.RaulandResponder));

            // The groups are read once and the result is discarded, then read again. The second
            // result must still hold one group with one rule, not a doubled rule list.
            tree.SetEntityDetail();
            List<NurseCallGroup> groups = tree.SetEntityDetail();

            Assert.Equal("Bed 1", Assert.Single(Assert.Single(groups).Rules).Name);
        }

        [Fact]
        public void TheCardsAndLinesOfANewVoIP1PassTheirDialogsChecks()
        {
            // The VoIP1 comes from Manager.VoIP1.Create, and its cards and lines are checked as
            // the manager made them.
            VoIP1 voip1 = Manager.VoIP1.Create();
            foreach (DeviceEntity entity in voip1.Cards.Cast<DeviceEntity>().Concat(voip1.Lines))
            {
                // Each entity gets a fresh panel: the card panel for a VoIP1Card, the line panel
                // otherwise.
                BaseTelcoDeviceEntityPanel panel = entity is VoIP1Card ? (BaseTelcoDeviceEntityPanel)new VoIP1CardPanel() : new VoIP1LinePanel();
                panel.LayoutControl();
                panel.SetControlDetail(entity);
                // Each panel is laid out, filled and shown as enabled before PerformValidation,
                // whose result must be empty.
                panel.ShowOrHideDisabledPanel(false);
                Assert.Empty(panel.PerformValidation());
            }
        }

        [Fact]
        public void AmplifierConfigPanelInAOneToOneFailoverModeShowsItsFailoverTicksAndKeepsAChange()
        {
            // Channel 1 is already marked for failover and channel 2 is not.
            List<AmplifierOutputChannel> channels = new List<AmplifierOutputChannel>
            {
                new AmplifierOutputChannel { ChannelId = 1, Failover = true },
                new AmplifierOutputChannel { ChannelId = 2 }
            };
            DeviceAmplifierConfigPanel panel = new DeviceAmplifierConfigPanel();
            panel.SetControlDetail(new World(), new DeviceTypeId(DeviceType.VA2060, 1), channels, AmplifierFailoverMode.One2One);

            // Row 0 of the panel's grid must show channel 1's failover tick.
            Assert.True(panel.GetFailoverCheckBoxValue(0));
            Assert.True(panel.IsAnyFailoverChannelSelected());

            // Unticking row 0 through the grid view writes back into channels[0], the same list
            // the panel was given, and leaves no failover channel selected.
            panel.FailoverColumn.View.SetRowCellValue(0, panel.FailoverColumn, false);
            Assert.False(channels[0].Failover);
            Assert.False(panel.IsAnyFailoverChannelSelected());
        }

        [Fact]
        public void AmplifierConfigPanelKeepsTheAssignmentRowOfAGroupWhenAnEmergencyZoneChanges()
        {
            // A real project is opened because the panel is given the project's first world.
            string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Controls.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            DeviceAmplifierConfigPanel panel = new DeviceAmplifierConfigPanel();
            try
            {
                // Both channels are on Group1, so the assignment grid shows a single row for that
                // group.
                List<AmplifierOutputChannel> channels = new List<AmplifierOutputChannel>
                {
                    new AmplifierOutputChannel { ChannelId = 1, OutputChannelType = AudioOutputChannelTypes.Group1 },
                    new AmplifierOutputChannel { ChannelId = 2, OutputChannelType = AudioOutputChannelTypes.Group1 }
                };
                panel.SetControlDetail(Project.Universe.Worlds[0], new DeviceTypeId(DeviceType.VA2060, 1), channels, AmplifierFailoverMode.Standalone);
                // Attaching the static handlers lets the emergency zone command reach the panel.
                // They are released in the finally block so the panel is not left subscribed after
                // the test.
                panel.AttachStaticEventHandlers();
                Assert.Equal(1, panel.BottomGridView.DataRowCount);

                // Running the command on a new emergency zone must neither add nor drop the
                // group's row.
                UpdateEmergencyZoneCommand.Execute(new EmergencyZone());
                Assert.Equal(1, panel.BottomGridView.DataRowCount);
            }
            finally
            {
                panel.ReleaseStaticEventHandlers();
                Project.CloseProject();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DiagnosticRecordingIntoALogFolderThatCannotBeWrittenLeavesTheRecordButtonStopped()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Controls.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            // The project's log folder swapped for one in which no file can be made.
            string logs = Path.GetDirectoryName(Path.GetFullPath(Project.LogPath));
            Directory.Delete(logs, true);
            // A symbolic link to /proc takes the folder's place. This runs the ln tool, so it
            // needs a host where that tool exists.
            System.Diagnostics.Process.Start("ln", "-s /proc \"" + logs + "\"").WaitForExit();
            Form form = new Form();
            // The panel is hosted in a form that is later shown, with a VA2060 added to the first
            // world as its device.
            DeviceDiagnosticPanel panel = new DeviceDiagnosticPanel { Device = Manager.VA2060.Add(Project.Universe.Worlds[0]) };
            form.Controls.Add(panel);
            // Closes a message box that the recording shows, so that it cannot hold the test.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            // The Windows Forms timer ticks on the UI thread, so it keeps running while a message
            // box's modal loop pumps messages. On each tick it closes every open form except the
            // host.
            closer.Tick += (sender, e) =>
            {
                foreach (Form message in Application.OpenForms.Cast<Form>().Where(shown => shown != form).ToArray())
                {
                    message.Close();
                }
            };
            try
            {
                form.Show();
                // NetworkSecurityVerified is called on the panel before the record button is
                // clicked.
                panel.NetworkSecurityVerified();
                closer.Start();
                // The record button is found by name anywhere under the panel, through
                // Descendants.
                Button record = Descendants(panel).OfType<Button>().Single(button => button.Name == "recordingButton");

                record.PerformClick();

                // After the click, the button must be left showing image 0, the stopped state the
                // test expects.
                Assert.Equal(0, record.ImageIndex);
            }
            finally
            {
                closer.Dispose();
                form.Dispose();
                // File.Delete removes the link that stood in for the log folder, before the
                // project is closed and the temp folder is deleted.
                File.Delete(logs);
                Project.CloseProject();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void VI8ValidationKeepsTheEventOfAnInputWhoseChannelDetectsSignalByVox()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Controls.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            try
            {
                // Channel 0 detects signal by vox, and control input 0 is given a SystemMute
                // event.
                VI8 vi8 = Manager.VI8.Add(Project.Universe.Worlds[0]);
                vi8.InputChannels[0].SignalPresent = SignalPresentMode.Vox;
                vi8.ControlInputs[0].AssignEvent(LogicInputEventType.SystemMute, null);
                DeviceVI8ControlPanel panel = new DeviceVI8ControlPanel();
                // The input channels are handed to the panel before SetFormDetail loads the
                // device.
                panel.InputChannels = vi8.InputChannels;
                panel.SetFormDetail(vi8);

                // After validation, input 0 must keep SystemMute and input 1 must read
                // SignalPresent.
                panel.ValidateFormDetails();
                Assert.Equal(LogicInputEventType.SystemMute, panel.ControlInputs[0].InputEventType);
                Assert.Equal(LogicInputEventType.SignalPresent, panel.ControlInputs[1].InputEventType);
            }
            finally
            {
                Project.CloseProject();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void VirtualInputsPanelSavesBackTheLogicLevelAndActiveStateOfAnInput()
        {
            // The LSI sits in a bare world and has one virtual input with both a logic level and
            // an active state set.
            LSI lsi = new LSI { World = new World() };
            lsi.VirtualInputs.Add(new LSIInput
            {
                InputType = LSIInputType.Virtual,
                Channel = 1,
                Name = "Fire door",
                LogicLevel = DigitalControlInputThresholdLevels.ContactClosure,
                ActiveState = LSIInputActiveLogicStates.High
            });
            VirtualInputsPanel panel = new VirtualInputsPanel();
            panel.SetControlDetail(lsi);

            // SetEntityDetail writes the panel's rows back to the LSI. The list must still hold
            // exactly one input, with both values as they were given.
            panel.SetEntityDetail();

            LSIInput saved = Assert.Single(lsi.VirtualInputs);
            Assert.Equal(DigitalControlInputThresholdLevels.ContactClosure, saved.LogicLevel);
            Assert.Equal(LSIInputActiveLogicStates.High, saved.ActiveState);
        }

        [Fact]
        public void ViewSorterOrdersNumbersByValueAndTextWithoutCase()
        {
            // As text, "10" sorts before "2", so a negative result for two against ten shows that
            // column 0 is compared by value.
            ListViewItem two = new ListViewItem(new[] { "2", "beta" });
            ListViewItem ten = new ListViewItem(new[] { "10", "Alpha" });
            ViewSorter sorter = new ViewSorter();

            Assert.True(sorter.Compare(two, ten) < 0);
            // Descending reverses the sign of the same comparison.
            sorter.Order = SortOrder.Descending;
            Assert.True(sorter.Compare(two, ten) > 0);
            sorter.Order = SortOrder.Ascending;
            // Column 1 holds text, so Alpha must sort before beta.
            sorter.SortColumn = 1;
            Assert.True(sorter.Compare(ten, two) < 0);
        }

        [Fact]
        public void POTSLineMeteringArrivesAsTheTelcoLineTypes()
        {
            // Each POTS1 line metering value, cast to the shared metering type, must equal the
            // matching telco line value.
            Assert.Equal(MeteringDataTypes.TelcoLineReady, (MeteringDataTypes)POTS1MeteringDataTypes.POTS1LineReady);
            Assert.Equal(MeteringDataTypes.POTSLineCurrent, (MeteringDataTypes)POTS1MeteringDataTypes.POTS1LineCurrent);
        }

        [Fact]
        public void DelayTableKeepsItsTimeWhenItsUnitBecomesMetres()
        {
            // As a property dialog loads an output channel: the stored time first, then its unit.
            var table = new Teltetia.Gui.Controls.DspControls.DelayTable { DelayTime = 300 };
            // Setting the unit after the time must leave the stored 300 as it was.
            table.DelayUnit = DelayTableUnit.Metres;

            Assert.Equal(300, table.DelayTime);
        }

        [Fact]
        public void SmoothingChartPointsSmoothsThePinkNoiseReadings()
        {
            // As the impedance monitoring panel builds them: no general impedance, pink-noise readings.
            List<ImpedanceChartDataPoint> points = new List<ImpedanceChartDataPoint>
            {
                new ImpedanceChartDataPoint(100, 0, 8, 0, 0),
                new ImpedanceChartDataPoint(200, 0, 4, 0, 0),
                new ImpedanceChartDataPoint(400, 0, 2, 0, 0)
            };

            // The list is smoothed in place. The end points keep their readings of 8 and 2, and
            // the middle point moves from 4 to about 5. That is not the plain mean of 14/3, so the
            // test checks a range around 5.
            ImpedanceChartDataPoint.SmoothDataPoints(points);

            Assert.Equal(8, points[0].PinkNoiseTestSmoothImpedance);
            Assert.InRange(points[1].PinkNoiseTestSmoothImpedance, 4.9f, 5.1f);
            Assert.Equal(2, points[2].PinkNoiseTestSmoothImpedance);
        }

        [Fact]
        public void ControlHandlePanelFollowsAHandleIntoAndOutOfItsInputSource()
        {
            World world = new World();
            // The handle is added straight to the world's list, not through the manager.
            ControlHandle handle = new ControlHandle { Name = "Bell", World = world };
            world.ControlHandles.Add(handle);
            ControlHandleSelectionPanel panel = new ControlHandleSelectionPanel { ControlHandleType = ControlHandleInputSource.SchedulerVTP };
            panel.World = world;
            // The event handlers are attached so that the manager's input source changes reach the
            // panel, and they are released in the finally block.
            panel.AttachEventHandlers();
            try
            {
                Manager.ControlHandle.ChangeControlHandleInputSource(handle, ControlHandleInputSource.SchedulerVTP);
                // Setting SelectedControlHandles keeps only handles whose input source matches the
                // panel's SchedulerVTP type. The handle is kept at first, and after it moves to
                // ControlInput the same assignment gives an empty selection.
                panel.SelectedControlHandles = new List<ControlHandle> { handle };
                Assert.Same(handle, Assert.Single(panel.SelectedControlHandles));

                Manager.ControlHandle.ChangeControlHandleInputSource(handle, ControlHandleInputSource.ControlInput);
                panel.SelectedControlHandles = new List<ControlHandle> { handle };
                Assert.Empty(panel.SelectedControlHandles);
            }
            finally
            {
                panel.ReleaseEventHandlers();
            }
        }

        [Fact]
        public void ControlHandlePanelListsAnAddedHandleOnlyUnderItsOwnWorldAndInputSource()
        {
            World world = new World();
            World otherWorld = new World();
            ControlHandleSelectionPanel panel = new ControlHandleSelectionPanel { ControlHandleType = ControlHandleInputSource.SchedulerVTP };
            panel.World = world;
            ControlHandleSelectionPanel panelWithoutWorld = new ControlHandleSelectionPanel();
            panel.AttachEventHandlers();
            panelWithoutWorld.AttachEventHandlers();
            try
            {
                // A handle whose input source is left unset is added to the panel's own world. It
                // adds no node there, and the panel with no world gets none either.
                Manager.ControlHandle.AddControlHandleToWorld(world, new ControlHandle { Name = "Bell", World = world });
                Assert.Equal(0, panel.Nodes.Count);
                Assert.Equal(0, panelWithoutWorld.Nodes.Count);

                // A SchedulerVTP handle added to another world must not show in this panel.
                Manager.ControlHandle.AddControlHandleToWorld(otherWorld, new ControlHandle { Name = "Chime", World = otherWorld, InputSource = ControlHandleInputSource.SchedulerVTP });
                Assert.Equal(0, panel.Nodes.Count);
            }
            finally
            {
                panel.ReleaseEventHandlers();
                panelWithoutWorld.ReleaseEventHandlers();
            }
        }

        [Fact]
        public void ControlHandlePanelGivenAnotherWorldShowsOnlyThatWorldsHandles()
        {
            World north = new World { Name = "North" };
            World south = new World { Name = "South" };
            north.ControlHandles.Add(new ControlHandle { Name = "Bell", World = north, InputSource = ControlHandleInputSource.SchedulerVTP });
            south.ControlHandles.Add(new ControlHandle { Name = "Chime", World = south, InputSource = ControlHandleInputSource.SchedulerVTP });
            ControlHandleSelectionPanel panel = new ControlHandleSelectionPanel { ControlHandleType = ControlHandleInputSource.SchedulerVTP };

            // Switching the world from north to south must rebuild the tree: one root tagged with
            // south, holding only its Chime handle.
            panel.World = north;
            panel.World = south;

            DevExpress.XtraTreeList.Nodes.TreeListNode root = Assert.Single(panel.Nodes);
            Assert.Same(south, root.Tag);
            Assert.Equal("Chime", ((ControlHandleSelectionPanel.ControlHandleNode)Assert.Single(root.Nodes).Tag).ControlHandle.Name);
        }

        [Fact]
        public void AudioFileElementPanelListsEachFileOnceWhenItsDetailIsSetAgain()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Controls.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The documents root points into the temp folder before the project and the audio file
            // service start.
            EnvironmentService.TeltetiaDocumentsRootDirectory = folder;
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            // The service is restarted after the project opens, then reloaded from the project's
            // audio files once the chime has been added.
            AudioFileService.FinaliseService();
            AudioFileService.InitialiseService();
            AudioFileElementPanel panel = new AudioFileElementPanel();
            try
            {
                AudioFile chime = new AudioFile { AudioFileType = AudioFileTypes.RecordedAnnouncement, FilenameAndRelativePath = "\\Recorded\\chime.wav" };
                Project.Universe.AudioFiles.Add(chime);
                AudioFileService.ResetAudioFileStatesAndLoadAudioFileInformationFromDB();
                NurseCallSequenceElement element = new NurseCallSequenceElement { ElementType = NurseCallElementType.AudioFile, AudioFile = chime };

                // The same element is set twice, as it would be when a panel is reopened on it.
                panel.SetControlDetail(new NurseCallRule(), element);
                panel.SetControlDetail(new NurseCallRule(), element);

                // The combo box must hold one entry, selected as the service's status object for
                // the chime, and the element must still point at the chime itself.
                ComboBox list = panel.Controls.OfType<ComboBox>().Single();
                Assert.Single(list.Items);
                Assert.Same(AudioFileService.GetAudioFileStatus(chime), list.SelectedItem);
                Assert.Same(chime, element.AudioFile);
            }
            finally
            {
                panel.ReleaseEventHandlers();
                AudioFileService.FinaliseService();
                Project.CloseProject();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ZoneListPasteMarksTheWorldChangedEnablesEditingAndTakesAZoneWhoseCategoryWasDeleted()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Controls.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            EnvironmentService.TeltetiaDocumentsRootDirectory = folder;
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
            AudioFileService.InitialiseService();
            try
            {
                World world = Project.Universe.Worlds[0];
                // A Foyer category is added to the world before the dialog opens, so the dialog's
                // own category list has it.
                world.ZoneCategories.Add(new Category { Name = "Foyer", World = world });
                // The world dialog as it opens on a world without zones; it is not disposed, as the clipboard tests say.
                WorldPropertyDialog worldDialog = new WorldPropertyDialog(world);
                worldDialog.SetFormDetail();
                ZoneCreationControl zones = Descendants(worldDialog).OfType<ZoneCreationControl>().Single();
                ZoneList list = Descendants(zones).OfType<ZoneList>().Single();
                bool modified = false;
                zones.AfterModified += (sender, e) => modified = true;

                // Paste from the zone list's context menu.
                ClipboardService.SetData(new List<UpdatableZone> { new UpdatableZone { Name = "Lobby", ZoneCategory = worldDialog.ZoneCategories[world].Single(category => category.Name == "Foyer") } });
                list.ContextMenuStrip.Items[2].PerformClick();

                // The paste must raise AfterModified and enable the second panel of the split
                // container.
                Assert.True(modified);
                Assert.True(Descendants(zones).OfType<SplitContainer>().Single().Panel2.Enabled);

                // The pasted zone's category deleted, then the zone copied and pasted from the same menu.
                Assert.NotEqual(IntPtr.Zero, list.Handle);
                // The pasted zone is selected for both the category delete and the copy that
                // follow.
                list.Items[0].Selected = true;
                list.ContextMenuStrip.Items[4].PerformClick();
                list.ContextMenuStrip.Items[1].PerformClick();
                // The selection is cleared before pasting again, and the list must then hold the
                // first zone and its pasted copy.
                list.Items[0].Selected = false;
                list.ContextMenuStrip.Items[2].PerformClick();
                Assert.Equal(2, list.Items.Count);
            }
            finally
            {
                AudioFileService.FinaliseService();
                Project.CloseProject();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void RestrictedScheduleEventDetailLocksTheSignageSettings()
        {
            // The detail control is built with no event loaded, and its signage panel is found
            // among its descendants.
            ScheduleEventDetailControl detail = new ScheduleEventDetailControl();
            try
            {
                DigitalSignagePanel signage = Descendants(detail).OfType<DigitalSignagePanel>().Single();
                TextBox text = signage.Controls.OfType<TextBox>().Single();
                CheckBox forever = signage.Controls.OfType<CheckBox>().Single();
                List<NumericUpDown> spinners = signage.Controls.OfType<NumericUpDown>().ToList();

                // Restricted is set first, and the duration changes that follow must not enable
                // the signage controls again.
                detail.Restricted = true;
                // As a timed event is shown after a forever one.
                signage.Duration = 0;
                signage.Duration = 5400;
                Assert.False(text.Enabled);
                Assert.False(forever.Enabled);
                Assert.All(spinners, spinner => Assert.False(spinner.Enabled));

                // Lifting the restriction must enable the text box and every spinner again. The
                // forever box is not checked at this step.
                detail.Restricted = false;
                Assert.True(text.Enabled);
                Assert.All(spinners, spinner => Assert.True(spinner.Enabled));
            }
            finally
            {
                detail.ReleaseEventHandlers();
            }
        }

        /// <summary>
        /// Yields every control below parent, depth first, each child before its own children. The
        /// walk is lazy, so it reads the control tree as it stands when the result is enumerated.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in Descendants(child))
                    yield return grandchild;
            }
        }
    }
}
