using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command for deleting a DS4 from the system.
	/// </summary>
	public class DeleteDS4Command : BaseDeleteUniverseEntityCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DeleteDS4Command"/> class.
		/// </summary>
		public DeleteDS4Command() : base()
		{
			Name = Resources.IdDeleteDS4;
			Description = Resources.IdDeleteDS4Desc;
		}

		/// <summary>
		/// Runs the command.
		/// </summary>
		public override void Execute()
		{
			base.Execute();
			if(!CanExecuteAlert)
				return;

			var ds4 = GetSelectedEntity<DS4>();
			// The station is removed only after the user confirms.
			if(MessageService.AskQuestion(Resources.IdDeleteAskDS4, Resources.IdDeleteConfirm))
				Manager.DS4.Delete(ds4);
		}

		protected override bool CanDelete()
		{
			// Adds a rule to the base checks: the selection must be a DS4.
			return base.CanDelete() && GetSelectedEntity<DS4>() != null;
		}
	}
}
