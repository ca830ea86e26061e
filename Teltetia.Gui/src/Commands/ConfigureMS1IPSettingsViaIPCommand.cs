/*
 * Opens the MS1 IP configuration dialog for the selected MS1, modal to the main window and with
 * UseCobraNet set to false.
 */
using System.Net;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Network.Services;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;

namespace Teltetia.Gui.Commands 
{
	public class ConfigureMS1IPSettingsViaIPCommand : PagingExplorerCommand 
	{
		public ConfigureMS1IPSettingsViaIPCommand() 
		{
			Name = Resources.IdIPConfiguration;
			Description = Resources.IdIPConfigurationDesc;
			Category = Resources.IdConfig;
		}

		public override bool Enabled 
		{
			get 
			{
				var ms1 = GetSelectedEntity<MS1>();
				// Requires the base rule, a loaded universe, verified security, and a selected MS1
				// that is online in its world. The MS1's control address must also differ from
				// IPAddress.Any.
				if (base.Enabled && Project.Universe != null && NetworkService.IsSecurityVerified && ms1 != null && DeviceService.IsDeviceOnline(ms1.World.Id, ms1.GetDeviceTypeId()) && !IPAddress.Any.Equals(ms1.ControlIPAddress))
					return true;
				return false;
			}
		}

		public override void Execute() 
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			var ms1 = GetSelectedEntity<MS1>();
			var dialog = new MS1IPConfigurationDialog {MS1 = ms1, UseCobraNet = false};
			dialog.ShowDialog(MainWindowView.MainWindow);
		}
	}
}
