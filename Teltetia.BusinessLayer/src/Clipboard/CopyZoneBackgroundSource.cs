/*
 * Copies zone background sources in two ways. The list overload rebuilds a target list by looking
 * each source channel up in a World, so the new entries point at that world's channel objects.
 * Device channels are looked up by device type, id and channel number, and CobraNet channels by
 * bundle and bundle channel. The single-entry overload instead copies the channel object itself
 * through one of two reused channel copiers.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyZoneBackgroundSource
    {
        /// <summary>
        /// These two copiers are used only by the single-entry Copy.
        /// </summary>
        private CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;
        private CopyCobranetAudioInputChannel copyCobranetAudioInputChannel;

        public CopyZoneBackgroundSource() : base()
        {
            copyCobranetAudioInputChannel = new CopyCobranetAudioInputChannel();
            copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();
        }


        /// <summary>
        /// Entries whose channel is neither a DeviceAudioInputChannel nor a
        /// CobraNetAudioInputBundleChannel are skipped, so the target can end up shorter than the
        /// source.
        /// </summary>
        public void Copy(SortedBaseList<ZoneBackgroundSourceEntity> source, SortedBaseList<ZoneBackgroundSourceEntity> target, World world)
        {
            // BeginUpdate, together with EndUpdate(true) in the finally block, brackets the clear
            // and refill, so the update is closed even if a lookup throws.
            target.BeginUpdate();
            try
            {
                target.Clear();
                foreach (ZoneBackgroundSourceEntity sourceSource in source)
                {
                    DeviceAudioInputChannel deviceSource = sourceSource.AudioInputChannel as DeviceAudioInputChannel;
                    if (deviceSource != null)
                    {
                        ZoneBackgroundChannelFromTeltetia copySource = new ZoneBackgroundChannelFromTeltetia();
                        // The new entry gets whatever the world returns for this device type,
                        // device id and channel number; the source's channel object is not reused.
                        DeviceAudioInputChannel sourceSystemAudioInputChannel = world.FindAudioInputChannel(deviceSource.HardwareDevice.DeviceType, deviceSource.HardwareDevice.Id, (int)deviceSource.ChannelNumber);
                        copySource.BackgroundChannel = sourceSystemAudioInputChannel;
                        target.Add(copySource);
                    }
                    else
                    {
                        // CobraNet entries are matched by bundle and bundle channel instead, again
                        // through the world.
                        CobraNetAudioInputBundleChannel cobraNetSource = sourceSource.AudioInputChannel as CobraNetAudioInputBundleChannel;
                        if (cobraNetSource != null)
                        {
                            ZoneBackgroundChannelFromCobraNet copySource = new ZoneBackgroundChannelFromCobraNet();
                            IAudioInputChannel sourceCobraNetAudioInputChannel = world.FindAudioInputChannelByBundle(cobraNetSource.Bundle, cobraNetSource.BundleChannel);
                            copySource.AudioInputChannel = sourceCobraNetAudioInputChannel;
                            target.Add(copySource);
                        }

                    }
                }
            }
            finally
            {
                target.EndUpdate(true);
            }
        }

        /// <summary>
        /// Unlike the list overload, this makes no world lookup. A channel of any other type leaves
        /// target.AudioInputChannel unchanged.
        /// </summary>
        public void Copy(ZoneBackgroundSourceEntity source, ZoneBackgroundSourceEntity target)
        {
            DeviceAudioInputChannel deviceSource = source.AudioInputChannel as DeviceAudioInputChannel;
            if (deviceSource != null)
            {
                target.AudioInputChannel = copyDeviceAudioInputChannel.Copy(deviceSource, null) as IAudioInputChannel;
            }
            else
            {
                CobraNetAudioInputBundleChannel cobraNetSource = source.AudioInputChannel as CobraNetAudioInputBundleChannel;
                if (cobraNetSource != null)
                {
                    target.AudioInputChannel = copyCobranetAudioInputChannel.Copy(cobraNetSource) as IAudioInputChannel;
                }
            }
        }
    }
}
