/*
 * Starting values for channel processing settings; being const, each is copied into its callers at
 * compile time, so a change needs them rebuilt.
 */
namespace Teltetia.Devices
{
	public static class ChannelDefaults
	{
		public const double CompLimiter_Attack = 0.0f;
		public const double CompLimiter_Ratio = 0.0f;
		public const double CompLimiter_Release = 0.0f;
		public const bool  CompLimiterEnabled = false;
		public const double CompLimiter_Threshold = 0.0f;
		public const double PreambleGainTrim = 0;
		public const double InputGainTrim = 0;
		/// <summary>
		/// 49.0f is a float literal widened to double, and whole numbers like this convert exactly.
		/// </summary>
		public const double InputGainTrimMicChannel = 49.0f;
		public const int InputTypeId = 0;
		public const double TargetLevel = 0.0f;
		public const double TargetLevel_MaxCut = 0.0f;
		public const double TargetLevel_MaxGain = 0.0f;
		public const double TargetLevel_TimeConstant = 0.0f;
		public const double TargetLevelModeId = 0;
		public const double FinalLevelTrim = 0;
		public const bool PinkNoiseSource = false;
		public const double ChannelFaderLevel = 0;
		public const double PostDynamicsLevelTrim = 0;
        public const bool CompLimiter_SoftKnee = false;					 //Comp Slope is always 0
		public const bool DelayEnabled = false;
		public const bool SpeakerEq_Enabled = false;
		public const bool Target_Enabled = false;
		public const double Ducker_Attack = 0.0f;
		public const double Ducker_Release = 0.0f;
		public const double Ducker_Threshold = 0.0f;
		/// <summary>
		/// The depth is negative, -30, while the ducker starts enabled with zero attack, release,
		/// threshold and hold.
		/// </summary>
		public const double DuckerDepth = -30.0f;
		public const double DuckerHoldTime = 0.0f;		//seconds
		public const bool DuckerEnabled = true;
        //Disabled as VA-8600 Firmware now only supports 65 second Emergency Announcements
        public const bool OutputLimiter_Enabled_For_VA8600 = false; //System Default state
        /// <summary>
        /// Limiter defaults differ by amplifier family: on for small and Quantum amps, off for
        /// VA-8600 and VO4e.
        /// </summary>
        public const bool OutputLimiterEnabledForSmallAmps = true; //System Default state
        public const bool OutputLimiterEnabledForQuantumAmps = true; //System Default state
		public const bool OutputLimiterEnabledForVO4e = false; //System Default state
        public const bool  TieCrossOverPair = false;
        
        /// <summary>
        /// Enum values are cast to byte here: Time gives 1, EightOhms gives 3 and OneHundredWatts
        /// gives 1.
        /// </summary>
        public const byte DelayUnit = (byte)DelayTableUnit.Time;
        public const byte Impedance = (byte)AmplifierImpedances.EightOhms;
        public const byte Power =  (byte)AmplifierPowerLevels.OneHundredWatts;

        /// <summary>
        /// These gains are signed bytes, so any new default must fit -128 to 127.
        /// </summary>
        public const sbyte AM600Gain = 0;
        public const sbyte VPA1Gain = 0;
        public const sbyte QuantumVAGain = 0;
    }
}
