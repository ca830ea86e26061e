/*
 * Drives the schedule event wizard page by page, and the world dialog's scheduler page, against a
 * fresh project. It then checks the schedule event they build, or the project's state afterwards.
 * The wizard's pages follow from the type picked on its first page. Each test sets that type,
 * steps with MoveNext and asserts the page it reaches, so a change in page order shows up as a
 * failed cast or IsType. Several tests build a WorldPropertyDialog, call SetFormDetail as the
 * dialog does on load, and reach its private members by reflection. Find digs out nested controls
 * that have no accessor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Controls;
using Teltetia.Gui.ScheduleEventWizard;
using Teltetia.Gui.Services;
using Xunit;

namespace Teltetia.Gui.Dialogs.Tests
{
    public class ScheduleEventWizardTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Dialogs.Tests", Guid.NewGuid().ToString("N"));

        public ScheduleEventWizardTests()
        {
            Directory.CreateDirectory(folder);
            EnvironmentService.TeltetiaDocumentsRootDirectory = Path.Combine(folder, "Documents");
            AudioFileService.InitialiseService();
            // The project file lies in this test's folder, with the audio service started on the
            // documents root inside it.
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
        }

        public void Dispose()
        {
            Project.CloseProject();
            AudioFileService.FinaliseService();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void BackgroundEventIsBuiltFromThePagesTheWizardShows()
        {
            using (ScheduleEventWizardDialog wizard = new ScheduleEventWizardDialog())
            {
                wizard.World = Project.Universe.Worlds[0];
                wizard.InitializeWizard();

                // The first page holds the wizard until an event type is chosen.
                Assert.False(wizard.CurrentPage.CanMoveNext);
                ((ScheduleEventPage)wizard.CurrentPage).ScheduleEventType = ScheduleEventType.Background;
                wizard.MoveNext();
                ((DescriptionPage)wizard.CurrentPage).Description = "Morning music";
                wizard.MoveNext();
                EventBehaviourPage behaviour = (EventBehaviourPage)wizard.CurrentPage;
                behaviour.StartTime = new DateTime(1, 1, 1, 7, 30, 0);
                behaviour.FinishTime = new DateTime(1, 1, 1, 9, 0, 0);
                wizard.MoveNext();
                EventOccurencePage occurrence = (EventOccurencePage)wizard.CurrentPage;
                // Nine entries with only index 3 set; the built event must hand back an equal
                // array.
                bool[] mondays = new bool[9];
                mondays[3] = true;
                occurrence.ActiveDaysofWeek = mondays;
                wizard.MoveNext();
                EventTimeFramePage timeFrame = (EventTimeFramePage)wizard.CurrentPage;
                timeFrame.StartDate = new DateTime(2027, 5, 3);
                timeFrame.FinishDate = new DateTime(2027, 6, 30);
                wizard.MoveNext();
                // Five moves from the type page reach the background source page, the last page
                // before Finish.
                Assert.IsType<BackgroundSourcePageSimple>(wizard.CurrentPage);
                wizard.MoveNext();
                Assert.IsType<FinishPage>(wizard.CurrentPage);

                UpdatableBackgroundEvent scheduleEvent = Assert.IsType<UpdatableBackgroundEvent>(wizard.UpdateableScheduleEvent);
                Assert.Equal(ScheduleEventType.Background, scheduleEvent.EventType);
                Assert.Equal("Morning music", scheduleEvent.Description);
                Assert.True(scheduleEvent.Enabled);
                // The date comes from the time frame page, the time of day from the behaviour page.
                Assert.Equal(new DateTime(2027, 5, 3, 7, 30, 0), scheduleEvent.StartDate);
                Assert.Equal(new DateTime(2027, 6, 30, 9, 0, 0), scheduleEvent.FinishDate);
                Assert.True(scheduleEvent.UsingDaysOfWeek);
                Assert.Equal(mondays, scheduleEvent.ActiveDaysOfWeek);
                // No month page was shown, yet the first month is on in the built event.
                Assert.True(scheduleEvent.ActiveMonthsOfYear[0]);
            }
        }

        [Fact]
        public void BackgroundSourcePageOffersTheWorldDialogsInputsAndZonesAndTheEventKeepsThePick()
        {
            World world = Project.Universe.Worlds[0];
            // One zone and a bundle with one active channel, so exactly one source channel and one
            // zone are there to pick.
            world.Zones.Add(new Zone { World = world, Id = 1, Name = "Zone 1", Description = "Zone 1" });
            CobraNetBackgroundInput bundle = new CobraNetBackgroundInput { World = world, Name = "Bundle", Bundle = 1 };
            bundle.InputChannels.Add(new CobraNetAudioInputBundleChannel { CobraNetBackgroundInput = bundle, Name = "Music", BundleChannel = 1, Active = true });
            world.CobraNetBackgroundInputs.Add(bundle);

            // What the world dialog runs as it loads: it wraps the world's zones and CobraNet inputs. It is not
            // disposed: that leaves a disposed audio file tree subscribed to the audio file service, and the next
            // file added there (another test's import) fails.
            WorldPropertyDialog worldDialog = new WorldPropertyDialog(world);
            worldDialog.SetFormDetail();
            using (ScheduleEventWizardDialog wizard = new ScheduleEventWizardDialog())
            {
                // Joined as ScheduleEventWizardCommand joins them.
                wizard.SetControlDetail(worldDialog, world);
                wizard.WorldDialog = worldDialog;
                wizard.World = world;
                wizard.InitializeWizard();
                ((ScheduleEventPage)wizard.CurrentPage).ScheduleEventType = ScheduleEventType.Background;
                // The same five moves as in the test above reach the background source page.
                for (int page = 0; page < 5; page++)
                {
                    wizard.MoveNext();
                }
                BackgroundSourcePageSimple sourcePage = Assert.IsType<BackgroundSourcePageSimple>(wizard.CurrentPage);
                ComboBox sources = Find<ComboBox>(sourcePage);
                ZoneCheckTree zones = Find<ZoneCheckTree>(sourcePage);

                // Exactly one item in the list is an IAudioInputChannel, and it carries the
                // channel's name.
                IAudioInputChannel music = sources.Items.OfType<IAudioInputChannel>().Single();
                Assert.Equal("Music", music.Name);
                sources.SelectedItem = music;
                // Setting the combo and the tree selection is enough, because the event is read
                // straight after with no further page move.
                zones.SelectedZones = new List<IUpdatableZone> { Assert.Single(zones.Zones) };

                UpdatableBackgroundEvent scheduleEvent = Assert.IsType<UpdatableBackgroundEvent>(wizard.UpdateableScheduleEvent);
                UpdatableBackgroundEventSourceZone assigned = Assert.Single(scheduleEvent.BackgroundZoneList);
                Assert.Equal("Zone 1", assigned.Zone.Name);
                // The event holds the very item picked from the list.
                Assert.Same(music, assigned.BackgroundSourceChannel);
            }
        }

        [Fact]
        public void SignageTextAndDurationEditedOnTheSchedulerPageAreAppliedSavedAndReadBack()
        {
            World world = Project.Universe.Worlds[0];
            world.ScheduleEvents.Add(new DigitalSignageEvent { World = world, Description = "Sign", SignageText = "Hello", Duration = 900 });
            // The world dialog fills its scheduler page and hooks it as it does on load (not disposed, as above).
            WorldPropertyDialog worldDialog = new WorldPropertyDialog(world);
            worldDialog.SetFormDetail();
            ScheduleEventControl scheduler = Find<ScheduleEventControl>(worldDialog);
            scheduler.AttachEventHandlers();
            DigitalSignagePanel signage = Find<DigitalSignagePanel>(scheduler);
            signage.Controls.OfType<TextBox>().Single().Text = "Hello world";
            // The text box is the panel's only TextBox; the hours spinner is picked by name among
            // its NumericUpDowns.
            signage.Controls.OfType<NumericUpDown>().Single(spin => spin.Name == "_hoursUpDown").Value = 2;

            // What Apply runs for the schedule, then File > Save and a reopen.
            foreach (UpdatableScheduleEvent scheduleEvent in worldDialog.ScheduleEventList)
            {
                scheduleEvent.Execute();
            }
            // The file name is read before the project is closed, then used to save and to reload.
            string path = Project.CurrentFileName;
            new Teltetia.BusinessLayer.Commands.SaveProjectCommand(path, Project.Universe).Execute();
            Project.CloseProject();
            new Teltetia.BusinessLayer.Commands.LoadProjectCommand(path).Execute();

            DigitalSignageEvent saved = Assert.IsType<DigitalSignageEvent>(Assert.Single(Project.Universe.Worlds[0].ScheduleEvents));
            Assert.Equal("Hello world", saved.SignageText);
            // The event started at 900 seconds, which is 0 hours and 15 minutes. Setting the hours
            // to 2 keeps the minutes, giving 2 * 3600 + 15 * 60 = 8100.
            Assert.Equal(2 * 3600 + 15 * 60, saved.Duration);
        }

        [Fact]
        public void UsingTheNetworkScheduleKeepsTheNetworksSchedulerState()
        {
            World world = Project.Universe.Worlds[0];
            // The world's own scheduler is on, the opposite of the Disabled state the network
            // reports below.
            world.SchedulerEnabled = true;
            WorldPropertyDialog worldDialog = new WorldPropertyDialog(world);
            worldDialog.SetFormDetail();
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            ScheduleEventControl schedule = (ScheduleEventControl)typeof(WorldPropertyDialog).GetField("uxpScheduleEventControl", flags).GetValue(worldDialog);

            // What GetScheduleFromNetwork leaves on a conflict: the network's schedule, its disabled scheduler shown.
            typeof(WorldPropertyDialog).GetField("mRetrievedNetworkSchedule", flags).SetValue(worldDialog, new ScheduleXMLProxy { ScheduleEvents = new List<ScheduleEventXmlProxy>() });
            schedule.SchedulerState = SchedulerStates.Disabled;
            // Schedule Conflict > Use Network Settings.
            typeof(WorldPropertyDialog).GetMethod("OnUserRequestedUseNetworkSchedule", flags).Invoke(worldDialog, new object[] { null, EventArgs.Empty });

            // The network's Disabled state survives and is not reset from the world's enabled
            // flag.
            Assert.Equal(SchedulerStates.Disabled, schedule.SchedulerState);
        }

        [Fact]
        public void NetworkBackgroundEventOnACobraNetInputTakesTheChannelItsZoneListsInTheWorldDialog()
        {
            World world = Project.Universe.Worlds[0];
            Zone zone = new Zone { World = world, Id = 1, Name = "Zone 1", Description = "Zone 1" };
            world.Zones.Add(zone);
            CobraNetBackgroundInput bundle = new CobraNetBackgroundInput { World = world, Name = "Bundle", Bundle = 1 };
            // Channels 1 to 8 are made, so the chosen channel is not simply the first in the
            // bundle.
            for (byte channel = 1; channel <= 8; channel++)
            {
                bundle.InputChannels.Add(new CobraNetAudioInputBundleChannel { CobraNetBackgroundInput = bundle, Name = "Music " + channel, BundleChannel = channel, Active = true });
            }
            // Index 1 is the channel named Music 2, with BundleChannel 2.
            CobraNetAudioInputBundleChannel music = bundle.InputChannels[1];
            world.CobraNetBackgroundInputs.Add(bundle);
            // The zone lists only this channel as a background source.
            zone.BackgroundChannels.Add(ZoneBackgroundChannelCollection.CreateZoneBackgroundSourceEntity(music));
            BackgroundEvent onTheNetwork = new BackgroundEvent { World = world, Description = "Morning music" };
            onTheNetwork.BackgroundZoneAssignmentList.Add(new BackgroundEventSourceZone(zone, music));

            // As Schedule Conflict > Use Network Settings reads the network's event, the world dialog open.
            WorldPropertyDialog worldDialog = new WorldPropertyDialog(world);
            // The dialog is registered as the world's open view while the event is read, and it is
            // removed in finally so no later test finds it.
            DialogController.OpenViews[world] = worldDialog;
            try
            {
                worldDialog.SetFormDetail();
                // The proxy's single assignment must come out as exactly one zone assignment.
                UpdatableBackgroundEventSourceZone assigned = Assert.Single(new UpdatableBackgroundEvent(world, new BackgroundEventXmlProxy(onTheNetwork)).BackgroundZoneList);
                // The world dialog's Apply refuses a channel its zone does not list.
                Assert.Contains(assigned.BackgroundSourceChannel, assigned.Zone.BackgroundChannels);
            }
            finally
            {
                DialogController.OpenViews.Remove(world);
            }
        }

        /// <summary>
        /// Searches depth-first: a direct child of type T wins, otherwise each child's subtree is
        /// searched in order, and null is returned if none matches.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            // FirstOrDefault stops at the first subtree that yields a match, so later subtrees are
            // not searched.
            return parent.Controls.OfType<T>().FirstOrDefault()
                ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(found => found != null);
        }

        [Fact]
        public void ChoosingAnotherTypeReplacesTheTypePagesAndKeepsTheFinishPageLast()
        {
            using (ScheduleEventWizardDialog wizard = new ScheduleEventWizardDialog())
            {
                wizard.World = Project.Universe.Worlds[0];
                wizard.InitializeWizard();
                ScheduleEventPage choice = (ScheduleEventPage)wizard.CurrentPage;
                choice.ScheduleEventType = ScheduleEventType.Background;
                // The second choice replaces the first, so no background pages are left in the
                // sequence.
                choice.ScheduleEventType = ScheduleEventType.DigitalSignage;

                for (int page = 0; page < 5; page++)
                {
                    wizard.MoveNext();
                }
                // Five moves now land on the signage page, where the background source page stood.
                Assert.IsType<DigitalSignagePage>(wizard.CurrentPage);
                ((DigitalSignagePage)wizard.CurrentPage).SignageText = "Welcome";
                wizard.MoveNext();
                // The zone page follows, and Finish stays last.
                Assert.IsType<ZonePage>(wizard.CurrentPage);
                wizard.MoveNext();
                Assert.IsType<FinishPage>(wizard.CurrentPage);

                UpdatableDigitalSignageEvent scheduleEvent = Assert.IsType<UpdatableDigitalSignageEvent>(wizard.UpdateableScheduleEvent);
                Assert.Equal("Welcome", scheduleEvent.SignageText);
            }
        }

        [Fact]
        public void AnAnnouncementChosenAfterAUserAudioInputGetsItsAudioFileAndPriorityPages()
        {
            using (ScheduleEventWizardDialog wizard = new ScheduleEventWizardDialog())
            {
                wizard.World = Project.Universe.Worlds[0];
                wizard.InitializeWizard();
                ScheduleEventPage choice = (ScheduleEventPage)wizard.CurrentPage;
                choice.ScheduleEventType = ScheduleEventType.UserAudioInput;
                // Choosing an announcement after a user audio input must still bring in the
                // announcement pages.
                choice.ScheduleEventType = ScheduleEventType.RecordedAnnouncement;

                for (int page = 0; page < 5; page++)
                {
                    wizard.MoveNext();
                }
                // After the five shared moves come the zone page, the audio file list page and the
                // priority page, then Finish.
                Assert.IsType<ZonePage>(wizard.CurrentPage);
                wizard.MoveNext();
                Assert.IsType<WaveListCreationPage>(wizard.CurrentPage);
                wizard.MoveNext();
                Assert.IsType<RecordedAnnouncementPriorityPage>(wizard.CurrentPage);
                wizard.MoveNext();
                Assert.IsType<FinishPage>(wizard.CurrentPage);
            }
        }
    }
}
