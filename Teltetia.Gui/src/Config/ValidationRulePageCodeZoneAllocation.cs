using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.Gui;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a PageCode has a destination zone assigned to it.
	/// </summary>
	public static class ValidationRulePageCodeZoneAllocation
	{
		/// <summary>
		/// Validates that a PageCode has a destination zone assigned to it.
		/// </summary>
		/// <param name="world"> World to Validate</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> Validate(World world)
		{
			List<ValidationMessage> results = new List<ValidationMessage>();
			foreach (PageCode pageCode in world.PageCodes)
			{
				// A page code with no zones gets this error and the interworld check below then
				// returns null, so at most one message comes from the pair.
				if (pageCode.Zones.Count == 0)
				{
					ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, pageCode, Resource.IdErrPageCodeMustHaveZone, null, ManualResolver);
					results.Add(message);
				}

				// The interworld check runs even when the zone check failed, so both messages can
				// appear for one page code only if zones exist.
				string zoneError = ValidatePageCodeInterworldPaging(pageCode);
				if (zoneError != null)
				{
					ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, pageCode, zoneError, null, ManualResolver);
					results.Add(message);
				}
			}
			return results;
		}

		/// <summary>
		/// Validates the page code interwolrd paging.
		/// </summary>
		/// <param name="pageCode">The page code.</param>
		/// <returns>The error message, or null if the page code is valid</returns>
		public static string ValidatePageCodeInterworldPaging(PageCode pageCode)
        {
            if (pageCode.Zones.Count > 0)
			{
				foreach (Zone z in pageCode.Zones)
				{
                    // Only zones in another world matter; having either store and forward or live
                    // streaming enabled satisfies the rule.
                    if ((z.World != pageCode.World) &&
                        (!pageCode.StoreAndForward) && !pageCode.StreamLiveToRemoteWorlds)
					{
						// The message names live streaming as an option only when the universe
						// allows live-stream interworld paging.
						if (Project.Universe.EnabledLiveStreamInterWorldPaging)
						{
							// Returns on the first remote zone found, so a page code reports at
							// most one interworld error.
							return Resource.IdErrInterWorldPageCodeMustHaveStoreAndForwardOrStreamLiveToRemoteWorldsEnabled;
						}
						else
						{
							return Resource.IdErrInterWorldPageCodeMustHaveStoreAndForwardEnabled;
						}
					}
				}
			}
            return null;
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
