/*
 * Wraps one emergency page code as a logic event that a control input can hold through
 * LogicEventBase. Initialise runs the base reset and then drops the code, and ToString falls back
 * to the none resource text once the code is null.
 */
using System;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// Defines a logic event which defines an emergency page.
    /// </summary>
    [Serializable]
    public class EmergencyPageCodeLogicEvent : LogicEventBase
    {
        private EmergencyPageCode emergencyPageCode;

        public EmergencyPageCodeLogicEvent(EmergencyPageCode emergencyPageCode)
        {
            this.emergencyPageCode = emergencyPageCode;
        }

        public EmergencyPageCode EmergencyPageCode
        {
            get { return emergencyPageCode; }
            set { emergencyPageCode = value; }
        }

        public override void Initialise()
        {
            base.Initialise();
            emergencyPageCode = null;
        }

        public override string ToString()
        {
            // A null code, such as after Initialise, yields the none text instead of throwing.
            return emergencyPageCode != null ? emergencyPageCode.ToString() : Resources.IdNone;
        }
    }
}
