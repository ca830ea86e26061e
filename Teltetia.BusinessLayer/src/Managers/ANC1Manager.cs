using System;
using System.Collections.Generic;

using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// This class contains methods for performing actions relating to ANCs.
    /// </summary>
    public class ANC1Manager : DeviceManager<ANC>
    {
        /// <summary>
        /// The system-defined ANC limit
        /// </summary>
        protected override int SystemLimit
        {
            get
            {
                // Reports the same limit that CanAdd checks directly.
                return SystemLimits.MaxANCs;
            }
        }

        /// <summary>
        /// Returns true if it is possible to add a new ANC to the World.
        /// </summary>
        /// <param name="world">The World to which to add the ANC.</param>
        /// <returns>True if it's possible to add a new ANC, otherwise false.</returns>
        public override bool CanAdd(World world)
        {
            // Strictly less than, so with MaxANCs at 4 a fourth ANC can be added while three
            // exist, and a fifth cannot.
            return (world.ANCs.Count < SystemLimits.MaxANCs);
        }

        /// <summary>
        /// Adds the supplied ANC to the World.
        /// </summary>
        /// <param name="world">The World in which to add the ANC.</param>
        /// <param name="anc1">The ANC to add.</param>
        protected override void AddDeviceToWorld(World world, ANC anc1)
        {
            world.ANCs.Add(anc1);
            OnEntityAdded(this, anc1);
        }

        /// <summary>
        /// Creates a new ANC instance with default properties and settings.
        /// </summary>
        /// <returns>A new ANC instance.</returns>
        public override ANC Create()
        {
            ANC anc1 = new ANC();
            // The name is a placeholder until CreateAndAssignId appends the Id.
            anc1.Name = Resources.IdANC1;
            anc1.Description = Resources.IdANC1;
            anc1.EnableMicrophone1 = true;
            anc1.EnableMicrophone2 = true;

            return anc1;
        }

        /// <summary>
        /// Creates a new ANC instance with default properties and settings.
        /// Assigns the Id and device name that are unique to the supplied World.
        /// </summary>
        /// <param name="world">The World instance within which to create the ANC.</param>
        /// <returns>A new ANC instance.</returns>
        public override ANC CreateAndAssignId(World world)
        {
            ANC anc1 = Create();
            // The World is set before the Id is assigned, so the Id can be made unique within this
            // World.
            anc1.World = world;

            IdManager.AssignNextAvailableId(anc1);
            // With Id 3 the name becomes the resource name followed by " (3)".
            anc1.Name = string.Format("{0} ({1})", Resources.IdANC1, anc1.Id);

            return anc1;
        }

        /// <summary>
        /// Deletes the supplied ANC from the World.
        /// </summary>
        /// <param name="anc1">The ANC to delete.</param>
        /// <returns>True if the ANC was deleted, otherwise false.</returns>
        public override bool Delete(ANC anc1)
        {
            // Delete only raises the event when the ANC was actually present, and returns false
            // otherwise.
            if (anc1.World.ANCs.Remove(anc1))
            {
                OnEntityDeleted(this, anc1);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Resets the ANC amplifier/output routing.
        /// </summary>
        /// <param name="device">The ANC to reset.</param>
        public void ClearAmplifierChannel(ANC device)
        {
            // Both fields are cleared together, so the ANC is never left with a channel but no
            // amplifier.
            device.NetworkedAmplifierProcessor = null;
            device.SourceChannel = null;

            OnEntityUpdated(this, device);
        }

        /// <summary>
        /// Determines if the supplied output channel is associated with any ANC, other
        /// than the specified ignore device, in the supplied World.
        /// </summary>
        /// <param name="world">The World in which to search for matches.</param>
        /// <param name="outputChannel">The output channel being examined.</param>
        /// <param name="ignoreDevice">The ANC to ignore when checking for a match.</param>
        /// <returns>True if a match is found, otherwise false.</returns>
        public static bool IsOutputChannelAssigned(World world, DeviceAudioOutputChannel outputChannel, ANC ignoreDevice)
        {
            foreach (ANC anc1 in world.ANCs)
            {
                // Compares by reference, and passing null as ignoreDevice checks every ANC.
                if ((anc1 != ignoreDevice) && (anc1.SourceChannel == outputChannel))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the ANC instance that is associated with the given output channel.
        /// </summary>
        /// <param name="world">The World within which to search.</param>
        /// <param name="outputChannel">The output channel to match.</param>
        /// <returns>The matching ANC instance, or null.</returns>
        public static ANC FindByOutputChannel(World world, DeviceAudioOutputChannel outputChannel)
        {
            foreach (ANC anc1 in world.ANCs)
            {
                // Returns the first match in list order; returns null when no ANC uses the
                // channel.
                if (anc1.SourceChannel == outputChannel)
                {
                    return anc1;
                }
            }

            return null;
        }
    }
}
