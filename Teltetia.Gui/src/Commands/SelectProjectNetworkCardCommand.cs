/*
 * Lets the user choose the network card for the loaded project. A selection dialog opens centred
 * on the main window, and on OK the chosen card's MAC address is stored in the project info and
 * the settings are saved.
 */
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Gui.Settings;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class SelectProjectNetworkCardCommand : SecureCommand
    {
        public SelectProjectNetworkCardCommand()
        {
            Name = Resources.IdSelectNIC;
            Description = Resources.IdSelectNIC;
            Category = Resources.IdCommandsNetwork;
            Image = ImageService.GetBitmap("placeholder.bmp");
        }

        public override bool Enabled
        {
            get { return true; }
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
                return;

            // Without a loaded universe the command does nothing, even though Enabled always
            // reports true.
            if (Project.Universe != null)
            {
                var selectedDevicesDialog = new SelectNetworkCardForm();
                selectedDevicesDialog.StartPosition = FormStartPosition.CenterParent;

                if (selectedDevicesDialog.ShowDialog(MainWindowView.MainWindow) == DialogResult.OK)
                {
                    // Cancelling, or confirming with no card selected, leaves the stored address
                    // and the settings untouched.
                    if (selectedDevicesDialog.NetworkAdapterControl != null && selectedDevicesDialog.NetworkAdapterControl.SelectedCard != null)
                    {
                        Project.Universe.ProjectInfo.NicMacAddress = selectedDevicesDialog.NetworkAdapterControl.SelectedCard.MACAddress;
                        Project.SaveSettings();
                    }
                }
            }
        }
    }
}
