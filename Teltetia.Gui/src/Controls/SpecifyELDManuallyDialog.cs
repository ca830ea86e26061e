using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Displays a dialog to let the user manually enter the mac address and location for an ELD.
    /// </summary>
    public partial class SpecifyELDManuallyDialog : BaseWindowView
    {
        #region constructor

        /// <summary>
        /// Create a new instance.
        /// </summary>
        public SpecifyELDManuallyDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the length limit applies to the created text box.
            LayoutForm();
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="macAddress">Initial value for the mac address.</param>
        /// <param name="location">Initial value for the location.</param>
        public SpecifyELDManuallyDialog(string macAddress, string location) : this()
        {
            // Values are set after the masked editor exists; input must fit the six-pair hex mask
            // to be accepted.
            this.macAddressTextBox.Text = macAddress;
            this.locationTextBox.Text = location;            
        }

#endregion

        #region public properties

        /// <summary>
        /// Get the entered mac address.
        /// </summary>
        public string MACAddress
        {
            get { return this.macAddressTextBox.Text; }
        }

        /// <summary>
        /// Get the entered text in the location textbox.
        /// </summary>
        public string LocationString
        {
            get { return this.locationTextBox.Text; }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Set any remaining properties required to get the dialog to display correctly.
        /// </summary>
        private void LayoutForm()
        {
            // Caps the location text at 40 characters.
            this.locationTextBox.Properties.MaxLength = 40;
        }

        #endregion

        #region overridden methods

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // An empty address on OK is replaced by the all-zero null text, so MACAddress never
            // returns an empty string after OK.
            if ((this.DialogResult == DialogResult.OK) && (string.IsNullOrEmpty(this.macAddressTextBox.Text) == true))
            {
                // Have to re-apply null text
                this.macAddressTextBox.Text = this.macAddressTextBox.Properties.NullText;
            }

        }
        #endregion
    }
}
