using System.Collections.Generic;
using Teltetia.Network.Protocols;

namespace Teltetia.Network
{
    /// <summary>
    /// Respresents an abstraction of an audio bundle whether it is a RX, TX or duplex bundle.  Added
    /// for the network traffic computation
    /// </summary>
    public class AudioBundle
    {
        public const int MaximumBundleTransmittersPerDevice = 4;
        public const int MaximumBundleReceiversPerDevice = 8;

        // CobraNet bundle types
        private readonly CobraNetBundleTypes bundleType;
        // Indicates whether this is an always active bundle (because the crosspoint manager can configure VI-x to always listen to a bundle)
        private readonly bool bundleIsAlwaysActive;
        // The number of active bundle channels (per CobraNet's definition [i.e. with silence suppression])
        private readonly int numberOfAlwaysActiveBundleChannels;
        // The number of worst case active bundle channels (per CobraNet's definition [i.e cross-card crosspointing to non-always active outputs])
        private readonly int numberOfWorstCaseActiveBundleChannels;
        // The number of bundle channels in the audio bundle in question
        private readonly int numberOfBundleChannelsInBundle;
        // Indicates the maximum multi-unicast targets
        private readonly int maximumMultiUnicastReceivers;

        /// <summary>
        /// Three counts are kept: channels that are always active, channels active in the worst
        /// case and channels the bundle carries. Traffic estimates can use whichever bound they
        /// need.
        /// </summary>
        public AudioBundle(CobraNetBundleTypes bundleType, bool bundleIsAlwaysActive, int numerOfAlwaysActiveBundleChannels, int numberOfWorstCaseActiveBundleChannels, int numberOfBundleChannelsInBundle)
        {
            this.bundleType = bundleType;
            this.bundleIsAlwaysActive = bundleIsAlwaysActive;
            this.numberOfBundleChannelsInBundle = numberOfBundleChannelsInBundle;
            this.numberOfAlwaysActiveBundleChannels = numerOfAlwaysActiveBundleChannels;
            this.numberOfWorstCaseActiveBundleChannels = numberOfWorstCaseActiveBundleChannels;
        }

        /// <summary>
        /// For a fully active bundle, all three channel counts are equal.
        /// </summary>
        public AudioBundle(CobraNetBundleTypes bundleType, bool bundleIsAlwaysActive, int numberOfActiveBundleChannels)
        {
            this.bundleType = bundleType;
            this.bundleIsAlwaysActive = bundleIsAlwaysActive;
            this.numberOfBundleChannelsInBundle = numberOfActiveBundleChannels;
            this.numberOfAlwaysActiveBundleChannels = numberOfActiveBundleChannels;
            this.numberOfWorstCaseActiveBundleChannels = numberOfActiveBundleChannels;
        }

        /// <summary>
        /// Multi-unicast bundles are never always-active and use one active count for both the
        /// always-active and worst-case figures.
        /// </summary>
        public AudioBundle(int numberOfActiveBundleChannels, int numberOfBundleChannelsInBundle, int maximumMultiUnicastReceivers)
            : this(CobraNetBundleTypes.MultiUnicast, false, numberOfActiveBundleChannels, numberOfActiveBundleChannels, numberOfBundleChannelsInBundle)
        {
            // Only this constructor sets the receiver count; for the other bundle types it stays
            // zero.
            this.maximumMultiUnicastReceivers = maximumMultiUnicastReceivers;
        }

        /// <summary>
        /// Gets the bundle type for this audio bundle
        /// </summary>
        public CobraNetBundleTypes BundleType
        {
            get { return this.bundleType; }
        }

        /// <summary>
        /// Gets whether this bundle is an always-active bundle
        /// </summary>
        public bool BundleIsAlwaysActive
        {
            get { return this.bundleIsAlwaysActive; }
        }

        /// <summary>
        /// Gets the number of worst case active bundle channels 
        /// </summary>
        public int NumberOfWorstCaseActiveBundleChannels
        {
            get { return this.numberOfWorstCaseActiveBundleChannels; }
        }

        /// <summary>
        /// Gets the number of always-active bundle channels
        /// </summary>
        public int NumberOfAlwaysActiveBundleChannels
        {
            get { return this.numberOfAlwaysActiveBundleChannels; }
        }

        /// <summary>
        /// Gets the number of bundle channels in the bundle
        /// </summary>
        public int NumberOfBundleChannelsInBundle
        {
            get { return this.numberOfBundleChannelsInBundle; }
        }

        /// <summary>
        /// Gets the number of multi-unicast receivers if applicable
        /// </summary>
        public int MaximumMultiUnicastReceivers
        {
            get { return this.maximumMultiUnicastReceivers; }
        }

        /// <summary>
        /// Returns null for an empty list; on ties the earlier bundle wins.
        /// </summary>
        public static AudioBundle GetBiggestAudioBundle(List<AudioBundle> audioBundlesToCompare)
        {
            AudioBundle biggestAudioBundle = null;
            foreach (AudioBundle bundleToCompare in audioBundlesToCompare)
            {
                if (biggestAudioBundle == null)
                {
                    biggestAudioBundle = bundleToCompare;
                }
                else
                {
                    biggestAudioBundle = AudioBundle.GetBiggestAudioBundle(biggestAudioBundle, bundleToCompare);
                }
            }
            return biggestAudioBundle;
        }

        /// <summary>
        /// Size is judged only by worst-case active channels; a null argument yields the other one,
        /// and equal sizes favour x.
        /// </summary>
        public static AudioBundle GetBiggestAudioBundle(AudioBundle x, AudioBundle y)
        {
            if ((x == null) || (y == null))
            {
                if ((x == null) && (y == null))
                {
                    return null;
                }
                else if (y == null)
                {
                    return x;
                }
                else
                {
                    return y;
                }
            }
            else if (x.NumberOfWorstCaseActiveBundleChannels >= y.NumberOfWorstCaseActiveBundleChannels)
            {
                return x;
            }
            else
            {
                return y;
            }
        }

        /// <summary>
        /// Counts print as always-active:worst-case:total, with the receiver count added for
        /// multi-unicast.
        /// </summary>
        public override string ToString()
        {
            switch (this.BundleType)
            {
                case CobraNetBundleTypes.Multicast:
                    return this.BundleType.ToString() + " Always Active: " + this.BundleIsAlwaysActive.ToString() + " " + this.NumberOfAlwaysActiveBundleChannels.ToString() + ":" + this.NumberOfWorstCaseActiveBundleChannels.ToString() + ":" + this.NumberOfBundleChannelsInBundle.ToString();
                case CobraNetBundleTypes.MultiUnicast:
                    return this.BundleType.ToString() + " " + this.NumberOfAlwaysActiveBundleChannels.ToString() + ":" + this.NumberOfWorstCaseActiveBundleChannels.ToString() + ":" + this.NumberOfBundleChannelsInBundle.ToString() + " x " + this.MaximumMultiUnicastReceivers.ToString();
                case CobraNetBundleTypes.Unicast:
                default:
                    return this.BundleType.ToString() + " " + this.NumberOfAlwaysActiveBundleChannels.ToString() + ":" + this.NumberOfWorstCaseActiveBundleChannels.ToString() + ":" + this.NumberOfBundleChannelsInBundle.ToString();
            }
        }
    }
}
