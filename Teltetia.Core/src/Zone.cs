using System;

namespace Teltetia.Core
{
	/// <summary>Defines a Zone, which is a collection of audio output channels.</summary>
	[Serializable]
	public class Zone : BaseZone
	{

		#region Class Fields

		/// <summary>
		/// Stored as a double with no range check; callers keep it within the volume range below.
		/// </summary>
		double defaultLevel;                // How loud should this zone be?
		int volumeRangeMin;                 // What is the minimal allowed volume change, in dB?
		/// <summary>
		/// Defaults to 100 while the minimum starts at 0, so a new zone allows the whole range
		/// until configured.
		/// </summary>
		int volumeRangeMax = 100;           // What is the maximal allowed volume change, in dB?
		bool allowPageInhibit;              // Can paging be inhibited in this zone (through emergency priority paging)?
		bool pagingInhibited;               // Is paging currently inhibited in this zone (through emergency priority paging)?
		bool backgroundMuted;               // Is background sound muted in this zone?
		bool zoneMuted;						// Is all sound muted in this zone?
		double backgroundLevel;             // Volume of background sound in this zone as percentage of maximum possible volume.
		double pagingLevel;                 // Volume of paging sound in this zone as percentage of maximum possible volume
		bool localInput;					// Does this HP have a local line-input?
		string localInputName;				// logical name of the local line-input
		ZoneBackgroundChannelCollection backgroundChannels;   // background sources that can play in this zone
		/// <summary>
		/// A byte, so the threshold runs from 0 to 255; pages whose priority passes it get through
		/// even while paging is inhibited.
		/// </summary>
		byte pageInhibitPriorityThreshold;	// Overrules T4 at pages under this priority

		#endregion

		#region Class Properties

		/// <summary>How loud should this zone be?</summary>
		public double DefaultLevel { get { return defaultLevel; } set { defaultLevel = value; } }

		/// <summary>Minimum volume range.</summary>
		public int VolumeRangeMin { get { return volumeRangeMin; } set { volumeRangeMin = value; } }

		/// <summary>Maximum volume range.</summary>
		public int VolumeRangeMax { get { return volumeRangeMax; } set { volumeRangeMax = value; } }

		/// <summary>Can paging be inhibited in this zone (through emergency priority paging)?</summary>
		public bool AllowPagingInhibit { get { return allowPageInhibit; } set { allowPageInhibit = value; } }

		/// <summary>Current volume of background sound in this zone as percentage of maximum possible volume.</summary>
		public double BackgroundLevel { get { return backgroundLevel; } set { backgroundLevel = value; } }

		/// <summary>Current volume of paging sound in this zone as percentage of maximum possible volume.</summary>
		public double PagingLevel { get { return pagingLevel; } set { pagingLevel = value; } }

		/// <summary>Is paging currently inhibited in this zone (through emergency priority paging)?</summary>
		public bool PagingInhibited { get { return pagingInhibited; } set { pagingInhibited = value; } }

		/// <summary>Is background sound muted in this zone?</summary>
		public bool BackgroundMuted { get { return backgroundMuted; } set { backgroundMuted = value; } }

		/// <summary>Is all sound muted in this zone?</summary>
		public bool ZoneMuted { get { return zoneMuted; } set { zoneMuted = value; } }

		/// <summary>Does this zone support local channels?</summary>
		public bool LocalInput { get { return localInput; } set { localInput = value; } }

		/// <summary>Logical name of the local line-input.</summary>
		public string LocalInputName { get { return localInputName; } set { localInputName = value; } }

		/// <summary>Background sources that can play in this zone.</summary>
		public ZoneBackgroundChannelCollection BackgroundChannels { get { return backgroundChannels; } set { backgroundChannels = value; } }

		/// <summary>Paging overrules inhibition if page-priority is above this value.</summary>
		public byte PageInhibitPriorityThreshold { get { return pageInhibitPriorityThreshold; } set { pageInhibitPriorityThreshold = value; } }

		#endregion

		#region Inherited Members

		#region Constructor(s)
		/// <summary>Creation of a new zone.</summary>
		public Zone()
		{
			//Initialize Collections
			backgroundChannels = new ZoneBackgroundChannelCollection();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Positive ids get a three-digit zero-padded prefix, so id 7 named "Hall" shows as "007 -
		/// Hall". An id of zero or less shows the name alone and may be null when no name is set.
		/// </summary>
		public override string ToString()
		{
			if (Id > 0)
			{
				// Ids of 1000 or more print in full, since "000" pads but never truncates.
				return string.Format("{0} - {1}", Id.ToString("000"), Name);
			}
			else
			{
				return Name;
			}
		}

		#endregion

		#endregion

	}
}
