/*
 * Makes an independent copy of an emergency system configuration, grouped by LSI. Each LSI and
 * each of its devices is copied through CopyFactory. A chassis-failover pair is carried over once,
 * as the copied primary followed by the secondary attached to that copy. The second Copy clears
 * the target, then adds every copied device under its copied LSI.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Factories;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyEmergencySystemConfiguration
    {
        /// <summary>
        /// Returns the copied LSI paired with its copied devices. Device order follows the source,
        /// with each failover secondary placed directly after its primary.
        /// </summary>
        public KeyValuePair<LSI, List<HardwareDevice>> Copy(LSI sourceLSI, List<HardwareDevice> sourceDeviceList)
        {
            LSI lsi = (LSI)CopyFactory.Create(sourceLSI).Copy();

            List<HardwareDevice> deviceList =
                new List<HardwareDevice>();
            foreach (HardwareDevice sourceDevice in sourceDeviceList)
            {
                NetworkedAmplifierProcessor aNetworkedAmplifierProcessor = sourceDevice as NetworkedAmplifierProcessor;
                // Secondary devices of a failover pair are skipped here. The secondary attached to
                // the copied primary is added below instead, so the pair is not listed twice.
                if (aNetworkedAmplifierProcessor == null ||
                    !aNetworkedAmplifierProcessor.IsConfiguredForChassisFailover() ||
                    !aNetworkedAmplifierProcessor.IsSecondaryDeviceInChassisFailover())
                {
                    HardwareDevice hardwareDevice = CopyFactory.Create(sourceDevice).Copy();
                    deviceList.Add(hardwareDevice);
                    aNetworkedAmplifierProcessor = hardwareDevice as NetworkedAmplifierProcessor;
                    // Example: source list [A primary with secondary B, B, C] gives [A',
                    // A'.Secondary, C'].
                    if (aNetworkedAmplifierProcessor != null && aNetworkedAmplifierProcessor.IsConfiguredForChassisFailover())
                    {
                        deviceList.Add(aNetworkedAmplifierProcessor.Secondary);
                    }
                }
            }

            KeyValuePair<LSI, List<HardwareDevice>> result =
                new KeyValuePair<LSI, List<HardwareDevice>>(lsi, deviceList);
            return result;
        }

        /// <summary>
        /// Clears the target first, so the result replaces its contents rather than merging into
        /// them.
        /// </summary>
        public void Copy(EmergencySystemConfiguration source, EmergencySystemConfiguration target)
        {
            target.Clear();

            foreach(LSI lsi in source.LSIs)
            {
                KeyValuePair<LSI, List<HardwareDevice>> kv = this.Copy(lsi, source.GetDevices(lsi));
                // An LSI whose device list comes back empty gets no AddDevice call at all.
                for(int i = 0; i < kv.Value.Count; i++)
                {
                    target.AddDevice(kv.Key, kv.Value[i]);
                }
            }
        }
    }
}
