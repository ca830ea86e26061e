/*
 * Holds one emergency zone's number, availability and state, built either from a config structure
 * or from raw values. Every setter is private, so from outside the class only the internal
 * UpdateZoneState can change state and availability, and the zone number stays fixed after
 * construction. WorldEmergencyStateInformation keys these records by zone and changes them in
 * place, so holders of a reference see the updates.
 */
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.Emergency
{
    public class EmergencyZoneInformation
    {
        #region Constructors

        /// <summary>
        /// Copies zone, availability and state from the config structure through the value
        /// constructor.
        /// </summary>
        public EmergencyZoneInformation(ConfigStructureEmergencyZoneInfo emergencyZoneInformationConfigStructure)
            : this(emergencyZoneInformationConfigStructure.Zone,
                    emergencyZoneInformationConfigStructure.IsAvailable,
                    emergencyZoneInformationConfigStructure.EmergencyZoneState)
        {

        }

        public EmergencyZoneInformation(byte zone, bool isAvailable, EmergencyZoneStates emergencyZoneState)
        {
            this.Zone = zone;
            this.IsAvailable = isAvailable;
            this.EmergencyZoneState = emergencyZoneState;
        }


        #endregion Constructors

        #region Private Fields

        private byte _zone;
        private bool _isAvailable;
        private EmergencyZoneStates _emergencyZoneState;

        #endregion Private Fields

        #region Public Properties

        public byte Zone
        {
            get { return this._zone; }
            private set { this._zone = value; }
        }

        public bool IsAvailable
        {
            get { return this._isAvailable; }
            private set { this._isAvailable = value; }
        }

        public EmergencyZoneStates EmergencyZoneState
        {
            get { return this._emergencyZoneState; }
            private set { this._emergencyZoneState = value; }
        }

        #endregion Public Properties

        #region Internal Methods

        /// <summary>
        /// Writes both values with no change check; WorldEmergencyStateInformation compares them
        /// first and calls this only when one differs.
        /// </summary>
        internal void UpdateZoneState(EmergencyZoneStates state, bool availability)
        {
            this.EmergencyZoneState = state;
            this.IsAvailable = availability;
        }

        #endregion Internal Methods

        #region Public Methods

        public override string ToString()
        {
            // For zone 3, available and Off, this gives "Emergency Zone: 3 is Available - State:
            // Off".
            return "Emergency Zone: " + this.Zone.ToString() + (this.IsAvailable ? " is Available" : " is Unavailable") + " - State: " + this.EmergencyZoneState.ToString();
        }

        #endregion public methods
    }
}
