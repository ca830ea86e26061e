using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.DataLayer.Database;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// Manages the eight-channel amplifier: creation with alarm and channel defaults, the per-world
    /// count limit, deletion together with its secondary, and failover and CobraNet queries.
    /// </summary>
    public class VA8150CVManager : BaseNetworkedAmplifierProcessorManager<VA8150CV>
    {
        /// <summary>
        /// Gets the maximum number of <see cref="VA8150CV"/> instances.
        /// </summary>
        protected override int SystemLimit
        {
            get
            {
                return SystemLimits.MaxVA8150CVs;
            }
        }

        /// <summary>
        /// Verifies whether a <see cref="VA8150CV"/> instance can be add to a <see cref="World"/>.
        /// </summary>
        /// <param name="world"></param>
        /// <returns></returns>
        public override bool CanAdd(World world)
        {
            // Compares against the system limit directly, so the result matches the SystemLimit
            // property as long as both read the same constant.
            return world.VA8150CVs.Count < SystemLimits.MaxVA8150CVs;
        }

        /// <summary>
        /// Adds the <see cref="VA8150CV"/> instance to a <see cref="World" />.
        /// </summary>
        /// <param name="world">The <see cref="World" /> to which to add.</param>
        /// <param name="amp">The <see cref="VA8150CV" /> instance to add.</param>
        protected override void AddDeviceToWorld(World world, VA8150CV amp)
        {
            world.VA8150CVs.Add(amp);
            // The device is in the world's list before subscribers hear of it, so a handler that
            // counts or looks up devices already sees it.
            OnEntityAdded(this, amp);
        }

        /// <summary>
        /// Creates a new, unconfigured <see cref="VA8150CV" /> instance.
        /// It is not added to a <see cref="World" />.
        /// </summary>
        /// <returns>
        /// Returns a new, unconfigured <see cref="VA8150CV" /> instance.
        /// </returns>
        public override VA8150CV Create()
        {
            // Every new amplifier gets eight output channels, each with a ground fault alarm, a
            // medium power level, 0 dB gain, the limiter on, 70 V impedance, all monitoring bands
            // off and an ELD default.
            VA8150CV amp = new VA8150CV();
            // The name here carries no identifier; CreateAndAssignId replaces it once an Id
            // exists.
            amp.Name = string.Format("{0}", Resources.IdVA8150CV);
            amp.Description = Resources.IdVA8150CV;
            amp.SecondaryNetworkFaultTriggersAlarm = true;
            amp.StopEmergencyMessageNoNetwork = true;
            amp.IsAnEVariant = false;
            amp.Aux1PowerFaultTriggersAlarm = true;
            amp.Aux2PowerFaultTriggersAlarm = true;
            amp.PsuFaultTriggersAlarm = true;
            amp.StopEmergencyMessageNoNetwork = true;
            amp.EnableSoftOverloadDetection = true; //soft overload enabled by default for new devices - per Accepted Design SRS Section 2.2.2

            // Enable the ground fault alarm for each channel
            for (int channel = 1; channel <= 8; channel++)
            {
                amp.SetChannelGroundFaultTriggersAlarm(channel, true);

                // Create output channels
                DeviceAudioOutputChannel outputChannel = Default.OutputChannel(amp, (byte)channel);
                outputChannel.PowerLevel = AmplifierPowerLevels.HundredFiftyWatts;
                outputChannel.Gain = (sbyte)0;
                outputChannel.OutputLimiterEnabled = true;
                outputChannel.Impedance = Teltetia.Devices.AmplifierImpedances.SeventyVolts;
                outputChannel.ImpedanceMonitoringData = ImpedanceMonitoringManager.ImpedanceMonitoringData(amp.DeviceType, (ushort)channel);
                // The monitoring data from the manager may already hold bands, so they are cleared
                // before the device-specific band count is rebuilt, otherwise bands would be
                // duplicated.
                outputChannel.ImpedanceMonitoringData.Bands.Clear();

                // Create impedance monitoring bands
                for (int bandNumber = 0; bandNumber < ImpedanceMonitoringDefaultAndLimits.GetBandCount(DeviceType.VA8150CV); bandNumber++)
                {
                    ImpedanceMonitoringBandData data = ImpedanceMonitoringManager.ImpedanceMonitoringBandData(amp.DeviceType, bandNumber, false);
                    // The band is explicitly disabled after creation, so every new channel starts
                    // with monitoring bands off whatever the band factory returns.
                    data.Enabled = false; //all bands disabled by default
                    outputChannel.ImpedanceMonitoringData.Bands.Add(data);
                }

                // Create ELD
                SetELDDefault(outputChannel, amp.DeviceType);

                amp.OutputChannels.Add(outputChannel);
            }
            return amp;
        }

        /// <summary>
        /// Creates a new <see cref="VA8150CV" /> instance and assigns the next available identifier.
        /// </summary>
        /// <param name="world">The <see cref="World" /> to which the <see cref="VA8150CV" /> instance will be added.</param>
        /// <returns>
        /// Returns a new <see cref="VA8150CV" /> instance.
        /// </returns>
        public override VA8150CV CreateAndAssignId(World world)
        {
            VA8150CV amp = this.Create();
            // The world must be set before assigning the Id, since the next available Id is taken
            // from the world's devices.
            amp.World = world;
            IdManager.AssignNextAvailableId(amp);
            // With Id 3 the name becomes the resource text followed by " (3)".
            amp.Name = string.Format("{0} ({1})", Resources.IdVA8150CV, amp.Id);

            return amp;
        }

        /// <summary>
        /// Deletes the specified <see cref="VA8150CV" /> instance and all associated configurations.
        /// </summary>
        /// <param name="device">The device to be deleted.</param>
        /// <returns>
        /// Returns true if the <see cref="VA8150CV" /> instance is deleted; otherwise, false.
        /// </returns>
        public override bool Delete(VA8150CV device)
        {
            // Cleanup and delete notifications only run when the device was actually in the
            // world's list; a second delete of the same device returns false and does nothing.
            if (device.World.VA8150CVs.Remove(device))
            {
                base.Delete(device);

                // Also delete the secondary amplifier
                if (device.Secondary != null)
                {
                    // The secondary is removed from the same list and announced as deleted before
                    // the primary, so both leave the world together.
                    var secondaryAmplifier = device.Secondary as VA8150CV;
                    device.World.VA8150CVs.Remove(secondaryAmplifier);
                    OnEntityDeleted(this, secondaryAmplifier);
                }
                OnEntityDeleted(this, device);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the device is configured for channel faileover.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        /// True if the device is configured for channel failover; otherwise false.
        /// </returns>
        public override bool IsConfiguredForChannelBasedFailover(VA8150CV device)
        {
            switch (device.FailoverMode)
            {
                case AmplifierFailoverMode.One2One:
                case AmplifierFailoverMode.Three2One:
                case AmplifierFailoverMode.Seven2One:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Does another device of the same type exist in the world that is not configured for chassis failover.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        /// True if the device exists; otherwise false.
        /// </returns>
        public override bool DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(VA8150CV device)
        {
            foreach (var existingDevice in device.World.VA8150CVs)
            {
                // Any other amplifier without chassis failover is enough; the device itself is
                // excluded so it cannot count toward its own check.
                if (existingDevice != device && !NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(existingDevice))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the amplifiers that have a local CobraNet input enabled on any output channel.
        /// </summary>
        /// <param name="world">World object.</param>
        /// <returns> </returns>
        public List<VA8150CV> GetLocalCobraNetInputEnabledVA8150CVs(World world)
        {
            // Returns an empty list when no amplifier has a local CobraNet input enabled on any
            // output channel.
            var cobraNetInputEnabledVA8150CV = new List<VA8150CV>();
            foreach (var listItem in world.VA8150CVs)
            {
                if (AudioOutputDeviceManager<VA8150CV>.IsLocalCobraNetInputEnabled(listItem.OutputChannels))
                    cobraNetInputEnabledVA8150CV.Add(listItem);
            }
            return cobraNetInputEnabledVA8150CV;
        }
    }
}
