/*
 * Event data carrying a single emergency message, set once in the constructor and exposed through
 * a read-only property.
 */
using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    public class EmergencyMessageEventArgs : EventArgs
    {
        EmergencyMessage emergencyMessage;

        public EmergencyMessageEventArgs(EmergencyMessage emergencyMessage)
        {
            this.emergencyMessage = emergencyMessage;
        }

        public EmergencyMessage EmergencyMessage
        {
            get { return this.emergencyMessage; }
        }
    }
}
