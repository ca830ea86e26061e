using System;
using System.Collections.Generic;

using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// This class contains methods for performing actions relating to VO4es.
    /// </summary>
    public class VO4eManager : BaseNetworkedAmplifierProcessorManager<VO4e>
    {
        /// <summary>
        /// The system-defined VO4e limit
        /// </summary>
        protected override int SystemLimit
        {
            get
            {
                return SystemLimits.MaxVO4es;
            }
        }

        /// <summary>
        /// Returns true if it is possible to add a new VO4e to the World.
        /// </summary>
        /// <param name="world">The World to which to add the VO4e.</param>
        /// <returns>True if it's possible to add a new VO4e, otherwise false.</returns>
        public override bool CanAdd(World world)
        {
            return (world.VO4es.Count < SystemLimits.MaxVO4es);
        }

        /// <summary>
        /// Adds the supplied VO4e to the World.
        /// </summary>
        /// <param name="world">The World in which to add the VO4e.</param>
        /// <param name="vo4e">The VO4e to add.</param>
        protected override void AddDeviceToWorld(World world, VO4e vo4e)
        {
            world.VO4es.Add(vo4e);
            OnEntityAdded(this, vo4e);
        }

        /// <summary>
        /// Creates a new VO4e instance with default properties and settings.
        /// </summary>
        /// <returns>A new VO4e instance.</returns>
        public override VO4e Create()
        {
            VO4e vo4e = new VO4e();

            // This is a placeholder name; CreateAndAssignId replaces it.
            vo4e.Name = string.Format("{0}", Resources.IdVO4e);
            vo4e.Description = Resources.IdVO4e;

            // ELD faults do not trigger failover by default, while the fault alarms below are on
            // by default.
            vo4e.ELDFaultTriggersFailover = false;
            vo4e.SecondaryNetworkFaultTriggersAlarm = true;
            vo4e.PoE1FaultTriggersAlarm = true;
            vo4e.PoE2FaultTriggersAlarm = true;
            vo4e.Aux1FaultTriggersAlarm = true;
            vo4e.Aux2FaultTriggersAlarm = true;
            vo4e.StopEmergencyMessageNoNetwork = true;

            // Output channels 1 to 4 each start at power level 1, 0 gain, limiter off and an
            // unknown-load impedance.
            for (int i = 1; i <= 4; i++)
            {
                DeviceAudioOutputChannel oc = Default.OutputChannel(vo4e, (byte)i);
                oc.PowerLevel = AmplifierPowerLevels.OneHundredWatts;
                oc.Gain = 0;
                oc.OutputLimiterEnabled = false;
                oc.Impedance = AmplifierImpedances.FourOhms;
                SetELDDefault(oc, vo4e.DeviceType);

                vo4e.OutputChannels.Add(oc);
            }

            for (int i = 1; i <= 4; i++)
            {
                DeviceControlOutput co = Default.ControlOutput(vo4e, (byte)i);
                vo4e.ControlOutputs.Add(co);
            }

            for (int i = 1; i <= 4; i++)
            {
                DeviceControlInput ci = Default.ControlInput(vo4e, (ushort)i);
                vo4e.ControlInputs.Add(ci);
            }

            return vo4e;
        }

        /// <summary>
        /// Creates a new VO4e instance with default properties and settings.
        /// Assigns the Id and device name that are unique to the supplied World.
        /// </summary>
        /// <param name="world">The World instance within which to create the VO4e.</param>
        /// <returns>A new VO4e instance.</returns>
        public override VO4e CreateAndAssignId(World world)
        {
            VO4e vo4e = Create();
            vo4e.World = world;

            // The World must be set first, so the Id can be unique within that World.
            IdManager.AssignNextAvailableId(vo4e);
            vo4e.Name = string.Format("{0} ({1})", Resources.IdVO4e, vo4e.Id);

            return vo4e;
        }

        /// <summary>
        /// Deletes the supplied VO4e from the World.
        /// </summary>
        /// <param name="device">The VO4e to delete.</param>
        /// <returns>True if the VO4e was deleted, otherwise false.</returns>
        public override bool Delete(VO4e device)
        {
            if (device.World.VO4es.Remove(device))
            {
                // Base cleanup runs only after the device has left the World's list.
                base.Delete(device);

                // If this device is a master of a secondary in a chassis failover pair
                // then remove the secondary as well.
                if (device.Secondary != null)
                {
                    // The as cast yields null if the secondary is not a VO4e, and Remove(null)
                    // then returns false while the event is still raised.
                    VO4e secondary = device.Secondary as VO4e;
                    device.World.VO4es.Remove(secondary);
                    OnEntityDeleted(this, secondary);
                }

                // The secondary's deletion is announced before the primary's.
                OnEntityDeleted(this, device);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if the device is configured for channel-based failover, otherwise false.
        /// </summary>
        public override bool IsConfiguredForChannelBasedFailover(VO4e device)
        {
            AmplifierFailoverMode failoverMode = device.FailoverMode;
            // Chassis-only mode does not count as channel-based failover.
            if (failoverMode == AmplifierFailoverMode.One2One
                || failoverMode == AmplifierFailoverMode.Three2One)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if another VO4e exists that is not configured for Chassis failover, otherwise false.
        /// </summary>
        public override bool DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(VO4e device)
        {
            foreach (VO4e vo4e in device.World.VO4es)
            {
                // Returns true for the first other VO4e not set for chassis failover; returns
                // false when this is the only VO4e.
                if (vo4e != device && !NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(vo4e))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces all four output slots with new objects, so ControlOutputs must already hold at
        /// least four entries. Each output pulses for 500.
        /// </summary>
        public void SetControlOutputsToChannelActive(VO4e device)
        {
            for (int i = 1; i <= 4; i++)
            {
                DeviceControlOutput output = new DeviceControlOutput(LogicOutputEventType.ChannelActive);
                output.HardwareDevice = device;
                output.ChannelNumber = (byte)i;
                output.Name = string.Format("{0} {1}", Resources.IdControlOutput, i);
                output.Description = string.Format("{0} {1}", Resources.IdControlOutput, i);
                output.OutputType = ControlOutputType.Switch;
                output.OutputActionType = ControlOutputActionType.PulseHigh;
                output.PulseTime = 500;
                // Channel i goes into index i minus 1.
                device.ControlOutputs[i - 1] = output;
            }
        }

        /// <summary>
        /// Replaces the four outputs the same way, but with no event type.
        /// </summary>
        public void SetControlOutputsToNone(VO4e device)
        {
            for (int i = 1; i <= 4; i++)
            {
                DeviceControlOutput output = new DeviceControlOutput(LogicOutputEventType.None);
                output.HardwareDevice = device;
                output.ChannelNumber = (byte)i;
                output.Name = string.Format("{0} {1}", Resources.IdControlOutput, i);
                output.Description = string.Format("{0} {1}", Resources.IdControlOutput, i);
                output.OutputType = ControlOutputType.Switch;
                output.OutputActionType = ControlOutputActionType.PulseHigh;
                output.PulseTime = 500;
                device.ControlOutputs[i - 1] = output;
            }
        }

        /// <summary>
        /// Returns an empty list when CobraNet output is disabled; only channels with a zone are
        /// included.
        /// </summary>
        public List<DeviceAudioOutputChannel> GetActiveOutputChannelsForCobraNetOutput(VO4e vo4e)
        {
            List<DeviceAudioOutputChannel> outputChannels = new List<DeviceAudioOutputChannel>();

            if (vo4e.CobraNetOutputEnabled)
            {
                foreach (DeviceAudioOutputChannel outputChannel in vo4e.OutputChannels)
                {
                    if (outputChannel.Zone != null)
                    {
                        outputChannels.Add(outputChannel);
                    }
                }
            }

            return outputChannels;
        }

        /// <summary>
        /// Unlike the list method above, this counts channels with an emergency zone and ignores
        /// whether CobraNet output is enabled.
        /// </summary>
        public byte GetNumberOfActiveChannelsInCobraNetOutput(VO4e vo4e)
        {
            byte channelCount = 0;

            foreach (DeviceAudioOutputChannel outputChannel in vo4e.OutputChannels)
            {
                if (outputChannel.Zone != null || outputChannel.EmergencyZone != null)
                {
                    channelCount++;
                }
            }

            return channelCount;
        }
        
        /// <summary>
        /// Returns the VO4es in the World that have local CobraNet input enabled.
        /// </summary>
        public List<VO4e> GetLocalCobraNetInputEnabledVO4es(World world)
        {
            List<VO4e> vo4es = new List<VO4e>();

            foreach (VO4e vo4e in world.VO4es)
            {
                if (AudioOutputDeviceManager<VO4e>.IsLocalCobraNetInputEnabled(vo4e.OutputChannels))
                {
                    vo4es.Add(vo4e);
                }
            }

            return vo4es;
        }

        public List<VO4e> GetCobraNetOutputEnabledVO4es(World world)
        {
            List<VO4e> vo4es = new List<VO4e>();

            foreach (VO4e vo4e in world.VO4es)
            {
                if (vo4e.CobraNetOutputEnabled)
                {
                    vo4es.Add(vo4e);
                }
            }

            return vo4es;
        }
    }
}
