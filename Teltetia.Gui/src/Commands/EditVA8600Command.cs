using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command to edit a VA-8600 amplifier.
	/// </summary>
	public class EditVA8600Command : PagingExplorerCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EditVA8600Command"/> class.
		/// </summary>
		public EditVA8600Command() : base()
		{
			Name = Resources.IdEditVA8600;
			Description = Resources.IdEditVA8600Desc;
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		/// <summary>
		/// Gets a value indicating whether [the command is enabled].
		/// </summary>
		public override bool Enabled
		{
			get
			{
				return SelectedEntityIs<VA8600>();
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

			var selectedEntity = GetSelectedEntity<VA8600>();
			// A redundant unit sits under another VA8600, so its dialog opens for that parent. A
			// VA8600 with no VA8600 parent opens its own dialog.
			var parent = GetParentOfSelectedEntity() as VA8600;
			//redundant VA8600, we need to show property windows properly
			if(parent != null)
				DialogController.ShowPropertyDialogFor(parent);
			else
				DialogController.ShowPropertyDialogFor(selectedEntity);
		}
	}
}
