using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command to edit a VoIP1.
	/// </summary>
	public class EditVoIP1Command : PagingExplorerCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EditVoIP1Command"/> class.
		/// </summary>
		public EditVoIP1Command() : base()
		{
			Name = Resources.IdEditVoIP1;
			Description = Resources.IdEditVoIP1Desc;
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		/// <summary>
		/// Gets a value indicating whether [the command is enabled].
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// Enabled only for a VoIP1. Its dialog opens for the device itself; there is no
				// parent redirect as there is for redundant amplifiers.
				return SelectedEntityIs<VoIP1>();
			}
		}

		/// <summary>
		/// Runs the command.
		/// </summary>
		public override void Execute()
		{
			base.Execute();
			if(!CanExecuteAlert)
				return;

			var selectedEntity = GetSelectedEntity<VoIP1>();
			DialogController.ShowPropertyDialogFor(selectedEntity);
		}
	}
}
