namespace Teltetia.BusinessLayer.Managers
{
    using System;
    using Teltetia.Core;
    using Teltetia.Devices;

    /// <summary>
    /// Manages WR1 wall remotes, which are capped by MaxWR1s per world.
    /// </summary>
    public class WR1Manager : DeviceManager<WR1>
    {
        #region Private Member

        protected override int SystemLimit
        {
            get 
            {
                return SystemLimits.MaxWR1s; 
            }
        }

        #endregion Private Member

        #region Public Member Definitions

        /// <summary>
        /// A method that indicates whether or not the requesting station can add a wr1 by asking the world for its
        /// number of wr1s vs the manager's maximum limit.
        /// </summary>
        /// <param name="world">the world to add this wr1 to</param>
        /// <returns>true, if the limit has not been exceeded</returns>
        public override bool CanAdd( World world ) 
        {
            // The check is strictly less than, so a world already at MaxWR1s cannot take another
            // remote.
            return world.WR1s.Count < SystemLimits.MaxWR1s;
        }

        /// <summary>
        /// Adds the Wr1 to the correct specific list of WR1s belonging to the World
        /// </summary>
        /// <param name="world">the World to which to add this Wr1</param>
        /// <param name="wr1">the Wr1 to add</param>
        protected override void AddDeviceToWorld(World world, WR1 wr1)
        {
            world.WR1s.Add(wr1);
            OnEntityAdded(this, wr1);
        }

        /// <summary>
        /// Create a standalone Wr1 device, that is not added to a world.  Please use <see cref="AddExistingDeviceToWorld(World, IdEntity)"/>
        /// to add it to the world.
        /// </summary>
        public override WR1 Create()
        {
            // Create it
            WR1 wr1 = new WR1();
            // The format call only copies the label; the ID suffix is added after an ID is
            // assigned.
            wr1.Name = string.Format("{0}", Teltetia.Resource.Resources.IdWR1);
            wr1.Description = Teltetia.Resource.Resources.IdWR1;
            // A new remote starts with no zone, so callers must assign one before it controls
            // anything.
            wr1.Zone = null;

            // return it
            return wr1;
        }

        /// <summary>
        /// Creates a new Wr1, sets its world and assigns an ID.
        /// </summary>
        /// <param name="world">the world this Wr1 is assigned to</param>
        /// <returns>A Wr1 assigned to the world</returns>
        public override WR1 CreateAndAssignId(World world)
        {
            WR1 wr1 = this.Create();
            wr1.World = world;
            IdManager.AssignNextAvailableId(wr1);
            // Renamed once the ID exists, for example ID 4 gives "WR1 (4)".
            wr1.Name = string.Format("{0} ({1})", Teltetia.Resource.Resources.IdWR1, wr1.Id);
            return wr1;
        }

        public override bool Delete(WR1 wr1)
        {
            // Returns false and raises no event when the remote is not in its world.
            bool fWasRemoved = wr1.World.WR1s.Remove(wr1);
            
            if (fWasRemoved)
            {

                OnEntityDeleted(this, wr1);
                return true;
            }
            
            return false;
        }
        #endregion
    }
}
