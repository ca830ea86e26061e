/*
 * Abstract base for paging-station hardware devices, holding one audio input channel, a sorted
 * preamble list, PIN groups and the station's paging, aux port, PTT and security options. Its
 * protected constructor creates those three owned objects, so each new instance of a subclass
 * starts with them non-null. WS10 and WS4 read the emergency flag to pick their type string, while
 * DS10 and DS4 return a fixed one whatever the flag holds.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
	[Serializable]
	public abstract class PagingStation : HardwareDevice
	{
		private bool isEmergencyPagingStation;

		private ushort storeAndForwardPagingBundle;

		/// <summary>
		/// Preambles is readonly and has no setter, so one list lasts for the station's lifetime
		/// and its entries are changed in place.
		/// </summary>
		private readonly SortedPreambleList preambles;

		/// <summary>
		/// Unlike Preambles, this can be replaced through InputChannel, and setting it to null
		/// leaves the station with no input channel.
		/// </summary>
		private DeviceAudioInputChannel inputChannel;

		private BaseList<PinGroup> pinGroups;

		private bool pinCodeEnabled;

		private Teltetia.Devices.PagingStationAuxPortModes auxPortMode;

		private Teltetia.Devices.PagingStationPTTSources pttSource;

		private Teltetia.Devices.PagingStationAudioSources audioSource;

		private Teltetia.Devices.PagingStationVAM1PageCodeOptions vam1PageCodeOption;

		/// <summary>
		/// This starts as null. It is stored next to VAM1PageCodeOption, but nothing here ties the
		/// two together.
		/// </summary>
		private PageCode vam1PageCode;

		private Teltetia.Devices.PagingStationSecurityLockingMethods securityLockingMethod;

		/// <summary>
		/// As a ushort this holds 0 to 65535; no unit is given in this class.
		/// </summary>
		private ushort revertToRepeatScreenTimeout;

		private Teltetia.Devices.PreambleMode preambleMode;

		public Teltetia.Devices.PreambleMode PreambleMode
		{
			get
			{
				return this.preambleMode;
			}
			set
			{
				this.preambleMode = value;
			}
		}

		public bool IsEmergencyPagingStation
		{
			get
			{
				return this.isEmergencyPagingStation;
			}
			set
			{
				this.isEmergencyPagingStation = value;
			}
		}

		public ushort StoreAndForwardPagingBundle
		{
			get
			{
				return this.storeAndForwardPagingBundle;
			}
			set
			{
				this.storeAndForwardPagingBundle = value;
			}
		}

		public SortedPreambleList Preambles
		{
			get
			{
				return this.preambles;
			}
		}

		public DeviceAudioInputChannel InputChannel
		{
			get
			{
				return this.inputChannel;
			}
			set
			{
				this.inputChannel = value;
			}
		}

		public bool PinCodeEnabled
		{
			get
			{
				return this.pinCodeEnabled;
			}
			set
			{
				this.pinCodeEnabled = value;
			}
		}

		public BaseList<PinGroup> PinGroups
		{
			get
			{
				return this.pinGroups;
			}
			set
			{
				this.pinGroups = value;
			}
		}

		public Teltetia.Devices.PagingStationAuxPortModes AuxPortMode
		{
			get
			{
				return this.auxPortMode;
			}
			set
			{
				this.auxPortMode = value;
			}
		}

		public Teltetia.Devices.PagingStationPTTSources PTTSource
		{
			get
			{
				return this.pttSource;
			}
			set
			{
				this.pttSource = value;
			}
		}

		public Teltetia.Devices.PagingStationAudioSources AudioSource
		{
			get
			{
				return this.audioSource;
			}
			set
			{
				this.audioSource = value;
			}
		}

		public Teltetia.Devices.PagingStationVAM1PageCodeOptions VAM1PageCodeOption
		{
			get
			{
				return this.vam1PageCodeOption;
			}
			set
			{
				this.vam1PageCodeOption = value;
			}
		}

		public PageCode VAM1PageCode
		{
			get
			{
				return this.vam1PageCode;
			}
			set
			{
				this.vam1PageCode = value;
			}
		}

		public Teltetia.Devices.PagingStationSecurityLockingMethods SecurityLockingMethod
		{
			get
			{
				return this.securityLockingMethod;
			}
			set
			{
				this.securityLockingMethod = value;
			}
		}

		public ushort RevertToRepeatScreenTimeout
		{
			get
			{
				return this.revertToRepeatScreenTimeout;
			}
			set
			{
				this.revertToRepeatScreenTimeout = value;
			}
		}

		protected PagingStation()
		{
			// The new channel is not linked back to this station here. Its HardwareDevice, which
			// its DisplayName and ToString read, is therefore not set by this constructor.
			this.inputChannel = new DeviceAudioInputChannel();
			this.preambles = new SortedPreambleList();
			this.pinGroups = new BaseList<PinGroup>();
		}
	}
}
