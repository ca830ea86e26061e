namespace Teltetia.Network
    {
    /// <summary>
    /// Multicast bundles use 1–255 and unicast bundles use 256–0xFEFF (65279). Numbers above 0xFEFF
    /// are not given to either.
    /// </summary>
    public static class CobraNetBundle
        {
        /// <summary>
        /// The maximum number of channels that can be sent in one bundle
        /// </summary>
        public const byte MaxBundleChannelsInABundle = 8;

        /// <summary>
        /// The maximum destinations for a multi-unicast bundle
        /// </summary>
        public const byte MaxDestinationsForMultiUnicast = 4;

        /// <summary>
        /// The first bundle number that can be used for multicast bundle
        /// </summary>
        public const ushort FirstCobranetMulticastBundleNumber = 1;

        /// <summary>
        /// The last bundle number that can be used for multicast
        /// </summary>
        public const ushort LastCobranetMulticastBundleNumber = 255;

        /// <summary>
        /// The first bundle number that can be used for unicast bundles
        /// </summary>
        public const ushort FirstCobranetUnicastBundleNumber = 256;

        /// <summary>
        /// The last bundle number that can be used for unicast bundles
        /// </summary>
        public const ushort LastAvailableCobranetUnicastBundleNumber = 0xFEFF; //FF00-FFFF are used by CobraCAD and Kermit
        }

    /// <summary>
    /// The type of the bundle uses an Id to support language localisation
    /// </summary>
    public enum CobraNetBundleTypes
        {
        Unicast = 0,
        Multicast = 1,
        /// <summary>
        /// The description holds a localisation Id rather than display text.
        /// </summary>
        [System.ComponentModel.Description("IdMultiUnicast")]
        MultiUnicast = 2,
        Default = 3
        }
    }
