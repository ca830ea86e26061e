using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Teltetia.BusinessLayer;
using Teltetia.Core;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Checked tree of every page code in the device's world, with the device's own codes ticked,
    /// kept in step with page code changes published through ObserverService.
    /// </summary>
    public class DeviceCategoryPageCodes : PageCodeCheckedTree
    {
        #region Private fileds

        private PagingStationNoPresets device;
        private bool eventsAssigned;
        private IContainer components;

        #endregion Private fileds

        #region Public members

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PagingStationNoPresets Device
        {
            get { return device; }
            set
            {
                // Order matters: handlers are hooked before loading, and the tree is rebuilt
                // before ticking so the ticks land on fresh nodes. A null device throws in
                // LoadTree.
                device = value;
                AssignEventHandlers();
                LoadTree();
                TickTree();
            }
        }

        #endregion Public members

        #region Constructor

        public DeviceCategoryPageCodes()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Private and protected members

        #region Event handling members

        public event EventHandler AfterModified;

        private void AssignEventHandlers()
        {
            // The flag stops a second Device assignment from subscribing twice, so each external
            // change is handled once.
            if (device != null && !eventsAssigned)
            {
                // Subscribe to the observer for page code changes. Please remeber to unassign in 
                // calls of Device assignment.
                ObserverService.PageCodeAdded += OnPageCodeAdded;
                // Static events hold a reference to this control until ReleaseEventHandlers runs.
                ObserverService.PageCodeDeleted += OnPageCodeDeleted;
                ObserverService.PageCodeUpdated += OnPageCodeUpdated;

                // Subscribe to tree check event
                Tree.AfterCheckNode += OnAfterCheckNode;
                // ReleaseEventHandlers does not reset this flag or detach AfterCheckNode, so after
                // a release a new Device assignment will not resubscribe.
                eventsAssigned = true;
            }
        }

        /// <summary>
        /// Release any external event subscriptions to allow object disposal.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            ObserverService.PageCodeAdded -= OnPageCodeAdded;
            ObserverService.PageCodeDeleted -= OnPageCodeDeleted;
            ObserverService.PageCodeUpdated -= OnPageCodeUpdated;
        }

        #endregion Event handling members


        /// <summary>
        /// Load all the page codes into the tree.
        /// </summary>
        private void LoadTree()
        {
            // The whole world's codes are listed, not only the device's, so unassigned codes can
            // be ticked too.
            SetControlDetail(Device.World, Device.World.PageCodes.ToList(), false);
        }

        /// <summary>
        /// Tick the page codes that this device has been assigned to.
        /// </summary>
        private void TickTree()
        {
            // A device code with no node in the loaded tree is left to CheckNode to handle.
            foreach (PageCode pageCode in device.PageCodes)
                CheckNode(pageCode);
        }

        /// <summary>
        /// Replaces the device's list with the ticked set; with nothing ticked the device ends with
        /// no page codes.
        /// </summary>
        public void ApplyChanges()
        {
            // Clearing first means codes that were unticked are dropped rather than kept alongside
            // the new selection.
            device.PageCodes.Clear();
            foreach (PageCode pageCode in SelectedPageCodes)
                device.PageCodes.Add(pageCode);
        }

        # region Event handling members

        private void OnModified()
        {
            if (AfterModified != null) AfterModified(this, new EventArgs());
        }

        /// <summary>
        /// The user has checked or unchecked an item in the treelist.
        /// Report the modification to any listeners.
        /// </summary>
        /// <param name="sender">object that sent this event.</param>
        /// <param name="e">Event data describing the event.</param>
        private void OnAfterCheckNode(object sender, NodeEventArgs e)
        {
            // Fires for every check change, including ones that undo an earlier edit, so listeners
            // learn of a change, not of a net difference.
            OnModified();
        }

        /// <summary>
        /// External page code has been created.
        /// Add it to the tree if it belongs to our device's world.
        /// </summary>
        /// <param name="sender">Object that is the sender of this event.</param>
        /// <param name="e">Event data describing the event.</param>
        private void OnPageCodeAdded(object sender, PageCodeEventArgs e)
        {
            // Events arrive for every world; reference equality keeps other sites' codes out of
            // this tree.
            if (e.PageCode.World == Device.World)
                AddPageCode(e.PageCode);
        }

        /// <summary>
        /// External page code has been deleted.
        /// Remove it from the tree if it belongs to our device's world.
        /// </summary>
        /// <param name="sender">Object that is the sender of this event.</param>
        /// <param name="e">Event data describing the event.</param>
        private void OnPageCodeDeleted(object sender, PageCodeEventArgs e)
        {
            if (e.PageCode.World == Device.World)
                DeletePageCode(e.PageCode);
        }

        /// <summary>
        /// External page code has been modified.
        /// Update the tree if it belongs to our device's world.
        /// </summary>
        /// <param name="sender">Object that is the sender of this event.</param>
        /// <param name="e">Event data describing the event.</param>
        private void OnPageCodeUpdated(object sender, PageCodeEventArgs e)
        {
            if (e.PageCode.World == Device.World)
                UpdatePageCode(e.PageCode);
        }

        #endregion Event handling members


        #region Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeviceCategoryPageCodes));
            SuspendLayout();
            // 
            // DeviceAllowPageCodes
            // 
            Name = "DeviceAllowedPageCodes";
            Size = new System.Drawing.Size(379, 307);
            ResumeLayout(false);
        }

        #endregion Designer generated code

        #endregion Private and protected members
    }
}
