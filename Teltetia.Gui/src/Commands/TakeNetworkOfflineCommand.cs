/*
 * Sets NetworkService.Online to false after the base command's checks, and is enabled only while
 * the network is online. The command image is set only when the disconnect icon loads.
 */
using Teltetia.Network.Services;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class TakeNetworkOfflineCommand : SecureCommand
	{
		public TakeNetworkOfflineCommand()
		{
			Name = Resources.IdOffline;
			Description = Resources.IdOfflineDesc;
			Category = Resources.IdCommandsNetwork;
			if (ImageService.GetIcon("disconnect2.ico", new System.Drawing.Size(16, 16)) != null)
			{
				Image = ImageService.GetIcon("disconnect2.ico", new System.Drawing.Size(16, 16)).ToBitmap();
			}
		}

		public override bool Enabled
		{
			get { return NetworkService.Online; }
		}

		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert) return; 

			NetworkService.Online = false;
		}
    }
}
