/*
 * Volume setter hardware device linked to a single zone; it reports WR1 as its device type,
 * belongs to the controller family, and takes its type name from a localized resource string.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
	#region WR1
	/// <summary>
	/// Class for the Volume Setter device. 
	/// </summary>
	[Serializable]
	public class WR1 : HardwareDevice
	{
		#region Class Fields
		/// <summary>
		/// Stays null until a zone is assigned, because the default constructor does not set it.
		/// </summary>
		private Zone zone;
		#endregion

		#region Class Properties
		public Zone Zone { get { return zone; } set { zone = value; } }

		public override DeviceType DeviceType { get { return DeviceType.WR1; } }
		#endregion

		#region Inherited Members
		public override DeviceFamily GetDeviceFamily()
		{
			return DeviceFamily.Controller;
		}

		#endregion

		#region Constructor(s)

		/// <summary>Default constructor for the Volume Setter device.</summary>
		public WR1() { }

		#endregion

		#region Methods

		public override string GetDeviceTypeString()
		{
			return Resource.Resources.IdWR1;
		}

		#endregion
	}
	#endregion
}
