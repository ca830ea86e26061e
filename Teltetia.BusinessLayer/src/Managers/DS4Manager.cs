namespace Teltetia.BusinessLayer.Managers
{
    using Teltetia.Core;
    using Teltetia.Devices;

    /// <summary>
    /// Manages DS4 paging stations, which start with preset buttons and are never emergency
    /// stations.
    /// </summary>
    public class DS4Manager : PagingStationManager<DS4>
    {
        #region Public Member Definitions

        /// <summary>
        /// Adds the DS4 to the World
        /// </summary>
        /// <param name="world">the World to which to add this DS4</param>
        /// <param name="ds4">the DS4 to add</param>
        protected override void AddDeviceToWorld(World world, DS4 ds4)
        {
            world.DS4s.Add(ds4);
            OnEntityAdded(this, ds4);
        }

        public override DS4 Create()
        {
            // Create it
            DS4 newDS4 = new DS4();
            newDS4.Name = Teltetia.Resource.Resources.IdDS4;
            newDS4.Description = Teltetia.Resource.Resources.IdDS4;

            // Unlike the DS10, the DS4 is set up with presets, and always as a non-emergency
            // station.
            InitialisePresetPagingStation( newDS4, false );

            // return it
            return newDS4;
	    }

        /// <summary>
        /// Creates a new DS4, sets its world and assigns an ID.
        /// </summary>
        /// <param name="world">the world this DS4 is assigned to</param>
        /// <returns>A DS4 assigned to the world</returns>
        public override DS4 CreateAndAssignId(World world)
        {
            // Create a DS4
            DS4 newDS4 = this.Create();

            // set the world to which it belongs
            newDS4.World = world;

            // Find the next available ID
            IdManager.AssignNextAvailableId(newDS4);
            // Renamed after the ID is known, for example ID 2 gives "DS4 (2)".
            newDS4.Name = string.Format("{0} ({1})", Resource.Resources.IdDS4, newDS4.Id);

            return newDS4;
        }

        public override bool Delete(DS4 ds4)
        {
            // Returns false and raises no event when the station is not in its world.
            bool fWasRemoved = ds4.World.DS4s.Remove(ds4);

            if (fWasRemoved)
            {
                OnEntityDeleted(this, ds4);
                return true;
            }

            return false;
        }
        #endregion
    }
}
