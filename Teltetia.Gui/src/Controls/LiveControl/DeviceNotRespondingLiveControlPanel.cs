using System.Windows.Forms;

namespace Teltetia.Gui.Controls.LiveControl
{
    /// <summary>
    /// Displays that the Gui has no idea what knobs are on the Physical unit
    /// </summary>
    public partial class DeviceNotRespondingLiveControlPanel : UserControl
    {
        #region IDeviceNotRespondingLiveControlPanel Members

        /// <summary>
        /// Shown when the device does not answer. It only raises events; the retry or push is left
        /// to the subscribers.
        /// </summary>
        public DeviceNotRespondingLiveControlPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// User wants to retry to acquire live control
        /// </summary>
        public event System.EventHandler UserRequestedRetryLiveControlAcquire;
        private void OnRetryLinkClick(object sender, System.EventArgs e)
        {
            // With no subscriber the click does nothing.
            if (UserRequestedRetryLiveControlAcquire != null)
            {
                UserRequestedRetryLiveControlAcquire(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// User wants to push the local settings to the device
        /// </summary>
        public event System.EventHandler UserRequestedUseLocalSettings;
        /// <summary>
        /// User clicked the reset back to local settings link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUseLocalLinkClick(object sender, System.EventArgs e)
        {
            if (UserRequestedUseLocalSettings != null)
            {
                UserRequestedUseLocalSettings(this, System.EventArgs.Empty);
            }

        }

        /// <summary>
        /// Exposed so the owner can reach the use-local link directly, for example to hide or
        /// disable it.
        /// </summary>
        public LinkLabel UseLocalLinkLabel
        {
            get { return useLocalLink; }
        }

        #endregion
    }
}
