using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a PageCodes that is intended for recorded announcements does not have too long.
	/// </summary>
	public static class ValidationRulePageCodeWithRecordedAnnouncementMaxLength
	{
		/// <summary>
		/// Validates that a PageCodes that is intended for recorded announcements does not have too long.
		/// </summary>
		/// <param name="world"> Universe to Validate</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> Validate(World world)
		{
			List<ValidationMessage> results = new List<ValidationMessage>();
			// totalLength is reset for each recorded-announcement page code, so lengths never
			// carry over between page codes.
			float totalLength = 0;
			foreach (PageCode pageCode in world.PageCodes)
			{
				if (pageCode.IsRecordedAnnouncement)
				{
					totalLength = 0;
					foreach (PageCodeAudioFile pageCodeAudioFile in pageCode.PageCodeAudioFiles)
					{
						AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(pageCodeAudioFile.AudioFile);
						// Files whose status is null add nothing to the total, so a page code with
						// unresolved files can pass even if its real audio is longer.
						if (audioFileStatus != null)
						{
							totalLength += audioFileStatus.LengthInSeconds;
						}
					}
					// The limit is 1800 seconds (30 minutes); a total of exactly 1800 passes.
					if (totalLength > FirmwareSystemLimits.MaximumRecordedAnnouncementLength)
					{
						ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, pageCode, string.Format(Resource.IdErrPageCodeWithRecordedAnnouncementIsTooLong, FirmwareSystemLimits.MaximumRecordedAnnouncementLength), null, ManualResolver);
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
			DialogController.ShowPropertyDialogFor(message.Entity as PageCode);
		}
	}
}
