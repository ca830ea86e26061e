/*
 * A user control that tells the user the network is not responding and offers two link choices.
 * Clicking a link raises the matching event with EventArgs.Empty; what happens next is left to
 * subscribers.
 */
using System;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls.LiveControl
{
    public partial class NetworkNotRespondingLiveControlPanel : UserControl
    {
        public event EventHandler UserRequestedRetryNetworkAcquire;

        public event EventHandler UserRequestedUseLocalSettings;
        
        public NetworkNotRespondingLiveControlPanel()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// Write-only; it replaces the retry link's caption.
        /// </summary>
        public string RetryLink
        {
            set
            {
                retryLink.Text = value;
            }
        }

        /// <summary>
        /// Raised only when there is at least one subscriber; otherwise the click has no effect.
        /// </summary>
        private void OnRetryLinkClick(object sender, EventArgs e)
        {
            if (UserRequestedRetryNetworkAcquire != null)
            {
                UserRequestedRetryNetworkAcquire(this, EventArgs.Empty);
            }
        }
        
        private void OnUseLocalLinkClick(object sender, EventArgs e)
        {
            if (UserRequestedUseLocalSettings != null)
            {
                UserRequestedUseLocalSettings(this, EventArgs.Empty);
            }
        }
    }
}
