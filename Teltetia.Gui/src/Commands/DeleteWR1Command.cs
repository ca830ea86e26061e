using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command to delete the WR1.
	/// </summary>
	public class DeleteWR1Command : BaseDeleteUniverseEntityCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DeleteWR1Command"/> class.
		/// </summary>
		public DeleteWR1Command() : base()
		{
			Name = Resources.IdDeleteWR1;
			Description = Resources.IdDeleteWR1Desc;
		}

		/// <summary>
		/// Runs the command.
		/// </summary>
		public override void Execute()
		{
			base.Execute();
			if(!CanExecuteAlert)
				return;

			var wr1 = GetSelectedEntity<WR1>();
			// The WR1 is removed only after the user confirms.
			if(MessageService.AskQuestion(Resources.IdDeleteAskWR1, Resources.IdDeleteConfirm))
				Manager.WR1.Delete(wr1);
		}

		protected override bool CanDelete()
		{
			// Adds a rule to the base checks: the selection must be a WR1.
			return base.CanDelete() && GetSelectedEntity<WR1>() != null;
		}
	}
}
