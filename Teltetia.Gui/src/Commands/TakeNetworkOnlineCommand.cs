/*
 * Brings the network online, bound to F10, after refreshing the network interface list and
 * selecting the interface that matches the project's stored NIC MAC address. The command is
 * enabled only while a universe is loaded and the network is offline.
 */
using System;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Network;
using Teltetia.Network.Services;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class TakeNetworkOnlineCommand : SecureCommand
    {
        public TakeNetworkOnlineCommand()
        {
            Name = Resources.IdOnline;
            ShortcutKeys = Keys.F10;
            Description = Resources.IdOnlineDesc;
            Category = Resources.IdCommandsNetwork;
            if (ImageService.GetIcon("internetconnection.ico", new System.Drawing.Size(16, 16)) != null)
            {
                Image = ImageService.GetIcon("internetconnection.ico", new System.Drawing.Size(16, 16)).ToBitmap();
            }
        }

        public override bool Enabled
        {
            get { return Project.Universe != null && NetworkService.Online == false; }
        }

        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert) return;

            // Repeats the Enabled condition, so an Execute call while already online does nothing.
            if (!NetworkService.Online)
            {
                NetworkInterfaces.RefreshList();
                // Without a stored MAC address the network stays offline and an error is shown.
                if (!String.IsNullOrEmpty(Project.Universe.ProjectInfo.NicMacAddress))
                {
                    // When no interfaces are found, the current NetworkService.NetworkInterface is
                    // kept, but Online is still set to true.
                    if (NetworkInterfaces.DeviceCount > 0)
                        NetworkService.NetworkInterface = NetworkInterfaces.SelectDevice(Project.Universe.ProjectInfo.NicMacAddress);

                    NetworkService.Online = true;
                }
                else
                {
                    MessageService.ShowError(Resources.IdNoNicSelected);
                }
            }
        }
    }
}
