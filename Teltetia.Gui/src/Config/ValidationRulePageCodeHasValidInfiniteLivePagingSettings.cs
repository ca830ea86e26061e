using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.BusinessLayer;
using Teltetia.Gui;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a Universe has no PageCodes that have invalid settings for infinite live paging.
	/// </summary>
	public static class ValidationRulePageCodeHasValidInfiniteLivePagingSettings
	{
		/// <summary>
		/// Validates that a Universe has no PageCodes that have invalid settings for infinite live paging.
		/// </summary>
		/// <param name="world"> Universe to Validate</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> Validate(World world)
		{
			// One error message is produced per failed check, so a single page code can contribute
			// several entries to the result list.
			List<ValidationMessage> results = new List<ValidationMessage>();
			foreach (PageCode pageCode in world.PageCodes)
			{
				// Recorded-announcement page codes are skipped here because their length and
				// content are checked by the recorded-announcement rules instead.
				if (pageCode.IsRecordedAnnouncement)
				{
					continue;
				}
				foreach (string errorMessage in Validate(pageCode.PageNo, pageCode.LivePageLengthType, pageCode.CustomPageLength, pageCode.AutoRepeat.Enabled, pageCode.DelayedRelease, pageCode.StoreAndForward, pageCode.IsInterworld(), pageCode.StreamLiveToRemoteWorlds))
				{
					ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, pageCode, errorMessage, null, ManualResolver);
					results.Add(message);
				}
			}
			return results;
		}

		/// <summary>
		/// Validates that a Universe has no PageCodes that have invalid settings for infinite live paging.
		/// </summary>
		/// <param name="pageCodeNo">Paging code number</param>
		/// <param name="livePageLengthType">Live page length option</param>
		/// <param name="customPageLength">Custom live page length</param>
		/// <param name="autoRepeat">Auto repeat</param>
		/// <param name="delayedRelease">Delayed release</param>
		/// <param name="storeAndForward">Store and forward</param>
		/// <param name="interworld">Inter world</param>
		/// <param name="streamLiveToRemoteWorlds">Stream to remote worlds</param>
		/// <returns>A list containing any validation messages</returns>
		public static List<string> Validate(ushort pageCodeNo, LivePageLengthType livePageLengthType, int customPageLength, bool autoRepeat, bool delayedRelease, bool storeAndForward, bool interworld, bool streamLiveToRemoteWorlds)
		{
			List<string> ret = new List<string>();
			// A page longer than 120 seconds counts as long here: Infinite always does, Custom
			// only above 120, so Custom 120 passes and Custom 121 fails.
			if ((livePageLengthType == LivePageLengthType.Infinite) || ((livePageLengthType == LivePageLengthType.Custom) && (customPageLength > 120)))
			{
				// The three checks are independent, so a long page with auto repeat, delayed
				// release and store and forward all enabled yields three messages.
				if (autoRepeat)
					ret.AddFormat(Resource.IdErrPageCodeAutoRepeatMustBeDisabledForLivePageLengthOption, pageCodeNo, 120);
				if (delayedRelease)
					ret.AddFormat(Resource.IdErrPageCodeDelayedReleaseMustBeDisabledForLivePageLengthOption, pageCodeNo, 120);
				if (storeAndForward)
					ret.AddFormat(Resource.IdErrPageCodeStoreAndForwardMustBeDisabledForLivePageLengthOption, pageCodeNo, 120);
			}
			if (livePageLengthType == LivePageLengthType.Custom)
			{
				// The custom length must lie between 10 and 43200 seconds (12 * 60 * 60, i.e.
				// twelve hours); this is checked whenever Custom is chosen, whatever the other
				// flags.
				if ((customPageLength < 10) || (customPageLength > 12 * 60 * 60)) // hard limit
					ret.AddFormat(Resource.IdErrPageCodeCustomPageLengthMustBeWithinFirmwareLimits, pageCodeNo, 10, (12 * 60 * 60));
			}
			// An interworld page code that does not stream live to remote worlds cannot use an
			// Infinite length.
			if (interworld && !streamLiveToRemoteWorlds && (livePageLengthType == LivePageLengthType.Infinite))
			{
				ret.AddFormat(Resource.IdInfiniteLiveLengthIsNotSupportedForInterworldPageCodes, pageCodeNo);
			}
			// For interworld page codes that do not stream live, the 120 limit is reported first;
			// the universe maximum is only compared when the length is 120 or less, so one message
			// at most comes from this block.
			if (interworld && !streamLiveToRemoteWorlds && (livePageLengthType == LivePageLengthType.Custom))
			{
				if (customPageLength > 120) //120 is firmware hard limit
					ret.AddFormat(Resource.IdICustomLivePageLengthIsGreaterThanFirmwareLimit, pageCodeNo, 120);
				else if(customPageLength > Project.Universe.MaxPageLength)
					ret.AddFormat(Resource.IdICustomLivePageLengthIsGreaterThanFirmwareLimit, pageCodeNo, Project.Universe.MaxPageLength);
			}

			return ret;
		}
		/// <summary>
		/// Method to handle mouse-click on validation message
		/// </summary>
		/// <param name="message"> Message that calls for action</param>
		public static void ManualResolver(ValidationMessage message)
		{
			// A non-PageCode entity reaches the dialog as null because of the "as" cast.
			DialogController.ShowPropertyDialogFor(message.Entity as PageCode);
		}
	}
}
