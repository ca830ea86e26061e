/*
 * Static rules for networked amplifier processors: where failover channels sit in each failover
 * mode, which power levels and impedances apply, chassis-failover state, and how output channels
 * are grouped into ANC program sources. GenerateANCProgramSourceListForNetworkedAmplifierProcessor
 * turns a device's output channels into ANCProgramSource entries sorted by lowest channel number.
 * Multiway and group channels of the same type share one entry, and each channel's failover
 * partner joins its entry. ResolveANCReferences and GetLocalCobraNetInputEnabledOutputChannels
 * both work from that list, and BaseNetworkedAmplifierProcessorManager uses the failover and
 * multiway checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
	public static class NetworkedAmplifierProcessorManager
	{
		/// <summary>
		/// In One2One, a channel is primary when it has a failover channel. In Three2One and
		/// Seven2One, ChannelNumber minus one is used as the index. For example, in Three2One
		/// channel 4 gives index 3, which is a failover slot and so not primary, while channel 3 is
		/// primary. Chassis and any other mode give false.
		/// </summary>
		public static Boolean IsPrimaryChannel(NetworkedAmplifierProcessor amplifier, DeviceAudioOutputChannel outputChannel)
		{
			switch (amplifier.FailoverMode)
			{
				case AmplifierFailoverMode.One2One:
					return outputChannel.FailoverChannel != null;

				case AmplifierFailoverMode.Three2One:
				case AmplifierFailoverMode.Seven2One:
					return !IsFailoverChannel(amplifier.FailoverMode, outputChannel.ChannelNumber - 1);

				case AmplifierFailoverMode.Chassis:
				default:
					return false;
			}
		}

		/// <summary>
		/// Only four, six and eight ohms count as low impedance.
		/// </summary>
		public static Boolean IsLowImpedance(AmplifierImpedances impedance)
		{
			switch (impedance)
			{
				case AmplifierImpedances.FourOhms:
				case AmplifierImpedances.SixOhms:
				case AmplifierImpedances.EightOhms:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Unknown power levels count as 0 watts.
		/// </summary>
		public static int GetPowerUsageInWatts(AmplifierPowerLevels powerLevel)
		{
			switch (powerLevel)
			{
				case AmplifierPowerLevels.OneHundredWatts:
					return 100;
				case AmplifierPowerLevels.HundredFiftyWatts:
					return 150;
				case AmplifierPowerLevels.TwoHundredWatts:
					return 200;
				case AmplifierPowerLevels.ThreeHundredWatts:
					return 300;
				case AmplifierPowerLevels.FourHundredWatts:
					return 400;
				case AmplifierPowerLevels.FiveHundredWatts:
					return 500;
				case AmplifierPowerLevels.SixHundredWatts:
					return 600;
				default:
					return 0;
			}
		}

		/// <summary>
		/// 100 W is supported by every type; each higher level is accepted only for the device
		/// types listed.
		/// </summary>
		public static Boolean SupportsPower(DeviceType deviceType, AmplifierPowerLevels powerLevel)
		{
			switch (powerLevel)
			{
				case AmplifierPowerLevels.OneHundredWatts:
					return true;
				case AmplifierPowerLevels.HundredFiftyWatts:
					return deviceType == DeviceType.VA8150CV;
				case AmplifierPowerLevels.TwoHundredWatts:
					return deviceType == DeviceType.VA8600;
				case AmplifierPowerLevels.ThreeHundredWatts:
					return deviceType == DeviceType.VA8600 || deviceType == DeviceType.VA4300CV;
				case AmplifierPowerLevels.FourHundredWatts:
					return deviceType == DeviceType.VA8600;
				case AmplifierPowerLevels.FiveHundredWatts:
					return deviceType == DeviceType.VA8600;
				case AmplifierPowerLevels.SixHundredWatts:
					return deviceType == DeviceType.VA8600;
				default:
					return false;
			}
		}

		/// <summary>
		/// Gives non-generic callers the generic linking helper, with T set to
		/// NetworkedAmplifierProcessor.
		/// </summary>
		public static void LinkDeviceFailoverPair(NetworkedAmplifierProcessor primary, NetworkedAmplifierProcessor secondary)
		{
			BaseNetworkedAmplifierProcessorManager<NetworkedAmplifierProcessor>.LinkDeviceFailoverPair(primary, secondary);
		}

		/// <summary>
		/// Either side of the pair can be passed in: a device with no Secondary is taken as the
		/// secondary, and its Primary is unlinked instead.
		/// </summary>
		public static void UnlinkChassisFailoverPair(NetworkedAmplifierProcessor device)
		{
			var primaryDevice = device;
			if (device.Secondary == null)
			{
				primaryDevice = device.Primary;
			}
			BaseNetworkedAmplifierProcessorManager<NetworkedAmplifierProcessor>.UnlinkChassisFailoverPair(primaryDevice);
		}

		/// <summary>
		/// VA8600 and any unlisted device type use bundle index 4.
		/// </summary>
		public static Byte GetBundleIndexForLocalCobraNetInput(NetworkedAmplifierProcessor device)
		{
			switch (device.DeviceType)
			{
				case DeviceType.VA4030:
					return 2;
				case DeviceType.VO4e:
					return 3;
				case DeviceType.VA4300CV:
					return 2;
				case DeviceType.VA8150CV:
					return 4;
				case DeviceType.VA2060:
					return 1;
				case DeviceType.VA8600:
				default:
					return 4;
			}
		}

		public static Boolean SupportsSoftOverloadDetection(DeviceType type)
		{
			if (type == DeviceType.VA8150CV || type == DeviceType.VA8600 || type == DeviceType.VA4300CV)
				return true;

			return false;
		}

		public static bool IsConfiguredForChassisFailover(this NetworkedAmplifierProcessor device)
		{
			AmplifierFailoverMode failoverMode = device.FailoverMode;
			if (failoverMode == AmplifierFailoverMode.Chassis)
				return true;
			return false;
		}

		/// <summary>
		/// A primary is a chassis-mode device with Secondary set;
		/// IsSecondaryDeviceInChassisFailover checks for Primary instead.
		/// </summary>
		public static bool IsPrimaryDeviceInChassisFailover(NetworkedAmplifierProcessor device)
		{
			if (IsConfiguredForChassisFailover(device) && device.Secondary != null)
				return true;
			return false;
		}

		public static bool IsSecondaryDeviceInChassisFailover(this NetworkedAmplifierProcessor device)
		{
			if (IsConfiguredForChassisFailover(device) && device.Primary != null)
				return true;
			return false;
		}

		/// <summary>
		/// Index is zero-based. One2One marks odd indexes (1, 3, 5), Three2One marks indexes 3, 7
		/// and so on, and Seven2One marks 7, 15 and so on; every other mode marks none.
		/// </summary>
		public static bool IsFailoverChannel(AmplifierFailoverMode failoverMode, int index)
		{
			bool isFailoverChannel = false;
			switch (failoverMode)
			{
				case AmplifierFailoverMode.One2One:
					isFailoverChannel = index % 2 == 1;
					break;
				case AmplifierFailoverMode.Three2One:
					isFailoverChannel = ((index + 1) % 4 == 0);
					break;
				case AmplifierFailoverMode.Seven2One:
					isFailoverChannel = ((index + 1) % 8 == 0);
					break;
			}
			return isFailoverChannel;
		}

		public static bool IsFailoverChannel(NetworkedAmplifierProcessor nap, int index)
		{
			return IsFailoverChannel(nap.FailoverMode, index);
		}

		public static bool IsMultiwayChannel(AudioOutputChannelTypes channelType)
		{
			bool result = false;

			if (channelType == AudioOutputChannelTypes.Multiway1 ||
				channelType == AudioOutputChannelTypes.Multiway2 ||
				channelType == AudioOutputChannelTypes.Multiway3 ||
				channelType == AudioOutputChannelTypes.Multiway4)
				result = true;

			return result;
		}

		/// <summary>
		/// For each ANC on this device, finds the source holding its SourceChannel. The ANC is
		/// cleared if that channel is not the source's lowest channel, or if it is the lowest
		/// channel but PerformANC is off. The flag ends the source search after the first clear.
		/// </summary>
		public static void ResolveANCReferences(World world, NetworkedAmplifierProcessor device)
		{
			foreach (ANC anc in world.ANCs)
			{
				if (anc.NetworkedAmplifierProcessor == device)
				{
					bool clearAmplifierChannelFlag = false;
					List<ANCProgramSource> programSources = GenerateANCProgramSourceListForNetworkedAmplifierProcessor(device);
					foreach (ANCProgramSource source in programSources)
					{
						foreach (DeviceAudioOutputChannel outputChannel in source.OutputChannels)
						{
							if (anc.SourceChannel == outputChannel)
							{
								if (source.LowestOutputChannel == outputChannel)
								{
									if (!source.LowestOutputChannel.PerformANC)
									{
										Manager.ANC1.ClearAmplifierChannel(anc);
										clearAmplifierChannelFlag = true;
										break;
									}
								}
								else
								{
									Manager.ANC1.ClearAmplifierChannel(anc);
									clearAmplifierChannelFlag = true;
									break;
								}
							}
						}

						if (clearAmplifierChannelFlag)
							break;
					}
				}
			}
		}

		/// <summary>
		/// Returns at most one channel per source, its lowest, and only when local CobraNet input
		/// is enabled on it and it has a zone. The result keeps the sources' channel-number order.
		/// </summary>
		public static List<DeviceAudioOutputChannel> GetLocalCobraNetInputEnabledOutputChannels(NetworkedAmplifierProcessor nap)
		{
			List<DeviceAudioOutputChannel> outputChannels = new List<DeviceAudioOutputChannel>();
			List<ANCProgramSource> sources = GenerateANCProgramSourceListForNetworkedAmplifierProcessor(nap);

			foreach (ANCProgramSource source in sources)
			{
				if (source.LowestOutputChannel.LocalCobraNetInputEnabled &&
					source.LowestOutputChannel.Zone != null)
			    {
					outputChannels.Add(source.LowestOutputChannel);
			    }
			}
			return outputChannels;
		}

		public static List<ANCProgramSource> GenerateANCProgramSourceListForNetworkedAmplifierProcessor(NetworkedAmplifierProcessor nap)
		{
			return GenerateANCProgramSourceListForNetworkedAmplifierProcessor(nap.FailoverMode, nap.OutputChannels);
		}

		public static List<ANCProgramSource> GenerateANCProgramSourceListForNetworkedAmplifierProcessor(AmplifierFailoverMode failoverMode, SortedDeviceAudioOutputChannelList outputChannels)
		{
			List<ANCProgramSource> programSource = new List<ANCProgramSource>();

			List<DeviceAudioOutputChannel> channelConsidered = new List<DeviceAudioOutputChannel>();

			//First go ahead and get the 'extra' (overflow) channels over
			switch (failoverMode)
			{
				// In Three2One and Seven2One, every fourth or eighth channel number is marked as
				// already considered, so it never starts a source of its own. For example, with
				// Seven2One and channels 1 to 16, channels 8 and 16 are skipped.
				case AmplifierFailoverMode.Three2One:
					foreach(DeviceAudioOutputChannel channel in outputChannels)
					{
						if(channel.ChannelNumber % 4 == 0)	channelConsidered.Add(channel);
					}
					break;
				case AmplifierFailoverMode.Seven2One:
					foreach (DeviceAudioOutputChannel channel in outputChannels)
					{
						if (channel.ChannelNumber % 8 == 0) channelConsidered.Add(channel);
					}
					break;
			}

			// Each remaining channel is added once. Its FailoverChannel is then marked as
			// considered, because AddOutputChannelToANCSourceList already puts that channel into
			// the same source, and it must not be added again.
			foreach (DeviceAudioOutputChannel outputChannel in outputChannels)
			{
				if(!channelConsidered.Contains(outputChannel))
				{
					ANCProgramSource.AddOutputChannelToANCSourceList(programSource, outputChannel);
					channelConsidered.Add(outputChannel);
					if (outputChannel.FailoverChannel != null)
					{
						channelConsidered.Add(outputChannel.FailoverChannel);
					}
				}
			}

			// Sources are ordered by their lowest channel number through CompareANCSources.
			if (programSource.Count > 0)
				programSource.Sort(CompareANCSources);

			return programSource;
		}

		private static int CompareANCSources(ANCProgramSource x, ANCProgramSource y)
		{
			return x.LowestOutputChannel.ChannelNumber.CompareTo(y.LowestOutputChannel.ChannelNumber);
		}
	}
}
