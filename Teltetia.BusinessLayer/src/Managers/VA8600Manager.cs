/*
 * Manages VA8600 amplifier processors in World.VA8600s. Create builds eight output channels, each
 * with a fixed set of impedance monitoring bands, and adds no input channels. CreateAndAssignId
 * places the device in a world, numbers it through IdManager and puts the Id into its name. Adding
 * stays within MaxVA8600s, and deleting also removes any secondary device, with entity events
 * raised after the list changes. Failover checks treat three modes as channel-based, and the
 * chassis check looks at every other VA8600, since this model has no E variant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    public class VA8600Manager
        : BaseNetworkedAmplifierProcessorManager<VA8600>
    {
        // ============================================================================
        // Protected abstract methods
        // ============================================================================

        protected override int SystemLimit
        {
            get
            {
                return SystemLimits.MaxVA8600s;
            }
        }


        // ============================================================================
        // Abstract method implementations
        // ============================================================================

        public override bool CanAdd(World world)
        {
            // Gives true only while World.VA8600s has fewer entries than MaxVA8600s, the same
            // bound SystemLimit returns.
            return world.VA8600s.Count < SystemLimits.MaxVA8600s;
        }

        protected override void AddDeviceToWorld(World world, VA8600 va8600)
        {
            world.VA8600s.Add(va8600);
            // The device is in the list before listeners are told it was added.
            OnEntityAdded(this, va8600);
        }

        public override VA8600 Create()
        {
            VA8600 va8600 = new VA8600();
            va8600.Name = string.Format("{0}", Resource.Resources.IdVA8600);
            va8600.Description = Resource.Resources.IdVA8600;
            va8600.SecondaryNetworkFaultTriggersAlarm = true;
            va8600.StopEmergencyMessageNoNetwork = true;
            // This model has no variant flag. It turns on soft overload detection alongside the
            // network fault alarm and emergency-stop settings.
            va8600.EnableSoftOverloadDetection = true;

            // Channels run from 1 to 8. Each output gets 100 W, 70 V, zero gain and the limiter
            // on, but no ground-fault alarm setting.
            for (int channel = 1; channel <= 8; channel++)
            {
                // Create the output channel
                DeviceAudioOutputChannel outputChannel = Default.OutputChannel(va8600, (byte)channel);
                outputChannel.PowerLevel = Devices.AmplifierPowerLevels.OneHundredWatts;
                outputChannel.Gain = 0;
                outputChannel.OutputLimiterEnabled = true;
                outputChannel.Impedance = Devices.AmplifierImpedances.SeventyVolts;
                
                /// Set the default impedance monitoring data values for each band (not configurable in UI)
                outputChannel.ImpedanceMonitoringData = ImpedanceMonitoringManager.ImpedanceMonitoringData(va8600.DeviceType, (ushort)channel);
                // The band list from the default data is cleared, then refilled with
                // GetBandCount(VA8600) entries numbered from 0. The channel therefore ends with
                // exactly that many bands, each disabled.
                outputChannel.ImpedanceMonitoringData.Bands.Clear();
                for (int band = 0; band < Devices.ImpedanceMonitoringDefaultAndLimits.GetBandCount(Devices.DeviceType.VA8600); band++)
                {
                    ImpedanceMonitoringBandData bandData = ImpedanceMonitoringManager.ImpedanceMonitoringBandData(va8600.DeviceType, band, true);
                    bandData.Enabled = false;
                    outputChannel.ImpedanceMonitoringData.Bands.Add(bandData);
                }
                // The ELD default is applied only after power, impedance and monitoring data are
                // set, just before the channel joins OutputChannels.
                SetELDDefault(outputChannel, va8600.DeviceType);
                va8600.OutputChannels.Add(outputChannel);
            }
            return va8600;
        }

        public override VA8600 CreateAndAssignId(World world)
        {
            VA8600 va8600 = Create();
            va8600.World = world;
            // World is set before the Id is assigned. The name is then rebuilt from the model text
            // and the Id, so Id 3 gives the model text plus " (3)".
            IdManager.AssignNextAvailableId(va8600);
            va8600.Name = string.Format("{0} ({1})", Resource.Resources.IdVA8600, va8600.Id);
            return va8600;
        }

        public override bool Delete(VA8600 device)
        {
            // A device not found in World.VA8600s leaves everything unchanged and gives false.
            if (device.World.VA8600s.Remove(device))
            {
                base.Delete(device);
                if (device.Secondary != null)
                {
                    // Remove the secondary device from the system
                    VA8600 va8600 = device.Secondary as VA8600;
                    device.World.VA8600s.Remove(va8600);
                    OnEntityDeleted(this, va8600);
                }
                OnEntityDeleted(this, device);
                return true;
            }
            return false;
        }


        #region Failover
        public override bool IsConfiguredForChannelBasedFailover(VA8600 device)
        {
            // One2One, Three2One and Seven2One are channel-based failover. Chassis and any
            // unlisted mode fall to false.
            switch (device.FailoverMode)
            {
                case Devices.AmplifierFailoverMode.One2One:
                case Devices.AmplifierFailoverMode.Three2One:
                case Devices.AmplifierFailoverMode.Seven2One:
                    return true;

                case Devices.AmplifierFailoverMode.Chassis:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Every other VA8600 is compared, with no variant filter. An empty list, or one holding
        /// only this device, returns false.
        /// </summary>
        public override bool DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(VA8600 device)
        {
            // Determine if any of the other VA8600 amp channels is configured for chassis failover
            foreach (VA8600 tmpDevice in device.World.VA8600s)
            {
                // Only look at VA8600s (this one can be ignored though)
                if (tmpDevice != device)
                {
                    if (!NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(tmpDevice))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion Failover

        /// <summary>
        /// Returns VA8600s in world order whose output channels IsLocalCobraNetInputEnabled
        /// accepts. With none present, the list is empty.
        /// </summary>
        public List<VA8600> GetLocalCobraNetInputEnabledVA8600s(World world)
        {
            List<VA8600> va8600s = new List<VA8600>();
            foreach (VA8600 va8600 in world.VA8600s)
            {
                if (IsLocalCobraNetInputEnabled(va8600.OutputChannels))
                {
                    va8600s.Add(va8600);
                }
            }

            return va8600s;
        }
    }
}
