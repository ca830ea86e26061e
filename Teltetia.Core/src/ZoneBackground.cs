/*
 * Tracks the audio input channels assigned to a zone as background sources. The collection's
 * factory picks a wrapper type from the channel's concrete class. The collection keeps its entries
 * sorted by bundle and bundle channel. The local-device wrapper stores a DeviceAudioInputChannel
 * and exposes it through the shared AudioInputChannel property.
 */
using System;
using Teltetia.Resource;
using System.Xml.Serialization;
using Teltetia.Framework;

namespace Teltetia.Core
{
    /// <summary>
    /// A zone background source entity collection. This is used
    /// to track audio input channels assigned to a zone as a backgound sources
    /// </summary>
    [Serializable]
    public class ZoneBackgroundChannelCollection : SortedBaseList<ZoneBackgroundSourceEntity>
    {
        /// <summary>
        /// Returns a ZoneBackgroundChannelFromTeltetia for a DeviceAudioInputChannel and a
        /// ZoneBackgroundChannelFromCobraNet for a CobraNetAudioInputBundleChannel. It returns null
        /// for any other type or a null channel. The new entry is not added to any collection.
        /// </summary>
        public static ZoneBackgroundSourceEntity CreateZoneBackgroundSourceEntity(IAudioInputChannel channel)
        {
            DeviceAudioInputChannel inputChannel = channel as DeviceAudioInputChannel;

            if (inputChannel != null)
            {
                ZoneBackgroundChannelFromTeltetia zoneBackgroundChannel = new ZoneBackgroundChannelFromTeltetia();
                zoneBackgroundChannel.BackgroundChannel = inputChannel;
                return zoneBackgroundChannel;
            }

            CobraNetAudioInputBundleChannel cobraNetChannel = channel as CobraNetAudioInputBundleChannel;

            if (cobraNetChannel != null)
            {
                ZoneBackgroundChannelFromCobraNet zoneBackgroundChannel = new ZoneBackgroundChannelFromCobraNet();
                zoneBackgroundChannel.BackgroundChannel = cobraNetChannel;
                return zoneBackgroundChannel;
            }

            return null;
        }

        /// <summary>
        /// The == on interface-typed values checks whether both refer to the same channel object,
        /// not whether two channels are equal.
        /// </summary>
        public bool Contains(IAudioInputChannel channel)
        {
            foreach (ZoneBackgroundSourceEntity channelEntity in this)
            {
                if (channelEntity.AudioInputChannel == channel)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The sort key is Bundle * 10 + BundleChannel: bundle 2 channel 3 gives 23 and sorts
        /// before bundle 3 channel 0 at 30.
        /// </summary>
        protected override int Compare(ZoneBackgroundSourceEntity a, ZoneBackgroundSourceEntity b)
        {
            int indexA = a.AudioInputChannel.Bundle * 10 + a.AudioInputChannel.BundleChannel;
            int indexB = b.AudioInputChannel.Bundle * 10 + b.AudioInputChannel.BundleChannel;

            return indexA - indexB;
        }
    }

    /// <summary>
    /// Represents a zone background entity sourced from a local node analogue channel
    /// </summary>
    [Serializable]
    public class ZoneBackgroundChannelFromTeltetia : ZoneBackgroundSourceEntity
    {
        private DeviceAudioInputChannel backgroundChannel;

        public DeviceAudioInputChannel BackgroundChannel
        {
            get
            {
                return this.backgroundChannel;
            }
            set
            {
                this.backgroundChannel = value;
            }
        }

        /// <summary>
        /// Returns the primary key of the background channel
        /// </summary>
        public override int AudioInputChannelPrimaryKey => BackgroundChannel.PrimaryKey;

        public override IAudioInputChannel AudioInputChannel
        {
            get
            {
                return BackgroundChannel;
            }
            set
            {
                // A channel of any other type is stored as null, because the as cast yields null.
                BackgroundChannel = value as DeviceAudioInputChannel;
            }
        }

        public ZoneBackgroundChannelFromTeltetia()
            : base()
        {
        }

        public ZoneBackgroundChannelFromTeltetia(DeviceAudioInputChannel inputChannel)
            : base()
        {
            BackgroundChannel = inputChannel;
        }
    }
}
