/*
 * Holds the configuration of a life-safety interface unit as a serializable HardwareDevice. Every
 * property reads or writes its own field with no checks, and nothing here ties one field to
 * another. The constructor creates the four collections, while OptionModule and
 * AdjacentEmergencyPagingStation stay null until assigned. The three string setters parse text
 * with IPAddress.TryParse and fall back to a fixed address on failure. DeviceType is always LSI,
 * but the type string depends on IsAnEVariant.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
	/// <summary>
	/// Life-safety interface unit: network address, login, serial and TCP switches, emergency zone
	/// inputs and fault alarm options.
	/// </summary>
	[Serializable]
	public class LSI : HardwareDevice
	{
		/// <summary>
		/// All three network addresses start as IPAddress.Any, the all-zero address.
		/// </summary>
		private IPAddress ipAddress = IPAddress.Any;

		private IPAddress subnetMask = IPAddress.Any;

		private IPAddress defaultGateway = IPAddress.Any;

		/// <summary>
		/// UserName and Password start empty, not null, but their setters accept null.
		/// </summary>
		private string userName = string.Empty;

		private string password = string.Empty;

		private BaseList<DeviceEmergencyZoneInput> emergencyInputZones;

		private bool hasLocalUps;

		/// <summary>
		/// This is a reference to another device object, not a copy, so serializing this unit also
		/// carries that paging station along.
		/// </summary>
		private PagingStation adjacentEmergencyPagingStation;

		private bool rs232Enabled;

		private bool rs232IsLocal;

		private bool tcpEnabled;

		private List<string> connectionNames;

		/// <summary>
		/// The constructor does not create this field, so OptionModule is null until it is
		/// assigned.
		/// </summary>
		private LSIOptionModule optionModule;

		private bool isAnEVariant;

		private BaseList<LSIInput> virtualInputs;

		private BaseList<LSI16eIndicatorAssignment> lsi16eIndicatorAssignments;

		private bool enableRemoteSystemFaultReset;

		private bool enableSystemFaultReset;

		private bool enablePoE1FaultAlarm;

		private bool enablePoE2FaultAlarm;

		private bool isMaster;

		/// <summary>
		/// A plain flag: this class never reads it, and nothing here keeps it unique across units.
		/// </summary>
		public bool IsMaster
		{
			get
			{
				return this.isMaster;
			}
			set
			{
				this.isMaster = value;
			}
		}

		public BaseList<DeviceEmergencyZoneInput> EmergencyZoneInputs
		{
			get
			{
				return this.emergencyInputZones;
			}
			set
			{
				this.emergencyInputZones = value;
			}
		}

		public IPAddress IpAddress
		{
			get
			{
				return this.ipAddress;
			}
			set
			{
				this.ipAddress = value;
			}
		}

		public IPAddress SubnetMask
		{
			get
			{
				return this.subnetMask;
			}
			set
			{
				this.subnetMask = value;
			}
		}

		public IPAddress DefaultGateway
		{
			get
			{
				return this.defaultGateway;
			}
			set
			{
				this.defaultGateway = value;
			}
		}

		public bool EnableRemoteSystemFaultReset
		{
			get
			{
				return this.enableRemoteSystemFaultReset;
			}
			set
			{
				this.enableRemoteSystemFaultReset = value;
			}
		}

		public bool EnableSystemFaultReset
		{
			get
			{
				return this.enableSystemFaultReset;
			}
			set
			{
				this.enableSystemFaultReset = value;
			}
		}

		public LSIOptionModule OptionModule
		{
			get
			{
				return this.optionModule;
			}
			set
			{
				this.optionModule = value;
			}
		}

		public bool IsAnEVariant
		{
			get
			{
				return this.isAnEVariant;
			}
			set
			{
				this.isAnEVariant = value;
			}
		}

		public BaseList<LSIInput> VirtualInputs
		{
			get
			{
				return this.virtualInputs;
			}
			set
			{
				this.virtualInputs = value;
			}
		}

		public bool HasLocalUPS
		{
			get
			{
				return this.hasLocalUps;
			}
			set
			{
				this.hasLocalUps = value;
			}
		}

		public PagingStation AdjacentEmergencyPagingStation
		{
			get
			{
				return this.adjacentEmergencyPagingStation;
			}
			set
			{
				this.adjacentEmergencyPagingStation = value;
			}
		}

		/// <summary>
		/// Stays LSI whatever IsAnEVariant holds, even though GetDeviceTypeString switches between
		/// two strings.
		/// </summary>
		public override Teltetia.Devices.DeviceType DeviceType
		{
			get
			{
				return Teltetia.Devices.DeviceType.LSI;
			}
		}

		public string UserName
		{
			get
			{
				return this.userName;
			}
			set
			{
				this.userName = value;
			}
		}

		public string Password
		{
			get
			{
				return this.password;
			}
			set
			{
				this.password = value;
			}
		}

		public bool RS232Enabled
		{
			get
			{
				return this.rs232Enabled;
			}
			set
			{
				this.rs232Enabled = value;
			}
		}

		public bool RS232IsLocal
		{
			get
			{
				return this.rs232IsLocal;
			}
			set
			{
				this.rs232IsLocal = value;
			}
		}

		public bool TCPEnabled
		{
			get
			{
				return this.tcpEnabled;
			}
			set
			{
				this.tcpEnabled = value;
			}
		}

		public List<string> ConnectionNames
		{
			get
			{
				return this.connectionNames;
			}
			set
			{
				this.connectionNames = value;
			}
		}

		public BaseList<LSI16eIndicatorAssignment> LSI16eIndicatorAssignments
		{
			get
			{
				return this.lsi16eIndicatorAssignments;
			}
			set
			{
				this.lsi16eIndicatorAssignments = value;
			}
		}

		public bool EnablePoE1FaultAlarm
		{
			get
			{
				return this.enablePoE1FaultAlarm;
			}
			set
			{
				this.enablePoE1FaultAlarm = value;
			}
		}

		public bool EnablePoE2FaultAlarm
		{
			get
			{
				return this.enablePoE2FaultAlarm;
			}
			set
			{
				this.enablePoE2FaultAlarm = value;
			}
		}

		public LSI()
		{
			this.emergencyInputZones = new BaseList<DeviceEmergencyZoneInput>();
			this.virtualInputs = new BaseList<LSIInput>();
			// ConnectionNames and the other lists start empty and non-null, but their setters
			// accept any value, including null.
			this.connectionNames = new List<string>();
			this.lsi16eIndicatorAssignments = new BaseList<LSI16eIndicatorAssignment>();
		}

		public override string GetDeviceTypeString()
		{
			// Changing IsAnEVariant changes the reported type string between IdLSI and IdLSI16e.
			if (!this.isAnEVariant)
			{
				return Teltetia.Resource.Resources.IdLSI;
			}
			return Teltetia.Resource.Resources.IdLSI16e;
		}

		/// <summary>
		/// Returns Controller, unlike the paging station classes, which report Input.
		/// </summary>
		public override Teltetia.Devices.DeviceFamily GetDeviceFamily()
		{
			return Teltetia.Devices.DeviceFamily.Controller;
		}

		public void SetIpAddressFromString(string ipAddress)
		{
			IPAddress result;
			// Text that does not parse, including null or empty, stores IPAddress.Any and raises
			// no error.
			if (!IPAddress.TryParse(ipAddress, out result))
			{
				result = IPAddress.Any;
			}
			// The field is written on both paths, so a failed parse overwrites any earlier good
			// address rather than keeping it.
			this.ipAddress = result;
		}

		public void SetSubnetMaskFromString(string ipAddress)
		{
			IPAddress result;
			// Text that does not parse falls back to IPAddress.None here, unlike the Any fallback
			// used for the IP address and gateway.
			if (!IPAddress.TryParse(ipAddress, out result))
			{
				result = IPAddress.None;
			}
            this.subnetMask = result;
		}

		public void SetDefaultGatewayFromString(string ipAddress)
		{
			IPAddress result;
			// Text that does not parse falls back to IPAddress.Any, as the IP address setter does.
			if (!IPAddress.TryParse(ipAddress, out result))
			{
				result = IPAddress.Any;
			}
			this.defaultGateway = result;
		}
	}
}
