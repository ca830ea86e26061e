/*
 * Holds the settings of one audio output channel: level trims, a compressor/limiter, pre and post
 * delays, a ducker, room and speaker EQ lists, a low and high crossover, fault flags, zone
 * assignment, ELD and PLD data and impedance monitoring data. Each property reads or writes one
 * field directly and checks no ranges. The constructor creates every list and helper object. Zone,
 * EmergencyZone and FailoverChannel stay null until they are assigned.
 */
using System;
using Teltetia.Core.Xml;
using Teltetia.Devices;

namespace Teltetia.Core
{
	/// <summary>
	/// This class is Serializable like the input channel, so every field below is part of the
	/// serialized graph, including the object FailoverChannel refers to.
	/// </summary>
	[Serializable]
	public class DeviceAudioOutputChannel : DeviceEntity
	{
		/// <summary>
		/// EldCount is kept apart from the ELDs list, and neither one updates the other. Code that
		/// adds or removes ELDs has to keep this count in step if anything relies on it.
		/// </summary>
		private byte eldCount;

		/// <summary>
		/// A new channel starts with PowerLevel Invalid and Impedance FourOhms; the other enum
		/// fields start at their zero value.
		/// </summary>
		private Teltetia.Devices.AmplifierPowerLevels powerLevel = Teltetia.Devices.AmplifierPowerLevels.Invalid;

		private Teltetia.Devices.AmplifierImpedances impedance = Teltetia.Devices.AmplifierImpedances.FourOhms;

		private bool performANC;

		/// <summary>
		/// Gain is a signed byte, so it holds whole numbers from -128 to 127. Assigning a wider
		/// value needs an explicit cast, which wraps on overflow in an unchecked context.
		/// </summary>
		private sbyte gain;

		private Zone zone;

		private EmergencyZone emergencyZone;

		private BaseList<DeviceBiquadEq> roomEqs;

		private BaseList<DeviceBiquadEq> speakerEqs;

		private DeviceCrossover crossOverLow;

		private DeviceCrossover crossOverHigh;

		private Teltetia.Devices.CrossoverEqTypes crossoverTypeId;

		private Teltetia.Devices.OutputSensitivityType outputSensitivity;

		/// <summary>
		/// This sets the unit of PostDelay only; PreDelay has no unit field in this class.
		/// </summary>
		private Teltetia.Devices.DelayTableUnit postDelayUnit;

		private double finalLevelTrim;

		private double postDynamicsLevelTrim;

		/// <summary>
		/// Unlike the input channel, the compressor/limiter and ducker values here start at zero. A
		/// fresh channel therefore has a ratio of 0 until it is configured.
		/// </summary>
		private double compLimiterAttack;

		private double compLimiterRatio;

		private double compLimiterRelease;

		private bool compLimiterEnabled;

		private double compLimiterThreshold;

		private double preDelay;

		private double postDelay;

		private bool postDelayEnabled;

		private bool compLimiterSoftKnee;

		private bool preDelayEnabled;

		private double duckerAttack;

		private double duckerRelease;

		private double duckerThreshold;

		private double duckerDepth;

		private double duckerHoldTime;

		private bool duckerEnabled;

		private bool outputLimiterEnabled;

		private bool tieCrossOverPair;

		/// <summary>
		/// Backing field for ReactivateWhenFaultInputClears.
		/// </summary>
		private bool reactivateWhenFaultClears;

		/// <summary>
		/// Fault handling is kept as three independent flags. This class only stores them and acts
		/// on none of them.
		/// </summary>
		private bool muteWhileFaultActive;

		private bool faultInputActiveHigh;

		/// <summary>
		/// This refers to another output channel object, not a copy, so edits to that channel show
		/// through here. Nothing stops it from pointing at this same channel.
		/// </summary>
		private DeviceAudioOutputChannel failoverChannel;

		private Teltetia.Devices.OutputChannelTypeValue outputType;

		private byte channelNumber;

		private string description;

		private Teltetia.Devices.AudioOutputChannelTypes outputChannelType;

		private Teltetia.Devices.ClusterElements clusterElement;

		/// <summary>
		/// Backing field for PageActiveRelayPriority, despite the different name.
		/// </summary>
		private byte parmPriority;

		private BaseList<ELD> elds;

		/// <summary>
		/// Backing field for LocalCobraNetInputEnabled.
		/// </summary>
		private bool cobraNetInputEnabled;

		private ImpedanceMonitoringData impedanceMonitoringData;

		private Teltetia.Devices.ELDType eldType;

		private PLD pld;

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

		public double PostDynamicsLevelTrim
		{
			get
			{
				return this.postDynamicsLevelTrim;
			}
			set
			{
				this.postDynamicsLevelTrim = value;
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

		public double PreDelay
		{
			get
			{
				return this.preDelay;
			}
			set
			{
				this.preDelay = value;
			}
		}

		public double PostDelay
		{
			get
			{
				return this.postDelay;
			}
			set
			{
				this.postDelay = value;
			}
		}

		public bool PostDelayEnabled
		{
			get
			{
				return this.postDelayEnabled;
			}
			set
			{
				this.postDelayEnabled = value;
			}
		}

		public Teltetia.Devices.DelayTableUnit PostDelayUnit
		{
			get
			{
				return this.postDelayUnit;
			}
			set
			{
				this.postDelayUnit = value;
			}
		}

		public Teltetia.Devices.CrossoverEqTypes CrossoverTypeId
		{
			get
			{
				return this.crossoverTypeId;
			}
			set
			{
				this.crossoverTypeId = value;
			}
		}

		public Teltetia.Devices.AmplifierPowerLevels PowerLevel
		{
			get
			{
				return this.powerLevel;
			}
			set
			{
				this.powerLevel = value;
			}
		}

		/// <summary>
		/// RoomEqs is get-only: the list made in the constructor can be edited in place but never
		/// replaced. ELDs differs because it has a setter.
		/// </summary>
		public BaseList<DeviceBiquadEq> RoomEqs
		{
			get
			{
				return this.roomEqs;
			}
		}

		/// <summary>
		/// SpeakerEqs follows the same rule as RoomEqs: the list object is fixed and only its
		/// contents change.
		/// </summary>
		public BaseList<DeviceBiquadEq> SpeakerEqs
		{
			get
			{
				return this.speakerEqs;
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

		public bool PreDelayEnabled
		{
			get
			{
				return this.preDelayEnabled;
			}
			set
			{
				this.preDelayEnabled = value;
			}
		}

		public double DuckerAttack
		{
			get
			{
				return this.duckerAttack;
			}
			set
			{
				this.duckerAttack = value;
			}
		}

		public double DuckerRelease
		{
			get
			{
				return this.duckerRelease;
			}
			set
			{
				this.duckerRelease = value;
			}
		}

		public double DuckerThreshold
		{
			get
			{
				return this.duckerThreshold;
			}
			set
			{
				this.duckerThreshold = value;
			}
		}

		public double DuckerDepth
		{
			get
			{
				return this.duckerDepth;
			}
			set
			{
				this.duckerDepth = value;
			}
		}

		public double DuckerHoldTime
		{
			get
			{
				return this.duckerHoldTime;
			}
			set
			{
				this.duckerHoldTime = value;
			}
		}

		public bool DuckerEnabled
		{
			get
			{
				return this.duckerEnabled;
			}
			set
			{
				this.duckerEnabled = value;
			}
		}

		public bool OutputLimiterEnabled
		{
			get
			{
				return this.outputLimiterEnabled;
			}
			set
			{
				this.outputLimiterEnabled = value;
			}
		}

		public bool ReactivateWhenFaultInputClears
		{
			get
			{
				return this.reactivateWhenFaultClears;
			}
			set
			{
				this.reactivateWhenFaultClears = value;
			}
		}

		public bool MuteWhileFaultActive
		{
			get
			{
				return this.muteWhileFaultActive;
			}
			set
			{
				this.muteWhileFaultActive = value;
			}
		}

		public bool FaultInputActiveHigh
		{
			get
			{
				return this.faultInputActiveHigh;
			}
			set
			{
				this.faultInputActiveHigh = value;
			}
		}

		public Teltetia.Devices.OutputSensitivityType OutputSensitivity
		{
			get
			{
				return this.outputSensitivity;
			}
			set
			{
				this.outputSensitivity = value;
			}
		}

		/// <summary>
		/// This flag is only stored; nothing in this class links CrossOverLow and CrossOverHigh
		/// when it is set.
		/// </summary>
		public bool TieCrossOverPair
		{
			get
			{
				return this.tieCrossOverPair;
			}
			set
			{
				this.tieCrossOverPair = value;
			}
		}

		public DeviceCrossover CrossOverLow
		{
			get
			{
				return this.crossOverLow;
			}
			set
			{
				this.crossOverLow = value;
			}
		}

		public DeviceCrossover CrossOverHigh
		{
			get
			{
				return this.crossOverHigh;
			}
			set
			{
				this.crossOverHigh = value;
			}
		}

		public Teltetia.Devices.OutputChannelTypeValue OutputType
		{
			get
			{
				return this.outputType;
			}
			set
			{
				this.outputType = value;
			}
		}

		public DeviceAudioOutputChannel FailoverChannel
		{
			get
			{
				return this.failoverChannel;
			}
			set
			{
				this.failoverChannel = value;
			}
		}

		/// <summary>
		/// Zone is null on a new channel, as is EmergencyZone, so code that reads them must allow
		/// for that.
		/// </summary>
		public Zone Zone
		{
			get
			{
				return this.zone;
			}
			set
			{
				this.zone = value;
			}
		}

		public EmergencyZone EmergencyZone
		{
			get
			{
				return this.emergencyZone;
			}
			set
			{
				this.emergencyZone = value;
			}
		}

		public bool PerformANC
		{
			get
			{
				return this.performANC;
			}
			set
			{
				this.performANC = value;
			}
		}

		public byte EldCount
		{
			get
			{
				return this.eldCount;
			}
			set
			{
				this.eldCount = value;
			}
		}

		public Teltetia.Devices.AmplifierImpedances Impedance
		{
			get
			{
				return this.impedance;
			}
			set
			{
				this.impedance = value;
			}
		}

		public sbyte Gain
		{
			get
			{
				return this.gain;
			}
			set
			{
				this.gain = value;
			}
		}

		public Teltetia.Devices.AudioOutputChannelTypes OutputChannelType
		{
			get
			{
				return this.outputChannelType;
			}
			set
			{
				this.outputChannelType = value;
			}
		}

		public Teltetia.Devices.ClusterElements ClusterElement
		{
			get
			{
				return this.clusterElement;
			}
			set
			{
				this.clusterElement = value;
			}
		}

		public byte PageActiveRelayPriority
		{
			get
			{
				return this.parmPriority;
			}
			set
			{
				this.parmPriority = value;
			}
		}

		/// <summary>
		/// ELDs can be set to another list or to null, and either change leaves EldCount as it was.
		/// </summary>
		public BaseList<ELD> ELDs
		{
			get
			{
				return this.elds;
			}
			set
			{
				this.elds = value;
			}
		}

		public bool LocalCobraNetInputEnabled
		{
			get
			{
				return this.cobraNetInputEnabled;
			}
			set
			{
				this.cobraNetInputEnabled = value;
			}
		}

		public ImpedanceMonitoringData ImpedanceMonitoringData
		{
			get
			{
				return this.impedanceMonitoringData;
			}
			set
			{
				this.impedanceMonitoringData = value;
			}
		}

		public Teltetia.Devices.ELDType ELDType
		{
			get
			{
				return this.eldType;
			}
			set
			{
				this.eldType = value;
			}
		}

		public PLD Pld
		{
			get
			{
				return this.pld;
			}
			set
			{
				this.pld = value;
			}
		}

		public DeviceAudioOutputChannel()
		{
			// This creates every list and helper object the getters return. RoomEqs, SpeakerEqs,
			// ELDs, both crossovers, ImpedanceMonitoringData and Pld are therefore non-null on a
			// new channel.
			this.roomEqs = new BaseList<DeviceBiquadEq>();
			this.speakerEqs = new BaseList<DeviceBiquadEq>();
			this.elds = new BaseList<ELD>();
			this.crossOverLow = new DeviceCrossover();
			this.crossOverHigh = new DeviceCrossover();
			this.impedanceMonitoringData = new ImpedanceMonitoringData();
			this.pld = new PLD();
			// Starts as None rather than the enum's default member.
			this.eldType = Teltetia.Devices.ELDType.None;
			// Zero matches the empty ELDs list created above.
			this.eldCount = 0;
		}
	}
}
