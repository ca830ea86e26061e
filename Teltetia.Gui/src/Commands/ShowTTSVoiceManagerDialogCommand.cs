/*
 * Opens the TTS voice management dialog over the main window for all worlds of the universe. The
 * command is enabled only when a universe is loaded, network security is verified and at least one
 * world contains TTS1s.
 */
using Teltetia.BusinessLayer;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Core;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	public sealed class ShowTTSVoiceManagerDialogCommand : PagingExplorerCommand
	{
		public ShowTTSVoiceManagerDialogCommand()
		{
			Name = Resources.IdTTSVoiceManagement;
			Description = Resources.IdTTSVoiceManagement;
			Category = Resources.IdCommandsTools;
		}

        public override bool Enabled
        {
            get
            {
                // The universe null test comes first, so UniverseContainsTTS1s never runs without
                // a universe.
                return Project.Universe != null && NetworkService.IsSecurityVerified && UniverseContainsTTS1s();
            }
        }

		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert) return;
			TTSVoiceManagementDialog dlg = new TTSVoiceManagementDialog(Project.Universe.Worlds);
			dlg.ShowDialog(MainWindowView.MainWindow);
		}

        private bool UniverseContainsTTS1s()
        {
            bool containsTTS1s = false;
            // The loop stops at the first world whose ContainsTTS1s returns true. With no worlds,
            // the result is false.
            foreach(World world in Project.Universe.Worlds)
            {
                if(world.ContainsTTS1s())
                {
                    containsTTS1s = true;
                    break;
                }
            }
            return containsTTS1s;
        }
	}
}
