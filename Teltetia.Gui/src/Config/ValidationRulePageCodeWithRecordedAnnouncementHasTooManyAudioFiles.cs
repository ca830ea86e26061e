using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a PageCodes that is intended for recorded announcements does not have too many audio files.
	/// </summary>
	public static class ValidationRulePageCodeWithRecordedAnnouncementHasTooManyAudioFiles
	{
		/// <summary>
		/// Validates that a PageCodes that is intended for recorded announcements does not have too many audio files.
		/// </summary>
		/// <param name="world"> World to Validate</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> Validate(World world)
		{
			List<ValidationMessage> results = new List<ValidationMessage>();
			foreach (PageCode pageCode in world.PageCodes)
			{
				// Only recorded-announcement page codes are limited; 24 files pass and 25 fail.
				// Other page codes may hold any number of files.
				if ((pageCode.IsRecordedAnnouncement) && (pageCode.PageCodeAudioFiles.Count > 24))
				{
					// The limit 24 is passed into the message so the text shows the same number
					// the check uses.
					ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, pageCode, string.Format(Resource.IdErrPageCodeWithRecordedAnnouncementHasTooManyAudioFiles, 24), null, ManualResolver);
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
