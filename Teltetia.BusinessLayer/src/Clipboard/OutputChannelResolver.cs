using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Resolves an output channel's zone and emergency zone, then puts the ELD settings back into a
    /// state the device supports.
    /// </summary>
    public class OutputChannelResolver : DeviceEntityResolver<DeviceAudioOutputChannel>
    {
        static ZoneResolver zoneResolver = new ZoneResolver();
        static EmergencyZoneResolver emergencyZoneResolver = new EmergencyZoneResolver();

        public override void Resolve(DeviceAudioOutputChannel item, HardwareDevice hardwareDevice)
        {
            base.Resolve(item, hardwareDevice);

            if (item.Zone != null)
            {
                item.Zone = zoneResolver.Resolve(item.Zone, hardwareDevice.World);
            }

            if (item.EmergencyZone != null)
            {
                item.EmergencyZone = emergencyZoneResolver.Resolve(item.EmergencyZone, hardwareDevice.World);
            }

            foreach (ELD eld in item.ELDs)
            {
                // Points each ELD back at this channel after it has been copied.
                eld.OutputChannel = item;
            }

            // We need to reset the eld if it is not supported:
            if (!ELDDefaultAndLimits.GetSupportedELDType(hardwareDevice.DeviceType).Contains(item.ELDType))
            {
                SetBackELD(item);
            }

            // A channel with neither a zone nor an emergency zone has impedance monitoring
            // switched off and its ELDs reset.
            if (item.Zone == null && item.EmergencyZone == null)
            {
                item.ImpedanceMonitoringData.EnableMonitoring = false;
                SetBackELD(item);
            }
        }

        /// <summary>
        /// Returns the channel to no ELD monitoring, as SetELDDefault starts a new amplifier
        /// channel, and keeps EldCount at 0 so it matches the empty list.
        /// </summary>
        void SetBackELD(DeviceAudioOutputChannel channel)
        {
            channel.ELDType = ELDType.None;
            channel.EldCount = 0;
            channel.ELDs.Clear();
        }
    }
}
