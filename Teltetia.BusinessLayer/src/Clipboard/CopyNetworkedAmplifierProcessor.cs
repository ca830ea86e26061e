/*
 * Copies the settings shared by networked amplifier processors, then their output channels. If
 * there is a secondary unit, it is copied recursively and linked back to the new primary.
 * Subclasses override CopyData and call this version to add model-specific data.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyNetworkedAmplifierProcessor<T> : CopyHardwareDevice<T> where T : NetworkedAmplifierProcessor
    {
        private CopyDeviceAudioOutputChannel copyDeviceAudioOutputChannel;

        public CopyNetworkedAmplifierProcessor(T source, Managers.IDeviceManager<T> deviceManager)
            : base(source, deviceManager)
        {
            copyDeviceAudioOutputChannel = new CopyDeviceAudioOutputChannel();
        }

        protected override void CopyData(T target)
        {
            target.FailoverMode = Source.FailoverMode;
            target.ELDFaultTriggersFailover = Source.ELDFaultTriggersFailover;
            target.SecondaryNetworkFaultTriggersAlarm = Source.SecondaryNetworkFaultTriggersAlarm;
            target.StopEmergencyMessageNoNetwork = Source.StopEmergencyMessageNoNetwork;
            target.ImpedanceMonitoringFaultTriggersFailover = Source.ImpedanceMonitoringFaultTriggersFailover;
            target.EnableSoftOverloadDetection = Source.EnableSoftOverloadDetection;

            // Passing target as the hardware device lets the copied channels belong to the new
            // device rather than the source.
            copyDeviceAudioOutputChannel.Copy(Source.OutputChannels, target.OutputChannels, target);

            // The secondary is copied with the same device manager and cast to T, so it must be of
            // the same type as the primary. The copy is then given the target's World, and its
            // Primary points back at the target, completing the two-way link.
            if (Source.Secondary != null)
            {
                var copy = new CopyNetworkedAmplifierProcessor<T>((T)Source.Secondary, DeviceManager);
                target.Secondary = (NetworkedAmplifierProcessor)copy.Copy();
                target.Secondary.World = target.World;
                target.Secondary.Primary = target;
            }
        }
    }
}
