/*
 * Re-links an audio input channel's page code and emergency page code to the World of the given
 * hardware device, after the base device-level resolution.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class InputChannelResolver : DeviceEntityResolver<DeviceAudioInputChannel>
    {
        /// <summary>
        /// Static, so every instance shares these two resolvers.
        /// </summary>
        private static PageCodeResolver pageCodeResolver = new PageCodeResolver();
        private static EmergencyPageCodeResolver emergencyPageCodeResolver = new EmergencyPageCodeResolver();

        public override void Resolve(DeviceAudioInputChannel item, HardwareDevice hardwareDevice)
        {
            base.Resolve(item, hardwareDevice);

            // Resolve Page Code
            if (item.PageCode != null)
            {
                // this entity is not saved with the world !
                item.PageCode = pageCodeResolver.Resolve(item.PageCode, hardwareDevice.World);
                if (item.PageCode != null)
                {
                    // A page code with delayed release or auto repeat enabled is removed from the
                    // channel instead of being linked.
                    if (item.PageCode.DelayedRelease || item.PageCode.AutoRepeat.Enabled)
                    {
                        item.PageCode = null;
                    }
                    else
                    {
                        // A page code using any zone from another World is dropped too; the first
                        // such zone ends the check.
                        foreach (Zone zone in item.PageCode.Zones)
                        {
                            if (zone.World != hardwareDevice.World)
                            {
                                    item.PageCode = null;
                                break;
                            }
                        }
                    }
                }
            }

            if (item.EmergencyPageCode != null)
            {
                // this entity is not saved with the world !
                item.EmergencyPageCode = emergencyPageCodeResolver.Resolve(item.EmergencyPageCode, hardwareDevice.World);
            }
        }
    }
}
