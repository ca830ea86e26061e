/*
 * Opens the MS1 IP configuration dialog for the MS1 selected in the paging explorer tree, with
 * UseCobraNet set. Enabled needs the base conditions, a loaded universe, verified security and the
 * selected MS1's device online. It also needs a route: either the MS1 is in world 1 while the
 * active network path is CobraNet, or its world holds another MS1 whose control address is not
 * IPAddress.Any.
 */
using Teltetia.BusinessLayer;
using System.Net;

using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ConfigureMS1IPSettingsViaCobraNetCommand : PagingExplorerCommand
    {
        public ConfigureMS1IPSettingsViaCobraNetCommand()
        {
            Name = Resources.IdIPConfigurationUsingCobraNet;
            Description = Resources.IdIPConfigurationDesc;
            Category = Resources.IdConfig;
        }

        public override bool Enabled
        {
            get
            {
                MS1 ms1 = GetSelectedEntity<MS1>();
                if (base.Enabled && (Project.Universe != null) && (NetworkService.IsSecurityVerified) && (ms1 != null) && (DeviceService.IsDeviceOnline(ms1.World.Id, ms1.GetDeviceTypeId())))
                {
                    // World 1 reached over the CobraNet path qualifies directly, with no second
                    // MS1 needed.
                    if (ms1.World.Id == 1 && NetworkService.ActiveNetworkPath == TeltetiaNetworkPaths.CobraNet)
                    {
                        return true;
                    }
                    if (ms1.World.MS1s.Count > 1)
                     {
                        // If there is more than one MS1, then an MS1 can be configured on another MS1.  Look for
                        // any other MS1 that is not the current MS1.
                        foreach (MS1 ms1Processor in ms1.World.MS1s)
                        {
                            if (ms1Processor != ms1 && !IPAddress.Any.Equals(ms1Processor.ControlIPAddress))
                                return true;
                        }
                     }
                }
                return false;
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (CanExecuteAlert == false)
                return;

            // Use the selected MS1.
            MS1 ms1 = GetSelectedEntity<MS1>();

            // The selection is read again here instead of reusing the result from Enabled. The
            // dialog gets the MS1 and the CobraNet flag before it is shown modally over the main
            // window.
            MS1IPConfigurationDialog ms1IPConfigurationDialog = new MS1IPConfigurationDialog();
            ms1IPConfigurationDialog.MS1 = ms1;
            ms1IPConfigurationDialog.UseCobraNet = true;
            ms1IPConfigurationDialog.ShowDialog(MainWindowView.MainWindow);
        }
    }
}
