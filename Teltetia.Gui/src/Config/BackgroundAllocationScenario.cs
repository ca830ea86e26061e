using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// This object describes a particular scenario for allocating CobraNet resources to create background paths for audio material.
    /// NOTE: this class will be null if the background optimizer fails (due to insufficient CobraNet resources).
    /// </summary>
    internal class BackgroundAllocationScenario
    {
        // Keep track of a hierarchical tree structure where each node is a BackgroundAllocationScenario. This keeps track of the path taken to this point in the tree.
        private int optimisationDepth;                  // Depth in the tree structure that we are at (symbolized as N in the rest of this comment)
        /// <summary>
        /// Identifies this node among the siblings tried at the same depth; the baseline root
        /// leaves it at zero.
        /// </summary>
        private int optimisationAttemptAtDepth;         // At each node in the tree, we can attempt several different optimisations on the N'th optimisation to see which one leads to the best result

        /// <summary>
        /// Null only on the root built from the baseline allocation, so walking ParentScenario
        /// upward always ends at the root.
        /// </summary>
        private BackgroundAllocationScenario parentScenario;         // The parent of this node, and the optimisation that led to this point
        /// <summary>
        /// Null on the root, because no optimisation has been applied to the baseline yet.
        /// </summary>
        private BackgroundOptimisation optimisations;                 // The actual optimisations that we applied at this node as a result of our incrementally optimising the network
        
        // Store whether we managed to succeed in allocating channels to transmitters on this path
        private CobraNetUtilisationDetailsForWorld utilisationForWorld;

        // All of the ways that we progressed forward in our optimisation attempt from this node - each of these is a production that's the next step in the sequence
        private Dictionary<BackgroundOptimisation, BackgroundAllocationScenario> derivedScenarios;

        // Bookkeeping to score the results at the end of all derivation scenarios
        private int numberOfSimultaneousPagesPossible;
        /// <summary>
        /// These scoring fields start at their defaults and are filled in later through the public
        /// setters once derivation is scored.
        /// </summary>
        private bool cobraNetNetworkTransmitterLimitBeenExceeded;
        private bool userNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem;
        private bool aCompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation;
 
        /// <summary>
        /// This constructor creates a scenario from a baseline for the system.
        /// </summary>
        public BackgroundAllocationScenario(CobraNetUtilisationDetailsForWorld baseLineAllocation)
        {
            // The root of the tree sits at depth zero with no parent and no optimisation.
            this.parentScenario = null;
            this.optimisations = null;
            this.utilisationForWorld = baseLineAllocation;
            this.derivedScenarios = new Dictionary<BackgroundOptimisation, BackgroundAllocationScenario>();
        }

        /// <summary>
        /// This constructor creates a node in the tree from another node in the tree (i.e., it derives a new state for the system that attempts to optimise a background audio allocation algorithm).
        /// </summary>
        public BackgroundAllocationScenario(BackgroundAllocationScenario parentScenario, BackgroundOptimisation optimisations, CobraNetUtilisationDetailsForWorld utilisationAfterOptimisation, int optimisationAttemptAtDepth)
        {
            this.parentScenario = parentScenario;
            // Both flags about non-Teltetia CobraNet devices are copied from the parent, so once a
            // flag is raised it carries on to every descendant node.
            this.UserNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem = parentScenario.UserNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem;
            this.ACompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation = parentScenario.ACompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation;

            // Each child sits one level below its parent; a null parent throws here, so the root
            // has to be built with the baseline constructor.
            this.optimisationDepth = this.parentScenario.OptimisationDepth + 1;
            this.optimisationAttemptAtDepth = optimisationAttemptAtDepth;
            this.optimisations = optimisations;
            this.utilisationForWorld = utilisationAfterOptimisation;
            // Every node starts with no children; the owner adds derived nodes keyed by the
            // optimisation that produced them.
            this.derivedScenarios = new Dictionary<BackgroundOptimisation, BackgroundAllocationScenario>();
        }

        public CobraNetUtilisationDetailsForWorld UtilisationForWorld
        {
            get { return utilisationForWorld; }
        }

        public int OptimisationDepth
        {
            get { return optimisationDepth; }
        }

        public int OptimisationAttemptAtDepth
        {
            get { return optimisationAttemptAtDepth; }
        }

        public int NumberOfSimultaneousPagesPossible
        {
            get { return numberOfSimultaneousPagesPossible; }
            set { this.numberOfSimultaneousPagesPossible = value; }
        }

        public bool CobraNetNetworkTransmitterLimitBeenExceeded
        {
            get { return this.cobraNetNetworkTransmitterLimitBeenExceeded; }
            set { this.cobraNetNetworkTransmitterLimitBeenExceeded = value; }
        }

        public bool UserNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem
        {
            get { return this.userNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem; }
            set { this.userNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem = value; }
        }

        public bool ACompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation
        {
            get { return this.aCompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation; }
            set { this.aCompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation = value; }
        }

        public BackgroundAllocationScenario ParentScenario
        {
            get { return this.parentScenario; }
        }

        /// <summary>
        /// Keys are BackgroundOptimisation instances, which do not override equality, so two
        /// separately built but identical optimisations count as different children.
        /// </summary>
        public Dictionary<BackgroundOptimisation, BackgroundAllocationScenario> DerivedScenarios
        {
            get { return this.derivedScenarios; }
        }

    }
}
