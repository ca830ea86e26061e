using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a recorded announcement event has audio files and zones assigned to it.
	/// </summary>
	public static class ValidationRuleScheduledRecordedAnnouncementEvent
	{
		/// <summary>
		/// Validates that a recorded announcement event has audio files and zones assigned to it.
		/// </summary>
		/// <param name="world"> World to Validate</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> Validate(World world)
		{
			List<ValidationMessage> results = new List<ValidationMessage>();
			foreach (ScheduleEvent scheduleEvent in world.ScheduleEvents)
			{
                RecordedAnnouncementEvent recordedAnnouncementEvent = scheduleEvent as RecordedAnnouncementEvent;
				if (recordedAnnouncementEvent != null)
				{
                    // The zone and audio checks are independent, so one event can give both
                    // messages.
                    if (recordedAnnouncementEvent.ZoneList == null || recordedAnnouncementEvent.ZoneList.Count == 0)
					{
						ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, recordedAnnouncementEvent, Resource.IdRecordedAnnouncementEventMustHaveZones, null, ManualResolver);
						results.Add(message);
					}
					
					// A null announcement list counts as empty.
					if (recordedAnnouncementEvent.AnnouncementList == null || recordedAnnouncementEvent.AnnouncementList.Count == 0)
					{
						ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, recordedAnnouncementEvent, Resource.IdRecordedAnnouncementEventMustHaveAudioFiles, null, ManualResolver);
						results.Add(message);
					}
				}
			}
			return results;
		}
		/// <summary>
		/// Method to handle mouse-click on validation message
		/// </summary>
		/// <param name="message"> Message that calls for action</param>
		public static void ManualResolver(ValidationMessage message)
		{
			DialogController.ShowPropertyDialogFor(message.Entity as RecordedAnnouncementEvent);
		}
	}
}
