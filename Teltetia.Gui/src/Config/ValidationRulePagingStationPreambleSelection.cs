/*
 * Checks a paging station's preamble setup and returns at most one error, the first one found. The
 * two overloads handle stations with presets and stations without them. Each overload walks either
 * the regular or the emergency page codes, depending on IsEmergencyPagingStation, and then checks
 * the auxiliary microphone page code. For every page code that plays a preamble, the station's
 * assigned preamble at that code's paging priority is looked up through PreambleManager. It fails
 * if it is missing or has no audio file. Clicking the message opens the station's property dialog.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
	using Resource=Teltetia.Resource.Resources;
	/// <summary>
	/// Validates that a paging station has a valid preamble selection.
	/// </summary>
	public static class ValidationRulePagingStationPreambleSelection
	{
		/// <summary>
		/// Validates that a paging station has a valid preamble selection.
		/// </summary>
		/// <param name="pagingStation"> Device to Validate</param>
		/// <returns> The first validation message found, or null</returns>
		public static ValidationMessage Validate(PagingStationPreset pagingStation)
		{
			// Emergency stations are checked against their emergency page codes only, and other
			// stations against their ordinary page codes only. Both branches then run the
			// auxiliary microphone check.
			if (!pagingStation.IsEmergencyPagingStation)
			{
				foreach (DevicePageCode devicePageCode in pagingStation.PageCodes)
				{
					// A preset entry may hold no page code. Such entries are skipped, as are codes
					// without a preamble and recorded announcements.
					if ((devicePageCode.PageCode != null) && (devicePageCode.PageCode.PlayPreamble) && (!devicePageCode.PageCode.IsRecordedAnnouncement))
					{
                        Preamble preamble = FindPreambleForPagingStationWithPriority(pagingStation, devicePageCode.PageCode.PagingPriority);
                        ValidationMessage message = ValidateDevicePreamble(pagingStation, preamble, devicePageCode.PageCode.PagingPriority);
						if (message != null)
                        {
                            // Returning on the first failure means later page codes and the
                            // auxiliary microphone check are not run, so a station gets one
                            // preamble error at most.
                            return message;
                        }
					}
				}

				// Reached only when every page code above passed.
				ValidationMessage vam1ValidationMessage = ValidateVM1ForPagingStation(pagingStation);
				if (vam1ValidationMessage != null)
				{
					return vam1ValidationMessage;
				}
			}
			else
			{
				foreach (DeviceEmergencyPageCode devicePageCode in pagingStation.EmergencyPageCodes)
				{
					// This branch does not skip recorded announcements, unlike the regular branch.
					if ((devicePageCode.EmergencyPageCode != null) && (devicePageCode.EmergencyPageCode.PlayPreamble))
					{
						Preamble preamble = FindPreambleForPagingStationWithPriority(pagingStation, devicePageCode.EmergencyPageCode.PagingPriority);
						ValidationMessage message = ValidateDevicePreamble(pagingStation, preamble, devicePageCode.EmergencyPageCode.PagingPriority);
						if (message != null)
						{
							return message;
						}
					}
				}

				ValidationMessage vam1ValidationMessage = ValidateVM1ForPagingStation(pagingStation);
				if (vam1ValidationMessage != null)
				{
					return vam1ValidationMessage;
				}
			}
			// Null means the station passed every preamble check.
			return null;
		}

		/// <summary>
		/// Validates that a paging station has a valid preamble selection.
		/// </summary>
		/// <param name="pagingStation"> Device to Validate</param>
		/// <returns> The first validation message found, or null</returns>
		public static ValidationMessage Validate(PagingStationNoPresets pagingStation)
		{
			// Same order as the preset overload, but PageCodes here yields PageCode objects
			// directly, so there is no wrapper whose page code could be null.
			if (!pagingStation.IsEmergencyPagingStation)
			{
				foreach (PageCode pageCode in pagingStation.PageCodes)
				{
					if ((pageCode.PlayPreamble) && (!pageCode.IsRecordedAnnouncement))
					{
						Preamble preamble = FindPreambleForPagingStationWithPriority(pagingStation, pageCode.PagingPriority);
						ValidationMessage message = ValidateDevicePreamble(pagingStation, preamble, pageCode.PagingPriority);
						if (message != null)
						{
							return message;
						}
					}
				}

				ValidationMessage vam1ValidationMessage = ValidateVM1ForPagingStation(pagingStation);
				if (vam1ValidationMessage != null)
				{
					return vam1ValidationMessage;
				}
			}
			else
			{
				foreach (EmergencyPageCode pageCode in pagingStation.EmergencyPageCodes)
				{
					if ((pageCode.PlayPreamble))
					{
						Preamble preamble = FindPreambleForPagingStationWithPriority(pagingStation, pageCode.PagingPriority);
						ValidationMessage message = ValidateDevicePreamble(pagingStation, preamble, pageCode.PagingPriority);
						if (message != null)
						{
							return message;
						}
					}
				}

				ValidationMessage vam1ValidationMessage = ValidateVM1ForPagingStation(pagingStation);
				if (vam1ValidationMessage != null)
				{
					return vam1ValidationMessage;
				}
			}
			return null;
		}

		private static ValidationMessage ValidateVM1ForPagingStation(PagingStation pagingStation)
		{
			// When any condition is false, nothing is checked, so a null VAM1PageCode is passed
			// over here rather than reported.
			if ((pagingStation.AuxPortMode == PagingStationAuxPortModes.AuxiliaryMicrophone) && (pagingStation.VAM1PageCodeOption == PagingStationVAM1PageCodeOptions.UseSpecificPageCode) && (pagingStation.VAM1PageCode != null) && (pagingStation.VAM1PageCode.PlayPreamble) && (!pagingStation.VAM1PageCode.IsRecordedAnnouncement))
			{
				Preamble preamble = FindPreambleForPagingStationWithPriority(pagingStation, pagingStation.VAM1PageCode.PagingPriority);
				ValidationMessage message = ValidateDevicePreamble(pagingStation, preamble, pagingStation.VAM1PageCode.PagingPriority);
				if (message != null)
				{
					return message;
				}
			}
			return null;
		}

		/// <summary>
		/// Validates the device preamble.
		/// </summary>
		/// <param name="pagingStation">The device.</param>
		/// <param name="preamble">The preamble.</param>
		/// <param name="pagingPriority">The paging priority.</param>
		private static ValidationMessage ValidateDevicePreamble(PagingStation pagingStation, Preamble preamble, byte pagingPriority)
		{
			// A preamble that exists but has no audio file counts as missing. For example, a code
			// at priority 5 with no assigned priority-5 preamble yields
			// IdErrPagingStationPreambles formatted with 5.
			if ((preamble == null) || (preamble.AudioFile == null))
			{
                string message = string.Format(Resource.IdErrPagingStationPreambles, pagingPriority);
				return new ValidationMessage(ValidationMessageType.Error, pagingStation, message, ManualResolver);
			}
			return null;
		}

		/// <summary>
		/// Find preamble for paging station with priority.
		/// </summary>
		/// <param name="pagingStation">The device.</param>
		/// <param name="priority">The priority.</param>
		private static Preamble FindPreambleForPagingStationWithPriority(PagingStation pagingStation, byte priority)
		{
			// The lookup only searches preambles assigned to this station, so a preamble at the
			// right priority that is not assigned still fails.
			return PreambleManager.FindPreambleByPriority( PreambleManager.GetAssignedPreambles(pagingStation), priority);
		}
		/// <summary>
		/// Method to handle mouse-click on validation message
		/// </summary>
		/// <param name="message"> Message that calls for action</param>
		public static void ManualResolver(ValidationMessage message)
		{
			// Entity is the station passed when the message was built, so the cast yields that
			// station.
			DialogController.ShowPropertyDialogFor(message.Entity as PagingStation);
		}
	}
}
