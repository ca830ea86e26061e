using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Net;

namespace Teltetia.Devices
{
	/// <summary>
	/// A collection of calculations related to Cobra DSP devices.
	/// The intent is that there are no instances of any of these naked
	/// constant values appearing in the C# user interface and DSP code;
	/// all references to such constant values will be made through these
	/// interfaces.
	/// </summary>
	public static class Dsp
	{
	#region system values
		/// <summary>
		/// Nominal reference level for the Cobra DSP system, expressed in
		/// dB VU where 0 dB = +4 dB absolute reference gain.
		/// </summary>
		public const double SystemNominalLevel = 0;
		/// <summary>
		/// Maximum reference level for the Cobra DSP system, expressed in
		/// dB VU where 0 dB = +4 dB absolute reference gain.
		/// </summary>
		public const double SystemMaximumLevel = +18;
		/// <summary>
		/// Maximum reference level for internal tones (Alarm,
		/// Acknowledge, etc.), expressed in dB VU where 0 dB = +4 dB
		/// absolute reference gain.
		/// </summary>
		public const float MaxToneLevel = -6;
		/// <summary>
		/// Minimum reference level for the Cobra DSP system, expressed in dB.
		/// </summary>
		public const double SystemMinimumLevel = -100;
		/// <summary>
		/// Master sample rate for the Cobra DSP system, expressed in Hz.
		/// </summary>
		public const double SystemSampleRate=48000;
		/// <summary>
		/// Pipeline conductor block size for the Cobra DSP system, expressed in samples.
		/// </summary>
		public const double DspConductorBlockSize=16;
		/// <summary>
		/// Pipeline conductor block rate for the Cobra DSP system, expressed in Hz.
		/// </summary>
		public const double DspConductorBlockRate = SystemSampleRate / DspConductorBlockSize;
		/// <summary>
		/// Cumulative headroom of all meters in the system, expressed in dB.
		/// The maximum value of all meters is shifted by the full number of dB
		/// in this parameter. Additional per-device headroom must be accounted
		/// for separately from this system wide headroom.
		/// </summary>
		public const double DspMeterHeadroom = 24;
		/// <summary>
		/// Number of room EQs per channel available in Cobra-based devices.
		/// </summary>
		public const int NumEqsInRoomEq = 5;
		/// <summary>
		/// Number of speaker EQs per channel available in Cobra-based devices.
		/// </summary>
		public const int NumEqsInSpeakerEq = 8;
		/// <summary>
		/// Bits per sample of wave files.
		/// </summary>
		public const int WaveFileBitsPerSample = 16;
		/// <summary>
		/// Number of channels of wave files.
		/// </summary>
		public const int WaveFileChannels = 1;
		/// <summary>
		/// Sample rate of wave files, expressed in Hz.
		/// </summary>
		public const int WaveFileSampleRate = 48000;
		/// <summary>
		/// Bits per sample of emergency wave files.
		/// </summary>
		public const int EmergencyWaveFileBitsPerSample = 16;
		/// <summary>
		/// Number of channels of emergency wave files.
		/// </summary>
		public const int EmergencyWaveFileChannels = 1;
		/// <summary>
		/// Sample rate of emergency wave files, expressed in Hz.
		/// </summary>
		public const int EmergencyWaveFileSampleRate = 48000;

		/// <summary>
		/// Every listed amplifier type gets NumEqsInRoomEq (5); any other type, including input
		/// devices, throws, so a new device type must be added here before it can be configured.
		/// </summary>
		public static int GetNumberOfRoomFiltersPerChannelForDeviceType(DeviceType device)
		{
			switch (device)
			{
				case DeviceType.VA8600:
				case DeviceType.VA4030:
				case DeviceType.VO4:
				case DeviceType.VA8150CV:
				case DeviceType.VA4300CV:
				case DeviceType.VA2060:
					return NumEqsInRoomEq;
				default:
					throw new NotImplementedException("type is unknown??");
			}
		}

		/// <summary>
		/// Same device list as the room-filter lookup but returns NumEqsInSpeakerEq (8); unlisted
		/// types throw.
		/// </summary>
		public static int GetNumberOfSpeakerFiltersPerChannelForDeviceType(DeviceType device)
		{
			switch (device)
			{
				case DeviceType.VA8600:
				case DeviceType.VA4030:
				case DeviceType.VO4:
				case DeviceType.VA8150CV:
				case DeviceType.VA4300CV:
				case DeviceType.VA2060:
					return NumEqsInSpeakerEq;
				default:
					throw new NotImplementedException("type is unknown??");
			}
		}

		/// <summary>
		/// Covers only input-side device types and reuses NumEqsInRoomEq (5); amplifier types throw
		/// here.
		/// </summary>
		public static int GetNumberOfInputFiltersPerChannelForDeviceType(DeviceType device)
		{
			switch (device)
			{
				case DeviceType.DS4:
				case DeviceType.WS4:
				case DeviceType.DS10:
				case DeviceType.WS10:
				case DeviceType.VI6:
				case DeviceType.VI8:
				case DeviceType.VoIP1:
				case DeviceType.POTS1:
					return NumEqsInRoomEq;
				default:
					throw new NotImplementedException("type is unknown??");
			}
		}

		/// <summary>
		/// Scale factors for fixed-point formats; the exponent is the count of fractional bits, so
		/// 1.31 uses 2^31 = 2147483648 and a value v maps to v * factor.
		/// </summary>
		public static double Frac1_31Factor { get { return Math.Pow(+2, 31); } }
		public static double Frac2_30Factor { get { return Math.Pow(+2, 30); } }
		public static double Frac3_29Factor { get { return Math.Pow(+2, 29); } }
		public static double Frac5_27Factor { get { return Math.Pow(+2, 27); } }
		/// <summary>
		/// Uses the meter headroom as its exponent, so with DspMeterHeadroom at 24 this equals 2^24
		/// = 16777216 and shifts together with that constant.
		/// </summary>
		public static double Frac8_24Factor { get { return Math.Pow(+2, DspMeterHeadroom); } }
		public static double Frac9_23Factor { get { return Math.Pow(+2, 23); } }
		#endregion

	#region audio output channel configuration values
		/// <summary>
		/// Minimum value of the post-dynamics trim parameter for all
		/// line-level audio channels that have one in all Cobra-based
		/// devices. Output channels that are at or near line-level
		/// include paging mic (output side) channels, and line-level,
		/// power amplifier, and system module output channels, including
		/// AM600 module channels.
		/// </summary>
		public const double PostDynamicsTrimMinimum=-24;
		/// <summary>
		/// Maximum value of the post-dynamics trim parameter for all
		/// line-level audio channels that have one in all Cobra-based
		/// devices. Output channels that are at or near line-level
		/// include paging mic (output side) channels, and line-level,
		/// power amplifier, and system module output channels, including
		/// AM600 module channels.
		/// </summary>
		public const double PostDynamicsTrimMaximum=+12;
		/// <summary>
		/// Minimum value of the post-dynamics trim parameter for all
		/// line-level audio channels that have one in all Cobra-based
		/// devices, for paging stations and paging stations only.
		/// </summary>
		public const double PostDynamicsTrimMinimumPagingStation=-24;
		/// <summary>
		/// Maximum value of the post-dynamics trim parameter for all
		/// line-level audio channels that have one in all Cobra-based
		/// devices, for paging stations and paging stations only.
		/// </summary>
		public const double PostDynamicsTrimMaximumPagingStation=+0;
		/// <summary>
		/// Minimum value of the master gain parameter for the
		/// line-level input (input and output side) audio channels that
		/// have one in all Cobra-based devices. Channels that are always
		/// at or near line-level include input side paging mic channels,
		/// and line-level input and system module input channels,
		/// including optional MP60 (which has 4 inputs) and AM600 module
		/// channels. They also include DA300 amplifier channels (output
		/// side only).
		/// </summary>
		public const double LineChannelGainMinimum=-46;
		/// <summary>
		/// Maximum value of the master gain parameter for the
		/// line-level input (input and output side) audio channels that
		/// have one in all Cobra-based devices. Channels that are always
		/// at or near line-level include input side paging mic channels,
		/// and line-level input and system module input channels,
		/// including optional MP60 (which has 4 inputs) and AM600 module
		/// channels. They also include DA300 amplifier channels (output
		/// side only).
		/// </summary>
		public const double LineChannelGainMaximum=+14;
		/// <summary>
		/// Minimum value of the master gain parameter for the
		/// mic/line-level input (input and output side) audio channels
		/// that have one in all Cobra-based devices. This is needed for
		/// the trim controls on paging stations, on the input side.
		/// </summary>
		public const double MicLineChannelGainMinimum = -20;
		/// <summary>
		/// Maximum value of the master gain parameter for the
		/// mic/line-level input (input and output side) audio channels
		/// that have one in all Cobra-based devices. This is needed for
		/// the trim controls on paging stations, on the input side.
		/// </summary>
		public const double MicLineChannelGainMaximum=+65;
		/// <summary>
		/// Minimum trim value for paging stations.
		/// </summary>
		public const double PagingMicTrimMinimum=-20;
		/// <summary>
		/// Maximum trim value for paging stations.
		/// </summary>
		public const double PagingMicTrimMaximum=+10;
		/// <summary>
		/// Minimum value of the master gain parameter for the AM600-*
		/// amplifier channels that have one in all Cobra-based devices.
		/// </summary>
		public const double AM600GainMinimum=-12;
		/// <summary>
		/// Maximum value of the master gain parameter for the AM600-*
		/// amplifier channels that have one in all Cobra-based devices.
		/// </summary>
		public const double AM600GainMaximum=+12;
		/// <summary>
		/// Headroom of the AM600 amplifier channels, in dB.
		/// </summary>
		public const double AM600Headroom = 6;
		/// <summary>
		/// Metering maximum + gain + headroom, for power amplifier meters on the front panel.
		/// </summary>
		public const double AM600MeterMaximum = 10;
		/// <summary>
		/// Minimum value of the master gain parameter for the amplifier
		/// input channels that have one in all Cobra based devices.
		/// </summary>
		public const double AmpInputChannelGainMinimum = 0f;
		/// <summary>
		/// Gain is set in whole-dB steps, so the 0 to 66 dB range has 67 selectable values.
		/// </summary>
		public const float AmpInputChannelGainStepSize = 1f;
		/// <summary>
		/// Maximum value of the master gain parameter for the amplifier
		/// input channels that have one in all Cobra based devices.
		/// </summary>
		public const double AmpInputChannelGainMaximum=+66;
		/// <summary>
		/// Headroom on the amplifier input channel, in dB.
		/// </summary>
		public const double AmpInputChannelHeadroom=18;
		/// <summary>
		/// Headroom on the VO4 output channel, in dB.
		/// </summary>
		public const double VO4eHeadroom=18;
		/// <summary>
		/// Headroom on the VI8 inputs, in dB.
		/// </summary>
		public const double VI8Headroom = 18;
		/// <summary>
		/// Headroom on the telco input device, in dB.
		/// </summary>
		public const double TelcoDeviceHeadroom = 18;
		#endregion

	#region dynamics related
		/// <summary>
		/// Minimum value for the Ratio parameter in a dynamics
		/// processing module.
		/// </summary>
		public const double DynamicsRatioMin=1.0;
		/// <summary>
		/// Maximum value for the Ratio parameter in a dynamics
		/// processing module.
		/// </summary>
		public const double DynamicsRatioMax=100.0;
		/// <summary>
		/// Nominal (default) value for the Ratio parameter in a
		/// dynamics processing module.
		/// </summary>
		public const double DynamicsRatioNom=2.0;
		/// <summary>
		/// Minimum value for the Threshold parameter in a dynamics
		/// processing module.
		/// </summary>
		public const double DynamicsThresholdMin=-48.0;
		/// <summary>
		/// Maximum value for the Threshold parameter in a dynamics
		/// processing module.
		/// </summary>
		public const double DynamicsThresholdMax=18.0;
		/// <summary>
		/// Nominal (default) value for the Threshold parameter in a
		/// dynamics processing module.
		/// </summary>
		public const double DynamicsThresholdNom=0.0;
		/// <summary>
		/// Offset for designated Paging Stations.
		/// </summary>
		public const int DynamicsThresholdPagingStationOffset = -12;
		/// <summary>
		/// Minimum value for the Attack parameter in a dynamics
		/// processing module.
		/// </summary>
		public const double DynamicsAttackMin=1.0;
		/// <summary>
		/// Maximum value for the Attack parameter in a dynamics
		/// processing module.
		/// </summary>
		public const double DynamicsAttackMax=100.0;
		/// <summary>
		/// Nominal (default) value for the Attack parameter in a
		/// dynamics processing module.
		/// </summary>
		public const double DynamicsAttackNom=10.0;
		/// <summary>
		/// Minimum value for the Release parameter in a dynamics
		/// processing module.
		/// </summary>
		public const double DynamicsReleaseMin=10.0;
		/// <summary>
		/// Maximum value for the Release parameter in a dynamics
		/// processing module.
		/// </summary>
		public const double DynamicsReleaseMax=10000.0;
		/// <summary>
		/// Nominal (default) value for the Release parameter in a
		/// dynamics processing module.
		/// </summary>
		public const double DynamicsReleaseNom=1000.0;
		/// <summary>
		/// Default value for the SoftKnee parameter in a dynamics
		/// processing module.
		/// </summary>
		public const bool DynamicsSoftKneeNom=false;
		/// <summary>
		/// Default value for the Enabled parameter in a dynamics
		/// processing module.
		/// </summary>
		public const bool DynamicsEnabledNom=false;
		/// <summary>
		/// Fixed detector Attack coefficient NOT TO BE CONFUSED WITH the Attack Time, above (DynamicsAttackMin, Max, Nom).
		/// </summary>
		public const float DynamicsDetectedAttack = 0.007620599f;
		/// <summary>
		/// Fixed detector Release coefficient NOT TO BE CONFUSED WITH the Release Time, above (DynamicsReleaseMin, Max, Nom).
		/// </summary>
		public const float DynamicsDetectedRelease = 0.007620599f;
		#endregion

	#region biquad EQ related
		/// <summary>
		/// Minimum value for the Frequency parameter in an equalizer.
		/// </summary>
		public const double BiquadFrequencyMin=20.0;
		/// <summary>
		/// Maximum value for the Frequency parameter in an equalizer.
		/// </summary>
		public const double BiquadFrequencyMax=20000.0;
		/// <summary>
		/// Nominal (default) value for the Frequency parameter in an
		/// equalizer.
		/// </summary>
		public const double BiquadFrequencyNom=1000.0;
		/// <summary>
		/// Minimum value for the Gain parameter in an equalizer.
		/// </summary>
		public const double BiquadGainMin=-12.0;
		/// <summary>
		/// Maximum value for the Gain parameter in an equalizer.
		/// </summary>
		public const double BiquadGainMax=+12.0;
		/// <summary>
		/// Nominal (default) value for the Gain parameter in an equalizer.
		/// </summary>
		public const double BiquadGainNom=+0.0;
		/// <summary>
		/// Minimum value for the Q parameter in an equalizer.
		/// </summary>
		public const double BiquadQMin=0.1;
		/// <summary>
		/// Maximum value for the Q parameter in an equalizer.
		/// </summary>
		public const double BiquadQMax=14.424;
		/// <summary>
		/// Nominal (default) value for the Q parameter in an equalizer.
		/// </summary>
		public const double BiquadQNom=1.414;
		/// <summary>
		/// Default value for the filter order parameter in a biquad
		/// equalizer module.
		/// </summary>
		public const BiquadEqOrders BiquadOrderNom=BiquadEqOrders.Second;
		/// <summary>
		/// Default value for the filter type parameter in a biquad
		/// equalizer module.
		/// </summary>
		public const BiquadEqTypes BiquadTypeNom=BiquadEqTypes.Parametric;
		/// <summary>
		/// Default value for the filter enable parameter in a biquad
		/// equalizer module.
		/// </summary>
		public const bool BiquadEnabledNom=false;
		#endregion

	#region delay EQ related
		/// <summary>
		/// Minimum value for the DelayTime parameter in a Delay EQ,
		/// when used in the SHARC DSP (e.g., VOX).
		/// </summary>
		public const double SharcDSPDelayTimeMin=0.0;
		/// <summary>
		/// Maximum value for the DelayTime parameter in a Delay EQ,
		/// when used in the SHARC DSP (e.g., VOX).
		/// </summary>
		public const double SharcDSPDelayTimeMax=2700.0;
		/// <summary>
		/// Maximum value for the DelayTime parameter in a Delay EQ,
		/// on the CV amplifier devices.
		/// </summary>
		public const double VAXXXXCVDSPDelayTimeMax = 32000;
		/// <summary>
		/// Minimum value for the DelayTime parameter in a Delay EQ,
		/// when used in the ADSP-BF534 DSP (CobraNet de-embed).
		/// </summary>
		public const double CobraNetDSPDelayTimeMin=0.0;
		/// <summary>
		/// Maximum value for the DelayTime parameter in a Delay EQ,
		/// when used in the ADSP-BF534 DSP (CobraNet de-embed).
		/// </summary>
		public const double CobraNetDSPDelayTimeMax=500.0;
		/// <summary>
		/// Nominal (default) value for the DelayTime parameter in a
		/// DelayEq architecture.
		/// </summary>
		public const double DelayTimeNom=0.0;
		/// <summary>
		/// Default value for the filter enable parameter in a DelayEq
		/// architecture.
		/// </summary>
		public const bool DelayEnabledNom=false;
		#endregion

	#region multiband crossover filter (MBXF) related
		/// <summary>
		/// Minimum value for the frequency parameter in a crossover
		/// EQ.
		/// </summary>
		public const double CrossoverFrequencyMin=20.0;
		/// <summary>
		/// Maximum value for the frequency parameter in a crossover
		/// EQ.
		/// </summary>
		public const double CrossoverFrequencyMax=20000.0;
		/// <summary>
		/// Nominal (default) value for the frequency parameter in a
		/// crossover EQ.
		/// </summary>
		public const double CrossoverFrequencyNom=1000.0;
		/// <summary>
		/// Default value for the sub type parameter in a crossover EQ.
		/// </summary>
		public const CrossoverEqSubTypes CrossoverSubTypeNom=CrossoverEqSubTypes.LowPass;
		/// <summary>
		/// Default value for the type parameter in a crossover EQ.
		/// </summary>
		public const CrossoverEqTypes CrossoverTypeNom=CrossoverEqTypes.Butterworth2;
		/// <summary>
		/// Default value for the phase parameter in a crossover EQ.
		/// </summary>
		public const bool CrossoverPhaseNom=false;
		/// <summary>
		/// Default value for the filter enable parameter in a
		/// crossover EQ architecture.
		/// </summary>
		public const bool CrossoverEnabledNom=false;
		/// <summary>
		/// The number of biquads used to implement a crossover is four (4),
		/// based on the requirement that we have all 8 speaker biquads
		/// available in the output channels.
		/// </summary>
		public const int CrossoverBiquadsPerCrossover=4;
		#endregion

		#region ducker related
		/// <summary>
		/// The device always has a Ducker.
		/// </summary>
		public const bool DuckerEnabled = true;
		/// <summary>
		/// Minimum value of the Ducker's "Attack" time parameter, which is
		/// separate from the ordinary DynamicsAttack* parameters.
		/// </summary>
		public const double DuckerAttackMin = 1.0;
		/// <summary>
		/// The nominal (default) value for the Ducker's Attack time parameter.
		/// </summary>
		public const double DuckerAttackNom = 100.0;
		/// <summary>
		/// Maximum value of the Ducker's "Attack" time parameter, which is
		/// separate from the ordinary DynamicsAttack* parameters.
		/// </summary>
		public const double DuckerAttackMax = 1000.0;
		/// <summary>
		/// Minimum value of the Ducker's "Release" time parameter, which is
		/// separate from the ordinary DynamicsRelease* parameters.
		/// </summary>
		public const double DuckerReleaseMin = 100.0;
		/// <summary>
		/// The Ducker's nominal (default) value for its Release time parameter.
		/// </summary>
		public const double DuckerReleaseNom = 1000.0;
		/// <summary>
		/// Maximum value of the Ducker's "Release" time parameter, which is
		/// separate from the ordinary DynamicsRelease* parameters.
		/// </summary>
		public const double DuckerReleaseMax = 10000.0;
		/// <summary>
		/// Minimum value of the Ducker's "Threshold" level parameter, which is
		/// separate from the ordinary DynamicsThreshold* parameters.
		/// </summary>
		public const double DuckerThresholdMin = -48.0;
		/// <summary>
		/// The Ducker's nominal (default) value for its Threshold level parameter.
		/// </summary>
		public const double DuckerThresholdNom = 0.0;
		/// <summary>
		/// Maximum value of the Ducker's "Threshold" level parameter, which is
		/// separate from the ordinary DynamicsThreshold* parameters.
		/// </summary>
		public const double DuckerThresholdMax = +18.0;
		/// <summary>
		/// Minimum value of the Ducker's "Depth" gain parameter.
		/// </summary>
		public const double DuckerDepthMin = -100.0;
		/// <summary>
		/// The Ducker's nominal (default) value for its Depth gain parameter.
		/// </summary>
		public const double DuckerDepthNom = -60.0;
		/// <summary>
		/// Maximum value of the Ducker's "Depth" gain parameter.
		/// </summary>
		public const double DuckerDepthMax = -3.0;
		/// <summary>
		/// Minimum value of the Ducker's "Hold Time" time interval parameter.
		/// </summary>
		public const double DuckerHoldTimeMin = +0.0;
		/// <summary>
		/// The Ducker's nominal (default) value for its Hold Time time interval parameter.
		/// </summary>
		public const double DuckerHoldTimeNom = +1000.0;
		/// <summary>
		/// Maximum value of the Ducker's "Hold Time" time interval parameter.
		/// </summary>
		public const double DuckerHoldTimeMax = +5000.0;
		/// <summary>
		/// The default enabled state of the Ducker.
		/// </summary>
		public const bool DuckerEnabledNom = false;
		#endregion

		#region ANC related
		/// <summary>
		/// Minimum microphone gain for ANC microphone inputs (input-side channels only), in dB where
		/// the microphone's sensitivity = 0 dB.
		/// </summary>
		public const float ANCMinMicrophoneGain = +0.0f;
		/// <summary>
		/// Default microphone gain for ANC microphone inputs (input-side channels only), in dB where
		/// the microphone's sensitivity = 0 dB.
		/// </summary>
		public const float ANCNomMicrophoneGain = +10.0f;
		/// <summary>
		/// Maximum microphone gain for ANC microphone inputs (input-side channels only), in dB where
		/// the microphone's sensitivity = 0 dB.
		/// </summary>
		public const float ANCMaxMicrophoneGain = +55.0f;
		/// <summary>
		/// Minimum compensation threshold for ANC microphone inputs (input-side channels only), in dB
		/// full scale.
		/// </summary>
		public const float ANCMinCompensationThreshold = -100.0f;
		/// <summary>
		/// Default compensation threshold for ANC microphone inputs (input-side channels only), in dB
		/// full scale.
		/// </summary>
		public const float ANCNomCompensationThreshold = -30.0f;
		/// <summary>
		/// Maximum compensation threshold for ANC microphone inputs (input-side channels only), in dB
		/// full scale.
		/// </summary>
		public const float ANCMaxCompensationThreshold = -30.0f;
		/// <summary>
		/// Minimum RT60 for ANC microphone inputs (input-side channels only), in milliseconds.
		/// </summary>
		public const float ANCMinRT60InMilliseconds = +300;
		/// <summary>
		/// Default RT60 for ANC microphone inputs (input-side channels only), in milliseconds.
		/// </summary>
		public const float ANCNomRT60InMilliseconds = +1000;
		/// <summary>
		/// Maximum RT60 for ANC microphone inputs (input-side channels only), in milliseconds.
		/// </summary>
		public const float ANCMaxRT60InMilliseconds = +8000;
		/// <summary>
		/// Minimum compensation for ANC microphone inputs (input-side channels only), in dB.
		/// </summary>
		public const float ANCMinMinimumCompensation = -25.0f;
		/// <summary>
		/// Default compensation for ANC microphone inputs (input-side channels only), in dB.
		/// </summary>
		public const float ANCNomMinimumCompensation = 0.0f;
		/// <summary>
		/// Maximum compensation for ANC microphone inputs (input-side channels only), in dB.
		/// </summary>
		public const float ANCMaxMinimumCompensation = +25.0f;
		/// <summary>
		/// Minimum compensation for ANC microphone inputs (input-side channels only), in dB.
		/// </summary>
		public const float ANCMinMaximumCompensation = -25.0f;
		/// <summary>
		/// Default compensation for ANC microphone inputs (input-side channels only), in dB.
		/// </summary>
		public const float ANCNomMaximumCompensation = +25.0f;
		/// <summary>
		/// Maximum compensation for ANC microphone inputs (input-side channels only), in dB.
		/// </summary>
		public const float ANCMaxMaximumCompensation = +25.0f;
		/// <summary>
		/// Minimum noise floor for ANC microphone inputs (input-side channels only), in dB full scale.
		/// </summary>
		public const float ANCMinNoiseFloor = -100;
		/// <summary>
		/// Default noise floor for ANC microphone inputs (input-side channels only), in dB full scale.
		/// </summary>
		public const float ANCNomNoiseFloor = -60;
		/// <summary>
		/// Maximum noise floor for ANC microphone inputs (input-side channels only), in dB full scale.
		/// </summary>
		public const float ANCMaxNoiseFloor = -60;
		/// <summary>
		/// Minimum RampIn rate for ANC microphone inputs (input-side channels only).
		/// </summary>
		public const float ANCMinRampInRate = +1.0f;
		/// <summary>
		/// Default RampIn rate for ANC microphone inputs (input-side channels only).
		/// </summary>
		public const float ANCNomRampInRate = +5.0f;
		/// <summary>
		/// Maximum RampIn rate for ANC microphone inputs (input-side channels only).
		/// </summary>
		public const float ANCMaxRampInRate = +10.0f;
		/// <summary>
		/// Minimum RampOut rate for ANC microphone inputs (input-side channels only).
		/// </summary>
		public const float ANCMinRampOutRate = +1.0f;
		/// <summary>
		/// Default RampOut rate for ANC microphone inputs (input-side channels only).
		/// </summary>
		public const float ANCNomRampOutRate = +5.0f;
		/// <summary>
		/// Maximum RampOut rate for ANC microphone inputs (input-side channels only).
		/// </summary>
		public const float ANCMaxRampOutRate = +10.0f;
		/// <summary>
		/// Minimum tau parameter for ANC microphone inputs (input-side channels only).
		/// </summary>
		public const float ANCMinRampInGainTau = +500.0f;
		/// <summary>
		/// Default tau parameter for ANC microphone inputs (input-side channels only).
		/// </summary>
		public const float ANCNomRampInGainTau = +500.0f;
		/// <summary>
		/// Maximum tau parameter for ANC microphone inputs (input-side channels only).
		/// </summary>
		public const float ANCMaxRampInGainTau = +300000.0f;
		/// <summary>
		/// Minimum tau parameter for ANC microphone inputs (input-side channels only).
		/// </summary>
		public const float ANCMinRampOutGainTau = +500.0f;
		/// <summary>
		/// Default tau parameter for ANC microphone inputs (input-side channels only).
		/// </summary>
		public const float ANCNomRampOutGainTau = +500.0f;
		/// <summary>
		/// Maximum tau parameter for ANC microphone inputs (input-side channels only).
		/// </summary>
		public const float ANCMaxRampOutGainTau = +300000.0f;
		/// <summary>
		/// The nominal ratio for ANC microphone inputs (input-side channels only) is always 1.0.
		/// </summary>
		public const float ANCNomRatio = +1.0f;
		#endregion

		#region VOX specific values
		/// <summary>
		/// Threshold in dB; the detector attack and release below equal DynamicsDetectedAttack and
		/// DynamicsDetectedRelease, so changing one set without the other makes the two detectors
		/// differ.
		/// </summary>
		public const float VoxThreshold=-30;
		/// <summary>
		/// On and off debounce delays are kept equal, so voice detection switches on and off at the
		/// same speed.
		/// </summary>
		public const uint VoxDebouncerOnDelay=500;
		public const uint VoxDebouncerOffDelay=500;
		/// <summary>
		/// A dB offset applied to the VOX threshold.
		/// </summary>
		public const float VoxThresholdOffset=18;
		public const float VoxDetectorAttack=0.007620599f;
		public const float VoxDetectorRelease=0.007620599f;
		/// <summary>
		/// Hold attack and release of 1.0 are passed unchanged as the hold stage coefficients.
		/// </summary>
		public const float VoxHoldAttack=1.0f;
		public const float VoxHoldRelease=1.0f;
		#endregion

		#region AGC specific values
		/// <summary>
		/// Target Signal Level of the AGC, in dB full scale.
		/// </summary>
		public const float AGCDynamicsTargetLeveldBFullScale=+0.0f;
		/// <summary>
		/// Threshold Level, for engagement and disengagement of the AGC gain algorithm, in dB full scale.
		/// </summary>
		public const float AGCDynamicsThresholddBFullScale=-30.0f;
		/// <summary>
		/// Hold Time value of the AGC, in samples.
		/// </summary>
		public const int AGCDynamicsHoldTimeSamples=60;
		/// <summary>
		/// Maximum upward gain change of the AGC, in dB.
		/// </summary>
		public const float AGCDynamicsMaximumGainChangedB=5.0f;
		/// <summary>
		/// Maximum downward gain change of the AGC, in dB.
		/// </summary>
		public const float AGCDynamicsMaximumGainChangedBNegative=20.0f;
		/// <summary>
		/// Maximum rate of gain adjustment of the AGC.
		/// </summary>
		public const float AGCDynamicsMaximumRateSamples=5.0f;
		/// <summary>
		/// Enable (true) or Disable (false) the Limiter function.
		/// </summary>
		public const bool AGCDynamicsLimiterEnable=true;
		/// <summary>
		/// Enable (true) or Disable (false) the AGC voicing sensor.
		/// </summary>
		public const bool AGCDynamicsVoicingSwitch=true;
		/// <summary>
		/// Voicing Sensor Sensitivity, only valid if the Voicing Sensor is enabled, in dB.
		/// </summary>
		public const float AGCDynamicsNoiseFloorSensitivitydB=15.0f;
		/// <summary>
		/// Limiter Threshold linear value, which is only valid if the Limiter is enabled.
		/// </summary>
		public const float AGCDynamicsLimiterThresholdLinear=0.0f;
		/// <summary>
		/// Minimum noise floor level of the AGC, in dB full scale.
		/// </summary>
		public const float AGCDynamicsNoiseFloorMinimumdBFullScale=-95;
		#endregion
	}

	#region XBinFile
	/// <summary>
	/// Utility functions for operating on XML files with DSP and
	/// non-DSP executable pseudo-binaries.
	/// </summary>
	public static class XBinFile
	{
		/// <summary>
		/// Length of the version strings in an XBIN file.
		/// </summary>
		private const int VERSION_STRING_LENGTH = 21;

		/// <summary>
		/// The name of the top level XML element of .xbin files.
		/// </summary>
		private const String XmlBinElement = "XMLBIN";
		/// <summary>
		/// This string is the name of the "description" data element.
		/// </summary>
		private const String DescElement = "Description";
		/// <summary>
		/// This string is the name of the "version information" data element container.
		/// This "element" contains the individual data elements regarding the version
		/// information of the several sub-processors on board the device.
		/// </summary>
		private const String VersionInformationElement = "VersionInformation";
		/// <summary>
		/// This string is the name of the "boot loader version" data element.
		/// </summary>
		private const String VersionBLElement = "BootloaderVersion";
		/// <summary>
		/// This string is the name of the "image 1 version" data element.
		/// </summary>
		private const String VersionImage1Element = "Image1Version";
		/// <summary>
		/// This string is the name of the "image 2 version" data element.
		/// </summary>
		private const String VersionImage2Element = "Image2Version";
		/// <summary>
		/// This string is the name of the "cobranet boot loader CRC32" data element.
		/// </summary>
		private const String VersionCobraNetBootCrc32Element = "CobraNetBootCrc32";
		/// <summary>
		/// This string is the name of the "cobranet UDSPA image CRC32" data element.
		/// </summary>
		private const String VersionCobraNetDSPACrc32Element = "CobraNetDSPACrc32";
		/// <summary>
		/// This string is the name of the "cobranet UDSPB image CRC32" data element.
		/// </summary>
		private const String VersionCobraNetDSPBCrc32Element = "CobraNetDSPBCrc32";
		/// <summary>
		/// This string is the name of the "soft reboot jump location in the firmware image"
		/// data element.
		/// </summary>
		private const String SoftRebootJumpLocationElement = "SoftRebootJumpLocation";
		/// <summary>
		/// This string is the name of the "allowed devices" data element. This is
		/// the list of devices that are capable of installing the XBIN file.
		/// </summary>
		private const String AllowedDevsElement = "AllowedDevs";
		/// <summary>
		/// This string is the name of the binary boot loader data
		/// element, as it appears in the XBIN file.
		/// </summary>
		public const String BinaryBootLoaderElement = "Binary_BootLoader";
		/// <summary>
		/// This string is the name of the firmware image1 data
		/// element, as it appears in the XBIN file.
		/// </summary>
		public const String BinaryImage1Element = "Binary_Image1";
		/// <summary>
		/// This string is the name of the firmware image2 data
		/// element, as it appears in the XBIN file.
		/// </summary>
		public const String BinaryImage2Element = "Binary_Image2";
		/// <summary>
		/// This string is the name of the CobraNet boot firmware image
		/// data element, as it appears in the XBIN file.
		/// </summary>
		public const String BinaryCobraNetBootElement = "Binary_CobraNetBoot";
		/// <summary>
		/// This string is the name of the CobraNet DSPA firmware image
		/// data element, as it appears in the XBIN file.
		/// </summary>
		public const String BinaryCobraNetDSPAElement = "Binary_CobraNetDSPA";
		/// <summary>
		/// This string is the name of the CobraNet DSPB firmware image
		/// data element, as it appears in the XBIN file.
		/// </summary>
		public const String BinaryCobraNetDSPBElement = "Binary_CobraNetDSPB";
		/// <summary>
		/// This string is the file extension of XBIN files.
		/// </summary>
		public const String FileExtension = ".xbin";

		/// <summary>
		/// This function reads the external .XBIN file at xbinFileName and
		/// looks for the data in the header of the XBIN. By reading the header,
		/// this avoids the operation of having to base64-decode the contents
		/// of the binary executables in the file. These values are returned
		/// to the caller using reference parameters.
		/// </summary>
		/// <param name="xbinFileName">
		/// The full path and name of the .XBIN file that we are about
		/// to inspect.
		/// </param>
		/// <param name="description">
		/// The return value (reference parameter), in string format. It is set to
		/// an empty string before the XBIN file is evaluated.
		/// </param>
		/// <param name="allowedDevs">
		/// The return value (reference parameter), in string format. It is set to
		/// an empty string before the XBIN file is evaluated.
		/// </param>
		/// <param name="bootLoaderversion">
		/// The return value (reference parameter), in string format. It is set to
		/// an empty string before the XBIN file is evaluated.
		/// </param>
		/// <param name="image1version">
		/// The return value (reference parameter), in string format. It is set to
		/// an empty string before the XBIN file is evaluated.
		/// </param>
		/// <param name="image2version">
		/// The return value (reference parameter), in string format. It is set to
		/// an empty string before the XBIN file is evaluated.
		/// </param>
		/// <param name="cobraNetBootCRC32">
		/// The return value (reference parameter), in string format. It is set to
		/// an empty string before the XBIN file is evaluated.
		/// </param>
		/// <param name="cobraNetDSPACRC32">
		/// The return value (reference parameter), in string format. It is set to
		/// an empty string before the XBIN file is evaluated.
		/// </param>
		/// <param name="cobraNetDSPBCRC32">
		/// The return value (reference parameter), in string format. It is set to
		/// an empty string before the XBIN file is evaluated.
		/// </param>
		/// <param name="softRebootJumpLocation">
		/// The return value (reference parameter), in uint format. It is left
		/// unchanged if the header does not contain it.
		/// </param>
		/// <returns>
		/// A value of true indicates that the header was read and parsed.
		/// 
		/// A value of false indicates that an error occurred at some point, likely
		/// the value of at least one return parameter is not valid.
		/// </returns>
		public static bool ReadXBinHeader(
			String xbinFileName,
			ref String description,
			ref String allowedDevs,
			ref String bootLoaderversion,
			ref String image1version,
			ref String image2version,
			ref String cobraNetBootCRC32,
			ref String cobraNetDSPACRC32,
			ref String cobraNetDSPBCRC32,
			ref uint softRebootJumpLocation
			)
		{
			// Stays false until every header field has been parsed, so any early return reports
			// failure.
			bool fileRead = false;

			// Every string output is cleared first, so a false return can leave some of them empty
			// and others filled.
			description = String.Empty;
			allowedDevs = String.Empty;
			bootLoaderversion = String.Empty;
			image1version = String.Empty;
			image2version = String.Empty;
			cobraNetBootCRC32 = String.Empty;
			cobraNetDSPACRC32 = String.Empty;
			cobraNetDSPBCRC32 = String.Empty;
			StringBuilder text = new StringBuilder();
			try
			{
				// Header string building and checking - several lines maximum allowed, not unlimited!
				bool headerContainsEverything = false;
				// The header must end within 13 lines; the AllowedDevs line has to appear on line
				// 13 or earlier, or the file is rejected without reading the base64 bodies that
				// follow.
				int XBinMaximumHeaderLines = 13;
				using (StreamReader stream = new StreamReader(xbinFileName))
				{
					int linesSoFar = 0;
					// A file shorter than 13 lines with no AllowedDevs line reaches the end of the
					// stream and fails at the check below.
					while (!stream.EndOfStream)
					{
						String line = stream.ReadLine();
						text.AppendLine(line);
						linesSoFar++;
						//
						// Stop reading at "AllowedDevs", which ends the header.
						//
						if (line.Contains(AllowedDevsElement))
						{
							headerContainsEverything = true;
							break;
						}
						else
						{
							// The limit is checked only on lines that do not close the header, so
							// a header of exactly 13 lines still passes.
							if (linesSoFar > XBinMaximumHeaderLines)
							{
								// Returning from inside the using block still disposes the reader.
								return fileRead;
							}
						}
					}
				}

				if (headerContainsEverything)
				{
					// Only the header lines were read, so the root element is closed by hand to
					// make the text a well-formed document; this relies on XMLBIN being the only
					// element still open after the AllowedDevs line.
					text.AppendLine(String.Format("</{0}>", XmlBinElement));
				}
				else
				{
					return fileRead;
				}
			}
			catch (ArgumentException)
			{
				return fileRead;
			}
			catch (System.IO.FileNotFoundException)
			{
				return fileRead;
			}
			catch (System.IO.DirectoryNotFoundException)
			{
				return fileRead;
			}
			catch (System.IO.IOException)
			{
				return fileRead;
			}

			// We get "firmware versions" here.
			// We get the whole list of authorized devices in the "allowedDevs" return value here.
			try
			{
				XmlDocument allContent = new XmlDocument();
				// A null resolver stops external entity and DTD fetching while the rebuilt header
				// is parsed.
				allContent.XmlResolver = null;
				allContent.LoadXml(text.ToString());
				XmlElement elem = allContent.DocumentElement;
				// The paths are absolute from the document root, for example /XMLBIN/Description
				// and /XMLBIN/VersionInformation/Image1Version.
				String headerTag = String.Format("/{0}/", XmlBinElement);
				String firmwareVersionInformation = String.Format("{0}{1}/", headerTag, VersionInformationElement);
				XmlNode node;

				// node gets the description string of the "Description" element
				node = elem.SelectSingleNode(headerTag + DescElement);
				// Each element is optional; a missing one leaves its output as the empty string
				// set above.
				if (node != null)
				{
					description = node.InnerText;
				}

				// node gets the text of the "AllowedDevs" element
				node = elem.SelectSingleNode(headerTag + AllowedDevsElement);
				if (node != null)
				{
					allowedDevs = node.InnerText;
				}

				// node gets the soft reboot jump location
				node = elem.SelectSingleNode(headerTag + SoftRebootJumpLocationElement);
				// softRebootJumpLocation is the one output not reset at the start, so it keeps the
				// caller's value when the element is absent.
				if (node != null)
				{
					// Convert.ToUInt32 throws FormatException or OverflowException on non-numeric
					// or out-of-range text, and neither is caught here, so that error reaches the
					// caller instead of a false return.
					softRebootJumpLocation = Convert.ToUInt32(node.InnerText);
				}

				// node gets the boot loader version information
				node = elem.SelectSingleNode(firmwareVersionInformation + VersionBLElement);
				if (node != null)
				{
					bootLoaderversion = node.InnerText;
				}

				// node gets version information for image 1
				node = elem.SelectSingleNode(firmwareVersionInformation + VersionImage1Element);
				if (node != null)
				{
					image1version = node.InnerText;
				}

				// node gets version information for image 2
				node = elem.SelectSingleNode(firmwareVersionInformation + VersionImage2Element);
				if (node != null)
				{
					image2version = node.InnerText;
				}

				// node gets the CRC32 of the CobraNet boot image
				node = elem.SelectSingleNode(firmwareVersionInformation + VersionCobraNetBootCrc32Element);
				if (node != null)
				{
					cobraNetBootCRC32 = node.InnerText;
				}

				// node gets the CRC32 of the CobraNet "DSP image A"
				node = elem.SelectSingleNode(firmwareVersionInformation + VersionCobraNetDSPACrc32Element);
				if (node != null)
				{
					cobraNetDSPACRC32 = node.InnerText;
				}

				// node gets the CRC32 of the CobraNet "DSP image B"
				node = elem.SelectSingleNode(firmwareVersionInformation + VersionCobraNetDSPBCrc32Element);
				if (node != null)
				{
					cobraNetDSPBCRC32 = node.InnerText;
				}
				// Reached only after every lookup succeeded; an XML or XPath error skips it and
				// the method returns false.
				fileRead = true;
			}
			catch (System.Xml.XmlException)
			{
			}
			catch (System.Xml.XPath.XPathException)
			{
			}
			return fileRead;
		}
		/// <summary>
		/// This function reads the external .xbin file at xbinFileName
		/// and looks for a binary image identified by whichBin and returns
		/// its contents in a new byte array.
		/// </summary>
		/// <param name="xbinFileName">
		/// The full path and name of the .XBIN file that we are about
		/// to read binary firmware image data from. You must check for a null
		/// return value.
		/// </param>
		/// <param name="whichBin">
		/// The name of the "element" inside the XML file to take the binary data from. This
		/// generally corresponds to a boot loader binary or one of the firmware "image"
		/// binaries. If the element appears more than once, the last one is returned.
		/// </param>
		/// <param name="length">
		/// The size of the firmware image "whichBin" in bytes, on return from this function.
		/// </param>
		/// <returns>
		/// A new byte array which contains the binary data of "whichbin,"
		/// in raw, unencoded and uncompressed binary format.
		/// 
		/// If this method failed, it returns a value of null.
		/// </returns>
		public static byte[] ReadXBinBinary(
			String xbinFileName,
			String whichBin,
			ref long length
			)
		{
			XmlTextReader reader = null;
			try
			{
				// The constructor takes a URI-style path, which is why web and URI errors are
				// caught along with the file-system ones.
				reader = new XmlTextReader(xbinFileName);
				// With no resolver, no external entities or DTDs are fetched while the file is
				// parsed.
				reader.XmlResolver = null;
			}
			catch (WebException)
			{
				return null;
			}
			catch (System.IO.FileNotFoundException)
			{
				return null;
			}
			catch (System.IO.DirectoryNotFoundException)
			{
				return null;
			}
			catch (System.InvalidOperationException)
			{
				return null;
			}
			catch (UriFormatException)
			{
				return null;
			}
			catch (System.IO.IOException)
			{
				return null;
			}

			// This buffer holds only the 4-byte count prefix, not image data.
			byte[] bytes = new byte[4];
			byte[] byteArray = null;
			// Length is reset only after the reader opens, so an early failure returns null with
			// the caller's previous length untouched.
			length = 0;
			try
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						// The loop keeps reading after a match, so a later element with the same
						// name replaces byteArray and length; only the last occurrence is
						// returned.
						if (reader.Name == whichBin)
						{
							int n = 0;
							// The first four decoded bytes are a length prefix, read with
							// BitConverter in the host's byte order; on a little-endian machine
							// the bytes 00 10 00 00 give a count of 4096.
							n += reader.ReadBase64(bytes, 0, 4);

							// A prefix that decodes to a negative count makes the whole call
							// return null rather than an empty array.
							int count = BitConverter.ToInt32(bytes, 0);
							// Checking the sign here keeps a negative count from reaching the loop
							// below.
							if (count < 0)
							{
								return null;
							}

							using (MemoryStream image = new MemoryStream())
							{
								byte[] chunk = new byte[4096];
								int remaining = count;
								while (remaining > 0)
								{
									// Each read asks for at most 4096 bytes and never more than
									// the count still owed, so the image stops at the declared
									// size even when the element holds more data.
									int read = reader.ReadBase64(chunk, 0, Math.Min(chunk.Length, remaining));
									// When the element runs out before the declared count,
									// ReadBase64 returns 0 and the loop ends with a shorter image
									// instead of spinning.
									if (read <= 0)
									{
										break;
									}
									image.Write(chunk, 0, read);
									n += read;
									remaining -= read;
								}
								byteArray = image.ToArray();
							}
							// Length counts only the image bytes actually decoded after the 4-byte
							// prefix, so a truncated element gives a length below the declared
							// count instead of failing; n also includes whatever the prefix read
							// returned, so a short prefix skews it further.
							length = (long)(n - 4);
						}
					}
				}
				// A file with no element named whichBin returns null with length left at 0, the
				// same as a failure.
				return byteArray;
			}
			catch (System.Xml.XmlException)
			{
				return null;
			}
			catch (ArgumentNullException)
			{
				return null;
			}
			catch (System.ArgumentOutOfRangeException)
			{
				return null;
			}
			catch (System.IO.DirectoryNotFoundException)
			{
				return null;
			}
			catch (System.IO.FileNotFoundException)
			{
				return null;
			}
			catch (System.IO.IOException)
			{
				return null;
			}
			finally
			{
				// Close is wrapped on its own so an error while closing cannot replace the return
				// value already chosen above.
				try
				{
					if (reader != null)
					{
						reader.Close();
					}
				}
				catch (WebException)
				{
				}
				catch (System.IO.FileNotFoundException)
				{
				}
				catch (System.IO.DirectoryNotFoundException)
				{
				}
				catch (System.InvalidOperationException)
				{
				}
				catch (UriFormatException)
				{
				}
				catch (System.IO.IOException)
				{
				}
			}
		}
		/// <summary>
		/// This function examines the header of xbinFileName, and determines if it
		/// lists a CobraNet boot, DSP A or DSP B firmware image.
		/// </summary>
		/// <param name="xbinFileName">
		/// The full path and name of the .XBIN file that we are about
		/// to evaluate.
		/// </param>
		/// <returns>
		/// A value of true indicates that the XBIN header names at least one
		/// CobraNet firmware image CRC32.
		/// 
		/// A value of false indicates that the header could not be read, or that
		/// it names no CobraNet firmware image.
		/// </returns>
		public static bool ContainsCobraNetFirmware(String xbinFileName)
		{
			//
			// Only the header of the XBIN is examined here.
			//
			String bootLoaderversion = String.Empty;
			String image1version = String.Empty;
			String image2version = String.Empty;
			String cobraNetBootCRC32 = String.Empty;
			String cobraNetDSPACRC32 = String.Empty;
			String cobraNetDSPBCRC32 = String.Empty;
			String dispDesc = String.Empty;
			String dispDev = String.Empty;
			// The jump location is a required argument here but is not used by this check.
			uint softRebootJumpLocation = 0x0;
			// A header that cannot be read counts as having no network-audio firmware.
			if (XBinFile.ReadXBinHeader(xbinFileName, ref dispDesc, ref dispDev, ref bootLoaderversion, ref image1version, ref image2version, ref cobraNetBootCRC32, ref cobraNetDSPACRC32, ref cobraNetDSPBCRC32, ref softRebootJumpLocation) == true)
			{
				// True when at least one of the three CRC32 elements has text; the image bodies
				// themselves are never read.
				if (!(cobraNetDSPACRC32 == "" && cobraNetDSPBCRC32 == "" && cobraNetBootCRC32 == ""))
				{
					return true;
				}
			}
			return false;
		}
	}
	#endregion
}
