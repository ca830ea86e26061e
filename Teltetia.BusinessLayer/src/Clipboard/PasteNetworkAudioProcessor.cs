using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Pastes the settings of source network audio processor to a target network audio processor
    /// </summary>
    /// <typeparam name="T">type of network audio processor</typeparam>
    public class PasteNetworkAudioProcessor<T> : PasteHardwareDevice<T> where T : NetworkedAmplifierProcessor
    {

        // Attributes
        private CopyDeviceAudioOutputChannel copyDeviceAudioOutputChannel;
        /// <summary>
        /// Re-links each pasted output channel to the target device after copying.
        /// </summary>
        private readonly OutputChannelResolver outputChannelResolver;
            
        /// <summary>
        /// PasteNetworkAudioProcessor constructor
        /// </summary>
        /// <param name="deviceManager">device manager</param>
        /// <param name="pasteContexts">context containing which aspects to copy</param>
        protected PasteNetworkAudioProcessor(IDeviceManager<T> deviceManager, PasteContexts pasteContexts)
            : base(deviceManager, pasteContexts)
        {
            this.copyDeviceAudioOutputChannel = new CopyDeviceAudioOutputChannel();
            this.outputChannelResolver = new OutputChannelResolver();
        }

        /// <summary>
        /// PasteNetworkAudioProcessor constructor
        /// </summary>
        /// <param name="deviceManager">device manager</param>
        protected PasteNetworkAudioProcessor(IDeviceManager<T> deviceManager)
            : this(deviceManager, PasteContexts.ConfigurationSettings | PasteContexts.AudioAndLiveControl)
        {
        }

        /// <summary>
        /// Pastes from a list of source items to the target item retaining the ids
        /// </summary>
        /// <param name="sourceItems">list of source items</param>
        /// <param name="targetItems">list of target items</param>
        /// <param name="world">target world</param>
        public void PasteWithId(List<T> sourceItems, List<T> targetItems, World world)
        {
            // Pasted devices keep their source ids instead of receiving new ones.
            foreach (var deviceEntry in sourceItems)
            {
                var device = this.CopySource(deviceEntry);

                device.World = world;
                // The id is set before the device joins the world, so the world sees the preserved
                // id on entry.
                Managers.IdManager.ChangeId(this, device, deviceEntry.Id);
                this.outputChannelResolver.Resolve(device.OutputChannels, device);

                // The secondary link is detached while adding so AddExistingDeviceToWorld does not
                // act on the pair, then restored; the failover pair is repaired once every device
                // exists.
                T secondary = (T)device.Secondary;
                device.Secondary = null;
                this.DeviceManager.AddExistingDeviceToWorld(world, device);

                device.Secondary = secondary;
            }
            // Failover is resolved only after the loop, because a primary's partner may appear
            // later in the source list.
            NetworkedAmplifierProcessorResolver.ResolveFailover(targetItems, world);
        }

        /// <summary>
        /// Paste network audio processor configuration settings.
        /// </summary>
        /// <param name="source">source network audio processor</param>
        /// <param name="target">target network audio processor</param>
        /// <param name="isPasteSpecial">Flag indicating that paste is a Paste Special</param>
        protected override void PasteConfigurationSettings(T source, T target, bool isPasteSpecial)
        {
            // A target already in a failover pair keeps its partner: settings copy onto each half
            // and no new secondary is created.
            if (target.Secondary != null)
            {
                this.PasteConfiguration(source, target, false);
                if (source.Secondary != null)
                {
                    // Both casts assume the secondaries are of the same type T as their primaries.
                    this.PasteConfiguration((T)source.Secondary, (T)target.Secondary, false);
                }
            }
            else
            {
                // An unpaired target may gain a new secondary copied from the source's.
                this.PasteConfiguration(source, target, true);
            }
        }

        /// <summary>
        /// Paste network audio processor Audio and Live Control settings.
        /// </summary>
        /// <param name="source">source network audio processor</param>
        /// <param name="target">target network audio processor</param>
        protected override void PasteAudioAndLiveControlSettings(T source, T target)
        {
            // Indexes the target by the source's count, so the target must have at least as many
            // output channels.
            for (int i = 0; i < source.OutputChannels.Count; i++)
            {
                bool isSourceMultiwayChannel = NetworkedAmplifierProcessorManager.IsMultiwayChannel(source.OutputChannels[i].OutputChannelType);
                bool isTargetMultiwayChannel = NetworkedAmplifierProcessorManager.IsMultiwayChannel(target.OutputChannels[i].OutputChannelType);
                // Multiway handling applies only when both ends are multiway channels.
                bool isMultiwayChannel = isSourceMultiwayChannel && isTargetMultiwayChannel;

                this.copyDeviceAudioOutputChannel.CopyAudio(source.OutputChannels[i],
                                                            target.OutputChannels[i],
                                                            isMultiwayChannel);
                this.outputChannelResolver.Resolve(target.OutputChannels[i], target);
            }
        }
        /// <summary>
        /// Copy the source device
        /// </summary>
        /// <param name="sourceItem">source item</param>
        /// <returns>target source item</returns>
        protected virtual T CopySource(T sourceItem)
        {
            CopyNetworkedAmplifierProcessor<T> copy = new CopyNetworkedAmplifierProcessor<T>(sourceItem, this.DeviceManager);
            return (T)copy.Copy();
        }

        /// <summary>
        /// Paste configuration settings
        /// </summary>
        /// <param name="source">source item</param>
        /// <param name="target">target item</param>
        /// <param name="processSecondaryDevice">Flag indicating that the secondary device is copied as well</param>
        private void PasteConfiguration(T source, T target, bool processSecondaryDevice)
        {
            target.FailoverMode = source.FailoverMode;
            target.ELDFaultTriggersFailover = source.ELDFaultTriggersFailover;
            target.SecondaryNetworkFaultTriggersAlarm = source.SecondaryNetworkFaultTriggersAlarm;
            target.StopEmergencyMessageNoNetwork = source.StopEmergencyMessageNoNetwork;
            target.ImpedanceMonitoringFaultTriggersFailover = source.ImpedanceMonitoringFaultTriggersFailover;
            target.EnableSoftOverloadDetection = source.EnableSoftOverloadDetection;
            for (int i = 0; i < source.OutputChannels.Count; i++)
            {
                this.copyDeviceAudioOutputChannel.CopyConfig(source.OutputChannels[i], target.OutputChannels[i]);
                this.outputChannelResolver.Resolve(target.OutputChannels[i], target);
            }
            if (processSecondaryDevice)
            {
                if (source.Secondary != null)
                {
                    // When the world has no room for another device, the target ends unpaired with
                    // failover off, rather than holding a mode with no partner.
                    if (!this.DeviceManager.CanAdd(target.World))
                    {
                        target.Primary = null;
                        target.Secondary = null;
                        target.FailoverMode = Devices.AmplifierFailoverMode.Standalone;
                        return;
                    }

                    CopyNetworkedAmplifierProcessor<T> copy = new CopyNetworkedAmplifierProcessor<T>((T)source.Secondary, this.DeviceManager);
                    T copiedSource = (T)copy.Copy();
                    copiedSource.World = target.World;
                    // The new secondary gets a fresh id so it cannot collide with the source's
                    // partner.
                    copiedSource.Id = IdManager.GetNextAvailableId(copiedSource);
                    this.DeviceManager.AddExistingDeviceToWorld(target.World, copiedSource);
                    // Linking runs after the secondary is in the world.
                    NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair(target, copiedSource);
                }
            }
        }
    }
}
