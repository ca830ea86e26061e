/*
 * For every VA8600 device with ELD fault failover on, sets each output channel's page-active relay
 * priority to 1, turns failover off and flags the configuration as changed.
 */
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
    internal class ConvertPARMAndEldCommand : BaseCommand
    {
        public override void Execute()
        {
            bool updated = false;
            foreach (World world in Universe.Worlds)
            {
                
                foreach (NetworkedAmplifierProcessor device in world.VA8600s)
                {
                    if (device.ELDFaultTriggersFailover)
                    {
                        foreach (var channel in device.OutputChannels)
                        {
                            channel.PageActiveRelayPriority = 1;
                        }

                        // With the flag cleared, a second run finds nothing left to convert.
                        device.ELDFaultTriggersFailover = false;
                        updated = true;
                    }
                    
                }

            }

            if (updated)
            {
                Universe.ConfigChangeMade = true;
            }
            
        }
    }
}
