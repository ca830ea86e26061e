/*
 * Deletes the selected MS1 from its world after the user confirms, in up to two prompts. When the
 * device is online and security is verified, it first resets the device through
 * ResetInitialiseMS1Command with that command's message turned off. If this is the world's only
 * MS1, the world's schedule events are cleared and the scheduler is disabled before the manager
 * removes the device.
 */
using System;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that deletes a <see cref="MS1"/> from a <see cref="World"/>.
    /// </summary>
    public class DeleteMS1Command : BaseDeleteUniverseEntityCommand
    {

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        /// <param name="isExtendedHardware">Specifies whether this command is used for the extended hardware or not.</param>
        public DeleteMS1Command(bool isExtendedHardware)
        {
            Name = isExtendedHardware ? Resources.IdDeleteMS1e : Resources.IdDeleteMS1;
            Description = isExtendedHardware ? Resources.IdDeleteMS1eDesc : Resources.IdDeleteMS1Desc;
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
            MS1 MS1ToDelete = PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.MS1>();
            World world = MS1ToDelete.World;

            bool okToDelete = true;
            // Worked out before anything is removed: with MS1s.Count of 1, 1 - 1 == 0 marks this
            // as the last MS1; with 2 it is false and the schedule stays.
            bool isLastMS1 = world.MS1s.Count - 1 == 0;
            // The schedule warning appears only when events would be lost; answering No leaves
            // okToDelete false, which skips every later step.
            if (isLastMS1 && (world.ScheduleEvents.Count > 0))
            {
                okToDelete = MessageService.AskQuestion(Resources.IdLastMS1AskDeleteSchedule, Resources.IdDeleteConfirm);
            }

            bool isOnline = false;

            if (okToDelete)
            {

                isOnline = DeviceService.IsDeviceOnline(MS1ToDelete.World.Id, MS1ToDelete.GetDeviceTypeId());
                bool securityVerified = NetworkService.IsSecurityVerified;

                // An offline device and an unverified security state are handled the same way: the
                // user is asked to reset the MS1 by hand, and no reset is sent.
                if (!isOnline || !securityVerified)
                {
                    isOnline = false;
                    okToDelete = MessageService.AskQuestion(Resources.IdHintResetMS1BeforeDeletingIt, Resources.IdDeleteConfirm);
                }
                else
                {
                    isOnline = true;
                    okToDelete = MessageService.AskQuestion(String.Format(Resources.IdDeleteAskMS1, MS1ToDelete.Name), Resources.IdDeleteConfirm);
                }

            }

            if (okToDelete)
            {
                // isOnline is true here only if both checks passed and the user confirmed, so the
                // reset runs before the manager deletes the device.
                if (isOnline)
                {
                    ResetInitialiseMS1Command resetMS1Command = new ResetInitialiseMS1Command();
                    if (resetMS1Command.CanExecute)
                    {
                        resetMS1Command.ShowMessage = false;
                        resetMS1Command.Execute();
                    }
                }

                // Schedules are cleared only after confirmation, so a declined delete keeps them.
                if (isLastMS1)
                {
                    world.ScheduleEvents.Clear();
                    world.SchedulerEnabled = false;
                }
                Manager.MS1.Delete(MS1ToDelete);
            }
        }

        /// <summary>
        /// Wrapper for the CanDelete method of <see cref="BaseEntity"/>.
        /// </summary>
        protected override bool CanDelete()
        {
            return base.CanDelete() && PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.MS1>() != null;
        }
    }
}
