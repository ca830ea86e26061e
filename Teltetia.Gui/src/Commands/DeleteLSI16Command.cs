using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command to delete the LSI-16.
	/// </summary>
	public class DeleteLSI16Command : BaseDeleteUniverseEntityCommand
	{
		bool isEmergencyDevice;

		/// <summary>
		/// Initializes a new instance of the <see cref="DeleteLSI16Command"/> class.
		/// </summary>
		public DeleteLSI16Command() : base()
		{
			Name = Resources.IdDeleteLSI;
			Description = Resources.IdDeleteLSIDesc;
		}

		/// <summary>
		/// The flag only picks the e-variant name and description. The delete steps are the same
		/// either way.
		/// </summary>
		public DeleteLSI16Command(bool emergency) : base()
		{
			isEmergencyDevice = emergency;
			Name = emergency ? Resources.IdDeleteLSI16e : Resources.IdDeleteLSI;
			Description = emergency ? Resources.IdDeleteLSI16eDesc : Resources.IdDeleteLSIDesc;
		}

		/// <summary>
		/// Runs the command.
		/// </summary>
		public override void Execute()
		{
			base.Execute();
			if(!CanExecuteAlert)
				return;

			var lsi16 = GetSelectedEntity<LSI>();
			// The LSI is removed only after the user confirms.
			if(MessageService.AskQuestion(Resources.IdDeleteAskLSI, Resources.IdDeleteConfirm))
				Manager.LSI16.Delete(lsi16);
		}

		/// <summary>
		/// Adds a rule to the base checks: the selection must be an LSI.
		/// </summary>
		protected override bool CanDelete()
		{
			return base.CanDelete() && GetSelectedEntity<LSI>() != null;
		}
	}
}
