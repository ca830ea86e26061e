/*
 * Paging station type whose family is always Input and whose type string is IdWS10, or IdEWS10 for
 * an emergency station.
 */
using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
	[Serializable]
	public class WS10 : PagingStationNoPresets
	{
		public override Teltetia.Devices.DeviceType DeviceType
		{
			get
			{
				return Teltetia.Devices.DeviceType.WS10;
			}
		}

		public WS10()
		{
		}

		public override string GetDeviceTypeString()
		{
			// The flag is checked on each call, so toggling it changes the string returned.
			if (!base.IsEmergencyPagingStation)
			{
				return Teltetia.Resource.Resources.IdWS10;
			}
			return Teltetia.Resource.Resources.IdEWS10;
		}

		public override Teltetia.Devices.DeviceFamily GetDeviceFamily()
		{
			return Teltetia.Devices.DeviceFamily.Input;
		}
	}
}
