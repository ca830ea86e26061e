namespace Teltetia.Network
{
    #region Using Directives


#endregion
    
    /// <summary>
    /// A <strong>BundleRequirements</strong> holds the minimum number of bundles that are required for
    /// different forms of audio transmission required in the Teltetia World.  For a given device
    /// requiring transmission of multiple forms of audio, the <strong>NumberOfBundlesRequired</strong>
    /// should be used to determine the total number of bundles required, and the individual
    /// multicast bundle and multi-unicast bundle use can be used to determine the split for each audio transmission type
    /// </summary>
    internal class BundleRequirements
    {
        /// <summary>
        /// No argument is validated, so negative counts are stored as given; every value is fixed
        /// at construction because the setters are private.
        /// </summary>
        public BundleRequirements(int numberOfMulticastBundles, int numberOfMultiUnicastBundlesForMultiCastUse, int numberOfMultiUnicastBundlesForInternalMultiUnicastUse, int numberOfMultiUnicastBundlesForExternalMultiUnicastTransmission, int numberOfMultiUnicastBundlesForExternalMultiUnicastReception, int numberOfDevicesRequiringABundle, bool bundleNumbersMustBeConsecutive)
        {
            this.numberOfMulticastBundles = numberOfMulticastBundles;
            this.numberOfMultiUnicastBundlesForMultiCastUse = numberOfMultiUnicastBundlesForMultiCastUse;
            this.numberOfMultiUnicastBundlesForInternalMultiUnicastUse = numberOfMultiUnicastBundlesForInternalMultiUnicastUse;
            this.numberOfMultiUnicastBundlesForExternalMultiUnicastTransmission = numberOfMultiUnicastBundlesForExternalMultiUnicastTransmission;
            this.numberOfMultiUnicastBundlesForExternalMultiUnicastReception = numberOfMultiUnicastBundlesForExternalMultiUnicastReception;
            this.numberOfDevicesRequiringABundle = numberOfDevicesRequiringABundle;
            this.bundleNumbersMustBeConsecutive = bundleNumbersMustBeConsecutive;
        }

        #region Public Instance Properties and Indexers

        /// <summary>
        /// Gets the number of multicast bundles that will be required on the device
        /// </summary>
        /// <value>The number of multicast bundles.</value>
        public int NumberOfMulticastBundles
        {
            get
            {
                return this.numberOfMulticastBundles;
            }
            private set
            {
                this.numberOfMulticastBundles = value;
            }
        }

        /// <summary>
        /// Gets the number of multi-unicast bundles required for Internal MultiCast Use on the device
        /// </summary>
        /// <value>The number of multi unicast bundles for internal multicast use.</value>
        public int NumberOfMultiUnicastBundlesForInternalMultiCastUse
        {
            get
            {
                // The property name says InternalMultiCastUse while the backing field omits
                // Internal; both refer to the same count.
                return this.numberOfMultiUnicastBundlesForMultiCastUse;
            }
            private set
            {
                this.numberOfMultiUnicastBundlesForMultiCastUse = value;
            }
        }

        /// <summary>
        /// Gets the number of multi-unicast bundles required for Internal MultiUnicast Tranmission on the device
        /// </summary>
        /// <value>The number of multi unicast bundles for internal multi-unicast transmission.</value>
        public int NumberOfMultiUnicastBundlesForInternalMultiUnicastUse
        {
            get
            {
                return this.numberOfMultiUnicastBundlesForInternalMultiUnicastUse;
            }
            private set
            {
                this.numberOfMultiUnicastBundlesForInternalMultiUnicastUse = value;
            }
        }

        /// <summary>
        /// Gets the number of multi-unicast bundles required for External MultiUnicast Transmission on the device
        /// </summary>
        /// <value>The number of multi unicast bundles for external multi unicast transmission.</value>
        public int NumberOfMultiUnicastBundlesForExternalMultiUnicastTransmission
        {
            get
            {
                return this.numberOfMultiUnicastBundlesForExternalMultiUnicastTransmission;
            }
            private set
            {
                this.numberOfMultiUnicastBundlesForExternalMultiUnicastTransmission = value;
            }
        }

        /// <summary>
        /// Gets the number of multi-unicast bundles required for External MultiUnicast Reception on the device
        /// </summary>
        /// <value>The number of multi unicast bundles for external multi unicast reception.</value>
        public int NumberOfMultiUnicastBundlesForExternalMultiUnicastReception
        {
            get
            {
                return this.numberOfMultiUnicastBundlesForExternalMultiUnicastReception;
            }
            private set
            {
                this.numberOfMultiUnicastBundlesForExternalMultiUnicastReception = value;
            }
        }

        /// <summary>
        /// Gets the number of devices requiring an audio bundle.  This is only used for debugging and reporting purposes.
        /// </summary>
        /// <value>The number of devices requiring a bundle.</value>
        public int NumberOfDevicesRequiringABundle
        {
            get
            {
                return this.numberOfDevicesRequiringABundle;
            }
            private set
            {
                this.numberOfDevicesRequiringABundle = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the number of bundles must be consecutive.  This must be
        /// ensured by the calling code if there are any requirements to use bundle numbers in sequential
        /// order.
        /// </summary>
        /// <value><c>true</c> if bundle numbers must be consecutive; otherwise, <c>false</c>.</value>
        public bool BundleNumbersMustBeConsecutive
        {
            get
            {
                return this.bundleNumbersMustBeConsecutive;
            }
            private set
            {
                this.bundleNumbersMustBeConsecutive = value;
            }
        }

        /// <summary>
        /// Gets the number of multi-unicast bundles for external multi unicast use.  A convenience method for
        /// building systems which need to know how many bundles need to be reserved by MultiUnicast
        /// receivers for building logic or other features within the system.  
        /// </summary>
        /// <value>
        /// The number of multi unicast bundles for external multi unicast use.
        /// </value>
        public int NumberOfMultiUnicastBundlesForExternalMultiUnicastUse
        {
            get
            {
                // Derived sum, not stored: for example 3 transmission bundles plus 2 reception
                // bundles gives 5.
                return this.numberOfMultiUnicastBundlesForExternalMultiUnicastReception +
                    this.numberOfMultiUnicastBundlesForExternalMultiUnicastTransmission;
            }
        }

        #endregion

        #region Public Instance Methods

        public override string ToString()
        {
            // The device count is printed after a "*" because it is a multiplier in the report,
            // not a bundle count.
            return string.Format("MC: {0}, MConMU: {1} MU: {2} ExMUTx: {3} ExMURx {4} * {5}",
                this.NumberOfMulticastBundles,
                this.NumberOfMultiUnicastBundlesForInternalMultiCastUse,
                this.NumberOfMultiUnicastBundlesForInternalMultiUnicastUse,
                this.NumberOfMultiUnicastBundlesForExternalMultiUnicastTransmission,
                this.NumberOfMultiUnicastBundlesForExternalMultiUnicastReception,
                this.NumberOfDevicesRequiringABundle);
        }

        #endregion

        #region Private Member Declarations
        
        /// <summary>
        /// Every field starts at zero or false, but the constructor always overwrites them.
        /// </summary>
        private int numberOfMulticastBundles = 0;
        private int numberOfMultiUnicastBundlesForMultiCastUse = 0;
        private int numberOfMultiUnicastBundlesForInternalMultiUnicastUse = 0;
        private int numberOfMultiUnicastBundlesForExternalMultiUnicastTransmission = 0;
        private int numberOfMultiUnicastBundlesForExternalMultiUnicastReception = 0;
        private int numberOfDevicesRequiringABundle = 0;
        private bool bundleNumbersMustBeConsecutive = false;
        
        #endregion
    }
}
