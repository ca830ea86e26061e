using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command for changing a DS4 from the system.
	/// </summary>
	public class EditDS4Command : PagingExplorerCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EditDS4Command"/> class.
		/// </summary>
		public EditDS4Command() : base()
		{
			Name = Resources.IdEditDS4;
			Description = Resources.IdEditDS4Desc;
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		/// <summary>
		/// Gets a value indicating whether [the command is enabled].
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// Enabled only while a DS4 is selected, and its own dialog opens.
				return SelectedEntityIs<DS4>();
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

			var selectedEntity = GetSelectedEntity<DS4>();
			DialogController.ShowPropertyDialogFor(selectedEntity);
		}
	}
}
