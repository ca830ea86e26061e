using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
	/// <summary>
	/// Desk paging station without presets. It reports the Input family and one fixed type
	/// string.
	/// </summary>
	[Serializable]
	public class DS10 : PagingStationNoPresets
	{
		public override Teltetia.Devices.DeviceType DeviceType
		{
			get
			{
				return Teltetia.Devices.DeviceType.DS10;
			}
		}

		public DS10()
		{
		}

		public override string GetDeviceTypeString()
		{
			return Teltetia.Resource.Resources.IdDS10;
		}

		public override Teltetia.Devices.DeviceFamily GetDeviceFamily()
		{
			return Teltetia.Devices.DeviceFamily.Input;
		}
	}
}
