/*
 * Applies an edited emergency page code to the world. VI8 input channels that use the code are
 * cleared when VI8Manager no longer supports it, and then the entity-updated and observer
 * notifications are raised.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Commands
{
    /// <summary>
    /// Updates an emergency page code
    /// </summary>
    public class UpdateEmergencyPageCodeCommand : WorldBaseCommand
    {
        private EmergencyPageCode emergencyPageCode;

        /// <summary>
        /// Initialises a new <see cref="UpdateEmergencyPageCodeCommand"/>
        /// </summary>
        public UpdateEmergencyPageCodeCommand(World world, EmergencyPageCode emergencyPageCode)
            : base(world)
        {
            this.emergencyPageCode = emergencyPageCode;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // Runs before the notifications, so observers see channels already detached from an
            // unsupported code.
            UpdateVI8References();

            OnEntityUpdated(this, emergencyPageCode, true);

            // notify observers
            ObserverService.OnEmergencyPageCodeUpdated(this, emergencyPageCode);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public static void Execute(World world, EmergencyPageCode pageCode)
        {
            // Convenience entry point; the parameter named pageCode is the emergency page code
            // being updated.
            new UpdateEmergencyPageCodeCommand(world, pageCode).Execute();
        }

        private void UpdateVI8References()
        {
            foreach (VI8 vi8 in World.VI8s)
            {
                foreach (DeviceAudioInputChannel channel in vi8.InputChannels)
                {
                    // The support check depends only on the page code, so it gives the same answer
                    // for every channel; channels holding other codes are left untouched.
                    if (channel.EmergencyPageCode == emergencyPageCode && !VI8Manager.IsEmergencyPageCodeSupported(emergencyPageCode))
                    {
                        // restore to unused value
                        channel.EmergencyPageCode = null;
                    }
                }
            }
        }
    }
}
