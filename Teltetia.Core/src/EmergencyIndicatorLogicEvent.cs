/*
 * A logic event that carries an emergency status and an optional LSI device. Initialise resets
 * them to None and null, and ToString turns them into a short summary.
 */
using System;
using Teltetia.Network.Emergency;
using Teltetia.Resource;

namespace Teltetia.Core
{
    [Serializable]
    public class EmergencyIndicatorLogicEvent : LogicEventBase
    {
        private EmergencyStatus status;
        private LSI lsi;

        public EmergencyIndicatorLogicEvent( EmergencyStatus status, LSI lsi )
        {
            this.status = status;
            this.lsi = lsi;
        }

        #region Properties

        public LSI LSI
        {
            get { return lsi; }
            set { lsi = value; }
        }

        public EmergencyStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        #endregion // Properties

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();

            this.status = EmergencyStatus.None;
            this.lsi = null;
        }

        /// <summary>
        /// Return a string summarising the event.
        /// </summary>
        public override string ToString()
        {
            string statusText = EnumHelper.GetText( this.status );

            if ( this.lsi != null )
            {
                // Example: an LSI whose Id is 10 gives the id part "0A", because X2 writes two
                // uppercase hex digits. The result is the status text, a semicolon, then the
                // device type text and that id joined by a colon.
                return string.Format( "{0}; {1}:{2}", statusText, this.lsi.DeviceTypeDisplayString, this.lsi.Id.ToString("X2") );
            }

            return statusText;
        }
    }
}
