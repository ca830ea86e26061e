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
            // Index 0 lies outside the item range when the device list is empty, so nothing
            // is chosen then; a non-empty list always opens with the first interface chosen.
            if (comboBox.Items.Count > 0)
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
