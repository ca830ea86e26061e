using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that deletes a <see cref="Teltetia.Core.VI6"/> from a <see cref="Teltetia.Core.World"/>.
    /// </summary>
    public class DeleteVI6Command : BaseDeleteUniverseEntityCommand
    {
        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public DeleteVI6Command()
        {
            Name = Teltetia.Resource.Resources.IdDeleteI6;
            Description = Teltetia.Resource.Resources.IdDeleteI6Desc;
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
            VI6 VI6ToDelete = PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VI6>();
            // The confirmation appears only when no schedule event uses any of the VI6 inputs.
            // Otherwise the conflicts are listed and the delete stops.
            if (CheckForInputChannelsUsedAsUserAudioInputs(VI6ToDelete))
            {
                if (MessageService.AskQuestion(Teltetia.Resource.Resources.IdDeleteAskI6, Teltetia.Resource.Resources.IdDeleteConfirm))
                {
                    Manager.VI6.Delete(VI6ToDelete);
                }
            }
        }

        /// <summary>
        /// Checks that the input channels of the VI6 are not in use by any <see cref="UserAudioInputEvent"/> or <see cref="BackgroundEvent"/>s.
        /// </summary>
        /// <param name="vi6">The VI6 being checked.</param>
        /// <returns>True if they are not in use.</returns>
        protected bool CheckForInputChannelsUsedAsUserAudioInputs(VI6 vi6)
        {
            bool channelsAvailable = true;
            List<string> conflicts = new List<string>();
            foreach (ScheduleEvent se in vi6.World.ScheduleEvents)
            {
                UserAudioInputEvent uiae = se as UserAudioInputEvent;
                if (uiae != null)
                {
                    // This assumes a VI6 has six input channels, indexed 0 to 5. Each conflict
                    // message names the channel from 1, so index 0 is reported as channel 1.
                    for (int i = 0; i < 6; i++)
                    {
                        // The cast to object makes this a reference comparison. It matches only
                        // when the event holds the very same channel instance.
                        if ((object)uiae.InputChannel == (object)vi6.InputChannels[i])
                        {
                            conflicts.Add(String.Format(Teltetia.Resource.Resources.IdDeleteAudioInputChannelInUseByUserAudioInputEvent,
                                i + 1, uiae.Description));
                            channelsAvailable = false;
                        }
                    }
                }
                BackgroundEvent be = se as BackgroundEvent;
                if (be != null)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        // Only the first background zone assignment is checked, so every
                        // BackgroundEvent must have at least one assignment.
                        if ((object)be.BackgroundZoneAssignmentList[0].BackgroundSourceChannel == (object)vi6.InputChannels[i])
                        {
                            conflicts.Add(String.Format(Teltetia.Resource.Resources.IdDeleteAudioInputChannelInUseByBackgroundEvent,
                                i + 1, be.Description));
                            channelsAvailable = false;
                        }
                    }
                }
            }
            // All conflicts are collected and shown together in one modal window, not stopping at
            // the first one found.
            if (conflicts.Count > 0)
            {
                FormValidationWindow window = new FormValidationWindow(conflicts);
                window.ShowDialog();
            }
            return channelsAvailable;
        }

        /// <summary>
        /// Wrapper for the CanDelete method of <see cref="BaseEntity"/>.
        /// </summary>
        protected override bool CanDelete()
        {
            // The null check keeps Execute from passing a null VI6 to the conflict check.
            return base.CanDelete() && PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VI6>() != null;
        }
    }
}
