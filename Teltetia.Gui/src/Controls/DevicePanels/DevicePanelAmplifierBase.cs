using System;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Core;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class DevicePanelAmplifierBase : UserControl
    {
        /// <summary>
        /// Raised when the user made changes on the control.
        /// </summary>
        public event EventHandler Modified;

        /// <summary>
        /// The World object this control gets its storage from
        /// </summary>
        public World World
        {
            // Null until LayoutControl(configPanel, world, deviceTypeId) has run.
            get
            {
                return world;
            }
        }

        /// <summary>
        /// The type id of the device being configured in this UI
        /// </summary>
        public DeviceTypeId DeviceTypeId
        {
            get
            {
                return deviceTypeId;
            }
        }

        /// <summary>
        /// The config panel in which the input or output channel settings are tied to its address.
        /// </summary>
        public DeviceAmplifierConfigPanel ConfigPanel
        {
            get
            {
                return configPanel;
            }
        }

        protected bool IgnoreModifiedEvents
        {
            get
            {
                return ignoreModifiedEvents;
            }
            set
            {
                ignoreModifiedEvents = value;
            }
        }

        private DeviceAmplifierConfigPanel configPanel;

        private World world;

        private DeviceTypeId deviceTypeId;

        /// <summary>
        /// While true, OnModified swallows change events, so derived panels can fill controls from
        /// stored values without reporting them as user edits.
        /// </summary>
        private bool ignoreModifiedEvents;

        public DevicePanelAmplifierBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards to Modified with the original sender unless events are being ignored or nobody
        /// has subscribed.
        /// </summary>
        protected void OnModified(object sender, EventArgs e)
        {
            if (!ignoreModifiedEvents && Modified != null)
            {
                Modified(sender, e);
            }
        }

        protected virtual void AttachEventHandlers()
        {
        }

        protected virtual void LayoutControl()
        {
        }

        /// <summary>
        /// Disconnect event handlers. Call before releasing control from its parent.
        /// </summary>
        public virtual void ReleaseEventHandlers()
        {
        }

        /// <summary>
        /// Stores the context first, because the derived LayoutControl and AttachEventHandlers
        /// overrides may read World, ConfigPanel and DeviceTypeId. Controls are laid out before
        /// handlers are attached, so filling them does not raise Modified. Calling this twice
        /// attaches handlers twice unless the override guards against it.
        /// </summary>
        public void LayoutControl(DeviceAmplifierConfigPanel configPanel, World world, DeviceTypeId deviceTypeId)
        {
            this.configPanel = configPanel;
            this.world = world;
            this.deviceTypeId = deviceTypeId;
            LayoutControl();
            AttachEventHandlers();
        }
    }
}
