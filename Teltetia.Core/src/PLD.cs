namespace Teltetia.Core
{
    using System;
	
	/// <summary>
	/// Part Load Difference (PLD) devices are 100V line devices that 
    /// are connected to a speaker (externally) and are used to 
    /// automatically diagnose issues with their 
    /// connected speaker, such as shorts and/or opens in the 
    /// speaker wiring.
	/// 
    /// Each PLD can detect a range of frequencies. To program this,
    /// set the CentreFrequency to the center of the range of frequencies 
    /// it must detect. For example, for a PLD band that must see 21 kHz,
    /// set CentreFrequency = 21000 hz.
    /// 
	/// The Level is used for additional diagnostics.  It should be set 
	/// to a value about 6-10 dB above the ambient noise.
	/// 
	/// The Impedance should be set to the nominal impedance of the 
	/// connected speaker.
	/// 
	/// The Tolerance is a total tolerance expected in the nominal impedance.
	/// 
	/// The Location is just a text field that can be used to describe which area 
	/// of the facility the line terminates in.
	/// 
	/// Note : When setting the nominal impedance, try to use the impedance of 
	/// the input connectors on the speaker rather than the magnitude of the 
	/// impedance of the speaker.
	/// </summary>
	[Serializable]
	public class PLD : WorldEntity
	{
		#region Private Fields

		/// <summary>
		/// The constructor leaves level at its default of 0.
		/// </summary>
		private string location;
		private float centreFrequency;
		private float nominalImpedance;
		private float tolerance;
		private Boolean isConfigured;
		private float level;

		#endregion


		#region Public Properties

		public string Location
		{
			get { return location; }
			set { location = value; }
		}

		public float CentreFrequency
		{
			get { return centreFrequency; }
			set { centreFrequency = value; }
		}

		public float NominalImpedance
		{
			get { return nominalImpedance; }
			set { nominalImpedance = value; }
		}

		public float Tolerance
		{
			get { return tolerance; }
			set { tolerance = value; }
		}

		public float Level
		{
			get { return level; }
			set { level = value; }
		}

		public Boolean IsConfigured
		{
			get { return isConfigured; }
			set { isConfigured = value; }
		}
		#endregion

		/// <summary>
		/// A new PLD starts unconfigured, with zero frequency, impedance and tolerance, and an
		/// empty location.
		/// </summary>
		public PLD()
		{
			this.location = "";
			this.centreFrequency = 0.0F;
			this.nominalImpedance = 0.0F;
			this.tolerance = 0.0F;
			this.isConfigured = false;
		}
	}
}
