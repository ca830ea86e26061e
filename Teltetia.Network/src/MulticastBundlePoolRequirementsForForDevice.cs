namespace Teltetia.Network
{
    #region Using Directives


#endregion
    
    /// <summary>
    /// A <strong>MulticastBundlePoolRequirementsForForDevice</strong> helper class for building a Teltetia
    /// world bundle calculation and usage estimations - it details what a given CobraNetHardwareModule's
    /// multicast bundle pool size should be set to, and includes the bundle type requirements used to arrive at
    /// that figure.
    /// </summary>
    internal class MulticastBundlePoolRequirementsForForDevice
    {
        private int poolSize;
        private BundleRequirements bundleRequirements;
       
        /// <summary>
        /// Initializes a new instance of the <see cref="MulticastBundlePoolRequirementsForForDevice"/> class.
        /// </summary>
        /// <param name="bundleRequirements">The bundle requirements (used for diagnostics and reporting).</param>
        /// <param name="poolSize">Size of the pool.</param>
        public MulticastBundlePoolRequirementsForForDevice(BundleRequirements bundleRequirements, int poolSize)
        {
            // The pool size is stored apart from the requirements and is not checked against them.
            this.poolSize = poolSize;
            this.bundleRequirements = bundleRequirements;
        }

        #region Public Read Only Properties


        public int PoolSize
        {
            get { return this.poolSize; }
        }

        public BundleRequirements BundleRequirements
        {
            get { return this.bundleRequirements; }
        }
        
        #endregion
    }
}
