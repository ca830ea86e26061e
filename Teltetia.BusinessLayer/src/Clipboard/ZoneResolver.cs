/*
 * Maps zones into a target World by Id and re-links their category by name.
 * ResolveWithBackgroundChannelCheck also re-links the background input channels of the world's
 * zones.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class ZoneResolver : WorldEntityResolver<Zone>
    {
        protected override Zone Find(Zone item, World targetWorld)
        {
            return targetWorld.FindZoneById(item.Id);
        }

        public override Zone Resolve(Zone item, World targetWorld)
        {
            Zone targetZone = base.Resolve(item, targetWorld);
            // The category name comes from the incoming zone, not from the match.
            if (targetZone != null && item.Category != null)
            {
                targetZone.Category = targetWorld.FindZoneCategoryByName(item.Category.Name);
                // We don't need to reset it to zero, since the old zone must have ben zero. also the 0 zone does not have a world.
            }

            return targetZone;
        }

        /// <summary>
        /// Resolves the given list first, then walks every zone in the world, not only those in the
        /// list.
        /// </summary>
        public void ResolveWithBackgroundChannelCheck(SortedZoneList zones, World world)
        {
            // Resolve zones
            Resolve(zones, world, true);
            // Get all AudioInputChannelIds for the background channels and resolve them.
            foreach (Zone zone in world.Zones)
            {
                foreach (ZoneBackgroundSourceEntity backgroundSource in zone.BackgroundChannels)
                {
                    // Background sources without an input channel are left as they are.
                    if (backgroundSource.AudioInputChannel == null)
                    {
                        continue;
                    }
                    // Analog channels are found by device type, device id and channel id; any
                    // other source type by bundle and bundle channel.
                    if (backgroundSource.AudioInputChannel.SourceType == InputChannelSourceTypes.Analog)
                    {
                        backgroundSource.AudioInputChannel = world.FindAudioInputChannel(backgroundSource.AudioInputChannel.DeviceTypeId.DeviceType, backgroundSource.AudioInputChannel.DeviceTypeId.DeviceId, backgroundSource.AudioInputChannel.UniqueChannelId);
                    }
                    else
                    {
                        backgroundSource.AudioInputChannel = world.FindAudioInputChannelByBundle(backgroundSource.AudioInputChannel.Bundle, backgroundSource.AudioInputChannel.BundleChannel);
                    }
                }
            }
        }
    }
}
