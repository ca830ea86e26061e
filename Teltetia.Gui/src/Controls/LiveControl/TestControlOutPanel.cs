/*
 * Lists control outputs in three columns (channel, description and control handle) and lets the
 * user set the selected output's control handle on or off. Each row keeps its DeviceControlOutput
 * in the item Tag. The selected handle is read again from the list on every use, so the buttons
 * and the handle that is sent always follow the current row. The buttons are enabled only when the
 * selected output is driven by a control handle logic event that carries a handle. Activate sends
 * 255 and Deactivate sends 0 for that handle through ControlHandleService, in WorldId's world.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.LiveControl
{
    /// <summary>
    /// Lists a device's control outputs so they can be tested live. An output driven by a control
    /// handle is tested by setting that handle fully on (Activate) or off (Deactivate) in the
    /// device's world; outputs driven by other events cannot be switched from here.
    /// </summary>
    public class TestControlOutPanel : UserControl
    {
        /// <summary>
        /// State values sent for a handle: 0 by Deactivate, 255 by Activate.
        /// </summary>
        private const uint ControlHandleOffState = 0;
        private const uint ControlHandleOnState = 255;

        private DeviceTypeId device = DeviceTypeId.Empty;
        private DeviceTypeId secondaryDevice = DeviceTypeId.Empty;
        /// <summary>
        /// Only the low byte reaches the service, because the send casts it to byte; with default
        /// unchecked arithmetic, 257 would address world 1.
        /// </summary>
        private ulong worldId;

        private ListView outputListView;
        private ColumnHeader channelColumn;
        private ColumnHeader descriptionColumn;
        private ColumnHeader controlHandleColumn;
        private FlowLayoutPanel buttonPanel;
        private Button activateButton;
        private Button deactivateButton;

        public TestControlOutPanel()
        {
            InitializeComponent();
            // The list is still empty here, so both buttons start disabled.
            UpdateButtons();
        }

        #region Properties

        /// <summary>
        /// The device whose outputs are listed.
        /// </summary>
        public DeviceTypeId Device
        {
            get { return device; }
            set { device = value; }
        }

        /// <summary>
        /// The failover partner of the device, when there is one.
        /// </summary>
        public DeviceTypeId SecondaryDevice
        {
            get { return secondaryDevice; }
            set { secondaryDevice = value; }
        }

        public ulong WorldId
        {
            get { return worldId; }
            set { worldId = value; }
        }

        #endregion

        /// <summary>
        /// Lists the given control outputs, one row each.
        /// </summary>
        public void SetControlDetail(List<DeviceControlOutput> controlOutputs)
        {
            // BeginUpdate and EndUpdate stop the list redrawing after each added row. A null list
            // only clears the rows.
            outputListView.BeginUpdate();
            outputListView.Items.Clear();
            if (controlOutputs != null)
            {
                foreach (DeviceControlOutput output in controlOutputs)
                {
                    AddRow(output);
                }
            }
            outputListView.EndUpdate();
            // Clearing the rows also cleared the selection, so the buttons are disabled again
            // until a row with a handle is selected.
            UpdateButtons();
        }

        /// <summary>
        /// Adds a row for the output, described by its own description.
        /// </summary>
        public void AddRow(DeviceControlOutput output)
        {
            AddRow(output.Description, output);
        }

        /// <summary>
        /// Adds a row for the output, described by the given text.
        /// </summary>
        public void AddRow(string description, DeviceControlOutput output)
        {
            // The handle column stays empty for an output that is not driven by a control handle,
            // and a null description shows as empty.
            ControlHandle controlHandle = GetControlHandle(output);
            ListViewItem item = new ListViewItem(new string[] {
                output.ChannelNumber.ToString(),
                description ?? String.Empty,
                controlHandle != null ? controlHandle.ToString() : String.Empty });
            // SelectedControlHandle reads the output back from this Tag.
            item.Tag = output;
            outputListView.Items.Add(item);
        }

        private static ControlHandle GetControlHandle(DeviceControlOutput output)
        {
            // Both checks must pass: the event type must be ControlHandle, and LogicEvent must
            // really be a ControlHandleLogicEvent. If either fails, the result is null and the row
            // cannot be tested.
            if (output.LogicEventType != LogicOutputEventType.ControlHandle)
            {
                return null;
            }
            ControlHandleLogicEvent logicEvent = output.LogicEvent as ControlHandleLogicEvent;
            return (logicEvent != null) ? logicEvent.ControlHandle : null;
        }

        private ControlHandle SelectedControlHandle
        {
            get
            {
                // MultiSelect is off, so at most one item is selected and the first item is that
                // one.
                if (outputListView.SelectedItems.Count == 0)
                {
                    return null;
                }
                return GetControlHandle((DeviceControlOutput)outputListView.SelectedItems[0].Tag);
            }
        }

        private void UpdateButtons()
        {
            bool canTest = SelectedControlHandle != null;
            activateButton.Enabled = canTest;
            deactivateButton.Enabled = canTest;
        }

        private void SetSelectedControlHandleState(uint state)
        {
            ControlHandle controlHandle = SelectedControlHandle;
            if (controlHandle != null)
            {
                // Passes this panel as the source of the update, along with the handle id and the
                // 0 or 255 state.
                ControlHandleService.UpdateControlHandle((byte)worldId, this, controlHandle.HandleId, state);
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void OnActivateButtonClick(object sender, EventArgs e)
        {
            SetSelectedControlHandleState(ControlHandleOnState);
        }

        private void OnDeactivateButtonClick(object sender, EventArgs e)
        {
            SetSelectedControlHandleState(ControlHandleOffState);
        }

        private void InitializeComponent()
        {
            this.outputListView = new ListView();
            this.channelColumn = new ColumnHeader();
            this.descriptionColumn = new ColumnHeader();
            this.controlHandleColumn = new ColumnHeader();
            this.buttonPanel = new FlowLayoutPanel();
            this.activateButton = new Button();
            this.deactivateButton = new Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // outputListView
            // 
            this.outputListView.Columns.AddRange(new ColumnHeader[] { this.channelColumn, this.descriptionColumn, this.controlHandleColumn });
            this.outputListView.Dock = DockStyle.Fill;
            this.outputListView.FullRowSelect = true;
            this.outputListView.HideSelection = false;
            this.outputListView.MultiSelect = false;
            this.outputListView.Name = "outputListView";
            this.outputListView.View = View.Details;
            this.outputListView.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChanged);
            this.channelColumn.Text = Resources.IdChannel;
            this.channelColumn.Width = 70;
            this.descriptionColumn.Text = Resources.IdDescription;
            this.descriptionColumn.Width = 220;
            this.controlHandleColumn.Text = Resources.IdControlHandle;
            this.controlHandleColumn.Width = 220;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.activateButton);
            this.buttonPanel.Controls.Add(this.deactivateButton);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(500, 32);
            this.activateButton.Name = "activateButton";
            this.activateButton.Size = new System.Drawing.Size(90, 25);
            this.activateButton.Text = Resources.IdActivate;
            this.activateButton.Click += new EventHandler(this.OnActivateButtonClick);
            this.deactivateButton.Name = "deactivateButton";
            this.deactivateButton.Size = new System.Drawing.Size(90, 25);
            this.deactivateButton.Text = Resources.IdDeactivate;
            this.deactivateButton.Click += new EventHandler(this.OnDeactivateButtonClick);
            // 
            // TestControlOutPanel
            // 
            this.Controls.Add(this.outputListView);
            this.Controls.Add(this.buttonPanel);
            this.Name = "TestControlOutPanel";
            this.Size = new System.Drawing.Size(500, 300);
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
