using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a Control handle event has at least one handle assigned to it.
	/// </summary>
	public static class ValidationRuleScheduledControlHandleEvent
	{
		/// <summary>
		/// Validates that a Control handle event has at least one handle assigned to it.
		/// </summary>
		/// <param name="world"> World to Validate</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> Validate(World world)
		{
			List<ValidationMessage> results = new List<ValidationMessage>();
			foreach (ScheduleEvent scheduleEvent in world.ScheduleEvents)
			{
                ControlHandleEvent controlHandleEvent = scheduleEvent as ControlHandleEvent;
				if (controlHandleEvent != null)
				{
                    // A null handle list is treated the same as an empty one.
                    if (controlHandleEvent.ControlHandleList == null || controlHandleEvent.ControlHandleList.Count == 0)
					{
						ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, controlHandleEvent, Resource.IdControlHandleEventMustHaveControlHandles, null, ManualResolver);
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
			DialogController.ShowPropertyDialogFor(message.Entity as ControlHandleEvent);
		}
	}
}
