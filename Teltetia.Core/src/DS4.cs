using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
	/// <summary>
	/// Desk paging station with presets. It reports the Input family and one fixed type
	/// string.
	/// </summary>
	[Serializable]
	public class DS4 : PagingStationPreset
	{
		public override Teltetia.Devices.DeviceType DeviceType
		{
			get
			{
				return Teltetia.Devices.DeviceType.DS4;
			}
		}

		public DS4()
		{
		}

		public override string GetDeviceTypeString()
		{
			return Teltetia.Resource.Resources.IdDS4;
		}

		public override Teltetia.Devices.DeviceFamily GetDeviceFamily()
		{
			return Teltetia.Devices.DeviceFamily.Input;
		}
	}
}
