/*
 * An input channel's source is chosen in a user control with three radio buttons, where only the
 * CobraNet choice enables a bundle list and a channel spinner. A grid repository item hosts one
 * such control as its popup and passes bundle population through to it. Callers fill the bundle
 * list for a device, then set or read the source through the control's properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Chooses where a VI8 input channel takes its audio from: its analog input, a channel of one
    /// of the device's CobraNet bundles, or nowhere (disabled).
    /// </summary>
    public class InputChannelSourceControl : UserControl
    {
        /// <summary>
        /// The bundle indexes a device can receive on; the display text of each comes from the
        /// bundle number allocated to the device.
        /// </summary>
        public const int BundleCount = 4;

        /// <summary>
        /// A CobraNet bundle carries channels 1 to 8.
        /// </summary>
        public const int ChannelsPerBundle = 8;

        private RadioButton analogRadioButton;
        private RadioButton cobraNetRadioButton;
        private RadioButton disabledRadioButton;
        private ComboBox bundleComboBox;
        private NumericUpDown channelSpinEdit;

        public InputChannelSourceControl()
        {
            InitializeComponent();
            // Run after InitializeComponent so that, with no radio button checked yet, the bundle
            // list and spinner start disabled.
            UpdateBundleControls();
        }

        public bool IsAnalog
        {
            get { return analogRadioButton.Checked; }
            set { analogRadioButton.Checked = value; }
        }

        public bool IsCobraNet
        {
            get { return cobraNetRadioButton.Checked; }
            set { cobraNetRadioButton.Checked = value; }
        }

        public bool IsDisabled
        {
            get { return disabledRadioButton.Checked; }
            set { disabledRadioButton.Checked = value; }
        }

        public byte BundleIndex
        {
            // With no selection the index is -1, which is reported as 0, the same as the first
            // bundle.
            get { return (byte)Math.Max(0, bundleComboBox.SelectedIndex); }
            // An index past the listed items clears the selection: with four bundles listed, 5
            // gives -1. Before PopulateBundles runs, the list is empty, so every value clears it.
            set { bundleComboBox.SelectedIndex = (value < bundleComboBox.Items.Count) ? value : -1; }
        }

        public byte BundleChannel
        {
            get { return (byte)channelSpinEdit.Value; }
            // Clamped into the spinner's range of 1 to 8, so 0 becomes 1 and 12 becomes 8;
            // NumericUpDown throws on a value outside that range.
            set { channelSpinEdit.Value = Math.Max(channelSpinEdit.Minimum, Math.Min(channelSpinEdit.Maximum, value)); }
        }

        /// <summary>
        /// Lists the bundles of the given device by their allocated bundle numbers.
        /// </summary>
        public void PopulateBundles(DeviceTypeId device)
        {
            // Clearing makes repeated calls replace the list rather than append to it, and it also
            // drops the selection, so BundleIndex should be set after this call.
            bundleComboBox.Items.Clear();
            for (byte index = 0; index < BundleCount; index++)
            {
                bundleComboBox.Items.Add(String.Format("{0} {1}", Resources.IdBundle,
                    BundleAllocation.GetAllocatedBundleNumber(device.DeviceType, device.DeviceId, index)));
            }
        }

        private void UpdateBundleControls()
        {
            bundleComboBox.Enabled = cobraNetRadioButton.Checked;
            channelSpinEdit.Enabled = cobraNetRadioButton.Checked;
        }

        /// <summary>
        /// All three radio buttons share this handler, and each call re-reads only the CobraNet
        /// state.
        /// </summary>
        private void OnSourceCheckedChanged(object sender, EventArgs e)
        {
            UpdateBundleControls();
        }

        private void InitializeComponent()
        {
            this.analogRadioButton = new RadioButton();
            this.cobraNetRadioButton = new RadioButton();
            this.disabledRadioButton = new RadioButton();
            this.bundleComboBox = new ComboBox();
            this.channelSpinEdit = new NumericUpDown();
            TableLayoutPanel layoutPanel = new TableLayoutPanel();
            Label channelLabel = new Label();
            layoutPanel.SuspendLayout();
            this.SuspendLayout();

            this.analogRadioButton.AutoSize = true;
            this.analogRadioButton.Text = Resources.IdAnalog;
            this.analogRadioButton.CheckedChanged += OnSourceCheckedChanged;
            this.cobraNetRadioButton.AutoSize = true;
            this.cobraNetRadioButton.Text = "CobraNet";
            this.cobraNetRadioButton.CheckedChanged += OnSourceCheckedChanged;
            this.disabledRadioButton.AutoSize = true;
            this.disabledRadioButton.Text = Resources.IdDisabled;
            this.disabledRadioButton.CheckedChanged += OnSourceCheckedChanged;
            this.bundleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bundleComboBox.Dock = DockStyle.Fill;
            this.channelSpinEdit.Minimum = 1;
            this.channelSpinEdit.Maximum = ChannelsPerBundle;
            this.channelSpinEdit.Dock = DockStyle.Fill;
            channelLabel.AutoSize = true;
            channelLabel.Anchor = AnchorStyles.Left;
            channelLabel.Text = Resources.IdCh;

            layoutPanel.ColumnCount = 2;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layoutPanel.Controls.Add(this.analogRadioButton, 0, 0);
            layoutPanel.SetColumnSpan(this.analogRadioButton, 2);
            layoutPanel.Controls.Add(this.cobraNetRadioButton, 0, 1);
            layoutPanel.Controls.Add(this.bundleComboBox, 1, 1);
            layoutPanel.Controls.Add(channelLabel, 0, 2);
            layoutPanel.Controls.Add(this.channelSpinEdit, 1, 2);
            layoutPanel.Controls.Add(this.disabledRadioButton, 0, 3);
            layoutPanel.SetColumnSpan(this.disabledRadioButton, 2);
            layoutPanel.Dock = DockStyle.Fill;

            this.Controls.Add(layoutPanel);
            this.Name = "InputChannelSourceControl";
            this.Size = new Size(240, 120);
            layoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Grid repository item whose drop-down edits an input channel's source through an
    /// InputChannelSourceControl; the owner loads and reads the control around the popup.
    /// </summary>
    public class RepositoryItemInputChannelSource : DialogRepositoryItemPopupContainerEdit
    {
        private readonly InputChannelSourceControl inputChannelSourceControl;

        public RepositoryItemInputChannelSource()
            : base()
        {
            inputChannelSourceControl = new InputChannelSourceControl();
            inputChannelSourceControl.Dock = DockStyle.Fill;
            // The popup is given the same 240 by 120 size the control sets for itself.
            SetPopupControl(inputChannelSourceControl, new Size(240, 120));
        }

        public InputChannelSourceControl InputChannelSourceControl
        {
            get { return inputChannelSourceControl; }
        }

        /// <summary>
        /// Fills the bundle choices with the bundles of the given device.
        /// </summary>
        public void PopulateBundleChannels(DeviceTypeId device)
        {
            inputChannelSourceControl.PopulateBundles(device);
        }
    }
}
