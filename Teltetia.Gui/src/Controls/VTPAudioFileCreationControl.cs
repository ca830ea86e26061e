namespace Teltetia.Gui.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Teltetia.Gui.Dialogs;

    using Teltetia.Gui.Services;

    using Teltetia.Core;
    using Teltetia.Devices;

    /// <summary>
    /// A class to create VTI audio file elements
    /// </summary>
    public partial class VTPAudioFileCreationControl : UserControl
    {
        /// <summary>
        /// Security modes
        /// </summary>
        public enum SecurityModes : int
        {
            /// <summary>
            /// Full functionality
            /// </summary>
            FullFunctionality = 0,

            /// <summary>
            /// ReadOnly
            /// </summary>
            ReadOnly = 1
        }

        #region Private Properties

        private World mWorld;
        private WorldPropertyDialog mWorldDialog;
        /// <summary>
        /// Defaults to FullFunctionality (0). The panel's Restricted flag changes only through the
        /// SecurityMode setter.
        /// </summary>
        private SecurityModes mSecurityMode;

        #endregion

        #region Internal Properties

        public VTPAudioFileSelectionPanel SelectionPanel
        {
            get { return uxpAudioFileSelectionPanel; }
        }

        /// <summary>
        /// Get the World
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get { return this.mWorld; }
        }

        /// <summary>
        /// Get/Set security mode
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SecurityModes SecurityMode
        {
            get { return this.mSecurityMode; }
            set
            {
                // The value is stored first because ApplySecurityMode reads the field.
                this.mSecurityMode = value;
                ApplySecurityMode();
            }
        }

        /// <summary>
        /// Get/Set the maximum audio file list length
        /// </summary>
        public int MaxAudioFileListLength
        {
            // Pass-through to the panel; the control keeps no copy.
            get { return uxpAudioFileSelectionPanel.MaxAudioFileListLength; }
            set { uxpAudioFileSelectionPanel.MaxAudioFileListLength = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// After-modified event handler
        /// </summary>
        public event EventHandler AfterModified;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor
        /// </summary>
        public VTPAudioFileCreationControl()
        {
            // Handlers are attached after InitializeComponent, because the panel does not exist
            // before it.
            InitializeComponent();
            AttachEventHandlers();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// a VTPAudioFile is changed by the VTPAudioFileSelectionPanel
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">arguments of the event</param>
        private void OnVTPAudioFileElementsChanged(object sender, EventArgs e)
        {
            OnAfterModified();
        }

        /// <summary>
        /// Invoke the AfterModified event
        /// </summary>
        private void OnAfterModified()
        {
            // The event is raised with null EventArgs, so handlers must not read e.
            if (AfterModified != null)
                AfterModified(this, null);
            return;
        }

        /// <summary>
        /// Attach event handlers
        /// </summary>
        public void AttachEventHandlers()
        {
            // Each call adds one more subscription, so calling twice raises AfterModified twice
            // per change. Pair every call with ReleaseEventHandlers.
            this.uxpAudioFileSelectionPanel.Dirtied += new EventHandler(OnVTPAudioFileElementsChanged);
        }

        #endregion

        #region Public Methods

        /// <summary> This provides a hooking point so as to set the state
        /// of a newly created World.
        /// </summary> 
        /// <param name="world">
        /// The world instance after Add Device operation.
        /// </param>
        /// <param name="worldDialog">
        /// Reference to the Parent.
        /// </param>
        public void SetControlDetail(World world, WorldPropertyDialog worldDialog)
        {
            // Layout is suspended so the panel's list and file updates are laid out once.
            SuspendLayout();
            mWorld = world;
            mWorldDialog = worldDialog;

            // With a null world the panel keeps whatever the previous call gave it, although
            // mWorld is still replaced.
            if (mWorld != null)
            {
                this.uxpAudioFileSelectionPanel.SetControlDetail(AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.RecordedAnnouncements), AudioFileTypes.RecordedAnnouncements);
                // The panel receives its own list, so adding or removing entries there does not
                // change mWorld.VTPAudioFiles.
                this.uxpAudioFileSelectionPanel.VTPAudioFiles = new List<VTPAudioFile>(mWorld.VTPAudioFiles.ToArray());
            }

            ResumeLayout();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// apply the security mode
        /// </summary>
        private void ApplySecurityMode()
        {
            // Only ReadOnly restricts the panel. Any other value, including one cast from an
            // undefined number, leaves it unrestricted.
            if (this.mSecurityMode == SecurityModes.ReadOnly)
            {
                this.uxpAudioFileSelectionPanel.Restricted = true;
            }
            else
            {
                this.uxpAudioFileSelectionPanel.Restricted = false;
            }
        }

        /// <summary>
        /// Stop current audio
        /// </summary>
        public void StopAudio()
        {
            uxpAudioFileSelectionPanel.RunCmdStop();
        }

        /// <summary>
        /// Release event handlers
        /// </summary>
        public void ReleaseEventHandlers()
        {
            // Removing a newly built delegate still works, because delegate equality compares the
            // target and method. One subscription is removed per call.
            this.uxpAudioFileSelectionPanel.Dirtied -= new EventHandler(OnVTPAudioFileElementsChanged);
            //tell the VTPAudioFileSelectionPanel to release its event handler
            this.uxpAudioFileSelectionPanel.ReleaseEventHandlers();
        }

        #endregion
    }
}
