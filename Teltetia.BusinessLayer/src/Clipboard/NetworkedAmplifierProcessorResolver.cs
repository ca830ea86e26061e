/*
 * Re-links failover pairs in a World: each processor with a Secondary is paired, through
 * NetworkedAmplifierProcessorManager, with the world's processor carrying the secondary's device
 * type id.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public static class NetworkedAmplifierProcessorResolver
    {
        #region Static Methods

        public static void ResolveFailover<T>(List<T> networkedAmplifierProcessors, World world) where T : NetworkedAmplifierProcessor
        {
            foreach (T processor in networkedAmplifierProcessors)
            {
                NetworkedAmplifierProcessor networkedAmplifierProcessor = processor;
                if (networkedAmplifierProcessor.Secondary != null)
                {
                    // The cast to T throws if the processor found is of another type.
                    T newNetworkedAmplifierProcessor =
                        (T)world.FindNetworkedAmplifierProcessorByDeviceTypeId(networkedAmplifierProcessor.Secondary.GetDeviceTypeId());
                    NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair(networkedAmplifierProcessor, newNetworkedAmplifierProcessor);
                }
            }
        }

        #endregion
    }
}
