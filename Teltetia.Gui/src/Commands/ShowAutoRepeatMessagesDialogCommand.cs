/*
 * Opens the auto-repeat message manager dialog modally for one world that has MS1 devices, taken
 * either from the constructor or from the current selection.
 */
using Teltetia.Core;
using Teltetia.Gui.Main;
using Teltetia.Resource;
using System.Windows.Forms;
using Teltetia.Gui.Dialogs;
using Teltetia.Network.Services;
using Teltetia.Gui.Services;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Commands
{
	#region Aspect-ized code.
	public sealed class ShowAutoRepeatMessagesDialogCommand : PagingExplorerCommand
	{
		private World world;

		#region Constructors

		public ShowAutoRepeatMessagesDialogCommand(World world)
			: this()
		{
			this.world = world;
		}

		public ShowAutoRepeatMessagesDialogCommand()
		{
			this.Name = Resources.IdAutoRepeatingMessageManager;
			this.Description = this.Name;
			this.Category = Resources.IdCommandsTools;
			this.ShortcutKeys = Keys.None;
		}

		#endregion

		/// <summary>
		/// Disabled when there are no worlds, before security is verified, or when the universe
		/// itself is selected while it holds several worlds, since no single world is then implied.
		/// Otherwise the selected entity's world must have an MS1.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				if (Project.Universe == null || Project.Universe.Worlds.Count == 0)
				{
					return false;
				}

				if (!NetworkService.IsSecurityVerified)
				{
					return false;
				}

				if (this.SelectedEntityIsUniverse() && Project.Universe.Worlds.Count > 1)
				{
					return false;
				}

				World world = PagingExplorerCommand.GetWorldOfSelectedEntity();

				return (world != null) &&
						(world.MS1s.Count > 0);
			}
		}

		public override void Execute()
		{
			base.Execute();

			if (!CanExecuteAlert)
				return;

			// A world taken from the selection is cleared again after the dialog, so the next run
			// reads the selection afresh, while a world given to the constructor is kept.
			bool worldIsNotSpecified = false;

			// If the world has not been specified, use the selected world...
			if (this.world == null)
			{
				this.world = GetWorldOfSelectedEntity();
				worldIsNotSpecified = true;
			}

			if (this.world != null && this.world.MS1s.Count > 0)
			{
				// Display the manager...
				AutoRepeatMessageManagerDialog dialog = new AutoRepeatMessageManagerDialog();
				dialog.World = this.world;
                dialog.ShowDialog(); 
			}
			else
			{
				MessageBox.Show(Resources.IdShowControlHandleFailSelectWorld, Resources.IdUnableToDisplayAutoRepeatMessageManager, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			if (worldIsNotSpecified)
				this.world = null;
		}
	}
	#endregion
}
