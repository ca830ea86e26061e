using System;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Services;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that deletes an <see cref="Teltetia.Core.TTS1"/> from a <see cref="World"/>.
    /// </summary>
    public class DeleteTTS1Command : BaseDeleteUniverseEntityCommand
    {
        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public DeleteTTS1Command()
        {
            // These literal texts are not taken from Resources, so they are not localised like the
            // other commands.
            Name = "Delete TTS";
            Description = "Delete a TTS device";
        }

        /// <summary>
        /// This method executes the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert)
            {
                return;
            }
            TTS1 TTS1ToDelete = PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.TTS1>();

            // The message names the device type, not the device name. Declining leaves the model
            // unchanged.
            if (MessageService.AskQuestion(
                    String.Format(Teltetia.Resource.Resources.IdDeleteAskTTS, TTS1ToDelete.GetDeviceTypeString()),
                    Teltetia.Resource.Resources.IdDeleteConfirm))
            {
                Manager.TTS1.Delete(TTS1ToDelete);
            }
        }

        /// <summary>
        /// Wrapper for the CanDelete method of <see cref="BaseEntity"/>.
        /// </summary>
        protected override bool CanDelete()
        {
            // The null check keeps Execute from getting a null TTS1 when the selection is some
            // other type.
            return base.CanDelete() && PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.TTS1>() != null;
        }
    }
}
