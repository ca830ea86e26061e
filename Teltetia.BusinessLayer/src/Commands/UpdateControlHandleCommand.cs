using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
    /// <summary>
    /// Updates a control handle
    /// </summary>
    public class UpdateControlHandleCommand : BaseCommand
    {
        private ControlHandle controlHandle;

        /// <summary>
        /// Initialises a new <see cref="UpdateControlHandleCommand"/>
        /// </summary>
        public UpdateControlHandleCommand(ControlHandle controlHandle)
        {
            this.controlHandle = controlHandle;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // This only marks the handle as updated and notifies observers; no dependent
            // references are adjusted.
            OnEntityUpdated(this, controlHandle, true);

            // notify observers
            ObserverService.OnControlHandleUpdated(this, controlHandle);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public static void Execute(ControlHandle controlHandle)
        {
            // This is a shortcut for building and running the command in one call.
            new UpdateControlHandleCommand(controlHandle).Execute();
        }
    }
}
