using System.Windows.Forms;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Main;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command of shutting down the application.
	/// </summary>
	public class ApplicationExitCommand : BaseCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationExitCommand"/> class.
		/// </summary>
		public ApplicationExitCommand() : base()
		{
			Name = Resources.IdExit;
			Description = Resources.IdExit;
			Category = Resources.IdCommandsFile;
		}

		/// <summary>
		/// Gets a value indicating whether [the command is enabled].
		/// </summary>
		/// <value><c>true</c> if [the command is enabled]; otherwise, <c>false</c>.</value>
		public override bool Enabled
		{
			// Always enabled, so the user can leave the application in any state.
			get { return true; }
		}

		/// <summary>
		/// Runs the command.
		/// </summary>
		public override void Execute()
		{
			// Closing the main window, rather than ending the process, lets the form's closing
			// events run first.
			MainWindowView.MainWindow.Close();
		}
	}
}
