/*
 * Base manager for paging stations. It limits the count to SystemLimits.MaxPagingStations and
 * provides static initialisers that give a new station a microphone input channel, an emergency
 * flag, the default revert timeout, and default normal and emergency page codes.
 */
using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
	public abstract class PagingStationManager<T> : DeviceManager<T> where T : PagingStation
	{
		/// <summary>
		/// Both initialisers copy this value into RevertToRepeatScreenTimeout.
		/// </summary>
		private const ushort DefaultRevertToRepeatScreenTimeout = 5;

		protected override int SystemLimit { get { return SystemLimits.MaxPagingStations; } }

		#region IDeviceManager<T> Members

		public override bool CanAdd(World world)
		{
			// The check is strictly less-than, so a world already at the maximum refuses another
			// station.
			return world.GetPagingStationCount() < SystemLimits.MaxPagingStations;
		}

		#endregion

		protected static DeviceAudioInputChannel GetInputChannel(PagingStation pagingStation)
		{
			// Starts from the default input channel, then turns the compressor/limiter on with a
			// threshold of 6.0 and makes the channel a line-level paging input named as the
			// microphone.
			var channel = Default.InputChannel(pagingStation, 1, 0.0);
			channel.CompLimiterEnabled = true;
			channel.CompLimiterThreshold = 6.0;
			channel.InputChannelType = InputChannelType.Paging;
			channel.InputLevelType = InputLevelType.Line;
			channel.Name = Resources.IdMicrophone;
			return channel;
		}

		protected static void InitialisePagingStationNoPreset(PagingStationNoPresets pagingStation, bool isEmergency = false)
		{
			pagingStation.InputChannel = GetInputChannel(pagingStation);
			pagingStation.IsEmergencyPagingStation = isEmergency;
			pagingStation.RevertToRepeatScreenTimeout = DefaultRevertToRepeatScreenTimeout;

			// Appends page codes 1 to 9 in order, then code 0 last, with one normal and one
			// emergency code each, so ten entries are added to each list.
			for (int i = 1; i < 10; i++)
			{
				var pageCode = new DevicePageCode((byte)i);
				pagingStation.ButtonBasedPageCodeAssignments.Add(pageCode);

				var emergencyPageCode = new DeviceEmergencyPageCode((byte)i);
				pagingStation.ButtonBasedEmergencyPageCodeAssignments.Add(emergencyPageCode);
			}

			pagingStation.ButtonBasedPageCodeAssignments.Add(new DevicePageCode((byte) 0));
			pagingStation.ButtonBasedEmergencyPageCodeAssignments.Add(new DeviceEmergencyPageCode((byte) 0));
		}

		protected static void InitialisePresetPagingStation(PagingStationPreset pagingStationPreset, bool isEmergency = false)
		{
			// Preset stations get codes 1 to 4, with one normal and one emergency code for each.
			for (int i = 1; i <= 4; i++)
			{
				DevicePageCode pageCode = new DevicePageCode((byte)i);
				pagingStationPreset.PageCodes.Add(pageCode);

				DeviceEmergencyPageCode emergencyPageCode = new DeviceEmergencyPageCode((byte)i);
				pagingStationPreset.EmergencyPageCodes.Add(emergencyPageCode);
			}

			pagingStationPreset.IsEmergencyPagingStation = isEmergency;
			pagingStationPreset.InputChannel = GetInputChannel(pagingStationPreset);

			pagingStationPreset.RevertToRepeatScreenTimeout = DefaultRevertToRepeatScreenTimeout;
		}
	}
}
