using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a paging station that has chosen a VAM1 specific page code has that pagecode set.
	/// </summary>
	public static class ValidationRulePagingStationVAM1SpecificPageCodeSelection
	{
		/// <summary>
		/// Validates that a paging station that has chosen a VAM1 specific page code has that pagecode set.
		/// </summary>
		/// <param name="pagingStation"> Device to Validate</param>
		/// <returns> A validation message, or null</returns>
		public static ValidationMessage Validate(PagingStation pagingStation)
		{
			ValidationMessage message = null;
			// A missing VAM1 page code is only an error when the VAM1 aux mode and the
			// specific-page-code option are both selected.
			if (pagingStation.AuxPortMode == PagingStationAuxPortModes.AuxiliaryMicrophone && pagingStation.VAM1PageCodeOption == PagingStationVAM1PageCodeOptions.UseSpecificPageCode && pagingStation.VAM1PageCode == null)
			{
				message = new ValidationMessage(ValidationMessageType.Error, pagingStation, Resource.IdErrPagingStationVAM1PageCodeNull, ManualResolver);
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
		}
	}
}
