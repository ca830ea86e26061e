/*
 * Deletes a selected VI8, but only when no schedule event in its world uses one of its input
 * channels. Execute first runs the channel-usage check. That check lists every conflict in one
 * validation window, and the command returns without asking anything if a conflict exists. When
 * there is none, the user confirms and the VI8 manager deletes the device. CanDelete additionally
 * requires that a VI8 is actually selected.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.Gui.Commands
{
    public class DeleteVI8Command : BaseDeleteUniverseEntityCommand
    {
        public DeleteVI8Command()
        {
            this.Name = Teltetia.Resource.Resources.IdDeleteVI8;
            this.Description = Teltetia.Resource.Resources.IdDeleteVI8;
        }

        #region Execution

        public override void Execute()
        {
            base.Execute();

            if (!this.CanExecuteAlert)
            {
                return;
            }

            VI8 vi8ToDelete = PagingExplorerCommand.GetSelectedEntity<VI8>();

            // A false result means the conflict window has already been shown, so the delete
            // prompt is skipped altogether.
            if (CheckForInputChannelsUsedAsUserAudioInputs(vi8ToDelete))
            {
                if (MessageService.AskQuestion(Teltetia.Resource.Resources.IdDeleteAskVI8, Teltetia.Resource.Resources.IdDeleteConfirm))
                {
                    BusinessLayer.Managers.Manager.VI8.Delete(vi8ToDelete);
                }
            }
        }

        /// <summary>
        /// Checks whether the vi8 about to be deleted is being referenced by any UserAudioInput or Background events.  Displays UI and returns false if it is being 
        /// referenced.
        /// </summary>
        /// <param name="vi8"></param>
        /// <returns></returns>
        protected Boolean CheckForInputChannelsUsedAsUserAudioInputs(VI8 vi8)
        {
            // This starts true and becomes false on the first match. It is not reset, so any
            // single conflict blocks the delete.
            Boolean result = true;
            List<String> userAudioInputsUsingInput = new List<string>();

            // Every schedule event in the device's world is scanned. The "as" casts let one loop
            // handle both user-audio-input and background events, and other event types are
            // ignored.
            foreach (ScheduleEvent sEvent in vi8.World.ScheduleEvents)
            {
                UserAudioInputEvent userAudioInput = sEvent as UserAudioInputEvent;

                if (userAudioInput != null)
                {
                    // Every input channel is checked; messages number them from 1,
                    // so index 0 is reported as channel 1.
                    for (int i = 0; i < vi8.InputChannels.Count; i++)
                    {
                        if (userAudioInput.InputChannel == vi8.InputChannels[ i])
                        {
                            // Each match adds its own message, so one event that matches several
                            // channels produces several lines.
                            userAudioInputsUsingInput.Add(string.Format(Resources.IdDeleteAudioInputChannelInUseByUserAudioInputEvent, i + 1, userAudioInput.Description));
                            result = false;
                        }
                    }
                }

                // For background events, only the source channel of the first entry in
                // BackgroundZoneAssignmentList is compared against the channels.
                BackgroundEvent background = sEvent as BackgroundEvent;

                if (background != null)
                {
                    for (int i = 0; i < vi8.InputChannels.Count; i++)
                    {
                        if (background.BackgroundZoneAssignmentList[0].BackgroundSourceChannel == vi8.InputChannels[ i])
                        {
                            userAudioInputsUsingInput.Add(string.Format(Resources.IdDeleteAudioInputChannelInUseByBackgroundEvent, i + 1, background.Description));
                            result = false;
                        }
                    }
                }
            }

            // The window opens modally only when there is at least one message, and it shows all
            // conflicts together instead of one dialog per conflict.
            if (userAudioInputsUsingInput.Count > 0)
            {
                FormValidationWindow messageBox = new FormValidationWindow(userAudioInputsUsingInput);
                messageBox.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Checks if can delete
        /// </summary>
        /// <returns>true/false</returns>
        protected override bool CanDelete()
        {
            // Both conditions must hold. If the base rule passes but the selection is not a VI8,
            // the typed lookup is null and delete is refused.
            return (base.CanDelete() && PagingExplorerCommand.GetSelectedEntity<VI8>() != null);
        }
        #endregion
    }
}
