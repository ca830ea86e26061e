using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a PageCodes that is intended for recorded announcements has at least one audio file.
	/// </summary>
	public static class ValidationRulePageCodeWithRecordedAnnouncementRequiresAudioFile
	{
		/// <summary>
		/// Validates that a PageCodes that is intended for recorded announcements has at least one audio file.
		/// </summary>
		/// <param name="world"> World to Validate</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> Validate(World world)
		{
			List<ValidationMessage> results = new List<ValidationMessage>();
			foreach (PageCode pageCode in world.PageCodes)
			{
				// An empty audio list is only an error for recorded-announcement page codes; live
				// page codes are not checked here.
				if (pageCode.IsRecordedAnnouncement && pageCode.PageCodeAudioFiles.Count == 0)
				{
					ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, pageCode, Resource.IdErrPageCodeWithRecordedAnnouncementMustHaveAudioFiles, null, ManualResolver);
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
