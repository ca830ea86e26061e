using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates a paging station with pin codes enabled contains one more pin codes.
	/// </summary>
	public static class ValidationRulePagingStationWithPinsEnabledRequiresPinCodes
	{
		/// <summary>
		/// Validates a paging station with pin codes enabled contains one more pin codes.
		/// </summary>
		/// <param name="pagingStation"> Device to Validate</param>
		/// <returns> A validation message, or null</returns>
		public static ValidationMessage Validate(PagingStation pagingStation)
		{
			ValidationMessage message = null;
            // Enabling PIN codes without any pin group assigned to the station is flagged.
            if (pagingStation.PinCodeEnabled && pagingStation.PinGroups.Count == 0)
			{
				message = new ValidationMessage(ValidationMessageType.Error, pagingStation, Resource.IdErrPagingStationHasSecurityEnabledWithNoPinCodesAssigned, null, ManualResolver);
			}
			return message;
		}
		/// <summary>
		/// Method to handle mouse-click on validation message
		/// </summary>
		/// <param name="message"> Message that calls for action</param>
		public static void ManualResolver(ValidationMessage message)
		{
			DialogController.ShowPropertyDialogFor(message.Entity as PagingStation);
			// When the universe has no pin groups at all, the universe dialog is opened after the
			// station dialog so that groups can be created.
			if (Project.Universe.PinGroups.Count == 0) 
			{
				DialogController.ShowPropertyDialogFor(Project.Universe);
			}
		}
	}
}
