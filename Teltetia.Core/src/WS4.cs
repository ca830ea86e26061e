/*
 * Paging station type whose family is always Input and whose type string is IdWS4, or IdEWS4 for
 * an emergency station.
 */
using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
	[Serializable]
	public class WS4 : PagingStationPreset
	{
		public override Teltetia.Devices.DeviceType DeviceType
		{
			get
			{
				return Teltetia.Devices.DeviceType.WS4;
			}
		}

		public WS4()
		{
		}

		public override string GetDeviceTypeString()
		{
			// The flag is checked on each call, so toggling it changes the string returned.
			if (!base.IsEmergencyPagingStation)
			{
				return Teltetia.Resource.Resources.IdWS4;
			}
			return Teltetia.Resource.Resources.IdEWS4;
		}

		public override Teltetia.Devices.DeviceFamily GetDeviceFamily()
		{
			return Teltetia.Devices.DeviceFamily.Input;
		}
	}
}
