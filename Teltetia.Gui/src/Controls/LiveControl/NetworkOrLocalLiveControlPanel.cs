/*
 * A user control for a conflict between network and local live-control settings. It lets callers
 * set the heading and description, and it turns clicks on the two links into the
 * UserRequestedUseNetwork and UserRequestedUseLocal events.
 */
using System;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls.LiveControl
{
    public partial class NetworkOrLocalLiveControlPanel : UserControl
    {
        public event EventHandler UserRequestedUseNetwork;
        
        public event EventHandler UserRequestedUseLocal;
        
        public NetworkOrLocalLiveControlPanel()
        {
            InitializeComponent();            
        }

        public string NetworkHeading
        {
            set
            {
                networkDiffersLabel.Text = value;
            }
        }

        public string NetworkDescription
        {
            set
            {
                descriptionLabel.Text = value;
            }
        }

        /// <summary>
        /// Handlers receive null as the event arguments, not EventArgs.Empty, so subscribers must
        /// not dereference e.
        /// </summary>
        private void OnUseLocalLinkClicked(object sender, EventArgs e)
        {
            if (UserRequestedUseLocal != null)
            {
                UserRequestedUseLocal(this, null);
            }
        }

        /// <summary>
        /// With no subscribers, the click on the network link does nothing.
        /// </summary>
        private void OnUseNetworkLinkClicked(object sender, EventArgs e)
        {
            if (UserRequestedUseNetwork != null)
            {
                UserRequestedUseNetwork(this, null);
            }
        }
    }
}
