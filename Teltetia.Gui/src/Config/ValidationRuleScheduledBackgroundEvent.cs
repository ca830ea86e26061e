using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a BackgroundEvent has audio files assigned to it.
	/// </summary>
	public static class ValidationRuleScheduledBackgroundEvent
	{
		/// <summary>
		/// Validates that a BackgroundEvent has audio files assigned to it.
		/// </summary>
		/// <param name="world"> Universe to Validate</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> Validate(World world)
		{
			List<ValidationMessage> results = new List<ValidationMessage>();
            foreach (ScheduleEvent scheduleEvent in world.ScheduleEvents)
            {
                BackgroundEvent backgroundEvent = scheduleEvent as BackgroundEvent;
                if (backgroundEvent != null)
                {
                    // A null list and an empty list give the same zone message; the source channel
                    // is checked only when zones exist.
                    if (backgroundEvent.BackgroundZoneAssignmentList == null)
                    {
                        ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, backgroundEvent, Resource.IdBackgroundEventMustHaveZones, null, ManualResolver);
                        results.Add(message);
                    }
                    else if (backgroundEvent.BackgroundZoneAssignmentList.Count == 0)
                    {
                        ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, backgroundEvent, Resource.IdBackgroundEventMustHaveZones, null, ManualResolver);
                        results.Add(message);
                    }
                    else if (backgroundEvent.BackgroundZoneAssignmentList[0].BackgroundSourceChannel == null)
                    {
                        ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, backgroundEvent, Resource.IdBackgroundEventMustHaveSourceChannel, null, ManualResolver);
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
			DialogController.ShowPropertyDialogFor(message.Entity as BackgroundEvent);
		}
	}
}
