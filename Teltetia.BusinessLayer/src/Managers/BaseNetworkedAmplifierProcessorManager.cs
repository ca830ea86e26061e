/*
 * Provides deletion and chassis-failover handling shared by the managers of networked amplifier
 * processors, built on AudioOutputDeviceManager. Delete detaches every ANC that points at the
 * removed device and raises an update for each one. The static link and unlink helpers set
 * Primary, Secondary and FailoverMode on both devices together, then raise an update for each
 * device. NetworkedAmplifierProcessorManager exposes these helpers to non-generic callers and
 * supplies the failover and multiway checks used here.
 */
using System;

using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
	public abstract class BaseNetworkedAmplifierProcessorManager<T> : AudioOutputDeviceManager<T> where T : NetworkedAmplifierProcessor
	{
		public abstract Boolean DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(T device);

		public abstract Boolean IsConfiguredForChannelBasedFailover(T device);
		
		public override bool Delete(T device)
		{
			// The ANC cleanup runs after the base deletion, and the method returns true in every
			// case.
			base.Delete(device);

			//remove ancs associated with device being removed
			foreach (ANC anc in device.World.ANCs)
			{
				if (anc.NetworkedAmplifierProcessor == device)
				{
					// The ANC falls back to a plain channel source with no amplifier, so it no
					// longer refers to the deleted device or its channels.
					anc.NetworkedAmplifierProcessor = null;
					anc.SourceChannel = null;
					anc.SourceType = AudioOutputChannelTypes.Channel;
					OnEntityUpdated(this, anc);
				}
			}

			return true;
		}

		/// <summary>
		/// Multiway assignments are reset first, while the primary still has its old failover mode,
		/// because ResetMultiwayAssignments reads nap.FailoverMode and Chassis marks no channel as
		/// a failover slot.
		/// </summary>
		internal static void LinkDeviceFailoverPair(T primary, T secondary)
		{
			//make sure the multiway channels are set correctly
			ResetMultiwayAssignments(primary);

			//associate primary and secondary
			primary.FailoverMode = AmplifierFailoverMode.Chassis;
			primary.Secondary = secondary;
			primary.Primary = null;

			secondary.FailoverMode = AmplifierFailoverMode.Chassis;
			secondary.Primary = primary;
			secondary.Secondary = null;

			OnEntityUpdated(null, primary);
			OnEntityUpdated(null, secondary);
		}

		/// <summary>
		/// The primary must have a non-null Secondary;
		/// NetworkedAmplifierProcessorManager.UnlinkChassisFailoverPair picks the primary side
		/// before calling this.
		/// </summary>
		internal static void UnlinkChassisFailoverPair(T primary)
		{
			//un-associate primary and secondary
			var secondary = primary.Secondary;
			secondary.Primary = null;
			secondary.Secondary = null;
			secondary.FailoverMode = AmplifierFailoverMode.Standalone;
			secondary.ELDFaultTriggersFailover = false;

			primary.Primary = null;
			primary.Secondary = null;
			primary.FailoverMode = AmplifierFailoverMode.Standalone;
			primary.ELDFaultTriggersFailover = false;

			OnEntityUpdated(null, primary);
			OnEntityUpdated(null, secondary);
		}

		/// <summary>
		/// Looks at each channel that is a failover slot under the device's current mode and whose
		/// previous channel has a FailoverChannel, and sets it back to Channel if it is multiway.
		/// For example, in One2One, index 1 is checked against index 0. Index 0 is never a failover
		/// slot in any mode, so i - 1 never goes negative.
		/// </summary>
		protected static void ResetMultiwayAssignments(T nap)
		{
			for (int i = 0; i < nap.OutputChannels.Count; i++)
			{
				if (NetworkedAmplifierProcessorManager.IsFailoverChannel(nap, i))
				{
					if (nap.OutputChannels[i - 1].FailoverChannel != null)
					{
						var channel = nap.OutputChannels[i];
						if (NetworkedAmplifierProcessorManager.IsMultiwayChannel(channel.OutputChannelType))
						{
							channel.OutputChannelType = AudioOutputChannelTypes.Channel;
                        }
					}
				}
			}
		}

		/// <summary>
		/// Turns ELD off and puts the PLD tone level and centre frequency back to the defaults for
		/// the given device type, with an empty location.
		/// </summary>
		protected void SetELDDefault(DeviceAudioOutputChannel channel, DeviceType type)
        {
			channel.ELDType = ELDType.None;
			channel.EldCount = 0;

			channel.Pld.Level = ELDDefaultAndLimits.GetPLDToneLevelDefault(type);
			channel.Pld.CentreFrequency = ELDDefaultAndLimits.GetPLDCentreFrequencyDefault(type);
			channel.Pld.Location = string.Empty;
		}

		/// <summary>
		/// Linking is allowed only when neither device is already in chassis mode;
		/// SmallAmplifierManager adds a variant match on top.
		/// </summary>
		public virtual bool AreDevicesAbleToBeLinkedForChassisFailover(T primary, T secondary)
		{
			return !NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(primary) && !NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(secondary);
		}
	}
}
