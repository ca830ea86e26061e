/*
 * A list of emergency messages that starts with one mute message. The constructor builds that
 * message with the true flag, links it to the given world, names it from the IdMute resource, adds
 * it to the list and keeps it reachable through MuteMessage.
 */
using System;

using Teltetia.Framework.Xml;

using Teltetia.Core.Xml;

namespace Teltetia.Core
{
    [Serializable]
    public class EmergencyMessageCollection : BaseList<EmergencyMessage>
    {
        private EmergencyMessage muteMessage;

        public EmergencyMessage MuteMessage
        {
            get { return muteMessage; }
        }

        public EmergencyMessageCollection(World world)
        {
            muteMessage = new EmergencyMessage(true);
            muteMessage.World = world;

            muteMessage.Name = Resource.Resources.IdMute;

            this.Add(muteMessage);
        }
    }
}
