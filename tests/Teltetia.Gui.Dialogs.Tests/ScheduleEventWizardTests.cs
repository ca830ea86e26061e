using System;
using System.IO;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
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
                bool[] mondays = new bool[9];
                mondays[3] = true;
                occurrence.ActiveDaysofWeek = mondays;
                wizard.MoveNext();
                EventTimeFramePage timeFrame = (EventTimeFramePage)wizard.CurrentPage;
                timeFrame.StartDate = new DateTime(2027, 5, 3);
                timeFrame.FinishDate = new DateTime(2027, 6, 30);
                wizard.MoveNext();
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
                Assert.True(scheduleEvent.ActiveMonthsOfYear[0]);
            }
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
                choice.ScheduleEventType = ScheduleEventType.DigitalSignage;

                for (int page = 0; page < 5; page++)
                {
                    wizard.MoveNext();
                }
                Assert.IsType<DigitalSignagePage>(wizard.CurrentPage);
                ((DigitalSignagePage)wizard.CurrentPage).SignageText = "Welcome";
                wizard.MoveNext();
                Assert.IsType<ZonePage>(wizard.CurrentPage);
                wizard.MoveNext();
                Assert.IsType<FinishPage>(wizard.CurrentPage);

                UpdatableDigitalSignageEvent scheduleEvent = Assert.IsType<UpdatableDigitalSignageEvent>(wizard.UpdateableScheduleEvent);
                Assert.Equal("Welcome", scheduleEvent.SignageText);
            }
        }
    }
}
