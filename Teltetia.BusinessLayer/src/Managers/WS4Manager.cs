namespace Teltetia.BusinessLayer.Managers
{
    using Teltetia.Core;
    using Teltetia.Devices;

    /// <summary>
    /// Manages WS4 paging stations, which have presets, with an emergency variant chosen by
    /// isEmergency.
    /// </summary>
    public class WS4Manager : EmergencyPagingStationManager<WS4>
    {
        #region Public Member Definitions

        /// <summary>
        /// Adds the WS4 to the World
        /// </summary>
        /// <param name="world">the World to which to add this Ws4</param>
        /// <param name="ws4">the Ws4 to add</param>
        protected override void AddDeviceToWorld(World world, WS4 ws4)
        {
            world.WS4s.Add(ws4);
            OnEntityAdded(this, ws4);
        }

        public override WS4 Create(bool isEmergency)
        {
            // Create it
            WS4 ws4 = new WS4();
            ws4.Name = isEmergency ? Teltetia.Resource.Resources.IdEWS4 : Teltetia.Resource.Resources.IdWS4;
            ws4.Description = isEmergency ? Teltetia.Resource.Resources.IdEWS4 : Teltetia.Resource.Resources.IdWS4;
            ws4.IsEmergencyPagingStation = isEmergency;

            // The emergency flag is set just before the preset setup, so that setup sees the final
            // value.
            InitialisePresetPagingStation(ws4, isEmergency);

            // return it
            return ws4;
	    }

        /// <summary>
        /// Creates a new WS4, sets its world and assigns an ID.
        /// </summary>
        /// <param name="world">the world this WS4 is assigned to</param>
        /// <returns>A WS4 assigned to the world</returns>
        public override WS4 CreateAndAssignId(World world, bool isEmergency)
        {
            // Create a WS4
            WS4 ws4 = this.Create(isEmergency);

            // set the world to which it belongs
            ws4.World = world;

            // Find the next available ID
            IdManager.AssignNextAvailableId(ws4);
            // Renamed once the ID exists, keeping the emergency or normal label chosen in Create.
            ws4.Name = string.Format("{0} ({1})", (isEmergency ? Resource.Resources.IdEWS4 : Resource.Resources.IdWS4), ws4.Id);


            return ws4;
        }

        public override bool Delete(WS4 ws4)
        {
            bool fWasRemoved = ws4.World.WS4s.Remove(ws4);

            if (fWasRemoved)
            {
                // Runs the base emergency cleanup only after the station has actually been removed
                // from the world.
                base.Delete(ws4);
                OnEntityDeleted(this, ws4);
                return true;
            }

            return false;
        }
        #endregion
    }
}
