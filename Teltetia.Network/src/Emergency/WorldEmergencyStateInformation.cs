/*
 * Tracks one world's emergency state as a dictionary of zone records keyed by zone number, with a
 * flag for whether any zone is in emergency. The constructor, UpdateEmergencyZoneInformation and
 * ResetWorldEmergencyStateDueToLackOfUpdate each end by calling UpdateWorldIsInEmergencyState,
 * which recomputes the flag and stamps the update time. Updates return only the zone records that
 * were added or actually changed, so callers can pass on just those.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.Emergency
{
    public class WorldEmergencyStateInformation
    {
        #region Constructors

        /// <summary>
        /// The given records are stored as they are, not copied, so later updates change those same
        /// objects; Dictionary.Add throws if two records share a zone number.
        /// </summary>
        public WorldEmergencyStateInformation(byte world, List<EmergencyZoneInformation> emergencyZoneStates)
        {
            this.World = world;
            foreach (EmergencyZoneInformation emergencyZoneState in emergencyZoneStates)
            {
                this.EmergencyZoneInformation.Add(emergencyZoneState.Zone, emergencyZoneState);
            }

            this.UpdateWorldIsInEmergencyState();
        }

        #endregion

        #region Private

        private byte _world;
        /// <summary>
        /// Created lazily by the property getter; the constructor always reaches that getter
        /// through UpdateWorldIsInEmergencyState, so the field is set from construction on.
        /// </summary>
        private Dictionary<byte, EmergencyZoneInformation> _emergencyZoneInformation;
        private bool _isInEmergency;
        private DateTime _timeOfLastUpdate;

        #endregion Private

        #region Public

        public byte World
        {
            get { return this._world; }
            private set { this._world = value; }
        }

        public bool IsInEmergency
        {
            get { return this._isInEmergency; }
            private set { this._isInEmergency = value; }
        }

        public Dictionary<byte, EmergencyZoneInformation> EmergencyZoneInformation
        {
            get 
            {
                if (this._emergencyZoneInformation == null)
                {
                    this._emergencyZoneInformation = new Dictionary<byte, EmergencyZoneInformation>();
                }
                return this._emergencyZoneInformation;
            }
            private set { this._emergencyZoneInformation = value; }
        }

        public DateTime TimeOfLastUpdate
        {
            get { return this._timeOfLastUpdate; }
            private set { this._timeOfLastUpdate = value; }
        }

        /// <summary>
        /// Updates or adds the <see cref="EmergencyZoneInformation"/> dictionary and returns a list
        /// of the changed items for further propagation.
        /// </summary>
        /// <param name="newEmergencyZoneInformation">The to be updated emergency zone states</param>
        /// <returns>A list of changed emergency zone information items</returns>
        public List<EmergencyZoneInformation> UpdateEmergencyZoneInformation(List<ConfigStructureEmergencyZoneInfo> newEmergencyZoneInformation)
        {
            List<EmergencyZoneInformation> changedEmergencyZoneInformation = new List<EmergencyZoneInformation>();

            foreach (ConfigStructureEmergencyZoneInfo theNewEmergencyZoneInformation in newEmergencyZoneInformation)
            {
                // A known zone is rewritten and reported only when its state or availability
                // differs; identical entries add nothing to the result.
                if (this.EmergencyZoneInformation.ContainsKey(theNewEmergencyZoneInformation.Zone))
                {
                    EmergencyZoneInformation theOldEmergencyZoneInformation = this.EmergencyZoneInformation[theNewEmergencyZoneInformation.Zone];
                    if (theOldEmergencyZoneInformation.EmergencyZoneState != theNewEmergencyZoneInformation.EmergencyZoneState ||
                        theOldEmergencyZoneInformation.IsAvailable != theNewEmergencyZoneInformation.IsAvailable)
                    {
                        // Updated in place, so the returned item is the same object the dictionary
                        // holds.
                        theOldEmergencyZoneInformation.UpdateZoneState(theNewEmergencyZoneInformation.EmergencyZoneState, theNewEmergencyZoneInformation.IsAvailable);
                        changedEmergencyZoneInformation.Add(theOldEmergencyZoneInformation);
                    }
                }
                else
                {
                    // Unknown zones are added and always reported: an input of zone 1 unchanged
                    // and new zone 5 returns only zone 5.
                    EmergencyZoneInformation newZoneState = new EmergencyZoneInformation(theNewEmergencyZoneInformation);
                    this.EmergencyZoneInformation.Add(newZoneState.Zone, newZoneState);
                    changedEmergencyZoneInformation.Add(newZoneState);
                }
            }

            // Runs even when nothing changed, so the timestamp is refreshed on every update.
            this.UpdateWorldIsInEmergencyState();


            return changedEmergencyZoneInformation;
        }

        /// <summary>
        /// Drops every zone record; with the dictionary empty, the recompute sets the emergency
        /// flag to false.
        /// </summary>
        public void ResetWorldEmergencyStateDueToLackOfUpdate()
        {
            // Uses the field directly, which the constructor has already created through the
            // property.
            this._emergencyZoneInformation.Clear();
            this.UpdateWorldIsInEmergencyState();
        }

        #endregion Public

        #region Private Methods

        /// <summary>
        /// Any zone not in the Off state marks the world as in emergency; the loop returns at the
        /// first such zone, and an empty dictionary gives false.
        /// </summary>
        private void UpdateWorldIsInEmergencyState()
        {
            // Local time is stamped before the loop, so the early return still records the update.
            this.TimeOfLastUpdate = DateTime.Now;
            foreach (EmergencyZoneInformation currentEmergencyZoneInformation in this.EmergencyZoneInformation.Values)
            {
                EmergencyZoneStates state = currentEmergencyZoneInformation.EmergencyZoneState;

                if (state != EmergencyZoneStates.Off)
                {
                    this.IsInEmergency = true;
                    return;
                }
            }
            this.IsInEmergency = false;
        }

        #endregion Private Methods
    }
}
