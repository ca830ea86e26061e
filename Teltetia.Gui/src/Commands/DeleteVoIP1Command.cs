using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command to delete the VoIP1.
	/// </summary>
	public class DeleteVoIP1Command : BaseDeleteUniverseEntityCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DeleteVoIP1Command"/> class.
		/// </summary>
		public DeleteVoIP1Command() : base()
		{
			Name = Resources.IdDeleteVoIP1;
			Description = Resources.IdDeleteVoIP1Desc;
		}

		/// <summary>
		/// Runs the command.
		/// </summary>
		public override void Execute()
		{
			base.Execute();
			if(!CanExecuteAlert)
				return;

			var voip1 = GetSelectedEntity<VoIP1>();
			// The device is removed only after the user confirms.
			if(MessageService.AskQuestion(Resources.IdDeleteAskVoIP1, Resources.IdDeleteConfirm))
				Manager.VoIP1.Delete(voip1);
		}

		/// <summary>
		/// Adds a rule to the base checks: the selection must be a VoIP1 before it can go to
		/// VoIP1Manager.Delete.
		/// </summary>
		protected override bool CanDelete()
		{
			return base.CanDelete() && GetSelectedEntity<VoIP1>() != null;
		}
	}
}
