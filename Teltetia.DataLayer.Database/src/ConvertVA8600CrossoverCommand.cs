/*
 * Rearranges the crossover phase-reverse flags on every VA8600 output channel so that the reversal
 * sits on an enabled crossover where there is one, and flags the configuration as changed if any
 * channel was altered.
 */
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
    internal class ConvertVA8600CrossoverCommand : BaseCommand
    {
        public override void Execute()
        {
            bool configChanged = false;
            foreach (World world in Universe.Worlds)
            {
                foreach (NetworkedAmplifierProcessor device in world.VA8600s)
                {
                    foreach (DeviceAudioOutputChannel channel in device.OutputChannels)
                    {
                        // When the high side is reversed, an enabled low crossover takes the
                        // reversal. Otherwise the reversal is cleared if the high crossover is
                        // disabled, and kept if it is enabled.
                        if (channel.CrossOverHigh.CrossoverPhaseReverse)
                        {
                            if (channel.CrossOverLow.CrossoverEnabled)
                            {
                                channel.CrossOverLow.CrossoverPhaseReverse = true;
                                channel.CrossOverHigh.CrossoverPhaseReverse = false;
                                configChanged = true;
                            }
                            else if (!channel.CrossOverHigh.CrossoverEnabled)
                            {
                                // wasn't doing anything anyway
                                channel.CrossOverHigh.CrossoverPhaseReverse = false;
                                configChanged = true;
                            }
                        }
                        else if (!channel.CrossOverLow.CrossoverEnabled && channel.CrossOverLow.CrossoverPhaseReverse)
                        {
                            if (channel.CrossOverHigh.CrossoverEnabled)
                            {
                                channel.CrossOverHigh.CrossoverPhaseReverse = true;
                                channel.CrossOverLow.CrossoverPhaseReverse = false;
                                configChanged = true;
                            }
                        }
                    } // channels
                } // VA8600s
            } // worlds
            
            if (configChanged)
            {
                Universe.ConfigChangeMade = true;
            }
        }
    }
}
