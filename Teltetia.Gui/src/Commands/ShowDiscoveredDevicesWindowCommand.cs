/*
 * Shows the main window's discovered-devices window. The command is enabled only while a universe
 * is loaded, and Execute stops if CanExecuteAlert is false after the base Execute.
 */
using Teltetia.BusinessLayer;
using Teltetia.Resource;
using Teltetia.Gui.Main;

namespace Teltetia.Gui.Commands
{
    public class ShowDiscoveredDevicesWindowCommand : SecureCommand
    {
        public ShowDiscoveredDevicesWindowCommand()
        {
            Name = Resources.IdShowDiscoveredDevicesWindow;
            Description = Resources.IdShowDiscoveredDevicesWindowDesc;
            Category = Resources.IdCommandsNetwork;
        }
        
        public override bool Enabled
        {
            get { return Project.Universe != null; }
        }

        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert)
                return;
            MainWindowView.MainWindow.ShowDiscoveredDevicesWindow();
        }
    }
}
