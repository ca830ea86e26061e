using System;
using System.Windows.Forms;
using Teltetia.Network;
using Teltetia.Resource;

namespace Teltetia.MS1.DeviceMaintenance
{
    public partial class NetworkInterfaceSelectionDialog : Form
    {
        public NetworkInterfaceSelectionDialog()
        {
            InitializeComponent();
            comboBox.Items.Clear();
            foreach (var nic in NetworkInterfaces.DeviceList)
            {
                comboBox.Items.Add(nic);
            }
            // Throws if the device list is empty, because index 0 then lies outside the item
            // range; a non-empty list always opens with the first interface chosen.
            comboBox.SelectedIndex = 0;
        }

        public NetworkInterfaceInfo SelectedNIC
        {
            // Null when nothing is selected.
            get { return comboBox.SelectedItem as NetworkInterfaceInfo; }
        }

        private void OnFormLoaded(object sender, EventArgs e)
        {
            LocaliseStrings();
        }

        private void LocaliseStrings()
        {
            Text = Resources.IdPleaseSpecifyTheNetworkInterfaceConnectedToTheCobraNetNetwork;
            networkInterfaceLabel.Text = Resources.IdNetworkInterfaces;
        }
    }
}
