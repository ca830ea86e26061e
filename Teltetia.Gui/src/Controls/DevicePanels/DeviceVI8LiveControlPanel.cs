/*
 * Shows a VI8 device's live input and output states in two metered grids side by side, with a test
 * panel for its control outputs below them. SetFormDetail must run first: it binds the device and
 * builds one grid row per input and output and one test row per output, labelling the chosen
 * status channels with the caller's text. RegisterMetering and UnregisterMetering then add both
 * grids to and remove them from MeteringService, setting or clearing each grid's
 * RegisteredForMetering flag first.
 */
using Teltetia.Core;
using Teltetia.Gui.Controls.IO_Monitoring;
using Teltetia.Network;
using Teltetia.Network.Services;
using Teltetia.Devices;
using Teltetia.Network.LiveControl;
using Teltetia.Gui.Controls.LiveControl;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// User control to edit all of the properties in a VI-8.
    /// </summary>
    public class DeviceVI8LiveControlPanel : System.Windows.Forms.UserControl
    {
        private Teltetia.Core.VI8 device;

        #region Public Methods

        /// <summary>
        /// The child controls are created here, but both grids and the test panel stay empty until
        /// SetFormDetail fills them.
        /// </summary>
        public DeviceVI8LiveControlPanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Channels are only appended, so each call adds another full set of rows to both grids and
        /// to the test panel.
        /// </summary>
        public virtual void SetFormDetail(Teltetia.Core.VI8 device, int statusInputChannelIndex, string statusInputText,
            int statusOutputChannelIndex, string statusOutputText)
        {
            this.device = device;
            this.meteredInputGridControl.Device = device;
            this.meteredOutputGridControl.Device = device;
            // The test panel receives only a type-and-id pair and the world id, not the VI8 object
            // itself.
            this.testCtrlOutPanel.Device = new DeviceTypeId(DeviceType.VI8, device.Id);
            this.testCtrlOutPanel.WorldId = device.World.Id;

            // Configure the input states grid control.
            for (int i = 1; i <= device.ControlInputs.Count; i++)
            {
                // Input channel numbers start at 1 while statusInputChannelIndex is zero-based, so
                // an index of 2 labels channel 3; a negative or too-large index labels no channel.
                if (i == statusInputChannelIndex + 1)
                {
                    this.meteredInputGridControl.Channels.Add(new MeteredDigitalChannel(statusInputText, i, true));
                }
                else
                {
                    this.meteredInputGridControl.Channels.Add(new MeteredDigitalChannel(i, true));
                }
            }

            // Configure the output states grid control.
            for (int i = 0; i < device.ControlOutputs.Count; i++)
            {
                DeviceControlOutput controlOutput = device.ControlOutputs[i];

                // Here the zero-based loop index matches statusOutputChannelIndex directly, while
                // the grid row takes the output's own ChannelNumber.
                if (i == statusOutputChannelIndex)
                {
                    this.meteredOutputGridControl.Channels.Add(new MeteredDigitalChannel(statusOutputText, controlOutput.ChannelNumber, false));
                    // The status output carries the same label in both the grid and the test
                    // panel.
                    this.testCtrlOutPanel.AddRow(statusOutputText, controlOutput);
                }
                else
                {
                    this.meteredOutputGridControl.Channels.Add(new MeteredDigitalChannel(controlOutput.ChannelNumber, false));
                    this.testCtrlOutPanel.AddRow(controlOutput);
                }
            }
        }

        public void RegisterMetering()
        {
            // Set registered flag so forms will be updated.
            this.meteredInputGridControl.RegisteredForMetering = true;
            // The flag is set before registering, and UnregisterMetering clears it before
            // unregistering, in the same order.
            MeteringService.RegisterMeteringSink(this.meteredInputGridControl);
            this.meteredOutputGridControl.RegisteredForMetering = true;
            MeteringService.RegisterMeteringSink(this.meteredOutputGridControl);
        }

        public void UnregisterMetering()
        {
            // Clear registered flag so forms will be updated.
            this.meteredInputGridControl.RegisteredForMetering = false;
            MeteringService.UnregisterMeteringSink(this.meteredInputGridControl);
            this.meteredOutputGridControl.RegisteredForMetering = false;
            MeteringService.UnregisterMeteringSink(this.meteredOutputGridControl);
        }

        #endregion

        #region Class Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.liveControlSplitContainer = new System.Windows.Forms.SplitContainer();
            this.inputStatesGroupBox = new System.Windows.Forms.GroupBox();
            this.meteredInputGridControl = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.outputStatesGroupBox = new System.Windows.Forms.GroupBox();
            this.meteredOutputGridControl = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
            this.testCtrlOutPanel = new Teltetia.Gui.Controls.LiveControl.TestControlOutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.liveControlSplitContainer)).BeginInit();
            this.liveControlSplitContainer.Panel1.SuspendLayout();
            this.liveControlSplitContainer.Panel2.SuspendLayout();
            this.liveControlSplitContainer.SuspendLayout();
            this.inputStatesGroupBox.SuspendLayout();
            this.outputStatesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // liveControlSplitContainer
            // 
            this.liveControlSplitContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.liveControlSplitContainer.IsSplitterFixed = true;
            this.liveControlSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.liveControlSplitContainer.Name = "liveControlSplitContainer";
            // 
            // liveControlSplitContainer.Panel1
            // 
            this.liveControlSplitContainer.Panel1.Controls.Add(this.inputStatesGroupBox);
            // 
            // liveControlSplitContainer.Panel2
            // 
            this.liveControlSplitContainer.Panel2.Controls.Add(this.outputStatesGroupBox);
            this.liveControlSplitContainer.Size = new System.Drawing.Size(888, 230);
            this.liveControlSplitContainer.SplitterDistance = 403;
            this.liveControlSplitContainer.SplitterWidth = 6;
            this.liveControlSplitContainer.TabIndex = 2;
            // 
            // inputStatesGroupBox
            // 
            this.inputStatesGroupBox.Controls.Add(this.meteredInputGridControl);
            this.inputStatesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputStatesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.inputStatesGroupBox.Name = "inputStatesGroupBox";
            this.inputStatesGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.inputStatesGroupBox.Size = new System.Drawing.Size(403, 230);
            this.inputStatesGroupBox.TabIndex = 1;
            this.inputStatesGroupBox.TabStop = false;
            this.inputStatesGroupBox.Text = "Input States";
            // 
            // meteredInputGridControl
            // 
            this.meteredInputGridControl.ChannelColumnLeftAligned = false;
            this.meteredInputGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.meteredInputGridControl.Location = new System.Drawing.Point(8, 17);
            this.meteredInputGridControl.Name = "meteredInputGridControl";
            this.meteredInputGridControl.Size = new System.Drawing.Size(387, 205);
            this.meteredInputGridControl.TabIndex = 0;
            // 
            // outputStatesGroupBox
            // 
            this.outputStatesGroupBox.Controls.Add(this.meteredOutputGridControl);
            this.outputStatesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputStatesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.outputStatesGroupBox.Name = "outputStatesGroupBox";
            this.outputStatesGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.outputStatesGroupBox.Size = new System.Drawing.Size(479, 230);
            this.outputStatesGroupBox.TabIndex = 1;
            this.outputStatesGroupBox.TabStop = false;
            this.outputStatesGroupBox.Text = "Output States";
            // 
            // meteredOutputGridControl
            // 
            this.meteredOutputGridControl.ChannelColumnLeftAligned = false;
            this.meteredOutputGridControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.meteredOutputGridControl.Location = new System.Drawing.Point(8, 17);
            this.meteredOutputGridControl.Name = "meteredOutputGridControl";
            this.meteredOutputGridControl.Size = new System.Drawing.Size(463, 124);
            this.meteredOutputGridControl.TabIndex = 0;
            // 
            // testCtrlOutPanel
            // 
            this.testCtrlOutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.testCtrlOutPanel.Location = new System.Drawing.Point(0, 230);
            this.testCtrlOutPanel.Name = "testCtrlOutPanel";
            this.testCtrlOutPanel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.testCtrlOutPanel.Size = new System.Drawing.Size(888, 165);
            this.testCtrlOutPanel.TabIndex = 3;
            this.testCtrlOutPanel.WorldId = 0U;
            // 
            // DeviceVI8LiveControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.testCtrlOutPanel);
            this.Controls.Add(this.liveControlSplitContainer);
            this.Name = "DeviceVI8LiveControlPanel";
            this.Size = new System.Drawing.Size(888, 395);
            this.liveControlSplitContainer.Panel1.ResumeLayout(false);
            this.liveControlSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.liveControlSplitContainer)).EndInit();
            this.liveControlSplitContainer.ResumeLayout(false);
            this.inputStatesGroupBox.ResumeLayout(false);
            this.outputStatesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// With the splitter fixed, the 888-pixel width splits into 403 for inputs, 6 for the
        /// splitter and 479 for outputs.
        /// </summary>
        private System.Windows.Forms.SplitContainer liveControlSplitContainer;
        private System.Windows.Forms.GroupBox inputStatesGroupBox;
        private Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl meteredInputGridControl;
        private System.Windows.Forms.GroupBox outputStatesGroupBox;
        private Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl meteredOutputGridControl;
        /// <summary>
        /// Docked at the top directly beneath the 230-pixel split container, at y = 230.
        /// </summary>
        private Teltetia.Gui.Controls.LiveControl.TestControlOutPanel testCtrlOutPanel;

        #endregion
    }
}
