using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.Network;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// An object that describes the details of an optimisation that can be applied for background audio bundles via the algorithm that attempts to reduce bundle count for a device.
    /// </summary>
    internal class BackgroundOptimisation
    {
        /// <summary>
        /// Not set by either constructor, so this stays null until a caller assigns it through the
        /// setter.
        /// </summary>
        private string optimisationLevel;
        private readonly HardwareDevice backgroundProvider;        // Which device does the optimisation apply to?
        private readonly BackgroundOptimisationTypes optimisationType;  // What type of optimisation was made?
        /// <summary>
        /// Not copied, so later changes to the caller's list change what this optimisation will
        /// apply.
        /// </summary>
        private readonly List<OptimisationForOneGroupOfBackgroundChannelDestinations> optimisationsToMake;   // What set of changes will be made to apply the optimisation?

        // These flags are used for keeping track of what effect these optimisations will have when compared to an entry point in the search tree.
        // e.g., Note that adds and removals of channels/destinations aren't tracked on these objects auth, because they are tracked on more precise per-transmitter group destination allocation objects.
        private readonly bool utilisationOfBackgroundProviderWillChangeAfterApplyingThisOptimisation;
        /// <summary>
        /// The end-goal constructor leaves this at zero, so the value only means something when
        /// UtilisationOfBackgroundProvider... is true.
        /// </summary>
        private readonly int totalCobraNetDSPClockCyclesUsedForTransmissionByThisBackgroundProviderAfterOptimisation;

        /// <summary>
        /// A constructor for creating optimisations that alter the multicast / multi-unicast allocations of a background provider device (e.g., a VO4).
        /// </summary>
        public BackgroundOptimisation(HardwareDevice backgroundProvider, List<OptimisationForOneGroupOfBackgroundChannelDestinations> optimisationsToMake, BackgroundOptimisationTypes optimisationType, int totalCobraNetDSPClockCyclesUsedForTransmissionByThisBackgroundProviderAfterOptimisation)
        {
            this.backgroundProvider = backgroundProvider;
            this.optimisationsToMake = optimisationsToMake;
            this.optimisationType = optimisationType;
            this.totalCobraNetDSPClockCyclesUsedForTransmissionByThisBackgroundProviderAfterOptimisation = totalCobraNetDSPClockCyclesUsedForTransmissionByThisBackgroundProviderAfterOptimisation;

            // Any optimisation built with explicit changes is taken to change the provider's
            // utilisation, even if its list of changes is empty.
            this.utilisationOfBackgroundProviderWillChangeAfterApplyingThisOptimisation = true;
        }

        /// <summary>
        /// A simple constructor for creating an end goal - in this case, an optimisation that has no operation to be performed (i.e., we've succeeded)
        /// </summary>
        public BackgroundOptimisation(HardwareDevice backgroundProvider)
        {
            this.backgroundProvider = backgroundProvider;
            this.optimisationsToMake = new List<OptimisationForOneGroupOfBackgroundChannelDestinations>();
            // The end-goal marker reuses the conversion type only because the field is readonly
            // and needs a value; with no changes to make and the flag false, it does nothing.
            this.optimisationType = BackgroundOptimisationTypes.ConversionOfMulticastBundleToMultiUnicast;
            this.utilisationOfBackgroundProviderWillChangeAfterApplyingThisOptimisation = false;
        }

        // Public accessor methods for tracking optimisations as they are attempted
        public string OptimisationLevel
        {
            get { return optimisationLevel; }
            set { this.optimisationLevel = value; }
        }

        public HardwareDevice BackgroundProvider
        {
            get { return this.backgroundProvider; }
        }

        public BackgroundOptimisationTypes OptimisationType
        {
            get { return this.optimisationType; }
        }

        public List<OptimisationForOneGroupOfBackgroundChannelDestinations> OptimisationsToMake
        {
            get { return this.optimisationsToMake; }
        }

        public bool UtilisationOfBackgroundProviderWillChangeAfterApplyingThisOptimisation
        {
            get { return this.utilisationOfBackgroundProviderWillChangeAfterApplyingThisOptimisation; }
        }

        public int TotalCobraNetDSPClockCyclesUsedForTransmissionByThisBackgroundProviderAfterOptimisation
        {
            get { return this.totalCobraNetDSPClockCyclesUsedForTransmissionByThisBackgroundProviderAfterOptimisation; }
        }

        public override string ToString()
        {
            StringBuilder output = new StringBuilder(this.BackgroundProvider.GetDeviceTypeAndIdDisplayString());
            // Any type not listed here adds no label, and only the device and the changes are
            // printed.
            switch (this.OptimisationType)
            {
                case BackgroundOptimisationTypes.AdditionOfChannelsToExistingMultiUnicastTransmitters:
                    output.Append(" Move Channels ");
                    break;
                case BackgroundOptimisationTypes.ConversionOfMulticastBundleToMultiUnicast:
                    output.Append(" Convert MC ");
                    break;
                case BackgroundOptimisationTypes.ExpansionOfEntireMulticastBundle:
                    output.Append(" Expand MC ");
                    break;
            }

            foreach (OptimisationForOneGroupOfBackgroundChannelDestinations op in this.optimisationsToMake)
            {
                output.Append(op.ToString() + " # ");
            }

            return output.ToString();
        }
    }
}
