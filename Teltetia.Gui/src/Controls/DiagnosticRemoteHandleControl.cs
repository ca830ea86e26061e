using System;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Control for a diagnostic remote handle.
    /// </summary>
    public partial class DiagnosticRemoteHandleControl : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DiagnosticRemoteHandleControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OnClick
        /// </summary>
        public event EventHandler<DiagnosticRemoteHandleEventArg> Clicked;

        /// <summary>
        /// The group box title.
        /// </summary>
        public string Title
        {
            set { testHandleGroupBox.Text = value; }
        }

        /// <summary>
        /// The text shown in the handle text box.
        /// </summary>
        public uint HandleId
        {
            // Shown as hex with a "0x" prefix so OnClick parses it back as hex; 255 becomes
            // "0xFF".
            set { remoteIdTextBox.Text = string.Format("0x{0}", value.ToString("X")); }
        }

        /// <summary>
        /// The text shown in the value text box.
        /// </summary>
        public uint Value
        {
            set { remoteValueTextBox.Text = string.Format("0x{0}", value.ToString("X")); }
        }

        /// <summary>
        /// Called when the handle button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick(object sender, EventArgs e)
        {
            // With no subscribers the text boxes are not parsed at all.
            if (Clicked != null)
            {
                uint handle = 0;
                uint value = 0;

                try
                {
                    // Only a lowercase "0x" prefix selects hex; "0X1F" or "1F" goes to decimal
                    // parsing and fails.
                    if (remoteIdTextBox.Text.StartsWith("0x"))
                        handle = Convert.ToUInt32(remoteIdTextBox.Text.Substring(2), 16);
                    else
                        handle = Convert.ToUInt32(remoteIdTextBox.Text);

                    if (remoteValueTextBox.Text.StartsWith("0x"))
                        value = Convert.ToUInt32(remoteValueTextBox.Text.Substring(2), 16);
                    else
                        value = Convert.ToUInt32(remoteValueTextBox.Text);

                    // Raised only when both fields parse; with invalid or out of range input
                    // nothing is raised and the user gets no message.
                    Clicked(this, new DiagnosticRemoteHandleEventArg(handle, value));
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }
            }
        }
    }

    /// <summary>
    /// Event args for a diagnostic remote handle.
    /// </summary>
    public class DiagnosticRemoteHandleEventArg : EventArgs
    {
        private uint handle;
        private uint value;

        public DiagnosticRemoteHandleEventArg(uint handle, uint value)
        {
            this.handle = handle;
            this.value = value;
        }

        /// <summary>
        /// The handle.
        /// </summary>
        public uint Handle
        {
            get { return handle; }
        }

        /// <summary>
        /// The value.
        /// </summary>
        public uint Value
        {
            get { return value; }
        }
    }
}
