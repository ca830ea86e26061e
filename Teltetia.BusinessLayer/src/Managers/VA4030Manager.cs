/*
 * Manages VA4030 amplifiers in World.VA4030s, following the same pattern as the two-channel model
 * but with four output and four input channels. Create builds an unattached device with preset
 * alarm flags and channel defaults. CreateAndAssignId ties the device to a world, gets an Id from
 * IdManager and puts that Id into the name. AddDeviceToWorld respects the MaxVA4030s bound that
 * CanAdd checks and raises the added event after inserting. Delete removes the device and any
 * secondary before raising deleted events. The failover checks accept two channel-based modes and
 * compare only units of the same variant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    public class VA4030Manager
        : SmallAmplifierManager<VA4030>
    {
        // ============================================================================
        // Protected abstract methods
        // ============================================================================

        protected override int SystemLimit
        {
            get
            {
                return SystemLimits.MaxVA4030s;
            }
        }


        // ============================================================================
        // Abstract method implementations
        // ============================================================================

        public override bool CanAdd(World world)
        {
            // False once World.VA4030s reaches MaxVA4030s. With a limit of 4 and four devices
            // present, the count 4 is not below 4.
            return world.VA4030s.Count < SystemLimits.MaxVA4030s;
        }

        protected override void AddDeviceToWorld(World world, VA4030 va4030)
        {
            world.VA4030s.Add(va4030);
            // The list is updated before the event, so listeners see the new device in
            // World.VA4030s.
            OnEntityAdded(this, va4030);
        }

        public override VA4030 Create(bool isEVariant)
        {
            VA4030 va4030 = new VA4030();
            // Holds only the model text; the Id suffix is added by CreateAndAssignId.
            va4030.Name = string.Format("{0}", isEVariant ? Resource.Resources.IdVA4030e: Resource.Resources.IdVA4030);
            va4030.Description = isEVariant ? Resource.Resources.IdVA4030e : Resource.Resources.IdVA4030;
            va4030.SecondaryNetworkFaultTriggersAlarm = true;   
            va4030.IsAnEVariant = isEVariant;
            // The E variant alone turns on both aux power fault alarms. PSU fault, secondary
            // network fault and stopping emergency messages without a network are set for every
            // variant.
            va4030.Aux1PowerFaultTriggersAlarm = isEVariant;
            va4030.Aux2PowerFaultTriggersAlarm = isEVariant;
            va4030.PsuFaultTriggersAlarm = true;
            va4030.StopEmergencyMessageNoNetwork = true;

            // Loops channels 1 to 4, casting each number to byte for the default output channel.
            // Every output gets ground-fault alarming, 100 W, 70 V, zero gain, the limiter and the
            // VA4030 ELD default.
            for (int channel = 1; channel <= 4; channel++)
            {
                va4030.SetChannelGroundFaultTriggersAlarm(channel, true);

                // Create the output channel
                DeviceAudioOutputChannel outputChannel = Default.OutputChannel(va4030, (byte)channel);
                outputChannel.PowerLevel = Devices.AmplifierPowerLevels.OneHundredWatts;
                outputChannel.Gain = 0;
                outputChannel.OutputLimiterEnabled = true;
                outputChannel.Impedance = Devices.AmplifierImpedances.SeventyVolts;
                SetELDDefault(outputChannel, va4030.DeviceType);
                va4030.OutputChannels.Add(outputChannel);
            }

            // Adds four line-level user inputs with zero gain trim, numbered 1 to 4 like the
            // outputs.
            for (int channel = 1; channel <= 4; channel++)
            {
                // Create the input channel
                DeviceAudioInputChannel inputChannel = Default.InputChannel(va4030, (byte)channel, 0);
                inputChannel.InputChannelType = Devices.InputChannelType.User;
                inputChannel.InputGainTrim = 0;
                inputChannel.InputLevelType = Devices.InputLevelType.Line;
                va4030.InputChannels.Add(inputChannel);
            }

            return va4030;
        }

        public override VA4030 CreateAndAssignId(World world, bool isEVariant)
        {
            VA4030 va4030 = Create(isEVariant);
            // Setting World before asking IdManager for an Id keeps the device tied to the world
            // it is being numbered for. The rename then adds the Id, so Id 12 yields the model
            // text plus " (12)".
            va4030.World = world;
            IdManager.AssignNextAvailableId(va4030);
            va4030.Name = string.Format("{0} ({1})", isEVariant ? Resource.Resources.IdVA4030e : Resource.Resources.IdVA4030, va4030.Id);
            return va4030;
        }

        public override bool Delete(VA4030 device)
        {
            // Returns false without raising events when the device is not in the list.
            if (device.World.VA4030s.Remove(device))
            {
                base.Delete(device);
                if (device.Secondary != null)
                {
                    // Remove the secondary device from the system
                    VA4030 va4030 = device.Secondary as VA4030;
                    device.World.VA4030s.Remove(va4030);
                    OnEntityDeleted(this, va4030);
                }
                OnEntityDeleted(this, device);
                return true;
            }
            return false;
        }


        #region Failover
        public override bool IsConfiguredForChannelBasedFailover(VA4030 device)
        {
            Devices.AmplifierFailoverMode failoverMode = device.FailoverMode;
            // One2One and Seven2One count as channel-based failover here. Any other value, Chassis
            // included, gives false.
            if ((failoverMode == Devices.AmplifierFailoverMode.One2One) ||
                (failoverMode == Devices.AmplifierFailoverMode.Seven2One))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Ignores the device passed in and any unit of the other variant, so an E model is weighed
        /// only against E models. With no other matching unit, the loop ends and false is returned.
        /// </summary>
        public override bool DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(VA4030 device)
        {
            // Determine if any of the other VA4030 amp channels is configured for chassis failover (are of the same type)
            foreach (VA4030 tmpDevice in device.World.VA4030s)
            {
                // Only look at VA4030 (this one can be ignored though)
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
        /// Builds a new list in World.VA4030s order. A VA4030 is included when
        /// IsLocalCobraNetInputEnabled accepts its output channels.
        /// </summary>
        public List<VA4030> GetLocalCobraNetInputEnabledVA4030s(World world)
        {
            List<VA4030> va4030s = new List<VA4030>();
            foreach (VA4030 va4030 in world.VA4030s)
            {
                if (IsLocalCobraNetInputEnabled(va4030.OutputChannels))
                {
                    va4030s.Add(va4030);
                }
            }

            return va4030s;
        }
    }
}
