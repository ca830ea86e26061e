using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command to edit a WR1.
	/// </summary>
	public class EditWR1Command : PagingExplorerCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EditWR1Command"/> class.
		/// </summary>
		public EditWR1Command() : base()
		{
			Name = Resources.IdEditWR1;
			Description = Resources.IdEditWR1Desc;
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		/// <summary>
		/// Gets a value indicating whether [the command is enabled].
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// Enabled only while a WR1 is selected, and its own dialog opens.
				return SelectedEntityIs<WR1>();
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

			var selectedEntity = GetSelectedEntity<WR1>();
			DialogController.ShowPropertyDialogFor(selectedEntity);
		}
	}
}
