/*
 * Pairs an UpdatableZone with the core user-audio-input zone built from it. Execute always builds
 * a new core zone from the wrapped zone and replaces any zone held before.
 */
using System;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    [Serializable]
    public class UpdatableUserAudioInputEventZone :ICommand
    {
        private UpdatableZone mZone;
        private UserAudioInputEventZone mUserAudioInputEventZone;

        public UpdatableZone Zone
        {
            get { return this.mZone; }
        }

        public UserAudioInputEventZone UserAudioInputEventZone
        {
            get { return this.mUserAudioInputEventZone; }
        }

        public UpdatableUserAudioInputEventZone(UpdatableZone zone)
        {
            this.mZone = zone;
        }

        /// <summary>
        /// Wraps an existing core zone, resolving its UpdatableZone through WorldAdapter from the
        /// zone's own world.
        /// </summary>
        public UpdatableUserAudioInputEventZone(World world, UserAudioInputEventZone uaiez)
        {
            this.mUserAudioInputEventZone = uaiez;
            this.mZone = WorldAdapter.GetUpdatableZone(world, uaiez.Zone.World, uaiez.Zone);
        }

        public void Execute()
        {
            this.mUserAudioInputEventZone = new UserAudioInputEventZone(this.mZone.Zone);
        }
    }
}
