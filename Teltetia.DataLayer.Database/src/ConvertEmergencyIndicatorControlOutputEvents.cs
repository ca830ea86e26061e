/*
 * For every world, finds an LSI flagged as master and points each emergency-indicator logic event
 * on the control outputs of its VI6, VI8, VO4, VO4e and GPIO1 devices at that LSI. A world with no
 * master LSI is left unchanged. This step does not set the config-changed flag or notify the
 * config server.
 */
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
    internal class ConvertEmergencyIndicatorControlOutputEvents : BaseCommand
    {
        public override void Execute()
        {
            // Iterate through all the loaded worlds
            foreach (World world in Universe.Worlds)
            {
                // Locate the world's LSI master
                LSI lsiMaster = null;

                // The loop does not stop at the first match, so if several LSIs are flagged as
                // master, the last one in the list is used.
                foreach (LSI lsi in world.LSIs)
                {
                    if (lsi.IsMaster)
                    {
                        lsiMaster = lsi;
                    }
                }

                // Should have a master LSI otherwise this code won't work
                if (lsiMaster != null)
                {
                    // Device types not listed in these loops keep their current emergency-event
                    // LSI.
                    foreach (VI6 deviceVi6 in world.VI6s)
                    {
                        ConvertControlOutputList(deviceVi6.ControlOutputs, lsiMaster);
                    }

                    foreach (VI8 deviceVi8 in world.VI8s)
                    {
                        ConvertControlOutputList(deviceVi8.ControlOutputs, lsiMaster);
                    }

                    foreach (VO4 deviceVo4 in world.VO4s)
                    {
                        ConvertControlOutputList(deviceVo4.ControlOutputs, lsiMaster);
                    }

                    foreach (VO4e deviceVo4e in world.VO4es)
                    {
                        ConvertControlOutputList(deviceVo4e.ControlOutputs, lsiMaster);
                    }

                    foreach (GPIO1 deviceGpio1 in world.GPIO1s)
                    {
                        ConvertControlOutputList(deviceGpio1.ControlOutputs, lsiMaster);
                    }
                }
            }
        }

        private void ConvertControlOutputList(BaseList<DeviceControlOutput> outputs, LSI master)
        {
            foreach (DeviceControlOutput controlOutput in outputs)
            {
                // An output is changed only if its event type is EmergencyIndicator and its
                // LogicEvent really is an EmergencyIndicatorLogicEvent; the as cast yields null
                // otherwise, and that output is skipped.
                if (controlOutput.LogicEventType == LogicOutputEventType.EmergencyIndicator)
                {
                    EmergencyIndicatorLogicEvent emergencyEvent = controlOutput.LogicEvent as EmergencyIndicatorLogicEvent;

                    if (emergencyEvent != null)
                    {
                        emergencyEvent.LSI = master;
                    }
                }
            }
        }
    }
}
