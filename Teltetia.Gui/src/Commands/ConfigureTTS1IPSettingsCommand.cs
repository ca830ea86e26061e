/*
 * Opens the TTS1 IP configuration dialog for the selected TTS1, modal to the main window.
 */
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;

namespace Teltetia.Gui.Commands 
{
	public class ConfigureTTS1IPSettingsCommand : PagingExplorerCommand 
	{
		public ConfigureTTS1IPSettingsCommand() 
		{
			Name = Resources.IdIPConfiguration;
			Description = Resources.IdIPConfigurationDesc;
			Category = Resources.IdConfig;
		}

		public override bool Enabled 
		{
			get 
			{
				// The universe and security checks run first. The selection lookup and online
				// query happen only if those pass, and a missing TTS1 disables the command.
				var Enabled = base.Enabled && Project.Universe != null && NetworkService.IsSecurityVerified;
				if (Enabled)
				{
					var tts1 = GetSelectedEntity<TTS1>();
					Enabled = tts1 != null && DeviceService.IsDeviceOnline(tts1.World.Id, tts1.GetDeviceTypeId());
				}
				return Enabled;
			}
		}

		public override void Execute() 
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			var tts1 = GetSelectedEntity<TTS1>();
			var dialog = new TTS1IPConfigurationDialog {TTS1 = tts1};
			dialog.ShowDialog(MainWindowView.MainWindow);
		}
	}
}
