/*
 * Shows a device's allowed page codes as a checked tree, wrapped either in a captioned group box
 * or placed directly on the panel. The Device setter passes the device to the inner tree, which
 * loads and ticks the codes. A tick change in the tree raises the tree's AfterModified, which this
 * panel re-raises as its own event. ApplyChanges writes the ticked codes back to the device.
 * ReleaseEventHandlers detaches both levels of subscriptions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public class DeviceAllowedPageCodePanel : UserControl
    {
        #region Private fields

        private IContainer components;
        private DeviceCategoryPageCodes uxpDeviceCategorisedPageCodes;
        private GroupBox groupBox;

        /// <summary>
        /// Starts true to match InitializeComponent, which places the tree inside the visible group
        /// box; the layout only changes when ShowGroupBox is set.
        /// </summary>
        private bool showGroupBox = true;

        #endregion Private fields

        #region Constructor

        public DeviceAllowedPageCodePanel()
        {
            InitializeComponent();
            // Replaces the designer placeholder caption with the localised resource text.
            groupBox.Text = Resource.Resources.IdPageCodeAssignment;
        }

        #endregion Constructor

        #region Public members

        public bool ShowGroupBox
        {
            get { return showGroupBox; }
            set
            {
                showGroupBox = value;
                // Runs on every assignment, even when the value is unchanged, so the method must
                // tolerate repeat calls.
                ReconfigureControlsBasedOnGroupBoxVisibility();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PagingStationNoPresets Device
        {
            get { return uxpDeviceCategorisedPageCodes.Device; }
            set { uxpDeviceCategorisedPageCodes.Device = value; }
        }

        /// <summary>
        /// Move the device categorised page code tree control between 
        /// the group box and this panel based on the group box visibility.
        /// </summary>
        private void ReconfigureControlsBasedOnGroupBoxVisibility()
        {
            // The Contains checks make each branch idempotent, so repeated calls never add the
            // tree twice or remove it from a parent that lacks it.
            if (showGroupBox)
            {
                // Move the tree into the group box.
                if (Controls.Contains(uxpDeviceCategorisedPageCodes))
                    Controls.Remove(uxpDeviceCategorisedPageCodes);
                if (!groupBox.Controls.Contains(uxpDeviceCategorisedPageCodes))
                    groupBox.Controls.Add(uxpDeviceCategorisedPageCodes);
                groupBox.Visible = true;

                // The designer gave the tree an anchored fixed location; Fill makes it cover its
                // current parent instead.
                uxpDeviceCategorisedPageCodes.Dock = DockStyle.Fill;
                groupBox.Dock = DockStyle.Fill;
            }
            else
            {
                // Move the tree outside of the group box.
                if (groupBox.Controls.Contains(uxpDeviceCategorisedPageCodes))
                    groupBox.Controls.Remove(uxpDeviceCategorisedPageCodes);
                groupBox.Visible = false;
                if (!Controls.Contains(uxpDeviceCategorisedPageCodes))
                    Controls.Add(uxpDeviceCategorisedPageCodes);

                uxpDeviceCategorisedPageCodes.Dock = DockStyle.Fill;
            }
        }

        public void ReleaseEventHandlers()
        {
            uxpDeviceCategorisedPageCodes.ReleaseEventHandlers();
            // Unhooking the child and nulling this panel's own event drops references in both
            // directions, so neither side keeps the other's listeners alive.
            uxpDeviceCategorisedPageCodes.AfterModified -= deviceCategoryPageCodes1_AfterModified;
            AfterModified = null;
        }

        public void ApplyChanges()
        {
            uxpDeviceCategorisedPageCodes.ApplyChanges();
        }

        #endregion Public members

        #region Event handling members

        public event EventHandler AfterModified;

        private void OnModified()
        {
            if (AfterModified != null) AfterModified(this, new EventArgs());
        }

        /// <summary>
        /// Relays the child's notification with this panel as sender, so listeners never see the
        /// inner tree.
        /// </summary>
        private void deviceCategoryPageCodes1_AfterModified(object sender, EventArgs e)
        {
            OnModified();
        }

        #endregion Event handling members

        #region Private and protected members

        #region Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Overrides

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            uxpDeviceCategorisedPageCodes = new DeviceCategoryPageCodes();
            groupBox = new GroupBox();
            groupBox.SuspendLayout();
            SuspendLayout();
            // 
            // uxpDeviceCategorisedPageCodes
            // 
            uxpDeviceCategorisedPageCodes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            uxpDeviceCategorisedPageCodes.Location = new System.Drawing.Point(9, 18);
            uxpDeviceCategorisedPageCodes.Name = "uxpDeviceCategorisedPageCodes";
            uxpDeviceCategorisedPageCodes.Size = new System.Drawing.Size(238, 215);
            uxpDeviceCategorisedPageCodes.TabIndex = 0;
            uxpDeviceCategorisedPageCodes.AfterModified += deviceCategoryPageCodes1_AfterModified;
            // 
            // groupBox
            // 
            groupBox.Controls.Add(uxpDeviceCategorisedPageCodes);
            groupBox.Dock = DockStyle.Fill;
            groupBox.Location = new System.Drawing.Point(0, 0);
            groupBox.Name = "groupBox";
            groupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            groupBox.Size = new System.Drawing.Size(256, 244);
            groupBox.TabIndex = 1;
            groupBox.TabStop = false;
            groupBox.Text = "IdAllowedPageCodes";
            // 
            // DeviceAllowedPageCodePanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox);
            Name = "DeviceAllowedPageCodePanel";
            Size = new System.Drawing.Size(256, 244);
            groupBox.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Designer generated code

        #endregion Private and protected members
    }
}
