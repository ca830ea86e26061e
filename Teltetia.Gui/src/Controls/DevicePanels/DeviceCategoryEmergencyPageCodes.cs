using Teltetia.Core;
using Teltetia.BusinessLayer;
using DevExpress.XtraTreeList;
using System;

namespace Teltetia.Gui.Controls.DevicePanels {
    public partial class DeviceCategoryEmergencyPageCodes : PageCodeCheckedTree {
        /// <summary>
        /// Setting Device reloads the tree and ticks the device's current codes; the observer
        /// subscriptions only start once a non-null device is set.
        /// </summary>
        PagingStationNoPresets device;
        /// <summary>
        /// Guards against subscribing twice when Device is set more than once; it is never reset,
        /// so handlers stay attached after ReleaseEventHandlers.
        /// </summary>
        bool eventsAssigned = false;

        [System.ComponentModel.Browsable( false )]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
        public PagingStationNoPresets Device {
            get {
                return device;
            }
            set {
                // Order matters: handlers first, then the tree is loaded from the world's full
                // list, then ticked from the device's allowed list.
                device = value;
                this.AssignEventHandlers();
                // Throws if the device is null, as LoadTree reads device.World.
                this.LoadTree();
                this.TickTree();
            }
        }

        public event EventHandler AfterModified;

        public DeviceCategoryEmergencyPageCodes() {
            InitializeComponent();
        }

        /// <summary>
        /// Method: AssignEventHandlers
        /// 
        /// Assigns event handlers.
        /// </summary>
        private void AssignEventHandlers() {
            if ( ( device != null ) && !eventsAssigned ) {
                ObserverService.EmergencyPageCodeAdded += new EventHandler<UniverseEntityEventArgs>( this.OnEmergencyPageCodeAdded );
                ObserverService.EmergencyPageCodeDeleted += new EventHandler<UniverseEntityEventArgs>( OnEmergencyPageCodeDeleted );
                ObserverService.EmergencyPageCodeUpdated += new EventHandler<UniverseEntityEventArgs>( OnEmergencyPageCodeUpdated );
                this.Tree.AfterCheckNode += new NodeEventHandler( OnAfterCheckNode );
                eventsAssigned = true;
            }
        }

        /// <summary>
        /// If a receiving device is to go out of scope, we need to
        /// release all event handlers here.
        /// </summary>
        public void ReleaseEventHandlers() {
            // Removing a new delegate works because delegates for the same method and target
            // compare equal; the tree's AfterCheckNode handler is not removed here.
            ObserverService.EmergencyPageCodeAdded -= new EventHandler<UniverseEntityEventArgs>( this.OnEmergencyPageCodeAdded );
            ObserverService.EmergencyPageCodeDeleted -= new EventHandler<UniverseEntityEventArgs>( OnEmergencyPageCodeDeleted );
            ObserverService.EmergencyPageCodeUpdated -= new EventHandler<UniverseEntityEventArgs>( OnEmergencyPageCodeUpdated );
        }

        /// <summary>
        /// Load the tree with our page codes.
        /// </summary>
        private void LoadTree() {
            SetControlDetail( device.World, device.World.EmergencyPageCodes.ToList(), false );
        }

        /// <summary>
        /// Tick all allowable page codes in the device list.
        /// </summary>
        private void TickTree() {     
            foreach ( EmergencyPageCode pageCode in device.EmergencyPageCodes ) {
                this.CheckNode( pageCode );
            }
        }

        /// <summary>
        /// Method: ApplyChanges
        /// 
        /// Writes the checked page code list to the device.
        /// </summary>
        public void ApplyChanges() {
            // Remove all page codes first.
            device.EmergencyPageCodes.Clear();

            // Now add all selected.
            foreach ( EmergencyPageCode pageCode in SelectedPageCodes ) {
                device.EmergencyPageCodes.Add( pageCode );
            }
        }

        /// <summary>
        /// Method: OnAfterCheckNode
        /// 
        /// Event handler when a node is checked in the tree.
        /// </summary>
        /// <param name="sender">Unreferenced.</param>
        /// <param name="e">Unreferenced.</param>
        private void OnAfterCheckNode( object sender, NodeEventArgs e ) {
            this.OnModified();
        }

        /// <summary>
        /// Method: OnModified
        /// 
        /// Invokes the AfterModified event handler.
        /// </summary>
        private void OnModified() {
            if ( AfterModified != null ) {
                AfterModified.Invoke( this, new EventArgs() );
            }
        }

        #region Observer service Event Handlers.

        private void OnEmergencyPageCodeAdded( object sender, UniverseEntityEventArgs e ) {
            EmergencyPageCode entity = e.UniverseEntity as EmergencyPageCode;

            // Events arrive for every world; only codes in this device's world change the tree.
            if ( entity.World == Device.World ) {
                AddPageCode( entity );
            }
        }

        private void OnEmergencyPageCodeDeleted( object sender, UniverseEntityEventArgs e ) {
            EmergencyPageCode entity = e.UniverseEntity as EmergencyPageCode;

            if ( entity.World == this.Device.World ) {
                this.DeletePageCode( entity );
            }
        }

        private void OnEmergencyPageCodeUpdated( object sender, UniverseEntityEventArgs e ) {
            EmergencyPageCode entity = e.UniverseEntity as EmergencyPageCode;

            if ( entity.World == Device.World ) {
                this.UpdatePageCode( entity );
            }
        }
        #endregion
    }
}
