/*
 * Manages VA2060 amplifiers held in World.VA2060s. It builds a device with two output and two
 * input channels and preset alarm flags, then names it with its new Id. Devices join the list only
 * while the count is below the system limit. A device is deleted together with any secondary unit.
 * Create returns a device not yet tied to a world; CreateAndAssignId sets World, takes an Id from
 * IdManager and renames the device. AddDeviceToWorld and Delete change World.VA2060s before
 * raising the matching entity event. The failover and CobraNet queries scan that same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    public class VA2060Manager
        : SmallAmplifierManager<VA2060>
    {
        // ============================================================================
        // Protected abstract methods
        // ============================================================================

        protected override int SystemLimit
        {
            get
            {
                return SystemLimits.MaxVA2060s;
            }
        }


        // ============================================================================
        // Abstract method implementations
        // ============================================================================

        public override bool CanAdd(World world)
        {
            // True only while the list holds fewer devices than MaxVA2060s, the same bound
            // SystemLimit returns. With a limit of 10, a world already holding 10 gives false.
            return world.VA2060s.Count < SystemLimits.MaxVA2060s;
        }

        protected override void AddDeviceToWorld(World world, VA2060 va2060)
        {
            world.VA2060s.Add(va2060);
            // The added event is raised only after the device is in World.VA2060s, so handlers
            // already find it in the list.
            OnEntityAdded(this, va2060);
        }

        public override VA2060 Create(bool isEVariant)
        {
            VA2060 va2060 = new VA2060();
            // Name is only the model text here; CreateAndAssignId replaces it once an Id exists.
            va2060.Name = string.Format("{0}", isEVariant ? Resource.Resources.IdVA2060e: Resource.Resources.IdVA2060);
            va2060.Description = isEVariant ? Resource.Resources.IdVA2060e : Resource.Resources.IdVA2060;
            va2060.SecondaryNetworkFaultTriggersAlarm = true;
            va2060.IsAnEVariant = isEVariant;
            // The two aux power fault alarms are on only for the E variant. PSU and secondary
            // network fault alarms are on for both variants.
            va2060.Aux1PowerFaultTriggersAlarm = isEVariant;
            va2060.Aux2PowerFaultTriggersAlarm = isEVariant;
            va2060.PsuFaultTriggersAlarm = true;
            va2060.StopEmergencyMessageNoNetwork = true;

            // Channels are numbered from 1, giving outputs 1 and 2. Each output gets ground-fault
            // alarming, 100 W at 70 V, zero gain, the limiter on and the ELD default for the
            // VA2060 device type.
            for (int channel = 1; channel <= 2; channel++)
            {
                va2060.SetChannelGroundFaultTriggersAlarm(channel,true);

                // Create the output channel
                DeviceAudioOutputChannel outputChannel = Default.OutputChannel(va2060, (byte)channel);
                outputChannel.PowerLevel = Devices.AmplifierPowerLevels.OneHundredWatts;
                outputChannel.Gain = 0;
                outputChannel.OutputLimiterEnabled = true;
                outputChannel.Impedance = Devices.AmplifierImpedances.SeventyVolts;
                SetELDDefault(outputChannel, va2060.DeviceType);
                va2060.OutputChannels.Add(outputChannel);
            }

            // The inputs are added after the outputs and are numbered the same way. Each is a
            // line-level user input with zero gain trim.
            for (int channel = 1; channel <= 2; channel++)
            {
                // Create the input channel
                DeviceAudioInputChannel inputChannel = Default.InputChannel(va2060, (byte)channel, 0);
                inputChannel.InputChannelType = Devices.InputChannelType.User;
                inputChannel.InputGainTrim = 0;
                inputChannel.InputLevelType = Devices.InputLevelType.Line;
                va2060.InputChannels.Add(inputChannel);
            }

            return va2060;
        }

        public override VA2060 CreateAndAssignId(World world, bool isEVariant)
        {
            VA2060 va2060 = Create(isEVariant);
            // World is set before IdManager runs, and the name is rebuilt afterwards so it can
            // carry the Id. With Id 7 the name becomes the model text followed by " (7)".
            va2060.World = world;
            IdManager.AssignNextAvailableId(va2060);
            va2060.Name = string.Format("{0} ({1})", isEVariant ? Resource.Resources.IdVA2060e : Resource.Resources.IdVA2060, va2060.Id);
            return va2060;
        }

        public override bool Delete(VA2060 device)
        {
            // When the device is not in World.VA2060s, nothing happens and false is returned, so a
            // second delete raises no second event.
            if (device.World.VA2060s.Remove(device))
            {
                base.Delete(device);
                if (device.Secondary != null)
                {
                    // Remove the secondary device from the system
                    VA2060 va2060 = device.Secondary as VA2060;
                    device.World.VA2060s.Remove(va2060);
                    OnEntityDeleted(this, va2060);
                }
                OnEntityDeleted(this, device);
                return true;
            }
            return false;
        }

        #region Failover
        /// <summary>
        /// Only One2One counts as channel-based failover for this model. Chassis and every other
        /// mode return false.
        /// </summary>
        public override bool IsConfiguredForChannelBasedFailover(VA2060 device)
        {
            Devices.AmplifierFailoverMode failoverMode = device.FailoverMode;
            if (failoverMode == Devices.AmplifierFailoverMode.One2One)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Skips the device itself and any unit whose IsAnEVariant differs, so E and standard
        /// models are never compared with each other. An empty list, or one holding only this
        /// device, gives false.
        /// </summary>
        public override bool DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(VA2060 device)
        {
            // Determine if any of the other VA2060 amp channels is configured for chassis failover (are of the same type)
            foreach (VA2060 tmpDevice in device.World.VA2060s)
            {
                // Only look at VA2060 (this one can be ignored though)
                if (tmpDevice != device)
                {
                    // Only looking at amplifiers of the same type as this one
                    if (tmpDevice.IsAnEVariant == device.IsAnEVariant)
                    {
                        if (!NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(tmpDevice))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        #endregion Failover

        /// <summary>
        /// Keeps the order of World.VA2060s and includes a device when IsLocalCobraNetInputEnabled
        /// accepts its output channels. A world with no VA2060s gives an empty list.
        /// </summary>
        public List<VA2060> GetLocalCobraNetInputEnabledVA2060s(World world)
        {
            List<VA2060> va2060s = new List<VA2060>();
            foreach (VA2060 va2060 in world.VA2060s)
            {
                if (IsLocalCobraNetInputEnabled(va2060.OutputChannels))
                {
                    va2060s.Add(va2060);
                }
            }

            return va2060s;
        }
    }
}
