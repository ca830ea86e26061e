using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command for changing a DS10 in the system.
	/// </summary>
	public class EditDS10Command : PagingExplorerCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EditDS10Command"/> class.
		/// </summary>
		public EditDS10Command() : base()
		{
			Name = Resources.IdEditDS10;
			Description = Resources.IdEditDS10Desc;
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		/// <summary>
		/// Gets a value indicating whether [the command is enabled].
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// Enabled only while a DS10 is selected, and its own dialog opens.
				return SelectedEntityIs<DS10>();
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

			var selectedEntity = GetSelectedEntity<DS10>();
			DialogController.ShowPropertyDialogFor(selectedEntity);
		}
	}
}
