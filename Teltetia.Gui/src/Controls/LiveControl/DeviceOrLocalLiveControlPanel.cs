using System;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls.LiveControl
{
    /// <summary>
    /// Lets the user choose between the device's and the local settings when they differ.
    /// </summary>
    public partial class DeviceOrLocalLiveControlPanel : UserControl
    {

        #region IDeviceOrLocalLiveControlPanel Members

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceOrLocalLiveControlPanel()
        {
            // Shown when the device and local settings differ. The user's choice is passed on
            // through the two events below.
            InitializeComponent();
        }

        /// <summary>
        /// User Event requesting this control to use the device's configuration
        /// </summary>
        public event System.EventHandler UserRequestedUseNetwork;
        private void OnUseNetworkLinkClicked(object sender, System.EventArgs e)
        {
            // Raised with null event data, so handlers must not read e. With no subscriber the
            // click does nothing.
            if (UserRequestedUseNetwork != null)
            {
                UserRequestedUseNetwork(this, null);
            }
        }

        /// <summary>
        /// User Event requesting this control to use it's own configuration
        /// </summary>
        public event System.EventHandler UserRequestedUseLocal;
        private void OnUseLocalLinkClicked(object sender, System.EventArgs e)
        {
            // Also raised with null event data.
            if (UserRequestedUseLocal != null)
            {
                UserRequestedUseLocal(this, null);
            }
        }

        #endregion
    }
}
