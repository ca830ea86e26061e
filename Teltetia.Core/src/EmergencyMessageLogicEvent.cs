using System;
using System.Collections.Generic;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// Logic event tied to one emergency zone and its ordered message list.
    /// </summary>
    [Serializable]
    public class EmergencyMessageLogicEvent : LogicEventBase
    {
        EmergencyZone emergencyZone;
        List<EmergencyMessage> emergencyMessages;

        /// <summary>
        /// Constructor
        /// </summary>
        public EmergencyMessageLogicEvent( EmergencyZone emergencyZone )
        {
            this.emergencyZone = emergencyZone;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public EmergencyMessageLogicEvent( EmergencyZone emergencyZone, List<EmergencyMessage> emergencyMessages )
            : this( emergencyZone )
        {
            // The list is stored by reference, so later changes by the caller show through this
            // event.
            this.emergencyMessages = emergencyMessages;
        }

        #region Properties

        /// <summary>
        /// The Emergency Messages in a priority-ordered emergency message list.
        /// The FIRST element in the returned list is the emergency message with LOWEST priority.
        /// The LAST element in the returned list is the emergency message with the HIGHEST priority.
        /// </summary>
        public List<EmergencyMessage> EmergencyMessages
        {
            get { return this.emergencyMessages; }
            set { this.emergencyMessages = value; }
        }

        /// <summary>
        /// The Emergency Zone involved
        /// </summary>
        public EmergencyZone EmergencyZone
        {
            get { return this.emergencyZone; }
            set { this.emergencyZone = value; }
        }
        #endregion // Properties

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();

            this.emergencyZone = null;
            this.emergencyMessages = null;
        }

        /// <summary>
        /// Return a string summarising the event.
        /// </summary>
        public override string ToString()
        {
            // Without a zone the summary is the "none" text even if messages are set.
            if (this.emergencyZone != null)
            {
                List<string> stringList = new List<string>();
                // A null list or null entries are skipped, giving an empty message part after the
                // separator.
                if ( this.emergencyMessages != null )
                {
                    foreach ( EmergencyMessage emergencyMessage in this.emergencyMessages )
                    {
                        if ( emergencyMessage != null )
                        {
                            stringList.Add( emergencyMessage.Name );
                        }
                    }
                }

                // Names are listed in list order, lowest priority first.
                return string.Format( "{0}; {1}", this.emergencyZone, string.Join( ", ", stringList.ToArray() ) );
            }

            return Resources.IdNone;
        }
    }
}
