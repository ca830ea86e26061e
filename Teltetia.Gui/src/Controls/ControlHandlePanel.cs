/*
 * Hosts an action-type selector above a checkbox list of control handles, in a horizontal split
 * whose top pane is fixed. Its properties pass values straight to those two child controls. Change
 * notifications from either child set Dirty to true, and that raises Modified unless IgnoreChanges
 * is on. Restricted is passed down so both children lock or unlock together. Callers can turn
 * IgnoreChanges on while loading values, then turn it off before user editing starts.
 */
namespace Teltetia.Gui.Controls
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Gui.Controls.ScheduleEvent;
    using Teltetia.Network.Services;
    using Teltetia.Gui.Security;
    using Teltetia.Network;

    /// <summary>
    /// Editor for a control-handle event: the action type on top, the target handles below. Any
    /// change in either raises Modified.
    /// </summary>
    public class ControlHandlePanel : UserControl, IControlWithExternalEventHandlers, ISecuredControl
	{
		#region Members
		/// <summary>
		/// While set, marking dirty still records the flag but does not raise Modified, so values
		/// can be loaded without counting as user edits.
		/// </summary>
		bool mIgnoreChanges;
		/// <summary>
		/// Nothing in this class clears the flag; only a caller assigning Dirty = false does.
		/// </summary>
		bool mDirty;
		#endregion

		#region Designer
		private IContainer components;
        private GroupBox digitalOutputTypeGroupBox;
        private GroupBox digitalOutputLocation;
		private SplitContainer splitContainer;
        private ControlHandleEventTypeSelector controlHandleEventTypeSelector;
        private ControlHandleEventControlHandleSelectionPanel controlHandleEventControlHandleSelectionPanel;

		#endregion

		#region Properties
	    /// <summary>
	    /// Turning this off later does not replay Modified for changes made while it was on. Dirty
	    /// stays true from those changes, so callers can still inspect it.
	    /// </summary>
	    [Browsable(false)]
		[ReadOnly(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IgnoreChanges
		{
			get {return mIgnoreChanges;}
			set {mIgnoreChanges = value;}
		}
		[Browsable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ControlHandleEventType OutputEventType
		{
			// Forwards to the selector without touching Dirty. Whether Modified fires depends on
			// whether the selector raises ValueChanged for assignments in code.
			get {return controlHandleEventTypeSelector.ControlHandleEventType;}
			set {controlHandleEventTypeSelector.ControlHandleEventType = value;}
		}
	    [Browsable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            // Write-only; passed straight to the selection panel, which lists handles for that
            // world.
            set { controlHandleEventControlHandleSelectionPanel.World = value; }
        }


        [Browsable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ControlHandleEventControlHandle> SelectedControlOutputs
        {
            get
            {
                // Hands back whatever list the selection panel exposes; the panel, not this class,
                // owns the selection.
                return controlHandleEventControlHandleSelectionPanel.SelectedControlHandleEventControlHandles;
            }
            set
            { 
                controlHandleEventControlHandleSelectionPanel.SelectedControlHandleEventControlHandles = value;
            }
            
        }

		[Browsable(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Dirty
		{
			get {return mDirty;}
			// Only a change to true raises Modified; clearing the flag is silent.
			set
			{
				mDirty = value;
				// Each assignment of true raises Modified again, even when the panel is already
				// dirty. Example: two checkbox edits in a row give two Modified events.
				if (!mIgnoreChanges && mDirty)
				{
					OnDirtied();
				}
			}
		}
		#endregion

		#region Events
		public event EventHandler Modified;
		#endregion

		#region Constructor
		public ControlHandlePanel()
		{
			InitializeComponent();
		}
		#endregion

        #region Public functionality
        /// <summary>
        /// Only updates the displayed name in the handle list; it does not mark the panel dirty.
        /// </summary>
        public void UpdateWorldName(World world, string name)
        {
            controlHandleEventControlHandleSelectionPanel.UpdateWorldName(world, name);
        }
        #endregion

        #region Implementation

		void OnDirtied()
		{
			// Sender is this panel and the event args are null, so handlers must not read e.
			if (Modified != null)
			{
				Modified(this, null);
			}
		}
		#endregion

		#region Event Handlers

		void OnOutputTypeChanged(object sender, EventArgs e)
		{
            Dirty = true;
		}

		/// <summary>
		/// Wired to the selection panel's Dirtied event in InitializeComponent.
		/// </summary>
		void OnControlHandleTreeDirtied(object sender, EventArgs e)
		{
			Dirty = true;
		}

        /// <summary>
        /// Wired to the selector's ValueChanged event in InitializeComponent.
        /// </summary>
        void OnControlHandleEventTypeValueChanged(object sender, EventArgs e)
        {
            Dirty = true;
        }
        #endregion

        #region IControlWithExternalEventHandlers implementation
        
        /// <summary>
        /// Nothing to attach here; the child panels hook their own events in InitializeComponent.
        /// </summary>
        public void AttachEventHandlers()
        {
            return;
        }

        /// <summary>
        /// Only the selection panel holds outside subscriptions, so releasing it is enough.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            controlHandleEventControlHandleSelectionPanel.ReleaseEventHandlers();
        }

        #endregion

        #region ISecuredControl

        /// <summary>
        /// Defaults to false, so a new panel starts with both children enabled.
        /// </summary>
        bool restricted = false;
        public bool Restricted
        { 
        get{return restricted;}
            set
            {
                restricted = value;
                // The state is applied on every assignment, including one that repeats the current
                // value. This keeps the children in step even if they were changed elsewhere.
                UpdateStateOfControlToReflectSecurityLevel();
            }
        }

        /// <summary>
        /// Restricted mode disables the type selector and hands the flag to the selection panel,
        /// which decides what to lock in its own tree.
        /// </summary>
        private void UpdateStateOfControlToReflectSecurityLevel()
        {
            if(Restricted)
            {
                controlHandleEventTypeSelector.Enabled = false;
                controlHandleEventControlHandleSelectionPanel.Restricted = true;

            }
            else
            {
                controlHandleEventTypeSelector.Enabled = true;
                controlHandleEventControlHandleSelectionPanel.Restricted = false;
            }
        }

        #endregion 

		#region Component Designer generated code

		/// <summary>
		/// Disposing does not call ReleaseEventHandlers. An owner must call that first so the
		/// selection panel drops its outside subscriptions.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if(disposing && components != null)
            {
                components.Dispose();
            }

		    base.Dispose( disposing );
		}

		/// <summary>
		/// The splitter is fixed and Panel1 is the fixed pane at 83 px. When the control is
		/// resized, all extra height goes to the handle list. Example: at 488 px tall, the list
		/// area gets about 401 px.
		/// </summary>
		private void InitializeComponent()
		{
            this.digitalOutputTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.controlHandleEventTypeSelector = new ControlHandleEventTypeSelector();
            this.digitalOutputLocation = new System.Windows.Forms.GroupBox();
            this.controlHandleEventControlHandleSelectionPanel = new ControlHandleEventControlHandleSelectionPanel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.digitalOutputTypeGroupBox.SuspendLayout();
            this.digitalOutputLocation.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // digitalOutputTypeGroupBox
            // 
            this.digitalOutputTypeGroupBox.Controls.Add(this.controlHandleEventTypeSelector);
            this.digitalOutputTypeGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.digitalOutputTypeGroupBox.Location = new System.Drawing.Point(0, 0);
            this.digitalOutputTypeGroupBox.Name = "digitalOutputTypeGroupBox";
            this.digitalOutputTypeGroupBox.Size = new System.Drawing.Size(330, 83);
            this.digitalOutputTypeGroupBox.TabIndex = 0;
            this.digitalOutputTypeGroupBox.TabStop = false;
            this.digitalOutputTypeGroupBox.Text = "IdControlHandleEventAction";
            // 
            // controlHandleEventTypeSelector
            // 
            this.controlHandleEventTypeSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHandleEventTypeSelector.Location = new System.Drawing.Point(3, 16);
            this.controlHandleEventTypeSelector.Name = "controlHandleEventTypeSelector";
            this.controlHandleEventTypeSelector.Size = new System.Drawing.Size(324, 64);
            this.controlHandleEventTypeSelector.TabIndex = 0;
            this.controlHandleEventTypeSelector.ValueChanged += new System.EventHandler(this.OnControlHandleEventTypeValueChanged);
            // 
            // digitalOutputLocation
            // 
            this.digitalOutputLocation.Controls.Add(this.controlHandleEventControlHandleSelectionPanel);
            this.digitalOutputLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.digitalOutputLocation.Location = new System.Drawing.Point(0, 0);
            this.digitalOutputLocation.Name = "digitalOutputLocation";
            this.digitalOutputLocation.Size = new System.Drawing.Size(330, 401);
            this.digitalOutputLocation.TabIndex = 1;
            this.digitalOutputLocation.TabStop = false;
            this.digitalOutputLocation.Text = "IdSchedulerControlHandle";
            // 
            // controlHandleEventControlHandleSelectionPanel
            // 
            this.controlHandleEventControlHandleSelectionPanel.ControlHandleType = ControlHandleInputSource.SchedulerVTP;
            this.controlHandleEventControlHandleSelectionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHandleEventControlHandleSelectionPanel.Location = new System.Drawing.Point(3, 16);
            this.controlHandleEventControlHandleSelectionPanel.Name = "controlHandleEventControlHandleSelectionPanel";
            this.controlHandleEventControlHandleSelectionPanel.OptionsView.ShowCheckBoxes = true;
            this.controlHandleEventControlHandleSelectionPanel.Size = new System.Drawing.Size(324, 382);
            this.controlHandleEventControlHandleSelectionPanel.TabIndex = 0;
            this.controlHandleEventControlHandleSelectionPanel.World = null;
            this.controlHandleEventControlHandleSelectionPanel.Dirtied += new EventHandler(this.OnControlHandleTreeDirtied);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.digitalOutputTypeGroupBox);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.digitalOutputLocation);
            this.splitContainer.Size = new System.Drawing.Size(330, 488);
            this.splitContainer.SplitterDistance = 83;
            this.splitContainer.TabIndex = 2;
            // 
            // DigitalOutputPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "DigitalOutputPanel";
            this.Size = new System.Drawing.Size(330, 488);
            this.digitalOutputTypeGroupBox.ResumeLayout(false);
            this.digitalOutputLocation.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
