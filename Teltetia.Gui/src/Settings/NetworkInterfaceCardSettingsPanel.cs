/*
 * Hosts a single docked network adapter control as a settings panel and records whether the user
 * picked a different card; Initialise and ReleaseStaticEventHandlers are called as a pair around
 * the panel's use.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Settings
{
    /// <summary>
    /// Settings panel for the NIC Chooser
    /// </summary>
    public class NetworkInterfaceCardSettingsPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Becomes true on the first SelectedCardChanged after Initialise and is never reset here.
        /// </summary>
        private bool changed = false;

        private System.ComponentModel.IContainer components;
        private Teltetia.Gui.Controls.NetworkAdapterControl networkAdapterControl1;
        public Boolean Changed
        {
            get { return this.changed; }
        }
        public Teltetia.Gui.Controls.NetworkAdapterControl NetworkAdapterControl
        {
            get { return this.networkAdapterControl1; }
        }
        public NetworkInterfaceCardSettingsPanel()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the child adapter control already exists when the
            // panel is passed in.
            ResourceService.SetResourceStrings(this);
        }

        /// <summary>
        /// Subscribing only after SelectCard means any change event raised by selecting the stored
        /// card does not set Changed.
        /// </summary>
        public void Initialise(String nicMacAddress)
        {
            this.networkAdapterControl1.LayoutControl();
            this.networkAdapterControl1.AttachStaticEventHandlers();
            this.networkAdapterControl1.SelectCard(nicMacAddress);
            this.networkAdapterControl1.SelectedCardChanged += new EventHandler(OnSelectedCardChanged);
        }

        public void ReleaseStaticEventHandlers()
        {
            // A fresh delegate still removes the earlier subscription, because delegates compare
            // equal by target and method.
            this.networkAdapterControl1.SelectedCardChanged -= new EventHandler(OnSelectedCardChanged);
            this.networkAdapterControl1.ReleaseStaticEventHandlers();
        }

        private void OnSelectedCardChanged(Object sender, EventArgs e)
        {
            this.changed = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.networkAdapterControl1 = new Teltetia.Gui.Controls.NetworkAdapterControl();
            this.SuspendLayout();
            // 
            // networkAdapterControl1
            // 
            this.networkAdapterControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.networkAdapterControl1.Location = new System.Drawing.Point(0, 0);
            this.networkAdapterControl1.Name = "networkAdapterControl1";
            this.networkAdapterControl1.Size = new System.Drawing.Size(473, 197);
            this.networkAdapterControl1.TabIndex = 0;
            // 
            // NetworkInterfaceCardSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.networkAdapterControl1);
            this.Name = "NetworkInterfaceCardSettingsPanel";
            this.Size = new System.Drawing.Size(473, 197);
            this.ResumeLayout(false);
        }
    }
}
