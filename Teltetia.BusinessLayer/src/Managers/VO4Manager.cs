/*
 * Manages VO4 output devices in World.VO4s. Create gives each new unit four output channels, four
 * control outputs and four control inputs, all numbered from 1, and CreateAndAssignId adds world,
 * Id and an Id-bearing name. Adding respects MaxVO4s, and Delete removes a single device with no
 * secondary handling. The CobraNet queries select devices or channels by their CobraNet flags and
 * by whether a channel has a Zone, which is treated as the sign of an active channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// VO4Manager
    /// </summary>
    public class VO4Manager
        : AudioOutputDeviceManager<VO4>
    {
        // ============================================================================
        // Protected abstract methods
        // ============================================================================

        protected override int SystemLimit
        {
            get
            {
                return SystemLimits.MaxVO4s;
            }
        }


        // ============================================================================
        // Abstract method implementations
        // ============================================================================

        public override bool CanAdd(World world)
        {
            // True while World.VO4s is below MaxVO4s; at the limit no further VO4 may be added.
            return world.VO4s.Count < SystemLimits.MaxVO4s;
        }

        protected override void AddDeviceToWorld(World world, VO4 vo4)
        {
            world.VO4s.Add(vo4);
            // The VO4 is in World.VO4s before the added event is raised.
            OnEntityAdded(this, vo4);
        }
        
        public override VO4 Create()
        {
            VO4 vo4 = new VO4();
            vo4.Name = string.Format("{0}", Resource.Resources.IdVO4);
            vo4.Description = Resource.Resources.IdVO4;

            // Output channels take only the defaults from Default.OutputChannel; no power, gain or
            // impedance is set for this device.
            for (int channel = 1; channel <= 4; channel++)
            {
                // Create the output channel
                DeviceAudioOutputChannel outputChannel = Default.OutputChannel(vo4, (byte)channel);
                vo4.OutputChannels.Add(outputChannel);
            }


            for (int number = 1; number <= 4; number++)
            {
                // create control output
                DeviceControlOutput controlOutput = Default.ControlOutput(vo4, (byte)number);
                vo4.ControlOutputs.Add(controlOutput);
            }


            // Control input numbers are passed as ushort, unlike the byte numbers used for outputs
            // and control outputs.
            for (ushort line = 1; line <= 4; line++)
            {
                // create the control input
                DeviceControlInput controlInput = Default.ControlInput(vo4, line);
                vo4.ControlInputs.Add(controlInput);
            }

            return vo4;
        }

        public override VO4 CreateAndAssignId(World world)
        {
            VO4 vo4 = Create();
            vo4.World = world;
            // World is assigned first, then the Id, then the name. With Id 9 the name is the model
            // text followed by " (9)".
            IdManager.AssignNextAvailableId(vo4);
            vo4.Name = string.Format("{0} ({1})", Resource.Resources.IdVO4, vo4.Id);
            return vo4;
        }

        public override bool Delete(VO4 vo4)
        {
            // False with no event when the VO4 is not in the list. On success the deleted event
            // follows base.Delete.
            if (vo4.World.VO4s.Remove(vo4))
            {
                base.Delete(vo4);
                OnEntityDeleted(this, vo4);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Lists only VO4s that IsLocalCobraNetInputEnabled accepts by their output channels; an
        /// empty world gives an empty list.
        /// </summary>
        public List<VO4> GetLocalCobraNetInputEnabledVO4s(World world)
        {
            List<VO4> vo4s = new List<VO4>();
            foreach (VO4 vo4 in world.VO4s)
            {
                if (IsLocalCobraNetInputEnabled(vo4.OutputChannels))
                {
                    vo4s.Add(vo4);
                }
            }

            return vo4s;
        }

        /// <summary>
        /// Selects by the device-level CobraNetOutputEnabled flag alone, keeping world order;
        /// channel zones are not checked here.
        /// </summary>
        public List<VO4> GetCobraNetOutputEnabledVO4s(World world)
        {
            List<VO4> vo4s = new List<VO4>();
            foreach (VO4 vo4 in world.VO4s)
            {
                if (vo4.CobraNetOutputEnabled)
                {
                    vo4s.Add(vo4);
                }
            }

            return vo4s;
        }


        public List<DeviceAudioOutputChannel> GetLocalCobraNetInputEnabledOutputChannels(VO4 vo4)
        {
            List<DeviceAudioOutputChannel> localCNETVO4OutputChannels = new List<DeviceAudioOutputChannel>();
            foreach (DeviceAudioOutputChannel outputChannel in vo4.OutputChannels)
            {
                // A channel counts only when its local CobraNet input flag is set and it has a
                // Zone, so a flagged channel with no zone is left out.
                if ( outputChannel.LocalCobraNetInputEnabled && (outputChannel.Zone != null))
                {
                    localCNETVO4OutputChannels.Add(outputChannel);
                }
            }
            return localCNETVO4OutputChannels;
        }

        public List<DeviceAudioOutputChannel> GetActiveOutputChannelsForCobraNetOutput(VO4 vo4)
        {
            List<DeviceAudioOutputChannel> vo4OutputChannels = new List<DeviceAudioOutputChannel>();
            // When the device's CobraNet output is off, the returned list is empty even if
            // channels have zones.
            if (vo4.CobraNetOutputEnabled)
            {
                // if VO4 CobraNet output enabled, all active output channels are used
                foreach (DeviceAudioOutputChannel outputChannel in vo4.OutputChannels)
                {
                    if (outputChannel.Zone != null)
                    {
                        vo4OutputChannels.Add(outputChannel);
                    }
                }
            }
            return vo4OutputChannels;
        }


        /// <summary>
        /// Counts channels with a Zone without checking CobraNetOutputEnabled. With zones on
        /// channels 1 and 3 the result is 2, even when GetActiveOutputChannelsForCobraNetOutput
        /// returns an empty list because output is off.
        /// </summary>
        public byte GetNumberOfActiveChannelsInCobraNetOutput(VO4 vo4)
        {
            byte vo4ActiveOutputChannelCount = 0;  
            foreach (DeviceAudioOutputChannel outputChannel in vo4.OutputChannels)
            {
                if (outputChannel.Zone != null)
                {
                    vo4ActiveOutputChannelCount++;
                }
            }

            return vo4ActiveOutputChannelCount;
        }
    }
}
