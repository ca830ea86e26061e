/*
 * Holds live settings for a line: a compressor/limiter with enable, attack, release, threshold,
 * ratio and soft knee; four trim levels for input, preamble, prompt and output; and a list of
 * biquad EQs. Every value is a plain field behind a get/set property with no range checks or
 * conversion, so units and limits are left to the code that reads them. POTS1LineLiveControl
 * extends it with further settings.
 */
namespace Teltetia.Core
{
    using Teltetia.Devices;
	
	/// <summary>
	/// Summary description for TelcoLineLiveControl.
	/// </summary>
	public class TelcoLineLiveControl : BaseEntity
	{
		#region Private fields

        // Compressor fields.
		private bool compLimitEnable;
		private double compLimitAttack;
		private double compLimitRelease;
		private double compLimitThreshold;
		private double compLimitRatio;
		private bool compLimitSoftKnee;

        // Trim fields.
        private float inputTrimLevel;
        private float preambleTrimLevel;
        private float promptTrimLevel;
        private float outputTrimLevel;

        // List of eq's in the path
		private BaseList<DeviceBiquadEq> biquadEqs;

		#endregion


		#region Constructor

		/// <summary>
		/// Only the EQ list needs creating here; the compressor starts disabled with zero values,
		/// and the trims start at zero.
		/// </summary>
		public TelcoLineLiveControl()
		{
			biquadEqs = new BaseList<DeviceBiquadEq>();
		}

		#endregion

		#region Public properties

		public bool CompLimitEnable
		{
			get { return compLimitEnable; }
			set { compLimitEnable = value; }
		}

		public double CompLimitAttack
		{
			get { return compLimitAttack; }
			set { compLimitAttack = value; }
		}

        public double CompLimitRelease
		{
			get { return compLimitRelease; }
			set { compLimitRelease = value; }
		}

		public double CompLimitThreshold
		{
			get { return compLimitThreshold; }
			set { compLimitThreshold = value; }
		}

		public double CompLimitRatio
		{
			get { return compLimitRatio; }
			set { compLimitRatio = value; }
		}

		public bool CompLimitSoftKnee
		{
			get { return compLimitSoftKnee; }
			set { compLimitSoftKnee = value; }
		}


        public float InputTrimLevel
        {
            get { return inputTrimLevel; }
            set { inputTrimLevel = value; }
        }



        public float PreambleTrimLevel
        {
            get { return preambleTrimLevel; }
            set { preambleTrimLevel = value; }
        }



        public float PromptTrimLevel
        {
            get { return promptTrimLevel; }
            set { promptTrimLevel = value; }
        }



        public float OutputTrimLevel
        {
            get { return outputTrimLevel; }
            set { outputTrimLevel = value; }
        }



		/// <summary>
		/// The setter replaces the list instance, so the list created by the constructor is only
		/// the starting value, and a caller may set null.
		/// </summary>
		public BaseList<DeviceBiquadEq> BiquadEqs
		{
			get { return biquadEqs; }
			set { biquadEqs = value; }
		}

		#endregion
	}
}
