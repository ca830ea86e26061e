using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command for deleting a DS10 from the system.
	/// </summary>
	public class DeleteDS10Command : BaseDeleteUniverseEntityCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DeleteDS10Command"/> class.
		/// </summary>
		public DeleteDS10Command() : base()
		{
			Name = Resources.IdDeleteDS10;
			Description = Resources.IdDeleteDS10Desc;
		}

		/// <summary>
		/// Runs the command.
		/// </summary>
		public override void Execute()
		{
			base.Execute();
			if(!CanExecuteAlert)
				return;

			var ds10 = GetSelectedEntity<DS10>();
			// The station is removed only after the user confirms.
			if(MessageService.AskQuestion(Resources.IdDeleteAskDS10, Resources.IdDeleteConfirm))
				Manager.DS10.Delete(ds10);
		}

		protected override bool CanDelete()
		{
			// Adds a rule to the base checks: the selection must be a DS10.
			return base.CanDelete() && GetSelectedEntity<DS10>() != null;
		}
	}
}
