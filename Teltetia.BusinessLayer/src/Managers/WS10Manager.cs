namespace Teltetia.BusinessLayer.Managers
{
    using Teltetia.Core;
    using Teltetia.Devices;

    /// <summary>
    /// Manages WS10 paging stations; isEmergency picks both the label and the emergency setup.
    /// </summary>
    public class WS10Manager : EmergencyPagingStationManager<WS10>
    {
        #region Public Member Definitions

        /// <summary>
        /// Adds the WS10 to the World
        /// </summary>
        /// <param name="world">the World to which to add this Ws10</param>
        /// <param name="ws10">the Ws10 to add</param>
        protected override void AddDeviceToWorld(World world, WS10 ws10)
        {
            world.WS10s.Add(ws10);
            OnEntityAdded(this, ws10);
        }

        /// <summary>
        /// Create a standalone WS10 device, that is not added to a world.  Please use <see cref="AddExistingDeviceToWorld(World, IdEntity)"/>
        /// to add it to the world.
        /// </summary>
        /// <param name="isEmergency">whether the station is an emergency paging station</param>
        public override WS10 Create(bool isEmergency)
        {
            // Create it
            WS10 ws10 = new WS10();
            // Emergency stations use the EWS10 label, so emergency and normal units can be told
            // apart by name.
            ws10.Name = string.Format("{0}", isEmergency ? Teltetia.Resource.Resources.IdEWS10 : Teltetia.Resource.Resources.IdWS10);
            ws10.Description = isEmergency ? Teltetia.Resource.Resources.IdEWS10 : Teltetia.Resource.Resources.IdWS10;
            ws10.IsEmergencyPagingStation = isEmergency;

            InitialisePagingStationNoPreset(ws10, isEmergency);

            // return it
            return ws10;
        }

        /// <summary>
        /// Creates a new Ws10, sets its world and assigns an ID.
        /// </summary>
        /// <param name="world">the world this Ws10 is assigned to</param>
        /// <returns>A Ws10 assigned to the world</returns>
        public override WS10 CreateAndAssignId(World world, bool isEmergency)
        {
            // Create a Ws10
            WS10 ws10 = this.Create(isEmergency);

            // set the world to which it belongs
            ws10.World = world;

            // Find the next available ID
            IdManager.AssignNextAvailableId(ws10);
            // The label must match the one chosen in Create, so the same isEmergency value has to
            // be passed to both.
            ws10.Name = string.Format("{0} ({1})", (isEmergency ? Resource.Resources.IdEWS10 : Resource.Resources.IdWS10), ws10.Id);

            return ws10;
        }

        public override bool Delete(WS10 ws10)
        {
            bool fWasRemoved = ws10.World.WS10s.Remove(ws10);

            if (fWasRemoved)
            {
                // The base delete runs only after a successful removal, so its emergency cleanup
                // is skipped for a station that was not in the world.
                base.Delete(ws10);
                OnEntityDeleted(this, ws10);
                return true;
            }

            return false;
        }
        #endregion
    }
}
