using System;
using System.Collections.Generic;

using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
	/// <summary>
	/// A group of output channels that share one ANC program source: a single channel with its
	/// failover partner, or every channel with the same multiway or group type.
	/// </summary>
	public class ANCProgramSource
	{
		#region Constructors
		public ANCProgramSource(DeviceAudioOutputChannel outputChannel)
		{
			// The first channel is the lowest only until AddAdditionalOutputChannel sees a lower
			// number.
			this.LowestOutputChannel = outputChannel;				//Set output channel based on lowest numbered channel
			this.OutputChannels.Add(outputChannel);					//Add it to the avaliable output channles list
			this.SourceType = outputChannel.OutputChannelType;		//Set this information accordingly
			// The display name comes from the first channel and stays fixed when more channels are
			// added.
			this.DisplayString = GetSourceName(outputChannel);
		}
		#endregion

		#region Public Declarations
		private AudioOutputChannelTypes _sourceType = AudioOutputChannelTypes.Channel;
		private List<DeviceAudioOutputChannel> _outputChannels = null;
		private DeviceAudioOutputChannel _lowestOutputChannel = null;
		private string _displayString = null;
		#endregion

		#region Public Properties
		public AudioOutputChannelTypes SourceType
		{
			get
			{
				return this._sourceType;
			}
			set
			{
				this._sourceType = value;
			}
		}

		public DeviceAudioOutputChannel LowestOutputChannel
		{
			get
			{
				return this._lowestOutputChannel;
			}
			set
			{
				this._lowestOutputChannel = value;
			}
		}

		/// <summary>
		/// Created on first read, so this is never null.
		/// </summary>
		public List<DeviceAudioOutputChannel> OutputChannels
		{
			get
			{
				if (this._outputChannels == null)
				{
					this._outputChannels = new List<DeviceAudioOutputChannel>();
				}
				return this._outputChannels;
			}
		}

		public string DisplayString
		{
			get
			{
				return this._displayString;
			}
			private set
			{
				this._displayString = value;
			}
		}
		#endregion

		#region Public Methods
		public override string ToString()
		{
			return this.DisplayString;
		}

		public void AddAdditionalOutputChannel(DeviceAudioOutputChannel outputChannel)
		{
			this.OutputChannels.Add(outputChannel);

			//If the current lowest output channel is greater then this - reset it
			if (this.LowestOutputChannel.ChannelNumber > outputChannel.ChannelNumber)
			{
				this.LowestOutputChannel = outputChannel;
			}
		}
		#endregion

		#region Public Static Methods
		/// <summary>
		/// NotDefined channels use their own name; multiway and group types use a shared name; any
		/// other type gives an empty string.
		/// </summary>
		public static string GetSourceName(DeviceAudioOutputChannel outputChannel)
		{
			switch (outputChannel.OutputChannelType)
			{
				case AudioOutputChannelTypes.Channel:
					return outputChannel.Name;
				case AudioOutputChannelTypes.Multiway1:
					return Resources.IdMultiway1;
				case AudioOutputChannelTypes.Multiway2:
					return Resources.IdMultiway2;
				case AudioOutputChannelTypes.Multiway3:
					return Resources.IdMultiway3;
				case AudioOutputChannelTypes.Multiway4:
					return Resources.IdMultiway4;
				case AudioOutputChannelTypes.Group1:
					return Resources.IdGroup1;
				case AudioOutputChannelTypes.Group2:
					return Resources.IdGroup2;
				case AudioOutputChannelTypes.Group3:
					return Resources.IdGroup3;
				case AudioOutputChannelTypes.Group4:
					return Resources.IdGroup4;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Pairs channels as 1-2, 3-4...: odd numbers return the next channel, even numbers the one
		/// before. Channel 0 underflows the byte cast to 255.
		/// </summary>
		public static Byte GetChannelsBundlePartnerChannel(Byte channel)
		{
			if (channel % 2 == 0)
			{
				return (Byte)(channel - 1);
			}
			else
			{
				return (Byte)(channel + 1);
			}
		}

		public static void AddOutputChannelToANCSourceList(List<ANCProgramSource> ancSourceList, DeviceAudioOutputChannel outputChannel)
		{
			//If the channel is a multiway/group channel then we need to add it to the source list if it's not there - if it is there
			//then we need to add the channels accordinly

			//If it's a not defined channel then add it to the source as normal
			if (outputChannel.OutputChannelType == AudioOutputChannelTypes.Channel)
			{
				ANCProgramSource newANCProgramSource = new ANCProgramSource(outputChannel);
				if (outputChannel.FailoverChannel != null)
				{
					newANCProgramSource.AddAdditionalOutputChannel(outputChannel.FailoverChannel);
				}
				ancSourceList.Add(newANCProgramSource);
				return;
			}

			//If it's anything but a not-defined channel then cycle through and see if there's a match
			foreach (ANCProgramSource source in ancSourceList)
			{
				// The first source with the same type takes the channel and its failover channel.
				if (source.SourceType == outputChannel.OutputChannelType)
				{
					source.AddAdditionalOutputChannel(outputChannel);

					if (outputChannel.FailoverChannel != null)
					{
						source.AddAdditionalOutputChannel(outputChannel.FailoverChannel);
					}

					return;
				}
			}

			//If we got here then we didn't find a match so add a new one
			ANCProgramSource newProgramSource = new ANCProgramSource(outputChannel);
			if (outputChannel.FailoverChannel != null)
			{
				newProgramSource.AddAdditionalOutputChannel(outputChannel.FailoverChannel);
			}

			ancSourceList.Add(newProgramSource);
		}

		/// <summary>
		/// Returns null when no source contains the channel.
		/// </summary>
		public static ANCProgramSource FindANCProgramSourceForChannel(List<ANCProgramSource> ancSources, DeviceAudioOutputChannel outputChannel)
		{
			foreach (ANCProgramSource source in ancSources)
			{
				if (source.OutputChannels.Contains(outputChannel))
				{
					return source;
				}
			}

			return null;
		}
		#endregion
	}
}
