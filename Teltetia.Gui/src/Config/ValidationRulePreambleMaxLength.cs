using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a DevicePreamble device does not have a preamble that is too long.
	/// </summary>
	public static class ValidationRulePreambleMaxLength
	{
		/// <summary>
		/// Validates that paging station preambles are not longer than the max allowed length.
		/// </summary>
		/// <param name="universe"> Universe to Validate</param>
		/// <param name="world">The world.</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> ValidatePagingStations(Universe universe, World world)
		{
			List<ValidationMessage> results = new List<ValidationMessage>();
			foreach (PagingStation pagingStation in world.PagingStations)
			{
				// The 20 second limit applies to the combined length of all preambles assigned to
				// the station; exactly 20 passes.
				if (GetPreambleLengthInSeconds(PreambleManager.GetAssignedPreambles(pagingStation)) > 20f)
				{
					string message = string.Format(Resource.IdErrPagingStationPreamblesTooLong, 20f);
					ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, pagingStation, message, null, ManualResolver);
					results.Add(validationMessage);
				}
			}
			return results;
		}

		/// <summary>
		/// Validates that VI6 preambles are not longer than the max allowed length.
		/// </summary>
		/// <param name="universe"> Universe to Validate</param>
		/// <param name="world">The world.</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> ValidateVI6s(Universe universe, World world)
		{
			List<ValidationMessage> results = new List<ValidationMessage>();
			foreach (VI6 vI6 in world.VI6s)
			{
				if (GetPreambleLengthInSeconds(PreambleManager.GetAssignedPreambles(vI6)) > 20f)
				{
					string message = string.Format(Resource.IdErrVI6PreamblesTooLong, 20f);
					ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, vI6, message, null, ManualResolver);
					results.Add(validationMessage);
				}
			}
			return results;
		}

		/// <summary>
		/// Validates that telco device preambles are not longer than the max allowed length.
		/// </summary>
		/// <param name="device"> TelcoDevice to Validate</param>
		/// <returns> A list containing any validation messages</returns>
		public static List<ValidationMessage> ValidateTelcoDevice(TelcoDevice device)
		{
			List<ValidationMessage> results = new List<ValidationMessage>();
			foreach (TelcoLine telcoLine in device.Lines)
			{
				// Each telco line is checked on its own, but every message points at the device,
				// so clicking any of them opens the device dialog.
				if (GetPreambleLengthInSeconds(PreambleManager.GetTelcoLinePreambles(telcoLine)) > 20f)
				{
					string message = string.Format(Resource.IdErrTelcoLinePreamblesTooLong, telcoLine.LineNumber, 20f);
					ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, message, null, ManualResolver);
					results.Add(validationMessage);
				}
			}
			return results;
		}

		/// <summary>
		/// Gets the preamble length in seconds.
		/// </summary>
		/// <param name="preambles">The preambles.</param>
		public static float GetPreambleLengthInSeconds(SortedPreambleList preambles)
		{
			float totalLength = 0;
			// Preambles sharing the same audio file status are counted once, so two priorities
			// using one 10 second file total 10, not 20.
			List<AudioFileStatus> convertedAudioFiles = new List<AudioFileStatus>();

			foreach (Preamble preamble in preambles)
			{
				// Preambles without an audio file, or whose status cannot be found, add nothing to
				// the total.
				if (preamble.AudioFile == null)
				{
					continue;
				}
				AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(preamble.AudioFile);
				if (audioFileStatus ==  null)
				{
					continue;
				}
				if (!convertedAudioFiles.Contains(audioFileStatus))
				{
					totalLength += audioFileStatus.LengthInSeconds;
					convertedAudioFiles.Add(audioFileStatus);
				}
			}
			return totalLength;
		}
		/// <summary>
		/// Method to handle mouse-click on validation message
		/// </summary>
		/// <param name="message"> Message that calls for action</param>
		public static void ManualResolver(ValidationMessage message)
		{
			// Unlike the other rules, the entity is passed without a cast because it may be a
			// paging station, VI6 or telco device.
			DialogController.ShowPropertyDialogFor(message.Entity);
		}
	}
}
