using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that deletes an <see cref="Teltetia.Core.VO4"/> from a <see cref="World"/>.
    /// </summary>
    public class DeleteVO4Command : BaseDeleteUniverseEntityCommand
    {
        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public DeleteVO4Command()
        {
            Name = Teltetia.Resource.Resources.IdDeleteO4;
            Description = Teltetia.Resource.Resources.IdDeleteO4Desc;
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
            VO4 VO4ToDelete = PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VO4>();

            // The confirmation text is fixed and does not name the device. Declining leaves the
            // model unchanged.
            if (MessageService.AskQuestion(Teltetia.Resource.Resources.IdDeleteAskO4, Teltetia.Resource.Resources.IdDeleteConfirm))
            {
                Manager.VO4.Delete(VO4ToDelete);
            }
        }

        /// <summary>
        /// Wrapper for the CanDelete method of <see cref="BaseEntity"/>.
        /// </summary>
        protected override bool CanDelete()
        {
            // Execute relies on this null check to get a real VO4.
            return base.CanDelete() && PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.VO4>() != null;
        }
    }
}
