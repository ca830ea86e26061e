using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a User Audio Input Event has a channel and zone assigned to it.
	/// </summary>
	public static class ValidationRuleScheduledUserAudioInputEvent
	{
		/// <summary>
		/// Validates that a User Audio Input Event has a channel and zone assigned to it.
		/// </summary>
		/// <param name="world"> World to Validate</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> Validate(World world)
		{
			List<ValidationMessage> results = new List<ValidationMessage>();
			foreach (ScheduleEvent scheduleEvent in world.ScheduleEvents)
			{
                UserAudioInputEvent userAudioInputEvent = scheduleEvent as UserAudioInputEvent;
				if (userAudioInputEvent != null)
				{
                    // The channel and zone checks are independent, so an event missing both
                    // reports two errors.
                    if (userAudioInputEvent.InputChannel == null)
					{
						ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, userAudioInputEvent, Resource.IdUserAudioInputEventMustHaveInputChannel, null, ManualResolver);
						results.Add(message);
					}
					
                    if (userAudioInputEvent.ZoneList == null || userAudioInputEvent.ZoneList.Count == 0)
					{
						ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, userAudioInputEvent, Resource.IdUserAudioInputEventMustHaveZone, null, ManualResolver);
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
			DialogController.ShowPropertyDialogFor(message.Entity as UserAudioInputEvent);
		}
	}
}
