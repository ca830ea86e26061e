using System;
using System.Xml.Serialization;

namespace Teltetia.Core
{
	[Serializable]
	public class ZoneStateLogicEvent : ZoneLogicEventBase
	{
		public ZoneStateLogicEvent(SortedZoneList zones)
			: base(zones)
		{
		}

		/// <summary>
		/// Each "Enabled" flag says whether its paired value is applied, so a value such as
		/// volumeLevel is ignored unless its flag is true.
		/// </summary>
		public ZoneStateLogicEvent(SortedZoneList zones,
			bool backgroundSourceEnabled,
			bool volumeLevelEnabled,
			bool zoneMuteEnabled,
			bool bgmMuteEnabled,
			bool pageInhibitEnabled,
			bool allowPageInhibitEnabled,
			IAudioInputChannel backgroundSource,
			byte volumeLevel,
			bool zoneMuted,
			bool bgmMuted,
			bool pageInhibited,
			bool allowPageInhibit)
			: base(zones)
		{
			this.backgroundSourceEnabled = backgroundSourceEnabled;
			this.volumeLevelEnabled = volumeLevelEnabled;
			this.zoneMuteEnabled = zoneMuteEnabled;
			this.bgmMuteEnabled = bgmMuteEnabled;
			this.pageInhibitEnabled = pageInhibitEnabled;
			this.allowPageInhibitEnabled = allowPageInhibitEnabled;
			this.backgroundSource = backgroundSource;
			this.volumeLevel = volumeLevel;
			this.zoneMuted = zoneMuted;
			this.bgmMuted = bgmMuted;
			this.pageInhibited = pageInhibited;
			this.allowPageInhibit = allowPageInhibit;
		}

		/// <summary>
		/// is the input a local input or a cobranet input
		/// </summary>
		public bool IsLocalInput
		{
			get
			{
				// Any background source that is not a LocalAudioInputChannel, including null,
				// counts as non-local, so an event with no source reports false.
				if (this.backgroundSource is LocalAudioInputChannel)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// is page inhibit permitted
		/// caution: this is only meaningful when the zone is the only zone in the event
		/// </summary>
		public bool AllowPageInhibit
		{
			get { return this.allowPageInhibit; }
			set { this.allowPageInhibit = value; }
		}
		/// <summary>
		/// enable the set page inhibit permitted message
		/// </summary>
		public bool AllowPageInhibitEnabled
		{
			get { return this.allowPageInhibitEnabled; }
			set { this.allowPageInhibitEnabled = value; }
		}
		/// <summary>
		/// enable to set the background source
		/// </summary>
		public bool BackgroundSourceEnabled
		{
			get { return this.backgroundSourceEnabled; }
			set { this.backgroundSourceEnabled = value; }
		}
		/// <summary>
		/// mute the Background Music (ie. set to true to mute bgm)
		/// </summary>
		public bool BgmMuted
		{
			get { return this.bgmMuted; }
			set { this.bgmMuted = value; }
		}
		/// <summary>
		/// enable the message to mute the bgm  BGMMuted.
		/// </summary>
		public bool BgmMuteEnabled
		{
			get { return this.bgmMuteEnabled; }
			set { this.bgmMuteEnabled = value; }
		}
		/// <summary>
		/// the background audio input channel to use when pages are not active
		/// </summary>
		public IAudioInputChannel BackgroundSource
		{
			get { return this.backgroundSource; }
			set { this.backgroundSource = value; }
		}
		/// <summary>
		/// when true a page being on does not cause the zone to muted
		/// </summary>
		public bool PageInhibit
		{
			get { return this.pageInhibited; }
			set { this.pageInhibited = value; }
		}
		/// <summary>
		/// enable the pageInhibit
		/// </summary>
		public bool PageInhibitEnabled
		{
			get { return this.pageInhibitEnabled; }
			set { this.pageInhibitEnabled = value; }
		}
		/// <summary>
		/// the volumeIndex attenuation volumeIndex when page events are active
		/// due to the remote nature of the atten controls use the DeviceChannel
		/// value for the cobranet input
		/// </summary>
		public byte VolumeLevel
		{
			get { return this.volumeLevel; }
			set { this.volumeLevel = value; }
		}
		/// <summary>
		/// enable the volumeIndex change
		/// </summary>
		public bool VolumeLevelEnabled
		{
			get { return this.volumeLevelEnabled; }
			set { this.volumeLevelEnabled = value; }
		}
		/// <summary>
		/// When set to true the zone is completely muted.
		/// </summary>
		public bool ZoneMuted
		{
			get { return this.zoneMuted; }
			set { this.zoneMuted = value; }
		}
		/// <summary>
		/// enable the mute message
		/// </summary>
		public bool ZoneMuteEnabled
		{
			get { return this.zoneMuteEnabled; }
			set { this.zoneMuteEnabled = value; }
		}

		#region resetLogic
		/// <summary>
		/// Resets every flag to disabled and clears the source, so a reused event applies nothing
		/// until its flags are set again.
		/// </summary>
		public override void Initialise()
		{
			base.Initialise();

			this.allowPageInhibit = false;
			this.allowPageInhibitEnabled = false;
			this.backgroundSourceEnabled = false;
			this.bgmMuted = false;
			this.bgmMuteEnabled = false;
			this.pageInhibited = false;
			this.pageInhibitEnabled = false;
			// Zero is only the cleared value here; it applies only once VolumeLevelEnabled is set
			// again.
			this.volumeLevel = 0;
			this.volumeLevelEnabled = false;
			this.zoneMuted = false;
			this.zoneMuteEnabled = false;
			this.backgroundSource = null;
		}
		#endregion
		#region private attributes
		/// <summary>
		/// variables to say whether value is enabled
		/// </summary>
		private bool backgroundSourceEnabled;
		private bool volumeLevelEnabled;
		private bool zoneMuteEnabled;
		private bool bgmMuteEnabled;
		private bool pageInhibitEnabled;
		private bool allowPageInhibitEnabled;
		/// <summary>
		/// Null means no background source is chosen; IsLocalInput then returns false.
		/// </summary>
		private IAudioInputChannel backgroundSource = null;

		/// <summary>
		/// A byte, so the level is limited to 0 to 255.
		/// </summary>
		private byte volumeLevel;

		private bool zoneMuted;
		private bool bgmMuted;
		private bool pageInhibited;
		private bool allowPageInhibit;
		#endregion
	}
}
