using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command to edit LSI-16.
	/// </summary>
	public class EditLSI16Command : PagingExplorerCommand
	{
		bool isEmergencyDevice;

		/// <summary>
		/// Initializes a new instance of the <see cref="EditLSI16Command"/> class.
		/// </summary>
		public EditLSI16Command() : base()
		{
			Name = Resources.IdEditLSI;
			Description = Resources.IdEditLSIDesc;
			Image = ImageService.GetBitmap("Properties.bmp");

		}

		/// <summary>
		/// As with delete, the emergency flag only changes the label text. Editing works the same
		/// either way.
		/// </summary>
		public EditLSI16Command(bool emergency) : base()
		{
			isEmergencyDevice = emergency;
			Name = emergency ? Resources.IdEditLSI16e : Resources.IdEditLSI;
			Description = emergency ? Resources.IdEditLSI16eDesc : Resources.IdEditLSIDesc;
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		/// <summary>
		/// Gets a value indicating whether [the command is enabled].
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// Enabled only while an LSI is selected, and Execute opens the dialog for that
				// same selection.
				return SelectedEntityIs<LSI>();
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

			var lsi = GetSelectedEntity<LSI>();
			DialogController.ShowPropertyDialogFor(lsi);
		}
	}
}
