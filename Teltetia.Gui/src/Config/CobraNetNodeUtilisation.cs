/*
 * Pairs a device with its audio resource utilisation and, at construction, derives the worst-case
 * DSP clock-cycle utilisation from it through a static CobraNet network-usage computation; all
 * three values are then exposed read-only.
 */
using Teltetia.Core;
using Teltetia.Network;

namespace Teltetia.Gui.Config
{
        internal class CobraNetNodeUtilisation
        {
            private readonly WorldEntity device;
            private CobraNetDeviceAudioResourceUtilisation audioResourceUtilisation;
            private CobraNetDSPUtilisation cobraNetDSPUtilisation;
            
            public CobraNetNodeUtilisation(WorldEntity device, CobraNetDeviceAudioResourceUtilisation audioResourceUtilisation)
            {
                 this.device = device;
                 this.audioResourceUtilisation = audioResourceUtilisation;

                 // Must run after the field assignment above, because the calculation reads the
                 // AudioResourceUtilisation property, which would still be null before it.
                 CalculateCobraNetDeviceAudioResourceUtilisation();
            }

            public WorldEntity Device
            {
                get
                {
                    return device;
                }
            }

            public CobraNetDeviceAudioResourceUtilisation AudioResourceUtilisation
            {
                get
                {
                    return audioResourceUtilisation;
                }
            }

            public CobraNetDSPUtilisation CobraNetDSPUtilisation
            {
                get
                {
                    return cobraNetDSPUtilisation;
                }
            }

            /// <summary>
            /// Only the constructor calls this, so the DSP figure is computed once per instance and
            /// never refreshed.
            /// </summary>
            private void CalculateCobraNetDeviceAudioResourceUtilisation()
            {
                cobraNetDSPUtilisation = TeltetiaCobraNetNetworkUsage.ComputeWorstCaseCobraNetDSPClockCyclesRequiredByCobraNetDevice(AudioResourceUtilisation);
            }
        }

    
}
