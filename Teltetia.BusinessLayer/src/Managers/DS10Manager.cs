namespace Teltetia.BusinessLayer.Managers
{
    using Teltetia.Core;
    using Teltetia.Devices;

    /// <summary>
    /// Manages DS10 paging stations, which are set up without presets and never as emergency
    /// stations.
    /// </summary>
    public class DS10Manager : PagingStationManager<DS10>
    {
        #region Public Member Definitions

        /// <summary>
        /// Adds the DS10 to the World
        /// </summary>
        /// <param name="world">the World to which to add this DS10</param>
        /// <param name="ds10">the DS10 to add</param>
        protected override void AddDeviceToWorld(World world, DS10 ds10)
        {
            world.DS10s.Add(ds10);
            OnEntityAdded(this, ds10);
        }

        /// <summary>
        /// Create a standalone DS10 device, that is not added to a world.  Please use <see cref="AddExistingDeviceToWorld(World, IdEntity)"/>
        /// to add it to the world.
        /// </summary>
        public override DS10 Create()
        {
            // Create it
            DS10 newDS10 = new DS10();
            newDS10.Name = Teltetia.Resource.Resources.IdDS10;
            newDS10.Description = Teltetia.Resource.Resources.IdDS10;

            // false marks the station as non-emergency; the DS10 has no emergency variant here.
            InitialisePagingStationNoPreset( newDS10, false );

            // return it
            return newDS10;
	    }

        /// <summary>
        /// Creates a new DS10, sets its world and assigns an ID.
        /// </summary>
        /// <param name="world">the world this DS10 is assigned to</param>
        /// <returns>A DS10 assigned to the world</returns>
        public override DS10 CreateAndAssignId(World world)
        {
            // Create a DS10
            DS10 newDS10 = Create();

            // set the world to which it belongs
            newDS10.World = world;

            // Find the next available ID
            IdManager.AssignNextAvailableId(newDS10);
            // The ID exists only after AssignNextAvailableId, so the name must be rebuilt
            // afterwards, giving for example "DS10 (7)".
            newDS10.Name = string.Format("{0} ({1})", Resource.Resources.IdDS10, newDS10.Id);

            return newDS10;
        }

        public override bool Delete(DS10 ds10)
        {
            // Returns false and raises no event when the station is not in its world.
            bool fWasRemoved = ds10.World.DS10s.Remove(ds10);

            if (fWasRemoved)
            {
                OnEntityDeleted(this, ds10);
                return true;
            }

            return false;
        }
        #endregion
    }
}
