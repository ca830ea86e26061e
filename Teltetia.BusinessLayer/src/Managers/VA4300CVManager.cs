/*
 * Manages VA4300CV amplifier devices for the shared networked amplifier base class. It supplies
 * the limit, the world list to add to and remove from, and the defaults for a new device. Create
 * builds a device with four output channels preset for alarms, limiter, impedance, power and
 * impedance monitoring bands. CreateAndAssignId then attaches the world, assigns an id and renames
 * the device with that id. Delete also removes a linked secondary device and raises deletion
 * events for both.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    public class VA4300CVManager : BaseNetworkedAmplifierProcessorManager<VA4300CV>
    {
        protected override int SystemLimit { get { return SystemLimits.MaxVA4300CVs; } }

        #region base override

        public override bool CanAdd(World world)
        {
            return world.VA4300CVs.Count < SystemLimits.MaxVA4300CVs;
        }

        /// <summary>
        /// Appends the device and raises the added event without checking the limit.
        /// </summary>
        protected override void AddDeviceToWorld(World world, VA4300CV amp)
        {
            world.VA4300CVs.Add(amp);
            OnEntityAdded(this, amp);
        }

        /// <summary>
        /// The name set here is only the resource text; CreateAndAssignId appends the id once one
        /// exists.
        /// </summary>
        public override VA4300CV Create()
        {
            VA4300CV newDevice = new VA4300CV();
            newDevice.Name = string.Format("{0}", Resources.IdVA4300CV);
            newDevice.Description = Resources.IdVA4300CV;
            newDevice.SecondaryNetworkFaultTriggersAlarm = true;
            newDevice.StopEmergencyMessageNoNetwork = true;
            newDevice.IsAnEVariant = false;
            newDevice.Aux1PowerFaultTriggersAlarm = true;
            newDevice.Aux2PowerFaultTriggersAlarm = true;
            newDevice.PsuFaultTriggersAlarm = true;
            newDevice.StopEmergencyMessageNoNetwork = true;
            newDevice.EnableSoftOverloadDetection = true;

            // Channels are numbered 1 to 4. Each starts at zero gain with the limiter on, 70 V
            // impedance and 300 W power.
            for (int i = 1; i <= 4; i++)
            {
                newDevice.SetChannelGroundFaultTriggersAlarm(i, true);
                DeviceAudioOutputChannel outputChannel = Default.OutputChannel(newDevice, (byte)i);
                outputChannel.Gain = 0;
                outputChannel.OutputLimiterEnabled = true;
                outputChannel.Impedance = AmplifierImpedances.SeventyVolts;
                outputChannel.ImpedanceMonitoringData = ImpedanceMonitoringManager.ImpedanceMonitoringData(newDevice.DeviceType, (ushort)i);

                // The channel's default bands are cleared and then rebuilt with one disabled band
                // per index, so a new device monitors no band.
                outputChannel.ImpedanceMonitoringData.Bands.Clear();
                outputChannel.PowerLevel = AmplifierPowerLevels.ThreeHundredWatts;

                // The band count comes from DeviceType.VA4300CV, not from newDevice.DeviceType.
                for (int j = 0; j < ImpedanceMonitoringDefaultAndLimits.GetBandCount(DeviceType.VA4300CV); j++)
                {
                    ImpedanceMonitoringBandData band = ImpedanceMonitoringManager.ImpedanceMonitoringBandData(newDevice.DeviceType, j, false);
                    band.Enabled = false;
                    outputChannel.ImpedanceMonitoringData.Bands.Add(band);
                }

                // ELD defaults are applied after the bands are in place and before the channel
                // joins the device.
                SetELDDefault(outputChannel, newDevice.DeviceType);
                newDevice.OutputChannels.Add(outputChannel);
            }

            return newDevice;
        }

        public override VA4300CV CreateAndAssignId(World world)
        {
            VA4300CV newDevice = Create();
            newDevice.World = world;
            IdManager.AssignNextAvailableId(newDevice);
            // Overwrites the name from Create, so id 7 gives "<text> (7)".
            newDevice.Name = string.Format("{0} ({1})", Resources.IdVA4300CV, newDevice.Id);

            return newDevice;
        }

        /// <summary>
        /// If the device is not in the world's list, nothing else happens and false is returned.
        /// Otherwise the base clean-up runs, then any secondary is removed and announced before the
        /// primary's own deleted event. The secondary's removal result does not change the true
        /// return value.
        /// </summary>
        public override bool Delete(VA4300CV device)
        {
            bool success = device.World.VA4300CVs.Remove(device);
            if (success)
            {
                base.Delete(device);
                if (device.Secondary != null)
                {
                    VA4300CV va4300CvSecondary = device.Secondary as VA4300CV;
                    device.World.VA4300CVs.Remove(va4300CvSecondary);
                    OnEntityDeleted(this, va4300CvSecondary);
                }
                OnEntityDeleted(this, device);
                return true;
            }
            return false;
        }

        public override bool IsConfiguredForChannelBasedFailover(VA4300CV device)
        {
            // Only One2One and Three2One count as channel-based failover; every other mode returns
            // false.
            switch (device.FailoverMode)
            {
                case AmplifierFailoverMode.One2One:
                case AmplifierFailoverMode.Three2One:
                    return true;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns true as soon as any other VA4300CV in the world is not configured for chassis
        /// failover. The device itself is skipped, so a lone device gives false.
        /// </summary>
        public override bool DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(VA4300CV device)
        {
            foreach (VA4300CV va4300CV in device.World.VA4300CVs)
            {
                if (va4300CV != device && NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va4300CV) == false)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Keeps the world's list order and returns an empty list when no device qualifies.
        /// </summary>
        public List<VA4300CV> GetLocalCobraNetInputEnabledVA4300CVs(World world)
        {
            List<VA4300CV> cobraNetInputEnabledAmplifierProcessors = new List<VA4300CV>();
            foreach (VA4300CV amp in world.VA4300CVs)
            {
                if (AudioOutputDeviceManager<VA4300CV>.IsLocalCobraNetInputEnabled(amp.OutputChannels) == true)
                {
                    cobraNetInputEnabledAmplifierProcessors.Add(amp);
                }
            }
            return cobraNetInputEnabledAmplifierProcessors;
        }
    }
}
