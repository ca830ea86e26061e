using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a PageCodes that is intended for recorded announcements has a corresponding MS1.
	/// </summary>
	public static class ValidationRulePageCodeWithRecordedAnnouncementRequiresMS1
	{
		/// <summary>
		/// Validates that a PageCodes that is intended for recorded announcements has a corresponding MS1.
		/// </summary>
		/// <param name="world"> World to Validate</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> Validate(World world)
		{
			List<ValidationMessage> results = new List<ValidationMessage>();
			foreach (PageCode pageCode in world.PageCodes)
			{
                // The check uses the page code's own World rather than the world being validated,
                // and one message is added per affected page code, so several page codes in a
                // world without MS1s each report it.
                if (pageCode.IsRecordedAnnouncement && (pageCode.World.MS1s.Count == 0))
				{
					ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, pageCode, Resource.IdErrPageCodeWithRecordedAnnouncementMustHaveMS1sInWorld, null, ManualResolver);
					results.Add(message);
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
			DialogController.ShowPropertyDialogFor(message.Entity as PageCode);
		}
	}
}
