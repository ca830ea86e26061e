using System;

namespace Teltetia.Core
{
    [Serializable]
    public class BackgroundEventSourceZoneXmlProxy
    {
        private byte zone;
        private ushort bundle;
        private byte bundleChannel;

        public BackgroundEventSourceZoneXmlProxy()
        {
            // Nothing to do here.
        }

        /// <summary>
        /// Like IsTheSameAs, this throws when Zone is null; a missing BackgroundSourceChannel is saved as Bundle 0 and BundleChannel 0.
        /// </summary>
        public BackgroundEventSourceZoneXmlProxy(BackgroundEventSourceZone besza)
        {
            Zone = besza.Zone.Id;

            if (besza.BackgroundSourceChannel != null)
            {
                Bundle = besza.BackgroundSourceChannel.Bundle;
                BundleChannel = besza.BackgroundSourceChannel.BundleChannel;
            }
        }

        public byte Zone
        {
            get { return zone; }
            set { zone = value; }
        }

        public ushort Bundle
        {
            get { return bundle; }
            set { bundle = value; }
        }

        public byte BundleChannel
        {
            get { return bundleChannel; }
            set { bundleChannel = value; }
        }

        public bool IsTheSameAs(BackgroundEventSourceZone besza)
        {
            // Zone must not be null here; only the channel has a null path.
            if (Zone != besza.Zone.Id)
                return false;

            // A missing channel matches only a saved Bundle 0 and BundleChannel 0, which is how a
            // zone with no source channel is represented.
            if (besza.BackgroundSourceChannel != null)
            {
                // Pre v1.7 files could have some zones with zero source channels so need this check
                if (besza.BackgroundSourceChannel.Bundle != this.Bundle)
                    return false;

                if (besza.BackgroundSourceChannel.BundleChannel != this.BundleChannel)
                    return false;
            }
            else
            {
                // Pre v1.7 files could have some zones with zero source channels so need this check
                if (this.Bundle != 0)
                    return false;

                if (this.BundleChannel != 0)
                    return false;
            }

            return true;
        }
    }
}
