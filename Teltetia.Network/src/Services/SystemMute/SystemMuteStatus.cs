/*
 * Records whether system mute is active for one world and when that was last reported. Setting
 * SystemMuteIsActive stamps the current local time even when the value is unchanged, so the
 * timestamp follows the last mute packet rather than the last change.
 */
using System;

namespace Teltetia.Network.Services.SystemMute
{
    public class SystemMuteStatus
    {
        private byte world;
        private bool systemMuteIsActive;
        private DateTime timeOfLastSystemMutePacket;
        
        public SystemMuteStatus(byte world, bool systemMuteIsActive)
        {
            this.world = world;
            this.systemMuteIsActive = systemMuteIsActive;
            this.timeOfLastSystemMutePacket = System.DateTime.Now;
        }

        public byte World
        {
            get { return this.world; }
        }

        public bool SystemMuteIsActive
        {
            get { return this.systemMuteIsActive; }
            set 
            { 
                this.systemMuteIsActive = value;
                timeOfLastSystemMutePacket = System.DateTime.Now;
            }
        }

        public DateTime TimeOfLastSystemMutePacket
        {
            get { return this.timeOfLastSystemMutePacket; }
        }
    }
}
