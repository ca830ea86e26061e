/*
 * Hosts the emergency page code tree control and passes its Device, ApplyChanges and
 * ReleaseEventHandlers calls straight through to it. Setting Device makes the inner control load
 * the world's emergency page codes and tick those the device already holds. A check change in the
 * tree raises the inner AfterModified, which the designer wires to this panel's handler, and the
 * panel re-raises it as its own AfterModified. ShowGroupBox chooses whether the tree sits inside
 * the captioned group box or fills the panel directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Teltetia.Core;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

namespace Teltetia.Gui.Controls.DevicePanels  {
    /// <summary>
    /// CLASS
    /// DeviceAllowedEmergencyPageCodePanel
    /// 
    /// Fancy panel with displayed options to control emergency page code lookup in
    /// a device.
    /// </summary>
    public partial class DeviceAllowedEmergencyPageCodePanel : UserControl {
        /// <summary>
        /// Raised with this panel as sender after any tick change in the inner tree; subscribers
        /// learn that something changed, not which code.
        /// </summary>
        public event EventHandler AfterModified;

        /// <summary>
        /// Starts true to match the designer layout, where the inner control is already a child of
        /// groupBox.
        /// </summary>
        bool showGroupBox = true;

        public DeviceAllowedEmergencyPageCodePanel() {
            InitializeComponent();
            // Replaces the designer's placeholder caption with the resource string.
            this.groupBox.Text = Resource.Resources.IdEmergencyPageCodeAssignment;
        }

        public bool ShowGroupBox {
            get {
                return showGroupBox;
            }
            set {
                showGroupBox = value;
                // Re-parents on every set, even if the value is unchanged; the Contains checks
                // make that repeat harmless.
                ReconfigureControlsBasedOnGroupBoxVisibility();
            }
        }

        [System.ComponentModel.Browsable( false )]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
        public PagingStationNoPresets Device {
            get {
                return this.uxpDeviceCategorisedEmergencyPageCodes.Device;
            }
            set {
                this.uxpDeviceCategorisedEmergencyPageCodes.Device = value;
            }
        }

        /// <summary>
        /// Moves the inner control between groupBox and the panel itself, checking Contains before
        /// each Remove and Add. Both branches switch it to Dock Fill, replacing its anchored
        /// placement at 4,17 from the designer.
        /// </summary>
        private void ReconfigureControlsBasedOnGroupBoxVisibility() {
            if ( showGroupBox ) {
                if ( this.Controls.Contains( uxpDeviceCategorisedEmergencyPageCodes ) ) {
                    this.Controls.Remove( uxpDeviceCategorisedEmergencyPageCodes );
                }

                if ( !groupBox.Controls.Contains( uxpDeviceCategorisedEmergencyPageCodes ) ) {
                    groupBox.Controls.Add( uxpDeviceCategorisedEmergencyPageCodes );
                }

                groupBox.Visible = true;
                uxpDeviceCategorisedEmergencyPageCodes.Dock = DockStyle.Fill;
                groupBox.Dock = DockStyle.Fill;
            }
            else {
                if ( groupBox.Controls.Contains( uxpDeviceCategorisedEmergencyPageCodes ) ) {
                    groupBox.Controls.Remove( uxpDeviceCategorisedEmergencyPageCodes );
                }

                // The group box is hidden, not removed, so it stays in Controls and can be shown
                // again.
                groupBox.Visible = false;

                if ( !this.Controls.Contains( uxpDeviceCategorisedEmergencyPageCodes ) ) {
                    this.Controls.Add( uxpDeviceCategorisedEmergencyPageCodes );
                }

                uxpDeviceCategorisedEmergencyPageCodes.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// If a receiving device is to go out of scope, we need to
        /// release all event handlers here.
        /// </summary>
        public void ReleaseEventHandlers() {
            this.uxpDeviceCategorisedEmergencyPageCodes.ReleaseEventHandlers();
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method.
            this.uxpDeviceCategorisedEmergencyPageCodes.AfterModified -= new EventHandler( this.deviceCategoryPageCodes1_AfterModified );
            // Drops every subscriber to this panel's own event, so no listener is notified after
            // release.
            AfterModified = null;
        }

        /// <summary>
        /// Calls the page code collection's apply changes method.
        /// </summary>
        public void ApplyChanges() {
            // The inner method clears the device's emergency page code list and then adds each
            // selected code, so Device must be set first.
            this.uxpDeviceCategorisedEmergencyPageCodes.ApplyChanges();
        }

        /// <summary>
        /// Method: OnModified
        /// 
        /// Raises the AfterModified event handler if assigned.
        /// </summary>
        private void OnModified() {
            // Skips the call when nobody is subscribed, which is always the case after
            // ReleaseEventHandlers.
            if ( AfterModified != null ) {
                AfterModified.Invoke( this, new EventArgs() );
            }
        }

        #region Event handlers

        /// <summary>
        /// Method: deviceCategoryPageCodes1_AfterModified
        /// 
        /// Called after a device category page code collection is changed.
        /// </summary>
        /// <param name="sender">Unreferenced.</param>
        /// <param name="e">Unreferenced.</param>
        private void deviceCategoryPageCodes1_AfterModified( object sender, EventArgs e ) {
            // Re-raises with this panel, not the inner tree, as sender.
            this.OnModified();
        }
        #endregion
    }
}
