/*
 * Holds the settings of one audio input channel on a hardware device: trims, a compressor/limiter,
 * a biquad EQ list, page codes, bundle routing, and the Vox and AGC dynamics objects. Most members
 * are a plain field behind a get/set pair, so values are stored exactly as given with no range
 * checks. DisplayName, DeviceTypeId and DeviceSource are not stored; they are worked out from the
 * owning HardwareDevice on every read, and ToString reuses DisplayName.
 */
using System;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
	/// <summary>
	/// Because the class is marked Serializable, runtime serialization writes every field below,
	/// private ones included. Renaming or removing a field therefore changes the stored form.
	/// </summary>
	[Serializable]
	public class DeviceAudioInputChannel : DeviceEntity, IAudioInputChannel
	{
		private PageCode pageCode;

		private EmergencyPageCode emergencyPageCode;

		private BaseList<DeviceBiquadEq> biquadEqs;

		private double preambleGainTrim;

		private double inputGainTrim;

		private double finalLevelTrim;

		/// <summary>
		/// The compressor/limiter starts at attack 10, ratio 2 and release 1000.
		/// DeviceAudioOutputChannel leaves its matching fields at zero.
		/// </summary>
		private double compLimiterAttack = 10.0;

		private double compLimiterRatio = 2.0;

		private double compLimiterRelease = 1000.0;

		private bool compLimiterEnabled;

		private double compLimiterThreshold;

		private bool compLimiterSoftKnee;

		private bool phantomPower;

		/// <summary>
		/// UniqueChannelId also returns this field, so changing the channel number changes that id
		/// too.
		/// </summary>
		private byte channelNumber;

		private string description;

		private Teltetia.Devices.InputChannelType inputChannelType;

		private Teltetia.Devices.InputLevelType inputLevelType;

		private ushort bundle;

		private byte bundleIndex;

		private byte bundleChannel;

		private Teltetia.Devices.SignalPresentMode signalPresentMode;

		private Teltetia.Devices.InputChannelSourceTypes sourceType;

		private Vox vox;

		private bool agcDynamicsEnabled;

		private AGCDynamics agcDynamics;

		public string DisplayName
		{
			get
			{
				// The result looks like "[<device string>:0A] Name" when Id is 10, because X2
				// writes the id as uppercase hex padded to at least two digits. Reading this
				// property, and so ToString, needs HardwareDevice to be set, or the dereference
				// throws.
				return string.Format("[{0}:{1:X2}] {2}", Teltetia.Devices.Devices.GetDeviceString(base.HardwareDevice.DeviceType), base.HardwareDevice.Id, base.Name);
			}
		}

		public Teltetia.Devices.DeviceTypeId DeviceTypeId
		{
			get
			{
				return base.HardwareDevice.GetDeviceTypeId();
			}
		}

		public string DeviceSource
		{
			get
			{
				// Nothing is cached here; the text form of the hardware device's type id is
				// rebuilt on each read.
				return this.DeviceTypeId.ToString();
			}
		}

		public byte ChannelNumber
		{
			get
			{
				return this.channelNumber;
			}
            set
            {
                this.channelNumber = value;
            }
        }

		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		public double InputGainTrim
		{
			get
			{
				return this.inputGainTrim;
			}
			set
			{
				this.inputGainTrim = value;
			}
		}

		public double PreambleGainTrim
		{
			get
			{
				return this.preambleGainTrim;
			}
			set
			{
				this.preambleGainTrim = value;
			}
		}

		public double FinalLevelTrim
		{
			get
			{
				return this.finalLevelTrim;
			}
			set
			{
				this.finalLevelTrim = value;
			}
		}

		public double CompLimiterAttack
		{
			get
			{
				return this.compLimiterAttack;
			}
			set
			{
				this.compLimiterAttack = value;
			}
		}

		public double CompLimiterRatio
		{
			get
			{
				return this.compLimiterRatio;
			}
			set
			{
				this.compLimiterRatio = value;
			}
		}

		public double CompLimiterRelease
		{
			get
			{
				return this.compLimiterRelease;
			}
			set
			{
				this.compLimiterRelease = value;
			}
		}

		public bool CompLimiterEnabled
		{
			get
			{
				return this.compLimiterEnabled;
			}
			set
			{
				this.compLimiterEnabled = value;
			}
		}

		public double CompLimiterThreshold
		{
			get
			{
				return this.compLimiterThreshold;
			}
			set
			{
				this.compLimiterThreshold = value;
			}
		}

		public bool CompLimiterSoftKnee
		{
			get
			{
				return this.compLimiterSoftKnee;
			}
			set
			{
				this.compLimiterSoftKnee = value;
			}
		}

		public BaseList<DeviceBiquadEq> BiquadEqs
		{
			get
			{
				return this.biquadEqs;
			}
			set
			{
				this.biquadEqs = value;
			}
		}

		public bool PhantomPower
		{
			get
			{
				return this.phantomPower;
			}
			set
			{
				this.phantomPower = value;
			}
		}

		public Teltetia.Devices.InputChannelType InputChannelType
		{
			get
			{
				return this.inputChannelType;
			}
			set
			{
				this.inputChannelType = value;
			}
		}

		public Teltetia.Devices.InputLevelType InputLevelType
		{
			get
			{
				return this.inputLevelType;
			}
			set
			{
				this.inputLevelType = value;
			}
		}

		public byte BundleIndex
		{
			get
			{
				return this.bundleIndex;
			}
			set
			{
				this.bundleIndex = value;
			}
		}

		public ushort Bundle
		{
			get
			{
				return this.bundle;
			}
			set
			{
				this.bundle = value;
			}
		}

		public byte BundleChannel
		{
			get
			{
				return this.bundleChannel;
			}
			set
			{
				this.bundleChannel = value;
			}
		}

		public byte UniqueChannelId
		{
			get
			{
				// This uses the same backing field as ChannelNumber; there is no separate id.
				return this.channelNumber;
			}
		}

		public PageCode PageCode
		{
			get
			{
				return this.pageCode;
			}
			set
			{
				this.pageCode = value;
			}
		}

		public EmergencyPageCode EmergencyPageCode
		{
			get
			{
				return this.emergencyPageCode;
			}
			set
			{
				this.emergencyPageCode = value;
			}
		}

		public Teltetia.Devices.InputChannelSourceTypes SourceType
		{
			get
			{
				return this.sourceType;
			}
			set
			{
				this.sourceType = value;
			}
		}

		public Teltetia.Devices.SignalPresentMode SignalPresent
		{
			get
			{
				return this.signalPresentMode;
			}
			set
			{
				this.signalPresentMode = value;
			}
		}

		public Vox Vox
		{
			get
			{
				return this.vox;
			}
			set
			{
				this.vox = value;
			}
		}

		public bool AGCDynamicsEnabled
		{
			get
			{
				return this.agcDynamicsEnabled;
			}
			set
			{
				this.agcDynamicsEnabled = value;
			}
		}

		public AGCDynamics AGCDynamics
		{
			get
			{
				return this.agcDynamics;
			}
			set
			{
				this.agcDynamics = value;
			}
		}

		public DeviceAudioInputChannel()
		{
			// The EQ list, Vox and AGCDynamics exist from construction, so callers can edit them
			// in place. pageCode and emergencyPageCode stay null until they are assigned, and the
			// setters can still replace any of these with null.
			this.biquadEqs = new BaseList<DeviceBiquadEq>();
			this.vox = new Vox();
			this.agcDynamics = new AGCDynamics();
		}

		public override string ToString()
		{
			// Any list or debug view that calls ToString shows the DisplayName text, with the same
			// need for HardwareDevice.
			return this.DisplayName;
		}
	}
}
