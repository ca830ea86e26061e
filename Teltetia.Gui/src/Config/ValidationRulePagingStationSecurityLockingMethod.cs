using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a paging station does not have security method set to "Disable PTT and Latch Paging" and a PTT source set to VA. This combination should not be possible to select using the UI. If an import of a .teltetia file contains this, the error messsage will be shown.
	/// </summary>
	public static class ValidationRulePagingStationSecurityLockingMethod
	{
		/// <summary>
		/// Validates that a paging station does not have security method set to "Disable PTT and Latch Paging" and a PTT source set to VA. This combination should not be possible to select using the UI. If an import of a .teltetia file contains this, the error messsage will be shown.
		/// </summary>
		/// <param name="pagingStation"> Device to Validate</param>
		/// <returns> A validation message, or null</returns>
		public static ValidationMessage Validate(PagingStation pagingStation)
		{
			ValidationMessage message = null;
			// Only stations whose aux port is voice activation or VI6 are checked.
			if (pagingStation.AuxPortMode.Equals(PagingStationAuxPortModes.RemoteControl) || pagingStation.AuxPortMode.Equals(PagingStationAuxPortModes.AuxiliaryMicrophone))
			{
				if (pagingStation.PTTSource.Equals(PagingStationPTTSources.Discrete))
				{
					// The error needs all three settings together: one of those aux modes, the
					// auto-detect PTT source and this locking method.
					if (pagingStation.SecurityLockingMethod.Equals(PagingStationSecurityLockingMethods.Discrete))
					{
						message = new ValidationMessage(ValidationMessageType.Error, pagingStation, Resource.IdErrPagingStationSecurityMethod, ManualResolver);
					}
				}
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
