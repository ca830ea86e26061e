/*
 * Extends TelcoLineLiveControl with a local DTMF level, a ring tone level, an auto-answer ring
 * count and an auto-disconnect setting, each a plain field behind a get/set property with no
 * checks.
 */
namespace Teltetia.Core
{
    using Teltetia.Devices;
    using System;
	
	/// <summary>
	/// Summary description for POTS1LineLiveControl.
	/// </summary>
	[Serializable]
	public class POTS1LineLiveControl : TelcoLineLiveControl
	{
		#region Private fields

		private float localDtmfLevel;
		private float ringToneLevel;
		private POTS1RingCount autoAnswerRingCount;
		private POTS1AutoDisconnection autoDisconnect;

		#endregion

		

		#region Constructor

		/// <summary>
		/// Nothing to set here: the base constructor creates the biquad EQ list, and the new fields
		/// start at zero or at their enum's zero value.
		/// </summary>
		public POTS1LineLiveControl()
		{
		}

		#endregion

		#region Public properties
		
		public float LocalDtmfLevel
		{
			get { return localDtmfLevel; }
			set { localDtmfLevel = value; }
		}

		public float RingToneLevel
		{
			get { return ringToneLevel; }
			set { ringToneLevel = value; }
		}

		public POTS1RingCount AutoAnswerRingCount
		{
			get { return autoAnswerRingCount; }
			set { autoAnswerRingCount = value; }
		}

		public POTS1AutoDisconnection AutoDisconnect
		{
			get { return autoDisconnect; }
			set { autoDisconnect = value; }
		}

		#endregion
	}
}
