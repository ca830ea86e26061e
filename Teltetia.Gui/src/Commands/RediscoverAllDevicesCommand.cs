/*
 * Starts rediscovery of the whole device universe from F9. It is enabled only while a project
 * universe is loaded and network security is verified.
 */
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class RediscoverAllDevicesCommand : SecureCommand
    {
        public RediscoverAllDevicesCommand()
        {
            Name = Resources.IdRefreshNetwork;
            Image = ImageService.GetBitmap("refresh1.bmp");
            ShortcutKeys = System.Windows.Forms.Keys.F9;
            Category = Resources.IdCommandsNetwork;
        }

        public override bool Enabled
        {
            get { return Project.Universe != null && NetworkService.IsSecurityVerified; }
        }

        public override void Execute()
        {
            base.Execute();
            // Rediscovery runs straight after the base step, and its outcome is not inspected
            // here.
            DeviceService.RediscoverUniverse();
        }
    }
}
