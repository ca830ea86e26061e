/*
 * Upgrade step that switches bundle allocation to the legacy algorithm, then sets the bundle index
 * on each VI8-input transmitter of every world's non-Teltetia CobraNet devices. Each index comes
 * from the bundle number stored in that transmitter's assignment row. If any index was set, it
 * flags the universe configuration as changed and notifies the config server.
 */
using System;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
    internal class AllocateBundleIndexesForCobraNetTransmittersTransmittingToVI8InputChannels : BaseCommand
    {
        /// <summary>
        /// Stored bundle numbers are measured as an offset from this base before being reduced to
        /// an index.
        /// </summary>
        private const ushort VI8BaseBundleIn1p6 = 41875;
        /// <summary>
        /// Modulus for the offset, so every derived index falls in 0 to 3.
        /// </summary>
        private const ushort VI8BundlesAllocatedForAudioReception = 4;

        public override void Execute()
        {
            bool configChanged = false;

            // The allocation algorithm is set before any transmitter is processed.
            BundleAllocation.ChangeAllocationAlgorithm(BundleAllocation.AllocationAlgorithms.LegacyTeltetia1p6);

            // Iterate through all the loaded worlds looking for any CobraNet devices that have transmitters configured to transmit to VI8s
            foreach (World world in Universe.Worlds)
            {
                // foreach casts each element, so every entry in NonTeltetiaDevices must be a
                // NonTeltetiaCobraNetDevice or the loop throws InvalidCastException.
                foreach (NonTeltetiaCobraNetDevice cobraNetDevice in world.NonTeltetiaDevices)
                {
                    foreach (CobraNetTransmitter cobraNetTransmitter in cobraNetDevice.Transmitters)
                    {
                        if (cobraNetTransmitter.Type == CobraNetTransmitterType.VI8CobraNetInput)
                        {
                            TransmitterForVI8CobraNetInput transmitters = cobraNetTransmitter.Assignment as TransmitterForVI8CobraNetInput;

                            // Only the first row returned for the transmitter's key is used; a
                            // transmitter with no row keeps its current index.
                            using (System.Data.SqlServerCe.SqlCeDataReader reader = CobraNetTransmitterAssignmentDA.List(cobraNetTransmitter.PrimaryKey))
                            {
                                if (reader.Read())
                                {
                                    // The column is read as Int32; Convert.ToUInt16 throws
                                    // OverflowException for values outside 0 to 65535.
                                    ushort bundle = Convert.ToUInt16(reader.GetInt32(reader.GetOrdinal("Bundle")));

                                    // Example: a bundle six above the base gives an offset of 6,
                                    // and 6 % 4 = 2, so the index becomes 2.
                                    transmitters.BundleIndex = (byte)((bundle - VI8BaseBundleIn1p6) % VI8BundlesAllocatedForAudioReception);

                                    configChanged = true;
                                }
                            }
                        }
                    }
                }
            }

            // The server is notified only when at least one assignment row was found.
            if (configChanged)
            {
                // Config has changed so update server
                Universe.ConfigChangeMade = true;
                ConfigServerService.ConfigChangeMade();
            }
        }
    }
}
