/*
 * Describes a serializable output-family hardware device that holds an audio output channel, a MAC
 * address and a location, and reports a fixed device type and a type name taken from resources.
 */
using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    #region object data
    [Serializable]
    public class ELD : HardwareDevice
    {
		#region accessors
		/// <summary>
		/// Starts null and is never set by the constructor, unlike the two string fields below.
		/// </summary>
		private DeviceAudioOutputChannel outputChannel;
		public DeviceAudioOutputChannel OutputChannel
		{
			get { return outputChannel; }
			set { outputChannel = value; }
		}

		/// <summary>
		/// Defaults to empty instead of null so it can be shown or compared without a null check.
		/// </summary>
		private string macAddress = string.Empty;
		public string MACAddress
		{
			get { return macAddress; }
			set { macAddress = value; }
		}

		/// <summary>
		/// Defaults to empty like the MAC address.
		/// </summary>
		private string location = string.Empty;
		public string Location
		{
			get { return location; }
			set { location = value; }
		}

		#endregion
		#region Constructors
		public ELD()
		{
		}
        #endregion

        public override DeviceType DeviceType
        {
            get { return DeviceType.ELD; }
        }

        public override string GetDeviceTypeString()
        {
            return Resources.IdELD1;
        }

        public override DeviceFamily GetDeviceFamily()
        {
            return DeviceFamily.Output;
        }
    }

    #endregion
}
